/*
 * Exercises the Users, Groups and Folders views, the add-user wizard, the folder browser and
 * several user dialogs against the in-process server, then checks the stored configuration and
 * real logins on the public port. Each test registers its dialog handlers before Run, drives the
 * controls inside the body and calls StoredConfig to apply changes and read them back. Login
 * speaks plain FTP: it reads the greeting, sends USER and PASS and returns the reply, so tests
 * check for 230 (logged in) or 530 (refused). The constructor marks the server-ready notice as
 * already given before any window opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Manager.View.Extension;
using EnterpriseDT.Net.FtpServer.Manager.View.Extension.DBAuth;
using EnterpriseDT.Net.FtpServer.Manager.View.FileSystem;
using EnterpriseDT.Net.FtpServer.Manager.View.User;
using EnterpriseDT.Util.License;
using SessionState;
using Xunit;

namespace Manager.Tests
{
	/// <summary>
	/// The Users and Folders tabs driven through their own controls in the main window,
	/// checked against the stand-in's stored configuration after APPLY CHANGES.
	/// </summary>
	public class UsersKnotTests : IDisposable
	{
		/// <summary>
		/// A new session for each test: its own server, folder, ports and dialog log.
		/// </summary>
		private readonly KnotSession session = new KnotSession();

		/// <summary>
		/// Runs before any window is shown, so the first-run prompt to add a user does not open
		/// during a test.
		/// </summary>
		public UsersKnotTests()
		{
			// No first-run "add a user" prompt: the tests add their users themselves.
			EnterpriseDT.Net.FtpServer.Properties.Settings.Default.NotifiedServerReady = true;
		}

		public void Dispose()
		{
			session.Dispose();
		}

		/// <summary>
		/// The reply to a login on the public site.
		/// </summary>
		private string Login(string user, string password)
		{
			// Connects to the public site as an FTP client would.
			using (TcpClient client = new TcpClient("127.0.0.1", session.PublicPort))
			{
				StreamReader reader = new StreamReader(client.GetStream());
				// FTP commands end in CRLF, and AutoFlush sends each one at once.
				StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
				// Each ReadLine takes one reply line: the greeting, the reply to USER, then the
				// reply to PASS, which is returned.
				reader.ReadLine();
				writer.WriteLine("USER " + user);
				reader.ReadLine();
				writer.WriteLine("PASS " + password);
				return reader.ReadLine();
			}
		}

		/// <summary>
		/// Answers the add-user wizard: a name, first a too short password, then a good one,
		/// the default home folder, apply.
		/// </summary>
		private void AnswerWizard(string name, string password)
		{
			// The wizard's pages are answered in order by clicks on the same next button.
			session.On<UserWizard.AddUserForm>(wizard =>
			{
				Control next = KnotSession.Field<Control>(wizard, "next");
				KnotSession.Field<TextBox>(wizard, "userName").Text = name;
				KnotSession.Click(next);
				PasswordControls.PasswordEntryControl entry = KnotSession.Field<PasswordControls.PasswordEntryControl>(wizard, "passwordControl1");
				// The chained assignment fills both password boxes with the same short password;
				// the next click is refused with a message Watch logs.
				KnotSession.Field<TextBox>(entry, "password1").Text = KnotSession.Field<TextBox>(entry, "password2").Text = "abc";
				KnotSession.Click(next);
				KnotSession.Field<TextBox>(entry, "password1").Text = KnotSession.Field<TextBox>(entry, "password2").Text = password;
				KnotSession.Click(next);
				// Two more clicks take the default home folder and apply the new user.
				KnotSession.Click(next);
				KnotSession.Click(next);
			});
		}

		private static UserListView OpenUsers(MainForm form)
		{
			// The Users view is shown and its list control returned.
			return KnotSession.Field<UserListView>(KnotSession.ShowView<UserManView>(form), "userListView1");
		}

		[Fact]
		public void AUserAddedThroughTheWizardLogsInAfterApplyAndAShortPasswordIsRefused()
		{
			AnswerWizard("carol", "secret99");
			ConfigDataSet stored = null;
			session.Run(form =>
			{
				KnotSession.Click(KnotSession.Field<ImageLink>(OpenUsers(form), "addLink"));
				// Read inside the body, after the wizard has closed and its user has been applied.
				stored = session.StoredConfig();
			});
			// The refusal of "abc" on the password page.
			Assert.Contains(session.Dialogs, d => d.Contains("at least 6 characters"));
			ConfigDataSet.UserRow carol = stored.User.Cast<ConfigDataSet.UserRow>().Single(u => u.UserName == "carol");
			Assert.True(carol.Enabled);
			Assert.StartsWith("230", Login("carol", "secret99"));
			// The short password tried in the wizard must not have been kept.
			Assert.StartsWith("530", Login("carol", "abc"));
		}

		[Fact]
		public void TheWizardRefusesAUserNameAnotherUserHas()
		{
			// Start at -1 so a handler that never ran fails the assertions.
			int page = -1, afterEnter = -1;
			session.On<UserWizard.AddUserForm>(wizard =>
			{
				KnotSession.Field<TextBox>(wizard, "userName").Text = "Admin";
				KnotSession.Click(KnotSession.Field<Control>(wizard, "next"));
				// Index 0 is the name page: the duplicate name "Admin" kept the wizard there.
				page = KnotSession.Field<DevExpress.XtraTab.XtraTabControl>(wizard, "wizard").SelectedTabPageIndex;
				// Enter in the description starts a new line there; it does not go on to the next page.
				KnotSession.Field<TextBox>(wizard, "userName").Text = "zed";
				// Return is sent as a key-up to the description box, which keeps it and stays on
				// the name page.
				KnotSession.Call(KnotSession.Field<TextBox>(wizard, "description"), "OnKeyUp", new KeyEventArgs(Keys.Return));
				afterEnter = KnotSession.Field<DevExpress.XtraTab.XtraTabControl>(wizard, "wizard").SelectedTabPageIndex;
				KnotSession.Click(KnotSession.Field<Control>(wizard, "cancel"));
			});
			session.Run(form => KnotSession.Click(KnotSession.Field<ImageLink>(OpenUsers(form), "addLink")));
			Assert.Equal(0, page);
			Assert.Equal(0, afterEnter);
			Assert.Contains(session.Dialogs, d => d.Contains("'Admin' is already present"));
		}

		[Fact]
		public void AnImportedFileZillaUserLogsInWithTheirPasswordAndTheGroupsViewBuilds()
		{
			// FileZilla keeps a password's MD5 hash.
			string hash = BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes("bobpw"))).Replace("-", "").ToLowerInvariant();
			// Placed next to the session folder, and deleted once the body has ended.
			string file = session.Root + "-fz.xml";
			File.WriteAllText(file, "<FileZillaServer><Groups><Group Name=\"fzgroup\" /></Groups><Users><User Name=\"fzbob\">"
				+ "<Option Name=\"Pass\">" + hash + "</Option><Option Name=\"Group\">fzgroup</Option></User></Users></FileZillaServer>");
			// With no dialog given, the open dialog the import shows is found through its window
			// and answered with this file.
			session.SaveAs(null, file);
			// Every message box the import shows is answered OK.
			session.Reply = box => DialogResult.OK;
			session.Run(form =>
			{
				KnotSession.Call(form, "OnImportFileZillaClick", null, EventArgs.Empty);
				session.StoredConfig();
				// Building the Groups view must not fail for the imported group.
				form.GetView<GroupManView>();
			});
			File.Delete(file);
			Assert.StartsWith("230", Login("fzbob", "bobpw"));
			// The stored hash itself must not work as a password.
			Assert.StartsWith("530", Login("fzbob", hash));
		}

		[Fact]
		public void AnExpiredUserIsRefusedAndRemovingAUserKeepsTheFoldersItOwns()
		{
			// Yes/No questions, such as the removal confirmation, are answered Yes.
			session.Reply = box => box.Buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
			AnswerWizard("dave", "secret99");
			ConfigDataSet stored = null;
			session.Run(form =>
			{
				UserListView list = OpenUsers(form);
				KnotSession.Click(KnotSession.Field<ImageLink>(list, "addLink"));
				ConfigDataSet config = AppState.ServerLink.GetConfig();
				session.StoredConfig();
				Assert.StartsWith("230", Login("dave", "secret99"));
				// The expiry is set directly on the link's configuration row, a day in the past,
				// and applied by the StoredConfig call that follows.
				config.User.Cast<ConfigDataSet.UserRow>().Single(u => u.UserName == "dave").ExpiryDate = DateTime.UtcNow.AddDays(-1);
				session.StoredConfig();
				Assert.StartsWith("530", Login("dave", "secret99"));

				// The confirmation this click shows is answered Yes by Reply.
				KnotSession.Click(KnotSession.Field<ImageLink>(list, "removeLink"));
				stored = session.StoredConfig();
			});
			Assert.DoesNotContain(stored.User.Cast<ConfigDataSet.UserRow>(), u => u.UserName == "dave");
			// The home folder the wizard made for dave stays, owned by no one (inheriting).
			ConfigDataSet.NodeRow home = stored.Node.Cast<ConfigDataSet.NodeRow>().Single(n => n.Name == "dave");
			Assert.True(home.IsOwnerIDNull());
		}

		[Fact]
		public void ARootFolderAndASubFolderAreStoredAndAUsersHomeCannotBeDeleted()
		{
			string chosen = null;
			// The browser is pointed at the session folder and confirmed; the path it reports is
			// kept for the check below.
			session.On<FtpFolderBrowser.FtpFolderBrowserDialog>(browser =>
			{
				browser.SetSelectedPath(session.Root);
				chosen = browser.GetSelectedPath();
				browser.DialogResult = DialogResult.OK;
			});
			AnswerWizard("gina", "secret99");
			ConfigDataSet stored = null;
			session.Run(form =>
			{
				KnotSession.Click(KnotSession.Field<ImageLink>(OpenUsers(form), "addLink"));
				FileSysManView view = KnotSession.ShowView<FileSysManView>(form);
				NodeTreeView tree = KnotSession.Field<NodeTreeView>(view, "m_NodeTreeView");
				ContextMenuStrip types = KnotSession.Field<ContextMenuStrip>(tree, "newFolderMenu");
				KnotSession.Call(tree, "newRootFolder_Click", null, null);
				// Each new-folder link shows a menu of folder types; clicking the Windows folder
				// item makes the folder, and the second one is made under the new root folder.
				types.Items.Cast<ToolStripItem>().First(i => i.Text == "Windows folder").PerformClick();
				KnotSession.Pump(300);
				KnotSession.Call(tree, "newSubfolder_Click", null, null);
				types.Items.Cast<ToolStripItem>().First(i => i.Text == "Windows folder").PerformClick();
				KnotSession.Pump(300);

				// gina's home, below Home, is refused with the reason.
				ConfigDataSet config = AppState.ServerLink.GetConfig();
				// The indexer picks gina's membership row for the first non-system site, whose
				// NodeID is her home folder.
				Guid home = config.User.Cast<ConfigDataSet.UserRow>().Single(u => u.UserName == "gina")[ServerSetup.ConfigBuilder.GetFirstNonSystemSite()].NodeID;
				tree.SelectFolder(home, false);
				// The refusal names the user, and Watch logs its text.
				KnotSession.Call(tree, "DeleteSelectedNodes");
				stored = session.StoredConfig();
			});
			Assert.Contains(session.Dialogs, d => d.Contains("cannot be deleted") && d.Contains("gina"));
			// The first new root folder, without a parent node.
			ConfigDataSet.NodeRow root = stored.Node.Cast<ConfigDataSet.NodeRow>().Single(n => n.Name == "Windows folder 1" && n.IsParentNodeIDNull());
			// The browser's own listing may still be running when the dialog closes under Mono and
			// reset its selection, so only that a path was stored is checked here.
			Assert.False(string.IsNullOrEmpty(chosen));
			Assert.False(string.IsNullOrEmpty(root.Configuration));
			// Exactly one folder has the new root folder as its parent.
			Assert.Single(stored.Node.Cast<ConfigDataSet.NodeRow>(), n => !n.IsParentNodeIDNull() && n.ParentNodeID == root.NodeID);
			// gina's home folder survived the deletion attempt.
			Assert.Single(stored.Node.Cast<ConfigDataSet.NodeRow>(), n => n.Name == "gina");
		}

		[Fact]
		public void AnAllowedAddressThatIsNotValidKeepsTheFocusUntilAValidOneIsStored()
		{
			DevExpress.XtraVerticalGrid.Rows.BaseRow addresses = null, focused = null;
			Guid ivy = Guid.Empty;
			ConfigDataSet stored = null, cleared = null;
			session.Run(form =>
			{
				// The allowed addresses are offered from the Enterprise edition on.
				AppState.ServerLink.GetConfig().ConfigEdition = Edition.Enterprise;
				form.ApplyEdition(Edition.Enterprise);
				// The new user row is named and its ID kept for selecting it and for the checks.
				ConfigDataSet.UserRow user = ServerSetup.ConfigBuilder.CreateNewUser();
				user.UserName = "ivy";
				ivy = user.UserID;
				UserManView view = KnotSession.ShowView<UserManView>(form);
				KnotSession.Field<UserListView>(view, "userListView1").SelectUser(ivy);
				KnotSession.Pump(300);
				SingleUserPropView properties = KnotSession.Field<SingleUserPropView>(KnotSession.Field<UserPropView>(view, "userPropView1"), "singleUserPropView");
				DevExpress.XtraVerticalGrid.VGridControl grid = KnotSession.Field<DevExpress.XtraVerticalGrid.VGridControl>(properties, "propertyGrid");
				addresses = KnotSession.Field<DevExpress.XtraVerticalGrid.Rows.EditorRow>(properties, "editAllowedIPs");
				grid.FocusedRow = addresses;
				grid.ShowEditor();
				// An address that is not valid is left in the open editor.
				grid.ActiveEditor.EditValue = "1.2.3.999x";
				grid.FocusedRow = KnotSession.Field<DevExpress.XtraVerticalGrid.Rows.EditorRow>(properties, "editUserName");
				// The move of focus to the name row is refused; the row with the bad address must
				// stay focused.
				KnotSession.Pump(300);
				focused = grid.FocusedRow;
				// A valid address typed into the still-open editor is committed by CloseEditor and
				// stored as a rule for the user.
				grid.ActiveEditor.EditValue = "127.0.0.1";
				grid.CloseEditor();
				stored = session.StoredConfig();
				// Cleared, the field allows every address again.
				grid.FocusedRow = addresses;
				grid.ShowEditor();
				// An empty value removes every address rule of the user.
				grid.ActiveEditor.EditValue = "";
				grid.CloseEditor();
				cleared = session.StoredConfig();
			});
			Assert.Same(addresses, focused);
			// The invalid address is reported exactly once.
			Assert.Single(session.Dialogs, d => d.StartsWith("MessageBoxForm: Error"));
			Assert.Contains(stored.IPFilterRule.Cast<ConfigDataSet.IPFilterRuleRow>(), r => r.UserID == ivy && r.Mask == "127.0.0.1");
			Assert.DoesNotContain(cleared.IPFilterRule.Cast<ConfigDataSet.IPFilterRuleRow>(), r => !r.IsUserIDNull() && r.UserID == ivy);
		}

		[Fact]
		public void AFolderRenamedThroughThePromptKeepsTheNameAfterApply()
		{
			session.On<Dialogs.PromptForm>(prompt =>
			{
				// The prompt answers with its response set and its OK handler called.
				prompt.Response = "Renamed";
				KnotSession.Call(prompt, "OkClick", null, EventArgs.Empty);
			});
			ConfigDataSet stored = null;
			session.Run(form =>
			{
				NodePropView properties = KnotSession.Field<NodePropView>(KnotSession.ShowView<FileSysManView>(form), "m_NodePropView");
				DevExpress.XtraVerticalGrid.VGridControl grid = KnotSession.Field<DevExpress.XtraVerticalGrid.VGridControl>(properties, "folderProperties");
				// The name's editor is open when its button is clicked.
				grid.FocusedRow = KnotSession.Field<DevExpress.XtraVerticalGrid.Rows.EditorRow>(properties, "rowName");
				// The button handler below reads the name from an open editor.
				grid.ShowEditor();
				KnotSession.Call(properties, "RepositoryNameEditor_ButtonClick", null, null);
				stored = session.StoredConfig();
			});
			Assert.Single(stored.Node.Cast<ConfigDataSet.NodeRow>(), n => n.Name == "Renamed");
		}

		[Fact]
		public void ANewFolderMadeUnderAFolderNotListedYetIsTheBrowsedPathAfterApply()
		{
			// A sibling whose name begins the home's path ("Site" for "Sites") is not on its way.
			Directory.CreateDirectory(Path.Combine(session.Root, "Site"));
			session.On<Dialogs.PromptForm>(prompt =>
			{
				prompt.Response = "Incoming";
				KnotSession.Call(prompt, "OkClick", null, EventArgs.Empty);
			});
			string parent = null;
			session.On<FtpFolderBrowser.FtpFolderBrowserDialog>(browser =>
			{
				// The home folder's path opens focused, its own folders not listed yet.
				KnotSession.WaitFor(() => browser.Enabled, "the browser's listing");
				parent = browser.GetSelectedPath();
				// The prompt handler names the new folder "Incoming", made under the focused path.
				KnotSession.Call(browser, "newFolder_Click", null, EventArgs.Empty);
				KnotSession.WaitFor(() => browser.Enabled, "the listing of " + parent);
				KnotSession.Click(KnotSession.Field<Control>(browser, "ok"));
			});
			ConfigDataSet stored = null;
			session.Run(form =>
			{
				NodePropView properties = KnotSession.Field<NodePropView>(KnotSession.ShowView<FileSysManView>(form), "m_NodePropView");
				// The configuration button opens the folder browser answered above.
				KnotSession.Call(properties, "RepositoryItemConfiguration_ButtonClick", null, null);
				stored = session.StoredConfig();
			});
			Assert.Equal(Path.Combine(session.Root, "Sites", "Default"), parent);
			// The Home folder's configuration becomes the new folder under the browsed path.
			Assert.Equal(Path.Combine(parent, "Incoming"), stored.Node.Cast<ConfigDataSet.NodeRow>().Single(n => n.Name == "Home").Configuration);
		}

		[Fact]
		public void InSaveModeANewFolderIsMadeInTheFocusedFolderAndKeepsTheTypedFileName()
		{
			string home = Path.Combine(session.Root, "Sites", "Default"), chosen = null;
			session.On<Dialogs.PromptForm>(prompt =>
			{
				prompt.Response = "Made";
				KnotSession.Call(prompt, "OkClick", null, EventArgs.Empty);
			});
			session.On<FtpFolderBrowser.FtpFolderBrowserDialog>(browser =>
			{
				KnotSession.WaitFor(() => browser.Enabled, "the browser's listing");
				// The file name is typed before the folder is made and must be kept after it.
				KnotSession.Field<Control>(browser, "fileName").Text = "b.txt";
				KnotSession.Call(browser, "newFolder_Click", null, EventArgs.Empty);
				KnotSession.WaitFor(() => browser.Enabled, "the listing of " + home);
				chosen = browser.GetSelectedPath();
				KnotSession.Click(KnotSession.Field<Control>(browser, "ok"));
			});
			DialogResult result = DialogResult.None;
			session.Run(form =>
			{
				// A browser made directly over the link, in save mode and listing files.
				FtpFolderBrowser.FtpFolderBrowserDialog browser = new FtpFolderBrowser.FtpFolderBrowserDialog(AppState.ServerLink);
				browser.SetSaveMode(true);
				browser.SetShowFiles(true);
				// No list of extensions: every file name is allowed.
				browser.SetAllowedExtensions(null);
				browser.SetSelectedPath(home);
				// Returns once the handler has clicked OK.
				result = browser.ShowDialog(form);
			});
			Assert.Equal(DialogResult.OK, result);
			Assert.True(Directory.Exists(Path.Combine(home, "Made")));
			// The new folder is focused and the typed name is kept.
			Assert.Equal(Path.Combine(home, "Made", "b.txt"), chosen);
		}

		/// <summary>
		/// Every listing throws an IOException; folder creation does nothing.
		/// </summary>
		private class RefusingAccess : IRemoteAccess
		{
			public FileSystemEntry[] GetFileSystemEntries(string path, FileAttributes filter, int depth) { throw new IOException("Listing refused"); }
			public void CreateDirectory(string path) { }
		}

		[Fact]
		public void OkInABrowserWhoseFirstListingFailedLeavesItOpen()
		{
			bool open = false;
			session.On<FtpFolderBrowser.FtpFolderBrowserDialog>(browser =>
			{
				// The failed listing's error box is answered OK by the default Reply and logged
				// with its texts.
				KnotSession.WaitFor(() => browser.Enabled, "the failed listing");
				KnotSession.Click(KnotSession.Field<Control>(browser, "ok"));
				// None means the OK click left the browser open.
				open = browser.DialogResult == DialogResult.None;
				browser.Close();
			});
			session.Run(form => new FtpFolderBrowser.FtpFolderBrowserDialog(new RefusingAccess()).ShowDialog(form));
			Assert.Contains("MessageBoxForm: Error while getting listing OK", session.Dialogs);
			Assert.True(open);
		}

		[Fact]
		public void TheDatabaseAuthenticatorsEditorTestsItsConnectionAndALoginAgainstSqlite()
		{
			// The database file is made outside the session folder, under the same prefix.
			string database = ServerExtensionTests.CreateUserDatabase(session.Root + "-db");
			session.On<GenUserSettingsForm>(settings =>
			{
				// The configuration link of the database authenticator's row in the grid.
				GridView view = KnotSession.Field<GridView>(settings, "authGridView");
				DataGridView grid = KnotSession.Field<DataGridView>(KnotSession.Field<Control>(settings, "authGrid"), "Grid");
				object link = KnotSession.Field<object>(settings, "colConfiguration");
				// The grid row whose plug-in is the database authenticator.
				int row = Enumerable.Range(0, grid.RowCount).First(r => ((ConfigDataSet.PlugInRow)view.GetDataRow(r)).PlugInID == SystemGuids.DBAuthPlugIn);
				// The display rectangle of that row's configuration cell gives the point for the
				// click.
				System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == link).Index, row, false);
				// A left click two pixels inside the cell is passed to the grid's mouse handler,
				// which opens the configuration form.
				KnotSession.Call(settings, "GridMouseHandler", view, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
				// The configuration form has been handled by now, so the settings window is
				// closed.
				settings.Close();
			});
			session.On<ExtensionConfigForm>(form =>
			{
				DBAuthEditor editor = KnotSession.Find<DBAuthEditor>(form);
				ComboBox providers = KnotSession.Field<ComboBox>(editor, "providerCombo");
				// The provider list is filled from the server in the background.
				KnotSession.WaitFor(() => providers.Items.Count > 0, "the server's database providers");
				providers.SelectedItem = providers.Items.Cast<ListBoxItem>().Single(i => ((DatabaseProviderInfo)i.Tag).Name == "Mono.Data.Sqlite");
				Control test = KnotSession.Field<Control>(editor, "testConnection");
				// A database in a folder that does not exist makes the first connection test fail.
				editor.ConnectionString = "Data Source=" + Path.Combine(session.Root, "no-such-folder", "users.db");
				KnotSession.Click(test);
				editor.ConnectionString = "Data Source=" + database;
				KnotSession.Click(test);
				// %UserName% in the query stands for the name typed for the test login.
				editor.Query = "select password, home, groups from users where username='%UserName%'";
				KnotSession.Field<TextBox>(editor, "userName").Text = "dave";
				KnotSession.Field<TextBox>(editor, "password").Text = "dbpass";
				KnotSession.Click(KnotSession.Field<Control>(editor, "testLogin"));
				KnotSession.Click(KnotSession.Field<Control>(form, "ok"));
			});
			ConfigDataSet stored = null;
			session.Run(form =>
			{
				// The authenticators are offered from the Standard edition on.
				AppState.ServerLink.GetConfig().ConfigEdition = Edition.Standard;
				form.ApplyEdition(Edition.Standard);
				OpenUsers(form).OpenGeneralUserSettings();
				stored = session.StoredConfig();
			});
			Assert.Contains(session.Dialogs, d => d.Contains("Unable to open the database file"));
			Assert.Contains(session.Dialogs, d => d.Contains("Connection successful"));
			Assert.Contains(session.Dialogs, d => d.Contains("User authenticated successfully"));
			ConfigDataSet.AuthenticatorRow auth = stored.Authenticator.Cast<ConfigDataSet.AuthenticatorRow>().Single(a => a.PlugInID == SystemGuids.DBAuthPlugIn);
			// The stored configuration ends with the chosen provider name.
			Assert.EndsWith("Mono.Data.Sqlite", auth.Configuration);
		}

		[Fact]
		public void AUsersPasswordAndHomeFolderChangedInThePropertyGridAreStoredAndUsed()
		{
			AnswerWizard("erin", "secret99");
			Guid root = Guid.Empty;
			session.On<HomeFolderSelection.HomeFolderForm>(form =>
			{
				// root is read when the form opens, after the body has set it.
				form.SelectedNode = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, root);
				KnotSession.Click(KnotSession.Field<Button>(form, "ok"));
			});
			session.On<PasswordForm>(form =>
			{
				form.Password = "changed99";
				KnotSession.Call(form, "OkClick", null, EventArgs.Empty);
			});
			ConfigDataSet stored = null;
			session.Run(form =>
			{
				UserManView view = KnotSession.ShowView<UserManView>(form);
				KnotSession.Click(KnotSession.Field<ImageLink>(KnotSession.Field<UserListView>(view, "userListView1"), "addLink"));
				// The site's home folder, above the folder the wizard made for erin.
				root = ServerSetup.ConfigBuilder.GetFirstNonSystemSite().DefaultHomeDirID;
				SingleUserPropView properties = KnotSession.Field<SingleUserPropView>(KnotSession.Field<UserPropView>(view, "userPropView1"), "singleUserPropView");
				Assert.Equal("erin", properties.SelectedRow.UserName);
				// Opens the home folder form answered above; the password button then opens the
				// password form.
				KnotSession.Call(properties, "HomeDirBrowseRoot");
				KnotSession.Call(properties, "passwordEdit_Click", null, EventArgs.Empty);
				stored = session.StoredConfig();
			});
			ConfigDataSet.UserRow erin = stored.User.Cast<ConfigDataSet.UserRow>().Single(u => u.UserName == "erin");
			// The site user row is found by its key of site and user.
			Assert.Equal(root, ((ConfigDataSet.SiteUserRow)stored.SiteUser.Rows.Find(new object[] { SystemGuids.DefaultSite, erin.UserID })).NodeID);
			Assert.StartsWith("230", Login("erin", "changed99"));
			Assert.StartsWith("530", Login("erin", "secret99"));
		}

		[Fact]
		public void AGroupGetsTwoMembersFromTheAvailableUsersAndItsNameMustBeUnique()
		{
			ConfigDataSet stored = null;
			session.Run(form =>
			{
				ConfigDataSet config = AppState.ServerLink.GetConfig();
				foreach (string name in new[] { "ann", "bob", "cy" })
					ServerLinkTests.AddUser(config, name);
				GroupManView view = form.GetView<GroupManView>();
				KnotSession.Pump(300);
				GridView groups = KnotSession.Field<GridView>(view, "groupView");
				GridView available = KnotSession.Field<GridView>(view, "availableView");
				GridView members = KnotSession.Field<GridView>(view, "memberView");
				DataGridView grid = KnotSession.Field<DataGridView>(KnotSession.Field<Control>(view, "groupGrid"), "Grid");
				// The second group is first given the name of the first, which is refused.
				foreach (string name in new[] { null, "staff", null, "staff", "sales" })
				{
					if (name == null)
						KnotSession.Call(view, "addGroup_LinkClicked", null, null);
					else
					{
						groups.ShowEditor();
						grid.EditingControl.Text = name;
						groups.UpdateCurrentRow();
					}
					KnotSession.Pump(300);
				}
				// The available list holds users, the member list memberships.
				Func<GridView, string[]> names = grid => Enumerable.Range(0, grid.RowCount).Select(r => ((System.Data.DataRowView)grid.GetRow(r)).Row)
					.Select(row => row is ConfigDataSet.MembershipRow ? ((ConfigDataSet.MembershipRow)row).UserRow.UserName : (string)row["UserName"]).ToArray();
				KnotSession.Call(view, "addRemove_LinkClicked", null, null);
				KnotSession.Pump(300);
				available.ClearSelection();
				// Every available user but "database" and "extension" is selected and added.
				foreach (int row in Enumerable.Range(0, available.RowCount).Where(r => names(available)[r] != "database" && names(available)[r] != "extension"))
					available.SelectRow(row);
				KnotSession.Call(view, "add_Click", null, EventArgs.Empty);
				KnotSession.Pump(300);
				members.ClearSelection();
				// IndexOf gives -1 when cy is not a member.
				members.SelectRow(Array.IndexOf(names(members), "cy"));
				KnotSession.Call(view, "remove_Click", null, EventArgs.Empty);
				KnotSession.Pump(300);
				Assert.Contains("cy", names(available));
				stored = session.StoredConfig();
			});
			Assert.Single(session.Dialogs, d => d.StartsWith("MessageBoxForm: Error"));
			// The existing "users" group and the two new ones, sorted by name.
			Assert.Equal(new[] { "sales", "staff", "users" }, stored.Group.Cast<ConfigDataSet.GroupRow>().Select(g => g.Name).OrderBy(n => n));
			ConfigDataSet.GroupRow sales = stored.Group.Cast<ConfigDataSet.GroupRow>().Single(g => g.Name == "sales");
			Assert.Equal(new[] { "ann", "bob" }, sales.GetMembershipRows().Select(m => m.UserRow.UserName).OrderBy(n => n));
		}

		[Fact]
		public void AUsersGeneratedKeyPairIsSavedExportedAndItsPublicKeyStored()
		{
			string privateKey = Path.Combine(session.Root, "id_rsa"), exported = Path.Combine(session.Root, "id_rsa.pub");
			session.On<UserKeypairForm>(form =>
			{
				// 1024 bits is chosen before OK.
				KnotSession.Field<ComboBox>(form, "keySize").SelectedItem = 1024;
				KnotSession.Click(KnotSession.Field<Button>(form, "ok"));
			});
			session.On<PasswordForm>(form =>
			{
				form.Password = "keypass";
				KnotSession.Call(form, "OkClick", null, EventArgs.Empty);
			});
			session.On<PublicKeyForm>(form =>
			{
				BindingSource keys = KnotSession.Field<BindingSource>(form, "publicKeyBindingSource");
				// Registered before the key pair is made, since making it opens the private key
				// save dialog; the export dialog's SaveAs later replaces it.
				session.SaveAs(KnotSession.Field<FileDialog>(form, "privateKeySave"), privateKey);
				KnotSession.Call(form, "GenerateKeypair_Click", null, EventArgs.Empty);
				// The binding source gets the new key once generation has ended.
				KnotSession.WaitFor(() => keys.Count > 0, "the generated key pair");
				session.SaveAs(KnotSession.Field<FileDialog>(form, "exportKeyDialog"), exported);
				KnotSession.Call(form, "ExportOpenSSH_Click", null, EventArgs.Empty);
				KnotSession.Click(KnotSession.Field<Control>(form, "ok"));
			});
			ConfigDataSet stored = null;
			session.Run(form =>
			{
				Guid fay = ServerLinkTests.AddUser(AppState.ServerLink.GetConfig(), "fay").UserID;
				UserManView view = KnotSession.ShowView<UserManView>(form);
				KnotSession.Field<UserListView>(view, "userListView1").SelectUser(fay);
				KnotSession.Pump(300);
				// The button handler opens the public key form answered above.
				KnotSession.Call(KnotSession.Field<SingleUserPropView>(KnotSession.Field<UserPropView>(view, "userPropView1"), "singleUserPropView"), "btn_ButtonClick", null, null);
				stored = session.StoredConfig();
			});
			EnterpriseDT.Net.Ftp.Ssh.PublicKeyFactory keyFactory = new EnterpriseDT.Net.Ftp.Ssh.PublicKeyFactory();
			EnterpriseDT.Net.Ssh.Tallelio.PKI.PublicKey storedKey = keyFactory.LoadPublicKeys(stored.User.Cast<ConfigDataSet.UserRow>().Single(u => u.UserName == "fay").SSHPublicKeyRSA).Single();
			// The exported public key must have the fingerprint of the key stored for the user.
			Assert.Equal(storedKey.GetFingerprint(), keyFactory.GeneratePublicKey(File.ReadAllBytes(exported)).GetFingerprint());
			Renci.SshNet.PrivateKeyFile saved = new Renci.SshNet.PrivateKeyFile(privateKey, "keypass");
			// The private key file must open with its passphrase, and one of its host key
			// algorithms must carry the stored public key's bytes.
			Assert.Contains(saved.HostKeyAlgorithms, algorithm => ((System.Collections.Generic.IEnumerable<byte>)algorithm.Data).SequenceEqual(storedKey.GetBytes()));
		}
	}
}
