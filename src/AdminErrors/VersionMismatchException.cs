using System;

namespace AdminErrors
{
	/// <summary>
	/// The server runs another version than this Manager.
	/// </summary>
	public class VersionMismatchException : Exception
	{
		public VersionMismatchException(string message)
			: base(message)
		{
		}
	}
}
