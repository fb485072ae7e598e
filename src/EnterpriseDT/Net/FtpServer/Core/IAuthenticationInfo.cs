using System.Collections.Generic;
using EnterpriseDT.Net.Ssh.Tallelio.SSHC;

namespace EnterpriseDT.Net.FtpServer.Core
{

	/// <summary>
	/// Credentials and results for one login attempt. The settable flags let an authenticator
	/// record its verdict.
	/// </summary>
	public interface IAuthenticationInfo : IUserInfo
	{
		string Password { get; }
		bool IsCorrectPassword { get; set; }
		bool MustChangePassword { get; set; }

		/// <summary>
		/// Password or PublicKey; KeyAlgorithm, KeyCheckData and SignatureBlob apply to PublicKey.
		/// </summary>
		AuthenticationMethod AuthenticationMethod { get; }
		PublicKeyAlgorithm KeyAlgorithm { get; }
		byte[]				KeyCheckData { get; }
		byte[]				SignatureBlob { get; }
		bool				IsValidKey { get; set; }

		/// <summary>
		/// For tagging information in the GetPasswordAsync and GetPasswordCompleted events 
		/// of a custom authenticator plug-In, you can access this whenther or not the authentication succeeds.
		/// </summary>
		Dictionary<string, object> Tags { get; }
	}
}
