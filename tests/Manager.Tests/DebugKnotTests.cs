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
		/// <summary>
		/// The self-tests as Debug -> Test opens them: the Tester lists every [Test] method, and
		/// "Remove a user" runs against the stand-in: the user is added through the wizard, logs in
		/// over FTP after the apply, is removed and is refused.
		/// </summary>
		[Fact]
		public void TheTesterListsItsTestsAndRemovingAUserRunsAgainstTheStandIn()
		{
			string data = Path.Combine(root, "testdata.txt");
			File.WriteAllText(data, "Speed=fast\nTestUserName=selftest\nTestPassword=Selftest-123\n"
				+ "TestCreateAndRemoveNonWindowsUser.userName=selftest-remove\nTestCreateAndRemoveNonWindowsUser.password=Selftest-123\n");
			EnterpriseDT.Net.FtpServer.Properties.Settings.Default.TestDataFile = data;
			EnterpriseDT.Net.FtpServer.Properties.Settings.Default.NotifiedServerReady = true;
			AppState.ServerLink = Link();
			// Every client here is local and the self-tests fail logins on purpose: the public site
			// bans nobody.
			AppState.ServerLink.GetConfig().NonSystemSites[0].AutoBanTriggerCount = 0;
			AppState.ServerLink.SaveConfig();

			int listed = 0;
			string status = null, trace = null;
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
				// The run starts after the first poll (5 s): saving waits until the poll has seen
				// the server.
				System.Windows.Forms.Timer start = new System.Windows.Forms.Timer { Interval = 7000 };
				form.Shown += delegate { start.Start(); };
				start.Tick += delegate
				{
					start.Stop();
					// The self-tests set properties of the licensed editions (the stand-in has no licence).
					form.ApplyEdition(EnterpriseDT.Util.License.Edition.Enterprise);
					listed = new Tester(form).TestForm.Controls.OfType<ListView>().Single().Items.Count;
					Tester one = new Tester(form, "TestCreateAndRemoveNonWindowsUser");
					ListView list = one.TestForm.Controls.OfType<ListView>().Single();
					TextBox traceBox = one.TestForm.Controls.OfType<TextBox>().Single();
					System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 500 };
					poll.Tick += delegate
					{
						status = list.Items[0].SubItems[1].Text;
						if (status != "Pass" && status != "Fail")
							return;
						poll.Stop();
						list.Items[0].Selected = true;
						trace = traceBox.Text;
						form.BeginInvoke(new MethodInvoker(form.Close));
					};
					one.Show();
					one.TestForm.RunAll(false);
					poll.Start();
				};
				System.Windows.Forms.Timer limit = new System.Windows.Forms.Timer { Interval = 90000 };
				limit.Tick += delegate { limit.Stop(); form.Close(); };
				watcher.Start();
				limit.Start();
				Application.Run(form);
			});
			gui.SetApartmentState(ApartmentState.STA);
			gui.Start();
			Assert.True(gui.Join(120000));
			Assert.Equal(typeof(Tester).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Count(m => m.IsDefined(typeof(TestAttribute), false)), listed);
			Assert.True(status == "Pass", trace);
		}
	}
}
