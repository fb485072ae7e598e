namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// The configuration of a site's authenticator row, as an authenticator is initialized with it.
	/// </summary>
	public class AuthInitInfo : IAuthInitInfo
	{
		public AuthInitInfo(string configuration)
		{
			Configuration = configuration;
		}

		public string Configuration { get; private set; }
	}
}
