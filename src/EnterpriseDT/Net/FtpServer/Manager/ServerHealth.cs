namespace EnterpriseDT.Net.FtpServer.Manager
{
	/// <summary>
	/// The state of the public sites' listeners as the status bar shows it.
	/// </summary>
	public enum ServerHealth
	{
		Online,
		Problems,
		Offline
	}
}
