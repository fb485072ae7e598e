using System;

namespace EnterpriseDT.Net.FtpServer.FileSystem
{
	/// <summary>
	/// Raised by an ISizeWatcher when the size at its path has changed; the watcher's Size holds
	/// the new value.
	/// </summary>
	public class SizeEventArgs : EventArgs
	{
	}
}
