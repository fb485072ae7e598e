namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// An ADO.NET data provider installed on the server's machine.
	/// </summary>
	public class DatabaseProviderInfo
	{
		public string Name { get; set; }
		public string Description { get; set; }
	}
}
