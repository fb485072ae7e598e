using System ;
using System.IO ;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using EnterpriseDT.Util;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Net.FtpServer.Manager.View.Site.IPFilter;
using EnterpriseDT.Net.Ssh;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;
using VirtualHostEditing;

namespace SiteConfigPanels
{
	/// <summary>
	/// The property grid representation of a site.
	/// </summary>
	internal partial class SiteOptionsControl : SiteConfigControlBase, ICompactible
	{
		static SiteOptionsControl()
		{
			NoTimeoutLabel = "No timeout";
		}

		/// <summary>
		/// Handler for virtual host listbox select/deselect.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.ItemCheckEventArgs"/> instance containing the event data.</param>
		private void ServerVirtualHost_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
		{
			SiteVirtualHostsCollection hosts =
				(SiteVirtualHostsCollection)virtualHostPopup.Tag;
			// The collection's state is updated from the event index, so list order must match the
			// collection order.
			hosts.SetState( e.Index, e.State );

			hosts.SetDirty(true);
		}

		/// <summary>
		/// Closes the list when lost focus (hides it).
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ServerVirtualHost_Leave(object sender, EventArgs e)
		{
			SiteVirtualHostsCollection hosts =
				(SiteVirtualHostsCollection)virtualHostPopup.Tag;
			// Marked dirty on hide too, so edits made in the popup are saved even if no check
			// event came last.
			hosts.OnHide();

			hosts.SetDirty(true);
		}

		/// <summary>
		/// Name for a virtual host listbox row to show.
		/// </summary>
		/// <param name="host">The site web application row.</param>
		/// <returns>a string</returns>
		private static string ServerVirtualHost_GetName(ConfigDataSet.SiteWebAppRow host)
		{
			if (host.Enabled)
				return host.WebAppRow.Name + " (" + host.Path + ")";
			// Disabled web applications give null and so show no usable name in the list.
			return null;
		}

		/// <summary>
		/// Generates a new server key pair of the given type.
		/// </summary>
		/// <param name="keyType">Type of the key.</param>
		/// <param name="canceller">user press cancel</param>
		public IEnumerable<RunInfo> GenerateKeyPair(SSHPublicKeyAlgorithm keyType, WaitHandle canceller)
		{
			// Switch to the worker before generating, because key generation can take long and
			// would otherwise freeze the form.
			yield return RunInfo.OnWorker();

			// Errors are captured here and reported after switching back, since the message box
			// must be shown from the GUI thread.
			Exception generationError = null;
			byte[] keyData = null;
			try
			{
				// Any other key type leaves keyData null, and the null is then stored in the DSA
				// slot.
				if (keyType == SSHPublicKeyAlgorithm.RSA)
				{
					keyData = KeyCertUtilities.GenerateRsaKey(RSAKeyPair.DefaultKeyLength, canceller);
				}
				else
				if (keyType == SSHPublicKeyAlgorithm.DSA)
				{
					keyData = KeyCertUtilities.GenerateDsaKey(canceller);
				}
			}
			catch (Exception e)
			{	generationError = e;
			}

			yield return RunInfo.OnGui();
			if (generationError != null)
			{
				// A ThreadInterruptedException is treated as a user cancel through the wait handle
				// and is dropped without a message.
				if (!(generationError is ThreadInterruptedException))
					MsgBox.ShowAndLog(this, "Error while generating key", "Error", generationError, logger);
			}
			else
			{
				// The new key replaces any existing pair of that type on the selected site row.
				if (keyType == SSHPublicKeyAlgorithm.RSA)
					SelectedRow.SSHKeyPairRSA = keyData;
				else
					SelectedRow.SSHKeyPairDSA = keyData;

				MsgBox.Show(this, "New server private key (" + keyType + ") generated.", "Server Private Key", MessageBoxIcon.Asterisk );
			}
		}

		/// <summary>
		/// Drives the popup checklist as a user would: focus the row, open its editor, then show
		/// the popup, yielding so the GUI can draw before the list is used.
		/// </summary>
		private IEnumerable<RunInfo> EnableServerVirtualHost( string serverName, bool enable )
		{
			propertyGrid.FocusedRow = serverVirtualHosts;
			propertyGrid.ShowEditor();
			((PopupContainerEdit)propertyGrid.ActiveEditor).ShowPopup();
			yield return RunInfo.UpdateGUI();

			// check the config for the local server name
			int itemIndex = pvhListControl.FindString( serverName );
			pvhListControl.SetItemChecked(itemIndex, enable );
			yield return RunInfo.UpdateGUI();

			// close popup editor
			propertyGrid.CloseEditor();
			yield return RunInfo.UpdateGUI();
		}

		/// <summary>
		/// Sets the site's IP filter through the IP filter form.
		/// </summary>
		/// <param name="action">The action of the rule to add.</param>
		/// <param name="mask">The IP mask of the rule, or null for all addresses.</param>
		/// <param name="addDenyAllFallback">Whether to add a final rule denying everything.</param>
		public IEnumerable<RunInfo> EditIPFilter( IPFilterAction action,
			string mask, bool addDenyAllFallback )
		{
			yield return RunInfo.Trace("Setting IP filter to {0}", action);

			// expand the row
			ExpandParent( ipFilterRow );
			GridControl.RefreshDataSource();
			GridControl.FocusedRow = ipFilterRow;
			GridControl.ShowEditor();
			// show the ip filter form
			IPFilterForm form = CreateIPFilterForm();
			// The editor must be open on the filter row before the form can be created, so the row
			// is expanded and focused first.
			if (form == null)
				throw new TestException( "FilterForm could not be created" );

			form.Show( this );

			// clear filter
			yield return RunInfo.Trace("Deleting all filter rules");
			yield return RunInfo.UpdateGUI();
			yield return RunInfo.Run( form.DeleteAllRules() );

			// add IP
			yield return RunInfo.UpdateGUI();
			yield return RunInfo.Trace("Adding IP filter rule {0} {1}", action, (mask != null) ? mask : "all" );
			yield return form.AddRuleFromTest( action, mask);

			// default IP filter action
			yield return RunInfo.Trace("Setting allow-before-deny");
			yield return form.SetAllowOverDenyAndUpdate();

			// always add a fallback rule to deny everything
			if (addDenyAllFallback)
			{
				yield return RunInfo.Trace("Adding fallback IP filter rule deny all");
				yield return form.AddRuleFromTest( IPFilterAction.Deny, null );
			}

			form.Close();
			// close editor and commit changes
			GridControl.CloseEditor();
			siteBindingSource.EndEdit();
			yield return RunInfo.UpdateGUI();
		}

	}
}
