using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Security;
using System.Diagnostics;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Overview;
using EnterpriseDT.Net.FtpServer.Utility;
using SessionState;
using ServerRow = EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.ServerRow;
using UserRow = EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.UserRow;
using SiteRow = EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.SiteRow;
using NodeRow = EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.NodeRow;

namespace EnterpriseDT.Net.FtpServer.Manager.Debug {
	/// <summary>
	/// Used to debug the <see cref="MainForm"/> by simulating user input.
	/// </summary>
	partial class Tester {

		private Logger log = Logger.GetLogger("MainFormTester");

		MainForm mainForm;

		TestForm testForm = new TestForm();

		string testSite;

		/// <summary>
		/// Replaced by the TestUserName entry of the test-data file when present.
		/// </summary>
		string testUserName = "test";

		string testPassword = "password";

		/// <summary>
		/// Replaced by the SyncTime entry of the test-data file when present.
		/// </summary>
		int syncTime = 5;

		/// <summary>
		/// Keys are either "MethodName.parameterName" or one of the special keys Speed,
		/// TestUserName, TestPassword and SyncTime.
		/// </summary>
		Dictionary<string,string> testData = new Dictionary<string,string>();

		OverviewView overview;

		/// <summary>
		/// Set to 100 when the Speed entry starts with F, and to 1000 otherwise.
		/// </summary>
		int updateGuiDelay = 1000;




		/// <summary>
		/// Creates the main-form's tester with all test sequences.
		/// </summary>
		/// <param name="mainForm">The main-form to be tested.</param>
		public Tester(MainForm mainForm) {

			// Store the main-form:
			this.mainForm = mainForm;

			// The first non-system site is the target of the site tests. This throws if no such
			// site exists.
			testSite = AppState.ServerLink.GetConfig().NonSystemSites[0].Name;

			// Add all the test sequences:
			foreach (MethodInfo method in GetType().GetMethods(
				BindingFlags.Public|BindingFlags.Instance|BindingFlags.NonPublic)
			) {
				// AddTest ignores any method without a TestAttribute, so helper methods picked up
				// here are skipped.
				AddTest(method);
			}

		}


		/// <summary>
		/// Creates and returns the main-form's tester.
		/// </summary>
		/// <param name="mainForm">The main-form to be tested.</param>
		/// <param name="methodName">
		/// The name of the only test-method that should be added.
		/// </param>
		public Tester(MainForm mainForm, string methodName) {

			// Store the main-form:
			this.mainForm = mainForm;

			testSite = AppState.ServerLink.GetConfig().NonSystemSites[0].Name;

			// Add the test sequence:
			MethodInfo[] candidates = GetType().GetMethods(
				BindingFlags.Public|BindingFlags.Instance|BindingFlags.NonPublic);
			MethodInfo method = Array.Find(candidates, m => m.Name == methodName
					&& m.IsDefined(typeof(TestAttribute), false))
				?? Array.Find(candidates, m => m.Name == methodName);
			// A method that exists but has no TestAttribute does not throw here. AddTest returns
			// false, and nothing is added.
			if (method == null) {
				throw new MissingMethodException(methodName);
			}
			AddTest(method);

		}




		/// <summary>
		/// The form that is used to run the tester.
		/// </summary>
		public TestForm TestForm {
			get {
				return testForm;
			}
		}




		/// <summary>
		/// Adds the specified test to the test-form.
		/// </summary>
		bool AddTest(MethodInfo m) {

			// Inherited attributes are not considered, and only the first TestAttribute is used.
			TestAttribute[] testAttributes = (TestAttribute[])
				m.GetCustomAttributes(typeof(TestAttribute), false);
			if (testAttributes == null || testAttributes.Length == 0) {
				return false;
			}

			// Get test info:
			string name = testAttributes[0].Name;
			bool prepareTestUser = testAttributes[0].NeedsTestUser;

			try {
				Sequence seq = new Sequence();
				seq.Trace += LogSelfTest;

				// Every test starts by loading the overview and setting the GUI delay on the GUI
				// thread, before any test step. In the trace format, {1} is the display name and
				// {0} is the method name.
				seq.OnGuiThread(LoadOverview)
				.OnGuiThread(ConfigureGuiDelay)
				.WriteTrace("Running {1} ({0}) --------------------", 
					m.Name, name);

				// Add the test to the sequence:
				seq.Add(RunTest(m, prepareTestUser));

				// RunTest is an iterator, so argument lookup and the call to the
				// test-method happen only when the sequence is enumerated. A missing argument
				// therefore shows up when the test runs, not in the catch below.
				testForm.AddTest(name, seq);
				return true;

			}
			catch (Exception e) {
				// On error the test is not added to the form. The error is shown and logged, and
				// false is returned.
				MsgBox.ShowAndLog(mainForm, e, log);
			}
			return false;
		}





