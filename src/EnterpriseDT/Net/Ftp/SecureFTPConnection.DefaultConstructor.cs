using EnterpriseDT.Net.Ftp.Ssl;

namespace EnterpriseDT.Net.Ftp
{
	public partial class SecureFTPConnection
	{
		/// <summary>
		/// Creates the component with a new FTPS client.
		/// </summary>
		public SecureFTPConnection()
			: this(new SSLFTPClient())
		{
		}
	}
}
