namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// What a synchronisation does with one file; a handler of the file event may change it.
	/// </summary>
	public enum FTPSyncFileAction
	{
	}
}