		string ServerAddress {
			get {
				return AppState.ServerLink.Connection.ServerAddress;
			}
		}




		/// <summary>
		/// Shows the tester on top of the application's main-form.
		/// </summary>
		public void Show() {
			// Showing with the main form as owner keeps the tester above it. A second call only
			// brings the tester to the front.
			if (testForm.Visible == false) {
				testForm.Show(mainForm);
			}
			else {
				testForm.BringToFront();
			}
		}







		/// <summary>
		/// Gets the arguments of the specified test-method from the test-data.
		/// </summary>
		object[] GetTestArguments(MethodInfo method) {

			ParameterInfo[] parameters = method.GetParameters();
			object[] outArgs = new object[parameters.Length];

			List<string> missing = new List<string>();

			// Convert each parameter, and validate:
			for (int i=0; i<outArgs.Length; i++) {

				// Arguments are looked up as "MethodName.parameterName", for example
				// "TestAddSite.siteName".
				string key = method.Name + "." + parameters[i].Name;

				// All missing keys are gathered first, so one exception lists every absent
				// argument.
				if (!testData.ContainsKey(key)) {
					missing.Add(key);
					continue;
				}

				string val = testData[key];

				// Array parameters are filled from a comma-separated value, for example
				// "TestAddServer.hostNames=a,b". Every other parameter receives the raw string.
				if (parameters[i].ParameterType.IsArray) {
					outArgs[i] = CommaSeparatedList.FromString(val);
				}
				else {
					outArgs[i] = val;
				}
			}

			// Show error message if some data is missing:
			if (missing.Count > 0) {
				throw new TestException("Arguments missing: " + 
					CommaSeparatedList.ToString(missing, ", "));
			}

			// Return the converted data:
			return outArgs;
		}




		/// <summary>
		/// Reads the test-data file, prompting for it if necessary.
		/// </summary>
		bool ReadTestData() {

			// Clear out the existing data:
			testData.Clear();

			// Get and/or prompt for the name of the file to read from:
			string fileName = Properties.Settings.Default.TestDataFile;
			// The prompt appears only when no file is configured or the configured file is gone.
			// Cancelling returns false and leaves testData empty, because it was cleared above.
			if (String.IsNullOrEmpty(fileName) || !File.Exists(fileName)) {
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Title = "Select the test-data file";
				// The dialog is prefilled with the last configured name, even when that file no
				// longer exists.
				if (!string.IsNullOrEmpty(fileName)) {
					dlg.FileName = fileName;
				}
				dlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
				if (dlg.ShowDialog() != DialogResult.OK) {
					return false;
				}
				fileName = dlg.FileName;
				// The chosen file becomes the default for later runs.
				Properties.Settings.Default.TestDataFile = fileName;
			}

			// Read the test-data from the file:
			string[] lines = File.ReadAllLines(fileName);
			foreach (string origLine in lines) {
				string line = origLine.Trim();
				// Blank lines and lines starting with '#' after trimming are skipped.
				if (line.Length == 0 || line.StartsWith("#")) {
					continue;
				}
				// The split uses the untrimmed line, so keys and values keep any surrounding
				// whitespace. The count of 2 lets a value contain '=': "X.password=a=b" gives the
				// key "X.password" and the value "a=b". A line with no '=' has no pair[1], so
				// reading it throws.
				string[] pair = origLine.Split(new char[]{'='}, 2);

				// If a key appears twice, the later line wins.
				testData[pair[0]] = pair[1];
			}

			// Apply test-data to special settings:
			if (testData.ContainsKey("Speed") && testData["Speed"].Length > 0) {
				// Only the first character matters, in any case. "fast" or "F" gives 100, and
				// anything else gives 1000.
				char speed = testData["Speed"].ToUpper()[0];
				if (speed == 'F') {
					updateGuiDelay = 100;
				}
				else {
					updateGuiDelay = 1000;
				}
			}
			if (testData.ContainsKey("TestUserName")) {
				testUserName = testData["TestUserName"];
			}
			if (testData.ContainsKey("TestPassword")) {
				testPassword = testData["TestPassword"];
			}
			if (testData.ContainsKey("SyncTime")) {
				// If the value does not parse, TryParse sets syncTime to 0 rather than keeping the
				// previous value.
				Int32.TryParse(testData["SyncTime"], out syncTime);
			}

			// Data was read:
			return true;
		}











	

