using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ServerSetup
{
	/// <summary>
	/// Provides useful helper functions for manipulation of site and user settings
	/// </summary>
	internal class ConfigBuilder
	{
		private static Logger log = Logger.GetLogger("ConfigBuilder");

		/// <summary>
		/// Convenience method returning the first non-system site in the current ServerSettings
		/// </summary>
		public static ConfigDataSet.SiteRow GetFirstNonSystemSite()
		{
			// Throws if there is no non-system site, as do all callers through GetHomeRoot and
			// DefaultHomeDirID.
			return SessionState.AppState.ServerLink.GetConfig().NonSystemSites[0];
		}

		/// <summary>
		/// Convenience method returning the default home directory of the first non-system site
		/// </summary>
		public static ConfigDataSet.NodeRow GetDefaultHomeDirRow()
		{
			return GetFirstNonSystemSite().DefaultHomeDirRow;
		}

		/// <summary>
		/// Convenience property returning the GUID of the first non-system site's home directory
		/// </summary>
		public static Guid DefaultHomeDirID
		{
			get {return GetDefaultHomeDirRow().NodeID; }
		}

		/// <summary>
		/// Convenience method returning the path associated with the first non-system site's home directory
		/// </summary>
		public static string GetDefaultHomeDirPath()
		{
			ConfigDataSet.NodeRow DefaultHomeDir = GetDefaultHomeDirRow();
			if (!GetDefaultHomeDirRow().IsConfigurationNull())
				return DefaultHomeDir.Configuration;
			return null;
		}

		/// <summary>
		/// Async call to create a new site starting from the last modified site in the database.  Normally this is the 
		/// primary but selecting a non-primary site in the administration tool can change this.  Therefore this function
		/// should not be called when a non-primary site is selected.
		/// </summary>
		public static ConfigDataSet.SiteRow AddSite(IWin32Window window, Runner callback)
		{
			return AddSiteForServer(SessionState.AppState.ServerLink.GetConfig().ServerID, window, callback);
		}

		public static ConfigDataSet.SiteRow AddSiteForServer(Guid serverID, IWin32Window window, Runner callback)
		{
			ConfigDataSet.SiteRow siteRow = SessionState.AppState.ServerLink.GetConfig().Site.NewSiteRow();
			siteRow.SiteID = Guid.NewGuid();

			Sequence s = new Sequence();
			// The progress dialog is modal, so the callback runs on the GUI thread only after the
			// dialog closes, whether the site was created or not.
			s.Add(ShowAddSiteProgress(window, siteRow));
			s.OnGuiThread(delegate { callback(); });
			s.Execute();
			// The row is returned at once; it joins the Site table only if the background task
			// reaches that step.
			return siteRow;
		}

		private static IEnumerable<RunInfo> ShowAddSiteProgress(IWin32Window window, ConfigDataSet.SiteRow siteRow)
		{
			yield return RunInfo.OnGui();

			ProgressWindow progress = new ProgressWindow();
			// The maximum matches the final progress value of 6 set in CreateSiteTask; values 1,
			// 2, 3, 5, 6 are used.
			progress.ProgressMaximum = 6;
			progress.Text = "Adding new site";
			progress.Task = CreateSiteTask(progress, siteRow);
			progress.ShowDialog(window);
		}

		/// <summary>
		/// This is the background task which constructs a new site, generating its SSL certificate and SSH key-pairs
		/// and copying the links of the most recently modified site.
		/// </summary>
		public static IEnumerable<RunInfo> CreateSiteTask(ProgressWindow progress, ConfigDataSet.SiteRow siteRow)
		{
			yield return RunInfo.OnGui();

			progress.Description = "Generating SSL certificate";
			progress.ProgressValue = 1;
			yield return RunInfo.OnWorker();

			// avoid crashing the app by catching Exceptions
			byte [] serializedCert = null;
			Exception error = null;
			try
			{
				serializedCert = KeyCertUtilities.GenerateSelfSignedPfx(EnterpriseDT.Net.FtpServer.Admin.CertificateInfo.Default);
			}
			catch (Exception e)
			{ 
				error = e;
			}

			// Each generation step runs on a worker thread, but the dialog is closed and the error
			// shown only after switching back to the GUI thread.
			if (error != null)
			{
				yield return RunInfo.OnGui();

				progress.Close();

				MsgBox.ShowAndLog(MainForm.Instance, error, ConfigBuilder.log);
				yield break;
			}

			yield return RunInfo.OnGui();

			progress.Description = "Generating RSA key-pair";
			progress.ProgressValue = 2;
			yield return RunInfo.OnWorker();

			byte [] sshRSAKeyPair = null;
			try
			{
				sshRSAKeyPair = KeyCertUtilities.GenerateRsaKey(EnterpriseDT.Net.Ssh.Tallelio.PKI.RSAKeyPair.DefaultKeyLength);
			}
			catch (Exception e)
			{ 
				error = e;
			}
			if (error != null)
			{
				yield return RunInfo.OnGui();

				progress.Close();

				MsgBox.ShowAndLog(MainForm.Instance, error, ConfigBuilder.log);
				yield break;
			}

			yield return RunInfo.OnGui();

			progress.Description = "Generating DSA key-pair";
			progress.ProgressValue = 3;
			yield return RunInfo.OnWorker();

			byte [] sshDSAKeyPair = null;
			try
			{
				sshDSAKeyPair = KeyCertUtilities.GenerateDsaKey();
			}
			catch (Exception e)
			{ 
				error = e;
			}
			if (error != null)
			{
				yield return RunInfo.OnGui();

				progress.Close();

				MsgBox.ShowAndLog(MainForm.Instance, error, ConfigBuilder.log);
				yield break;
			}

			yield return RunInfo.OnGui();

			try
			{
				progress.Description = "Initializing site";
				progress.ProgressValue = 5;
				// DoEvents lets the progress window repaint while this step runs on the GUI
				// thread, and the pause keeps each message visible long enough to read.
				Application.DoEvents();
				System.Threading.Thread.Sleep(1000);

				ConfigDataSet configDataSet = SessionState.AppState.ServerLink.GetConfig();
				// Read before the new site row is added, so the copy source is the existing site
				// last changed and never the new site itself.
				ConfigDataSet.SiteRow mostRecentSite = configDataSet.MostRecentlyModifiedSite;

				// add site (named after its place, e.g. "Site 2" beside the admin and default sites,
				// until the user renames it in its settings)
				siteRow.Name = "Site " + configDataSet.Site.Count;
				configDataSet.Site.AddSiteRow(siteRow);

				// mark site as enabled
				siteRow.Enabled = true;

				// add server-site link rows
				CopySiteLinks(configDataSet, mostRecentSite, siteRow);

				// add SSL certificate and key-pairs
				siteRow.SSLCertificate = serializedCert;
				// The generated certificate carries no password, so any password field stays null.
				siteRow.SetSSLCertificatePasswordNull();
				siteRow.SSHKeyPairRSA = sshRSAKeyPair;
				siteRow.SSHKeyPairDSA = sshDSAKeyPair;

				progress.Description = "Site created";
				progress.ProgressValue = 6;
				Application.DoEvents();
				System.Threading.Thread.Sleep(1000);
			}
			catch (Exception e)
			{
				// A failure while adding rows may leave the site row and some links already in the
				// data set; the dialog closes either way.
				MsgBox.ShowAndLog(MainForm.Instance, e, ConfigBuilder.log);
			}			

			progress.Close();
		}

		/// <summary>
		/// Copy server links, site user rows, site web app rows and http header rows from the
		/// existing site to the new site
		/// </summary>
		private static void CopySiteLinks(ConfigDataSet configDataSet, ConfigDataSet.SiteRow existing, ConfigDataSet.SiteRow newSite)
		{
			// copy server links
			foreach (ConfigDataSet.ServerRow serverRow in configDataSet.Server.Rows)
			{
				string ftpInterfaces = null;
				string sftpInterfaces = null;
				string httpInterfaces = null;
				ConfigDataSet.ServerSiteRow serverSiteRow = configDataSet.ServerSite.FindByServerIDSiteID(serverRow.ServerID, existing.SiteID);
				if (serverSiteRow != null)
				{
					ftpInterfaces = !serverSiteRow.IsFTPInterfacesNull() ? serverSiteRow.FTPInterfaces : null;
					sftpInterfaces = !serverSiteRow.IsSFTPInterfacesNull() ? serverSiteRow.SFTPInterfaces : null;
					httpInterfaces = !serverSiteRow.IsHTTPInterfacesNull() ? serverSiteRow.HTTPInterfaces : null;
				}
				// Both created and modified times use the current time, so the new links count as
				// freshly changed.
				configDataSet.ServerSite.AddServerSiteRow(serverRow, newSite, DateTime.Now, DateTime.Now, ftpInterfaces, sftpInterfaces, httpInterfaces, null, true);
			}

			// copy site <-> user links
			foreach (ConfigDataSet.SiteUserRow siteUserRow in existing.GetSiteUserRows())
			{
				configDataSet.SiteUser.AddSiteUserRow(newSite, siteUserRow.UserRow, DateTime.Now, DateTime.Now, siteUserRow.NodeRow, siteUserRow.Enabled, null);
			}

			// copy site <-> web app links
			foreach (ConfigDataSet.SiteWebAppRow siteWebAppRow in existing.GetSiteWebAppRows())
			{
				configDataSet.SiteWebApp.AddSiteWebAppRow(newSite, siteWebAppRow.WebAppRow, siteWebAppRow.Path, siteWebAppRow.Enabled, siteWebAppRow.Precedence);
			}

			// copy http header rows
			foreach (ConfigDataSet.HttpHeaderRow httpHeaderRow in existing.GetHttpHeaderRows())
			{
				// Header rows get fresh IDs because each row belongs to one site; user, web app
				// and server links reuse the shared rows and point them at the new site.
				configDataSet.HttpHeader.AddHttpHeaderRow(Guid.NewGuid(), newSite, httpHeaderRow.FieldName, httpHeaderRow.FieldValue, null, DateTime.Now, DateTime.Now);
			}
		}		

		/// <summary>
		/// Shows a dialog allowing the user to add a set of windows users.
		/// </summary>
		public static ConfigDataSet.UserRow [] SelectWindowsUsers(IWin32Window window)
		{
			UserDialogs.WindowsUserForm multiUserForm = new UserDialogs.WindowsUserForm(SessionState.AppState.ServerLink.GetServerInfo(), GetHomeRoot());
			if (multiUserForm.ShowDialog(window) == DialogResult.OK)
			{
				return multiUserForm.GetAddedUsers();
			}
			// An empty array on cancel, whereas SelectMultipleUsers returns null, so callers must
			// check each differently.
			return new ConfigDataSet.UserRow[0];
		}

		/// <summary>
		/// Shows a dialog allowing the user to add a new user.
		/// </summary>
		public static ConfigDataSet.UserRow SelectNewUser(IWin32Window window)
		{
			UserWizard.AddUserForm newUserForm = new UserWizard.AddUserForm(GetHomeRoot());
			if (newUserForm.ShowDialog(window) == DialogResult.OK)
			{
				return newUserForm.User;
			}

			return null;
		}

		public static ConfigDataSet.UserRow [] SelectMultipleUsers(IWin32Window window)
		{
			EnterpriseDT.Net.FtpServer.Manager.View.User.MultiUserForm multiUserForm = new EnterpriseDT.Net.FtpServer.Manager.View.User.MultiUserForm(GetHomeRoot());
			if (multiUserForm.ShowDialog(window) == DialogResult.OK)
			{
				return multiUserForm.AddedUsers;
			}
			return null;
		}

		/// <summary>
		/// Shows a dialog allowing the user to generate an administration user.
		/// </summary>
		public static ConfigDataSet.UserRow ShowAdminUserDialog(IWin32Window window)
		{
			EnterpriseDT.Net.FtpServer.Manager.View.User.AdminUserForm adminUserForm = new EnterpriseDT.Net.FtpServer.Manager.View.User.AdminUserForm();
			if (adminUserForm.ShowDialog(window) == DialogResult.OK)
			{
				return adminUserForm.UserRow;
			}

			return null;
		}

		/// <summary>
		/// Generate a new server user associated with all sites in the configuration,
		/// enabled on the non-system ones, and a member of the users group.
		/// </summary>
		public static ConfigDataSet.UserRow CreateNewUser()
		{
			ConfigDataSet.UserRow newUserRow = SessionState.AppState.ServerLink.GetConfig().User.NewUserRow();
			newUserRow.UserID = Guid.NewGuid();
			newUserRow.AuthenticationTypeID = AuthorizationTypes.AuthorizationType.SERVER.ID;
			newUserRow.AuthorizationTypeID = AuthorizationTypes.AuthorizationType.SERVER.ID;
			SessionState.AppState.ServerLink.GetConfig().User.AddUserRow(newUserRow);

			foreach (ConfigDataSet.SiteRow siteRow in SessionState.AppState.ServerLink.GetConfig().Site)
			{
				// The user is linked to every site including system ones, but enabled only on
				// non-system sites, with no home node yet.
				SessionState.AppState.ServerLink.GetConfig().SiteUser.AddSiteUserRow(siteRow, newUserRow, DateTime.Now, DateTime.Now, null, !siteRow.System, null);
			}

			// add membership of the users group
			ConfigDataSet.GroupRow group = SessionState.AppState.ServerLink.GetConfig().Group.FindByGroupID(SystemGuids.UsersGroup);
			// Assumes the users group row exists; if the lookup finds nothing, the membership row
			// gets no group.
			SessionState.AppState.ServerLink.GetConfig().Membership.AddMembershipRow(newUserRow, group, DateTime.Now, DateTime.Now, null);
			return newUserRow;
		}

		/// <summary>
		/// Generate an administration user.
		/// </summary>
		public static ConfigDataSet.UserRow CreateUserFromAdmin()
		{
			ConfigDataSet configDataSet = SessionState.AppState.ServerLink.GetConfig();

			// The admin user row must exist, since its fields and links are read without a null
			// check.
			ConfigDataSet.UserRow adminUserRow = configDataSet.User.FindByUserID(SystemGuids.AdminUser);

			ConfigDataSet.UserRow newUserRow = configDataSet.User.NewUserRow();
			newUserRow.UserID = Guid.NewGuid();
			// GetNewName produces a name starting with "admin" that is not already used in the
			// UserName column.
			newUserRow.UserName = ConfigDataSet.GetNewName(configDataSet.User, "UserName", "admin");
			newUserRow.AuthenticationTypeID = AuthorizationTypes.AuthorizationType.SERVER.ID;
			newUserRow.AuthorizationTypeID = AuthorizationTypes.AuthorizationType.SERVER.ID;			
			if (!adminUserRow.IsFullNameNull())
				newUserRow.FullName = adminUserRow.FullName;
			if (!adminUserRow.IsEmailNull())
				newUserRow.Email = adminUserRow.Email;
			if (!adminUserRow.IsDescriptionNull())
				newUserRow.Description = adminUserRow.Description;
			newUserRow.FTPEnabled = adminUserRow.FTPEnabled;
			newUserRow.FTPSEnabled = adminUserRow.FTPSEnabled;
			newUserRow.SFTPEnabled = adminUserRow.SFTPEnabled;
			newUserRow.HTTPEnabled = adminUserRow.HTTPEnabled;
			newUserRow.FTPEnabled = adminUserRow.FTPEnabled;
			configDataSet.User.AddUserRow(newUserRow);

			// apply admin user's site associations
			foreach (ConfigDataSet.SiteUserRow siteUserRow in adminUserRow.GetSiteUserRows())
			{
				// Copies the admin user's home node for each site, so the new user shares those
				// directories.
				configDataSet.SiteUser.AddSiteUserRow(siteUserRow.SiteRow, newUserRow, DateTime.Now, DateTime.Now, siteUserRow.NodeRow, siteUserRow.Enabled, null);
			}

			// apply admin user's group memberships
			foreach (ConfigDataSet.MembershipRow membershipRow in adminUserRow.GetMembershipRows())
			{
				configDataSet.Membership.AddMembershipRow(newUserRow, membershipRow.GroupRow, DateTime.Now, DateTime.Now, null);
			}

			return newUserRow;
		}

		/// <summary>
		/// Makes sure that every enabled site association of the user has a home directory, optionally
		/// assigning the given one, and gives the user private access to newly assigned directories.
		/// </summary>
		public static bool ApplyHomeDirToSiteUsers(ConfigDataSet.UserRow userRow, bool setEnabledDirectories, ConfigDataSet.NodeRow nodeRow, IWin32Window window)
		{
			try
			{
				foreach (ConfigDataSet.SiteUserRow siteUserRow in userRow.GetSiteUserRows())
				{
					// only check/generate home directories for users that have the
					// site row marked as enabled
					if (!siteUserRow.Enabled) continue;

					if (setEnabledDirectories)
					{
						// A null node with setEnabledDirectories clears the assignment, so the
						// step below creates a fresh per-user home directory instead.
						if (nodeRow == null)
						{
							if (!siteUserRow.IsNodeIDNull())
								siteUserRow.SetNodeIDNull();
						}
						else if (siteUserRow.NodeRow != nodeRow)
							siteUserRow.NodeRow = nodeRow;
					}

					bool createdNode;
					if (siteUserRow.IsNodeIDNull())
					{
						// node is not set - create a default one
						ConfigDataSet.NodeRow newNodeRow = GetOrCreateHomeNode(userRow.UserName, null, window);
						if (newNodeRow == null)
						{
							// Returns at the first association whose home node cannot be made;
							// associations handled before it keep their changes.
							return false;
						}

						siteUserRow.NodeRow = newNodeRow;
						createdNode = true;
					}
					else
					{
						createdNode = false;
					}

					if (createdNode || siteUserRow.NodeRow.RowState == System.Data.DataRowState.Added)
					{
						if (siteUserRow.NodeRow.IsPermissionsNull() || siteUserRow.NodeRow.Permissions != "700")
						{
							// "700" gives the owner full access and the group and others none, so
							// a new home directory is private to its user while belonging to the
							// users group.
							siteUserRow.NodeRow.Permissions = "700";
						}
						if (siteUserRow.NodeRow.IsGroupIDNull() || siteUserRow.NodeRow.GroupID != SystemGuids.UsersGroup)
						{
							siteUserRow.NodeRow.GroupID = SystemGuids.UsersGroup;
						}
						if (siteUserRow.NodeRow.UserRow != userRow)
						{
							siteUserRow.NodeRow.UserRow = userRow;
						}
					}
				}
				return true;
			}
			catch (EnterpriseDT.Net.FtpServer.Config.ConfigException ex)
			{
				MsgBox.Show(window, ex.Message, "Configuration Error", MessageBoxIcon.Hand);
				return false;
			}
			catch (Exception ex)
			{
				MsgBox.ShowAndLog(window, ex, ConfigBuilder.log);
				return false;
			}
		}

		/// <summary>
		/// Convenience function for creating a site home directory.  This can be called by other nodes to create
		/// nodes under the site default home directory.
		/// </summary>
		public static ConfigDataSet.NodeRow GetOrCreateHomeNode(string directoryName, string configuration, IWin32Window owner)
		{
			// if directoryConfiguration is not null used as a path for the directory
			string directoryConfiguration = configuration != null ? configuration : GetUserHomePath(directoryName);

			ConfigDataSet.NodeRow nodeRow = FindHomeNode(directoryName);
			if (nodeRow != null)
				return nodeRow;

			// new node
			nodeRow = SessionState.AppState.ServerLink.GetConfig().Node.NewNodeRow();
			nodeRow.NodeID = Guid.NewGuid();
			nodeRow.NodeTypeRow = SessionState.AppState.ServerLink.GetConfig().NodeType.FindByNodeTypeID(SystemGuids.WindowsFolder);
			// New home nodes always hang under the first non-system site's default home directory,
			// whichever site the user belongs to.
			nodeRow.ParentNodeID = DefaultHomeDirID;
			nodeRow.Name = directoryName;
			nodeRow.Configuration = directoryConfiguration;
			nodeRow.System = false;
			nodeRow.Hidden = false;

			// create directory at location specified in directoryConfiguration if it doesn't already exist
			try
			{
				// A directory that already exists is accepted silently so the node can still be
				// added; a missing parent path becomes a ConfigException, which
				// ApplyHomeDirToSiteUsers shows as a configuration error.
				SessionState.AppState.ServerLink.CreateDirectory(directoryConfiguration);
			}
			catch (DirectoryExistsException)
			{
			}
			catch (DirectoryNotFoundException e)
			{
				throw new ConfigException("Directory not found on server: {0}", e.Message);
			}

			// The node row is added only after the directory call succeeds, so a failure leaves no
			// node without a directory.
			SessionState.AppState.ServerLink.GetConfig().Node.AddNodeRow(nodeRow);

			return nodeRow;
		}

		/// <summary>
		/// Default home directory root parent is the specified path - children nodes are appended as child paths to parent
		/// </summary>
		public static string GetUserHomePath(string directoryName)
		{
			// GetDefaultHomeDirPath returns null when the default home node has no configuration,
			// and Path.Combine then throws ArgumentNullException.
			return Path.Combine(GetDefaultHomeDirPath(), directoryName);
		}

		/// <summary>
		/// Tries to locate a home directory in the node table with the default home directory unique identifier as
		/// node 'parent' ID and the specified name.
		/// </summary>
		private static ConfigDataSet.NodeRow FindHomeNode(string userName)
		{
			// Single quotes are doubled because the name is placed inside a quoted DataTable
			// filter literal; a name such as O'Neil becomes O''Neil and still matches.
			string escapedName = userName == null ? null : userName.Replace("'", "''");
			string filter = string.Format("ParentNodeID='{0}' AND Name='{1}'", DefaultHomeDirID, escapedName);
			ConfigDataSet.NodeRow[] rows = (ConfigDataSet.NodeRow[]) SessionState.AppState.ServerLink.GetConfig().Node.Select(filter);
			if (rows.Length > 0)
				return rows[0];
			return null;
		}

		/// <summary>
		/// Get access to the root directory of the home directory for the first non system site.
		/// </summary>
		private static FileSystemHost.FolderNode GetHomeRoot()
		{
			ConfigDataSet.SiteRow nonSystemSite = SessionState.AppState.ServerLink.GetConfig().NonSystemSites[0];

			return SessionState.AppState.ServerLink.GetFileSystem().GetNode(SessionState.AppState.ServerLink.Session, nonSystemSite.DefaultHomeDirID);
		}

		/// <summary>
		/// Prompts the user to apply any unsaved changes. Returns false if the user cancels or saving fails.
		/// </summary>
		public static bool ConfirmSaveChanges(IWin32Window window)
		{
			// commit all changes via the server link if there are changes
			if (SessionState.AppState.ServerLink.GetConfig().HasChanges())
			{
				// prompt the user to apply the changes
				MsgBox msg = new MsgBox();
				msg.Title = "Save unapplied changes";
				msg.Text = "There are unapplied changes. Please apply them before adding users";
				msg.Button1Text = "Apply";
				msg.Buttons = MessageBoxButtons.OKCancel;
				msg.Icon = MessageBoxIcon.Exclamation;
				msg.DefaultButton = MessageBoxDefaultButton.Button1;
				DialogResult result = msg.ShowDialog(window);
				// With OKCancel only OK and Cancel can come back, so the final return true is
				// reached only when nothing is pending.
				if (result == DialogResult.OK)
				{
					try
					{
						SessionState.AppState.ServerLink.SaveConfig();
						return true;
					}
					catch (EnterpriseDT.Net.FtpServer.Admin.ConfigSaveException csex)
					{
						// Save failures are reported here and return false, so the caller does not
						// go on adding users after a failed save.
						SessionState.AppState.MainForm.HandleConfigSaveError(csex);
						return false;
					}
					catch (Exception ex)
					{
						MsgBox.ShowAndLog(window, "Could not save settings", ex, log);
						return false;
					}
				}
				else if (result == DialogResult.Cancel)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Convenience asynchronous function to create a new server user
		/// </summary>
		public static IEnumerable<RunInfo> BuildAddUserSteps(IWin32Window window, string userName, string password)
		{
			yield return RunInfo.Trace("Creating NewUserForm");
			FileSystemHost.FolderNode root = GetHomeRoot();
			UserWizard.AddUserForm f = new UserWizard.AddUserForm(root);

			yield return RunInfo.Trace("Saving config");
			// we need the configuration to be saved so the home directory
			// can be created
			SessionState.AppState.ServerLink.SaveConfig();

			yield return RunInfo.Trace("Showing NewUserForm");
			f.Show(window);

			// The form is shown without blocking and the GUI is refreshed before the add-user
			// script drives it.
			yield return RunInfo.UpdateGUI();

			yield return RunInfo.Run(f.AutoFillUser(userName, password));
		}

		/// <summary>
		/// Convenience asynchronous function to create a new windows server user
		/// </summary>
		public static IEnumerable<RunInfo> BuildAddWindowsUserSteps(IWin32Window window, string userName)
		{
			yield return RunInfo.Trace("Creating WindowsUserForm");
			UserDialogs.WindowsUserForm f = new UserDialogs.WindowsUserForm(SessionState.AppState.ServerLink.GetServerInfo(), GetHomeRoot());

			yield return RunInfo.Trace("Saving config");
			// we need the configuration to be saved so the home directory
			// can be created
			SessionState.AppState.ServerLink.SaveConfig();

			yield return RunInfo.Trace("Showing NewUserForm");
			f.Show(window);

			yield return RunInfo.UpdateGUI();

			yield return RunInfo.Run(f.BuildAddUserScript(userName));
		}
	}
}
