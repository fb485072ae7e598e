namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// Editor of an authenticator's configuration: set up from the authenticator row through
	/// Initialize(IAuthInitInfo), it hands back the edited Configuration.
	/// </summary>
	public interface IAuthenticatorPlugInEdit : IPlugInEdit, IAuthenticatorPlugIn
	{
	}
}