		// ===========================================================================
		// Users:
		// ===========================================================================













		// ===========================================================================
		// Users - Properties:
		// ===========================================================================













		// ===========================================================================
		// Monitoring:
		// ===========================================================================









		// ===========================================================================
		// Folders:
		// ===========================================================================









		// ===========================================================================
		// Sites - Properties:
		// ===========================================================================

		[Test("Site: Enabled/disable protocols")]
		IEnumerable<RunInfo> TestSiteProtocols() {
			return new FullProtocolTest(-2) { owner = this };
		}




		[Test("Site: Anonymous FTP")]
		IEnumerable<RunInfo> TestAnonymousFTP() {
			return new AnonymousFtpTest(-2) { owner = this };
		}




		[Test("Site: Public HTTP")]
		IEnumerable<RunInfo> TestAnonymousHTTP() {
			return new AnonymousHttpTest(-2) { owner = this };
		}




		[Test("Site: Maximum simultaneous connections to site")]
		IEnumerable<RunInfo> TestMaxConnectionsTotal() {
			return new MaxConnectionsTest(-2) { owner = this };
		}




		[Test("Site: Maximum simultaneous connections per user")]
		IEnumerable<RunInfo> TestMaxConnectionsPerUser() {
			return new MaxConnectionsPerUserTest(-2) { owner = this };
		}





























		// ===========================================================================
		// Servers - Server handling:
		// ===========================================================================

















		// ===========================================================================
		// Cluster test methods:
		// ===========================================================================

























		/// <summary>
		/// Changes to the specified view/tab of the overview.
		/// </summary>
		public T SelectView<T>() where T : IView {

			// Select the specified view:
			T ctrl = overview.GetView<T>();
			// Overview tabs are searched first. If the tab exists, the main form is switched to
			// the overview before the tab is activated. The overview field must already be
			// assigned, and every sequence starts with LoadOverview.
			if (ctrl != null) {
				if (!(AppState.MainForm.SelectedView is OverviewView)) {
					// Called for its effect of showing the overview; the returned view is not
					// needed.
					AppState.MainForm.GetView<OverviewView>();
				}
				overview.ActivateView(ctrl);
				return ctrl;
			}

			// A view shown inside one of the main form's views (the list and property views of
			// servers, sites, users and folders): the main form's views are opened in turn until
			// one holds it.
			List<Type> mainViews = MainViewTypes(AppState.MainForm);
			if (!mainViews.Contains(typeof(T))) {
				foreach (Type mainView in mainViews) {
					AppState.MainForm.ShowView(mainView);
					IView shown = AppState.MainForm.SelectedView;
					if (shown == null || shown.GetType() != mainView) {
						continue;
					}
					foreach (T inner in FindViews<T>(shown.Control)) {
						return inner;
					}
				}
				throw new ApplicationException("View not found");
			}

			// Otherwise fall back to a view hosted directly by the main form.
			ctrl = AppState.MainForm.GetView<T>();
			if (ctrl != null) {
				return ctrl;
			}

			throw new ApplicationException("View not found");

		}




