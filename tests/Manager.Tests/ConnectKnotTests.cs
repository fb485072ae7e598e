using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using AdminConnection;
using AdminServer;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Util;
using SessionState;
using Xunit;

namespace Manager.Tests
{
	public class ConnectKnotTests : StandInTests
	{

		/// <summary>
		/// Shows the connect form with the given password and presses Connect; every other window
		/// that opens is noted (its type and texts) and closed; if the connect form takes input
		/// again after that, it is noted as left open and closed.
		/// </summary>
		private DialogResult Connect(string password, List<string> dialogs, out bool stayedOpen)
		{
			SecureFTPConnection connection = new SecureFTPConnection();
			connection.Protocol = FileTransferProtocol.FTP;
			connection.ServerAddress = "127.0.0.1";
			connection.ServerPort = server.Port;
			connection.UserName = "admin";
			connection.Password = PasswordCipher.PasswordCipher.Encrypt(password);
			AppState.ServerLink = new ServerLinkSession(connection);
			EnterpriseDT.Net.FtpServer.Properties.Settings.Default.AutoConnect = false;
			DialogResult result = DialogResult.None;
			bool open = false;
			Thread gui = new Thread(() =>
			{
				ConnectForm form = new ConnectForm();
				Button connect = (Button)typeof(ConnectForm).GetField("connectButton", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
				bool clicked = false;
				System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 100 };
				watcher.Tick += delegate
				{
					foreach (Form other in new List<Form>(EnumerateForms()))
					{
						if (other != form && other.Visible && other.Modal)
						{
							dialogs.Add(other.GetType().Name + ": " + Texts(other));
							other.DialogResult = DialogResult.Cancel;
							return;
						}
					}
					// The test host's first argument is taken for a host name, and the form stays
					// disabled until looking it up fails; then Connect is pressed. Once a dialog
					// has been answered and the form takes input again, it stayed open.
					if (!clicked && form.Enabled)
					{
						clicked = true;
						connect.PerformClick();
					}
					else if (clicked && dialogs.Count > 0 && form.Enabled && form.Visible)
					{
						open = true;
						form.Close();
					}
				};
				form.FormClosed += delegate { result = form.DialogResult; watcher.Stop(); };
				watcher.Start();
				Application.Run(form);
			});
			gui.SetApartmentState(ApartmentState.STA);
			gui.Start();
			Assert.True(gui.Join(30000));
			stayedOpen = open;
			return result;
		}

		private static IEnumerable<Form> EnumerateForms()
		{
			foreach (Form f in Application.OpenForms)
				yield return f;
		}

		private static string Texts(Control control)
		{
			string text = control is MsgBox ? ((MsgBox)control).Text : control.Text;
			foreach (Control child in control.Controls)
				text += " " + Texts(child);
			return text;
		}

		[Fact]
		public void ConnectingLoadsTheConfigurationAndWarnsThatNoLicenceIsInstalled()
		{
			List<string> dialogs = new List<string>();
			bool stayedOpen;
			Assert.Equal(DialogResult.OK, Connect("secret", dialogs, out stayedOpen));
			Assert.True(AppState.ServerLink.IsConfigInitialized());
			Assert.NotEmpty(AppState.ServerLink.GetConfig().NonSystemSites);
			Assert.Equal("127.0.0.1", EnterpriseDT.Net.FtpServer.Properties.Settings.Default.PastServerAddresses[0]);
			Assert.False(stayedOpen);
			Assert.Contains("No license installed for this server", dialogs[0]);
		}

		[Fact]
		public void AWrongPasswordKeepsTheFormOpenWithTheError()
		{
			List<string> dialogs = new List<string>();
			bool stayedOpen;
			Assert.NotEqual(DialogResult.OK, Connect("wrong", dialogs, out stayedOpen));
			Assert.True(stayedOpen);
			Assert.Contains("Cannot connect to server", dialogs[0]);
		}
	}
}
