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
using EnterpriseDT.Net.FtpServer.DataStore;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Backend.NT;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Core.NT;
using EnterpriseDT.Net.FtpServer.Configurator;
using EnterpriseDT.Net.FtpServer.Configurator.Utility;
using EnterpriseDT.Net.FtpServer.Configurator.Ctrls;
using EnterpriseDT.Net.FtpServer.Configurator.UI;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using EnterpriseDT.Net.FtpServer.Manager.Activity;
using EnterpriseDT.Net.FtpServer.Manager.Files;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Overview;
using EnterpriseDT.Net.FtpServer.Utility;
using SessionState;
using PathResolution;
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
			MethodInfo method = GetType().GetMethod(methodName, 
				BindingFlags.Public|BindingFlags.Instance|BindingFlags.NonPublic);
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
			TestAttribute[] testModes = (TestAttribute[])
				m.GetCustomAttributes(typeof(TestAttribute), false);
			if (testModes == null || testModes.Length == 0) {
				return false;
			}

			// Get test info:
			string name = testModes[0].Name;
			bool prepareTestUser = testModes[0].NeedsTestUser;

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
				seq.Add(GetTestSequence(m, prepareTestUser));

				// GetTestSequence is an iterator, so argument lookup and the call to the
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




		/// <summary>
		/// Creates the minimum user the other tests expect to be present before
		/// they can run.
		/// </summary>
		/// <param name="userName">
		/// The user name of the test user.
		/// </param>
		/// <param name="password">
		/// The password of the test user.
		/// </param>
		IEnumerable<RunInfo> PrepareTestUser(string userName, string password) {
			// The user is added only when missing, so repeated runs do not try to create a
			// duplicate.
			if (!UserExists(testUserName)) {
				yield return (
					new RunInfo(new NonWindowsUserAddCtrl(userName, password))
				);
			}
		}




		/// <summary>
		/// Builds the steps that run the specified test-method.
		/// </summary>
		IEnumerable<RunInfo> GetTestSequence(MethodInfo method, bool prepareTestUser) {
			
			// Prepare the minimum test user:
			if (prepareTestUser) {
				// The test user is created before the arguments are read, so it exists even if a
				// later argument lookup fails.
				foreach (RunInfo run in PrepareTestUser(testUserName, testPassword)) {
					yield return run;
				}
			}

			// Fetch the arguments to the test-method:
			object[] arguments = GetTestArguments(method);

			// Add the test sequence:
			object result = method.Invoke(this, arguments);

			// Execute test-sequence:
			if (result is RunInfo) {
				// A test-method returns either a single RunInfo or a sequence of them. Any other
				// result adds no steps, but FinishRunInfo is still appended.
				yield return ((RunInfo)result);
			}
			else if (result is IEnumerable<RunInfo>) {
				IEnumerable<RunInfo> complex = (IEnumerable<RunInfo>)result;
				foreach (RunInfo step in complex) {
					yield return ((RunInfo)step);
				}
			}

			// Finish:
			yield return (new FinishRunInfo());
		}



	

		// ===========================================================================
		// Users:
		// ===========================================================================

		[Test("User: Add a non-Windows user")]
		IEnumerable<RunInfo> TestAddNonWindowsUser(string userName, string password) {

			// Make sure the user does not exist:
			if (UserExists(userName)) {
				// SelectView runs while the steps are built, so the users view is selected before
				// this removal step executes.
				yield return (new RunInfo(SelectView<UsersView>().RemoveUsers));
			}

			// Test:
			yield return (new RunInfo(new AddUserCtrl().AddUser));
			yield return (new RunInfo(new NonWindowsUserAddCtrl(userName, password)));
			// The properties dialog that opens for the new user is cancelled, and then the wizard
			// is finished.
			yield return (
				new RunInfo(new FormExpectCtrl(userName +" - User Properties").Cancel)
			);
			yield return (new RunInfo(new FormExpectCtrl("Add User").Finish));
			yield return (new RunInfo(new WaitCtrl().WaitUntilView<UsersView>()));
			yield return (new RunInfo(new ExpectTreeRowCtrl(userName, RowType.User).Match));

		}




		[Test("User: Add a Windows user")]
		IEnumerable<RunInfo> TestAddWindowsUser(string userName, string password) {

			// Make sure the user does not exist:
			if (UserExists(userName)) {
				yield return (new RunInfo(SelectView<UsersView>().RemoveUsers));
			}

			// Test:
			yield return (new RunInfo(new AddUserCtrl().AddUser));
			yield return (new RunInfo(new WindowsUserAddCtrl(userName, password)));
			yield return (
				new RunInfo(new FormExpectCtrl(userName + " - User Properties").Cancel)
			);
			yield return (new RunInfo(new FormExpectCtrl("Add User").Finish));
			yield return (new RunInfo(new WaitCtrl().WaitUntilView<UsersView>()));
			yield return (new RunInfo(new ExpectTreeRowCtrl(userName, RowType.User).Match));

		}




		[Test("User: Remove a user")]
		IEnumerable<RunInfo> TestRemoveUser(string userName, string password) {
			AddUserCtrl add = new AddUserCtrl();
			add.Data.UserName = userName;
			add.Data.Password = password;
			yield return (new RunInfo(add.AddUser));
			OverviewView ov = SelectView<OverviewView>();
			yield return new RunInfo(() => ov.GotoRow(RowType.User, userName));
			yield return new RunInfo(ov.RemoveUser);
			yield return new RunInfo(() => ov.AssertNotExists(RowType.User, userName));
		}




		// ===========================================================================
		// Users - Properties:
		// ===========================================================================

		[Test("User: Enable/disable user")]
		IEnumerable<RunInfo> TestUserEnabled() {

			AddUserCtrl add = new AddUserCtrl();
			add.Data.UserName = testUserName;
			add.Data.Password = testPassword;
			yield return (new RunInfo(add.AddUser));

			OverviewView ov = SelectView<OverviewView>();
			yield return new RunInfo(() => ov.GotoRow(RowType.User, testUserName));

			TxtUserPropertiesCtrl props = new TxtUserPropertiesCtrl();
			// Each check asserts the current value, toggles it and asserts the change. It then
			// re-selects the row to confirm the change stuck, and toggles back so the user is left
			// as found.
			yield return new RunInfo(() => props.AssertEnabled(true));
			yield return new RunInfo(() => props.ToggleEnabled());
			yield return new RunInfo(() => props.AssertEnabled(false));
			yield return new RunInfo(() => ov.GotoRow(RowType.User, testUserName));
			yield return new RunInfo(() => props.AssertEnabled(false));
			yield return new RunInfo(() => props.ToggleEnabled());
			yield return new RunInfo(() => props.AssertEnabled(true));
			yield return new RunInfo(() => ov.GotoRow(RowType.User, testUserName));
			yield return new RunInfo(() => props.AssertEnabled(true));

		}




		[Test("User: Enable/disable protocols")]
		IEnumerable<RunInfo> TestUserProtocols() {

			AddUserCtrl add = new AddUserCtrl();
			add.Data.UserName = testUserName;
			add.Data.Password = testPassword;
			yield return (new RunInfo(add.AddUser));

			OverviewView ov = SelectView<OverviewView>();
			yield return new RunInfo(() => ov.GotoRow(RowType.User, testUserName));

			TxtUserPropertiesCtrl props = new TxtUserPropertiesCtrl();
			yield return new RunInfo(() => props.AssertFTPEnabled(true));
			yield return new RunInfo(() => props.ToggleFTPEnabled());
			yield return new RunInfo(() => props.AssertFTPEnabled(false));
			yield return new RunInfo(() => ov.GotoRow(RowType.User, testUserName));
			yield return new RunInfo(() => props.AssertFTPEnabled(false));
			yield return new RunInfo(() => props.ToggleFTPEnabled());
			yield return new RunInfo(() => props.AssertFTPEnabled(true));
			yield return new RunInfo(() => ov.GotoRow(RowType.User, testUserName));
			yield return new RunInfo(() => props.AssertFTPEnabled(true));

			yield return new RunInfo(() => props.AssertSFTPEnabled(true));
			yield return new RunInfo(() => props.ToggleSFTPEnabled());
			yield return new RunInfo(() => props.AssertSFTPEnabled(false));
			yield return new RunInfo(() => ov.GotoRow(RowType.User, testUserName));
			yield return new RunInfo(() => props.AssertSFTPEnabled(false));
			yield return new RunInfo(() => props.ToggleSFTPEnabled());
			yield return new RunInfo(() => props.AssertSFTPEnabled(true));
			yield return new RunInfo(() => ov.GotoRow(RowType.User, testUserName));
			yield return new RunInfo(() => props.AssertSFTPEnabled(true));

		}




		[Test("User: IP filters")]
		IEnumerable<RunInfo> TestUserIPFilters() {

			AddUserCtrl add = new AddUserCtrl();
			add.Data.UserName = testUserName;
			add.Data.Password = testPassword;
			yield return (new RunInfo(add.AddUser));

			OverviewView ov = SelectView<OverviewView>();
			yield return new RunInfo(() => ov.GotoRow(RowType.User, testUserName));

			TxtUserPropertiesCtrl props = new TxtUserPropertiesCtrl();
			yield return new RunInfo(() => props.AssertUserIPFilters(AccessRules.DENY,
			                                                      new string[]{},
			                                                      AccessRules.DENY,
			                                                      new string[]{}));
			yield return new RunInfo(() => props.SetUserIPFilters(AccessRules.DENY,
			                                                      new string[]{},
			                                                      AccessRules.DENY,
			                                                      new string[]{"192.168.20.123",
			                                                                   "255.255.255.255",
			                                                                   "127.0.0.1"}));
			yield return new RunInfo(() => props.AssertUserIPFilters(AccessRules.DENY,
			                                                         new string[]{},
			                                                         AccessRules.DENY,
			                                                         new string[]{"127.0.0.1",
			                                                                   "192.168.20.123",
			                                                                   "255.255.255.255"}));
			// The filters are cleared again so the user ends in the state the test started from.
			yield return new RunInfo(() => props.SetUserIPFilters(AccessRules.DENY,
			                                                      new string[]{},
			                                                      AccessRules.DENY,
			                                                      new string[]{}));
			yield return new RunInfo(() => props.AssertUserIPFilters(AccessRules.DENY,
			                                                         new string[]{},
			                                                         AccessRules.DENY,
			                                                         new string[]{}));

		}




		// ===========================================================================
		// Monitoring:
		// ===========================================================================

		[Test("Monitoring: Auditing")]
		IEnumerable<RunInfo> TestAuditing() {

			// The first call expects auditing on and turns it off. The second expects it off and
			// turns it on, so the net setting is unchanged.
			yield return new RunInfo(() => TestAuditing(false));
			yield return new RunInfo(() => TestAuditing(true));

		}




		IEnumerable<RunInfo> TestAuditing(bool enabled) {

			yield return new RunInfo(() => SelectView<MonitoringView>());
			MonitoringCtrl ctrl = new MonitoringCtrl();
			// With enabled false this asserts that auditing is currently on, the opposite of the
			// state it toggles to.
			yield return new RunInfo(() => ctrl.AssertAuditingEnabled(!enabled));
			yield return new RunInfo(() => ctrl.ToggleAuditingEnabled());
			yield return new RunInfo(() => ctrl.AssertAuditingEnabled(enabled));

		}




		// ===========================================================================
		// Folders:
		// ===========================================================================

		[Test("Folders: Add a Windows folder")]
		IEnumerable<RunInfo> TestAddWindowsFolder(string windowsPath) {

			// Test:
			yield return (new RunInfo(new AddFolderCtrl().AddFolder));
			// The path is split on backslashes, dropping empty parts, so "C:\Data\In" becomes
			// "C:", "Data", "In". A trailing or doubled backslash adds no empty entry.
			yield return (new RunInfo(new WindowsFolderAddCtrl(windowsPath).Browse));
			yield return (
				new RunInfo(new BrowseForFolderCtrl(windowsPath
						.Split(new char[]{'\\'}, StringSplitOptions.RemoveEmptyEntries)
					).Select
				)
			);
			yield return (new RunInfo(new FormExpectCtrl("New Windows Folder").Finish));
			yield return (new RunInfo(new WaitCtrl().WaitUntilView<FoldersView>()));
			yield return (new RunInfo(new ExpectTreeRowCtrl(windowsPath, 
				RowType.WindowsFolder).Match)
			);

		}




		[Test("Folders: Remove a folder")]
		IEnumerable<RunInfo> TestRemoveFolder(string windowsPath) {

			// Test:
			SelectView<FoldersView>();
			yield return (new RunInfo(new ExpectTreeRowCtrl(windowsPath, 
				RowType.WindowsFolder).GotoRow)
			);
			yield return (new RunInfo(new OverviewFrameCtrl().Remove));
			yield return (new RunInfo(new ExpectTreeRowCtrl(windowsPath, 
				RowType.WindowsFolder).ExpectNotFound));

		}




		// ===========================================================================
		// Sites - Properties:
		// ===========================================================================

		[Test("Site: Enabled/disable protocols")]
		IEnumerable<RunInfo> TestSiteProtocols() {

			OverviewView ov = SelectView<OverviewView>();
			yield return new RunInfo(() => ov.GotoRow(RowType.Site, testSite));

			SitePropertiesCtrl props = new SitePropertiesCtrl();
			// The same toggle pattern as for users: the site's protocols are assumed enabled at
			// the start and are restored at the end.
			yield return new RunInfo(() => props.AssertFTPEnabled(true));
			yield return new RunInfo(() => props.ToggleFTPEnabled());
			yield return new RunInfo(() => props.AssertFTPEnabled(false));
			yield return new RunInfo(() => ov.GotoRow(RowType.Site, testSite));
			yield return new RunInfo(() => props.AssertFTPEnabled(false));
			yield return new RunInfo(() => props.ToggleFTPEnabled());
			yield return new RunInfo(() => props.AssertFTPEnabled(true));
			yield return new RunInfo(() => ov.GotoRow(RowType.Site, testSite));
			yield return new RunInfo(() => props.AssertFTPEnabled(true));

			yield return new RunInfo(() => props.AssertSFTPEnabled(true));
			yield return new RunInfo(() => props.ToggleSFTPEnabled());
			yield return new RunInfo(() => props.AssertSFTPEnabled(false));
			yield return new RunInfo(() => ov.GotoRow(RowType.Site, testSite));
			yield return new RunInfo(() => props.AssertSFTPEnabled(false));
			yield return new RunInfo(() => props.ToggleSFTPEnabled());
			yield return new RunInfo(() => props.AssertSFTPEnabled(true));
			yield return new RunInfo(() => ov.GotoRow(RowType.Site, testSite));
			yield return new RunInfo(() => props.AssertSFTPEnabled(true));

		}




		[Test("Site: Anonymous FTP")]
		IEnumerable<RunInfo> TestAnonymousFTP(string siteName) {

			// Enable public FTP (since our data is no confidential we want to make
			// our testing as public as possible):
			SiteRow site = GetSiteRow(testSite);
			// This sets the flag directly on the configuration row, not through the GUI.
			site.AnonymousFTP = true;
			OverviewView ov = SelectView<OverviewView>();
			yield return new RunInfo(() => ov.GotoRow(RowType.Site, testSite));
			TxtSitePropertiesCtrl props = new TxtSitePropertiesCtrl();
			yield return new RunInfo(() => props.SetFileListFormat(ListFileFormat.Unix));
			// These lambdas read the port columns when the step runs, not when the sequence is
			// built.
			yield return new RunInfo(() => props.AssertFTPEnabled(!site.IsFTPPortNull()));
			yield return new RunInfo(() => props.AssertSFTPEnabled(!site.IsSFTPPortNull()));
			yield return new RunInfo(() => props.AssertFileListFormat(ListFileFormat.Unix)
			);

			// Do the test:
			yield return new RunInfo(() => TestConnection(
				FileTransferProtocol.FTP,
				ServerAddress,
				testSite,
				"FTPPort",
				null,
				null,
				true)
			);

		}




		[Test("Site: Public HTTP")]
		IEnumerable<RunInfo> TestAnonymousHTTP() {

			// Enable public HTTP (since our data is no confidential we want to make
			// our testing as public as possible):
			OverviewView ov = null;

			// ov is assigned inside a step and used by the later lambdas, so these steps must run
			// in this order.
			yield return new RunInfo(() => ov = SelectView<OverviewView>());
			yield return new RunInfo(() => ov.GotoRow(RowType.Site, testSite));
			HtmlSitePropertiesCtrl props = new HtmlSitePropertiesCtrl();
			yield return new RunInfo(() => props.DetailsVisible(true));
			yield return new RunInfo(() => props.SetPublicEnabled(true));
			yield return new RunInfo(() => props.AssertPublicEnabled(true));

			// Do the test:
			yield return new RunInfo(() => TestConnections(
				FileTransferProtocol.HTTP,
				new string[]{},
				testSite,
				"IndexPort",
				null, // --> will prompt
				null, // --> will prompt
				true)
			);

		}




		[Test("Site: Maximum simultaneous connections to site")]
		IEnumerable<RunInfo> TestMaxConnectionsTotal() {

			OverviewView ov = null;

			yield return new RunInfo(() => ov = SelectView<OverviewView>());
			yield return new RunInfo(() => ov.GotoRow(RowType.Site, testSite));
			SitePropertiesCtrl props = new SitePropertiesCtrl();
			// With a limit of 2 and three connections below, only the connection past the limit is
			// expected to fail.
			yield return new RunInfo(() => props.SetMaxConnectionsTotal(2));
			yield return new RunInfo(() => props.AssertMaxConnectionsTotal(2));

			// Do the test:
			yield return new RunInfo(() => TestConnections(
				FileTransferProtocol.FTP,
				new string[]{ ServerAddress, ServerAddress, ServerAddress },
				testSite,
				"FTPPort",
				null, // --> will prompt
				null, // --> will prompt
				false /* <-- after max only */)
			);
		}




		[Test("Site: Maximum simultaneous connections per user")]
		IEnumerable<RunInfo> TestMaxConnectionsPerUser() {

			OverviewView ov = null;

			yield return new RunInfo(() => ov = SelectView<OverviewView>());
			yield return new RunInfo(() => ov.GotoRow(RowType.Site, testSite));
			SitePropertiesCtrl props = new SitePropertiesCtrl();
			yield return new RunInfo(() => props.SetMaxConnectionsPerUser(2));
			yield return new RunInfo(() => props.AssertMaxConnectionsPerUser(2));

			// Do the test:
			yield return new RunInfo(() => TestConnections(
				FileTransferProtocol.FTP,
				new string[]{ ServerAddress, ServerAddress, ServerAddress },
				testSite,
				"FTPPort",
				null, // --> will prompt
				null, // --> will prompt
				false /* <-- after max only */)
			);
		}




		[Test("Site: IP filters")]
		IEnumerable<RunInfo> TestSiteIPFilters(string serverHostName) {

			OverviewView ov = null;

			yield return new RunInfo(() => ov = SelectView<OverviewView>());
			yield return new RunInfo(() => ov.GotoRow(RowType.Site, testSite));
			SitePropertiesCtrl props = new SitePropertiesCtrl();
			yield return new RunInfo(() => props.AssertSiteIPFilters(AccessRules.DENY,
			                                                      new string[]{},
			                                                      AccessRules.DENY,
			                                                      new string[]{}));
			yield return new RunInfo(() => props.SetSiteIPFilters(AccessRules.DENY,
			                                                      new string[]{},
			                                                      AccessRules.DENY,
			                                                      new string[]{serverHostName}));
			yield return new RunInfo(() => props.AssertSiteIPFilters(AccessRules.DENY,
			                                                         new string[]{},
			                                                         AccessRules.DENY,
			                                                         new string[]{serverHostName}));

			// Do the test:
			yield return new RunInfo(() => TestConnections(
				FileTransferProtocol.FTP,
				new string[]{ ServerAddress, ServerAddress, ServerAddress },
				testSite,
				"FTPPort",
				null, // --> will prompt
				null, // --> will prompt
				false /* <-- after max only */)
			);

			yield return new RunInfo(() => props.SetSiteIPFilters(AccessRules.DENY,
			                                                      new string[]{},
			                                                      AccessRules.DENY,
			                                                      new string[]{}));
			yield return new RunInfo(() => props.AssertSiteIPFilters(AccessRules.DENY,
			                                                         new string[]{},
			                                                         AccessRules.DENY,
			                                                         new string[]{}));

		}













		IEnumerable<RunInfo> TestSiteProtocol(string siteName, 
			FileTransferProtocol protocol, string enabledField, string portField, 
			string userName, string password, string dir, bool enable) {

			// Must be enabled already:
			SiteRow site = GetSiteRow(siteName);
			// This throws before any step is yielded, on the first enumeration of the sequence.
			// The protocol must already be enabled on the site.
			if (!site.GetEnabled((int)protocol)) {
				throw new ApplicationException(
                   protocol + " is not enabled:  site=" + site.Name + ", node="
							+ site.GetPrimaryNode(0).Name
				);
			}

			SelectView<OverviewView>();

			// Disable the protocol first:
			yield return (new RunInfo(new ExpectTreeRowCtrl((string)site["Name"], 
				RowType.Site).GotoRow)
			);
			yield return (new RunInfo(new PropertiesOverviewViewCtrl().ToggleProtocol,
				(int)protocol)
			);
			yield return (new RunInfo(new ExpectTreeRowCtrl((string)site["Name"],
				RowType.Site).GotoRow)
			);
			yield return (new RunInfo(
				new ExpectContentsCtrl(ContentLabel.StatePlaceholder).TextMatches,
				PropertiesOverviewViewCtrl.Disabled)
			);

			// If the test requires, re-enable using the configured value:
			if (enable) {

				// Enable the protocol:
				yield return (new RunInfo(new ExpectTreeRowCtrl((string)site["Name"],
					RowType.Site).GotoRow)
				);
				yield return (new RunInfo(new PropertiesOverviewViewCtrl().ToggleProtocol,
					(int)protocol)
				);
				yield return (new RunInfo(new ExpectTreeRowCtrl((string)site["Name"], 
					RowType.Site).GotoRow)
				);
				yield return (new RunInfo(
					new ExpectContentsCtrl(ContentLabel.StatePlaceholder).TextMatches,
					PropertiesOverviewViewCtrl.Disabled)
				);

			}

			// Test towards each primary server:
			foreach (DataRow nodeRow in site.GetNodeRows(NodeListType.Primary)) {

				// Set up what to send to the test-method:
				object[] args = new object[]{
					protocol,
					testSite,
					((NodeRow)nodeRow).ConnectionInfo,
					testUserName,
					testPassword,
				};

				// First (or when re-enabling) test to the local node using the global 
				// configuration:
				if (System.Guid.Empty.Equals(nodeRow["ServerID"])) {
					// A node whose ServerID is Guid.Empty is taken to be the local node. When
					// enable is true, the short-circuit skips the connection attempt here.
					if (!(enable || TestConnection(args))) {
						yield return (
							new RunInfo(
								delegate { throw new TestException("Failed to connect to " + 
									args[0] + ":\n\nHost: " + args[2] + 
									", siteName: " + args[1] + ", userName: " + args[3], args); },
								args)
						);
					}
				}

				// When enabling, also test all "funneling" (meaning a connection may
				// arrive through any primary using the local site-configuration) and
				// "portforwarding" (meaning a request may connect directly to a primary
				// using the remote site-configuration):
				else if (enable) {
					if (!TestConnection(args)) {
						yield return (
							new RunInfo(
								delegate { throw new TestException("Failed to connect to " + 
									args[0] + ":\n\nHost: " + args[2] + 
									", siteName: " + args[1] + ", userName: " + args[3], args); },
								args)
						);
					}
				}
			}

			// Then, if we are enabling the protocol, perform the following tests for each
			// secondary server:
			if (enable) {
				foreach (DataRow nodeRow in site.GetNodeRows(NodeListType.Secondary)) {

					// Set up what to send to the test-method:
					object[] args = new object[]{
						protocol,
						siteName,
						((NodeRow)nodeRow).ConnectionInfo,
						testUserName,
						testPassword,
					};

					// Test to the the secondary node using the configured node-settings:
					if (!TestConnection(args)) {

						// A failed connection becomes a step that throws, so it is reported in
						// order with the other steps.
						yield return (
							new RunInfo(
								delegate { throw new TestException("Failed to connect to " + 
									args[0] + ":\n\nHost: " + args[2] + 
									", siteName: " + args[1] + ", userName: " + args[3], args); },
								args)
						);
					}
				}
			}

		}




		[Test("Site: Add a site")]
		IEnumerable<RunInfo> TestAddSite(string siteName) {

			// Make sure no site with the name exists yet:
			if (SiteExists(siteName)) {
				yield return (new RunInfo(SelectView<SitesView>().RemoveSites));
			}

			// Test:
			yield return (new RunInfo(new AddSiteCtrl().AddSite));
			yield return (
				new RunInfo(new FormExpectCtrl("Add Site (Site Name)").Next)
			);
			yield return (
				new RunInfo(new PropertyGridSiteCtrl(siteName).SetSiteName)
			);
			yield return (
				new RunInfo(new FormExpectCtrl("Add Site (Site Name)").Next)
			);
			yield return (new RunInfo(new FormExpectCtrl("Add Site").Finish));
			yield return (new RunInfo(new WaitCtrl().WaitUntilView<SitesView>()));
			yield return (new RunInfo(new ExpectTreeRowCtrl(siteName, 
				RowType.Site).Match)
			);

		}




		[Test("Site: Remove a site")]
		IEnumerable<RunInfo> TestRemoveSite(string siteName) {

			// Make sure a site with the name exists already:
			if (!SiteExists(siteName)) {
				yield return (new RunInfo(TestAddSite(siteName)));
			}

			// Test:
			SelectView<SitesView>();
			yield return (new RunInfo(new ExpectTreeRowCtrl(siteName,
				RowType.Site).GotoRow)
			);
			yield return (new RunInfo(new OverviewFrameCtrl().Remove));
			yield return (
				new RunInfo(new ExpectTreeRowCtrl(siteName, RowType.Site).ExpectNotFound)
			);

		}




		// ===========================================================================
		// Servers - Server handling:
		// ===========================================================================

		[Test("Server: Add a server")]
		IEnumerable<RunInfo> TestAddServer(string[] hostNames, string adminUserName, 
		                                   string adminPassword) {

			// Make sure the specified server is not already added to the server
			// (remove it if so):
			foreach (string host in hostNames) {
				yield return (new RunInfo(SelectView<ServersView>().RemoveServers));
			}

			// Test:
			yield return (new RunInfo(new AddServerCtrl().AddServer));
			yield return (
				new RunInfo(new FormExpectCtrl("Add Server (Administrative User)").Next)
			);
			yield return (
				new RunInfo(
					new PropertyGridServerCtrl(
						hostNames, adminUserName, adminPassword).SetServerConnection
				)
			);
			yield return (
				new RunInfo(new FormExpectCtrl("Add Server (Administrative User)").Next)
			);
			yield return (new RunInfo(new FormExpectCtrl("Add Server").Finish));
			yield return (new RunInfo(new WaitCtrl().WaitUntilView<ServersView>()));
			foreach (string host in hostNames) {
				// Only the host part of "host:port" is matched against the tree, so "backup:2121"
				// is looked up as "backup".
				yield return (new RunInfo(new ExpectTreeRowCtrl(
					host.Split(new char[]{':'})[0], RowType.Server).Match)
				);
			}

		}




		IEnumerable<RunInfo> AddServer(string hostName, string adminUserName, 
		                               string adminPassword) {

			// Wraps a single host name for the array overload.
			return AddServer(new string[]{hostName}, adminUserName, adminPassword);

		}




		IEnumerable<RunInfo> AddServer(string[] hostNames, string adminUserName, 
		                               string adminPassword) {

			// Test case:
			yield return new RunInfo(SelectView<MainForm>);
			yield return new RunInfo(SelectView<ServersView>);
			yield return new RunInfo(new AddServerCtrl().AddServer);
			yield return new RunInfo(new AddServerCtrl().Next); // ConnectionInfo
			yield return new RunInfo(new ServerAddCtrl(hostNames, adminUserName, adminPassword).Input);
			yield return new RunInfo(new AddServerCtrl().Next); // Administrative session
			yield return new RunInfo(new AddServerCtrl().Finish); // Finish setup

			// Only the first host is checked for in the servers view.
			yield return new RunInfo(() => SelectView<ServersView>().AssertServerExists(hostNames[0]));

		}




		[Test("Server: Remove secondary servers")]
		IEnumerable<RunInfo> TestRemoveSecondaryServers(string[] hostNames, 
		                                                string adminUserName, 
		                                                string adminPassword) {

			yield return new RunInfo(SelectView<ServersView>().RemoveServers);

		}




		// ===========================================================================
		// Cluster test methods:
		// ===========================================================================

		[Test("Cluster: Stress test")]
		IEnumerable<RunInfo> TestStress(string[] hostNames, string adminUserName, 
		                                string adminPassword, string userName, 
		                                string password, string siteName,
		                                int iterations) {

			// Add each secondary to the cluster, and remove them again and again, over
			// and over:
			hostNames = new string[]{hostNames[0]};
			// Only the first host name is kept above, so each iteration adds and removes that
			// single server. Zero iterations yield no steps.
			for (int i=0; i<iterations; i++) {

				// Add the primary to the cluster:
				yield return new RunInfo(TestAddSite(siteName));
				yield return new RunInfo(TestAddNonWindowsUser(userName, password));
				foreach (RunInfo ri in AddServer(hostNames, adminUserName, adminPassword)) {
					yield return ri;
				}

				// Check that we can connect:
				yield return new RunInfo(() => TestConnections(FileTransferProtocol.FTP, new string[]{
					hostNames[0]
				}, siteName, "FTPPort", userName, password, true));

				// Remove the primary from the cluster:
				yield return new RunInfo(TestRemoveSecondaryServers(hostNames, adminUserName, adminPassword));
				// After the server is removed, the same connection is expected to fail.
				yield return new RunInfo(() => TestConnections(FileTransferProtocol.FTP, new string[]{
					hostNames[0]
				}, siteName, "FTPPort", userName, password, false));

			}

		}




		[Test("Cluster: Add a user to a cluster")]
		IEnumerable<RunInfo> TestAddUserToCluster(string[] hostNames, 
		                                          string adminUserName, 
		                                          string adminPassword, 
		                                          string userName, string password) {

			// SelectView runs while the steps are built, not as a step of its own.
			ServersView ov = SelectView<ServersView>();


			// Add the user to the local server:
			yield return new RunInfo(ServersView.StartOverview);
			yield return new RunInfo(() => ov.GotoClusterRow());
			yield return new RunInfo(() => ov.AssertNotExists(RowType.User, userName));
			yield return new RunInfo(ov.AddUser); // Enters the Add-User wizard
			yield return new RunInfo(() => ov.FillInUserInfoAndFinish(userName, password));

			// Check that the user is in all secondary servers:
			foreach (string hostName in hostNames) {

				// Go to the secondary overview:
				OverviewView remote = null;
				// The cast yields null when the secondary view is not an OverviewView. Throwing
				// here stops the next step from using a null remote.
				yield return new RunInfo(() => {
					remote = ov.GotoSecondary(
						hostName, adminUserName, adminPassword
					) as OverviewView;
					if (null == remote) {
						throw new TestException("Could not start overview for " + hostName);
					}
				});

				// Make sure the user exists on the secondary:
				yield return new RunInfo(() => remote.AssertExists(RowType.User, userName));

			}

		}




		[Test("Cluster: Remove a user from a cluster")]
		IEnumerable<RunInfo> TestRemoveUserFromCluster(string[] hostNames, 
		                                               string adminUserName, 
		                                               string adminPassword,
		                                               string userName, string password) {

			ServersView sv = null;
			OverviewView ov = null;


			// Start the overview:
			yield return new RunInfo(ServersView.StartOverview);

			// Enter the Server file-manager:
			yield return new RunInfo(() => sv = SelectView<ServersView>());
			yield return new RunInfo(
				() => sv.AssertExists(RowType.Cluster, "Cluster Server(s)")
			);
			yield return new RunInfo(() => sv.GotoClusterRow());

			// Create a user, and check that it is propagated to the secondaries:
			yield return new RunInfo(() => ov = (OverviewView)sv.GotoNonCreation(RowType.User));
			yield return new RunInfo(() => ov.AddUser());
			yield return new RunInfo(() => ov.FillInUserInfoAndFinish(userName, userName));
			foreach (string hostName in hostNames) {
				yield return new RunInfo(
					() => sv.AssertExists(RowType.Server, hostName)
				);
				yield return new RunInfo(
					() => sv.GotoNonCreation(RowType.Server, hostName)
				);
				yield return new RunInfo(
					() => ov = SelectView<OverviewView>()
				);
				yield return new RunInfo(
					() => ov.AssertExists(RowType.User, userName)
				);
			}

			// Remove the user, and make sure it is removed from all secondaries:
			yield return new RunInfo(() => sv.GotoNonCreation(RowType.User, userName));
			yield return new RunInfo(() => ov = SelectView<OverviewView>());
			yield return new RunInfo(() => ov.RemoveUser());
			foreach (string hostName in hostNames) {
				yield return new RunInfo(
					() => sv.AssertExists(RowType.Server, hostName)
				);
				yield return new RunInfo(
					() => ov = (OverviewView)sv.GotoNonCreation(RowType.Server, hostName)
				);
				yield return new RunInfo(
					() => ov.AssertNotExists(RowType.User, userName)
				);
			}

		}




		[Test("Cluster: Add a site to a cluster")]
		IEnumerable<RunInfo> TestAddSiteToCluster(string[] hostNames, 
		                                          string adminUserName, 
		                                          string adminPassword,
		                                          string siteName) {

			ServersView sv = null;
			OverviewView ov = null;
			SitePropertiesCtrl sp = null;


			// Start the overview:
			yield return new RunInfo(ServersView.StartOverview);

			// Enter the Server file-manager:
			yield return new RunInfo(() => sv = SelectView<ServersView>());
			yield return new RunInfo(
				() => sv.AssertExists(RowType.Cluster, "Cluster Server(s)")
			);
			yield return new RunInfo(() => sv.GotoClusterRow());

			// Create a user, and check that it is propagated to the secondaries:
			yield return new RunInfo(() => ov = SelectView<OverviewView>());
			yield return new RunInfo(() => ov.AddUser());
			yield return new RunInfo(() => ov.FillInUserInfoAndFinish(testUserName, testPassword));

			// Create a site, and check that it is propagated to the secondaries:
			yield return new RunInfo(() => ov = SelectView<OverviewView>());
			yield return new RunInfo(() => ov.AddNonSystemSite());
			yield return new RunInfo(() => ov.FillInSiteInfo(siteName, Authentication.UserList, testUserName));

			// Check that propagated site has the same values as on primary:
			foreach (string hostName in hostNames) {
				yield return new RunInfo(
					() => sv.AssertExists(RowType.Server, hostName)
				);
				yield return new RunInfo(
					() => sv.GotoNonCreation(RowType.Server, hostName)
				);
				yield return new RunInfo(
					() => ov = SelectView<OverviewView>()
				);
				yield return new RunInfo(
					() => ov.AssertExists(RowType.Site, siteName)
				);
				// Since C# 5, the foreach variable is fresh on each pass, so every lambda below
				// captures its own pi rather than the last one.
				foreach (ProtocolInfo pi in Protocols.Get()) {
					yield return new RunInfo(
						() => sv.GotoRow(RowType.Site, siteName)
					);
					yield return new RunInfo(
						() => sp = SelectView<PropertiesView>() as SitePropertiesCtrl
					);
					yield return new RunInfo(
						() => sp.AssertEnabled(pi.protocol, sp.ProtocolChecked(pi.protocol))
					);
				}
			}

		}




		[Test("Cluster: Disable a site on a secondary")]
		IEnumerable<RunInfo> TestDisableSiteOnSecondary(string[] hostNames, 
		                                                string adminUserName, 
		                                                string adminPassword,
		                                                string siteName) {

			ServersView sv = null;
			OverviewView ov = null;
			SitePropertiesCtrl sp = null;


			// Start the overview:
			yield return new RunInfo(ServersView.StartOverview);

			// Enter the Server file-manager:
			yield return new RunInfo(() => sv = SelectView<ServersView>());
			yield return new RunInfo(
				() => sv.AssertExists(RowType.Cluster, "Cluster Server(s)")
			);
			yield return new RunInfo(() => sv.GotoClusterRow());

			// Create a site, and check that it is propagated to the secondaries:
			yield return new RunInfo(() => ov = SelectView<OverviewView>());
			yield return new RunInfo(() => ov.AddUser());
			yield return new RunInfo(() => ov.FillInUserInfoAndFinish(testUserName, testPassword));
			yield return new RunInfo(() => ov = SelectView<OverviewView>());
			yield return new RunInfo(() => ov.AddNonSystemSite());
			yield return new RunInfo(() => ov.FillInSiteInfo(siteName, Authentication.UserList, testUserName));

			foreach (ProtocolInfo pi in Protocols.Get()) {

				// Check that site enabled state is the same everywhere:
				yield return new RunInfo(
					() => sv.GotoRow(RowType.Site, siteName)
				);
				// The view is fetched in its own step so that sp is set before the assertion below
				// reads it.
				yield return new FinishRunInfo(
					() => sp = SelectView<PropertiesView>() as SitePropertiesCtrl
				);
				// This line runs when the iterator resumes, not as a step of its own. It only sees
				// the sp assigned by the step above if each yielded step has run before the next
				// one is pulled.
				bool prot = sp.ProtocolChecked(pi.protocol);
				yield return new RunInfo(
					() => sp.AssertEnabled(pi.protocol, prot)
				);

				// Toggle on the primary, check that toggled off everywhere:
				yield return new RunInfo(
					() => sv.GotoRow(RowType.Site, siteName)
				);
				yield return new FinishRunInfo(
					delegate { ((SitePropertiesCtrl)SelectView<PropertiesView>()).ToggleEnabled(pi.protocol); }
				);
				yield return new RunInfo(
					() => sv.GotoRow(RowType.Site, siteName)
				);
				yield return new FinishRunInfo(
					() => sp = SelectView<PropertiesView>() as SitePropertiesCtrl
				);
				yield return new RunInfo(
					() => sp.AssertEnabled(pi.protocol, !prot)
				);

			}

			// Now switch to secondary and re-enable:
			yield return new RunInfo(() => ov = (OverviewView)sv.GotoNonCreation(RowType.Server, hostNames[0]));
			// The secondary's view replaces ov, so the toggles below act on the secondary's copy
			// of the site.
			yield return new RunInfo(() => ov = SelectView<OverviewView>());
			yield return new RunInfo(() => ov.AssertExists(RowType.Site, siteName));
			yield return new RunInfo(() => ov.AssertExists(RowType.User, testUserName));
			foreach (ProtocolInfo pi in Protocols.Get()) {
				yield return new RunInfo(
					() => ov.GotoNonCreation(RowType.Site, siteName)
				);
				yield return new FinishRunInfo(
					delegate { ((SitePropertiesCtrl)SelectView<PropertiesView>()).ToggleEnabled(pi.protocol); }
				);
			}

			// Expect the site to be renabled:
			yield return new RunInfo(() => sv.AssertNotExists(RowType.Server, hostNames[0] + " (unavailable)"));
			// Every protocol is expected enabled again on the primary after being re-enabled on
			// the secondary.
			foreach (ProtocolInfo pi in Protocols.Get()) {
				yield return new RunInfo(
					() => sv.GotoRow(RowType.Site, siteName)
				);
				yield return new FinishRunInfo(
					() => sp = SelectView<PropertiesView>() as SitePropertiesCtrl
				);
				yield return new RunInfo(
					() => sp.AssertEnabled(pi.protocol, true)
				);
			}

		}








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

			// Otherwise fall back to a view hosted directly by the main form.
			ctrl = AppState.MainForm.GetView<T>();
			if (ctrl != null) {
				return ctrl;
			}

			throw new ApplicationException("View not found");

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

				SecureFTPConnection conn = new SecureFTPConnection();
				conn.ReadXml(new StringReader(row.ConnectionInfo));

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
			ISession serializer = AppState.ServerLink.Session;
			FileSystemHost.FolderNode nodeFile = AppState.ServerLink.GetFileSystem().GetNodeByPath(serializer,
				virtualPath);
			// A path with no file behind it gives null before any node lookup.
			if (nodeFile.GetNodeRow() == null) {
				return (null);
			}

			// Get the node-GUID and node-row:
			Guid nodeID = nodeFile.Identifier;
			// FindByNodeID also returns null when no node row has this identifier.
			return (AppState.ServerLink.GetConfig().Node.FindByNodeID(nodeID));

		}




		/// <summary>
		/// Enables or disables a user.
		/// </summary>
		/// <param name="userName">
		/// The name of the user to enable or disable.
		/// </param>
		/// <param name="enabled">
		/// <c>True</c> if and only if the user should be enabled.
		/// </param>
		IEnumerable<RunInfo> SetUserEnabled(string userName, bool enabled) {

			// Change to the users view and select the specified user:
			yield return (new RunInfo(SelectView<UsersView>));
			yield return (
				new RunInfo(() => overview.GotoRow(RowType.User, userName))
			);

			// Disable/enable user and check that error message is correct and that 
			// nothing else is changed:
			yield return (
				new RunInfo(new PropertiesOverviewViewCtrl().EnableUser, enabled)
			);
			// This select also runs when the iterator resumes, outside any step. It checks the
			// state left by the EnableUser step only if that step has run first. The filter
			// expects -1 for an enabled user and 0 for a disabled one.
			DataRow[] shouldFind = AppState.ServerLink.GetConfig().User.Select("Username='" + 
				FilterValue(userName) + "' AND Enabled=" + (enabled ? "-1" : "0"));
			// The failure is yielded as a step that throws, so it is reported at this point in the
			// sequence rather than while the steps are being built.
			if (shouldFind.Length != 1) {
				yield return (
					new RunInfo(delegate { throw new TestException(
						"User '" + userName + "' not in correct state."); }
					)
				);
			}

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
		/// Connects to each of the specified hosts.
		/// </summary>
		IEnumerable<RunInfo> TestConnections(FileTransferProtocol protocol, 
		                                     string[] hostNames, string siteName,
		                                     string portField, string userName, 
		                                     string password, bool shouldConnect) {

			foreach (string hostName in hostNames) {
				// Each lambda captures its own hostName. An empty hostNames array yields no steps
				// at all, so the call in TestAnonymousHTTP connects to nothing.
				yield return (new RunInfo(() => TestConnection(protocol, 
					hostName, siteName, portField, userName, 
					password, shouldConnect)));
			}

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
