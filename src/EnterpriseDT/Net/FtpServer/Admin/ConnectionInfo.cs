using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// One session on the server, as the connections view lists it.
	/// </summary>
	public class ConnectionInfo
	{
		public int SessionID { get; set; }
		public Guid SiteID { get; set; }
		public string SiteName { get; set; }
		public string UserName { get; set; }
		public bool IsAdminConnection { get; set; }
		public string RemoteAddress { get; set; }
		public int RemotePort { get; set; }
		public int LocalPort { get; set; }
		public string Protocol { get; set; }
		public DateTime ConnectTime { get; set; }
		public DateTime LoginTime { get; set; }
		public long DiskUsage { get; set; }
	}
}
