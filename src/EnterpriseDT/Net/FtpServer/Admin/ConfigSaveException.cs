using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// The server refused or failed to save the configuration; a fatal one leaves the
	/// Manager's copy unusable.
	/// </summary>
	public class ConfigSaveException : Exception
	{
		private readonly bool isFatal;

		public ConfigSaveException(string message, bool isFatal, Exception innerException)
			: base(message, innerException)
		{
			this.isFatal = isFatal;
		}

		public bool IsFatal
		{
			get { return isFatal; }
		}
	}
}
