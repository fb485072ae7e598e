using System;

namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// An error the server reports.
	/// </summary>
	public class ServerException : Exception
	{
		public ServerException(string message)
			: base(message)
		{
		}
	}
}
