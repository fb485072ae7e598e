namespace EnterpriseDT.Net.FtpServer.Trigger
{
	/// <summary>
	/// The server events that triggers react to; the names are stored in the configuration.
	/// </summary>
	public enum TriggerEventType
	{
		UploadFile,
		DownloadFile,
		MoveFile,
		DeleteFile,
		CreateFolder,
		MoveFolder,
		DeleteFolder,
		LogIn,
		LogOut,
		Timer,
		StartServer,
		StopServer,
		StartSite,
		StopSite,
		AutoBan,
		CertificateExpired,
		ClusterSyncFailed
	}
}
