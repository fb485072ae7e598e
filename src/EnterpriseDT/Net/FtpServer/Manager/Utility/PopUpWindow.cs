using System;
using System.Drawing;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
	/// <summary>
	/// A window beside the main window that comes back where the user left it: its location
	/// and size are kept in PopUpWindowLocation and PopUpWindowSize (subclasses keep them in
	/// the settings), restored when it loads and stored when it closes.
	/// </summary>
	public class PopUpWindow : Form
	{
		private Point popUpWindowLocation;
		private Size popUpWindowSize;

		public virtual Point PopUpWindowLocation
		{
			get { return popUpWindowLocation; }
			set { popUpWindowLocation = value; }
		}

		public virtual Size PopUpWindowSize
		{
			get { return popUpWindowSize; }
			set { popUpWindowSize = value; }
		}

		/// <summary>
		/// Moves and sizes the window as it was last left; a location on no screen, or none
		/// stored, leaves the location alone.
		/// </summary>
		public void RestoreWindowPosition()
		{
			Size size = PopUpWindowSize;
			if (size.Width > 0 && size.Height > 0)
				Size = size;
			Point location = PopUpWindowLocation;
			if (location != Point.Empty && GetScreenOfPoint(location).WorkingArea.Contains(location))
			{
				StartPosition = FormStartPosition.Manual;
				Location = location;
			}
		}

		/// <summary>
		/// The screen that holds the point, or the primary screen.
		/// </summary>
		protected static Screen GetScreenOfPoint(Point point)
		{
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.Bounds.Contains(point))
					return screen;
			}
			return Screen.PrimaryScreen;
		}

		protected override void OnLoad(EventArgs e)
		{
			if (!DesignMode)
				RestoreWindowPosition();
			base.OnLoad(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (!DesignMode && WindowState == FormWindowState.Normal)
			{
				PopUpWindowLocation = Location;
				PopUpWindowSize = Size;
			}
			base.OnFormClosing(e);
		}
	}
}
