// Stand-in for the administered file-transfer server: what it hands the authenticator
// plug-ins of a site when it checks a login through them.
using System.Collections.Generic;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.Ssh.Tallelio.SSHC;

namespace AdminServer
{
	/// <summary>
	/// The configuration of a site's authenticator row.
	/// </summary>
	internal class AuthInitInfo : IAuthInitInfo
	{
		public AuthInitInfo(string configuration)
		{
			Configuration = configuration;
		}

		public string Configuration { get; private set; }
	}

	/// <summary>
	/// A password login on an FTP session.
	/// </summary>
	internal class LoginInfo : IAuthenticationInfo
	{
		private readonly Dictionary<string, object> tags = new Dictionary<string, object>();

		public LoginInfo(FtpSession session, string userName, string password)
		{
			Session = session;
			UserName = userName;
			Password = password;
		}

		public string UserName { get; private set; }
		public bool IsValidUserName { get; set; }
		public ISession Session { get; private set; }
		public string Password { get; private set; }
		public bool IsCorrectPassword { get; set; }
		public bool MustChangePassword { get; set; }
		public AuthenticationMethod AuthenticationMethod { get { return AuthenticationMethod.Password; } }
		public PublicKeyAlgorithm KeyAlgorithm { get { return default(PublicKeyAlgorithm); } }
		public byte[] KeyCheckData { get { return null; } }
		public byte[] SignatureBlob { get { return null; } }
		public bool IsValidKey { get; set; }
		public Dictionary<string, object> Tags { get { return tags; } }
	}
}
