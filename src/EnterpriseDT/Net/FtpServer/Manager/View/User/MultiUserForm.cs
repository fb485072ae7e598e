/*
 * Collects several new FTP users at once into a local MultiUserDataSet, either typed into the grid
 * or parsed from comma- or tab-separated text taken from a file or the clipboard. The constructor
 * decides whether the site and group boxes are shown, and Load fills them with one generated check
 * box per non-system site and group. When the dialog closes with OK, FormClosing turns each grid
 * row into a config user row with the chosen password mode, site enablement, group memberships and
 * home folder, collecting successes in addedUsers and failures in an error map. FormClosed then
 * saves the checked sites so the next Load can pre-check them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.FileSystem;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using FtpFolderBrowser;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
	/// <summary>
	/// Form to get user name and password for adding new ftp user
	/// </summary>
	public partial class MultiUserForm : EnterpriseDT.Net.FtpServer.Manager.View.User.BaseUserForm
	{
		private readonly Logger log = Logger.GetLogger("MultiUserForm");
		/// <summary>
		/// Last folder picked in the browse dialog, used as the starting path for rows that have no
		/// home folder yet.
		/// </summary>
		private string homeFolder;
		/// <summary>
		/// Config user rows created during the OK close, exposed through AddedUsers and cleared
		/// again if the user chooses Stop after an error.
		/// </summary>
		private List<ConfigDataSet.UserRow> addedUsers;

		/// <summary>
		/// Constructor
		/// </summary>
		public MultiUserForm()
		{
			// This constructor only creates the list and the controls; the tooltip text, box
			// visibility rules and TableNewRow listener are set up in the other constructor.
			this.addedUsers = new List<ConfigDataSet.UserRow>();
			InitializeComponent();
		}

		/// <summary>
		/// Constructor to pass in the a reference to the home folder node
		/// representing the default home folder for the selected group
		/// </summary>
		/// <param name="defaultHomeDirNode">Default home directory node</param>
		public MultiUserForm(IFileSystemNode defaultHomeDirNode)
			: base(defaultHomeDirNode)
		{
			this.addedUsers = new List<ConfigDataSet.UserRow>();

			// Must run before the statements below, which read and change the controls it creates.
			// Groups are shown only for edition 2 or higher with at least one non-system group,
			// and sites only for edition 3 or higher with more than one non-system site. The
			// designer check boxes are removed from their panels but kept as style templates for
			// Load.
			InitializeComponent();

			// Add tool-tips				
			toolTip.SetToolTip(importFile, toolTip.GetToolTip(importFile) + "\n\nUser data must be formatted as follows:" +
				"\n1. No header line\n2. One user per line\n3. Fields are separated by commas or tabs" +
				"\n4. First field contains username (mandatory)\n5. Second field contains password (optional)" +
				"\n6. Third field contains Windows path of home-folder (optional)\n7. Blank lines are ignored");
			// The format rules are appended to the designer tooltip text rather than replacing it.
			toolTip.SetToolTip(copyFromClipboard, toolTip.GetToolTip(copyFromClipboard) + "\n\nUser data must be formatted as follows:" +
				"\n1. No header line\n2. One user per line\n3. Fields are separated by commas or tabs" +
				"\n4. First field contains username (mandatory)\n5. Second field contains password (optional)" +
				"\n6. Third field contains Windows path of home-folder (optional)\n7. Blank lines are ignored");

			// Ensure we get the right help
			helpBrowser1.Topic = "MultiUserForm";

			// Hide the groups group-box if it is unused
			groupsGroupBox.Visible = (int)MainForm.Instance.GetEdition() >= 2 && AppState.ServerLink.GetConfig().NonSystemGroups.Length > 0;

			// Hide the groups check-box panel
			groupsPanel.Controls.Remove(groupCheckBox);

			// Hide the sites group-box if it is unused
			sitesGroupBox.Visible = (int)MainForm.Instance.GetEdition() >= 3 && AppState.ServerLink.GetConfig().NonSystemSites.Length > 1;

			// Hide the sites check-box panel
			sitesPanel.Controls.Remove(siteCheckBox);

			// Attach listener
			users.User.TableNewRow += new DataTableNewRowEventHandler(User_TableNewRow);
		}

		private void MultiUserForm_Load(object sender, EventArgs e)
		{
			List<ConfigDataSet.SiteRow> sites = new List<ConfigDataSet.SiteRow>(AppState.ServerLink.GetConfig().NonSystemSites);
			// Sites are listed alphabetically by name.
			sites.Sort(delegate(ConfigDataSet.SiteRow a, ConfigDataSet.SiteRow b) { return string.Compare(a.Name, b.Name); });
			List<Guid> sitesConfig = new List<Guid>();
			// With no saved selection every site starts checked; otherwise only the saved ones are
			// checked.
			bool fresh = EnterpriseDT.Net.FtpServer.Properties.Settings.Default.AddMultiUserSites == "";
			// The setting holds comma-joined site GUIDs written by FormClosed; empty entries are
			// skipped and entries that fail to parse are dropped by the empty catch.
			foreach (string id in EnterpriseDT.Net.FtpServer.Properties.Settings.Default.AddMultiUserSites.Split(','))
			{
				if (String.IsNullOrEmpty(id))
					continue;
				try
				{
					sitesConfig.Add(new Guid(id));
				}
				catch
				{
				}
			}
			if (sitesGroupBox.Visible)
			{
				// Display all the sites
				foreach (ConfigDataSet.SiteRow site in sites)
				{
					CheckBox cb = new CheckBox();
					// Margin and padding come from the removed template box so generated boxes
					// match the designer layout.
					cb.Margin = siteCheckBox.Margin;
					cb.Padding = siteCheckBox.Padding;
					cb.Text = site.Name;
					// The site ID in Tag is what GetSiteCheckBox and FormClosed match on.
					cb.Tag = site.SiteID;
					cb.Checked = fresh || sitesConfig.Contains(site.SiteID);
					// Add to page
					sitesPanel.Controls.Add(cb);
				}
			}

			if (groupsGroupBox.Visible)
			{
				// Display all the groups
				foreach (ConfigDataSet.GroupRow iGroup in AppState.ServerLink.GetConfig().NonSystemGroups)
				{
					CheckBox cb = new CheckBox();
					cb.Margin = groupCheckBox.Margin;
					cb.Padding = groupCheckBox.Padding;
					cb.Text = iGroup.Name;
					cb.Tag = iGroup.GroupID;
					// Group choices always start unchecked and are never persisted.
					cb.Checked = false;
					// Add to page
					groupsPanel.Controls.Add(cb);
				}
			}
		}

		/// <summary>
		/// Gets the users that were successfully added
		/// </summary>
		/// <value>Added users</value>
		public ConfigDataSet.UserRow[] AddedUsers
		{
			// Returns a new array of the rows created during the OK close.
			get { return addedUsers.ToArray(); }
		}

		#region Events

		private MultiUserDataSet Users
		{
			get { return users; }
		}

		private void copyFromClipboard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PasteClipboard();
		}

		private void PasteClipboard()
		{
			// Does nothing when the clipboard holds no text.
			if (Clipboard.ContainsText())
				ConvertTextToUsers(Clipboard.GetText());
		}

		private void importFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Show IO dialog
			if (openFileDialog.ShowDialog(this) != DialogResult.OK) return;
			// Files over 1024000 bytes are rejected before any reading.
			if (new FileInfo(openFileDialog.FileName).Length > 1024000)
			{
				MsgBox.Show(this, "Error: The file is larger than 1 MB." +
					"  Only files less than 1 MB may be imported.",
					"File too long", MessageBoxIcon.Error);
				return;
			}
			try
			{
				// Read errors such as a missing or locked file are logged and shown instead of
				// propagating.
				ConvertTextToUsers(File.ReadAllText(openFileDialog.FileName));
			}
			catch (Exception x)
			{
				MsgBox.ShowAndLog(this, x, this.log);
			}
		}

		private void ConvertTextToUsers(string text)
		{
			// Convert text into users
			try
			{
				MultiUserDataSet added = new MultiUserDataSet();
				if (text.Trim().Length > 0)
				{
					// Splitting on '\n' leaves a '\r' at the end of CRLF lines, but the Trim calls
					// remove it from each field.
					foreach (string line in text.Split('\n'))
					{
						if (line.Trim().Length == 0)
							continue;
						string[] fields = line.Split(new char[] { ',', '\t' });
						string username = null;
						string password = null;
						string foldername = null;
						foreach (string field in fields)
						{
							if (field == "," || field == "\t")
								continue;
							// The first field becomes the username, the second the password, the
							// third the folder, and anything after is dropped. For example
							// "bob,secret,C:\ftp\bob,x" gives bob, secret, C:\ftp\bob. An empty
							// field still counts, so "bob,,C:\x" gives an empty password rather
							// than null.
							if (username == null)
								username = field.Trim();
							else if (password == null)
								password = field.Trim();
							else
							{
								if (foldername != null)
									break;
								foldername = field.Trim();
							}
						}
						// Lines whose first field is blank add no user.
						if (username == null || username == "")
							continue;

						// Delete if duplicate
						foreach (MultiUserDataSet.UserRow user in added.User.Select("UserName='" + username.Replace("'", "''") + "'"))
						{
							user.Delete();
						}
						foreach (MultiUserDataSet.UserRow user in users.User.Select("UserName='" + username.Replace("'", "''") + "'"))
						{
							user.Delete();
						}

						// Add to dataset
						added.User.AddUserRow(username, password, foldername);
					}
				}

				// Notify user if there are no users to add
				if (added.User.Count == 0)
				{
					MsgBox.Show(
						this, "No Users Found",
						"No users were found in the clipboard text." +
						"\nUser data must be formatted as follows:" +
						"\n1. No header line" +
						"\n2. One user per line" +
						"\n3. Fields are separated by commas or tabs" +
						"\n4. First field contains username (mandatory)" +
						"\n5. Second field contains password (optional)" +
						"\n6. Third field contains Windows path of home-folder (optional)" +
						"\n7. Blank lines are ignored",
						MessageBoxIcon.Error);
					return;
				}

				// Fill
				users.Merge(added);

				// Enable OK button
				ok.Enabled = true;
			}
			catch (Exception x)
			{
				MsgBox.ShowAndLog(this, x, this.log);
			}
		}

		private CheckBox GetSiteCheckBox(Guid id)
		{
			foreach (Control control in sitesPanel.Controls)
			{
				// Matches the generated box by the Guid in its Tag. If none matches it throws, and
				// inside FormClosing that is reported as an error for the current user.
				if (control.Tag is Guid && ((Guid)control.Tag) == id)
					return (CheckBox)control;
			}
			throw new IndexOutOfRangeException();
		}

		private CheckBox GetGroupCheckBox(Guid id)
		{
			foreach (Control control in groupsPanel.Controls)
			{
				if (control.Tag is Guid && ((Guid)control.Tag) == id)
					return (CheckBox)control;
			}
			throw new IndexOutOfRangeException();
		}

		private void colHomeFolder_ButtonClick(
			object sender, ButtonPressedEventArgs e)
		{
			// Show Browse-for-Folder dialog
			FtpFolderBrowserDialog bff = new FtpFolderBrowserDialog(AppState.ServerLink);
			// With an empty grid there is no current row, so one is added to receive the chosen
			// folder.
			if (userBindingSource.Current == null) userBindingSource.AddNew();
			MultiUserDataSet.UserRow user = (MultiUserDataSet.UserRow)((DataRowView)userBindingSource.Current).Row;
			// Identify current home folder
			bff.SetSelectedPath(!user.IsHomeFolderNull() ?
				user.HomeFolder : homeFolder);
			if (bff.ShowDialog(this) != DialogResult.OK) return;
			// The chosen path is also remembered as the starting point for the next browse.
			user.HomeFolder = homeFolder = bff.GetSelectedPath();
			userGridView.CloseEditor();
			// Refresh so default value appears in row
			userGridView.RefreshRow(userGridView.FocusedRowHandle);
		}

		private void userGridView_ValidateRow(
			object sender, ValidateRowEventArgs e)
		{
		}

		private void MultiUserForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult != DialogResult.OK) return;

			// Ensure all modifications are registered
			userGridView.CloseEditor();
			// Pushes any pending cell edit into the DataTable before the rows are counted and
			// read.
			userBindingSource.EndEdit();

			// One chance to enter users
			if (users.User.Count == 0) return;

			// iterate over entered users
			bool stopAfterError = true;
			// Keyed by user name, so a name that fails twice keeps only its last message.
			Dictionary<string, string> errors = new Dictionary<string, string>();
			int count = 0;
			// Create those users
			ConfigDataSet.UserRow user = null;
			foreach (MultiUserDataSet.UserRow row in users.User)
			{
				string name = row.UserName;
				// Blank-name rows are counted too; the count is used to tell whether more rows
				// follow an error.
				count++;
				try
				{
					if (name.Trim() == "") continue;

					// Add user
					user = ServerSetup.ConfigBuilder.CreateNewUser();
					user.UserName = name.Trim();
					// The field text goes to PasswordHash when the hash option is selected,
					// otherwise to Password.
					string password = (!row.IsPasswordNull() ?
						row.Password : null);
					// Look at Radio-buttons to determine password storage type
					if (md5.Checked)
						user.PasswordHash = password;
					else user.Password = password;
					string homeDir = (!row.IsHomeFolderNull() ?
						row.HomeFolder : null);
					// Add site memberships

					if (sitesGroupBox.Visible)
					{
						foreach (ConfigDataSet.SiteUserRow siteUser in user.GetSiteUserRows())
						{
							// System sites get no check box, so the && short-circuit skips the
							// lookup for them and leaves them disabled.
							siteUser.Enabled =
								!siteUser.SiteRow.System && GetSiteCheckBox(siteUser.SiteID).Checked;
						}
					}

					// Add group memberships
					if (groupsGroupBox.Visible)
					{
						// Each checked non-system group gets a membership row stamped with the
						// current time.
						foreach (ConfigDataSet.GroupRow iGroup in AppState.ServerLink.GetConfig().NonSystemGroups)
						{
							if (GetGroupCheckBox(iGroup.GroupID).Checked)
							{
								AppState.ServerLink.GetConfig().Membership.AddMembershipRow(
									user, iGroup, DateTime.Now, DateTime.Now, null);
							}
						}
					}

					// Save user
					ServerSetup.ConfigBuilder.ApplyHomeDirToSiteUsers(
						user, true, ServerSetup.ConfigBuilder.GetOrCreateHomeNode(
						name, homeDir, this), this);

					// Success
					addedUsers.Add(user);
				}
				catch (Exception ex)
				{
					this.log.Error(ex);
					errors[name] = ex.Message;
					// Removes the partly built user so a failed row leaves nothing in the config.
					if (user != null) user.Delete();
					if (stopAfterError)
					{
						MsgBox msg = new MsgBox();
						msg.Title = "Error while adding user";

						if (ex is ConstraintException)
							msg.Text = "User '" + name + "' already in use.";
						else
							msg.Text = ex.Message;

						// The three-way choice is offered only when rows remain after the failing
						// one.
						if (count < users.User.Count)
						{
							msg.Buttons = MessageBoxButtons.YesNoCancel;
							msg.Button1Text = count < users.User.Count ? "Continue" : "OK";
							msg.Button2Text = "Ignore errors";
							msg.Button3Text = "Stop";
						}
						// Yes continues and still prompts on later errors, No (Ignore errors)
						// turns off prompting, and Cancel (Stop) leads to the branch below.
						DialogResult dr = msg.ShowDialog(this);
						// Stop keeps the dialog open, and users already added in this pass are
						// removed from the config so the next attempt starts afresh.
						if (dr == DialogResult.Cancel)
						{
							foreach (ConfigDataSet.UserRow added in addedUsers)
								added.Delete();
							addedUsers.Clear();
							e.Cancel = true;
							return;
						}
						if (dr == DialogResult.No)
							stopAfterError = false;
					}
				}
			}

			// With exactly one row processed, added or failed, no summary is shown.
			if (e.Cancel || (addedUsers.Count + errors.Count) == 1)
				return;

			MsgBox results = new MsgBox();
			results.Title = "Added Users";
			results.Icon = MessageBoxIcon.Information;
			results.Buttons = MessageBoxButtons.OK;

			// For example, 3 added and 1 failed gives "Added 3 users.  1 user not added due to
			// errors." followed by the Details hint.
			if (addedUsers.Count > 0)
				results.Text = "Added " + addedUsers.Count + " user" + (addedUsers.Count > 1 ? "s" : "") + ".";

			if (errors.Count > 0)
			{
				if (results.Text != "") results.Text += "  ";
				results.Text += errors.Count + " user" + (errors.Count > 1 ? "s" : "") +
					" not added due to errors.\nPress 'Details' to see reasons.";
			}

			System.Text.StringBuilder detail = new System.Text.StringBuilder();
			if (addedUsers.Count > 0)
			{
				detail.AppendLine("Added users:");
				foreach (ConfigDataSet.UserRow u in addedUsers)
					detail.AppendLine("  " + u.UserName);
			}

			if (errors.Count > 0)
			{
				detail.AppendLine("Users not added:");
				foreach (string u in errors.Keys)
					detail.AppendLine("  " + u + " -  " + errors[u]);
			}
			results.Detail = detail.ToString();
			// A Cancel result discards all uncommitted config changes and keeps the dialog open.
			if (results.ShowDialog(this) == DialogResult.Cancel)
			{
				AppState.ServerLink.GetConfig().RejectChanges();
				e.Cancel = true;
			}
		}

		private void showHelp_Click(object sender, EventArgs e)
		{
			// Toggles the help pane and switches the button caption to match.
			if (splitContainer1.Panel2Collapsed)
			{
				this.showHelp.Text = "Hide help";
				this.splitContainer1.Panel2Collapsed = false;
				return;
			}
			this.showHelp.Text = "Help";
			this.splitContainer1.Panel2Collapsed = true;

		}

		private void MultiUserForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Remember settings
			if (this.DialogResult == DialogResult.OK)
			{
				StringBuilder sb = new StringBuilder();
				foreach (Control control in sitesPanel.Controls)
				{
					if (control.Tag is Guid && ((CheckBox)control).Checked)
					{
						if (sb.Length > 0) sb.Append(",");
						sb.Append(control.Tag);
					}
				}
				// Saved only on OK, as a comma-joined list such as "guid1,guid2" that Load parses
				// next time.
				EnterpriseDT.Net.FtpServer.Properties.Settings.Default.AddMultiUserSites = sb.ToString();
			}
		}

		/// <summary>
		/// Rows typed into the grid or merged from text both raise this, making Add available.
		/// </summary>
		private void User_TableNewRow(object sender, DataTableNewRowEventArgs e)
		{
			//Enable the OK button when a row is added to the datatable
			ok.Enabled = true;
		}
		#endregion
	}
}
