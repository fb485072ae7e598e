using System;
using System.Collections.Generic;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.View;
using System.Threading;
using EnterpriseDT.Net.FtpServer.Manager.View.FileSystem;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using System.Windows.Forms;
using SessionState;
using SiteConfigPanels;

namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{
	partial class Tester
	{
		// Methods
		// =======

		/// <summary>
		/// Tests the navigate Virtual Folders.
		/// </summary>
		/// <param name="nodeRow">Node row.</param>
		/// <returns></returns>
		IEnumerable<RunInfo> TestNavigateVirtualFolders(ConfigDataSet.NodeRow nodeRow)
		{
			// in a for loop, navigate from the firstFolder to the last folder in the tree, accessing each one with pauses.
			NodeTreeView ntv = this.SelectView<NodeTreeView>();
			List<Guid> nodesInPath = GetNodesInPath(nodeRow);

			// selct each node, and then pause
			foreach (Guid nodeGuid in nodesInPath)
			{
				// The GUI gets a chance to refresh before each folder is selected, so each step of
				// the path is visible.
				yield return RunInfo.UpdateGUI();
				ntv.SelectFolder(nodeGuid, true);
			}

			yield return RunInfo.Finish();
		}

		IEnumerable<RunInfo> SelectVirtualFolder(string virtualPath)
		{
			this.SelectView<NodeTreeView>();
			yield return RunInfo.Trace("Selecting folder {0}", virtualPath);

			// first, we need to locate the folder that we just selected	

			ConfigDataSet.NodeRow nodeRow = this.GetNodeRow(virtualPath);
			// The actual selection is delegated to SelectFolder for the row found from the virtual
			// path.
			yield return RunInfo.Run(this.TestNavigateVirtualFolders(nodeRow));
		}

		/// <summary>
		/// Applies the changes.
		/// </summary>
		/// <returns></returns>
		public static IEnumerable<RunInfo> ApplyChanges(string reasonForSave)
		{
			yield return RunInfo.Trace("Applying changes: {0}", reasonForSave);
			// The save completes asynchronously; the callback sets this event and the step
			// sequence blocks on it, so nothing runs until the save has finished, whether or not
			// it failed.
			AutoResetEvent signal = new AutoResetEvent(false);

			AppState.MainForm.BeginSaveConfig(
				delegate(Exception ex) // on completion
				{
					signal.Set();
				}
			);
			yield return RunInfo.WaitFor(signal);
		}

		/// <summary>
		/// Wait.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="seconds">The seconds.</param>
		/// <returns></returns>
		IEnumerable<RunInfo> Wait(string message, int seconds)
		{
			yield return RunInfo.Trace(message);
			for (int i = 0; i < seconds; ++i)
			{
				yield return RunInfo.Trace((seconds - i) + " seconds");
				// Each pass traces the remaining count before sleeping, so a wait of 3 traces "3
				// seconds", "2 seconds", "1 seconds". Zero or negative seconds only traces the
				// message.
				System.Threading.Thread.Sleep(1000);
			}
		}

		/// <summary>
		/// Tests the protocols by enabling or disabling them and connecting to the server.
		/// </summary>
		/// <param name="propView">The property view.</param>
		/// <param name="siteName">The site name.</param>
		/// <param name="enabled">Whether the protocols are enabled.</param>
		/// <returns></returns>
		IEnumerable<RunInfo> TestHTTPProtocols(IPropertyView propView, string siteName, bool enabled)
		{			
			// Test by enabling or disabling all protocols.

			Dictionary<EnterpriseDT.Net.Ftp.FileTransferProtocol, string []> proto_map = new Dictionary<EnterpriseDT.Net.Ftp.FileTransferProtocol,string[]>();
			proto_map[Net.Ftp.FileTransferProtocol.FTP] = new string[]{"FTPEnabled", "PortFTP"};
			// Explicit FTPS shares the FTP port, so both entries read "PortFTP" for the connection
			// test.
			proto_map[Net.Ftp.FileTransferProtocol.FTPSExplicit] = new string[]{"FTPSEnabled", "PortFTP"};
			// Implicit FTPS is only toggled and tested when the view is a SiteConfigControl; other
			// views get four protocols.
			if (propView is SiteConfigControl)
				proto_map[Net.Ftp.FileTransferProtocol.FTPSImplicit] = new string[]{"FTPSImplicitEnabled", "PortFTPSImplicit"};
			proto_map[Net.Ftp.FileTransferProtocol.SFTP] = new string[]{"SFTPEnabled", "PortSFTP"};
			proto_map[Net.Ftp.FileTransferProtocol.HTTP] = new string[]{"HTTPEnabled", "PortHTTP"};
			
			// test by enabling or disabling all protocols
			foreach (Net.Ftp.FileTransferProtocol ftp in proto_map.Keys)
			{
				string protocolProperty = proto_map[ftp][0];
				yield return RunInfo.Run(propView.TestSetProperty(protocolProperty, enabled));
			}
			// The configuration must be saved before connecting, or the running server would still
			// use the old protocol settings.
			yield return RunInfo.Run(
				Tester.ApplyChanges((enabled ? "Enable" : "Disable") + " protocols")
			);

			// The connection tests run on the worker, off the GUI thread, since they talk to the
			// live server.
			yield return RunInfo.OnWorker();

			string homeFolderPath = GetHomeFolderPath(testUserName, siteName);

			// now, test against running server
			foreach(Net.Ftp.FileTransferProtocol ftp in proto_map.Keys)
			{
				string portProperty = proto_map[ftp][1];
				// With enabled false, each connection is tested with the expectation that the
				// protocol is switched off.
				yield return RunInfo.Run(
					TestConnection(ftp, ServerAddress, siteName, portProperty, testUserName, testPassword, homeFolderPath, enabled)
				);
			}

		}

		/// <summary>
		/// Selects the test site and enables HTTP basic authentication.
		/// </summary>
		/// <returns></returns>
		IEnumerable<RunInfo> EnableHTTPBasicAuth()
		{
			yield return RunInfo.Run(this.SelectView<SiteListView>().TestSelectSite(testSite));
			yield return RunInfo.Run(this.SelectView<SiteConfigControl>().TestSetProperty("HTTPBasicAuth", true));
		}

	}
}
