/*
 * Drives the Manager's MainForm end to end against the server reached through Link(). OpenMainForm
 * runs the form on its own STA thread with a message loop. Tests then reach into it through OnGui,
 * which marshals work onto that thread with Invoke, and through Field, which reads private fields
 * by reflection. A WinForms timer on the GUI thread answers each visible modal dialog with the
 * current value of answer and records its text in dialogs. Tests therefore set answer before the
 * action that raises a dialog and check dialogs afterwards. WaitFor polls from the test thread
 * because applying changes and server polls finish asynchronously.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AdminServer;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Net.FtpServer.Manager.View.Overview;
using EnterpriseDT.Util;
using SessionState;
using Xunit;

namespace Manager.Tests
{
	public class MainFormKnotTests : StandInTests
	{
		/// <summary>
		/// Filled on the GUI thread by the dialog watcher and read on the test thread.
		/// </summary>
		private readonly List<string> dialogs = new List<string>();
		/// <summary>
		/// Cancel until a test changes it, so an unexpected dialog is dismissed without confirming
		/// anything.
		/// </summary>
		private DialogResult answer = DialogResult.Cancel;
		private MainForm form;
		private Thread gui;

		public override void Dispose()
		{
			if (form != null && !form.IsDisposed)
			{
				// Any question the form asks while closing is answered No. Join then gives the GUI
				// thread up to 10 seconds to leave Application.Run before the base cleanup runs.
				answer = DialogResult.No;
				form.BeginInvoke(new MethodInvoker(form.Close));
				gui.Join(10000);
			}
			base.Dispose();
		}

		private static void AddUser(ConfigDataSet config, string name)
		{
			ConfigDataSet.UserRow user = config.User.NewUserRow();
			user.UserID = Guid.NewGuid();
			user.UserName = name;
			user.Password = "pw";
			user.Enabled = true;
			config.User.AddUserRow(user);
		}

		private static bool HasUser(ConfigDataSet config, string name)
		{
			// A DataTable filter that matches rows whose UserName equals the quoted name.
			return config.User.Select("UserName='" + name + "'").Length > 0;
		}

		/// <summary>
		/// Opens the main window on its own GUI thread over a link to the stand-in, as StartupContext
		/// does after connecting, and waits for its first poll of the server. Every dialog that
		/// opens is noted and answered with <see cref="answer"/>.
		/// </summary>
		private void OpenMainForm()
		{
			AppState.ServerLink = Link();
			EnterpriseDT.Net.FtpServer.Properties.Settings.Default.NotifiedServerReady = true;
			ManualResetEvent shown = new ManualResetEvent(false);
			Exception failure = null;
			// Exceptions on the form thread are caught and signalled through the same event. The
			// wait below then returns at once and reports the failure with its stack trace instead
			// of timing out.
			gui = new Thread(() =>
			{
				try
				{
					RunMainForm(shown);
				}
				catch (Exception ex)
				{
					failure = ex;
					shown.Set();
				}
			});
			// WinForms windows need a single-threaded apartment thread.
			gui.SetApartmentState(ApartmentState.STA);
			gui.Start();
			Assert.True(shown.WaitOne(30000));
			Assert.True(failure == null, failure == null ? null : failure.ToString());
			WaitFor(() => Field<bool>("isSelectingTab"));
		}

		private void RunMainForm(ManualResetEvent shown)
		{
			form = new MainForm();
			AppState.MainForm = form;
			// The timer ticks on the GUI thread, so it may read the open forms and set their
			// DialogResult directly; it checks every 100 ms.
			System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 100 };
			watcher.Tick += delegate
			{
				// The forms are copied to a list first, because setting DialogResult closes a
				// modal form and changes Application.OpenForms during the loop.
				foreach (Form other in Application.OpenForms.Cast<Form>().ToList())
				{
					if (other == form || !other.Visible || !other.Modal)
						continue;
					// Each entry is the form's type name and its text; tests look for phrases with
					// Contains.
					dialogs.Add(other.GetType().Name + ": " + (other is MsgBox ? ((MsgBox)other).Text : other.Text));
					// Setting DialogResult on a modal form ends its ShowDialog with that value.
					other.DialogResult = answer;
				}
			};
			form.Shown += delegate { shown.Set(); };
			// Stops the watcher when the main window closes, so it no longer ticks after the loop
			// has ended.
			form.FormClosed += delegate { watcher.Stop(); };
			watcher.Start();
			Application.Run(form);
		}

		private T Field<T>(string name)
		{
			// Reads a non-public instance field of MainForm. A misspelt name makes GetField return
			// null, and the call then throws NullReferenceException.
			return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		private void OnGui(Action action)
		{
			// Invoke runs the action on the GUI thread and blocks until it ends; an exception
			// thrown there comes back to the test thread.
			form.Invoke(new MethodInvoker(delegate { action(); }));
		}

		/// <summary>
		/// Clicks the apply (applyButton2) or undo (purchaseButton) button once the main window
		/// has enabled it for the pending change.
		/// </summary>
		private void Click(string button)
		{
			DevExpress.XtraEditors.SimpleButton control = Field<DevExpress.XtraEditors.SimpleButton>(button);
			// Enabled is read on the GUI thread at each poll. A button that never becomes enabled
			// fails the test through WaitFor's timeout.
			WaitFor(() => (bool)form.Invoke(new Func<bool>(() => control.Enabled)));
			OnGui(control.PerformClick);
		}

		private static void WaitFor(Func<bool> condition)
		{
			// Polls every 100 ms and fails with "timed out" after 20 seconds.
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!condition())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Thread.Sleep(100);
			}
		}

		[Fact]
		public void ApplyChangesStoresTheChangeInTheServersConfiguration()
		{
			OpenMainForm();
			// This is the dataset the form shows, so adding a row to it on the GUI thread creates
			// the pending change.
			ConfigDataSet config = AppState.ServerLink.GetConfig();
			OnGui(() => AddUser(config, "fred"));
			Click("applyButton2");
			// Applying finishes asynchronously. HasChanges turns false once the dataset has been
			// committed, and a new link then finds the user on the server.
			WaitFor(() => !config.HasChanges());
			Assert.True(HasUser(Link().GetConfig(), "fred"));
		}

		[Fact]
		public void ApplyingOverAnotherAdministratorsChangeRollsBackAndTakesInTheirs()
		{
			OpenMainForm();
			ConfigDataSet config = AppState.ServerLink.GetConfig();
			// A second session saves first, so the form's later apply meets a newer server
			// configuration.
			ServerLinkSession other = Link();
			AddUser(other.GetConfig(), "theirs");
			other.SaveConfig();
			OnGui(() => AddUser(config, "mine"));
			Click("applyButton2");
			// The form drops its own row and takes in the other session's row. The stored
			// configuration shows that "mine" never reached the server.
			WaitFor(() => !HasUser(config, "mine") && HasUser(config, "theirs"));
			ConfigDataSet stored = Link().GetConfig();
			Assert.True(HasUser(stored, "theirs"));
			Assert.False(HasUser(stored, "mine"));
		}

		[Fact]
		public void UndoDiscardsTheChangeOnlyWhenConfirmed()
		{
			OpenMainForm();
			ConfigDataSet config = AppState.ServerLink.GetConfig();
			OnGui(() => AddUser(config, "fred"));
			// Answering No keeps the change; the later Yes discards it and clears HasChanges. Both
			// clicks ask the same question, so it is recorded twice.
			answer = DialogResult.No;
			Click("purchaseButton");
			Assert.True(HasUser(config, "fred"));
			answer = DialogResult.Yes;
			Click("purchaseButton");
			Assert.False(HasUser(config, "fred"));
			Assert.False(config.HasChanges());
			Assert.Equal(2, dialogs.Count(d => d.Contains("undo your changes")));
		}

		[Fact]
		public void ClosingWithUnappliedChangesAsksAndCancelKeepsTheWindowOpen()
		{
			OpenMainForm();
			OnGui(() => AddUser(AppState.ServerLink.GetConfig(), "fred"));
			answer = DialogResult.Cancel;
			// The closing question is answered Cancel, so the form is still open and undisposed
			// afterwards.
			OnGui(form.Close);
			Assert.False(form.IsDisposed);
			Assert.Contains(dialogs, d => d.Contains("unapplied changes"));
		}

		[Fact]
		public void DebugLogLevelShowsThePerformanceWarningWhichSetsInformationAndApplies()
		{
			OpenMainForm();
			ConfigDataSet config = AppState.ServerLink.GetConfig();
			LinkLabel warning = Field<LinkLabel>("debugLogLink");
			Func<bool> shown = () => (bool)form.Invoke(new Func<bool>(() => warning.Visible));
			// Setting LogLevel to Debug shows the warning link at once; it is checked right away,
			// without waiting.
			OnGui(() => config.MachineServerRow.LogLevel = "Debug");
			Assert.True(shown());
			answer = DialogResult.Yes;
			// Control.OnClick is protected, so it is invoked by reflection to raise the link's
			// Click. The Yes answer accepts the warning's offer.
			OnGui(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(warning, new object[] { EventArgs.Empty }));
			WaitFor(() => dialogs.Any(d => d.Contains("Logging level has been set to Information")));
			// The server's stored configuration now holds Information, and the link hides once the
			// form has taken in that change.
			Assert.Equal("Information", Link().GetConfig().MachineServerRow.LogLevel);
			WaitFor(() => !shown());
		}

		[Fact]
		public void TheLoggingWindowOpensAndClosesFromTheMenuKeepingItsCheckMark()
		{
			OpenMainForm();
			ToolStripMenuItem item = Field<ToolStripMenuItem>("messageWindowMenuItem");
			Func<bool> open = () => (bool)form.Invoke(new Func<bool>(() => Application.OpenForms.OfType<EnterpriseDT.Net.FtpServer.Manager.View.Monitoring.MessageWindow>().Any()));
			// Each click toggles the message window and the menu item's check mark together.
			OnGui(item.PerformClick);
			Assert.True(open());
			Assert.True(item.Checked);
			OnGui(item.PerformClick);
			Assert.False(open());
			Assert.False(item.Checked);
		}

		[Fact]
		public void AWindowNeverResizedComesBackToItsStartBoundsFromMaximized()
		{
			// An empty saved size marks a window that has never been resized.
			EnterpriseDT.Net.FtpServer.Properties.Settings.Default.WindowSize = System.Drawing.Size.Empty;
			OpenMainForm();
			Control maximize = Field<Control>("maximizeButton");
			MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
			System.Drawing.Rectangle start = System.Drawing.Rectangle.Empty;
			OnGui(() => start = form.Bounds);
			// The first click maximizes and the second restores; the restored bounds must equal
			// those the window started with.
			OnGui(() => click.Invoke(maximize, new object[] { EventArgs.Empty }));
			OnGui(() => click.Invoke(maximize, new object[] { EventArgs.Empty }));
			Assert.Equal(start, (System.Drawing.Rectangle)form.Invoke(new Func<System.Drawing.Rectangle>(() => form.Bounds)));
		}

		[Fact]
		public void ContextHelpShowsTheTopicOfTheViewFromHelpXml()
		{
			OpenMainForm();
			string title = null;
			OnGui(() =>
			{
				HelpBrowser browser = new HelpBrowser();
				browser.SetTopic("UserManView");
				// titleLabel is private, so its text is read by reflection; the "UserManView"
				// topic must give the title "Users".
				title = ((Control)typeof(HelpBrowser).GetField("titleLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(browser)).Text;
			});
			Assert.Equal("Users", title);
		}

		[Fact]
		public void OverviewListsTheUsersAndRemovesOnlyANonSystemUserWhenConfirmed()
		{
			OpenMainForm();
			ConfigDataSet config = AppState.ServerLink.GetConfig();
			OverviewView overview = null;
			OnGui(() => overview = form.GetView<OverviewView>());
			TreeView tree = (TreeView)typeof(OverviewView).GetField("tree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(overview);
			// Finds the child with the given text under the single top-level "Users" node. Single
			// throws if there is not exactly one such node.
			Func<string, TreeNode> userNode = name => tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Users")
				.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == name);
			OnGui(() => AddUser(config, "fred"));
			// The tree updates after the dataset changes, so the test waits for fred's node to
			// appear.
			WaitFor(() => (bool)form.Invoke(new Func<bool>(() => userNode("fred") != null)));
			Button remove = (Button)typeof(OverviewView).GetField("removeUserButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(overview);

			answer = DialogResult.Yes;
			// Even with Yes, the system user admin stays, and the refusal message is shown
			// instead.
			OnGui(() => { tree.SelectedNode = userNode("admin"); remove.PerformClick(); });
			Assert.True(HasUser(config, "admin"));
			Assert.Contains(dialogs, d => d.Contains("System users cannot be removed"));

			// fred is not a system user, so the confirmed removal takes the row out of the
			// dataset.
			OnGui(() => { tree.SelectedNode = userNode("fred"); remove.PerformClick(); });
			Assert.False(HasUser(config, "fred"));
		}

		[Fact]
		public void TheGroupsViewWithoutAMenuItemOpensOnItsOwnTab()
		{
			OpenMainForm();
			OnGui(() => form.GetView<EnterpriseDT.Net.FtpServer.Manager.View.User.GroupManView>());
			Assert.IsType<EnterpriseDT.Net.FtpServer.Manager.View.User.GroupManView>(form.SelectedView);
			// The view opens on the tab page named groupTab, and no dialog is raised on the way.
			Assert.Equal("groupTab", Field<DevExpress.XtraTab.XtraTabControl>("mainTabControl").SelectedTabPage.Name);
			Assert.Empty(dialogs);
			// The shown view is stored as the start view of the next main window.
			OnGui(() => form.GetView<OverviewView>());
		}

		[Fact]
		public void TakingTheServerOfflineShowsItOfflineAndStartingItBringsItBackOnline()
		{
			OpenMainForm();
			object link = Field<object>("logoLink");
			// logoLink's Caption is read by reflection on the GUI thread, since its type is not
			// referenced here.
			Func<string> caption = () => (string)form.Invoke(new Func<string>(() => (string)link.GetType().GetProperty("Caption").GetValue(link)));
			WaitFor(() => caption() == "Server online");
			answer = DialogResult.Yes;
			// ShowServerStatusDialog is private. With Yes answered, the first call takes the
			// server offline and the second starts it again.
			MethodInfo statusDialog = typeof(MainForm).GetMethod("ShowServerStatusDialog", BindingFlags.Instance | BindingFlags.NonPublic);
			OnGui(() => statusDialog.Invoke(form, null));
			WaitFor(() => caption() == "Server offline!");
			// A stopped site may also list its protocols as not listening: still offline.
			object health = null;
			OnGui(() =>
			{
				// The form's statuses are replaced with one public site whose FTP protocol is not
				// listening; GetServerHealth must still report Offline.
				typeof(MainForm).GetProperty("SiteStatuses", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, new[] { new EnterpriseDT.Net.FtpServer.Core.SiteStatus
				{
					SiteID = AppState.ServerLink.GetConfig().NonSystemSites[0].SiteID,
					ProtocolStatuses = new[] { new EnterpriseDT.Net.FtpServer.Core.ProtocolStatus { Protocol = "FTP", IsListening = false } }
				} });
				health = typeof(MainForm).GetMethod("GetServerHealth", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
			});
			Assert.Equal("Offline", health.ToString());
			OnGui(() => statusDialog.Invoke(form, null));
			WaitFor(() => caption() == "Server online");
			// Starting the server again passes through a dialog reporting that all public sites
			// are offline.
			Assert.Contains(dialogs, d => d.Contains("All public sites are currently offline"));
		}

		[Fact]
		public void FileZillaConfigurationGivesUsersGroupsAndSharedFolders()
		{
			// A unique temporary file name keeps runs apart; the file is deleted in finally.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(path,
				"<FileZillaServer><Groups><Group Name=\"staff\"><Permissions>" +
				"<Permission Dir=\"C:\\Shared\\\"><Option Name=\"IsHome\">1</Option></Permission>" +
				"</Permissions></Group></Groups><Users>" +
				"<User Name=\"ann\"><Option Name=\"Pass\">abc</Option><Option Name=\"Group\">staff</Option>" +
				"<Option Name=\"Comments\">first</Option><Permissions>" +
				"<Permission Dir=\"C:\\Home\\ann\"><Option Name=\"IsHome\">1</Option></Permission>" +
				"<Permission Dir=\"C:\\Shared\\\"><Option Name=\"IsHome\">0</Option></Permission>" +
				"</Permissions></User>" +
				"<User Name=\"bob\"><Option Name=\"Group\"></Option><Permissions /></User>" +
				"</Users></FileZillaServer>");
			try
			{
				FilezillaServerConfig fz = new FilezillaServerConfig(path);
				fz.ParseConfigFile();
				Assert.Equal("staff", fz.Groups.Single().Name);
				FilezillaUser ann = fz.Users[0];
				// ann's Pass, Group and Comments options become Password, Group and Description.
				// HomeDir comes from her permission with IsHome set to 1.
				Assert.Equal(new[] { "ann", "abc", "staff", "first", "C:\\Home\\ann" }, new[] { ann.Name, ann.Password, ann.Group, ann.Description, ann.HomeDir });
				// bob's empty Group option and empty Permissions give null Group and HomeDir.
				Assert.Null(fz.Users[1].Group);
				Assert.Null(fz.Users[1].HomeDir);
				// ann's home folder is used only as a home. The shared folder is the group's home
				// but also a non-home permission of ann, so it is not only a home; its Name is its
				// last path segment.
				Assert.True(fz.Directories["C:\\Home\\ann"].IsOnlyHomeDir);
				Assert.False(fz.Directories["C:\\Shared\\"].IsOnlyHomeDir);
				Assert.Equal("Shared", fz.Directories["C:\\Shared\\"].Name);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
