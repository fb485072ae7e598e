/*
 * Turns a multiline list of account names into new user rows set to Windows authentication and
 * authorization. OkClick trims each line, skips blank ones, and checks every name before creating
 * any row. A name that repeats in the input or matches an existing user stops the whole batch with
 * a warning. Accepted rows go into addedUsers, which GetAddedUsers reads back after the form
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Util;
using FileSystemHost;
using SessionState;

namespace UserDialogs
{
	/// <summary>
	/// Adds users that log in with Windows accounts of the server's machine: one account name
	/// per line. Each becomes a user of every site, enabled on the non-system ones, with its
	/// home folder under the default home folder.
	/// </summary>
	internal class WindowsUserForm : Form
	{
		private readonly TextBox accountNames = new TextBox();
		private readonly Button ok = new Button();
		/// <summary>
		/// Filled only after every name has passed, so it stays empty on Cancel or when any name is
		/// rejected.
		/// </summary>
		private readonly List<ConfigDataSet.UserRow> addedUsers = new List<ConfigDataSet.UserRow>();

		public WindowsUserForm(ServerInfo serverInfo, FolderNode homeRoot)
		{
			Text = "Add Windows Users";
			ShowInTaskbar = false;
			MinimizeBox = MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 260);
			Label prompt = new Label();
			prompt.SetBounds(12, 8, 336, 44);
			// The machine name and home-folder path are read once, when the form is built.
			prompt.Text = "Windows accounts of " + serverInfo.MachineServerRow.MachineName + ", one per line."
				+ "\nHome folders are in " + homeRoot.GetVirtualPath(AppState.ServerLink.Session) + ".";
			accountNames.Multiline = true;
			accountNames.AcceptsReturn = true;
			accountNames.ScrollBars = ScrollBars.Vertical;
			accountNames.SetBounds(12, 56, 336, 160);
			accountNames.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			ok.Text = "OK";
			ok.SetBounds(192, 226, 75, 23);
			ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ok.Click += OkClick;
			// Because this is also the form's CancelButton, Escape closes the form with Cancel and
			// adds no users.
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			cancel.SetBounds(273, 226, 75, 23);
			Controls.AddRange(new Control[] { prompt, accountNames, ok, cancel });
			CancelButton = cancel;
		}

		/// <summary>
		/// The users added when the form was closed with OK.
		/// </summary>
		public ConfigDataSet.UserRow[] GetAddedUsers()
		{
			// Returns a new array, so callers cannot change the form's list.
			return addedUsers.ToArray();
		}

		/// <summary>
		/// [Testing] Enters the account name and presses OK, then waits for the form to close.
		/// </summary>
		public IEnumerable<RunInfo> BuildAddUserScript(string userName)
		{
			yield return RunInfo.Trace("Entering Windows account {0}", userName);
			accountNames.Text = userName;
			yield return RunInfo.UpdateGUI();
			AutoResetEvent signal = new AutoResetEvent(false);
			// Attached before the click because OkClick can close the form inside PerformClick. If
			// a name is rejected, the form stays open and nothing sets the signal.
			FormClosed += delegate { signal.Set(); };
			ok.PerformClick();
			yield return RunInfo.WaitFor(signal);
		}

		private void OkClick(object sender, EventArgs e)
		{
			List<string> names = new List<string>();
			foreach (string line in accountNames.Lines)
			{
				string name = line.Trim();
				if (name.Length == 0)
					continue;
				// For example, lines " alice", "" and "alice" trim to "alice", a skipped blank,
				// and a repeat of "alice". The repeat shows the warning, and no user is created.
				if (names.Contains(name) || UserExists(name))
				{
					MsgBox.Show(this, "A user called " + name + " already exists.", "Add Windows Users", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				names.Add(name);
			}
			foreach (string name in names)
			{
				ConfigDataSet.UserRow user = ServerSetup.ConfigBuilder.CreateNewUser();
				user.UserName = name;
				user.AuthenticationTypeID = AuthorizationTypes.AuthorizationType.WINDOWS.ID;
				user.AuthorizationTypeID = AuthorizationTypes.AuthorizationType.WINDOWS.ID;
				addedUsers.Add(user);
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Deleted rows and rows without a name are skipped. Case is ignored, so "Alice" matches an
		/// existing "alice".
		/// </summary>
		private static bool UserExists(string name)
		{
			foreach (ConfigDataSet.UserRow user in AppState.ServerLink.GetConfig().User)
			{
				if (user.RowState != System.Data.DataRowState.Deleted && !user.IsNull("UserName") && string.Equals(user.UserName, name, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}
	}
}
