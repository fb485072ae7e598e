/*
 * Drives the manager's server and license views through a KnotSession and checks the configuration
 * that session.StoredConfig returns afterwards. Private controls and handlers are reached by name
 * with KnotSession.Field and KnotSession.Call. Dialog answers (Reply) and per-form handlers (On)
 * are set before Run, because those forms open from calls made inside Run's body. Values taken
 * inside a form handler are asserted later, inside or after Run. One session serves each test and
 * is disposed when the test ends.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Manager.View.Server;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager.View.Licensing;
using EnterpriseDT.Util.License;
using SessionState;
using Xunit;

namespace Manager.Tests
{
	public class ServersKnotTests : System.IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance of the class for each test method, so every test gets its
		/// own session, which Dispose closes.
		/// </summary>
		private readonly KnotSession session = new KnotSession();

		public void Dispose()
		{
			session.Dispose();
		}

		[Fact]
		public void ASecondaryServerIsRegisteredAndRemoved()
		{
			string root = System.IO.Path.Combine(session.Root, "second");
			// A second server in its own folder under the session root, with the credentials admin
			// and other that the registration form is given below.
			AdminServer.FtpServer second = new AdminServer.FtpServer(root, "admin", "other");
			new AdminServer.Administration(second, "admin", "other", KnotSession.FreePort());
			second.Start(0);
			// Yes goes only to boxes whose title starts with Remove, so the removal confirmation
			// proceeds and any other prompt is declined.
			session.Reply = box => box.Title.StartsWith("Remove") ? DialogResult.Yes : DialogResult.No;
			string summary = null;
			// The registration form opens from addServer_Click inside Run. This handler fills the
			// form in, records the summary text and closes the form; the outcome is asserted back
			// in Run.
			session.On<ServerRegForm>(form =>
			{
				KnotSession.Field<DevExpress.XtraEditors.TextEdit>(form, "serverAddress").EditValue = "127.0.0.1";
				// The port comes from the second server after Start, so it is the port that server
				// actually listens on.
				KnotSession.Field<DevExpress.XtraEditors.SpinEdit>(form, "serverPort").Value = second.Port;
				KnotSession.Field<DevExpress.XtraEditors.TextEdit>(form, "adminUsername").EditValue = "admin";
				KnotSession.Field<DevExpress.XtraEditors.TextEdit>(form, "adminPassword").EditValue = "other";
				TextBox text = KnotSession.Field<TextBox>(form, "summary");
				// Next through the steps until the last one starts the add run (which disables it).
				Control next = KnotSession.Field<Control>(form, "next");
				// Capped at four clicks, so a wizard whose Next never disables cannot keep this
				// loop going. Each click is followed by a 300 ms pump so the next step can appear.
				for (int step = 0; step < 4 && next.Enabled; step++)
				{
					KnotSession.Call(form, "next_Click", null, System.EventArgs.Empty);
					KnotSession.Pump(300);
				}
				// Either outcome ends the wait. On a failure, the summary text becomes the message
				// of the assert in Run.
				KnotSession.WaitFor(() => text.Text.Contains("Successfully added") || text.Text.Contains("Failed"), "the server to be added");
				summary = text.Text;
				form.Close();
			});
			try
			{
				session.Run(form =>
				{
					ServerManView view = KnotSession.ShowView<ServerManView>(form);
					ServerListView list = KnotSession.Field<ServerListView>(view, "serverListView1");
					KnotSession.Call(list, "addServer_Click", null, System.EventArgs.Empty);
					Assert.True(summary.Contains("Successfully added"), summary);
					ConfigDataSet config = AppState.ServerLink.GetConfig();
					// Single throws unless exactly one server row is not primary, and that row is
					// the one just added.
					ConfigDataSet.ServerRow secondary = config.Server.Cast<ConfigDataSet.ServerRow>().Single(r => !r.IsPrimary);
					Guid secondaryID = secondary.ServerID;
					// Success can be reported before the stored configuration holds the row, so
					// this waits for it rather than asserting at once.
					KnotSession.WaitFor(() => session.StoredConfig().Server.Rows.Find(secondaryID) != null, "the server to be stored");

					var grid = KnotSession.Field<DevExpress.XtraGrid.Views.Grid.GridView>(list, "serverGridView");
					// Focuses the grid row whose DataRowView wraps the added server, so
					// removeServer_Click acts on it. If no row matches, the focus stays where it
					// was.
					for (int handle = 0; handle < grid.RowCount; handle++)
						if (((System.Data.DataRowView)grid.GetRow(handle)).Row == secondary)
							grid.FocusedRowHandle = handle;
					KnotSession.Call(list, "removeServer_Click", null, System.EventArgs.Empty);
					Assert.Null(session.StoredConfig().Server.Rows.Find(secondaryID));
				});
			}
			finally
			{
				// Runs even when Run throws, so the second server never outlives the test.
				second.Stop();
			}
		}

		/// <summary>
		/// Another server of the cluster, as a registration or the cluster's sync adds it.
		/// </summary>
		private static ConfigDataSet.ServerRow AddServer(ConfigDataSet config, string name, bool primary)
		{
			// Name and MachineName get the same text, and the log level is copied from the
			// machine's own row. The row is only added to the dataset; storing it is left to the
			// caller.
			ConfigDataSet.ServerRow row = config.Server.NewServerRow();
			row.ServerID = Guid.NewGuid();
			row.Name = row.MachineName = name;
			row.IsPrimary = primary;
			row.LogLevel = config.MachineServerRow.LogLevel;
			row.CreatedTime = row.ModifiedTime = DateTime.Now;
			config.Server.AddServerRow(row);
			return row;
		}

		[Fact]
		public void RemoveTakesTheServerSelectedBeforeAPoll()
		{
			session.Reply = box => box.Title.StartsWith("Remove") ? DialogResult.Yes : DialogResult.No;
			session.Run(form =>
			{
				ConfigDataSet config = AppState.ServerLink.GetConfig();
				ConfigDataSet.ServerRow secondary = AddServer(config, "secondary", false);
				Guid secondaryID = secondary.ServerID;
				// The returned configuration is discarded; the call is made only for its effect
				// before the view opens.
				session.StoredConfig();
				ServerListView list = KnotSession.Field<ServerListView>(KnotSession.ShowView<ServerManView>(form), "serverListView1");
				var grid = KnotSession.Field<DevExpress.XtraGrid.Views.Grid.GridView>(list, "serverGridView");
				// Single throws unless exactly one grid handle shows the added row.
				grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).Single(h => grid.GetDataRow(h) == secondary);
				// The poll's pulse refreshes the list, from the worker thread that polled.
				bool polled = false;
				// The callback only sets polled. The 300 ms pump after the wait lets the refresh
				// reach the grid, so Remove must still act on the row focused before the poll.
				AppState.ServerLink.RefreshCommitAsync(false, delegate { polled = true; });
				KnotSession.WaitFor(() => polled, "the poll");
				KnotSession.Pump(300);
				KnotSession.Call(list, "removeServer_Click", null, System.EventArgs.Empty);
				ConfigDataSet stored = session.StoredConfig();
				Assert.Null(stored.Server.Rows.Find(secondaryID));
				// The machine's own row survives, so the removal did not hit the wrong server.
				Assert.NotNull(stored.Server.Rows.Find(config.MachineServerRow.ServerID));
			});
		}

		[Fact]
		public void ASecondaryIsMadePrimary()
		{
			session.Run(form =>
			{
				// An Enterprise configuration refuses changes made on a secondary.
				form.ApplyEdition(Edition.Enterprise);
				ConfigDataSet config = AppState.ServerLink.GetConfig();
				// Adds another primary and demotes the machine's row, so the machine starts as a
				// secondary.
				Guid primaryID = AddServer(config, "primary", true).ServerID;
				config.MachineServerRow.IsPrimary = false;
				session.StoredConfig();
				AppState.ServerLink.PromoteToPrimary();
				ConfigDataSet stored = session.StoredConfig();
				Assert.True(((ConfigDataSet.ServerRow)stored.Server.Rows.Find(config.MachineServerRow.ServerID)).IsPrimary);
				Assert.False(((ConfigDataSet.ServerRow)stored.Server.Rows.Find(primaryID)).IsPrimary);
			});
		}

		[Fact]
		public void AServerSettingIsApplied()
		{
			session.Run(form =>
			{
				ServerManView view = KnotSession.ShowView<ServerManView>(form);
				ServerConfigControl settings = KnotSession.Field<ServerConfigControl>(view, "serverConfigControl1");
				// The sequence is enumerated to its end with an empty body, so every step it
				// yields is taken.
				foreach (var step in settings.TestSetProperty("Name", "Renamed server")) { }
				KnotSession.Pump(200);
				// Single also checks that the configuration still holds only one server.
				Assert.Equal("Renamed server", session.StoredConfig().Server.Cast<ConfigDataSet.ServerRow>().Single().Name);
			});
		}

		[Fact]
		public void ADowngradeToProfessionalDisablesTheExtraSites()
		{
			// The downgrade is confirmed.
			session.Reply = box => DialogResult.OK;
			session.Run(form =>
			{
				ConfigDataSet config = AppState.ServerLink.GetConfig();
				// An Enterprise configuration with a second enabled site besides the default one.
				config.ConfigEdition = Edition.Enterprise;
				ConfigDataSet.SiteRow second = config.Site.NewSiteRow();
				second.SiteID = System.Guid.NewGuid();
				second.Name = "Second";
				second.Enabled = true;
				config.Site.AddSiteRow(second);
				LicenseView view = KnotSession.ShowView<LicenseView>(form);
				view.SwitchEditions(Edition.Professional);
				Assert.Equal(Edition.Professional, config.ConfigEdition);
				Assert.False(second.Enabled);
				// The default site stays enabled while the extra one is turned off.
				Assert.True(config.Site.FindBySiteID(SystemGuids.DefaultSite).Enabled);
			});
			// Dialogs is read after Run, once every message shown during it has been recorded.
			Assert.Contains(session.Dialogs, d => d.Contains("Downgrading from Enterprise Edition to Professional Edition") && d.Contains("Multiple sites"));
		}

		[Fact]
		public void AnActivationIsRefusedAndTheConfigurationLeftAsItWas()
		{
			// The automatic form is filled in and submitted first. The manual form then gets a key
			// that cannot be parsed, which produces the two messages asserted after Run.
			session.On<ActivateAutoForm>(form =>
			{
				KnotSession.Field<TextBox>(form, "reference").Text = "REF-1";
				KnotSession.Field<TextBox>(form, "user").Text = "someone@example.com";
				KnotSession.Field<TextBox>(form, "password").Text = "pw";
				KnotSession.Click(KnotSession.Field<Button>(form, "okButton"));
			});
			session.On<ActivateManualForm>(form =>
			{
				KnotSession.Field<TextBox>(form, "key").Text = "NOT-A-KEY";
				KnotSession.Click(KnotSession.Field<Button>(form, "okButton"));
			});
			session.Run(form =>
			{
				LicenseView view = KnotSession.ShowView<LicenseView>(form);
				view.Activate();
				ConfigDataSet config = AppState.ServerLink.GetConfig();
				// A refused activation stores no key and leaves the edition at Free.
				Assert.True(config.MachineServerRow.IsActivationKeyNull());
				Assert.Equal(Edition.Free, config.ConfigEdition);
			});
			Assert.Contains(session.Dialogs, d => d.Contains("The license server could not be used"));
			Assert.Contains(session.Dialogs, d => d.Contains("Corrupt license"));
		}
	}
}
