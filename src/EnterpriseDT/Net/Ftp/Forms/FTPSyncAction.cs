namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// The action the synchronize view proposes, and takes, for one file.
	/// </summary>
	public enum FTPSyncAction
	{
		None,
		Upload,
		Download,
		Delete
	}
}
