/*
 * Builds a window whose controls all share one SecureFTPConnection: a button row handed to an
 * FTPController as its event sources, a connection editor on the left, local and remote file lists
 * side by side, and a synchronize view below them. The constructor fills in the connection's
 * settings from the command line before any control is bound to it, and Dispose releases the
 * controller before the connection.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Forms;

namespace FtpClientExample
{
	/// <summary>
	/// The controls bound to one connection: buttons driven by the controller, the connection
	/// editor, the local and remote file lists, and the synchronize view.
	/// </summary>
	internal class ControlsForm : Form
	{
		/// <summary>
		/// The single connection that every control and the controller act on; this form owns it
		/// and disposes it.
		/// </summary>
		private readonly SecureFTPConnection connection = new SecureFTPConnection();
		private readonly FTPController controller = new FTPController();

		public ControlsForm(string[] args)
		{
			connection.ServerAddress = "127.0.0.1";
			// The first argument, when given, is the port; int.Parse throws on anything that is
			// not a number, so the form is then never built.
			connection.ServerPort = args.Length > 0 ? int.Parse(args[0]) : 2121;
			// User and password are taken together, and only from three or more arguments; with
			// exactly two, the second is not used and both defaults stay.
			connection.UserName = args.Length > 2 ? args[1] : "admin";
			connection.Password = args.Length > 2 ? args[2] : "";
			connection.ServerDirectory = "/Admin";
			connection.LocalDirectory = Directory.GetCurrentDirectory();

			Text = "FTP client example";
			Width = 1000;
			Height = 700;

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Top;
			buttons.Height = 32;
			controller.ParentForm = this;
			controller.Connection = connection;
			controller.ConnectEventSource = AddButton(buttons, "Connect");
			controller.CloseEventSource = AddButton(buttons, "Close");
			controller.RefreshEventSource = AddButton(buttons, "Refresh");
			controller.StopEventSource = AddButton(buttons, "Stop");
			controller.LoadEventSource = AddButton(buttons, "Load...");
			controller.SaveEventSource = AddButton(buttons, "Save...");

			FTPConnectionEditor editor = new FTPConnectionEditor();
			editor.Dock = DockStyle.Left;
			editor.Width = 280;
			editor.Connection = connection;

			FTPLocalFileList localList = new FTPLocalFileList();
			localList.Dock = DockStyle.Fill;
			localList.Connection = connection;
			FTPRemoteFileList remoteList = new FTPRemoteFileList();
			remoteList.Dock = DockStyle.Fill;
			remoteList.Connection = connection;
			SplitContainer lists = new SplitContainer();
			lists.Dock = DockStyle.Fill;
			lists.Panel1.Controls.Add(localList);
			lists.Panel2.Controls.Add(remoteList);

			FTPSynchronizeView syncView = new FTPSynchronizeView();
			syncView.Dock = DockStyle.Fill;
			syncView.Connection = connection;
			SplitContainer views = new SplitContainer();
			views.Dock = DockStyle.Fill;
			views.Orientation = Orientation.Horizontal;
			views.Panel1.Controls.Add(lists);
			views.Panel2.Controls.Add(syncView);

			// The fill-docked views go in first and the top-docked buttons last: WinForms docks
			// the last-added control first, so the buttons and then the editor claim their edges
			// before the split views fill what is left.
			Controls.Add(views);
			Controls.Add(editor);
			Controls.Add(buttons);
		}

		private static Button AddButton(Control panel, string text)
		{
			Button button = new Button();
			button.Text = text;
			panel.Controls.Add(button);
			return button;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				controller.Dispose();
				connection.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
