using System.ComponentModel;

namespace EnterpriseDT.Net.FtpServer.Config.ConfigDataSetTableAdapters
{
	/// <summary>
	/// Designer component of the user table; the configuration comes from the server, so
	/// nothing is filled from a database.
	/// </summary>
	public class UserTableAdapter : Component
	{
		private bool clearBeforeFill = true;

		public bool ClearBeforeFill
		{
			get { return clearBeforeFill; }
			set { clearBeforeFill = value; }
		}
	}

	/// <summary>
	/// Designer component of the site table; the configuration comes from the server, so
	/// nothing is filled from a database.
	/// </summary>
	public class SiteTableAdapter : Component
	{
		private bool clearBeforeFill = true;

		public bool ClearBeforeFill
		{
			get { return clearBeforeFill; }
			set { clearBeforeFill = value; }
		}
	}
}
