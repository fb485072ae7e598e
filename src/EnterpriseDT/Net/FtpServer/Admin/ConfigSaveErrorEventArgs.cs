using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// A save of the configuration that failed where no caller could catch it.
	/// </summary>
	public class ConfigSaveErrorEventArgs : EventArgs
	{
		public ConfigSaveErrorEventArgs(bool isFatal, Exception exception)
		{
			IsFatal = isFatal;
			Exception = exception;
		}

		public bool IsFatal { get; private set; }

		public Exception Exception { get; private set; }
	}
}
