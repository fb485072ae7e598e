namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// What a synchronisation did; carried by its events and by the exception that stops it.
	/// </summary>
	public class FTPSyncResults
	{
	}
}
