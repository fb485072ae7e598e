namespace EnterpriseDT.Net.FtpServer
{
	/// <summary>
	/// The protocol names accepted on the command line that presets the admin connection.
	/// </summary>
	public static class ProtocolNames
	{
		/// <summary>
		/// The SSH port, for SFTP, the protocol used when no other is named.
		/// </summary>
		public const int DefaultPort = 22;

		public const string FtpProtocolName = "FTP";

		public const string ExplicitFtpsProtocolName = "FTPS";
	}
}
