/*
 * Cluster test scenarios for the manager's test harness, each written as an iterator that yields
 * RunInfo steps: trace messages, or nested scenarios to run in turn. Most scenarios first add
 * whatever the cluster lacks, such as secondary servers, a user or a site, so each can run alone.
 * They then call TestConnections over FTP against every host with a boolean flag. These checks use
 * the shared testUserName, testPassword and testSite fields. The stress test repeats the user and
 * site scenarios in a loop, so each pass starts from the state the previous pass left behind.
 */
using System.Collections.Generic;
using EnterpriseDT.Util;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Manager.View.Server;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{
    partial class Tester
    {
        /// <summary>
        /// Adds the hosts through the server list view. It then runs FTP connections twice: once
        /// with the shared test user disabled and false as the flag, then with the user re-enabled
        /// and true as the flag. The test user is left enabled.
        /// </summary>
        public IEnumerable<RunInfo> TestAddSecondaryServer(string[] hostNames, int adminPort, string adminUserName, string adminPassword)
        {
            yield return RunInfo.Trace("Adding server(s) {0}", CommaSeparatedList.ToString(hostNames));
            yield return RunInfo.Run(SelectView<ServerListView>().TestAddServer(hostNames, adminPort, adminUserName, adminPassword));
            yield return RunInfo.Run(TestToggleUserEnabled(testUserName, false));
            yield return RunInfo.Run(TestConnections(FileTransferProtocol.FTP, hostNames, testSite, "PortFTP", testUserName, testPassword, false));
            yield return RunInfo.Run(TestToggleUserEnabled(testUserName, true));
            yield return RunInfo.Run(TestConnections(FileTransferProtocol.FTP, hostNames, testSite, "PortFTP", testUserName, testPassword, true));
        }

        [Test("Server: Remove secondary servers")]
        public IEnumerable<RunInfo> TestRemoveSecondaryServer(string[] hostNames, int adminPort, string adminUserName, string adminPassword)
        {
            yield return RunInfo.Trace("Removing secondary servers", new object[0]);

            // Adds secondaries only when the configuration lists exactly one server. With a count
            // of 1, every host in hostNames is added; with a count of zero or two or more, this
            // step is skipped.
            if (AppState.ServerLink.GetConfig().Server.Count == 1)
            {
                yield return RunInfo.Run(TestAddSecondaryServer(hostNames, adminPort, adminUserName, adminPassword));
            }

            // Re-enables the test user before the connection run, since an earlier scenario may
            // have left it disabled.
            yield return RunInfo.Run(TestToggleUserEnabled(testUserName, true));
            yield return RunInfo.Run(TestConnections(FileTransferProtocol.FTP, hostNames, testSite, "PortFTP", testUserName, testPassword, true));

            // After the secondaries are removed, the user is disabled and connections still run
            // with true. The test user stays disabled when this scenario ends.
            yield return RunInfo.Run(SelectView<ServerListView>().TestRemoveSecondaryServers());
            yield return RunInfo.Run(TestToggleUserEnabled(testUserName, false));
            yield return RunInfo.Run(TestConnections(FileTransferProtocol.FTP, hostNames, testSite, "PortFTP", testUserName, testPassword, true));
        }

        [Test("Cluster: Stress test")]
        public IEnumerable<RunInfo> TestConsistency(
            string[] hostNames, 
            int adminPort, 
            string adminUserName, 
            string adminPassword, 
            string userName,
            string password,
            string siteName,
            int iterations)
        {
            yield return RunInfo.Trace("Running test {0} times", iterations);

            // With zero or negative iterations, only the opening trace is yielded. Each pass
            // yields a trace before each of its four sub-scenarios.
            for (int i = 0; i < iterations; i++)
            {
                yield return RunInfo.Trace("{0}: TestAddUserToCluster", i);
                yield return RunInfo.Run(TestAddNonWindowsUser(hostNames, adminPort, adminUserName, adminPassword, userName, password));

                yield return RunInfo.Trace("{0}: TestRemoveUserFromCluster", i);
                yield return RunInfo.Run(TestUserConsistency(hostNames, adminPort, adminUserName, adminPassword, userName, password));
                
                yield return RunInfo.Trace("{0}: TestAddSiteToCluster", i);
                yield return RunInfo.Run(TestSiteConsistency(hostNames, adminPort, adminUserName, adminPassword, siteName));

                yield return RunInfo.Trace("{0}: TestDisableSiteOnSecondary", i);
                yield return RunInfo.Run(TestSiteCreation(hostNames, adminPort, adminUserName, adminPassword, siteName));
            }
        }

        [Test("Cluster: Add a user to a cluster")]
        public IEnumerable<RunInfo> TestAddNonWindowsUser(string[] hostNames, int adminPort, string adminUserName, string adminPassword, string userName, string password)
        {
            // Hosts are checked one at a time so only missing servers are added. Each addition
            // runs the full add scenario for that host, including both connection runs.
            foreach (var hostName in hostNames)
            {
                if (!ServerExists(hostName))
                {
                    yield return RunInfo.Run(TestAddSecondaryServer(new string[] { hostName }, adminPort, adminUserName, adminPassword));
                }
            }

            // Runs the two-argument overload with the given credentials. The connection check that
            // follows uses the shared test user, not userName.
            yield return RunInfo.Run(TestAddNonWindowsUser(userName, password));
            yield return RunInfo.Run(TestConnections(FileTransferProtocol.FTP, hostNames, testSite, "PortFTP", testUserName, testPassword, true));
        }

        [Test("Cluster: Remove a user from a cluster")]
        public IEnumerable<RunInfo> TestUserConsistency(string[] hostNames, int adminPort, string adminUserName, string adminPassword, string userName, string password)
        {
            // Makes sure the user exists before the create-and-remove scenario runs, by running
            // the cluster add scenario above.
            if (!UserExists(userName))
            {
                yield return RunInfo.Run(TestAddNonWindowsUser(hostNames, adminPort, adminUserName, adminPassword, userName, password));
            }

            yield return RunInfo.Run(TestCreateAndRemoveNonWindowsUser(userName, password));
            // Connects as the given user with false as the flag, after the create-and-remove step.
            yield return RunInfo.Run(TestConnections(FileTransferProtocol.FTP, hostNames, testSite, "PortFTP", userName, password, false));
        }

        [Test("Cluster: Add a site to a cluster")]
        public IEnumerable<RunInfo> TestSiteConsistency(string[] hostNames, int adminPort, string adminUserName, string adminPassword, string siteName)
        {
            foreach (var hostName in hostNames)
            {
                if (!ServerExists(hostName))
                {
                    yield return RunInfo.Run(TestAddSecondaryServer(new string[] { hostName }, adminPort, adminUserName, adminPassword));
                }
            }

            // The site is added through AddRemoveSiteTest only when it is missing. The connections
            // then target siteName instead of the shared testSite.
            if (!SiteExists(siteName))
            {
                yield return RunInfo.Run(AddRemoveSiteTest(siteName));
            }

            yield return RunInfo.Run(TestConnections(FileTransferProtocol.FTP, hostNames, siteName, "PortFTP", testUserName, testPassword, true));
        }
    }
}
