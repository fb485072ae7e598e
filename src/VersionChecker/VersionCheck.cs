/*
 * Throws VersionMismatchException unless the server's version string parses and exactly equals
 * this assembly's version.
 */
using System;
using AdminErrors;

namespace VersionChecker
{
	/// <summary>
	/// Checks that the server runs the Manager's own version.
	/// </summary>
	public static class VersionCheck
	{
		public static void Verify(string serverVersion)
		{
			Version manager = typeof(VersionCheck).Assembly.GetName().Version;
			Version server;
			// Null, unparsable or differing text throws, and equality compares every component, so
			// "1.2" does not match 1.2.0.0.
			if (!Version.TryParse(serverVersion ?? "", out server) || server != manager)
				throw new VersionMismatchException("The server's version (" + serverVersion + ") does not match this Manager's version ("
					+ manager + "). Please use the Manager of the server's version.");
		}
	}
}
