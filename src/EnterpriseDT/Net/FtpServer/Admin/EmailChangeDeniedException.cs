using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// The server refused a change to the e-mail settings.
	/// </summary>
	public class EmailChangeDeniedException : Exception
	{
		public EmailChangeDeniedException(string message)
			: base(message)
		{
		}
	}
}
