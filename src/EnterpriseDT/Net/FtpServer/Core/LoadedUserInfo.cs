using System.Collections.Generic;

namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// The details of a user that an authenticator fetched from its own store: the password hash
	/// (with its salt), the home folder, the group names and the public keys (OpenSSH format).
	/// </summary>
	public class LoadedUserInfo
	{
		private string passwordHash;
		private string passwordSalt;
		private string homeDirectory;
		private List<string> groups = new List<string>();
		private List<byte[]> rsaPublicKeys = new List<byte[]>();
		private List<byte[]> dsaPublicKeys = new List<byte[]>();

		public string PasswordHash
		{
			get { return passwordHash; }
			set { passwordHash = value; }
		}

		/// <summary>
		/// Null when the hash has no salt.
		/// </summary>
		public string PasswordSalt
		{
			get { return passwordSalt; }
			set { passwordSalt = value; }
		}

		/// <summary>
		/// An FTP path such as "/testdir"; null for the site's default.
		/// </summary>
		public string HomeDirectory
		{
			get { return homeDirectory; }
			set { homeDirectory = value; }
		}

		public List<string> Groups
		{
			get { return groups; }
		}

		public List<byte[]> RSAPublicKeys
		{
			get { return rsaPublicKeys; }
		}

		public List<byte[]> DSAPublicKeys
		{
			get { return dsaPublicKeys; }
		}
	}
}
