using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// The server's configuration changed since it was downloaded, so local changes can't be
	/// saved over it.
	/// </summary>
	public class MergeConflictException : Exception
	{
		public MergeConflictException(string message)
			: base(message)
		{
		}
	}
}
