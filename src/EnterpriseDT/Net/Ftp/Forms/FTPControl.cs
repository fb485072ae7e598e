using System.ComponentModel;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Utility;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Base of the library's controls: a user control bound to a connection.
	/// </summary>
	public class FTPControl : UserControl, IFTPComponent
	{
		private ExFTPConnection connection;

		/// <summary>
		/// The connection the control works with.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(null)]
		public virtual ExFTPConnection Connection
		{
			get { return connection; }
			set { connection = value; }
		}

		/// <summary>
		/// Links the control to the component; a connection becomes the control's connection.
		/// </summary>
		public virtual void LinkComponent(IFTPComponent component)
		{
			if (component is ExFTPConnection)
				Connection = (ExFTPConnection)component;
		}

		/// <summary>
		/// Runs the code on the control's GUI thread: at once when called there, else queued.
		/// </summary>
		protected void RunGUI(Runner runner)
		{
			if (InvokeRequired && IsHandleCreated && !IsDisposed)
				BeginInvoke(runner);
			else
				runner();
		}
	}
}
