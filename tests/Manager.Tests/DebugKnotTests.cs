using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using SessionState;
using Xunit;

namespace Manager.Tests
{
	public class DebugKnotTests : StandInTests
	{
		private int listed;
		private string status, trace;

		/// <summary>
		/// Opens the main window over the stand-in with the given test data, runs what start does
		/// with it once the first poll is past, and waits until its self-test passes or fails. The
		/// self-tests set properties of the licensed editions (the stand-in has no licence).
		/// </summary>
		private void RunSelfTest(string data, Func<MainForm, TestForm> start)
		{
			string file = Path.Combine(root, "testdata.txt");
			File.WriteAllText(file, "Speed=fast\nTestUserName=selftest\nTestPassword=Selftest-123\n" + data);
			EnterpriseDT.Net.FtpServer.Properties.Settings.Default.TestDataFile = file;
			EnterpriseDT.Net.FtpServer.Properties.Settings.Default.NotifiedServerReady = true;
			AppState.ServerLink = Link();
			// Every client here is local and the self-tests fail logins on purpose: the public site
			// bans nobody.
			AppState.ServerLink.GetConfig().NonSystemSites[0].AutoBanTriggerCount = 0;
			AppState.ServerLink.SaveConfig();
			Thread gui = new Thread(() =>
			{
				MainForm form = new MainForm();
				AppState.MainForm = form;
				// Mono's grid may throw while painting; the program's start logs such errors.
				Application.ThreadException += delegate { };
				// Dialogs are answered No (closing with unapplied changes: discard).
				System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 200 };
				watcher.Tick += delegate
				{
					foreach (Form other in Application.OpenForms.Cast<Form>().ToList())
						if (other is EnterpriseDT.Util.MsgBox && other.Modal && other.Visible)
							other.DialogResult = DialogResult.No;
				};
				// Saving waits until the first poll (5 s) has seen the server.
				System.Windows.Forms.Timer begin = new System.Windows.Forms.Timer { Interval = 7000 };
				form.Shown += delegate { begin.Start(); };
				begin.Tick += delegate
				{
					begin.Stop();
					form.ApplyEdition(EnterpriseDT.Util.License.Edition.Enterprise);
					TestForm testForm = start(form);
					ListView list = testForm.Controls.OfType<ListView>().Single();
					TextBox traceBox = testForm.Controls.OfType<TextBox>().Single();
					bool closed = false;
					testForm.FormClosed += delegate { closed = true; };
					System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 500 };
					poll.Tick += delegate
					{
						// "Run all" that closes the form when every test passed.
						status = closed ? "Pass" : list.Items[0].SubItems[1].Text;
						if (status != "Pass" && status != "Fail")
							return;
						poll.Stop();
						if (!closed)
						{
							list.Items[0].Selected = true;
							trace = traceBox.Text;
						}
						form.BeginInvoke(new MethodInvoker(form.Close));
					};
					poll.Start();
				};
				System.Windows.Forms.Timer limit = new System.Windows.Forms.Timer { Interval = 120000 };
				limit.Tick += delegate { limit.Stop(); form.Close(); };
				watcher.Start();
				limit.Start();
				Application.Run(form);
			});
			gui.SetApartmentState(ApartmentState.STA);
			gui.Start();
			Assert.True(gui.Join(150000));
		}

		/// <summary>
		/// The self-tests as Debug -> Test opens them: the Tester lists every [Test] method, and
		/// "Remove a user" runs against the stand-in: the user is added through the wizard, logs in
		/// over FTP after the apply, is removed and is refused.
		/// </summary>
		[Fact]
		public void TheTesterListsItsTestsAndRemovingAUserRunsAgainstTheStandIn()
		{
			RunSelfTest("TestCreateAndRemoveNonWindowsUser.userName=selftest-remove\nTestCreateAndRemoveNonWindowsUser.password=Selftest-123\n", form =>
			{
				listed = new Tester(form).TestForm.Controls.OfType<ListView>().Single().Items.Count;
				Tester one = new Tester(form, "TestCreateAndRemoveNonWindowsUser");
				one.Show();
				one.TestForm.RunAll(false);
				return one.TestForm;
			});
			Assert.Equal(typeof(Tester).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Count(m => m.IsDefined(typeof(TestAttribute), false)), listed);
			Assert.True(status == "Pass", trace);
		}

		/// <summary>
		/// Debug -> Screenshots shoots every view into the folder of the test data.
		/// </summary>
		[Fact]
		public void DebugScreenshotsWritesOneImagePerView()
		{
			string folder = Directory.CreateDirectory(Path.Combine(root, "shots")).FullName;
			RunSelfTest("TakeScreenshots.screenshotFolder=" + folder + "\nTakeScreenshots.windowWidth=1024\nTakeScreenshots.windowHeight=700\n"
				+ "TakeScreenshots.imageWidth=1024\nTakeScreenshots.imageHeight=700\n", form =>
			{
				typeof(MainForm).GetMethod("RunScreenshotTests", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
				return Application.OpenForms.OfType<TestForm>().Last();
			});
			Assert.True(status == "Pass", trace);
			Assert.Equal(19, Directory.GetFiles(folder, "*.png").Length);
			// The activity view's tabs hold a refresh link and check box beside their views.
			Assert.Equal(3, new[] { "performance", "connections", "autoban" }
				.Select(tab => Convert.ToBase64String(File.ReadAllBytes(Path.Combine(folder, "cftp-ss-" + tab + ".png")))).Distinct().Count());
		}
	}
}
