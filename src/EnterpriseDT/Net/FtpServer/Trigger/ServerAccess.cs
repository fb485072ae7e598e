namespace EnterpriseDT.Net.FtpServer.Trigger
{
	/// <summary>
	/// How far the Manager's edition reaches into the server: from system events on, the
	/// trigger views offer server-wide events.
	/// </summary>
	public enum ServerAccess
	{
		None,
		SystemEvents
	}
}
