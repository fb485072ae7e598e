using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// What the connected server says of itself: its row in the configuration and its message
	/// for the administrator.
	/// </summary>
	public class ServerInfo
	{
		public ServerInfo(ConfigDataSet.ServerRow machineServerRow, string serverMessage)
		{
			MachineServerRow = machineServerRow;
			ServerMessage = serverMessage;
		}

		public ConfigDataSet.ServerRow MachineServerRow { get; private set; }

		public string ServerMessage { get; private set; }
	}
}
