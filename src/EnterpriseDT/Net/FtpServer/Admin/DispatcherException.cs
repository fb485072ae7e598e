using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// The server could not pass the changes on to its sites.
	/// </summary>
	public class DispatcherException : Exception
	{
		public DispatcherException(string message)
			: base(message)
		{
		}
	}
}
