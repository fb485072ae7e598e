namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
	/// <summary>
	/// The lowest edition (as its number) that shows each part of the general user settings.
	/// </summary>
	public enum EUserLevelType
	{
		/// <summary>Authenticators (Standard edition and up).</summary>
		BasicOptions = 1,
		/// <summary>Default domain and anonymous HTTP (Professional edition and up).</summary>
		Advanced = 2,
		/// <summary>The choice of site, where there can be several (Enterprise edition).</summary>
		AllSites = 3
	}
}
