namespace EnterpriseDT.Net.FtpServer.Manager
{
	/// <summary>
	/// A folder that a user or group of a FileZilla Server configuration has a permission on.
	/// </summary>
	public class FilezillaDirectory
	{
		public string Name;
		public string Path;
		/// <summary>
		/// Whether the folder is only ever a user's home folder.
		/// </summary>
		public bool IsOnlyHomeDir;
	}
}
