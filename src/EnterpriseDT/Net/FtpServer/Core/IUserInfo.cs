namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// The user of a login attempt, as an authenticator sees it: it records whether it knows the
	/// user's name.
	/// </summary>
	public interface IUserInfo
	{
		string UserName { get; }

		bool IsValidUserName { get; set; }

		/// <summary>
		/// The server session the user is logging in on.
		/// </summary>
		ISession Session { get; }
	}
}
