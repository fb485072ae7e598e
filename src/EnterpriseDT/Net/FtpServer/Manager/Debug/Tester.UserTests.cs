/*
 * These tests drive the manager's views to add, remove, enable and disable users, then check each
 * change by logging in to the test server. Each test is an iterator of RunInfo steps: nested test
 * sequences are wrapped with RunInfo.Run and messages with RunInfo.Trace, and the steps run in the
 * order they are yielded. All of them share the Tester's testSite, ServerAddress and, for the
 * enable tests, testUserName and testPassword. The final boolean passed to TestConnection says
 * whether the login is expected to succeed. Property changes made in a view are followed by
 * ApplyChanges before any connection is tried.
 */
using System.Collections.Generic;
using System.Security.Principal;

using DevExpress.XtraBars;

using EnterpriseDT.Net.Ftp;

using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.View.User;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;

using EnterpriseDT.Net.FtpServer.Utility;

using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{
    internal partial class Tester
    {

        [Test("User: Add a Windows user")]
        public IEnumerable<RunInfo> TestCreateAndRemoveWindowsUser(string userName, string password)
        {
            yield return RunInfo.Trace("Adding Windows user {0}", userName);
            // If the user already exists, the non-Windows test is run first, which removes the
            // user, so the add starts with no such user. Otherwise an FTP login is tried and must
            // fail, which shows the user is not yet known.
            if (UserExists(userName))
                yield return RunInfo.Run(TestCreateAndRemoveNonWindowsUser(userName, password));
            else
                yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.FTP, ServerAddress, this.testSite, "PortFTP", userName, password, false));
            // test adding user
            yield return RunInfo.Run(SelectView<UserListView>().TestAddWindowsUser(userName));
            // test authenticating user
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.FTP, ServerAddress, this.testSite, "PortFTP", userName, password, true));
            // test authenticating user with wrong password
            yield return RunInfo.Trace("Testing wrong password");
            // The login must be rejected when this password is used instead of the real one.
            yield return RunInfo.Run(
                this.TestConnection(FileTransferProtocol.FTP, ServerAddress, this.testSite, "PortFTP", userName, "aksldjfklsdf", false));
        }

        [Test("User: Remove a user")]
        public IEnumerable<RunInfo> TestCreateAndRemoveNonWindowsUser(string userName, string password)
        {
            // A missing user is added first and an existing one must log in, so either branch
            // leaves a user in place for the removal step.
            if (!UserExists(userName))
            {
                yield return RunInfo.Run(TestAddNonWindowsUser(userName, password)); // test adding user
            }
            else
            {
                yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.FTP, ServerAddress, this.testSite, "PortFTP", userName, password, true));
            }
            //test removing user
            yield return RunInfo.Trace("Removing user {0}", userName);
            // After removal, the last step expects an FTP login with the same credentials to fail.
            yield return RunInfo.Run(SelectView<UserListView>().TestRemoveUser(userName));
            // test authenticating user
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.FTP, ServerAddress, this.testSite, "PortFTP", userName, password, false));
        }

        [Test("User: Enable/disable user")]
        public IEnumerable<RunInfo> TestEnableDisableUser()
        {

            // The test site is selected before the site configuration view is taken and its
            // properties are set.
            yield return RunInfo.Run(this.SelectView<SiteListView>().TestSelectSite(testSite));

            

            var sitePropView = this.SelectView<SiteConfigPanels.SiteConfigControl>();
            yield return RunInfo.Run(sitePropView.TestSetProperty("Enabled", true));
            yield return RunInfo.Run(sitePropView.TestSetProperty("FTPEnabled", true));
            yield return RunInfo.Run(sitePropView.TestSetProperty("SFTPEnabled", true));
            yield return RunInfo.Run(sitePropView.TestSetProperty("HTTPEnabled", true));
            // Anonymous HTTP is turned off so that the HTTP checks below depend on the user's own
            // credentials.
            yield return RunInfo.Run(sitePropView.TestSetProperty("AnonymousHTTPEnabled", false));

            // The test user is selected before the user property view is taken, mirroring the site
            // steps above.
            yield return RunInfo.Run(this.SelectView<UserListView>().TestSelectUser(testUserName));
            var userView = this.SelectView<UserPropView>();
            yield return RunInfo.Run(userView.TestSetProperty("FTPEnabled", true));
            yield return RunInfo.Run(userView.TestSetProperty("SFTPEnabled", true));
            yield return RunInfo.Run(userView.TestSetProperty("HTTPEnabled", true));
            yield return RunInfo.Run(userView.TestSetProperty("Enabled", true));

            yield return RunInfo.Run(ApplyChanges("Enable site, protocols, and user"));
            // The home folder path is passed to every connection check in this test.
            var homeFolderPath = GetHomeFolderPath(testUserName, testSite);
            // With the site, all three protocols and the user enabled, FTP, SFTP and HTTP logins
            // are all expected to succeed.
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.FTP, ServerAddress, this.testSite, "PortFTP", testUserName, testPassword, homeFolderPath, true));
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.SFTP, ServerAddress, this.testSite, "PortSFTP", testUserName, testPassword, homeFolderPath, true));
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.HTTP, ServerAddress, this.testSite, "PortHTTP", testUserName, testPassword, homeFolderPath, true));

            // disable user
            yield return RunInfo.Run(userView.TestSetProperty("Enabled", false));
            // The change is applied before the connection checks; the three logins that follow are
            // expected to fail.
            yield return RunInfo.Run(ApplyChanges("Disable user"));
            // ensure that user can no longer sign in
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.FTP, ServerAddress, this.testSite, "PortFTP", testUserName, testPassword, homeFolderPath, false));
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.SFTP, ServerAddress, this.testSite, "PortSFTP", testUserName, testPassword, homeFolderPath, false));
            yield return RunInfo.Run(this.TestConnection(FileTransferProtocol.HTTP, ServerAddress, this.testSite, "PortHTTP", testUserName, testPassword, homeFolderPath, false));
            // reenable the user
            yield return RunInfo.Run(userView.TestSetProperty("Enabled", true));
            // Re-enabling the user restores the state that the other tests using testUserName
            // start from.
            yield return RunInfo.Run(ApplyChanges("Reenable user"));
        }

        [Test("User: Enable/disable protocols")]
        public IEnumerable<RunInfo> TestEnableDisableProtocols()
        {

            yield return RunInfo.Run(this.SelectView<SiteListView>().TestSelectSite(testSite));

            

            var sitePropView = this.SelectView<SiteConfigPanels.SiteConfigControl>();
            // Unlike the user test, this one also turns on explicit and implicit FTPS but does not
            // set the site's Enabled property.
            yield return RunInfo.Run(sitePropView.TestSetProperty("FTPEnabled", true));
            yield return RunInfo.Run(sitePropView.TestSetProperty("FTPSEnabled", true));
            yield return RunInfo.Run(sitePropView.TestSetProperty("FTPSImplicitEnabled", true));
            yield return RunInfo.Run(sitePropView.TestSetProperty("SFTPEnabled", true));
            yield return RunInfo.Run(sitePropView.TestSetProperty("HTTPEnabled", true));
            yield return RunInfo.Run(sitePropView.TestSetProperty("AnonymousHTTPEnabled", false));

            yield return RunInfo.Run(this.SelectView<UserListView>().TestSelectUser(testUserName));
            var userView = this.SelectView<UserPropView>();

            // TestHTTPProtocols is run once with false and then with true as its last argument, on
            // the already-selected test user.
            yield return RunInfo.Run(this.TestHTTPProtocols(userView, testSite, false));
            yield return RunInfo.Run(this.TestHTTPProtocols(userView, testSite, true));
        }


    }
}
