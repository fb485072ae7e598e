namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// The rules a synchronisation follows; handed to the handlers of its file events.
	/// </summary>
	public class FTPSyncRules
	{
	}
}
