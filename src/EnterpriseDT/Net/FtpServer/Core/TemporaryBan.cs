using System;

namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// An address the server refuses for a while after too many failed logins.
	/// </summary>
	public class TemporaryBan
	{
		public string IPAddress { get; set; }
		public DateTime Time { get; set; }
		public int RejectCount { get; set; }
	}
}
