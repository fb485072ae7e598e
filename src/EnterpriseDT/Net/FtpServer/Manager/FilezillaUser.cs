namespace EnterpriseDT.Net.FtpServer.Manager
{
	/// <summary>
	/// A user of a FileZilla Server configuration.
	/// </summary>
	public class FilezillaUser
	{
		public string Name;
		public string Description;
		/// <summary>
		/// The password as FileZilla Server stores it (its hash).
		/// </summary>
		public string Password;
		/// <summary>
		/// The name of the user's group, or null.
		/// </summary>
		public string Group;
		/// <summary>
		/// The user's home folder, or null.
		/// </summary>
		public string HomeDir;
	}
}
