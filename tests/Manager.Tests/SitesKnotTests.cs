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
		public readonly string Root = Path.Combine(Path.GetTempPath(), "adminserver-" + Guid.NewGuid().ToString("N"));
		public readonly FtpServer Server;
		public readonly int PublicPort = FreePort();
		public readonly List<string> Dialogs = new List<string>();
		private readonly Dictionary<Type, Action<Form>> handlers = new Dictionary<Type, Action<Form>>();
		private readonly HashSet<Form> seen = new HashSet<Form>();
		private System.Threading.Timer watcher;
		private DateTime started = DateTime.Now;

		public KnotSession()
		{
			Server = new FtpServer(Root, "admin", "secret");
			new Administration(Server, "admin", "secret", PublicPort);
			Server.Start(0);
		}

		public void Dispose()
		{
			Server.Stop();
			try
			{
				Directory.Delete(Root, true);
			}
			catch (IOException)
			{
			}
		}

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
			handlers[typeof(T)] = f => handler((T)f);
		}

		public void Run(Action<MainForm> body)
		{

			Exception error = null;
			Thread gui = new Thread(() =>
			{
				try
				{
					Application.ThreadException += (s, e) => Dialogs.Add("Exception: " + e.Exception);
					SecureFTPConnection connection = new SecureFTPConnection();
					connection.Protocol = FileTransferProtocol.FTP;
					connection.ServerAddress = "127.0.0.1";
					connection.ServerPort = Server.Port;
					connection.UserName = "admin";
					connection.Password = "secret";
					connection.ServerDirectory = "/Admin";
					AppState.ServerLink = new ServerLinkSession(connection);
					connection.Connect();
					AppState.ServerLink.DownloadConfiguration();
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
					Pump(500);
					body(form);
					watcher.Dispose();
					form.Dispose();
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			gui.SetApartmentState(ApartmentState.STA);
			gui.Start();
			Assert.True(gui.Join(180000), "the GUI thread did not end");
			if (error != null)
				throw new Exception("Dialogs: " + string.Join(" | ", Dialogs), error);
		}

		private void Watch(object sender, EventArgs e)
		{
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
				if (type.Name == "ProgressWindow")
					continue;
				seen.Add(form);
				Action<Form> handler = handlers.Where(h => h.Key.IsAssignableFrom(type)).Select(h => h.Value).FirstOrDefault();
				if (handler != null)
				{
					try
					{
						handler(form);
					}
					catch (Exception ex)
					{
						Dialogs.Add(type.Name + " handler failed: " + ex);
						for (Form f = form; f != null && !(f is MainForm); f = f.Owner)
							f.Close();
					}
					continue;
				}
				Dialogs.Add(type.Name + ": " + Texts(form));
				if (form is MsgBox)
					form.DialogResult = Reply((MsgBox)form);
				else
					form.Close();
			}
		}

		public static string Texts(Control control)
		{
			string text = control is MsgBox ? ((MsgBox)control).Title + " " + ((MsgBox)control).Text : control.Text;
			foreach (Control child in control.Controls)
				text += " " + Texts(child);
			return text;
		}

		public static void Pump(int millis)
		{

			DateTime end = DateTime.Now.AddMilliseconds(millis);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		public static void WaitFor(Func<bool> condition, string what)
		{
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
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
					return (T)field.GetValue(owner);
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		/// <summary>
		/// Calls one of the control's own handlers, as its designer wiring does.
		/// </summary>
		public static object Call(object owner, string method, params object[] args)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (info != null)
					return info.Invoke(owner, args);
			}
			throw new MissingMethodException(owner.GetType().Name, method);
		}

		public static void Click(Control control)
		{
			Call(control, "OnClick", EventArgs.Empty);
		}

		public static T Find<T>(Control parent) where T : Control
		{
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

		public static T ShowView<T>(MainForm form) where T : class
		{
			form.ShowView(typeof(T));
			Pump(300);
			return (T)(object)form.SelectedView;
		}
	}

	public class SitesKnotTests : IDisposable
	{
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
			sites.Position = sites.Find("Name", name);
			KnotSession.Pump(300);
			SiteConfigPanels.SiteConfigControl config = KnotSession.Field<SiteConfigPanels.SiteConfigControl>(view, "siteConfigControl1");
			Assert.Equal(name, config.SelectedRow.Name);
			return config;
		}

		[Fact]
		public void AnIPFilterRuleDeniesTheTestedAddress()
		{
			string result = null;
			session.On<IPFilterForm>(form =>
			{
System.IO.File.AppendAllText("/tmp/k3/trace.log", DateTime.Now.ToString("HH:mm:ss.fff")+" filterform handler\n");
				// A rule entered in the grid's new row: deny 10.1.2.3.
				BindingSource rules = KnotSession.Field<BindingSource>(KnotSession.Find<IPFilterControl>(form), "ruleGridBindingSource");
				DataRowView rule = (DataRowView)rules.AddNew();
				rule["Mask"] = "10.1.2.3";
				rule["Action"] = (int)IPFilterAction.Deny;
				System.IO.File.AppendAllText("/tmp/k3/trace.log", DateTime.Now.ToString("HH:mm:ss.fff")+" before endedit\n");
				rules.EndEdit();
				System.IO.File.AppendAllText("/tmp/k3/trace.log", DateTime.Now.ToString("HH:mm:ss.fff")+" after endedit\n");
				System.IO.File.AppendAllText("/tmp/k3/trace.log", DateTime.Now.ToString("HH:mm:ss.fff")+" before testlink\n");
				KnotSession.Call(KnotSession.Find<IPFilterControl>(form), "testFilter_LinkClicked", null, null);
				System.IO.File.AppendAllText("/tmp/k3/trace.log", DateTime.Now.ToString("HH:mm:ss.fff")+" after testlink\n");
			});
			session.On<IPFilterTestForm>(test =>
			{
System.IO.File.AppendAllText("/tmp/k3/trace.log", DateTime.Now.ToString("HH:mm:ss.fff")+" testform handler\n");
				KnotSession.Field<TextBox>(test, "addressText").Text = "10.1.2.3";
				KnotSession.Click(KnotSession.Field<Button>(test, "testButton"));
				result = KnotSession.Field<Label>(test, "resultLabel").Text;
System.IO.File.AppendAllText("/tmp/k3/trace.log", DateTime.Now.ToString("HH:mm:ss.fff")+" result\n");
				test.Owner.Close();
			});
			session.Run(form =>
			{
				SiteConfigPanels.SiteConfigControl site = OpenSite(form, "Default Site");
				Assert.False(site.SelectedRow.IsIPFilterIDNull(), "the site has an IP filter");
				KnotSession.Call(site, "OnIPFilterButtonPressed", null, null);
				Assert.StartsWith("Denied", result);
				ConfigDataSet.IPFilterRuleRow rule = site.SelectedRow.IPFilterRow.GetIPFilterRuleRows().Single();
				Assert.Equal("10.1.2.3", rule.Mask);
			});
		}
	}
}
