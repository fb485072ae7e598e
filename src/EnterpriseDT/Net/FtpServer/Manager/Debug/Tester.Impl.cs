/*
 * Scripted manager tests for user IP filters, auditing, and adding or removing mapped Windows
 * folders. Each test is an iterator of RunInfo steps: Run nests another step sequence, and Trace
 * emits a message. Most tests change settings through a view obtained with SelectView, commit them
 * with ApplyChanges, then call TestConnection with an expected success flag. The tests share the
 * testSite, testUserName, testPassword and ServerAddress members. TestAddWindowsFolder and
 * TestRemoveFolder call each other to reach the opposite starting state first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Net.FtpServer.Manager.View.FileSystem;
using EnterpriseDT.Net.FtpServer.Manager.View.Trigger;
using EnterpriseDT.Net.FtpServer.Manager.View.User;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Util;
using SiteConfigPanels;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.Debug {

	internal partial class Tester 
	{
        /// <summary>
        /// The site is set to deny every address, then the user's own allowed list is varied. Only
        /// an entry equal to ServerAddress lets the user connect despite the site-wide deny, so the
        /// test assumes the client connects from that same address. The final steps restore the
        /// site to allow-all so later tests can connect.
        /// </summary>
        [Test("User: IP filters")]
        private IEnumerable<RunInfo> TestAllowedIPs(){
			UserPropView userPropView;
			SiteConfigControl siteConfigControl;
			string homePath = GetHomeFolderPath(testUserName, testSite);

            yield return RunInfo.Run(SelectView<SiteListView>().TestSelectSite(testSite));
            siteConfigControl = SelectView<SiteConfigControl>();
            // ListRunInfo produces a step sequence of its own, so it is passed to Run like the
            // other nested steps.
            yield return RunInfo.Run(siteConfigControl.ListRunInfo(IPFilterAction.Deny));
            yield return RunInfo.Run(ApplyChanges("Denied all IP addresses"));
            // The false flag means the connection must fail while every address is denied.
            yield return RunInfo.Run(TestConnection( FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homePath, false));
            yield return RunInfo.Run(SelectView<UserListView>().TestSelectUser(testUserName));
            userPropView = SelectView<UserPropView>();
            // Any address other than the client's own leaves the user blocked, so this connection
            // is still expected to fail.
            yield return RunInfo.Run(userPropView.TestSetProperty("editAllowedIPs", "254.254.254.254"));
            yield return RunInfo.Run(ApplyChanges("Set allowed IP address to 254.254.254.254 for " + testUserName + " - should fail to connect"));
            yield return RunInfo.Run(TestConnection( FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homePath, false));
            yield return RunInfo.Run(userPropView.TestSetProperty("editAllowedIPs", ServerAddress));
            yield return RunInfo.Run(ApplyChanges("Set allowed IP address to " + ServerAddress + " for " + testUserName + " - should connect"));
            yield return RunInfo.Run(TestConnection( FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homePath, true));
            // An empty allowed list gives the user no override, so the site-wide deny applies
            // again.
            yield return RunInfo.Run(userPropView.TestSetProperty("editAllowedIPs", ""));
            yield return RunInfo.Run(ApplyChanges("Clearing allowed IP addresses for " + testUserName + " - should fail to connect"));
            yield return RunInfo.Run(TestConnection( FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homePath, false));
            SelectView<SiteConfigControl>();
            // This reuses the control fetched earlier to switch the site back to allow-all.
            yield return RunInfo.Run(siteConfigControl.ListRunInfo(IPFilterAction.Allow));
            yield return RunInfo.Run(ApplyChanges("Allowed all IP addresses"));
            yield return RunInfo.Run(TestConnection( FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homePath, true));
            yield break;
        }

        [Test("Monitoring: Auditing")]
        private IEnumerable<RunInfo> TestAuditToggle()
        {
            yield return RunInfo.Trace("Test auditing enabled");
            yield return RunInfo.Run(TestAuditing(true));
            yield return RunInfo.Trace("Test auditing disabled");
            yield return RunInfo.Run(TestAuditing(false));
        }

        /// <summary>
        /// Audit settings are changed in the view between OnGui and OnWorker, and the network
        /// checks run after OnWorker. connection1 logs in as the test user on port 21 to cause an
        /// upload. connection2 copies the admin link's settings to read the audit log before and
        /// after that upload.
        /// </summary>
        private IEnumerable<RunInfo> TestAuditing(bool enabled)
        {
            yield return RunInfo.Trace("Turning auditing " + (enabled ? "on" : "off"));
            yield return RunInfo.OnGui();
            TriggerView triggerView = SelectView<TriggerView>();
            AuditTriggerView auditTriggerView = triggerView.GetView<AuditTriggerView>();
            yield return RunInfo.Run(auditTriggerView.RunAuditChanges(enabled));
            yield return RunInfo.OnWorker();

            SecureFTPConnection connection1 = new SecureFTPConnection();
            connection1.Protocol = FileTransferProtocol.FTP;
            connection1.ServerAddress = this.ServerAddress;
            connection1.ServerPort = 21;
            connection1.UserName = this.testUserName;
            connection1.Password = this.testPassword;

            SecureFTPConnection connection2 = new SecureFTPConnection();
            // connection2 takes its server, credentials and protocol from the existing admin
            // connection, then gets its own 4000 ms timeout.
            connection2.CopyProperties(AppState.ServerLink.Connection);
            connection2.Timeout = 4000;
            try
            {
                connection2.Connect();

                yield return RunInfo.Trace("Getting audit file before uploading a file");
                // The log is read in full and decoded as UTF-8. Its length becomes the offset for
                // finding new text.
                string contentsBefore = Encoding.UTF8.GetString(connection2.DownloadByteArray("/Admin/log/Audit/Audit.log"));

                yield return RunInfo.Trace("Uploading an empty file");
                connection1.Connect();
                // A zero-length upload is enough to produce an audit entry that names the file.
                connection1.UploadByteArray(new byte[0], "auditTestFile.txt");

                yield return RunInfo.Trace("Getting audit file after uploading a file");
                string contentsAfter = Encoding.UTF8.GetString(connection2.DownloadByteArray("/Admin/log/Audit/Audit.log"));
                // This assumes the log was only appended to. For example, 120 characters before
                // and 185 after leaves the last 65 as changes. If the log became shorter,
                // Substring throws.
                string changes = contentsAfter.Substring(contentsBefore.Length);

                if (enabled)
                {
                    // With auditing on, whitespace-only growth counts as unchanged. The new text
                    // must also mention the uploaded file's name.
                    if (changes.Trim().Length == 0)
                        throw new TestException("Audit-log unchanged.");
                    else
                        yield return RunInfo.Trace(changes);
                    if (!changes.Contains("auditTestFile.txt"))
                        throw new TestException("Changes to audit-log don't contain string '{0}'.", new object[] { "auditTestFile.txt" });
                }
                else
                {
                    // With auditing off, any non-whitespace growth fails the test.
                    if (changes.Trim().Length > 0)
                        throw new TestException("Audit-log changed.");
                }
            }
            finally
            {
                // Each close is wrapped separately. A failing close then cannot skip the other
                // close or hide an exception raised by the test.
                try
                {
                    connection2.Close(true);
                }
                catch { }
                try
                {
                    connection1.Close(true);
                }
                catch { }
            }
            yield return RunInfo.Finish();
            yield break;
        }

        [Test("Folders: Add a Windows folder")]
        private IEnumerable<RunInfo> TestAddWindowsFolder(string windowsPath){
			
			// The last path segment becomes the folder name, so C:\data\Photos maps to Photos
			// under the user's home folder.
			string folderName = Path.GetFileName(windowsPath);
			string homePath = this.GetHomeFolderPath(testUserName, testSite);
			string targetPath = PathUtil.Combine(homePath, folderName);
			// A non-null row from GetNodeRow means the folder is already mapped in the manager's
			// tree.
			bool isExists = (this.GetNodeRow(targetPath) != null);

            // if the folder already exists in that virtual directory, remove it
            if (isExists)
            {
                // The folder is removed first, so the test always observes the folder going from
                // absent to present.
                yield return RunInfo.Trace("Folder {0} already exists - removing", targetPath);
                yield return RunInfo.Run(this.TestRemoveFolder(windowsPath));
            }

            // Before the folder is added, a connection that targets folderName is expected to
            // fail.
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.FTP, this.ServerAddress, testSite, "PortFTP", this.testUserName, this.testPassword, folderName, false));

			// add windows folder
            yield return RunInfo.Run(this.SelectVirtualFolder(homePath));
            yield return RunInfo.Trace("Adding folder {0}", targetPath);
            // The home folder selected above becomes the parent of the new mapping, and
            // updateGuiDelay sets the pause given to the GUI.
            yield return RunInfo.Run(this.SelectView<NodeTreeView>().TestAddWindowsFolder(folderName, windowsPath, updateGuiDelay));
            yield return RunInfo.Run(ApplyChanges("Added folder " + folderName));
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.FTP, this.ServerAddress, testSite, "PortFTP", this.testUserName, this.testPassword, folderName, true));
            yield break;
        }

        [Test("Folders: Remove a folder")]
        private IEnumerable<RunInfo> TestRemoveFolder(string windowsPath){

			string folderName = Path.GetFileName(windowsPath);
			string homePath = this.GetHomeFolderPath(testUserName, testSite);
			string targetPath = PathUtil.Combine(homePath, folderName);
			// When the iterator starts, this checks whether the folder exists. A missing folder is
			// added first, so the removal always has something to act on.
			bool isExists = (this.GetNodeRow(targetPath) != null);

            // if the folder doesn't exist in that virtual directory, add it
            if (!isExists)
            {
                yield return RunInfo.Trace("Folder {0} doesn't exist - adding", targetPath);
                yield return RunInfo.Run(this.TestAddWindowsFolder(windowsPath));
            }

            // The folder must be reachable before removal, which confirms the add step worked.
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.FTP, this.ServerAddress, testSite, "PortFTP", this.testUserName, this.testPassword, folderName, true));

            // remove windows folder under home
            yield return RunInfo.Run(this.SelectVirtualFolder(targetPath));
            yield return RunInfo.Trace("Removing folder {0}", targetPath);
            yield return RunInfo.Run(this.SelectView<NodeTreeView>().TestRemoveSelectedFolder());
            yield return RunInfo.Run(ApplyChanges("Removed folder " + targetPath));
            // After removal, the same connection must fail.
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.FTP, this.ServerAddress, testSite, "PortFTP", this.testUserName, this.testPassword, folderName, false));
            yield break;
        }

	}
}
