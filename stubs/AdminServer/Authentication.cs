// Stand-in for the administered file-transfer server: what it hands the authenticator
// plug-ins of a site when it checks a login through them (their configuration goes in
// EnterpriseDT.Net.FtpServer.Core.AuthInitInfo).
using System.Collections.Generic;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.Ssh.Tallelio.SSHC;

namespace AdminServer
{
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
