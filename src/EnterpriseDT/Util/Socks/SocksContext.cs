/*
 * Holds the settings for one SOCKS proxy: its address, port, protocol version, user name and
 * password. Each value is fixed by the constructor and then only read back through the matching
 * property.
 */
namespace EnterpriseDT.Util.Socks
{
	/// <summary>
	/// A SOCKS proxy (version 4, 4A or 5) for the connection's sockets; superseded by
	/// ProxySettings.
	/// </summary>
	public class SocksContext
	{
		private readonly string proxyAddress;
		private readonly int proxyPort;
		private readonly int version;
		private readonly string userName;
		private readonly string password;

		/// <summary>
		/// Values are stored as given, null credentials included, and cannot change later because
		/// every field is readonly.
		/// </summary>
		public SocksContext(string proxyAddress, int proxyPort, int version, string userName, string password)
		{
			this.proxyAddress = proxyAddress;
			this.proxyPort = proxyPort;
			this.version = version;
			this.userName = userName;
			this.password = password;
		}

		public string ProxyAddress
		{
			get { return proxyAddress; }
		}

		public int ProxyPort
		{
			get { return proxyPort; }
		}

		/// <summary>
		/// 4 or 5.
		/// </summary>
		public int Version
		{
			get { return version; }
		}

		public string UserName
		{
			get { return userName; }
		}

		public string Password
		{
			get { return password; }
		}
	}
}
