using System;

namespace EnterpriseDT.Net.Ftp.Ssh
{
	/// <summary>
	/// A failure of SFTP or SCP.
	/// </summary>
	[Serializable]
	public class SFTPException : FTPException
	{
		public SFTPException(string message)
			: base(message)
		{
		}

		public SFTPException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The SSH server refused the login.
	/// </summary>
	[Serializable]
	public class SFTPAuthenticationException : SFTPException
	{
		public SFTPAuthenticationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
