namespace EnterpriseDT.Net.Ftp.Ssl
{
	/// <summary>
	/// Securing of the control channel: before (false) and after (whether it is secure).
	/// </summary>
	public class SSLFTPSecureEventArgs : FTPEventArgs
	{
		private readonly bool isSecure;

		public SSLFTPSecureEventArgs(bool isSecure)
		{
			this.isSecure = isSecure;
		}

		public bool IsSecure
		{
			get { return isSecure; }
		}
	}
}
