using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using AdminServer;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using EnterpriseDT.Util;
using SessionState;
using Xunit;

namespace Manager.Tests
{
	public class DebugKnotTests : IDisposable
	{
		private readonly string root = Path.Combine(Path.GetTempPath(), "adminserver-" + Guid.NewGuid().ToString("N"));
		private readonly FtpServer server;

		public DebugKnotTests()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int publicPort = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			server = new FtpServer(root, "admin", "secret");
			new Administration(server, "admin", "secret", publicPort);
			server.Start(0);
		}

		public void Dispose()
		{
			server.Stop();
			try
			{
				Directory.Delete(root, true);
			}
			catch (IOException)
			{
			}
		}

		[Fact]
		public void TheTesterListsItsTestsAndRemovingAUserRunsAgainstTheStandIn()
		{
			string data = Path.Combine(root, "testdata.txt");
			File.WriteAllText(data, "Speed=fast\nTestUserName=selftest\nTestPassword=Selftest-123\nSyncTime=0\n"
				+ "TestCreateAndRemoveNonWindowsUser.userName=selftest-remove\nTestCreateAndRemoveNonWindowsUser.password=Selftest-123\n");
			EnterpriseDT.Net.FtpServer.Properties.Settings.Default.TestDataFile = data;
			EnterpriseDT.Net.FtpServer.Properties.Settings.Default.NotifiedServerReady = true;
			SecureFTPConnection connection = new SecureFTPConnection();
			connection.Protocol = FileTransferProtocol.FTP;
			connection.ServerAddress = "127.0.0.1";
			connection.ServerPort = server.Port;
			connection.UserName = "admin";
			connection.Password = "secret";
			connection.ServerDirectory = "/Admin";
			AppState.ServerLink = new ServerLinkSession(connection);
			connection.Connect();
			AppState.ServerLink.DownloadConfiguration();
			// The test user and the user to remove exist already.
			foreach (string name in new[] { "selftest", "selftest-remove" })
			{
				EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.UserRow user = ServerSetup.ConfigBuilder.CreateNewUser();
				user.UserName = name;
				user.Password = "Selftest-123";
			}
			AppState.ServerLink.SaveConfig();

			int listed = 0;
			bool passed = false, timedOut = false;
			Thread gui = new Thread(() =>
			{
				MainForm form = new MainForm();
				AppState.MainForm = form;
				// Dialogs are answered No (closing with unapplied changes: discard).
				System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 200 };
				watcher.Tick += delegate
				{
					foreach (Form other in Application.OpenForms.Cast<Form>().ToList())
						if (other != form && other.Modal && other.Visible)
							other.DialogResult = DialogResult.No;
				};
				form.Shown += delegate
				{
					// The self-tests set properties of every edition, as chosen under Debug -> Edition.
					form.ApplyEdition(EnterpriseDT.Util.License.Edition.Enterprise);
					listed = new Tester(form).TestForm.Controls.OfType<ListView>().Single().Items.Count;
					Tester one = new Tester(form, "TestCreateAndRemoveNonWindowsUser");
					// RunAll(true) closes the test form after a run in which every test passed.
					one.TestForm.FormClosed += delegate { passed = !timedOut; form.BeginInvoke(new MethodInvoker(form.Close)); };
					one.Show();
					one.TestForm.RunAll(true);
				};
				System.Windows.Forms.Timer limit = new System.Windows.Forms.Timer { Interval = 90000 };
				limit.Tick += delegate { timedOut = true; form.Close(); };
				watcher.Start();
				limit.Start();
				Application.Run(form);
			});
			gui.SetApartmentState(ApartmentState.STA);
			gui.Start();
			Assert.True(gui.Join(120000));
			Assert.Equal(typeof(Tester).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
				.Count(m => m.IsDefined(typeof(TestAttribute), false)), listed);
			Assert.True(passed);
		}
	}
}
