namespace EnterpriseDT.Net.FtpServer.Manager
{
	/// <summary>
	/// A group of a FileZilla Server configuration.
	/// </summary>
	public class FilezillaGroup
	{
		public string Name;
	}
}
