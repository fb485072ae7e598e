namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// The way files go when a local and a remote folder are synchronised.
	/// </summary>
	public enum TransferDirection
	{
		UPLOAD,
		DOWNLOAD
	}
}
