/*
 * Pushes check and button events from the flags popup into the FlagsPopupEditor kept in
 * optionPopup.Tag, committing each change at once, and formats enabled web apps for display. The
 * iterator methods yield RunInfo values between GUI actions, so the steps run in order with pauses
 * for interface updates, thread switches or nested sequences. These sequences toggle servers
 * through the settings grid, rebuild the IP filter through its form, and generate an SSH server
 * key on a worker thread before storing it on the selected row.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Net.FtpServer.Manager.View.Site.IPFilter;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Utility;
using DevExpress.XtraGrid.Columns;
using EnterpriseDT.Net.Ssh;
using EnterpriseDT.Util;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;
using FlagsEditor;

namespace SiteConfigPanels
{
	internal partial class SiteConfigControl : SiteConfigControlBase, ICompactible
	{
		private void HandleItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
		{
			// Tag must hold the FlagsPopupEditor for the open popup, or the cast throws;
			// committing after every check keeps the bound value matching the list.
			FlagsPopupEditor editor		= (FlagsPopupEditor)optionPopup.Tag;
			editor.OnItemCheckStateChanged(e.Index, e.State);
			editor.CommitValue(true);
		}

		private void HandleSiteButtonClick(object sender, EventArgs e)
		{
			FlagsPopupEditor editor		= (FlagsPopupEditor)optionPopup.Tag;
			editor.CheckMatchingItems();
			editor.CommitValue(true);
		}

		/// <summary>
		/// Disabled rows give null; an enabled row for app "Files" at path "/files" gives "Files
		/// (/files)".
		/// </summary>
		private static string DescribeWebApp(ConfigDataSet.SiteWebAppRow row)
		{
			if (row.Enabled)
			{
				return row.WebAppRow.Name + " (" + row.Path + ")";
			}
			return null;
		}

		private IEnumerable<RunInfo> enumSetServerEnabled(string serverName, bool enable)
		{
			// Opens the enabled-servers popup, sets the item found by name, then closes the editor
			// so the change is written back.
			settingsGrid.FocusedRow		= enabledServersRow;
			settingsGrid.ShowEditor();
			((DevExpress.XtraEditors.PopupContainerEdit)settingsGrid.ActiveEditor).ShowPopup();
			yield return RunInfo.UpdateGUI();

			int itemIndex				= serversListBox.FindString(serverName);
			serversListBox.SetItemChecked(itemIndex, enable);
			yield return RunInfo.UpdateGUI();

			settingsGrid.CloseEditor();
			yield return RunInfo.UpdateGUI();
		}

		/// <summary>
		/// Replaces every filter rule with one rule for action and mask (null means all), sets
		/// allow-before-deny, and may append a deny-all rule.
		/// </summary>
		private IEnumerable<RunInfo> filterAction(IPFilterAction action, string mask, bool addDenyAllFallback)
		{
			yield return RunInfo.Trace("Setting IP filter to {0}", action);
			PropertyViewBase<ConfigDataSet.SiteRow>.ExpandParent(rowIPFilter);
			GridControl.RefreshDataSource();
			GridControl.FocusedRow		= rowIPFilter;

			GridControl.ShowEditor();

			IPFilterForm form			= SelectIPFilter();
			if (form == null)
			{
				// Throwing here ends the sequence before any rule is changed.
				throw new TestException("FilterForm could not be created");
			}

			form.Show(this);

			yield return RunInfo.Trace("Deleting all filter rules");
			yield return RunInfo.UpdateGUI();
			yield return RunInfo.Run( form.DeleteAllRules() );

			yield return RunInfo.UpdateGUI();
			yield return RunInfo.Trace("Adding IP filter rule {0} {1}", action, mask != null ? mask : "all");
			yield return form.AddRuleFromTest(action, mask);

			yield return RunInfo.Trace("Setting allow-before-deny");
			yield return form.SetAllowOverDenyAndUpdate();

			if (addDenyAllFallback)
			{
				yield return RunInfo.Trace("Adding fallback IP filter rule deny all");
				yield return form.AddRuleFromTest(IPFilterAction.Deny, null);
			}

			form.Close();
			GridControl.CloseEditor();

			// Ending the binding edit after the form closes keeps the new filter on the site row.
			siteBindingSource.EndEdit();
			yield return RunInfo.UpdateGUI();
		}

		private IEnumerable<RunInfo> genKeyPair(SSHPublicKeyAlgorithm keyType, System.Threading.WaitHandle canceller)
		{
			yield return RunInfo.OnWorker();

			// Failures are caught and reported only after returning to the GUI thread, where the
			// message box can be shown.
			Exception e	= null;
			byte[] pair	= null;
			try
			{
				if (keyType	== SSHPublicKeyAlgorithm.RSA)
				{
					pair		= KeyCertUtilities.GenerateRsaKey(RSAKeyPair.DefaultKeyLength, canceller);
				}
				else if (keyType == SSHPublicKeyAlgorithm.DSA)
				{
					pair		= KeyCertUtilities.GenerateDsaKey(canceller);
				}
			}
			catch (Exception ex)
			{
				e		= ex;
			}
			yield return RunInfo.OnGui();
			if (e != null)
			{
				// An interrupt is treated as cancellation, so no error is shown.
				if ((e is System.Threading.ThreadInterruptedException) == false)
				{
					MsgBox.ShowAndLog(this, "Error while generating key", "Error", e, logger);
				}
			} 
			else 
			{
				if (keyType == SSHPublicKeyAlgorithm.RSA)
				{
					SelectedRow.SSHKeyPairRSA		= pair;
				}
				else
				{
					SelectedRow.SSHKeyPairDSA		= pair;
				}
				MsgBox.Show(this, "New server private key (" + keyType + ") generated.", "Server Private Key", MessageBoxIcon.Information);
			}
		}
	}
}