		/// <summary>
		/// The views of the main form's pages (each page's Tag names its view under
		/// Manager.View).
		/// </summary>
		static List<Type> MainViewTypes(Control parent) {
			List<Type> types = new List<Type>();
			foreach (Control control in parent.Controls) {
				if (control is DevExpress.XtraTab.XtraTabPage && control.Tag is string) {
					Type type = typeof(MainForm).Assembly.GetType(typeof(MainForm).Namespace + ".View." + control.Tag);
					if (type != null && typeof(IView).IsAssignableFrom(type)) {
						types.Add(type);
					}
				}
				types.AddRange(MainViewTypes(control));
			}
			return types;
		}




		/// <summary>
		/// The views of the given type among the control's descendants.
		/// </summary>
		static IEnumerable<T> FindViews<T>(Control parent) where T : IView {
			foreach (Control control in parent.Controls) {
				if (control is T) {
					yield return (T)(object)control;
				}
				foreach (T inner in FindViews<T>(control)) {
					yield return inner;
				}
			}
		}








		/// <summary>
		/// Checks if a server-node exists with the specified host-name as primary.
		/// </summary>
		/// <param name="hostName">
		/// The host-name of the server to check for.
		/// </param>
		/// <returns>
		/// <c>True</c> if and only if the server exists.
		/// </returns>
		bool ServerExists(string hostName) {
			return (GetServerRow(hostName) != null);
		}




		/// <summary>
		/// Gets the server-node corresponding to the specified primary host-name.
		/// </summary>
		/// <param name="hostName">
		/// The host-name of the primary server of the node to get.
		/// </param>
		/// <returns>
		/// The wanted <see cref="ServerRow"/>, or <c>null</c> if no server with the 
		/// specified host-name is found.
		/// </returns>
		ServerRow GetServerRow(string hostName) {

			// Each row's connection info is parsed from XML to read its address. The comparison is
			// an exact, case-sensitive string match, and the first matching row wins.
			foreach (ServerRow row in AppState.ServerLink.GetConfig().Server) {

				// A server's connection info is stored encrypted, and this machine's own has none.
				if (row.IsConnectionInfoNull())
					continue;
				SecureFTPConnection conn = new SecureFTPConnection();
				conn.ReadXml(new StringReader(PasswordCipher.PasswordCipher.Decrypt(row.ConnectionInfo)));

				if (conn.ServerAddress == hostName) {
					return (row);
				}

			}

			return (null);

		}




		/// <summary>
		/// Escapes a value for use inside a quoted row-filter expression.
		/// </summary>
		static string FilterValue(string value) {
			// Single quotes are doubled as the row-filter syntax requires, so "O'Neil" becomes
			// "O''Neil".
			return (value == null ? null : value.Replace("'", "''"));
		}




		/// <summary>
		/// Checks if a user-node exists with the specified username.
		/// </summary>
		/// <param name="userName">
		/// The username of the user to check for.
		/// </param>
		/// <returns>
		/// <c>True</c> if and only if the user exists.
		/// </returns>
		public bool UserExists(string userName) {
			// Exactly one match is required, so duplicate user names count as not existing.
			return (AppState.ServerLink.GetConfig().User.Select("UserName='" + 
				FilterValue(userName) + "'").Length == 1);
		}




		/// <summary>
		/// Gets the user-node corresponding to the specified <paramref name="userID"/>.
		/// </summary>
		/// <param name="userID">
		/// The <see cref="System.Guid"/> of the user to get.
		/// </param>
		/// <returns>
		/// The wanted <see cref="UserRow"/>.
		/// </returns>
		public UserRow GetUserRow(Guid userID) {
			// A Guid's string form contains no quotes, so no escaping is needed.
			return ((UserRow)AppState.ServerLink.GetConfig().User.Select("UserID='" + 
				userID + "'")[0]);
		}




		/// <summary>
		/// Gets the user-node corresponding to the specified <paramref name="userName"/>.
		/// </summary>
		/// <param name="userName">
		/// The username of the user to get.
		/// </param>
		/// <returns>
		/// The wanted <see cref="UserRow"/>.
		/// </returns>
		public UserRow GetUserRow(string userName) {
			// Indexing [0] throws when no user matches. With several matches, the first is
			// returned.
			return ((UserRow)AppState.ServerLink.GetConfig().User.Select("UserName='" + 
				FilterValue(userName) + "'")[0]);
		}




