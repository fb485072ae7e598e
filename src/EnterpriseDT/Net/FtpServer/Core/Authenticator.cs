using PasswordSecurity;

namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// Base of the authenticator plug-ins. For each login the server asks CheckUserName whether
	/// the authenticator knows the user, and if so Authenticate whether the password is right.
	/// By default both work from the details LoadUserInfo fetches: the user is known when it
	/// returns them, and the password must match their hash.
	/// </summary>
	public abstract class Authenticator : IAuthenticatorPlugIn
	{
		/// <summary>
		/// Shown by the Manager for the plug-in; text starting with "@" names a help topic.
		/// </summary>
		public virtual string HelpText
		{
			get { return ""; }
		}

		public void Initialize(IPlugInInfo info)
		{
		}

		public virtual void Initialize(IAuthInitInfo info)
		{
		}

		public virtual void Dispose()
		{
		}

		/// <summary>
		/// Sets userInfo.IsValidUserName.
		/// </summary>
		public virtual void CheckUserName(IUserInfo userInfo)
		{
			LoadUserInfo(userInfo);
		}

		/// <summary>
		/// The user's details, setting userInfo.IsValidUserName; null for an unknown user.
		/// </summary>
		public virtual LoadedUserInfo LoadUserInfo(IUserInfo userInfo)
		{
			return null;
		}

		/// <summary>
		/// Sets authInfo.IsCorrectPassword.
		/// </summary>
		public virtual void Authenticate(IAuthenticationInfo authInfo)
		{
			LoadedUserInfo loadedInfo = LoadUserInfo(authInfo);
			authInfo.IsCorrectPassword = loadedInfo != null && loadedInfo.PasswordHash != null
				&& PasswordHasher.VerifyPassword(loadedInfo.PasswordHash, loadedInfo.PasswordSalt, authInfo.Password);
		}
	}
}
