/*
 * Drives the manager's Monitoring views through KnotSession with the main form. Each test runs its
 * body through session.Run, shows ActivityView, selects a tab by its private field, pumps
 * messages, and reaches private controls and handlers through KnotSession.Field and Call. Results
 * are copied into locals inside Run and asserted after it returns. WithTwoSessions adds user carol
 * to the first non-system site and keeps two FTP logins open as carol while the Connections page
 * is used. Client makes those logins over plain FTP on the public port.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.View.Monitoring;
using SessionState;
using Xunit;

namespace Manager.Tests
{
	public class MonitoringKnotTests
	{
		[Fact]
		public void TwoSessionsAreListedAndDisconnectingAllLeavesTheAdminLink()
		{
			using (KnotSession session = new KnotSession())
			{
				int listed = 0, left = 0, errors = 0;
				bool reachable = false;
				session.Run(form => WithTwoSessions(session, form, (view, connections, rows) =>
				{
					// Three rows: the two carol sessions plus the manager's own admin link, which
					// is the one left after killing all.
					listed = rows.Count;
					// The kill links lie within the page; the last session is the focused one.
					Control page = KnotSession.Field<Control>(view, "connectionTab"), killAll = KnotSession.Field<Control>(connections, "killAll");
					// Maps the kill-all link's bounds into the page's coordinates; it is reachable
					// if its bottom edge lies within the page's client height.
					reachable = page.RectangleToClient(killAll.RectangleToScreen(killAll.ClientRectangle)).Bottom <= page.ClientSize.Height;
					KnotSession.Field<DevExpress.XtraGrid.Views.Grid.GridView>(connections, "connectionGridView").FocusedRowHandle = listed - 1;
					// The dialog count before and after kill-all gives the number of error dialogs
					// it raised, which should be zero.
					errors = session.Dialogs.Count;
					KnotSession.Call(connections, "killAll_LinkClicked", null, null);
					errors = session.Dialogs.Count - errors;
					// The server closes the sessions as it gets to them; Refresh shows what is left.
					KnotSession.WaitFor(() => { KnotSession.Call(view, "refresh_Clicked", null, null); return rows.Count < listed; }, "the sessions closed");
					// After the count first drops, a short pump and one more refresh give the
					// final number of rows.
					KnotSession.Pump(300);
					KnotSession.Call(view, "refresh_Clicked", null, null);
					left = rows.Count;
				}));
				Assert.Equal(3, listed);
				Assert.Equal(1, left);
				Assert.True(reachable);
				Assert.Equal(0, errors);
			}
		}

		[Fact]
		public void AKilledSessionIsNoLongerListedByTheRefreshAfterIt()
		{
			using (KnotSession session = new KnotSession())
			{
				int listed = 0, left = 0;
				bool stillListed = false;
				session.Run(form => WithTwoSessions(session, form, (view, connections, rows) =>
				{
					// A third session, whose thread waits for a listing's data connection that never
					// comes, so that only the kill ends it.
					using (TcpClient stalled = new TcpClient("127.0.0.1", session.PublicPort))
					{
						StreamReader replies = new StreamReader(stalled.GetStream());
						// Sends the commands in one write. A 150 reply to LIST means the server
						// has started the listing and waits on the passive data connection, which
						// this client never opens.
						byte[] commands = System.Text.Encoding.ASCII.GetBytes("USER carol\r\nPASS pw\r\nPASV\r\nLIST\r\n");
						stalled.GetStream().Write(commands, 0, commands.Length);
						while (!replies.ReadLine().StartsWith("150"))
						{
						}
						KnotSession.Call(view, "refresh_Clicked", null, null);
						listed = rows.Count;
						// The client's local port is the RemotePort the server records for this
						// session, which lets the test find its row.
						int port = ((IPEndPoint)stalled.Client.LocalEndPoint).Port;
						DevExpress.XtraGrid.Views.Grid.GridView grid = KnotSession.Field<DevExpress.XtraGrid.Views.Grid.GridView>(connections, "connectionGridView");
						// Moves the focus row by row until it sits on the stalled session.
						while (((ConnectionInfo)grid.GetRow(grid.FocusedRowHandle)).RemotePort != port)
							grid.FocusedRowHandle++;
						// Kill refreshes the list as soon as the server has answered.
						KnotSession.Call(connections, "kill_LinkClicked", null, null);
						left = rows.Count;
						foreach (ConnectionInfo info in rows)
							stillListed |= info.RemotePort == port;
					}
				}));
				// Four rows: the two carol sessions, the stalled one and the admin link; the kill
				// leaves three.
				Assert.Equal(4, listed);
				Assert.Equal(3, left);
				Assert.False(stillListed);
			}
		}

		[Fact]
		public void ThePerformanceChartOfAllSitesPlotsTheLogins()
		{
			using (KnotSession session = new KnotSession())
			{
				int points = 0;
				double kilobytes = 0;
				session.Run(form =>
				{
					// The admin link's login is one of all sites' logins.
					ActivityView view = KnotSession.ShowView<ActivityView>(form);
					KnotSession.Field<DevExpress.XtraTab.XtraTabControl>(view, "tabView1").SelectedTabPage = KnotSession.Field<DevExpress.XtraTab.XtraTabPage>(view, "performanceTab");
					KnotSession.Pump(500);
					PerformanceView performance = KnotSession.Field<PerformanceView>(view, "performanceView");
					foreach (DevExpress.XtraCharts.Series series in KnotSession.Field<DevExpress.XtraCharts.ChartControl>(performance, "chartControl").Series)
						if (series.Tag is EnterpriseDT.Net.FtpServer.Core.SiteMonitorSpec && ((EnterpriseDT.Net.FtpServer.Core.SiteMonitorSpec)series.Tag).Spec.Counter == EnterpriseDT.Net.FtpServer.Core.MonitorCounter.Logins)
							points += series.Points.Count;
					// A byte counter is plotted in kilobytes a second.
					EnterpriseDT.Net.FtpServer.Core.SiteMonitorSpec bytes = new EnterpriseDT.Net.FtpServer.Core.SiteMonitorSpec(Guid.Empty, new EnterpriseDT.Net.FtpServer.Core.MonitorSpec(EnterpriseDT.Net.FtpServer.Core.MonitorCounter.BytesDownloaded, EnterpriseDT.Net.FtpServer.Core.MonitorProtocol.Any));
					KnotSession.Call(performance, "AddSeries", bytes, false);
					DevExpress.XtraCharts.Series added = KnotSession.Field<DevExpress.XtraCharts.ChartControl>(performance, "chartControl").Series.ToArray().Last();
					// One point of 25600 bytes is appended; divided by 1024 it is plotted as 25
					// kilobytes.
					KnotSession.Call(performance, "AppendData", new EnterpriseDT.Net.FtpServer.Core.MonitorData { Series = new[] { new EnterpriseDT.Net.FtpServer.Core.MonitorSeries { SiteID = Guid.Empty, Code = bytes.Spec.Code, Times = new[] { DateTime.Now }, Values = new[] { 25600 } } } }, new[] { added });
					kilobytes = added.Points[0].Values[0];
				});
				Assert.True(points > 0);
				Assert.Equal(25, kilobytes);
			}
		}

		[Fact]
		public void ABanFromRepeatedFailedLoginsIsShownAndLifted()
		{
			using (KnotSession session = new KnotSession())
			{
				int banned = 0, left = 0, deny = 0;
				session.Run(form =>
				{
					for (int i = 0; i < 3; i++)
						Assert.ThrowsAny<Exception>(() => Client(session.PublicPort).Dispose());
					ActivityView view = KnotSession.ShowView<ActivityView>(form);
					KnotSession.Field<DevExpress.XtraTab.XtraTabControl>(view, "tabView1").SelectedTabPage = KnotSession.Field<DevExpress.XtraTab.XtraTabPage>(view, "autoBanTab");
					KnotSession.Pump(200);
					AutoBanView bans = KnotSession.Field<AutoBanView>(view, "autoBanView");
					KnotSession.Call(view, "autoBansRefresh_Clicked", null, null);
					BindingSource rows = KnotSession.Field<BindingSource>(bans, "banBindingSource");
					banned = rows.Count;
					// Made permanent: a deny rule for the address in the site's IP filter.
					session.Reply = box => box.Buttons == MessageBoxButtons.OK ? DialogResult.OK : box.Buttons == MessageBoxButtons.OKCancel ? DialogResult.OK : DialogResult.Yes;
					KnotSession.Call(bans, "HandleViewBanPermanently", null, null);
					deny = session.StoredConfig().IPFilterRule.Select("Mask='127.0.0.1' AND Action=" + (int)EnterpriseDT.Net.FtpServer.Core.IPFilterAction.Deny).Length;
					KnotSession.Call(bans, "HandleUnbanAll", null, null);
					// After "unban all" and with the binding source unchanged, no ban rows remain.
					left = rows.Count;
				});
				Assert.Equal(1, banned);
				Assert.Equal(1, deny);
				Assert.Equal(0, left);
			}
		}

		[Fact]
		public void TheDiagnosticsArchiveHoldsTheServerLogAndConfiguration()
		{
			using (KnotSession session = new KnotSession())
			{
				string archive = Path.Combine(session.Root, "Diagnostics.zip");
				session.Run(form =>
				{
					ActivityView view = KnotSession.ShowView<ActivityView>(form);
					KnotSession.Field<DevExpress.XtraTab.XtraTabControl>(view, "tabView1").SelectedTabPage = KnotSession.Field<DevExpress.XtraTab.XtraTabPage>(view, "diagnosticsTab");
					KnotSession.Pump(300);
					DiagnosticView diagnostics = KnotSession.Field<DiagnosticView>(view, "diagnosticView");
					// What "Save Diagnostics" starts once the file is chosen.
					AsyncCallback downloaded = (AsyncCallback)Delegate.CreateDelegate(typeof(AsyncCallback), diagnostics,
						typeof(DiagnosticView).GetMethod("OnDiagLogFileDownloaded", BindingFlags.Instance | BindingFlags.NonPublic));
					// The archive path goes in as the async state, and the callback bound to the
					// view's private handler receives it when the download ends.
					AppState.ServerLink.Connection.BeginDownloadByteArray("/Admin/log/Diagnostics.log", downloaded, archive);
					// The wait ends once the file exists and the view's cursor is back to the
					// default.
					KnotSession.WaitFor(() => File.Exists(archive) && diagnostics.Cursor == Cursors.Default, "the archive saved");
				});
				string content = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(archive));
				// A zip archive begins with "PK", and entry names appear in its headers
				// uncompressed, so the names can be found in the raw bytes.
				Assert.StartsWith("PK", content);
				Assert.Contains("Diagnostics.log", content);
				Assert.Contains("config.sdf", content);
			}
		}

		/// <summary>
		/// Runs the action on Monitoring's Connections page, refreshed while a user of the public
		/// site is logged in twice.
		/// </summary>
		private static void WithTwoSessions(KnotSession session, MainForm form, Action<ActivityView, ConnectionView, BindingSource> action)
		{
			ConfigDataSet config = AppState.ServerLink.GetConfig();
			ConfigDataSet.UserRow user = config.User.NewUserRow();
			user.UserID = Guid.NewGuid();
			user.UserName = "carol";
			user.Password = "pw";
			user.Enabled = true;
			config.User.AddUserRow(user);
			ConfigDataSet.SiteUserRow member = config.SiteUser.NewSiteUserRow();
			// The new user joins the first non-system site, which the public port serves.
			member.SiteID = config.NonSystemSites[0].SiteID;
			member.UserID = user.UserID;
			member.Enabled = true;
			config.SiteUser.AddSiteUserRow(member);
			session.StoredConfig();
			// Both logins stay open until the action returns, so they are listed during it.
			using (SecureFTPConnection first = Client(session.PublicPort))
			using (SecureFTPConnection second = Client(session.PublicPort))
			{
				ActivityView view = KnotSession.ShowView<ActivityView>(form);
				KnotSession.Field<DevExpress.XtraTab.XtraTabControl>(view, "tabView1").SelectedTabPage = KnotSession.Field<DevExpress.XtraTab.XtraTabPage>(view, "connectionTab");
				KnotSession.Pump(200);
				ConnectionView connections = KnotSession.Field<ConnectionView>(view, "connectionView");
				KnotSession.Call(view, "refresh_Clicked", null, null);
				action(view, connections, KnotSession.Field<BindingSource>(connections, "connectionBindingSource"));
			}
		}

		/// <summary>
		/// Connects over plain FTP as carol; Connect throws if the login fails, and the caller
		/// disposes the client.
		/// </summary>
		private static SecureFTPConnection Client(int port)
		{
			SecureFTPConnection client = new SecureFTPConnection();
			client.Protocol = FileTransferProtocol.FTP;
			client.ServerAddress = "127.0.0.1";
			client.ServerPort = port;
			client.UserName = "carol";
			client.Password = "pw";
			client.Connect();
			return client;
		}
	}
}
