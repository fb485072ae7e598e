using System;

namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
	/// <summary>
	/// The arguments of a PropertySpecEventHandler.
	/// </summary>
	public class PropertySpecEventArgs : EventArgs
	{
	}
}
