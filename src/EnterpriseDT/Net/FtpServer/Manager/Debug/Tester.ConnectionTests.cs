/*
 * Drives the server manager through cluster scenarios as RunInfo step sequences: making sure hosts
 * and a site exist, turning the site off and on per server, toggling a user's enabled flag, and
 * checking with real FTP logins that servers accept or refuse connections. Each method is an
 * iterator, and nested sequences are handed on through RunInfo.Run so they run in order.
 * Configuration edits take effect only after ApplyChanges, and the connection checks sleep for
 * syncTime first so secondaries have picked up the change. Unmet expectations raise TestException.
 */
using System;
using System.Collections.Generic;

using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.Ftp;

using SessionState;
using SiteConfigPanels;

namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{
	/// <summary>
	/// Exercises the manager.
	/// </summary>	
	internal partial class Tester
	{
		/// <summary>
		/// Adds any hosts not yet registered, creates the site if it is absent, then turns the site
		/// off on every host and expects FTP logins with the test credentials to fail, then turns
		/// it back on and expects them to succeed.
		/// </summary>
		[Test("Cluster: Disable a site on a secondary")]
		private IEnumerable<RunInfo> TestSiteCreation(string[] hostNames, int adminPort, string adminUserName, 
			string adminPassword, string siteName)
		{
			foreach(string currentHostName in hostNames)
			{
				// Hosts already known to the manager are skipped, so rerunning the test does not
				// add a server twice.
				if (ServerExists(currentHostName))
					continue;

				yield return RunInfo.Run(TestAddSecondaryServer(new string[] { currentHostName }, 
					adminPort, adminUserName, adminPassword));
			}

			if (! SiteExists(siteName))
			{
				yield return RunInfo.Run(AddRemoveSiteTest(siteName));
			}

			yield return RunInfo.Trace("Selecting site " + siteName);

			SiteListView siteListView = SelectView<SiteListView>();
			yield return RunInfo.Run(siteListView.TestSelectSite(siteName));

			// The same view instance is used for both the disabling and enabling passes, after the
			// site has been selected in the list view.
			SiteConfigControl serverEnablementView = SelectView<SiteConfigControl>();

			// Put the servers offline
			//
			foreach(string currentDisableServerName in hostNames)
			{
				ConfigDataSet.ServerRow disableServerRow = GetServerRow(currentDisableServerName);
				// A host that was just added but has no server row stops the run here, before any
				// enablement is changed.
				if (disableServerRow == null)
					throw new NullReferenceException("Server not found: " + currentDisableServerName);

				yield return RunInfo.Run(serverEnablementView.EnumerateRunInfo(disableServerRow.Name, false));
			}

			// The per-server edits are only staged until this apply, so the failure check below
			// must come after it.
			yield return RunInfo.Run(ApplyChanges("Disabling site " + siteName));

			yield return RunInfo.Run(
				TestConnections(FileTransferProtocol.FTP, hostNames, siteName, "PortFTP",
				testUserName, testPassword, false));
			
			// Bring the servers online
			//
			foreach(string currentEnableServerName in hostNames)
			{
				ConfigDataSet.ServerRow enableServerRow = GetServerRow(currentEnableServerName);
				if (enableServerRow == null)
					throw new NullReferenceException("Server not found: " + currentEnableServerName);

				yield return RunInfo.Run(serverEnablementView.EnumerateRunInfo(enableServerRow.Name, true));
			}

			yield return RunInfo.Run(ApplyChanges("Enabling site " + siteName));

			yield return RunInfo.Run(
				TestConnections(FileTransferProtocol.FTP, hostNames, siteName, "PortFTP",
				testUserName, testPassword, true));
		}

		private IEnumerable<RunInfo> TestToggleUserEnabled(string userName, bool enabled)
		{
			yield return RunInfo.Trace("{0} test user",
				enabled ? "Enabling" : "Disabling");

			// Doubling single quotes keeps the name valid inside the DataTable filter expression;
			// for example a'b becomes a''b, giving UserName='a''b'.
			string escapedUserName = userName == null ? null : userName.Replace("'", "''");
			ConfigDataSet.UserRow[] matchedUserRows = 
				(ConfigDataSet.UserRow[])AppState.ServerLink.GetConfig().User.Select("UserName='" + escapedUserName + "'");
			if (matchedUserRows.Length == 0)
				throw new TestException("User not found: {0}", userName);
			// Only the first matching row is changed; other rows with the same name keep their
			// flag.
			matchedUserRows[0].Enabled = enabled;

			yield return RunInfo.Run(ApplyChanges("Changed user-enabled"));
		}

		private IEnumerable<RunInfo> TestConnections(
			FileTransferProtocol protocol,
			String[] hostNames,
			String siteName,
			String portField,
			String userName,
			String password,
			bool shouldConnect)
		{
			// The pause comes once before all hosts are probed, not once per host.
			yield return RunInfo.Run(this.Sleep("Giving change time to propagate to secondaries", syncTime));
			foreach(string currentHostName in hostNames)
			{
				yield return RunInfo.Run(TestConnection(protocol, currentHostName, siteName, portField,
					userName, password, shouldConnect));
			}
		}

		private IEnumerable<RunInfo> TestConnection(
			FileTransferProtocol protocol,
			String hostName,
			int port,
			String userName,
			String password,
			String dir,
			bool shouldConnect)
		{
			// Rejecting a non-positive port here means the later port check always passes.
			if (port <= 0)
				throw new TestException("Port number not set");

			yield return RunInfo.Trace("Connecting with {4} to {0}:{1} as {3} - expecting {2}",
				hostName, port, shouldConnect ? "success" : "failure", userName, protocol.ToString());

			// Perform this part of test on worker thread
			//
			yield return RunInfo.OnWorker();

			// A fresh connection per call keeps no login state between probes.
			SecureFTPConnection connection = new SecureFTPConnection();
			connection.Timeout = 4000;
			Exception connectionError = null;
			// C# allows no yield inside a try that has a catch, so the outcome is stored in
			// connectionError and reported after cleanup.
			try
			{
				connection.Protocol = protocol;
				connection.ServerAddress = hostName;
				if (port > 0)
					connection.ServerPort = port;
				if (userName != null)
					connection.UserName = userName;
				if (password != null)
					connection.Password = password;
				connection.Connect();
				connection.GetFiles(dir);
			}
			catch (Exception e)
			{
				// A TestException is passed through unchanged instead of being counted as an
				// expected connection failure.
				if (e is TestException)
					throw;

				connectionError = e;
			}
			finally
			{
				try
				{
					// Close errors are swallowed so they cannot replace the connect result being
					// tested.
					connection.Close(true);
				}
				catch
				{
				}
			}

			// Success with shouldConnect true, or failure with it false, passes; the other two
			// cases trace and then throw, and the failure case keeps the connection error as the
			// inner exception.
			if (connectionError == null)
			{
				if (shouldConnect)
					yield return RunInfo.Trace("Connection succeeded - OK");
				else
				{
					yield return RunInfo.Trace("Connection succeeded when it should have failed");
					throw new TestException("Connection succeeded when it should have failed");
				}
			}
			else
			{
				if (shouldConnect)
				{
					yield return RunInfo.Trace("Connection failed when it should have succeeded");						
					throw new TestException(connectionError, 
						"Connection failed when it should have succeeded");
				}
				else
					yield return RunInfo.Trace("Connection failed - OK");						
			}

			yield return RunInfo.Finish();
		}

		private IEnumerable<RunInfo> TestConcurrentConnections(
			FileTransferProtocol protocol,
			String hostName,
			String siteName,
			String portField,
			String[] userNames,
			String password,
			int connectionAttemptsPerUser,
			int expectedSuccessesTotal)
		{
			// The whole method runs on the worker, including the site-row lookup.
			yield return RunInfo.OnWorker();

			// The port is read from the site row column named by portField.
			int sitePort = (int)GetSiteRow(siteName)[portField];
			if (sitePort <= 0)
				throw new TestException("Port number not set");

			List<SecureFTPConnection> connections = new List<SecureFTPConnection>();
			Exception lastError = null;
			int successCount = 0;
			try
			{
				// Every connection stays open until the finally block, so the attempts overlap;
				// with 3 attempts per user and 2 names, 6 logins are held at once.
				for (int i=0; i<connectionAttemptsPerUser; i++)
				{
					for (int r=0; r<userNames.Length; r++)
					{
						SecureFTPConnection conn = new SecureFTPConnection();
						connections.Add(conn);					
						try
						{
							conn.Protocol = protocol;
							conn.ServerAddress = hostName;
							if (sitePort > 0)
								conn.ServerPort = sitePort;
							if (userNames[r] != null)
								conn.UserName = userNames[r];
							if (password != null)
								conn.Password = password;
							conn.Connect();
							conn.GetFiles();

							successCount++;
						}
						catch (Exception e)
						{
							// Only the last failure is kept, and it becomes the inner exception if
							// the count is wrong.
							lastError = e;
						}
					}
				}
			}
			finally
			{
				// Each connection is closed even if connecting threw, and a close error does not
				// stop the others from closing.
				foreach (SecureFTPConnection conn in connections)
				{
					try
					{
						conn.Close(true);
					}
					catch
					{
					}
				}
			}

			// The count must match exactly: with 6 attempts and expectedSuccessesTotal 4, both 3
			// and 5 successes fail the test.
			if (successCount != expectedSuccessesTotal)
				throw new TestException(lastError, string.Format(
					"Not the expected number of successful connections - {0} out of {1}", 
					successCount, expectedSuccessesTotal));

			yield return RunInfo.Trace("{0} out of {1} connections succeeded, expected {2} - OK", 
				successCount, connectionAttemptsPerUser * userNames.Length, expectedSuccessesTotal);
		}
	}

	// END CLASS DEFINITION Tester
}
