namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// Whoever works on the file system: a client session on the server, or the Manager's
	/// administrator.
	/// </summary>
	public interface ISession
	{
		/// <summary>
		/// Whether the session's user is a Windows account.
		/// </summary>
		bool IsWindowsUser { get; }

		/// <summary>
		/// Loads the Windows user's profile, so that its special folders can be resolved.
		/// </summary>
		void LoadWindowsUserProfile();

		/// <summary>
		/// What an authenticator keeps with the session it logged in (a gateway's back-end
		/// connection, for instance).
		/// </summary>
		object SessionToken { get; set; }
	}
}
