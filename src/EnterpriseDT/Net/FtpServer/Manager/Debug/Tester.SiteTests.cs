/*
 * These tests drive the server manager's views as step sequences: each yields RunInfo steps that
 * select a view, change site or server settings, apply the changes, then check whether an FTP
 * connection gets through. The IP filter test swings between deny-all and single allow rules and
 * expects a connection only under the allow rules that match the server's address. The add and
 * remove site tests call each other to reach the state they need first. The server test removes
 * the extra servers before adding one.
 */
using System;
using System.Collections.Generic;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Net.FtpServer.Utility;
using SessionState;
using SiteConfigPanels;
              
namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{
   internal partial class Tester
    {
            [Test("Site: IP filters")]
            internal IEnumerable<RunInfo> IPFilteringTest(string serverHostName)
      {
          // Computed once and passed to every connection check below.
          string homeFolderPath = GetHomeFolderPath(testUserName, testSite);
			yield return RunInfo.Run(this.SelectView<SiteListView>().TestSelectSite(testSite));

          SiteConfigControl ipListView;

          ipListView = SelectView<SiteConfigControl>();
          // A Deny entry with no address blocks every client, so the connection check that follows
          // passes false as its expected outcome.
          yield return RunInfo.Run(ipListView.ListRunInfo(IPFilterAction.Deny));

          yield return RunInfo.Run(ApplyChanges("Denied all IP addresses"));

          yield return RunInfo.Run(TestConnection(FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homeFolderPath, false));
          yield return RunInfo.Run(ipListView.ListRunInfo(IPFilterAction.Allow, ServerAddress, true));

          yield return RunInfo.Run(ApplyChanges("Allowed only " + ServerAddress));
          yield return RunInfo.Run(TestConnection(FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homeFolderPath, true));

          // Blocks everything again, so the range rule that follows is seen to reopen access from
          // a blocked state.
          yield return RunInfo.Run(ipListView.ListRunInfo(IPFilterAction.Deny));

          yield return RunInfo.Run(ApplyChanges("Denied all IP addresses"));

          yield return RunInfo.Run(TestConnection(FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homeFolderPath, false));
          yield return RunInfo.Run(ipListView.ListRunInfo(IPFilterAction.Allow, GetAddressRange(ServerAddress), true));

          yield return RunInfo.Run(ApplyChanges("Allowed only " + GetAddressRange(ServerAddress)));

          yield return RunInfo.Run(TestConnection(FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homeFolderPath, true));

          yield return RunInfo.Run(ipListView.ListRunInfo(IPFilterAction.Allow, ServerAddress.Split('.')[0], true));

          yield return RunInfo.Run(ApplyChanges("Allowed only " + ServerAddress.Split('.')[0]));

          yield return RunInfo.Run(TestConnection(FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homeFolderPath, true));

          // A rule naming an address other than the server's must leave the connection refused.
          yield return RunInfo.Run(ipListView.ListRunInfo(IPFilterAction.Allow, GetWrongAddress(ServerAddress), true));

          yield return RunInfo.Run(ApplyChanges("Allowed only " + GetWrongAddress(ServerAddress)));

          yield return RunInfo.Run(TestConnection(FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homeFolderPath, false));

          // A host-name rule has to be resolved through DNS before it can match, hence the pause
          // after applying it.
          yield return RunInfo.Run(ipListView.ListRunInfo(IPFilterAction.Allow, serverHostName, true));

          yield return RunInfo.Run(ApplyChanges("Allowed " + serverHostName + " - wait 2 seconds for DNS resolution"));
          yield return RunInfo.Sleep(2000); // Give the dns change a few sec to update
          yield return RunInfo.Run(TestConnection(FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homeFolderPath, true));

          // Ends with every address allowed, so the site is left open for whatever runs next.
          yield return RunInfo.Run(ipListView.ListRunInfo(IPFilterAction.AllowAlways));

          yield return RunInfo.Run(ApplyChanges("Allowed all"));

          yield return RunInfo.Run(TestConnection(FileTransferProtocol.FTP, ServerAddress, testSite, "PortFTP", testUserName, testPassword, homeFolderPath, true));
      }

		/// <summary>
		/// Sets the named boolean field, applies it, then expects a connection on the port read
		/// from portField to succeed exactly when the field was set to true.
		/// </summary>
		internal IEnumerable<RunInfo> EnableFieldsTest(string siteName, FileTransferProtocol protocol, string enabledField, string portField, string userName, string password, string dir, bool enable)
		{
			yield return RunInfo.Run(SelectView<SiteConfigControl>().TestSetProperty(enabledField, (object) enable));
			yield return RunInfo.Run(ApplyChanges("Change enable field"));
			yield return RunInfo.Run(TestConnection(protocol, ServerAddress, siteName, portField, userName, password, dir, enable));
		}

		[Test("Site: Add a site")]
		internal IEnumerable<RunInfo> AddRemoveSiteTest(string siteName)
		{
			SiteListView siteListView;

			// Removing an existing site first makes the add start from a clean state.
			// RemoveSiteTest only calls back here when the site is missing, so the two cannot keep
			// calling each other.
			if (SiteExists(siteName))
			{
				yield return RunInfo.Run(RemoveSiteTest(siteName));
			}

			yield return RunInfo.Trace("Adding site {0}", siteName);
			siteListView = SelectView<SiteListView>();
			yield return RunInfo.Run(siteListView.TestAddSite());
			yield return RunInfo.Trace("Setting site-name to {0}", siteName);
			// The new row is renamed before the change is applied, so the site is saved under
			// siteName.
			siteListView.AddedSiteRow.Name = siteName;
			yield return RunInfo.Run(ApplyChanges("Change site name"));
			yield return RunInfo.Run(TestConnection(FileTransferProtocol.FTP, ServerAddress, siteName, "PortFTP", testUserName, testPassword, true));
		}

		[Test("Site: Remove a site")]
		internal IEnumerable<RunInfo> RemoveSiteTest(string siteName)
		{
			int port;

			if (!SiteExists(siteName))
			{
				yield return RunInfo.Run(AddRemoveSiteTest(siteName));
			}

			yield return RunInfo.Trace("Removing site {0}", siteName);
			// The port is read before removal because the row is gone afterwards. The check that
			// follows expects a connection to that port to fail.
			port = GetSiteRow(siteName).PortFTP;
			yield return RunInfo.Run(SelectView<SiteListView>().TestRemoveSite(siteName));
			yield return RunInfo.Run(TestConnection(FileTransferProtocol.FTP, ServerAddress, port, testUserName, testPassword, false));
		}

        [Test("Server: Add a server")]
        internal IEnumerable<RunInfo> AddSecondaryServer(string[] hostNames, int adminPort, string adminUserName, string adminPassword)
        {
            // More than one configured server means a secondary is already present, so it is
            // removed before the add.
            if (AppState.ServerLink.GetConfig().Server.Count > 1)
            {
                yield return RunInfo.Run(TestRemoveSecondaryServer(hostNames, adminPort, adminUserName, adminPassword));
            }

            yield return RunInfo.Run(TestAddSecondaryServer(hostNames, adminPort, adminUserName, adminPassword));
        }
	}
}
