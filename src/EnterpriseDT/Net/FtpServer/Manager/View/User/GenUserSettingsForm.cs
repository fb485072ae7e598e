using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager.View.Extension;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;

using SessionState;
using ViewGroups;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
	/// <summary>
	/// Generic user settings form.
	/// </summary>
	public partial class GenUserSettingsForm : Form
	{
		private static Logger logger = Logger.GetLogger("GenUserSettingsForm");
		
		/// <summary>
		/// Authenticator rows indexed by site, then by plug-in, so grid cells can find a plug-in's
		/// row for the current site without scanning the table. Rows created from this form are
		/// added here as well as to the dataset.
		/// </summary>
		private Dictionary<ConfigDataSet.SiteRow,Dictionary<ConfigDataSet.PlugInRow,ConfigDataSet.AuthenticatorRow>>
			authRows = new Dictionary<ConfigDataSet.SiteRow,Dictionary<ConfigDataSet.PlugInRow,ConfigDataSet.AuthenticatorRow>>();

		PlugInLoader plugInLoader;
		private System.Guid siteID = System.Guid.Empty;
	
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <include file='xmldocs.xml' path='//Class[@name="GenUserSettingsForm"]/Constructor/*'/>
		[MethodImpl(MethodImplOptions.NoInlining)] public GenUserSettingsForm() : base()
		{
			InitializeComponent();

			plugInLoader = new PlugInLoader(
				AppState.ServerLink.Session,
				AppState.ServerLink.GetConfig(),
				null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)] private void LoadHandler(object sender, EventArgs e)
		{
			// Reconstruct authRows
			foreach (ConfigDataSet.SiteRow siteRow in AppState.ServerLink.GetConfig().Site)
			{
				// Every site gets an inner dictionary before authenticators are indexed. The next
				// loop and GetAuthenticatorFromAuthRows index by site directly and would throw for
				// a site with no entry.
				authRows[siteRow] =
					new Dictionary<ConfigDataSet.PlugInRow,ConfigDataSet.AuthenticatorRow>();
			}

			foreach (ConfigDataSet.AuthenticatorRow authRow in
				AppState.ServerLink.GetConfig().Authenticator)
			{
				// If two authenticator rows share a site and plug-in, the later one wins.
				authRows[authRow.SiteRow][authRow.PlugInRow] = authRow;
			}
		
			// Replaces the design-time typeof(ConfigDataSet) sources with the live configuration.
			siteBindingSource.DataSource = plugInBindingSource.DataSource = userBindingSource.DataSource = AppState.ServerLink.GetConfig();
			
			// If site has been set using ShowOnlySite,
			// then only show that site... site dropdown is not visible.
			bool showOnlySite = (siteID!=System.Guid.Empty);
			
			// The site picker appears only when the edition is AllSites or higher, there is at
			// least one non-system site, and the form is not restricted by ShowOnlySite.
			siteSelectionPanel.Visible
				= (int)MainForm.Instance.GetEdition() >= (int)EUserLevelType.AllSites
					&& siteBindingSource.Count > 0
					&& !showOnlySite;

			// siteID is read here, so ShowOnlySite must be called before the form loads.
			if ( showOnlySite )
				siteBindingSource.Position = siteBindingSource.Find("SiteID", siteID);

			authPanel.Visible
				= (int)MainForm.Instance.GetEdition() >= (int)EUserLevelType.BasicOptions;

			defaultDomainPanel.Visible
			= anonHTTPPanel.Visible
				= (int)MainForm.Instance.GetEdition() >= (int)EUserLevelType.Advanced;

			// Only show the help pane if MainForm.ShowHelpBrowser is true.
			if (!MainForm.Instance.ShowHelpBrowser)
			{
				helpBrowser1.Visible = false;
				helpBrowser1.Anchor = AnchorStyles.None;
			}

			// This has to be explicitly set here, as the BindingSource data context may not be set prior to this event
			siteLookUp.EditValue = CurrentSite.SiteID;

			// Ensure the form gets sized correctly for the controls it contains
			flowLayoutPanel.PerformLayout();
			// Non-client overhead (borders and caption), added back so the client area fits the
			// flow panel. With the designer layout (panel at 6,6, size 334x300), the height
			// becomes overhead + 306 + 6 + 23 + 6.
			Size size = this.Size - this.ClientSize;
			if( ! helpBrowser1.Visible )
				this.Width = size.Width + flowLayoutPanel.Right + flowLayoutPanel.Left;
			int l = flowLayoutPanel.Top;
			this.Height = size.Height + flowLayoutPanel.Bottom + l + close.Height + l;
			// The form cannot be shrunk below the size that fits its content.
			this.MinimumSize = this.Size;

			// Anchor the flow layout panel and grid
			flowLayoutPanel.AutoSize = false;
			// AutoSize is turned off first, so the panel and grid stretch with the form.
			flowLayoutPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
			authGrid.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;

			// Hook-up the help browser
			helpBrowser1.Topic = this.GetType().Name;

			// Set last, so the Width and Height changes above do not also resize authPanel in
			// ResizedHandler.
			initialSize = Size;
		}
		
		/// <summary>
		/// Sets the SiteID to the specified site.
		/// </summary>
		/// <param name="siteID">The new SiteID.</param>
		/// <include file='xmldocs.xml' path='//Class[@name="GenUserSettingsForm"]/Method[@name="ShowOnlySite"]/*'/>
		public void ShowOnlySite(System.Guid siteID)
		{
			this.siteID = siteID;
		}
		
		private ConfigDataSet.SiteRow CurrentSite
		{
			get
			{
				return CompositeView.GetCurrentRow<ConfigDataSet.SiteRow>(siteBindingSource);
			}
		}

		private void CurrentChangedHandler(object sender, EventArgs e)
		{
			siteBindingSource.Position = siteBindingSource.Find("SiteID", siteLookUp.EditValue);
			
			// re-show the authentication options
			authGrid.RefreshDataSource();
		}

		private void AnonChecked (object sender, System.EventArgs e)
		{
			EnableControls ((CheckBox)sender);
		}

		private void EnableControls (CheckBox cb)
		{
			foreach( System.Windows.Forms.Control control in cb.Parent.Controls )
				if( control != cb && !(control is Label) )
					control.Enabled = cb.Checked;
		}

		private void HelpTopicHandler(object sender, System.EventArgs e)
		{
			// Topic key is the form type plus the control name, for example
			// "GenUserSettingsForm.anonFTP".
			helpBrowser1.Topic = this.GetType().Name + "." + ((Control)sender).Name;
		}

		private void FormClosedHandler(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Commits pending edits from the bound controls and the open grid editor, so they
			// reach the dataset.
			siteBindingSource.EndEdit();
			authGridView.CloseEditor();
		}

		private void ExtensionUsersHandler(object sender, EventArgs e)
		{
			ExtUserConfigForm form = new ExtUserConfigForm();
			form.SiteID = CurrentSite.SiteID;
			form.ShowDialog(this);
		}

		/// <summary>
		/// Returns null when this site has no row for the plug-in yet; rows are created only when a
		/// value is set or configured.
		/// </summary>
		private ConfigDataSet.AuthenticatorRow GetAuthenticatorFromAuthRows (ConfigDataSet.PlugInRow plugInRow) {
			if (authRows[CurrentSite].ContainsKey(plugInRow))
				return authRows[CurrentSite][plugInRow];
			return null;
		}

		/// <summary>
		/// The new row is stored in both the dataset and authRows, so later lookups find it.
		/// </summary>
		private ConfigDataSet.AuthenticatorRow AddAuthenticatorForPlugIn (ConfigDataSet.PlugInRow plugInRow) {
			// Not yet added - add a new auth for this plugIn using the current USer setting...
			ConfigDataSet.AuthenticatorRow authRow =
					AppState.ServerLink.GetConfig().Authenticator.AddAuthenticatorRow (plugInRow, CurrentSite,
					GetCurrentUserRowForPlugIn (plugInRow), null, DateTime.Now, DateTime.Now, false, null);
			return authRows[CurrentSite][plugInRow] = authRow;
		}

		private ConfigDataSet.UserRow GetCurrentUserRowForPlugIn (ConfigDataSet.PlugInRow plugInRow) {
			// Default log-in user: the Windows user for the AWU plug-in, the database user for the
			// DB plug-in, and the extension user for any other plug-in.
			if (plugInRow.PlugInID == SystemGuids.AWUAuthPlugIn)
				return AppState.ServerLink.GetConfig().User.FindByUserID (SystemGuids.DefaultWindowsUser);
			else if (plugInRow.PlugInID == SystemGuids.DBAuthPlugIn)
				return AppState.ServerLink.GetConfig().User.FindByUserID (SystemGuids.DatabaseUser);
			return AppState.ServerLink.GetConfig().User.FindByUserID (SystemGuids.ExtensionUser);
		}

		private void GridMouseHandler(object sender, MouseEventArgs e)
		{
			GridHitInfo hitInfo = ((GridView)sender).CalcHitInfo (new Point(e.X, e.Y));
			// Only clicks on the hyperlink (configuration) cell open a configuration form.
			if (hitInfo.InRowCell && (hitInfo.Column.ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit)) {
				ConfigDataSet.PlugInRow plugInRow =
									(ConfigDataSet.PlugInRow) authGridView.GetDataRow (hitInfo.RowHandle);
				ConfigDataSet.AuthenticatorRow authRow = GetAuthenticatorFromAuthRows (plugInRow);
				
				// Records whether this click created the row, so that a cancel or a failure
				// removes it again.
				bool fRowWasAdded = false;
				if (authRow == null) {
					// Not added yet
					authRow = AddAuthenticatorForPlugIn (plugInRow);
					fRowWasAdded = true;
				}
				try {
					// Check the plug-in to see if it can be configured and create
					// a configuration form if it can
					IAuthenticatorPlugInEdit authenticator
						= (IAuthenticatorPlugInEdit)plugInLoader.LoadPlugIn(
							AppState.ServerLink.Session,
							CurrentSite.SiteID,
							plugInRow.Name,
							true);
					if (!authenticator.IsUserConfigurable)
						return;

					ExtensionConfigForm form = new ExtensionConfigForm();
					form.Text = GetAuthTypeDisplayName(plugInRow.Name) + " Configuration";
					form.SiteID = CurrentSite.SiteID;
					form.Editor = authenticator;

					// Centre form after it has loaded
					form.Load += new EventHandler(
							(object sender2, EventArgs e2) =>
							{
								// Centred over the main window, in Load because the form's final
								// size is known only then.
								form.Location
									= new Point(
										AppState.MainForm.Left + AppState.MainForm.Width / 2 - form.Width / 2,
										AppState.MainForm.Top + AppState.MainForm.Height / 2 - form.Height / 2);
							}
					);

					// Configuration is written only when the user confirms and something changed.
					if (form.ShowDialog(this) == DialogResult.OK && form.HasChanged) {
						// Update the authResult from the updated form.
						authRow.Configuration = form.Configuration;
					} else if (fRowWasAdded) {
						// If we added the row, and the edits form was cancelled, the remove it again...
						AppState.ServerLink.GetConfig().Authenticator.RemoveAuthenticatorRow(authRow);
						authRows[CurrentSite].Remove(plugInRow);
					}
				}
				catch (Exception ex) {
					if (fRowWasAdded) {
						// If we added the row, and the edits form was cancelled, the remove it again...
						AppState.ServerLink.GetConfig().Authenticator.RemoveAuthenticatorRow(authRow);
						authRows[CurrentSite].Remove(plugInRow);
					}
					MsgBox.ShowAndLog(this, ex, logger);
				}
			}
		}

		#region Authentication plug-ins
		private void AuthGridFilterHandler(object sender, RowFilterEventArgs e) {
			// Plug-ins whose MinimumEdition exceeds the current edition are hidden. A null minimum
			// means always shown, and a failure hides the row.
			e.Handled = true;		// don't use the default filter...
			
			try {
				// Filters so that authenticator plugins are only shown if they aren't beneath the
				// currently active edition for this server...
				ConfigDataSet.PlugInRow plugInRow =
					CompositeView.GetRow<ConfigDataSet.PlugInRow> (plugInBindingSource, e.ListSourceRow);
				if (!plugInRow.IsMinimumEditionNull ())
					e.Visible = ((int) MainForm.Instance.GetEdition() >= plugInRow.MinimumEdition);
				else
					e.Visible = true;
			
			} catch (System.Exception exn) {
				logger.Error (exn);
				e.Visible = false;
			}
		}

		private void CurrentChangedHandlerAuth(object sender, EventArgs e) {
			// Prepare for a redraw of the grid...
			authGrid.Invalidate();
		}

		private void GetAuthColumnDataHandler(object sender, CustomColumnDataEventArgs e)
		{
			ConfigDataSet.PlugInRow plugInRow =
				CompositeView.GetRow<ConfigDataSet.PlugInRow> (plugInBindingSource, e.ListSourceRowIndex);
			ConfigDataSet.AuthenticatorRow authRow = GetAuthenticatorFromAuthRows (plugInRow);

			// A read never creates a row; it shows defaults instead (unchecked, or the plug-in's
			// default user). A write creates the row on first use.
			if (e.Column == colEnabled)
			{
				if (e.IsGetData)
					e.Value = (authRow != null) ? authRow.Enabled : false;

				if (e.IsSetData)
				{
					if (authRow == null)
						authRow = AddAuthenticatorForPlugIn (plugInRow);

					// Set the new value.
					authRow.Enabled = (bool)e.Value;

					// Notify the database that changes have been made.
					authRow.EndEdit();
				}
			}
			else if (e.Column == colUserID)
			{
				if (e.IsGetData)
					e.Value = (authRow != null) ? authRow.UserID : GetCurrentUserRowForPlugIn (plugInRow).UserID;

				if (e.IsSetData)
				{
					if (authRow == null)
						authRow = AddAuthenticatorForPlugIn (plugInRow);

					// Set the new value.
					authRow.UserID = (System.Guid)e.Value;

					// Notify the database that changes have been made.
					authRow.EndEdit();
				}
			}
			else if (e.Column == colConfiguration)
			{
				// The cell reads "Configure..." only when the plug-in loads, is user-configurable
				// and has an editor class name; otherwise it stays empty.
				if (e.IsGetData)
				{
					try
					{
						IAuthenticatorPlugInEdit editPlugIn
							= (IAuthenticatorPlugInEdit)plugInLoader.LoadPlugIn(
								AppState.ServerLink.Session,
								CurrentSite.SiteID,
								plugInRow.Name,
								true);

						if (editPlugIn.IsUserConfigurable)
							e.Value =
								plugInRow.IsEditorClassNameNull()
								? ""
								: "Configure...";
					}
					catch
					{
							// Do nothing - authenticator cannot be configured.
					}
				}
			}
		}
		
		private void GetAuthTypeDisplayTextHandler(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == colPlugInID)
			{
				string name
					= AppState.ServerLink.GetConfig()
						.PlugIn.FindByPlugInID((System.Guid) e.Value).Name;

				e.DisplayText
					= GetAuthTypeDisplayName(name);
			}
		}

		/// <summary>
		/// For example, " Database Authenticator" becomes "Database". A name that begins with
		/// "authenticator" is kept whole because index must be above 0.
		/// </summary>
		private static string GetAuthTypeDisplayName(string name)
		{
			name = name.Trim();
			int index = name.ToLower().IndexOf("authenticator");
			if (index > 0)
				name = name.Substring(0, index);
			return name.Trim();
		}

		/// <summary>
		/// Help text beginning with "@" names a help topic (the text after the "@"). Any other text
		/// is shown as is, titled with the plug-in name.
		/// </summary>
		private void HyperlinkHandler(object sender, EventArgs e)
		{
			ConfigDataSet.PlugInRow plugInRow =
						CompositeView.GetCurrentRow<ConfigDataSet.PlugInRow> (plugInBindingSource);

			// Only show help state if we're currently on an authentication plug in
			if (plugInRow.PlugInTypeRow.PlugInTypeID != (int)EPlugInType.Extension)
				return;

			try
			{
				// Load the plug in
				object plugIn = plugInLoader.LoadPlugIn(
					AppState.ServerLink.Session,
					plugInRow.Name,
					false);
				if (plugIn == null)
					return;

				// Show preloaded html
				string helpText = ((Authenticator)plugIn).HelpText;
				if (helpText.StartsWith("@"))
				{
					helpBrowser1.SetTopic(helpText.Substring(1));
				}
				else
				{
					helpBrowser1.SetText(plugInRow.Name, helpText);
				}
			}
			catch (Exception ex)
			{
				logger.Warn(
					"Could not load plug-in, {0}",
					ex,
					plugInRow.Name);
			}
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)] private void LinkLabel1_MouseHover(object sender, System.EventArgs e)
		{
			helpBrowser1.SetTopic (this, authMethodsLabel);
		}
		
		private Size initialSize;

		[MethodImpl(MethodImplOptions.NoInlining)] private void ResizedHandler(object sender, EventArgs e)
		{
			// Ignores resizes until Load has recorded the starting size.
			if(initialSize == Size.Empty) return;
			
			// Each resize passes its delta on to authPanel. For example, growing the form by 40x20
			// takes authPanel from 332x136 to 372x156. The base is then moved so the deltas do not
			// add up twice.
			Size sizeChange = this.Size - initialSize;
			authPanel.Size = authPanel.Size+sizeChange;
			initialSize = this.Size;
		}

		private void PasswordDialogHandler(object sender, EventArgs e)
		{
			PasswordPolicyForm form = new PasswordPolicyForm();
			form.ShowDialog(this);
		}

		private void PasswordPoliciesHoverHandler(object sender, EventArgs e)
		{
			helpBrowser1.SetTopic(this, passwordPolicies);
		}

		private void ClickHandler(object sender, EventArgs e)
		{
			Close();
		}
	}
}
