/*
 * A fixed dialog whose controls are all built in the constructor. The Manager version comes from
 * the running assembly. The server version is read from AppState.ServerLink once, at construction,
 * so an open dialog does not update if the link changes.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager
{
	/// <summary>
	/// Names the program and the versions of the Manager and of the server it is connected to.
	/// </summary>
	public class AboutDialog : Form
	{
		public AboutDialog()
		{
			Label text = new Label();
			text.AutoSize = false;
			text.Dock = DockStyle.Fill;
			text.Padding = new Padding(12);
			text.Text = string.Format("Manager of the file-transfer server\n\nManager version {0}\nServer version {1}",
				Assembly.GetExecutingAssembly().GetName().Version,
				GetServerVersion());

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ok.Location = new Point(220, 110);

			Controls.Add(ok);
			// Adding the button first puts it at the front of the z-order, so the fill-docked
			// label does not cover it.
			Controls.Add(text);
			AcceptButton = ok;
			// Using the same button as CancelButton means Esc also closes the dialog, with
			// DialogResult.OK.
			CancelButton = ok;
			ClientSize = new Size(310, 145);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "About the Manager";
		}

		private static string GetServerVersion()
		{
			if (AppState.ServerLink == null || !AppState.ServerLink.IsConfigInitialized())
				return "unknown";
			// For example, major 3, middle 1 and minor 2 give "3.1.2".
			return string.Format("{0}.{1}.{2}",
				AppState.ServerLink.GetConfig().VersionMajor,
				AppState.ServerLink.GetConfig().VersionMiddle,
				AppState.ServerLink.GetConfig().VersionMinor);
		}
	}
}
