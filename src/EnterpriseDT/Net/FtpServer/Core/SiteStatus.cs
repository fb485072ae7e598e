using System;

namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// Whether a site's listeners are up, one status a protocol.
	/// </summary>
	public class SiteStatus
	{
		public Guid SiteID { get; set; }
		public ProtocolStatus[] ProtocolStatuses { get; set; }
	}

	/// <summary>
	/// A protocol's listener: listening, or the errors that stop it.
	/// </summary>
	public class ProtocolStatus
	{
		public string Protocol { get; set; }
		public bool IsListening { get; set; }
		public string[] Errors { get; set; }
	}
}
