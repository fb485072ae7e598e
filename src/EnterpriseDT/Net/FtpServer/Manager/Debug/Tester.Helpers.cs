/*
 * Test helpers for a partial Tester class that drives the FTP server manager GUI as sequences of
 * RunInfo steps. Each helper is an iterator that yields Trace, Run and Finish steps, and Run nests
 * another step sequence, so tests are built from smaller sequences. RunTest prepares a test user,
 * converts the test's arguments by reflection, and enables HTTP basic auth and all IPs before
 * invoking the test method. Other helpers read configuration rows, resolve IPv4 addresses, derive
 * address ranges and capture window screenshots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Util.Debug;
using static EnterpriseDT.Net.FtpServer.Utility.RunInfo;
using EnterpriseDT.Net.Ftp;
using static EnterpriseDT.Net.Ftp.FileTransferProtocol;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using System.Net;
using System.Net.Sockets;
using EnterpriseDT.Net.FtpServer.Config;
using System.Threading;
using System.IO;
using EnterpriseDT.Net.FtpServer.Manager.View.Overview;
using EnterpriseDT.Net.FtpServer.Manager.View.User;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{
	internal partial class Tester
	{
		#region TESTS



		/// <summary>
		/// Adds the specified user if missing, otherwise ensures it is enabled, ready for test.
		/// </summary>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		private IEnumerable<RunInfo> PrepareTestUser(string userName, string password)
		{
			// A missing user is added through TestAddNonWindowsUser, which also checks
			// connections; an existing but disabled user is only re-enabled on its config row.
			if (!UserExists(userName))
			{
				yield return Trace("Adding test user: {0}", userName);

				yield return Run(TestAddNonWindowsUser(userName, password));
			}
			else if (!GetUserRow(userName).Enabled)
			{
				yield return Trace("Enabling test user: {0}", userName);

				GetUserRow(userName).Enabled = true;
			}

			// Changes are applied only while the config reports pending edits; otherwise a Finish
			// step is yielded instead.
			if (HasChanges())
			{
				yield return Run(ApplyChanges("Enable test user: " + userName));
			}
			else
			{
				yield return Finish();
			}
		}

		private IEnumerable<RunInfo> RunTest(MethodInfo method, bool prepareTestUser)
		{
			if (prepareTestUser)
			{
				yield return Run(PrepareTestUser(testUserName, testPassword));
			}

			var arguments = GetTestArguments(method);
			var parameters = method.GetParameters();
			// Each argument is converted to its parameter's declared type, so the arguments must
			// not outnumber the method's parameters.
			for (int i = 0; i < arguments.Length; i++)
			{
				arguments[i] = Convert.ChangeType(arguments[i], parameters[i].ParameterType);
			}

			yield return Run(EnableHTTPBasicAuth());

			yield return Run(AllowAllIPs());

			// The invoked method must return IEnumerable<RunInfo>; its steps are nested here, and
			// the PASS trace follows them.
			yield return Run((IEnumerable<RunInfo>)method.Invoke(this, arguments));

			yield return Trace("PASS\n");
		}


		private static bool HasChanges()
		{
			return AppState.ServerLink.GetConfig().HasChanges();
		}


		private ConfigDataSet.NodeRow GetHomeNodeRow(string userName, string siteName)
		{
			var userRow = GetUserRow(userName);
			var siteRow = GetSiteRow(siteName);

			// Indexing the user row by the site row gives the per-site user row, whose NodeRow is
			// the user's home node.
			var siteUserRow = userRow[siteRow];

			var session = AppState.ServerLink.Session;

			var nodeRow = siteUserRow.NodeRow;

			return nodeRow;
		}
		private List<Guid> GetNodesInPath(ConfigDataSet.NodeRow nodeRow)
		{
			List<Guid> nodes = new List<Guid>();

			// Walks parent links up to the root, inserting at the front so the list runs
			// root-first: home under folder under root gives [root, folder, home].
			while (true)
			{
				nodes.Insert(0, nodeRow.NodeID);
				if (nodeRow.IsParentNodeIDNull())
				{
					break;
				}
				nodeRow = nodeRow.ParentNodeRow;
			}
			return nodes;
		}

		private string GetHomeFolderPath(string userName, string siteName)
		{
			var nodeRow = GetHomeNodeRow(userName, siteName);

			var session = AppState.ServerLink.Session;
			// The node ID is resolved through the file system so its virtual path can be read.
			var node = AppState.ServerLink.GetFileSystem().GetNode(session, nodeRow.NodeID);
			return node.GetVirtualPath(session);

		}



		private IEnumerable<RunInfo> Sleep(string message, int seconds)
		{
			yield return Trace(message);
			// Blocks the thread once the trace step has been consumed; seconds = 2 blocks for 2000
			// ms.
			Thread.Sleep(seconds * 1000);
		}


		#endregion

		#region OtherMethods

		private string GetIPAddress(string ipAddressOrHostName)
		{
			IPAddress adr;
			// A literal address is returned unchanged; a host name is resolved by DNS to its first
			// IPv4 address, or an exception is thrown.
			if (IPAddress.TryParse(ipAddressOrHostName, out adr))
			{
				return ipAddressOrHostName;
			}

			var ipHost = Dns.GetHostEntry(ipAddressOrHostName);

			foreach (var addr in ipHost.AddressList)
			{
				if (addr.AddressFamily == AddressFamily.InterNetwork)
				{
					return addr.ToString();
				}
			}

			throw new ApplicationException("No IP address found for " + ipAddressOrHostName);

		}

		private string GetAddressRange(string startingAddress)
		{
			startingAddress = GetIPAddress(startingAddress);

			var firstOctets = startingAddress.Split('.');
			int lastOctet = int.Parse(firstOctets[3]);
			return startingAddress + "-" + (lastOctet + 3);
		}

		private string GetWrongAddress(string address)
		{
			address = GetIPAddress(address);
			var firstOctets = address.Split('.');
			int lastOctet = int.Parse(firstOctets[3]);
			return string.Format("{0}.{1}.{2}.{3}", firstOctets[0], firstOctets[1], firstOctets[2], lastOctet + 3);
		}
		#endregion

		#region Utility
		#region Screenshots

		public static void TakeScreenshot(Form window, string path, Size imageSize)
		{
			if (window == null)
			{
				window = Form.ActiveForm;
			}

			if (path == null)
			{
				path = @"C:\Temp\screenshot{0}.png";
			}

			// Pending window messages are processed first, so the captured pixels reflect the
			// current paint.
			Application.DoEvents();

			// "{0}" is numbered from 1 until no file exists; ".png" is appended only when saving,
			// so the template has no extension.
			if (path.Contains("{0}"))
			{
				// Find a path that doesn't already exist
				int i = 1;
				while (true)
				{
					var testPath = string.Format(path, i);
					if (!File.Exists(testPath + ".png"))
					{
						path = testPath;
						break;
					}
					i++;
				}
			}

			using (Bitmap programWindow = new Bitmap(window.Bounds.Width, window.Bounds.Height))
			{
				using (Graphics graphics = Graphics.FromImage(programWindow))
				{
					// Copies screen pixels at the window's bounds, so anything covering the window
					// is captured too.
					graphics.CopyFromScreen(window.Bounds.Location, Point.Empty, window.Bounds.Size);
				}

				programWindow.Save(path + ".png", System.Drawing.Imaging.ImageFormat.Png);
			}
		}

		#endregion
		#endregion
		void LogSelfTest(string message)
		{
			log.Info("SELFTEST {0}", message);
		}

		void LoadOverview(Sequence s)
		{
			overview = mainForm.GetView<OverviewView>();
		}

		void ConfigureGuiDelay(Sequence s)
		{
			// ReadTestData runs before updateGuiDelay is copied into the sequence's GUI update
			// delay.
			ReadTestData();

			s.UpdateGUIDelayMillis = updateGuiDelay;
		}

		[Test("User: Add a non-Windows user")]
		IEnumerable<RunInfo> TestAddNonWindowsUser(string userName, string password)
		{
			yield return Trace("Adding non-Windows user {0}", userName);

			// The final connection flag is false before the user exists and for the wrong
			// password, and true after adding.
			if (UserExists(userName))
			{
				yield return Run(TestCreateAndRemoveNonWindowsUser(userName, password));
			}
			else
			{
				yield return Run(TestConnection(FTP, ServerAddress, testSite, "PortFTP", userName, password, false));
			}

			yield return Run(SelectView<UserListView>().TestAddNonWindowsUser(userName, password));

			yield return Run(TestConnection(FTP, ServerAddress, testSite, "PortFTP", userName, password, true));

			yield return Trace("Testing wrong password");

			yield return Run(TestConnection(FTP, ServerAddress, testSite, "PortFTP", userName, @"aksldjfklsdf", false));
		}
	}
}
