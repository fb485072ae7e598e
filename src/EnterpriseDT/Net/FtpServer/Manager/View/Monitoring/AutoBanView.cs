/*
 * Shows the IP addresses that are currently auto-banned on each configured site, and lets the user
 * lift bans or turn them into permanent deny filter rules. DisplayAutoBanDetails builds a snapshot
 * list of AutoBanRow objects from the server link and binds it to banBindingSource, which feeds
 * the grid. The unban handlers call the server and then rebuild that snapshot. Link enablement
 * follows the grid selection and the binding position, and the permanent-ban link is hidden below
 * the Standard edition. The permanent-ban handler adds rows to the config's IPFilterRule table
 * only after a final confirmation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Core;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using EnterpriseDT.Net.FtpServer.Config;
using System.Diagnostics.CodeAnalysis;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.License;
using DevExpress.XtraEditors.Controls;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Monitoring
{
	/// <summary>
	/// Displays auto-banned IP addresses.
	/// </summary>
	public class AutoBanView : ViewBase
	{
		/// <summary>
		/// The logger for this class
		/// </summary>
		private Logger logger = Logger.GetLogger( "AutoBanView" );

		/// <summary>
		/// Owns the binding source and tooltip created with it in InitializeComponent, and is
		/// disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl banGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView banGridView;
		private System.Windows.Forms.LinkLabel m_bUnbanAllButton;
		private System.Windows.Forms.LinkLabel m_bUnbanButton;
		private System.Windows.Forms.BindingSource banBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colSite;
		private DevExpress.XtraGrid.Columns.GridColumn colIPAddress;
		private DevExpress.XtraGrid.Columns.GridColumn colBanStartTime;
		private DevExpress.XtraGrid.Columns.GridColumn colBanEndTime;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit autoBanTimeEdit;
		private System.Windows.Forms.LinkLabel m_banPermanentlyButton;
		private System.Windows.Forms.ToolTip toolTip;
		private DevExpress.XtraGrid.Columns.GridColumn colRejectCount;

		/// <summary>
		/// Just for VS2005 designer compliance.
		/// </summary>
		public AutoBanView( )
		{
			// Every event handler in this class is wired here, so the view does nothing without
			// this call.
			InitializeComponent( );
		}

		/// <summary>
		/// Notification that we are about to initialise and show this view.
		/// </summary>
		private
		void HandleViewOpening( object sender, System.ComponentModel.CancelEventArgs e )
		{
			try
			{
				// No row is selected when the view opens, so the selection-dependent links start
				// disabled.
				m_bUnbanButton.Enabled	= false;
				m_banPermanentlyButton.Enabled	= false;
			}
			catch ( Exception ex )
			{
				MsgBox.ShowAndLog( this, ex, logger );
				// A failure while preparing the view is reported and logged, and opening is then
				// cancelled.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Notification that the config had changed.  Reload our dependant data.
		/// </summary>
		private
		void HandleViewRefreshing( object sender, EventArgs e )
		{
			DisplayAutoBanDetails();
		}

		/// <summary>
		/// The current interface has been switched.
		/// </summary>
		void HandleInterfaceSwitched( object sender, InterfaceSwitchedEventArgs ea )
		{
			// Compares by enum order, so any edition at or above Standard shows the link.
			m_banPermanentlyButton.Visible = ea.Edition >= Edition.Standard;
		}

		/// <summary>
		/// Fills the ban view with a snapshot of the auto ban details.
		/// </summary>
		[ SuppressMessage( "Microsoft.Reliability", "CA2000", MessageId = "DevExpress.XtraGrid.Columns.GridColumn.#ctor()", Justification = "Don't worry, they are disposed" ) ]
		private
		void DisplayAutoBanDetails( )
		{
			List<AutoBanRow> autobanList = new List<AutoBanRow>( );

			foreach( ConfigDataSet.SiteRow siteRow in AppState.ServerLink.GetConfig( ).Site )
			{
				foreach( TemporaryBan ban in AppState.ServerLink.GetCurrentAutoBans( siteRow.SiteID ) )
				{
					// Reads the Original version of the row, so unsaved edits to the duration do
					// not change the end times shown. The value is in milliseconds: a ban starting
					// at 10:00:00 with 600000 ends at 10:10:00.
					int autoBanDuration = (int)siteRow[ ( (ConfigDataSet.SiteDataTable)siteRow.Table ).AutoBanDurationColumn, System.Data.DataRowVersion.Original ];
					// A duration of zero or less means the ban lasts until restart, marked by
					// DateTime.MaxValue, which the time editor shows as "Next restart".
					DateTime banEndTime = ( autoBanDuration > 0 )
						? ban.Time.AddMilliseconds( autoBanDuration )
						: DateTime.MaxValue;

					// Bans whose end time has already passed are left out of the snapshot even if
					// the server still returns them.
					if( DateTime.Now < banEndTime )
						autobanList.Add( new AutoBanRow( siteRow.SiteID, siteRow.Name, ban.IPAddress, ban.Time, banEndTime, ban.RejectCount ) );
				}
			}

			// Assigning a new list rebinds the grid, so each refresh replaces all rows rather than
			// merging them.
			banBindingSource.DataSource = autobanList;

			// "Remove all bans" is enabled only when at least one unexpired ban is listed.
			m_bUnbanAllButton.Enabled = banBindingSource.Count > 0;
		}

		void HandleUnban( object sender, LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				// Selected rows are resolved to AutoBanRow objects before any server call, so the
				// set of targets is fixed first.
				List<AutoBanRow> unbanList = new List<AutoBanRow>( );
				foreach ( int selectedRow in banGridView.GetSelectedRows( ) )
				{
					AutoBanRow row = (AutoBanRow)banGridView.GetRow( selectedRow );
					unbanList.Add( row );
				}
				foreach ( AutoBanRow row in unbanList )
				{
					AppState.ServerLink.UnbanAddress( row.SiteID, row.IPAddress );
				}
				// Rebuilds the grid from the server. If any unban throws, the remaining ones are
				// skipped and the error is shown.
				DisplayAutoBanDetails( );
			}
			catch ( Exception ex )
			{
				MsgBox.ShowAndLog( this, ex, logger );
			}
		}

		void HandleUnbanAll( object sender, LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				// Clears bans for every site in the config, not only for the rows shown in the
				// grid.
				foreach ( ConfigDataSet.SiteRow siteRow in AppState.ServerLink.GetConfig( ).Site )
				{
					AppState.ServerLink.UnbanAllAddresses( siteRow.SiteID );
				}
				DisplayAutoBanDetails( );
			}
			catch ( Exception ex )
			{
				MsgBox.ShowAndLog( this, ex, logger );
			}
		}

		void HandleBanGridViewSelection( object sender, DevExpress.Data.SelectionChangedEventArgs e )
		{
			// Both links depend on the same condition: at least one selected grid row.
			m_bUnbanButton.Enabled = m_banPermanentlyButton.Enabled = banGridView.GetSelectedRows( ).Length > 0;
		}

		void HandleBanBindingCurrentItemChanged( object sender, EventArgs e )
		{
			// Also driven by the binding position, so the links update when the list is replaced.
			m_bUnbanButton.Enabled = m_banPermanentlyButton.Enabled = ( banBindingSource.Current != null );
		}

		void HandleViewBanPermanently( object sender, LinkLabelLinkClickedEventArgs e )
		{
			// One evaluator per site, built from the current config, tests whether an address is
			// already denied by existing rules.
			Dictionary<Guid, IpFilters.IpFilterEvaluator> ipFilter = new Dictionary<Guid, IpFilters.IpFilterEvaluator>();
			foreach( ConfigDataSet.SiteRow siteRow in AppState.ServerLink.GetConfig( ).Site )
			{
				ipFilter[siteRow.SiteID] = new IpFilters.IpFilterEvaluator( AppState.ServerLink.GetConfig( ), siteRow.IPFilterRow, AppState.ServerLink.IPFilterNameResolver );
			}

			// One dialog instance is reused for every prompt in this handler. Its title and icon
			// are set once.
			MsgBox yesNoAll = new MsgBox();
			yesNoAll.Title = "Add IP Filter Rule";
			yesNoAll.Icon = MessageBoxIcon.Information;
			List<ConfigDataSet.IPFilterRuleRow> addRuleList = new List<ConfigDataSet.IPFilterRuleRow>( );
			foreach ( int selectedRow in banGridView.GetSelectedRows( ) )
			{
				AutoBanRow row = (AutoBanRow)banGridView.GetRow( selectedRow );
				ConfigDataSet.SiteRow siteRow = AppState.ServerLink.GetConfig( ).Site.FindBySiteID( row.SiteID );
				bool ruleExists = false;
				// Finds an existing Deny rule whose mask exactly equals the address string. Wider
				// masks are not matched here; the evaluator check below catches them.
				foreach( ConfigDataSet.IPFilterRuleRow dupeCheck in siteRow.IPFilterRow.GetIPFilterRuleRows(  ) )
				{
					if( dupeCheck.Action == (int)IPFilterAction.Deny && dupeCheck.Mask == row.IPAddress )
					{
						ruleExists = true;
						break;
					}
				}
				if ( ruleExists )
				{
					yesNoAll.SetText( "An IP filter rule for the IP address, {0}, already exists.\n\nIf you find that the IP address is still being allowed \nthrough then it may be because you have allow-over-deny \nset and another rule is overriding the specific rule.", row.IPAddress );
					yesNoAll.Buttons = MessageBoxButtons.OK;
					yesNoAll.ShowDialog( this );
					continue;
				}

				// The second argument is passed as null. When the result is Deny, GetLastMessage
				// supplies the rule text shown in the prompt.
				if ( ipFilter[row.SiteID].GetAction( System.Net.IPAddress.Parse(row.IPAddress), null ) == IPFilterAction.Deny )
				{
					yesNoAll.SetText( "The IP address, {0}, is already banned by the filter rule, {1}.\nDo you want add an rule for this specific IP address?", row.IPAddress, ipFilter[row.SiteID].GetLastMessage() );
					yesNoAll.Buttons = MessageBoxButtons.YesNo;
					// Answering No skips this address. Yes falls through and creates a specific
					// rule.
					if ( yesNoAll.ShowDialog( this ) == DialogResult.No )
						continue;
				}

				// The row is created but not yet added to the table, so cancelling the final
				// prompt leaves the config unchanged.
				ConfigDataSet.IPFilterRuleRow filterRule = AppState.ServerLink.GetConfig( ).IPFilterRule.NewIPFilterRuleRow(  );
				filterRule.IPFilterRuleID = Guid.NewGuid(  );
				filterRule.IPFilterRow = siteRow.IPFilterRow;
				filterRule.Mask = row.IPAddress;
				filterRule.Action = (int)IPFilterAction.Deny;
				filterRule.CreatedTime = filterRule.ModifiedTime = DateTime.Now;
				addRuleList.Add( filterRule );
			}
			// Reached when every selected address was skipped as a duplicate or declined.
			if ( addRuleList.Count == 0 )
			{
				yesNoAll.Text = "No IP filter rules added.";
				yesNoAll.Buttons = MessageBoxButtons.OK;
				yesNoAll.ShowDialog( this );
				return;
			}
				
			// For two rules with masks A and B, the text becomes "Adding IP filter rules: deny A,
			// deny B".
			yesNoAll.SetText( "Adding IP filter rule{0}: ", addRuleList.Count > 1 ? "s" : "" );
			for ( int i = 0; i < addRuleList.Count; i++ )
			{
				if ( i > 0 )
					yesNoAll.Text += ", ";
				yesNoAll.Text += "deny " + addRuleList[i].Mask;
			}
			yesNoAll.ShowAgainTag = "banIpPermanently";
			yesNoAll.Buttons = MessageBoxButtons.OKCancel;
			if ( yesNoAll.ShowDialog( this ) == DialogResult.Cancel )
				return;
			foreach ( ConfigDataSet.IPFilterRuleRow ipFilterRuleRow in addRuleList )
			{
				// Rules are added to the in-memory config returned by GetConfig. This method does
				// not save them.
				AppState.ServerLink.GetConfig( ).IPFilterRule.AddIPFilterRuleRow( ipFilterRuleRow );
			}
		}

		void HandleAutoBanTimeEditCustomDisplayText( object sender, CustomDisplayTextEventArgs e )
		{
			// Only the MaxValue marker is replaced. Every other time keeps the "G" date format.
			if( e.Value is DateTime && ((DateTime)e.Value) == DateTime.MaxValue )
			{
				e.DisplayText = "Next restart";
			}
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// Releases the binding source and tooltip held by components.
			if( disposing && ( components != null ) )
			{
				components.Dispose(  );
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent( )
		{
			this.components = new System.ComponentModel.Container( );
			this.m_banPermanentlyButton = new System.Windows.Forms.LinkLabel( );
			this.banGrid = new DevExpress.XtraGrid.GridControl( );
			this.banBindingSource = new System.Windows.Forms.BindingSource( this.components );
			this.banGridView = new DevExpress.XtraGrid.Views.Grid.GridView( );
			this.colSite = new DevExpress.XtraGrid.Columns.GridColumn( );
			this.colIPAddress = new DevExpress.XtraGrid.Columns.GridColumn( );
			this.colBanStartTime = new DevExpress.XtraGrid.Columns.GridColumn( );
			this.autoBanTimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit( );
			this.colBanEndTime = new DevExpress.XtraGrid.Columns.GridColumn( );
			this.colRejectCount = new DevExpress.XtraGrid.Columns.GridColumn( );
			this.m_bUnbanAllButton = new System.Windows.Forms.LinkLabel( );
			this.m_bUnbanButton = new System.Windows.Forms.LinkLabel( );
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			( (System.ComponentModel.ISupportInitialize)( this.banGrid ) ).BeginInit( );
			( (System.ComponentModel.ISupportInitialize)( this.banBindingSource ) ).BeginInit( );
			( (System.ComponentModel.ISupportInitialize)( this.banGridView ) ).BeginInit( );
			( (System.ComponentModel.ISupportInitialize)( this.autoBanTimeEdit ) ).BeginInit( );
			this.SuspendLayout( );
			// 
			// m_banPermanentlyButton
			// 
			this.m_banPermanentlyButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_banPermanentlyButton.AutoSize = true;
			this.m_banPermanentlyButton.Enabled = false;
			this.m_banPermanentlyButton.Location = new System.Drawing.Point( 390, 170 );
			this.m_banPermanentlyButton.Name = "banPermanently";
			this.m_banPermanentlyButton.Size = new System.Drawing.Size( 199, 13 );
			this.m_banPermanentlyButton.TabIndex = 6;
			this.m_banPermanentlyButton.TabStop = true;
			this.m_banPermanentlyButton.Text = "Permanently ban selected IP address(es)";
			this.m_banPermanentlyButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.HandleViewBanPermanently );
			// 
			// banGrid
			// 
			this.banGrid.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.banGrid.DataSource = this.banBindingSource;
			this.banGrid.Location = new System.Drawing.Point( 3, 3 );
			this.banGrid.MainView = this.banGridView;
			this.banGrid.Name = "banGrid";
			this.banGrid.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.autoBanTimeEdit} );
			this.banGrid.Size = new System.Drawing.Size( 586, 164 );
			this.banGrid.TabIndex = 0;
			this.banGrid.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.banGridView} );
			// 
			// banBindingSource
			// 
			this.banBindingSource.DataSource = typeof( AutoBanRow );
			this.banBindingSource.CurrentChanged += new System.EventHandler( this.HandleBanBindingCurrentItemChanged );
			// 
			// banGridView
			// 
			this.banGridView.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colSite,
			this.colIPAddress,
			this.colBanStartTime,
			this.colBanEndTime,
			this.colRejectCount} );
			this.banGridView.GridControl = this.banGrid;
			this.banGridView.Name = "banGridView";
			this.banGridView.OptionsBehavior.Editable = false;
			this.banGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.banGridView.OptionsSelection.MultiSelect = true;
			this.banGridView.OptionsView.ShowGroupPanel = false;
			this.banGridView.OptionsView.ShowHorzLines = false;
			this.banGridView.OptionsView.ShowIndicator = false;
			this.banGridView.OptionsView.ShowVertLines = false;
			this.banGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler( this.HandleBanGridViewSelection );
			// 
			// colSite
			// 
			this.colSite.Caption = "Site";
			this.colSite.FieldName = "Site";
			this.colSite.Name = "colSite";
			this.colSite.OptionsColumn.ReadOnly = true;
			this.colSite.ToolTip = "Site that the IP address is banned for.";
			this.colSite.Visible = true;
			this.colSite.VisibleIndex = 0;
			this.colSite.Width = 84;
			// 
			// colIPAddress
			// 
			this.colIPAddress.Caption = "IP Address";
			this.colIPAddress.FieldName = "IPAddress";
			this.colIPAddress.Name = "colIPAddress";
			this.colIPAddress.OptionsColumn.ReadOnly = true;
			this.colIPAddress.ToolTip = "Banned IP address.";
			this.colIPAddress.Visible = true;
			this.colIPAddress.VisibleIndex = 1;
			this.colIPAddress.Width = 120;
			// 
			// colBanStartTime
			// 
			this.colBanStartTime.Caption = "Begin Time";
			this.colBanStartTime.ColumnEdit = this.autoBanTimeEdit;
			this.colBanStartTime.FieldName = "BanStartTime";
			this.colBanStartTime.Name = "colBanStartTime";
			this.colBanStartTime.OptionsColumn.ReadOnly = true;
			this.colBanStartTime.ToolTip = "When the ban began";
			this.colBanStartTime.Visible = true;
			this.colBanStartTime.VisibleIndex = 2;
			this.colBanStartTime.Width = 129;
			// 
			// autoBanTimeEdit
			// 
			this.autoBanTimeEdit.AutoHeight = false;
			this.autoBanTimeEdit.DisplayFormat.FormatString = "G";
			this.autoBanTimeEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.autoBanTimeEdit.Name = "autoBanTimeEdit";
			this.autoBanTimeEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler( this.HandleAutoBanTimeEditCustomDisplayText );
			// 
			// colBanEndTime
			// 
			this.colBanEndTime.Caption = "End Time";
			this.colBanEndTime.ColumnEdit = this.autoBanTimeEdit;
			this.colBanEndTime.FieldName = "BanEndTime";
			this.colBanEndTime.Name = "colBanEndTime";
			this.colBanEndTime.OptionsColumn.ReadOnly = true;
			this.colBanEndTime.ToolTip = "When the ban expires.";
			this.colBanEndTime.Visible = true;
			this.colBanEndTime.VisibleIndex = 3;
			this.colBanEndTime.Width = 132;
			// 
			// colRejectCount
			// 
			this.colRejectCount.Caption = "No. of Blocks";
			this.colRejectCount.FieldName = "RejectCount";
			this.colRejectCount.Name = "colRejectCount";
			this.colRejectCount.OptionsColumn.ReadOnly = true;
			this.colRejectCount.ToolTip = "Number of times this ban has blocked a connection-attempt.";
			this.colRejectCount.Visible = true;
			this.colRejectCount.VisibleIndex = 4;
			this.colRejectCount.Width = 105;
			// 
			// m_bUnbanAllButton
			// 
			this.m_bUnbanAllButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.m_bUnbanAllButton.AutoSize = true;
			this.m_bUnbanAllButton.Enabled = false;
			this.m_bUnbanAllButton.Location = new System.Drawing.Point( 131, 170 );
			this.m_bUnbanAllButton.Name = "unbanAll";
			this.m_bUnbanAllButton.Size = new System.Drawing.Size( 86, 13 );
			this.m_bUnbanAllButton.TabIndex = 5;
			this.m_bUnbanAllButton.TabStop = true;
			this.m_bUnbanAllButton.Text = "Remove all bans";
			this.toolTip.SetToolTip( this.m_bUnbanAllButton, "Remove all bans.  Clients from these IP addresses will be able to connect again." );
			this.m_bUnbanAllButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.HandleUnbanAll );
			// 
			// m_bUnbanButton
			// 
			this.m_bUnbanButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.m_bUnbanButton.AutoSize = true;
			this.m_bUnbanButton.Enabled = false;
			this.m_bUnbanButton.Location = new System.Drawing.Point( 3, 170 );
			this.m_bUnbanButton.Name = "unban";
			this.m_bUnbanButton.Size = new System.Drawing.Size( 122, 13 );
			this.m_bUnbanButton.TabIndex = 4;
			this.m_bUnbanButton.TabStop = true;
			this.m_bUnbanButton.Text = "Remove selected ban(s)";
			this.toolTip.SetToolTip( this.m_bUnbanButton, "Remove selected bans.  Clients from these IP addresses will be able to connect again." );
			this.m_bUnbanButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.HandleUnban );
			// 
			// AutoBanView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.m_banPermanentlyButton );
			this.Controls.Add( this.m_bUnbanAllButton );
			this.Controls.Add( this.m_bUnbanButton );
			this.Controls.Add( this.banGrid );
			this.Name = "AutoBanView";
			this.Size = new System.Drawing.Size( 592, 188 );
			this.ViewOpening += new System.ComponentModel.CancelEventHandler( this.HandleViewOpening );
			this.ViewRefreshing += new System.EventHandler( this.HandleViewRefreshing );
			this.InterfaceSwitched += new InterfaceSwitchedEventHandler( this.HandleInterfaceSwitched );
			( (System.ComponentModel.ISupportInitialize)( this.banGrid ) ).EndInit( );
			( (System.ComponentModel.ISupportInitialize)( this.banBindingSource ) ).EndInit( );
			( (System.ComponentModel.ISupportInitialize)( this.banGridView ) ).EndInit( );
			( (System.ComponentModel.ISupportInitialize)( this.autoBanTimeEdit ) ).EndInit( );
			this.ResumeLayout( false );
			this.PerformLayout( );
		}
	}

	/// <summary>
	/// An auto ban row containing just the data we need.
	/// </summary>
	public
	class AutoBanRow
	{
		/// <summary>
		/// Creates an auto ban row.
		/// </summary>
		public AutoBanRow( Guid siteID, string site, string ipAddress, DateTime startTime, DateTime endTime, int rejectCount )
		{
			// Values are set once and exposed read-only. The property names are the FieldName
			// bindings of the grid columns, so renaming one breaks its column.
			m_siteID		= siteID;
			m_site			= site;
			m_ipAddress		= ipAddress;
			m_banStartTime	= startTime;
			m_banEndTime	= endTime;
			m_rejectCount	= rejectCount;
		}
		/// <summary>
		/// The unique identifier of the site.
		/// </summary>
		public Guid SiteID { get { return m_siteID; } }
		/// <summary>
		/// Displayable name of the site.
		/// </summary>
		public string Site { get { return m_site; } }
		/// <summary>
		/// Auto-banned IP address.
		/// </summary>
		public string IPAddress { get { return m_ipAddress; } }
		/// <summary>
		/// When the ban began.
		/// </summary>
		public DateTime BanStartTime { get { return m_banStartTime; } }
		/// <summary>
		/// When the ban expires.
		/// </summary>
		public DateTime BanEndTime { get { return m_banEndTime; } }
		/// <summary>
		/// Number of connections rejected due to this auto-ban.
		/// </summary>
		public int RejectCount { get { return m_rejectCount; } }

		/// <summary>
		/// Backing fields for the read-only properties. SiteID has no grid column; the unban and
		/// permanent-ban handlers use it to address the site.
		/// </summary>
		private Guid m_siteID;
		private string m_site;
		private string m_ipAddress;
		private DateTime m_banStartTime;
		private DateTime m_banEndTime;
		private int m_rejectCount;
	}
}
