using System;

namespace EnterpriseDT.Net.Ftp.Ssl
{
	/// <summary>
	/// A failure of FTPS.
	/// </summary>
	[Serializable]
	public class SSLFTPException : FTPException
	{
		public SSLFTPException(string message)
			: base(message)
		{
		}

		public SSLFTPException(string format, params object[] args)
			: base(string.Format(format, args))
		{
		}
	}
}