		/// <summary>
		/// Checks if a site-node exists with the specified name.
		/// </summary>
		/// <param name="siteName">
		/// The name of the site to check for.
		/// </param>
		/// <returns>
		/// <c>True</c> if and only if the site exists.
		/// </returns>
		public bool SiteExists(string siteName) {
			// Exactly one match is required, as with users.
			return (AppState.ServerLink.GetConfig().Site.Select("Name='" + 
				FilterValue(siteName) + "'").Length == 1);
		}




		/// <summary>
		/// Gets the site-node corresponding to the specified <paramref name="siteID"/>.
		/// </summary>
		/// <param name="siteID">
		/// The <see cref="System.Guid"/> of the site to get.
		/// </param>
		/// <returns>
		/// The wanted <see cref="SiteRow"/>.
		/// </returns>
		public SiteRow GetSiteRow(Guid siteID) {
			return ((SiteRow)AppState.ServerLink.GetConfig().Site.Select("SiteID='" + 
				siteID + "'")[0]);
		}




		/// <summary>
		/// Gets the site-node corresponding to the specified <paramref name="siteName"/>.
		/// </summary>
		/// <param name="siteName">
		/// The name of the site to get.
		/// </param>
		/// <returns>
		/// The wanted <see cref="SiteRow"/>.
		/// </returns>
		public SiteRow GetSiteRow(string siteName) {
			// Throws when no site has this name. This is how TestSiteProtocol and the anonymous
			// tests fail on an unknown site.
			return ((SiteRow)AppState.ServerLink.GetConfig().Site.Select("Name='" + 
				FilterValue(siteName) + "'")[0]);
		}




		/// <summary>
		/// Gets the node-row at the specified virtual path.
		/// </summary>
		/// <param name="virtualPath">
		/// The virtual path of the node to get.
		/// </param>
		/// <returns>
		/// The wanted node-row, or <c>null</c> if no node is found.
		/// </returns>
		public NodeRow GetNodeRow(string virtualPath) {

			// Browse to the node, and check for existance:
			ISession session = AppState.ServerLink.Session;
			FileSystemHost.FolderNode folderNode = AppState.ServerLink.GetFileSystem().GetNodeByPath(session,
				virtualPath);
			// A path with no file behind it gives null before any node lookup.
			if (folderNode.GetNodeRow() == null) {
				return (null);
			}

			// Get the node-GUID and node-row:
			Guid nodeID = folderNode.Identifier;
			// FindByNodeID also returns null when no node row has this identifier.
			return (AppState.ServerLink.GetConfig().Node.FindByNodeID(nodeID));

		}








		/// <summary>
		/// Runs the specified test-method and verifies the results.
		/// </summary>
		IEnumerable<RunInfo> TestConnection(FileTransferProtocol protocol, 
		                                    string hostName, string siteName,
		                                    string portField, string userName, 
		                                    string password, bool shouldConnect) {
						
			// Passes a null directory to the full overload.
			return (TestConnection(protocol, hostName, siteName, portField, 
				userName, password, null, shouldConnect));

		}








		/// <summary>
		/// Connects to the specified host.
		/// </summary>
		IEnumerable<RunInfo> TestConnection(FileTransferProtocol protocol, 
		                                    string hostName, string siteName,
		                                    string portField, string userName,
		                                    string password, string dir,
		                                    bool shouldConnect) {

			// Get the port to test against:
			int port = (int)(GetSiteRow(siteName)[portField]);

			// Call:
			return (TestConnection(protocol, hostName, port, userName, password, dir,
				shouldConnect));

		}




		/// <summary>
		/// Connects to the specified host.
		/// </summary>
		IEnumerable<RunInfo> TestConnection(FileTransferProtocol protocol, 
		                                    string hostName, int port,
		                                    string userName, string password,
		                                    bool shouldConnect) {

			// Call:
			return (TestConnection(protocol, hostName, port, userName, password, null,
				shouldConnect));

		}



	}


}
