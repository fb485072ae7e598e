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
using EnterpriseDT.Net.FtpServer.Manager.View.Report;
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

		private IEnumerable<RunInfo> TestConnection(FileTransferProtocol protocol, string hostName,
			int port, string userName, string password, string dir, bool shouldConnect)
		{
			yield return Run(SelectFolder(dir));

			string command = "dir";
			// FTP lists the folder, while other protocols change into it, with the path
			// URL-encoded.
			if (protocol != FTP)
			{
				command = "cd " + System.Web.HttpUtility.UrlEncode(dir);
			}
			var args = string.Format("protocol={0};hostName={1};port={2};userName={3}; password={4}; shouldConnect={5};command={6}",
				protocol, hostName, port, userName, password, shouldConnect, command);

			yield return Run(WebForm.DeleteAndOpen(SiteType.ClassicFTP, args));
		}

		private IEnumerable<RunInfo> TestConnections(FileTransferProtocol protocol, string hostName,
			string siteName, string portField, string userName, string password,
			int connectionAttempts, int expectedSuccesses)
		{
			return TestConnections(protocol, hostName, siteName, portField, new string[] { userName }, password, connectionAttempts, expectedSuccesses);
		}

		private IEnumerable<RunInfo> TestConnections(FileTransferProtocol protocol, string hostName, string siteName, string portField, string[] userNames, string password, int connectionAttemptsPerUser, int expectedSuccessesTotal)
		{
			if (hostName == null)
			{
				var svr = SelectSection<SiteView>();
				var siteRow = svr.FindSiteRow(siteName);
				hostName = siteRow.IPAddresses;
			}

			if (portField == null)
			{
				portField = "PortFTP";
			}

			foreach (var testUserName in userNames)
			{
				yield return Run(PrepareTestUser(testUserName, password));
			}

			yield return Run(SelectSection<ConfigView>());

			yield return Run(settingTree.SelectedSiteRow(siteName));

			int port = Convert.ToInt32(siteConfig.GetField(portField, "0"));

			// End HTTP/S sessions be simply closing the browser
			int connections = protocol == FTP ? 0 : 1;

			// Users are taken in turn, so 2 users with 3 attempts each make 6 connections in the
			// order A, B, A, B, A, B.
			for (int i = 0; i < connectionAttemptsPerUser * userNames.Length; i++)
			{
				string userName = userNames[i % userNames.Length];

				yield return Trace(userName);

				yield return Run(TestConnection(protocol, hostName, port, userName, password, "dir", true));
				connections++;

				// We can only check once the session is finished
				// for FTP. For a stateless HTTP/S session we can't
				// be sure when it finishes, if ever.
				if (protocol == FTP)
				{
					// The 3-second wait lets each FTP session end and the activity view refresh
					// before the count is compared.
					yield return Run(Sleep("", 3));
					// LoggedOn must equal the running count of connections made, which starts at 0
					// for FTP.
					if (activityView.LoggedOn != connections)
					{
						throw new Exception("Logged On wrong number--expected/actual=" + connections + "/" + activityView.LoggedOn);
					}
				}
			}

			yield return Run(SelectSection<ConfigView>());

			yield return Run(settingTree.SelectedSiteRow(siteName));

			yield return Run(siteConfig.NavigateTab(SiteConfigView.MAX_ADMIN_TAB));

			// This value is read before the limit is lowered and is written back to MaxConnections
			// once the check passes.
			int NewConnectionsTotal = (int)Convert.ToInt32(serverConfig.GetField("MaxClientConnections"));
			// With the limit at 1, each extra attempt below runs against sessions that are still
			// open.
			yield return Run(siteConfig.SetField("MaxConnections", "1"));

			for (int i = 0; i < connections; i++)
			{
				yield return Run(TestConnection(protocol, hostName, port, userNames[0], password, "/", true));
			}

			// Number of successful connections should be same as sessions we now have
			int SuccessesTotal = protocol == FTP ? connections : connections + 1;
			// If this throws, MaxConnections stays at 1 and the sessions are not closed.
			if (Convert.ToInt32(SuccessesTotal) < Convert.ToInt32(expectedSuccessesTotal))
			{
				var sServers = SelectSection<ConfigView>();
				var sSites = sServers.SelectServerSelector("Sites") as SiteView;
				var site = sSites.FindSiteRow(siteName);
				Debugger.Break();
				throw new FtpException(protocol + " Successful connections: expected/actual=" + expectedSuccessesTotal + "/" + SuccessesTotal);
			}

			yield return Run(SelectSection<ConfigView>());

			yield return Run(settingTree.SelectedSiteRow(siteName));

			yield return Run(siteConfig.NavigateTab(SiteConfigView.MAX_ADMIN_TAB));

			yield return Run(siteConfig.SetField("MaxConnections", NewConnectionsTotal));

			yield return Run(SelectSection<ActivityView>());
			// All sessions are closed so that later tests start from zero logged-on users.
			yield return Run(activityView.CloseAll());
		}
		/// <summary>
		/// Adds the specified user if missing, otherwise ensures it is enabled, ready for test.
		/// </summary>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		private IEnumerable<RunInfo> PrepareTestUser(string userName, string password)
		{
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

			// Changes are applied only if the config data set has any; otherwise the step ends at
			// once.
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

			// Each argument is converted to the type of its parameter by position, so there must
			// be no more arguments than parameters.
			var arguments = GetTestArguments(method);
			var parameters = method.GetParameters();
			for (int i = 0; i < arguments.Length; i++)
			{
				arguments[i] = Convert.ChangeType(arguments[i], parameters[i].ParameterType);
			}

			// Basic auth and the allow-all rule are set before every test, so each test starts
			// from the same access settings.
			yield return Run(SetHttpBasicAuth());

			yield return Run(SetAllowAll());

			// The test method must return IEnumerable<RunInfo>, or the cast throws.
			yield return Run((IEnumerable<RunInfo>)method.Invoke(this, arguments));

			yield return Trace("PASS\n");
		}

		private IEnumerable<RunInfo> TestProtocols(IPropertyView propView, string siteName, bool enabled)
		{
			Property prop;
			bool success;
			// To enable a protocol the site's row must be inactive, and to disable it the row must
			// be active. The caption is the site name and the state joined by a tab.
			if (enabled)
			{
				// We have to enable a protocol for it to be tested
				prop = propView.FindProperty(siteName + "\t(inactive)");
				success = propView.AssertProperty(siteName + "\t(inactive)");
			}
			else
			{
				prop = propView.FindProperty(siteName + "\t(active)");
				success = propView.AssertProperty(siteName + "\t(active)");
			}
			
			yield return AssertTrue("Preconditions", success, "Expected to find "+prop.rowCaption+" in list");

			yield return Run(prop.UpdateRowValue("Active", enabled));
		}

		private static bool HasChanges()
		{
			return AppState.ServerLink.GetConfig().HasChanges();
		}

		public static IEnumerable<RunInfo> ApplyChanges(string reasonForSave)
		{
			yield return Run(MainForm.SaveChanges());
		}

		private ConfigDataSet.NodeRow GetHomeNodeRow(string userName, string siteName)
		{
			var userRow = GetUserRow(userName);
			var siteRow = GetSiteRow(siteName);

			var siteUserRow = userRow[siteRow];

			var session = AppState.ServerLink.Session;

			var nodeRow = siteUserRow.NodeRow;

			return nodeRow;
		}
		/// <summary>
		/// Returns node IDs from the root down to the given node. For root, a, b it gives [root, a,
		/// b]. The walk stops at the first node with no parent ID.
		/// </summary>
		private List<Guid> GetNodesInPath(ConfigDataSet.NodeRow nodeRow)
		{
			List<Guid> nodes = new List<Guid>();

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
			var node = AppState.ServerLink.GetFileSystem().GetNode(session, nodeRow.NodeID);
			return node.GetPath(session).ToWindowsPath();

		}

		private IEnumerable<RunInfo> SelectFolder(string virtualPath)
		{
			var session = AppState.ServerLink.Session;

			var nodeRow = SelectExistingNode(session, virtualPath);

			yield return Run(SelectFolder(nodeRow));
		}

		private IEnumerable<RunInfo> SelectFolder(ConfigDataSet.NodeRow nodeRow)
		{
			yield return Run(SelectSection<BrowserView>());

			var browser = SelectView<BrowserView>();

			yield return Trace("Select " + nodeRow.Caption());

			yield return Run(browser.Selector.SelectNodes(GetNodesInPath(nodeRow).ToArray()));

			yield return Run(SelectActiveWindow("Browser"));
		}

		private IEnumerable<RunInfo> Sleep(string message, int seconds)
		{
			yield return Trace(message);
			// Blocks the calling thread, so 3 seconds holds the whole sequence for 3000 ms.
			Thread.Sleep(seconds * 1000);
		}

		private IEnumerable<RunInfo> SetHttpBasicAuth()
		{
			var sSites = FindSitesView();
			var siteRow = sSites.FindSiteRow(testSite);
			// Takes the first virtual site whose protocol is not FTP.
			var httpVir = siteRow.VirtualSitesRows.FirstOrDefault(vir => vir.Protocol != "FTP");

			yield return Run(SelectView<BrowserView>());

			yield return Run(settingTree.SelectedSiteRow(siteRow));

			yield return Run(siteConfig.NavigateTab(SiteConfigView.AUTHENTICATION_TAB));

			// Digest is turned off before Basic is turned on, so at the end of this step Basic is
			// the one enabled at site level.
			yield return Run(authenticationTab.EnableField("DigestAuthentication", enable: false));
			yield return Run(authenticationTab.EnableField("BasicAuthentication", enable: true));

			yield return Run(settingTree.SelectedVirtualSiteRow(siteRow, httpVir));

			yield return Run(virtualSiteTab.NavigateTab(VirtualSiteTab.AUTHENTICATION_TAB));

			// The virtual site takes the site default, so it follows the Basic setting made above.
			yield return Run(virtualSiteTab.SetAuthentication(SITE_DEFAULT_OPTION));
		}

		private IEnumerable<RunInfo> SetAllowAll()
		{
			yield return Run(SelectView<BrowserView>());

			var sAccessRules = SelectView<ConfigView>().SelectServerSelector("Access Rules") as ConfigSelector;

			// Rule "1" is looked up. An Allow All rule is added at index 1 only if that rule has
			// another caption, so repeated runs add no duplicates.
			var sRule = sAccessRules.FindConfigRow("" + 1) as Selector.Row;
			if (sRule.Caption != "Allow All")
			{
				yield return Run(sAccessRules.SelectHeader());

				yield return Run(sAccessRules.SelectAddConfigToolItem());

				var svrRule = SelectView<RuleView>();

				var param = new
				{
					Enable = true,
					Caption = "Allow All",
					Index = 1,
					Action = (RuleView.ActionItem?)RuleView.ActionItem.Allow,
					Server = 0,
					Site = 0,
					User = 0,
					SourceAddressLow = "0.0.0.0",
					SourceAddressHigh = "255.255.255.255",
				};

				yield return Run(svrRule.SetProperties(MostOf(param)));
			}
		}
		#endregion

		#region OtherMethods

		/// <summary>
		/// An address that parses as IP is returned unchanged. A host name resolves to its first
		/// IPv4 address, and the method throws if there is none.
		/// </summary>
		private string GetIPAddress(string ipAddressOrHostName)
		{
			IPAddress adr;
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
		[Test("Screenshots: Take screenshots", false)]
		private IEnumerable<RunInfo> TestTakeScreenshots(string screenshotFolder, int windowWidth,
			int windowHeight, int imageWidth, int imageHeight)
		{
			yield return Run(SelectFolder(testUserDir));

			yield return Run(SelectSection<BrowserView>());

			if (screenshotFolder == null)
			{
				// The folder must end with a backslash, because file names are appended straight
				// to it.
				screenshotFolder = @"C:\Temp\Screenshots\";
			}

			// The window is resized before each capture so all images share the same layout size.
			yield return Run(SetActiveWindow(noteEditorType.FullName, new[] { new Point(0, 0), new Point(windowWidth, windowHeight) }));

			yield return Run(TakeScreenshot(MainForm.ActiveForm, screenshotFolder + @"BrowserView.jpg", imageWidth, imageHeight));

			yield return Run(SetActiveWindow(noteEditorType.FullName, new[] { new Point(0, 0), new Point(mainForm.Bounds.Width - 15, mainForm.Bounds.Height) }));

			yield return Run(SelectFile(testUserDir + @"\unwanted.txt"));

			yield return Run(TakeScreenshot(MainForm.ActiveForm, screenshotFolder + @"BrowserViewFileSelected.jpg", imageWidth, imageHeight));

			yield return Run(SelectSection<ReportView>());
			yield return Run(SetActiveWindow(chartTypeType.FullName, new[] { new Point(0, 0), new Point(windowWidth, windowHeight) }));

			yield return Run(TakeScreenshot(MainForm.ActiveForm, screenshotFolder + @"ReportView.jpg", imageWidth, imageHeight));

			yield return Run(SelectSection<UserListView>());

			yield return Run(SetActiveWindow(createFolderType.FullName, new[] { new Point(0, 0), new Point(windowWidth, windowHeight) }));

			yield return Run(TakeScreenshot(MainForm.ActiveForm, screenshotFolder + @"UserView.jpg", imageWidth, imageHeight));

			yield return Run(SelectSection<ConfigView>());

			yield return Run(SetActiveWindow(addAccountType.FullName, new[] { new Point(0, 0), new Point(windowWidth, windowHeight) }));

			yield return Run(TakeScreenshot(MainForm.ActiveForm, screenshotFolder + @"ConfigView.jpg", imageWidth, imageHeight));
		}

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

			// Pending window messages are processed so the form is repainted before its pixels are
			// copied.
			Application.DoEvents();

			// "{0}" is replaced with the first number whose .png file does not exist. If
			// screenshot1.png exists, screenshot2 is used.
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
					// Pixels are copied from the screen at the window's bounds, so anything
					// covering the window is captured as well.
					graphics.CopyFromScreen(window.Bounds.Location, Point.Empty, window.Bounds.Size);
				}

				// ".png" is always appended, so the path is given without an extension.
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
			// Test data is read first, because updateGuiDelay comes from it.
			ReadTestData();

			s.UpdateGUIDelayMillis = updateGuiDelay;
		}

		IEnumerable<RunInfo> TestAddNonWindowsUser(string userName, string password)
		{
			yield return Trace("Adding non-Windows user {0}", userName);

			// An existing user is removed first. A new user is first shown to fail login before
			// being added.
			if (UserExists(userName))
			{
				yield return Run(TestRemoveUser(userName, password));
			}
			else
			{
				yield return Run(TestConnection(FTP, ServerAddress, testSite, "PortFTP", userName, password, false));
			}

			yield return Run(SelectView<UserListView>().TestAddNonWindowsUser(userName, password));

			yield return Run(TestConnection(FTP, ServerAddress, testSite, "PortFTP", userName, password, true));

			yield return Trace("Testing wrong password");

			// A wrong password must be rejected for the newly added user.
			yield return Run(TestConnection(FTP, ServerAddress, testSite, "PortFTP", userName, @"aksldjfklsdf", false));
		}
	}
}
