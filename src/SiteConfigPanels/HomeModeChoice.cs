using EnterpriseDT.Net.Ftp.Ssl;

namespace SiteConfigPanels
{
	/// <summary>
	/// The lowest SSL/TLS versions a site may accept (the site's MinimumSSLVersion), by their
	/// SSLFTPSSLVersion values.
	/// </summary>
	internal class HomeModeChoice
	{
		public static readonly HomeModeChoice[] All = new HomeModeChoice[] {
			new HomeModeChoice(SSLFTPSSLVersion.SSL3, "SSL 3.0"),
			new HomeModeChoice(SSLFTPSSLVersion.TLS1, "TLS 1.0"),
			new HomeModeChoice(SSLFTPSSLVersion.TLS11, "TLS 1.1"),
			new HomeModeChoice(SSLFTPSSLVersion.TLS12, "TLS 1.2")
		};

		private HomeModeChoice(SSLFTPSSLVersion version, string name)
		{
			ID = (int)version;
			Name = name;
		}

		public int ID { get; private set; }
		public string Name { get; private set; }
	}
}
