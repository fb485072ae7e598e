/*
 * Drives the manager's main window through its real dialogs against an in-process FTP server, then
 * checks what reaches the server's stored configuration and its listening ports. KnotSession
 * starts the server with an admin area and a public port. Run makes a fresh STA thread that
 * connects AppState.ServerLink, shows MainForm and runs the test body there. A 100 ms timer posts
 * Watch onto that thread. Watch hands each newly visible window to the handler registered through
 * On or SaveAs, or records it in Dialogs and dismisses it, so handlers must be registered before
 * Run. Field, Call and Find reach private controls and handlers by reflection, and StoredConfig
 * applies changes and reads back the file the server wrote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AdminServer;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Net.FtpServer.Manager.View.Site.IPFilter;
using EnterpriseDT.Util;
using SessionState;
using Xunit;

namespace Manager.Tests
{
	/// <summary>
	/// The main window against an in-process stand-in: the link is connected as the connect form
	/// connects it, MainForm is shown, and each test body runs on its GUI thread. Windows the body
	/// opens are answered by the handler registered for their type; any other window is noted
	/// (type and texts) and answered with its first button (a message box) or closed.
	/// </summary>
	internal sealed class KnotSession : IDisposable
	{
		/// <summary>
		/// A folder unique to the session, named from a dashless GUID; Dispose removes it with
		/// everything the server wrote there.
		/// </summary>
		public readonly string Root = Path.Combine(Path.GetTempPath(), "adminserver-" + Guid.NewGuid().ToString("N"));
		public readonly FtpServer Server;
		/// <summary>
		/// Chosen before the server starts and handed to Administration as the public site's port;
		/// Login and the port-in-use test connect to it.
		/// </summary>
		public readonly int PublicPort = FreePort();
		/// <summary>
		/// The log tests assert on: every window no handler took (type and texts), failed handlers,
		/// GUI thread exceptions and windows closed for staying open. Run puts it into its failure
		/// messages.
		/// </summary>
		public readonly List<string> Dialogs = new List<string>();
		/// <summary>
		/// Keyed by window type. Watch takes the first key the window's type is assignable to, so a
		/// base type also catches its subclasses; registering the same type again replaces the
		/// earlier handler.
		/// </summary>
		private readonly Dictionary<Type, Action<Form>> handlers = new Dictionary<Type, Action<Form>>();
		/// <summary>
		/// Windows already answered, so a window that stays open is handled only once although
		/// Watch runs every 100 ms and can also run nested inside a handler that pumps.
		/// </summary>
		private readonly HashSet<Form> seen = new HashSet<Form>();
		private System.Threading.Timer watcher;
		/// <summary>
		/// Reset when the main window is shown in Run; the one-minute limit in Watch counts from
		/// here.
		/// </summary>
		private DateTime started = DateTime.Now;

		public KnotSession()
		{
			// The admin link made in Run later connects to Server.Port, which is read only after
			// Start.
			Server = new FtpServer(Root, "admin", "secret");
			new Administration(Server, "admin", "secret", PublicPort);
			Server.Start(0);
		}

		public void Dispose()
		{
			// The server is stopped before its folder is deleted; an IOException from the deletion
			// is swallowed so cleanup never fails a test.
			Server.Stop();
			try
			{
				Directory.Delete(Root, true);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>
		/// Binding port 0 lets the system choose a free loopback port, which is read back and
		/// released again, so it is only known to be free at the moment of the probe.
		/// </summary>
		public static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>
		/// The answer to a message box: by default OK, No or Cancel (the harmless one).
		/// </summary>
		public Func<MsgBox, DialogResult> Reply = box =>
			box.Buttons == MessageBoxButtons.OK ? DialogResult.OK
			: box.Buttons.ToString().Contains("No") ? DialogResult.No : DialogResult.Cancel;

		public void On<T>(Action<T> handler) where T : Form
		{
			// Wraps the typed handler in a cast so it can sit in the type-keyed dictionary.
			handlers[typeof(T)] = f => handler((T)f);
		}

		/// <summary>
		/// Saves (or opens) through the file dialog the view shows, or with null the one its
		/// window belongs to (Mono's dialog window is not public).
		/// </summary>
		public void SaveAs(FileDialog dialog, string path)
		{
			// Mono's file dialog window type is looked up by name in the Windows Forms assembly;
			// all file dialogs share this key, so each SaveAs replaces the previous one and must
			// be registered before the action that opens its dialog.
			handlers[typeof(Form).Assembly.GetType("System.Windows.Forms.CommonDialog+DialogForm")] = f =>
			{
				// With no dialog given, the FileDialog is read from the window's private owner
				// field, as when the dialog is made inside the code under test.
				FileDialog shown = dialog ?? Field<FileDialog>(f, "owner");
				// Mono opens the dialog in the folder its last use left in ~/.mono/mwf_config; in a
				// virtual one (Desktop://) the typed path is not taken.
				object view = Field<object>(shown, "mwfFileView");
				// ChangeDirectory is found by its (object, string) signature and called with a
				// null sender, moving the view into the target path's folder so the typed full
				// path is taken there.
				view.GetType().GetMethod("ChangeDirectory", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(object), typeof(string) }, null)
					.Invoke(view, new object[] { null, Path.GetDirectoryName(path) });
				// The full path is typed and the open/save button clicked through its OnClick, as
				// a user would confirm the dialog.
				Field<ComboBox>(shown, "fileNameComboBox").Text = path;
				Click(Field<Button>(shown, "openSaveButton"));
			};
		}

		public void Run(Action<MainForm> body)
		{
			// Set on the GUI thread and rethrown on the test thread after Join, because an
			// exception on another thread would not reach the test runner.
			Exception error = null;
			Thread gui = new Thread(() =>
			{
				try
				{
					// Each test has its own GUI thread; background workers report back to it. Mono
					// keeps one marshaling control for the process, made on the first GUI thread.
					Control marshaling = new Control();
					marshaling.CreateControl();
					// The field only exists on Mono; elsewhere it is null and the swap is skipped.
					FieldInfo invokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
					if (invokeControl != null)
						invokeControl.SetValue(null, marshaling);
					// Installed after the swap so background workers and BeginInvoke report back
					// to this test's thread.
					SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
					// Exceptions from GUI event handlers are logged instead of shown in a window
					// that would block the test.
					Application.ThreadException += (s, e) => Dialogs.Add("Exception: " + e.Exception);
					// Connects and downloads the configuration before MainForm is created, since
					// the window reads the link through AppState.
					AppState.ServerLink = StandInTests.Link(Server.Port);
					MainForm form = new MainForm();
					AppState.MainForm = form;
					form.Show();
					started = DateTime.Now;
					// Polled from a pool thread and run on the GUI thread's queue, which modal
					// dialogs keep pumping.
					watcher = new System.Threading.Timer(delegate
					{
						if (form.IsHandleCreated && !form.IsDisposed)
							form.BeginInvoke(new EventHandler(Watch), null, EventArgs.Empty);
					}, null, 100, 100);
					// Lets the main window finish its first loading events before the body touches
					// it.
					Pump(500);
					// The body runs on this thread; modal dialogs it opens run their own message
					// loop, in which Watch keeps being posted and run.
					body(form);
					// The timer stops before the form is disposed so no further Watch calls are
					// queued.
					watcher.Dispose();
					form.Dispose();
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			// Windows Forms and its common dialogs need a single-threaded apartment.
			gui.SetApartmentState(ApartmentState.STA);
			gui.Start();
			// Waits at most three minutes (180000 ms); on timeout the message lists each distinct
			// logged dialog once.
			Assert.True(gui.Join(180000), "the GUI thread did not end; dialogs: " + string.Join(" | ", Dialogs.Distinct()));
			if (error != null)
				throw new Exception("Dialogs: " + string.Join(" | ", Dialogs), error);
		}

		private void Watch(object sender, EventArgs e)
		{
			// Iterates over a copy because closing a window inside the loop changes
			// Application.OpenForms.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				// A window left open a minute ends the test's wait for it.
				if (!(form is MainForm) && form.Visible && DateTime.Now - started > TimeSpan.FromSeconds(60))
				{
					Dialogs.Add("left open: " + form.GetType().Name);
					form.Close();
					continue;
				}
				if (form is MainForm || !form.Visible || seen.Contains(form))
					continue;
				Type type = form.GetType();
				// Progress windows are neither answered nor marked seen; they are looked at again
				// on each tick and left to close themselves.
				if (type.Name == "ProgressWindow")
					continue;
				// Marked before the handler runs, since a handler that pumps can re-enter Watch
				// for the same still-open window.
				seen.Add(form);
				// With several matching keys, the first in the dictionary's enumeration order
				// wins.
				Action<Form> handler = handlers.Where(h => h.Key.IsAssignableFrom(type)).Select(h => h.Value).FirstOrDefault();
				if (handler != null)
				{
					try
					{
						handler(form);
					}
					catch (Exception ex)
					{
						// After a failed handler, the window and its owners up to the main window
						// are closed so the body's modal waits end.
						Dialogs.Add(type.Name + " handler failed: " + ex);
						for (Form f = form; f != null && !(f is MainForm); f = f.Owner)
							f.Close();
					}
					continue;
				}
				// Unhandled: a message box gets the answer Reply chooses for it, and setting
				// DialogResult closes it; any other window is closed.
				Dialogs.Add(type.Name + ": " + Texts(form));
				if (form is MsgBox)
					form.DialogResult = Reply((MsgBox)form);
				else
					form.Close();
			}
		}

		public static string Texts(Control control)
		{
			// A message box contributes its Title and Text, any other control its Text; children
			// follow depth first, each after a space, so a box titled "Error" whose only child is
			// an "OK" button gives "Error <text> OK".
			string text = control is MsgBox ? ((MsgBox)control).Title + " " + ((MsgBox)control).Text : control.Text;
			foreach (Control child in control.Controls)
				text += " " + Texts(child);
			return text;
		}

		public static void Pump(int millis)
		{

			// Runs the message loop in 20 ms steps until the time is up; with zero or less nothing
			// is pumped.
			DateTime end = DateTime.Now.AddMilliseconds(millis);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		public static void WaitFor(Func<bool> condition, string what)
		{
			// The condition is checked before each 100 ms pump, so a condition already true
			// returns at once; after 60 seconds a TimeoutException names what was awaited.
			DateTime end = DateTime.Now.AddSeconds(60);
			while (!condition())
			{
				if (DateTime.Now > end)
					throw new TimeoutException("Waiting for " + what);
				Pump(100);
			}
		}

		/// <summary>
		/// A field of the control (its designer-created child controls are private fields).
		/// </summary>
		public static T Field<T>(object owner, string name)
		{
			// Walks up the base types because GetField does not return private fields declared in
			// a base class; the first declaration found, most derived first, is used.
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
					return (T)field.GetValue(owner);
			}
			// Thrown only when no type in the chain declares the name; a field of another type
			// fails with an InvalidCastException instead.
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		/// <summary>
		/// Calls one of the control's own handlers, as its designer wiring does.
		/// </summary>
		public static object Call(object owner, string method, params object[] args)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				// DeclaredOnly with the walk up finds the most derived declaration; two overloads
				// of the name in one type make GetMethod throw AmbiguousMatchException, and an
				// exception inside the method arrives wrapped in a TargetInvocationException.
				MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (info != null)
					return info.Invoke(owner, args);
			}
			throw new MissingMethodException(owner.GetType().Name, method);
		}

		public static void Click(Control control)
		{
			// Raises Click through the control's protected OnClick, found through Call on its own
			// type or the nearest base declaring it.
			Call(control, "OnClick", EventArgs.Empty);
		}

		public static T Find<T>(Control parent) where T : Control
		{
			// Depth first: each child is tested before its own children are searched, and the
			// first match is returned; null when nothing matches.
			foreach (Control child in parent.Controls)
			{
				if (child is T)
					return (T)child;
				T found = Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// The configuration the stand-in keeps, after APPLY CHANGES.
		/// </summary>
		public ConfigDataSet StoredConfig()
		{
			// Sends the link's configuration first, as APPLY CHANGES does; the file under the
			// server's Admin config folder is then read into a new dataset, separate from the
			// link's copy.
			AppState.ServerLink.SaveConfig();
			ConfigDataSet stored = new ConfigDataSet();
			stored.ReadXml(Path.Combine(Root, "Admin", "config", "config.xml"));
			return stored;
		}

		public static T ShowView<T>(MainForm form) where T : class
		{
			form.ShowView(typeof(T));
			// Gives the view time to load before it is read; the cast throws if the selected view
			// is not of type T.
			Pump(300);
			return (T)(object)form.SelectedView;
		}
	}

	public class SitesKnotTests : IDisposable
	{
		/// <summary>
		/// A new instance runs for each test, so each test gets its own server, folder and ports.
		/// </summary>
		private readonly KnotSession session = new KnotSession();

		public void Dispose()
		{
			session.Dispose();
		}

		private static SiteConfigPanels.SiteConfigControl OpenSite(MainForm form, string name)
		{
			SiteManView view = KnotSession.ShowView<SiteManView>(form);
			SiteListView list = KnotSession.Field<SiteListView>(view, "siteListView1");
			BindingSource sites = KnotSession.Field<BindingSource>(list, "siteListSource");
			// Find returns the index of the row with that name, or -1 if there is none; the
			// assertion below catches a wrong selection.
			sites.Position = sites.Find("Name", name);
			KnotSession.Pump(300);
			// The configuration control follows the list's position after the pump.
			SiteConfigPanels.SiteConfigControl config = KnotSession.Field<SiteConfigPanels.SiteConfigControl>(view, "siteConfigControl1");
			Assert.Equal(name, config.SelectedRow.Name);
			return config;
		}

		private static bool Listening(int port)
		{
			try
			{
				// A connection that opens is closed at once; a refused one throws SocketException
				// and reads as not listening.
				using (new TcpClient("127.0.0.1", port))
					return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}

		[Fact]
		public void AnAddedSiteListensAfterApplyAndStopsWhenRemoved()
		{
			// The removal is confirmed.
			session.Reply = box => box.Title.StartsWith("Delete") ? DialogResult.Yes : DialogResult.No;
			int port = KnotSession.FreePort();
			session.Run(form =>
			{
				SiteManView view = KnotSession.ShowView<SiteManView>(form);
				SiteListView list = KnotSession.Field<SiteListView>(view, "siteListView1");
				list.AddSite();
				// The add link is enabled again once the new site's background work has ended.
				KnotSession.WaitFor(() => KnotSession.Field<Control>(list, "addLink").Enabled, "the site to be added");
				ConfigDataSet.SiteRow added = KnotSession.Field<ConfigDataSet.SiteRow>(list, "addedSiteRow");
				Assert.False(added.IsSSLCertificateNull());
				// Set straight on the row; StoredConfig below applies them, after which the server
				// should open the port.
				added.PortFTP = port;
				added.FTPEnabled = true;
				Assert.NotNull(session.StoredConfig().Site.FindBySiteID(added.SiteID));
				KnotSession.WaitFor(() => Listening(port), "the new site to listen");

				Guid id = added.SiteID;
				// The delete confirmation it shows is answered Yes by Reply.
				KnotSession.Call(list, "RemoveSite");
				Assert.Null(session.StoredConfig().Site.FindBySiteID(id));
				KnotSession.WaitFor(() => !Listening(port), "the removed site to stop");
			});
		}

		[Fact]
		public void ASelfSignedCertificateIsMadeAndExported()
		{
			// Every Yes/No question is answered Yes, anything else OK.
			session.Reply = box => box.Buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
			string file = Path.Combine(session.Root, "site.pem");
			byte[] before = null, after = null;
			session.On<ServerCertificateDialogs.ServerCertificateForm>(form =>
			{
				// Opens the new-certificate fields; every subject field gets "k3", so the exported
				// subject holds CN=k3.
				KnotSession.Call(form, "newCertificate_LinkClicked", null, null);
				foreach (string field in new[] { "commonName", "organization", "organizationalUnit", "locality", "state" })
					KnotSession.Field<Control>(form, field).Text = "k3";
				KnotSession.Field<Control>(form, "country").Text = "NZ";
				KnotSession.Field<DevExpress.XtraEditors.SpinEdit>(form, "keySize").Value = 1024;
				KnotSession.Call(form, "ok_Click", null, EventArgs.Empty);
				// The export link is enabled once the certificate has been made.
				KnotSession.WaitFor(() => KnotSession.Field<Control>(form, "exportCertificate").Enabled, "the certificate");
				after = form.GetSite().SSLCertificate;
				// Registered before the export link opens its save dialog, which then writes to
				// the given file.
				session.SaveAs(KnotSession.Field<SaveFileDialog>(form, "saveCert"), file);
				KnotSession.Call(form, "exportCertificate_LinkClicked", null, null);
				form.Close();
			});
			session.Run(form =>
			{
				SiteConfigPanels.SiteConfigControl site = OpenSite(form, "Default Site");
				before = site.SelectedRow.IsSSLCertificateNull() ? null : site.SelectedRow.SSLCertificate;
				// The row's editor button opens the form; the editor closes after it.
				DevExpress.XtraVerticalGrid.VGridControl grid = KnotSession.Field<DevExpress.XtraVerticalGrid.VGridControl>(site, "settingsGrid");
				DevExpress.XtraVerticalGrid.Rows.EditorRow row = KnotSession.Field<DevExpress.XtraVerticalGrid.Rows.EditorRow>(site, "sslCertificateRow");
				// The row's parent is expanded and the row focused before its editor can be shown.
				PropertyViewBase<ConfigDataSet.SiteRow>.ExpandParent(row);
				grid.FocusedRow = row;
				grid.ShowEditor();
				DevExpress.XtraEditors.ButtonEdit editor = (DevExpress.XtraEditors.ButtonEdit)grid.ActiveEditor;
				// The handler runs while the button click waits for the certificate form, so after
				// it the form is already closed.
				editor.PerformButtonClick(editor.Properties.Buttons[0]);
				grid.CloseEditor();
				// The certificate the form made must be the one the server stored.
				Assert.Equal(after, session.StoredConfig().Site.FindBySiteID(site.SelectedRow.SiteID).SSLCertificate);
			});
			Assert.NotNull(after);
			string pem = File.ReadAllText(file);
			Assert.StartsWith("-----BEGIN CERTIFICATE-----", pem);
			// The PEM text is parsed as a certificate to check the subject entered in the form.
			var certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(System.Text.Encoding.ASCII.GetBytes(pem));
			Assert.Contains("CN=k3", certificate.Subject);
		}

		[Fact]
		public void AHostKeyIsGeneratedAndItsPublicKeyExported()
		{
			session.Reply = box => box.Buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
			string file = Path.Combine(session.Root, "host.pub");
			session.Run(form =>
			{
				SiteConfigPanels.SiteConfigControl site = OpenSite(form, "Default Site");
				// The menu's Tag picks the key algorithm GenerateHostKey works on.
				KnotSession.Field<ContextMenuStrip>(site, "gridContextMenu").Tag = EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.RSA;
				byte[] before = site.SelectedRow.IsSSHKeyPairRSANull() ? null : site.SelectedRow.SSHKeyPairRSA;
				KnotSession.Call(site, "GenerateHostKey", null, null);
				// A new key pair replaces whatever the site held before.
				Assert.NotEqual(before, site.SelectedRow.SSHKeyPairRSA);
				session.SaveAs(KnotSession.Field<SaveFileDialog>(site, "saveFileDialog"), file);
				KnotSession.Call(site, "SaveOpenSshKey", null, null);
			});
			Assert.StartsWith("ssh-rsa AAAA", File.ReadAllText(file));
			// The success box had no handler, so Watch logged its text.
			Assert.Contains(session.Dialogs, d => d.Contains("RSA key generated successfully"));
		}

		[Fact]
		public void AnIPFilterRuleDeniesTheTestedAddress()
		{
			string result = null, other = null;
			bool reopened = false;
			session.On<IPFilterForm>(form =>
			{
				// A rule entered in the grid's new row: deny 10.1.2.3.
				BindingSource rules = KnotSession.Field<BindingSource>(KnotSession.Find<IPFilterControl>(form), "ruleGridBindingSource");
				// A row added through the binding source and committed with EndEdit, as the grid's
				// new row would be.
				DataRowView rule = (DataRowView)rules.AddNew();
				rule["Mask"] = "10.1.2.3";
				rule["Action"] = (int)IPFilterAction.Deny;
				rule.EndEdit();
				// Opens the test form, which the next handler answers once Watch sees it.
				KnotSession.Call(KnotSession.Find<IPFilterControl>(form), "testFilter_LinkClicked", null, null);
			});
			session.On<IPFilterTestForm>(test =>
			{
				KnotSession.Field<TextBox>(test, "addressText").Text = "10.1.2.3";
				KnotSession.Click(KnotSession.Field<Button>(test, "testButton"));
				result = KnotSession.Field<Label>(test, "resultLabel").Text;
				// The Admin site selected, Test filter tests its filter, which has no rules.
				IPFilterControl control = KnotSession.Find<IPFilterControl>(test.Owner);
				// The admin site row is selected in the filter control.
				control.SelectSiteRow(AppState.ServerLink.GetConfig().Site.FindBySiteID(SystemGuids.AdminSite));
				KnotSession.Call(control, "testFilter_LinkClicked", null, null);
				KnotSession.Click(KnotSession.Field<Button>(test, "testButton"));
				other = KnotSession.Field<Label>(test, "resultLabel").Text;
				// Closed by the user, the test form opens again.
				test.Close();
				KnotSession.Call(control, "testFilter_LinkClicked", null, null);
				// The control keeps the test form in a field; after a close, the link must show it
				// again.
				reopened = KnotSession.Field<Form>(control, "ipFilterTestForm").Visible;
				// Closing the filter window ends the button press that opened it.
				control.FindForm().Close();
			});
			session.Run(form =>
			{
				// Rules other than the system's apply from the Standard edition on.
				AppState.ServerLink.GetConfig().ConfigEdition = EnterpriseDT.Util.License.Edition.Standard;
				SiteConfigPanels.SiteConfigControl site = OpenSite(form, "Default Site");
				Assert.False(site.SelectedRow.IsIPFilterIDNull(), "the site has an IP filter");
				// Returns once the filter window is closed, so both handlers have set their
				// results.
				KnotSession.Call(site, "OnIPFilterButtonPressed", null, null);
				Assert.Equal("Denied by: Deny 10.1.2.3", result);
				Assert.StartsWith("Allowed", other);
				Assert.True(reopened, "the test form opens again");
				// Single fails if the rule was stored twice or not at all.
				ConfigDataSet.IPFilterRuleRow rule = session.StoredConfig().IPFilterRule.Cast<ConfigDataSet.IPFilterRuleRow>().Single();
				Assert.Equal("10.1.2.3", rule.Mask);
				Assert.Equal(site.SelectedRow.IPFilterID, rule.IPFilterID);
			});
		}

		[Fact]
		public void AMimeTypeAddedToASiteIsStored()
		{
			session.On<EnterpriseDT.Net.FtpServer.Manager.View.Site.MimeType.MimeTypeForm>(form =>
			{
				var control = KnotSession.Find<EnterpriseDT.Net.FtpServer.Manager.View.Site.MimeType.MimeTypeControl>(form);
				var grid = KnotSession.Field<DevExpress.XtraGrid.Views.Grid.GridView>(control, "mimeTypeGridView");
				// The add link focuses a new grid row; UpdateCurrentRow commits the two cells
				// before the form is closed.
				KnotSession.Call(control, "add_LinkClicked", null, null);
				grid.SetRowCellValue(grid.FocusedRowHandle, "Extension", ".k3");
				grid.SetRowCellValue(grid.FocusedRowHandle, "MimeType", "text/x-k3");
				grid.UpdateCurrentRow();
				KnotSession.Call(form, "closeButton_Click", null, null);
			});
			session.Run(form =>
			{
				SiteConfigPanels.SiteConfigControl site = OpenSite(form, "Default Site");
				KnotSession.Call(site, "OpenMimeTypeForm", null, null);
				ConfigDataSet.MimeTypeRow type = session.StoredConfig().MimeType.Cast<ConfigDataSet.MimeTypeRow>().Single();
				Assert.Equal("text/x-k3", type.MimeType);
				Assert.Equal(site.SelectedRow.SiteID, type.SiteID);
			});
		}

		[Fact]
		public void TwoFilenameFiltersAreStored()
		{
			session.On<EnterpriseDT.Net.FtpServer.Manager.View.Site.FilenameFilter.FilenameFilterForm>(form =>
			{
				// The new-item row clicked, each filter typed and ended with Return, which moves to
				// the new-item row again; then OK.
				DataGridView grid = KnotSession.Field<DataGridView>(KnotSession.Field<Control>(form, "gridControl1"), "Grid");
				// The last row is the grid's new-item row.
				grid.CurrentCell = grid.Rows[grid.RowCount - 1].Cells[0];
				foreach (string pattern in new[] { "*.exe", "*.bat" })
				{
					grid.BeginEdit(true);
					grid.EditingControl.Text = pattern;
					// Return commits the cell and moves to the new-item row again for the next
					// pattern.
					KnotSession.Call(grid, "ProcessDialogKey", Keys.Enter);
				}
				// Allowing only the listed files stores MatchingFilesBlocked as False, as the
				// expected XML below shows.
				KnotSession.Field<RadioButton>(form, "allowOnlyListed").Checked = true;
				KnotSession.Click(KnotSession.Field<Control>(form, "okButton"));
			});
			session.Run(form =>
			{
				SiteConfigPanels.SiteConfigControl site = OpenSite(form, "Default Site");
				// An ellipsis button is passed as the pressed button.
				KnotSession.Call(site, "OnFilenameFilterButtonPressed", null,
					new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)));
				string filter = session.StoredConfig().Site.FindBySiteID(site.SelectedRow.SiteID).FilenameFilter;
				Assert.Equal("<FilenameFiltering><MatchingFilesBlocked>False</MatchingFilesBlocked><Filters><Filter>*.exe</Filter><Filter>*.bat</Filter></Filters></FilenameFiltering>", filter);
			});
		}

		[Fact]
		public void AnHttpHeaderAddedToASiteIsStored()
		{
			session.On<EnterpriseDT.Net.FtpServer.Manager.View.Site.HttpHeader.HttpHeaderForm>(form =>
			{
				var control = KnotSession.Find<EnterpriseDT.Net.FtpServer.Manager.View.Site.HttpHeader.HttpHeaderControl>(form);
				var grid = KnotSession.Field<DevExpress.XtraGrid.Views.Grid.GridView>(control, "httpHeaderGridView");
				KnotSession.Call(control, "OnAddLinkClicked", null, null);
				grid.SetRowCellValue(grid.FocusedRowHandle, "FieldName", "X-K3");
				grid.SetRowCellValue(grid.FocusedRowHandle, "FieldValue", "yes");
				grid.UpdateCurrentRow();
				// The first Button found in the form is clicked to close it.
				KnotSession.Click(KnotSession.Find<Button>(form));
			});
			session.Run(form =>
			{
				SiteConfigPanels.SiteConfigControl site = OpenSite(form, "Default Site");
				KnotSession.Call(site, "OpenHttpHeaderForm", null, null);
				ConfigDataSet.HttpHeaderRow header = session.StoredConfig().HttpHeader.Cast<ConfigDataSet.HttpHeaderRow>().Single();
				Assert.Equal("X-K3", header.FieldName);
				Assert.Equal(site.SelectedRow.SiteID, header.SiteID);
			});
		}

		[Fact]
		public void AListingTemplateIsPreviewedAndStored()
		{
			string preview = null;
			const string template = "<h1>%FolderPath%</h1>%EntryBegin%[%FileName% %FileModified:yyyy%]%EntryEnd%";
			session.On<HtmlTemplateForm>(form =>
			{
				// The same handler answers each of the four openings below with this template.
				form.Template = template;
				KnotSession.Field<TabControl>(form, "tabs").SelectedIndex = 1;
				// Only the first preview is kept; later openings leave it as it is.
				preview = preview ?? KnotSession.Field<TextBox>(form, "previewText").Text;
				// Setting DialogResult closes the modal template form.
				form.DialogResult = DialogResult.OK;
			});
			session.Run(form =>
			{
				SiteConfigPanels.SiteConfigControl site = OpenSite(form, "Default Site");
				DevExpress.XtraVerticalGrid.VGridControl grid = KnotSession.Field<DevExpress.XtraVerticalGrid.VGridControl>(site, "settingsGrid");
				DevExpress.XtraVerticalGrid.Rows.EditorRow listing = KnotSession.Field<DevExpress.XtraVerticalGrid.Rows.EditorRow>(site, "htmlListingRow");
				grid.FocusedRow = listing;
				// The listing row is focused, so the template goes into HTMLListingTemplate.
				KnotSession.Call(site, "EditTemplate", null, null);
				Assert.Equal(template, site.SelectedRow.HTMLListingTemplate);
				// Confirmed unchanged, a stored template stays.
				KnotSession.Call(site, "EditTemplate", null, null);
				Assert.Equal(template, site.SelectedRow.HTMLListingTemplate);
				// With the error row focused, the listing cell still shows its own template.
				grid.FocusedRow = KnotSession.Field<DevExpress.XtraVerticalGrid.Rows.EditorRow>(site, "rowErrorTemplate");
				// The listing cell's display text must still be its own template after focus moves
				// to the error row.
				Assert.Equal(template, listing.Properties.RowEdit.GetDisplayText(grid.GetValue(listing)));
				KnotSession.Call(site, "EditTemplate", null, null);
				KnotSession.Call(site, "EditTemplate", null, null);
				Assert.Equal(template, site.SelectedRow.HTMLErrorTemplate);
			});
			// %FolderPath% becomes the sample folder, and each sample entry gives "[name year]"
			// from %FileName% and %FileModified:yyyy%.
			Assert.Equal("<h1>/Home/User1/</h1>[ASubfolder/ 2012][AnotherSubfolder/ 2012][YetAnotherSubfolder/ 2012][OneFile.ext 2012][AnotherFile.ext 2012]", preview);
		}

		[Fact]
		public void ATypedPortIsAppliedAndListenedOn()
		{
			int port = KnotSession.FreePort();
			session.Run(form =>
			{
				SiteConfigPanels.SiteConfigControl site = OpenSite(form, "Default Site");
				DevExpress.XtraVerticalGrid.VGridControl grid = KnotSession.Field<DevExpress.XtraVerticalGrid.VGridControl>(site, "settingsGrid");
				DevExpress.XtraVerticalGrid.Rows.EditorRow row = KnotSession.Field<DevExpress.XtraVerticalGrid.Rows.EditorRow>(site, "rowPortFTP");
				PropertyViewBase<ConfigDataSet.SiteRow>.ExpandParent(row);
				grid.FocusedRow = row;
				grid.ShowEditor();
				// Typed into the spinner's text box; Return closes the editor.
				KnotSession.Find<TextBox>(KnotSession.Find<NumericUpDown>(grid.ActiveEditor)).Text = port.ToString();
				grid.CloseEditor();
				// The editor must be closed after CloseEditor.
				Assert.Null(grid.ActiveEditor);
				Assert.Equal(port, session.StoredConfig().Site.FindBySiteID(site.SelectedRow.SiteID).PortFTP);
				KnotSession.WaitFor(() => Listening(port), "the typed port to listen");
			});
		}

		[Fact]
		public void ATimeoutOfThousandsOfSecondsIsStoredAndEditedAgain()
		{
			string shown = null;
			session.Run(form =>
			{
				SiteConfigPanels.SiteConfigControl site = OpenSite(form, "Default Site");
				DevExpress.XtraVerticalGrid.VGridControl grid = KnotSession.Field<DevExpress.XtraVerticalGrid.VGridControl>(site, "settingsGrid");
				DevExpress.XtraVerticalGrid.Rows.EditorRow row = KnotSession.Field<DevExpress.XtraVerticalGrid.Rows.EditorRow>(site, "rowTimeoutLogin");
				PropertyViewBase<ConfigDataSet.SiteRow>.ExpandParent(row);
				grid.FocusedRow = row;
				grid.ShowEditor();
				// Typed as plain digits; the editor shows the value with a thousands separator
				// when reopened.
				grid.ActiveEditor.Text = "1200";
				grid.CloseEditor();
				// Opened again, the editor shows "1,200"; an edit keeps the separator.
				grid.ShowEditor();
				shown = grid.ActiveEditor.Text;
				grid.ActiveEditor.Text = "1,500";
				grid.CloseEditor();
				// 1,500 typed is stored as 1500000, so the row shows seconds and the configuration
				// keeps milliseconds (1500 × 1000).
				Assert.Equal(1500000, session.StoredConfig().Site.FindBySiteID(site.SelectedRow.SiteID).TimeoutLogin);
			});
			Assert.Equal("1,200", shown);
		}

		[Fact]
		public void APortAlreadyInUseIsWarnedOf()
		{
			session.Run(form =>
			{
				SiteConfigPanels.SiteConfigControl site = OpenSite(form, "Default Site");
				DevExpress.XtraVerticalGrid.VGridControl grid = KnotSession.Field<DevExpress.XtraVerticalGrid.VGridControl>(site, "settingsGrid");
				grid.FocusedRow = KnotSession.Field<DevExpress.XtraVerticalGrid.Rows.EditorRow>(site, "rowPortHTTP");
				// Validated with the public FTP port, already in use, as an HTTP port.
				var args = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs((decimal)session.PublicPort);
				KnotSession.Call(site, "ValidateEditorValue", grid, args);
				// Valid stays true: the clash only brings a warning, which Watch logs.
				Assert.True(args.Valid);
			});
			Assert.Contains(session.Dialogs, d => d.Contains("This port is already being used for FTP and FTPS (explicit/standard) on Default Site"));
		}

		[Fact]
		public void TheAdminPasswordIsChangedForTheServerAndTheConnection()
		{
			session.On<EnterpriseDT.Net.FtpServer.Manager.Utility.PasswordForm>(form =>
			{
				form.Password = "Changed-Pa55word";
				// The form's accept button confirms the typed password.
				form.AcceptButton.PerformClick();
			});
			session.Run(form =>
			{
				AdminView view = KnotSession.ShowView<AdminView>(form);
				KnotSession.Call(view, "changeAdminPassword_LinkClicked", null, null);
				// The link's own connection must now use the new password as well.
				Assert.Equal("Changed-Pa55word", AppState.ServerLink.Connection.Password);
				Assert.Equal("Changed-Pa55word", session.StoredConfig().User.FindByUserID(SystemGuids.AdminUser).Password);
			});
		}
	}
}
