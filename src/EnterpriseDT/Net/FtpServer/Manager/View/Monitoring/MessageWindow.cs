using System;
using System.Drawing;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Monitoring
{
	/// <summary>
	/// The logging window: the real-time log (MessageView) in a window of its own beside the
	/// main window.
	/// </summary>
	public class MessageWindow : Form
	{
		private MessageView messageView;

		public MessageWindow()
		{
			messageView = new MessageView();
			messageView.Dock = DockStyle.Fill;
			messageView.IsShowLogWindowButtonVisible = false;
			Controls.Add(messageView);

			Text = "Logging";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Size = new Size(700, 400);
			MinimumSize = new Size(400, 200);

			messageView.InitializeView();
			Load += new EventHandler(OnWindowLoad);
			FormClosing += new FormClosingEventHandler(OnWindowClosing);
		}

		/// <summary>
		/// Brings the window back onto the screen below its owner, restoring it if minimized.
		/// </summary>
		public void RestoreWindowPosition()
		{
			if (WindowState == FormWindowState.Minimized)
				WindowState = FormWindowState.Normal;

			Rectangle area = Screen.FromControl(Owner != null ? (Control)Owner : this).WorkingArea;
			if (!area.IntersectsWith(Bounds))
			{
				Point location = Owner != null ? new Point(Owner.Left, Owner.Bottom - Height) : area.Location;
				location.X = Math.Max(area.Left, Math.Min(location.X, area.Right - Width));
				location.Y = Math.Max(area.Top, Math.Min(location.Y, area.Bottom - Height));
				Location = location;
			}
		}

		private void OnWindowLoad(object sender, EventArgs e)
		{
			if (Owner != null)
				Location = new Point(Owner.Left + 40, Owner.Top + 80);
			RestoreWindowPosition();
			if (messageView.OpenView())
				messageView.Start();
		}

		private void OnWindowClosing(object sender, FormClosingEventArgs e)
		{
			// Closing the view stops it taking the server's log messages.
			messageView.CloseView();
		}
	}
}
