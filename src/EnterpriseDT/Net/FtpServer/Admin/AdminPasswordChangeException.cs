using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// The admin password was changed, so the connection has to log in again.
	/// </summary>
	public class AdminPasswordChangeException : Exception
	{
		private bool primary;

		public AdminPasswordChangeException(string message, bool primary)
			: base(message)
		{
			this.primary = primary;
		}

		/// <summary>
		/// Whether the change was made on the primary server.
		/// </summary>
		public bool Primary
		{
			get { return primary; }
		}
	}
}
