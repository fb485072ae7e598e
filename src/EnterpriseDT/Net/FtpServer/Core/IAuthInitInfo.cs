namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// Handed to an authenticator in Initialize: the configuration of its authenticator row for
	/// the site (null when it has none).
	/// </summary>
	public interface IAuthInitInfo
	{
		string Configuration { get; }
	}
}
