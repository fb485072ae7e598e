/*
 * Shows the server's live connections in a DevExpress grid and lets the operator kill selected
 * sessions or all non-admin sessions. Each refresh fetches an array of ConnectionInfo from
 * AppState.ServerLink, rebuilds a map keyed by SessionID under syncRoot, and then binds the array
 * to the grid. The remote-address column is drawn through that map, so the map must be filled
 * before the grid gets the new list. The kill handlers call KillSession once per session and then
 * refresh. Any exception from either kill handler is shown to the user and logged. Disk usage is
 * turned into readable units, and its column is shown or hidden by edition.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using EnterpriseDT.Net.FtpServer.Admin;
using DevExpress.Data;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.License;
using System.Collections.Generic;
using EnterpriseDT.Util;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Monitoring
{
	/// <summary>
	/// View for connections monitoring
	/// </summary>
	public class ConnectionView : ViewBase
	{
		/// <summary>
		/// Used only by MsgBox.ShowAndLog when a kill handler catches an exception.
		/// </summary>
		private EnterpriseDT.Util.Debug.Logger log;
		/// <summary>
		/// Guards connectionCollection, which DoRefresh writes and the remote-address renderer
		/// reads.
		/// </summary>
		private object syncRoot = new object();
		/// <summary>
		/// PrepareGridView comes after InitializeComponent because connectionGridView does not
		/// exist until InitializeComponent creates it.
		/// </summary>
		public ConnectionView()
		{
			InitializeComponent();
			log = EnterpriseDT.Util.Debug.Logger.GetLogger("ConnectionView");

            PrepareGridView(connectionGridView);
		}

        private void OnViewOpening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Every ViewRefreshing event fetches a fresh connection list from the server.
        /// </summary>
        private void OnViewRefreshing(object sender, EventArgs e)
        {
            DoRefresh();
        }

        void OnInterfaceSwitched(object sender, InterfaceSwitchedEventArgs e)
        {
            // Disk usage is shown only for Server edition and above.
            colCurrentStorageUsed.Visible = e.Edition >= Edition.Professional;
        }

		private void DoRefresh()
		{
            // The remote call runs before the lock is taken, so address cells are not held up
            // while the server answers.
            ConnectionInfo[] connections = AppState.ServerLink.GetAllConnections();
            lock (syncRoot)
            {
                // The map is rebuilt before the grid gets the new list, so each row's SessionID
                // can be found when the address column is drawn. If an ID appears twice, the last
                // one wins and nothing is thrown.
                connectionCollection.Clear();
                foreach (ConnectionInfo info in connections)
                {
                    connectionCollection[info.SessionID] = info;
                }
            }
            // Binding the new array replaces the old rows. Count then reflects it, so Kill all is
            // enabled whenever at least one row exists, even if every row is an admin connection.
            connectionBindingSource.DataSource = connections;
            killAll.Enabled = connectionBindingSource.Count > 0;
		}

		/// <summary>
		/// Both this handler and the grid's SelectionChanged set kill.Enabled, and whichever event
		/// fires last decides the state.
		/// </summary>
		private void connectionBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			kill.Enabled = (connectionBindingSource.Current != null);
		}

		private void kill_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
                ConnectionInfo info;
			    // GetSelectedRows returns grid row handles. GetRow maps each handle back to its
			    // bound object, and the "as" cast together with the null check skips any row that
			    // is not a ConnectionInfo.
			    foreach (int handle in connectionGridView.GetSelectedRows())
			    {
			        info = connectionGridView.GetRow(handle) as ConnectionInfo;
                    // Admin connections are never killed, so their rows stay after the refresh.
                    if (info != null && !info.IsAdminConnection)
                    {
                        AppState.ServerLink.KillSession(info.SiteID, info.SessionID);
                    }
                }
                // Runs only if every KillSession call succeeded. After the refresh, the killed
                // sessions drop out of the grid.
                DoRefresh();
			}
			catch (Exception ex)
			{
				MsgBox.ShowAndLog(this, ex, log);
			}

		}

		private void connectionGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
		    kill.Enabled = connectionGridView.GetSelectedRows().Length > 0;
		}

		private void killAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
			    // The loop reads the bound list, which does not change until DoRefresh replaces it
			    // after the loop. If a KillSession call throws, the remaining sessions are left
			    // alone and no refresh happens.
			    foreach (ConnectionInfo info in connectionBindingSource)
			    {
			        if (!info.IsAdminConnection)
			        {
                        AppState.ServerLink.KillSession(info.SiteID, info.SessionID);
			        }
			    }
                DoRefresh();
			}
			catch (Exception ex)
			{
				MsgBox.ShowAndLog(this, ex, log);
			}

		}


		/// <summary>
		/// Displays the disk usage of a session in a human-readable way
		/// </summary>
		private void diskQuotaEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			// Values that are not longs, such as null, keep the grid's default text.
			if (e.Value is long)
			{
				// Converting to decimal lets the divisions below keep fractional parts.
				decimal val = (decimal) (long) e.Value;
				// Values below -1 and exactly -1 are status markers, not byte counts.
				if (val < -1)
				{
					e.DisplayText = "No quota";
					return;
				}
				if (val == -1)
				{
					e.DisplayText = "Calculating";
					return;
				}

				string suffix = "B";

				// A unit is used only when the value is more than ten of that unit. For example,
				// 5,000,000 bytes is above 10,240 but not above 10,485,760, so it shows as
				// "4,882.8 kB". The M suffix keeps the products in decimal, because 1024^4 and
				// larger do not fit in an int.
				if (val > 10*1024M*1024*1024*1024*1024)			
				{
					val /= 1024*1024*1024*1024M*1024M;
					suffix = "PB";
				}
				else
					if (val > 10*1024M*1024*1024*1024)			
				{
					val /= 1024*1024*1024*1024M;
					suffix = "TB";
				}
				else
					if (val > 10*1024M*1024*1024)			
				{
					val /= 1024*1024*1024;
					suffix = "GB";
				}
				else
					if (val > 10*1024*1024M)			
				{
					val /= 1024*1024;
					suffix = "MB";
				}
				else
					if (val > 10*1024M)			
				{
					val /= 1024;
					suffix = "kB";
				}

				// Plain byte counts are whole numbers, so no decimal place is shown for them.
				string format = suffix == "B" ? "{0:###,###,##0} {1}" : "{0:###,###,##0.#} {1}";
				// Rounds to one place and then formats. For example, 10,241 bytes is above 10,240,
				// so it becomes 10.0009765625 kB, which rounds to 10.0 and shows as "10 kB"
				// because "#" drops the trailing zero. Exactly 10,240 bytes stays "10,240 B".
				e.DisplayText = String.Format(format, Decimal.Round(val, 1), suffix); 
			}
		}

		/// <summary>
		/// Displays the remote address and port of a session
		/// </summary>
        private void remoteAddressEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            lock(syncRoot)
            {
                // The column is bound to SessionID, so e.Value is a session ID, not an address.
                // The lookup expects DoRefresh to have stored that ID already. It shares syncRoot
                // with DoRefresh so it never reads the map while it is being rebuilt.
                ConnectionInfo info = connectionCollection[(int) e.Value];
                // Cells are shown as address, then a colon, then port.
                e.DisplayText = info.RemoteAddress + ":" + info.RemotePort;
            }
        }
        
        #region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing is true only on an explicit Dispose call. The container releases the
			// binding source and the tooltip, which were created with it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            connectionGrid = new DevExpress.XtraGrid.GridControl();
            connectionBindingSource = new System.Windows.Forms.BindingSource(components);
            connectionGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colConnectTime = new DevExpress.XtraGrid.Columns.GridColumn();
            timeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            colLoginTime = new DevExpress.XtraGrid.Columns.GridColumn();
            colSiteName = new DevExpress.XtraGrid.Columns.GridColumn();
            colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            userNameEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            colRemoteAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            remoteAddressEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            colLocalPort = new DevExpress.XtraGrid.Columns.GridColumn();
            colProtocol = new DevExpress.XtraGrid.Columns.GridColumn();
            colCurrentStorageUsed = new DevExpress.XtraGrid.Columns.GridColumn();
            diskUsageEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            killAll = new System.Windows.Forms.LinkLabel();
            kill = new System.Windows.Forms.LinkLabel();
            connectionToolTip = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)(this.connectionGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.remoteAddressEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diskUsageEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // connectionGrid
            // 
            this.connectionGrid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.connectionGrid.DataSource = this.connectionBindingSource;
            this.connectionGrid.Location = new System.Drawing.Point(3, 3);
            this.connectionGrid.MainView = this.connectionGridView;
            this.connectionGrid.Name = "connectionGrid";
            this.connectionGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.timeEdit,
            this.userNameEdit,
            this.diskUsageEdit,
            this.remoteAddressEdit});
            this.connectionGrid.Size = new System.Drawing.Size(575, 179);
            this.connectionGrid.TabIndex = 0;
            this.connectionGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.connectionGridView});
            // 
            // connectionBindingSource
            // 
            this.connectionBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Admin.ConnectionInfo);
            this.connectionBindingSource.CurrentChanged += new System.EventHandler(this.connectionBindingSource_CurrentChanged);
            // 
            // connectionGridView
            // 
            this.connectionGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colConnectTime,
            this.colLoginTime,
            this.colSiteName,
            this.colUserName,
            this.colRemoteAddress,
            this.colLocalPort,
            this.colProtocol,
            this.colCurrentStorageUsed});
            this.connectionGridView.GridControl = this.connectionGrid;
            this.connectionGridView.Name = "connectionGridView";
            this.connectionGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.connectionGridView.OptionsSelection.MultiSelect = true;
            this.connectionGridView.OptionsView.ShowGroupPanel = false;
            this.connectionGridView.OptionsView.ShowHorzLines = false;
            this.connectionGridView.OptionsView.ShowIndicator = false;
            this.connectionGridView.OptionsView.ShowVertLines = false;
            this.connectionGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.connectionGridView_SelectionChanged);
            // 
            // colConnectTime
            // 
            this.colConnectTime.Caption = "Connected";
            this.colConnectTime.ColumnEdit = this.timeEdit;
            this.colConnectTime.FieldName = "ConnectTime";
            this.colConnectTime.MinWidth = 96;
            this.colConnectTime.Name = "colConnectTime";
            this.colConnectTime.OptionsColumn.AllowEdit = false;
            this.colConnectTime.Visible = true;
            this.colConnectTime.VisibleIndex = 5;
            this.colConnectTime.Width = 127;
            // 
            // timeEdit
            // 
            this.timeEdit.AutoHeight = false;
            this.timeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEdit.DisplayFormat.FormatString = "G";
            this.timeEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeEdit.Name = "timeEdit";
            // 
            // colLoginTime
            // 
            this.colLoginTime.Caption = "Logged In";
            this.colLoginTime.ColumnEdit = this.timeEdit;
            this.colLoginTime.FieldName = "LoginTime";
            this.colLoginTime.Name = "colLoginTime";
            this.colLoginTime.OptionsColumn.AllowEdit = false;
            this.colLoginTime.Width = 118;
            // 
            // colSiteName
            // 
            this.colSiteName.Caption = "Site";
            this.colSiteName.FieldName = "SiteName";
            this.colSiteName.MinWidth = 48;
            this.colSiteName.Name = "colSiteName";
            this.colSiteName.OptionsColumn.AllowEdit = false;
            this.colSiteName.Visible = true;
            this.colSiteName.VisibleIndex = 0;
            this.colSiteName.Width = 48;
            // 
            // colUserName
            // 
            this.colUserName.Caption = "Username";
            this.colUserName.ColumnEdit = this.userNameEdit;
            this.colUserName.FieldName = "UserName";
            this.colUserName.MinWidth = 68;
            this.colUserName.Name = "colUserName";
            this.colUserName.OptionsColumn.AllowEdit = false;
            this.colUserName.ToolTip = "59";
            this.colUserName.Visible = true;
            this.colUserName.VisibleIndex = 1;
            this.colUserName.Width = 69;
            // 
            // userNameEdit
            // 
            this.userNameEdit.AutoHeight = false;
            this.userNameEdit.Name = "userNameEdit";
            this.userNameEdit.NullText = "<not logged in>";
            // 
            // colRemoteAddress
            // 
            this.colRemoteAddress.Caption = "Remote Address";
            this.colRemoteAddress.ColumnEdit = this.remoteAddressEdit;
            this.colRemoteAddress.FieldName = "SessionID";
            this.colRemoteAddress.MinWidth = 99;
            this.colRemoteAddress.Name = "colRemoteAddress";
            this.colRemoteAddress.OptionsColumn.AllowEdit = false;
            this.colRemoteAddress.Visible = true;
            this.colRemoteAddress.VisibleIndex = 3;
            this.colRemoteAddress.Width = 100;
            // 
            // remoteAddressEdit
            // 
            this.remoteAddressEdit.AutoHeight = false;
            this.remoteAddressEdit.Name = "remoteAddressEdit";
            this.remoteAddressEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.remoteAddressEdit_CustomDisplayText);
            // 
            // colLocalPort
            // 
            this.colLocalPort.Caption = "Local Port";
            this.colLocalPort.FieldName = "LocalPort";
            this.colLocalPort.MinWidth = 75;
            this.colLocalPort.Name = "colLocalPort";
            this.colLocalPort.OptionsColumn.AllowEdit = false;
            this.colLocalPort.Visible = true;
            this.colLocalPort.VisibleIndex = 4;
            this.colLocalPort.Width = 76;
            // 
            // colProtocol
            // 
            this.colProtocol.Caption = "Protocol";
            this.colProtocol.FieldName = "Protocol";
            this.colProtocol.MinWidth = 60;
            this.colProtocol.Name = "colProtocol";
            this.colProtocol.OptionsColumn.AllowEdit = false;
            this.colProtocol.Visible = true;
            this.colProtocol.VisibleIndex = 2;
            this.colProtocol.Width = 61;
            // 
            // colCurrentStorageUsed
            // 
            this.colCurrentStorageUsed.Caption = "Disk Usage";
            this.colCurrentStorageUsed.ColumnEdit = this.diskUsageEdit;
            this.colCurrentStorageUsed.FieldName = "DiskUsage";
            this.colCurrentStorageUsed.MinWidth = 72;
            this.colCurrentStorageUsed.Name = "colCurrentStorageUsed";
            this.colCurrentStorageUsed.OptionsColumn.AllowEdit = false;
            this.colCurrentStorageUsed.Visible = true;
            this.colCurrentStorageUsed.VisibleIndex = 6;
            this.colCurrentStorageUsed.Width = 72;
            // 
            // diskUsageEdit
            // 
            this.diskUsageEdit.AutoHeight = false;
            this.diskUsageEdit.Name = "diskUsageEdit";
            this.diskUsageEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.diskQuotaEdit_CustomDisplayText);
            // 
            // killAll
            // 
            this.killAll.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.killAll.AutoSize = true;
            this.killAll.Enabled = false;
            this.killAll.Location = new System.Drawing.Point(139, 185);
            this.killAll.Name = "killAll";
            this.killAll.Size = new System.Drawing.Size(94, 13);
            this.killAll.TabIndex = 3;
            this.killAll.TabStop = true;
            this.killAll.Text = "Kill all connections";
            this.killAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.killAll_LinkClicked);
            // 
            // kill
            // 
            this.kill.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.kill.AutoSize = true;
            this.kill.Enabled = false;
            this.kill.Location = new System.Drawing.Point(3, 185);
            this.kill.Name = "kill";
            this.kill.Size = new System.Drawing.Size(130, 13);
            this.kill.TabIndex = 2;
            this.kill.TabStop = true;
            this.kill.Text = "Kill selected connection(s)";
            this.kill.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.kill_LinkClicked);
            // 
            // ConnectionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.connectionGrid);
            this.Controls.Add(this.killAll);
            this.Controls.Add(this.kill);
            this.Name = "ConnectionView";
            this.Size = new System.Drawing.Size(581, 203);
            this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.OnViewOpening);
            this.ViewRefreshing += new System.EventHandler(this.OnViewRefreshing);
            this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.OnInterfaceSwitched);
            ((System.ComponentModel.ISupportInitialize)(this.connectionGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.remoteAddressEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diskUsageEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
		#endregion

        /// <summary>
        /// Maps each SessionID to its connection so the remote-address column can look up its row.
        /// It is cleared and refilled on every refresh.
        /// </summary>
        private Dictionary<int, ConnectionInfo> connectionCollection = new Dictionary<int, ConnectionInfo>();
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl connectionGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView connectionGridView;
        private System.Windows.Forms.BindingSource connectionBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit;
        /// <summary>
        /// Starts disabled and is enabled while at least one row is current or selected.
        /// </summary>
        private System.Windows.Forms.LinkLabel kill;
        private DevExpress.XtraGrid.Columns.GridColumn colConnectTime;
        private DevExpress.XtraGrid.Columns.GridColumn colLoginTime;
        private DevExpress.XtraGrid.Columns.GridColumn colSiteName;
        private DevExpress.XtraGrid.Columns.GridColumn colUserName;
        private DevExpress.XtraGrid.Columns.GridColumn colRemoteAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalPort;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit userNameEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colProtocol;
        /// <summary>
        /// Starts disabled. Each refresh enables it when the bound list has rows.
        /// </summary>
        private System.Windows.Forms.LinkLabel killAll;
        private System.Windows.Forms.ToolTip connectionToolTip;
        /// <summary>
        /// Bound to DiskUsage and drawn by diskQuotaEdit_CustomDisplayText. OnInterfaceSwitched
        /// changes its Visible setting.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentStorageUsed;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit diskUsageEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit remoteAddressEdit;
	}
}
