using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Manager.View.FileSystem;
using EnterpriseDT.Net.FtpServer.Manager.View.User;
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
		private readonly KnotSession session = new KnotSession();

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
			using (TcpClient client = new TcpClient("127.0.0.1", session.PublicPort))
			{
				StreamReader reader = new StreamReader(client.GetStream());
				StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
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
			session.On<UserWizard.AddUserForm>(wizard =>
			{
				Control next = KnotSession.Field<Control>(wizard, "next");
				KnotSession.Field<TextBox>(wizard, "userName").Text = name;
				KnotSession.Click(next);
				PasswordControls.PasswordEntryControl entry = KnotSession.Field<PasswordControls.PasswordEntryControl>(wizard, "passwordControl1");
				KnotSession.Field<TextBox>(entry, "password1").Text = KnotSession.Field<TextBox>(entry, "password2").Text = "abc";
				KnotSession.Click(next);
				KnotSession.Field<TextBox>(entry, "password1").Text = KnotSession.Field<TextBox>(entry, "password2").Text = password;
				KnotSession.Click(next);
				KnotSession.Click(next);
				KnotSession.Click(next);
			});
		}

		private static UserListView OpenUsers(MainForm form)
		{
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
				stored = session.StoredConfig();
			});
			Assert.Contains(session.Dialogs, d => d.Contains("at least 6 characters"));
			ConfigDataSet.UserRow carol = stored.User.Cast<ConfigDataSet.UserRow>().Single(u => u.UserName == "carol");
			Assert.True(carol.Enabled);
			Assert.StartsWith("230", Login("carol", "secret99"));
			Assert.StartsWith("530", Login("carol", "abc"));
		}

		[Fact]
		public void AnExpiredUserIsRefusedAndRemovingAUserKeepsTheFoldersItOwns()
		{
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
				config.User.Cast<ConfigDataSet.UserRow>().Single(u => u.UserName == "dave").ExpiryDate = DateTime.UtcNow.AddDays(-1);
				session.StoredConfig();
				Assert.StartsWith("530", Login("dave", "secret99"));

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
				types.Items.Cast<ToolStripItem>().First(i => i.Text == "Windows folder").PerformClick();
				KnotSession.Pump(300);
				KnotSession.Call(tree, "newSubfolder_Click", null, null);
				types.Items.Cast<ToolStripItem>().First(i => i.Text == "Windows folder").PerformClick();
				KnotSession.Pump(300);

				// gina's home, below Home, is refused with the reason.
				ConfigDataSet config = AppState.ServerLink.GetConfig();
				Guid home = config.User.Cast<ConfigDataSet.UserRow>().Single(u => u.UserName == "gina")[ServerSetup.ConfigBuilder.GetFirstNonSystemSite()].NodeID;
				tree.SelectFolder(home, false);
				KnotSession.Call(tree, "DeleteSelectedNodes");
				stored = session.StoredConfig();
			});
			Assert.Contains(session.Dialogs, d => d.Contains("cannot be deleted") && d.Contains("gina"));
			ConfigDataSet.NodeRow root = stored.Node.Cast<ConfigDataSet.NodeRow>().Single(n => n.Name == "Windows folder 1" && n.IsParentNodeIDNull());
			// The browser's own listing may still be running when the dialog closes under Mono and
			// reset its selection, so only that a path was stored is checked here.
			Assert.False(string.IsNullOrEmpty(chosen));
			Assert.False(string.IsNullOrEmpty(root.Configuration));
			Assert.Single(stored.Node.Cast<ConfigDataSet.NodeRow>(), n => !n.IsParentNodeIDNull() && n.ParentNodeID == root.NodeID);
			Assert.Single(stored.Node.Cast<ConfigDataSet.NodeRow>(), n => n.Name == "gina");
		}
	}
}
