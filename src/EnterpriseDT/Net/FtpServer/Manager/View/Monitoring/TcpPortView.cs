/*
 * Shows the server's TCP connections in a read-only grid. On each ViewRefreshing event the handler
 * fetches a fresh TcpMonitorDataSet from AppState.ServerLink. It binds the dataset's "TcpPort"
 * table to the grid through a BindingSource. Seven grid columns match rows to data by FieldName.
 * Column widths are fitted only once, after the first data load.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using EnterpriseDT.Net.FtpServer.Manager.View;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using System.ComponentModel;
using EnterpriseDT.Net.FtpServer.Admin;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Monitoring
{
	public class TcpPortView : ViewBase
	{
		#region Fields

		/// <summary>
		/// Set after the first refresh has fitted column widths and never reset, so each view
		/// instance fits its widths at most once.
		/// </summary>
		private bool bestFit = false;

		#endregion

		#region Data Binding Source

		private IContainer components;
		private GridControl tcpPortGrid;
		private GridView tcpPortGridView;
		private GridColumn colLocalIPAddress;
		private GridColumn colLocalPort;
		private GridColumn colRemotePort;
		private GridColumn colRemoteIPAddress;
		private GridColumn colState;
		private GridColumn colProcessID;
		private GridColumn colProcessName;
		private System.Windows.Forms.BindingSource tcpMonitorDataSetBindingSource;

		#endregion

		public TcpPortView()
		{
			InitializeComponent();

			// Must follow InitializeComponent, because the grid view only exists once that method
			// has created it.
			PrepareGridView(this.tcpPortGridView);
		}

		private void TcpPortView_ViewRefreshing(object sender, System.EventArgs e)
		{
			// Fetched anew on every refresh; a result of any other type throws on this cast.
			TcpMonitorDataSet tcpPortDataset = 
				(TcpMonitorDataSet) AppState.ServerLink.GetTcpUsage();

			// The binding source keeps DataMember "TcpPort", so each fetched dataset must hold a
			// table of that name.
			tcpMonitorDataSetBindingSource.DataSource = tcpPortDataset;
			// Under Mono the designer's type-only DataSource cleared the member: set it again.
			tcpMonitorDataSetBindingSource.DataMember = "TcpPort";

			//resize column width to content
			if(!bestFit)
			{
				// Runs after the new data is bound so widths fit real rows; done only on the first
				// refresh, so later refreshes keep the current widths.
				tcpPortGridView.BestFitColumns();
				bestFit = true;
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tcpPortGrid = new DevExpress.XtraGrid.GridControl();
            this.tcpMonitorDataSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tcpPortGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLocalIPAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalPort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemoteIPAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemotePort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProcessName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProcessID = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tcpPortGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcpMonitorDataSetBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcpPortGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tcpPortGrid
            // 
            this.tcpPortGrid.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right;
            this.tcpPortGrid.DataSource = this.tcpMonitorDataSetBindingSource;
            this.tcpPortGrid.Location = new System.Drawing.Point(3, 3);
            this.tcpPortGrid.MainView = this.tcpPortGridView;
            this.tcpPortGrid.Name = "tcpPortGrid";
            this.tcpPortGrid.Size = new System.Drawing.Size(1099, 299);
            this.tcpPortGrid.TabIndex = 0;
            this.tcpPortGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tcpPortGridView});
            // 
            // tcpMonitorDataSetBindingSource
            // 
            this.tcpMonitorDataSetBindingSource.DataMember = "TcpPort";
            this.tcpMonitorDataSetBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Admin.TcpMonitorDataSet);
            // 
            // tcpPortGridView
            // 
            this.tcpPortGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLocalIPAddress,
            this.colLocalPort,
            this.colRemoteIPAddress,
            this.colRemotePort,
            this.colState,
            this.colProcessID,
            this.colProcessName});
            this.tcpPortGridView.GridControl = this.tcpPortGrid;
            this.tcpPortGridView.Name = "tcpPortGridView";
            this.tcpPortGridView.OptionsBehavior.Editable = false;
            this.tcpPortGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tcpPortGridView.OptionsView.ShowGroupPanel = false;
            this.tcpPortGridView.OptionsView.ShowIndicator = false;
            // 
            // colLocalIPAddress
            // 
            this.colLocalIPAddress.Caption = "Local IP";
            this.colLocalIPAddress.FieldName = "LocalIPAddress";
            this.colLocalIPAddress.Name = "colLocalIPAddress";
            this.colLocalIPAddress.Visible = true;
            this.colLocalIPAddress.VisibleIndex = 0;
            // 
            // colLocalPort
            // 
            this.colLocalPort.FieldName = "LocalPort";
            this.colLocalPort.Name = "colLocalPort";
            this.colLocalPort.Visible = true;
            this.colLocalPort.VisibleIndex = 1;
            // 
            // colRemoteIPAddress
            // 
            this.colRemoteIPAddress.Caption = "Remote IP";
            this.colRemoteIPAddress.FieldName = "RemoteIPAddress";
            this.colRemoteIPAddress.Name = "colRemoteIPAddress";
            this.colRemoteIPAddress.Visible = true;
            this.colRemoteIPAddress.VisibleIndex = 2;
            // 
            // colRemotePort
            // 
            this.colRemotePort.FieldName = "RemotePort";
            this.colRemotePort.Name = "colRemotePort";
            this.colRemotePort.Visible = true;
            this.colRemotePort.VisibleIndex = 3;
            // 
            // colState
            // 
            this.colState.FieldName = "State";
            this.colState.Name = "colState";
            this.colState.Visible = true;
            this.colState.VisibleIndex = 4;
            // 
            // colProcessName
            // 
            this.colProcessName.FieldName = "ProcessName";
            this.colProcessName.Name = "colProcessName";
            this.colProcessName.Visible = true;
            this.colProcessName.VisibleIndex = 5;
            // 
            // colProcessID
            // 
            this.colProcessID.FieldName = "ProcessID";
            this.colProcessID.Name = "colProcessID";
            this.colProcessID.Visible = true;
            this.colProcessID.VisibleIndex = 6;
            // 
            // TcpPortView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcpPortGrid);
            this.Name = "TcpPortView";
            this.Size = new System.Drawing.Size(1105, 305);
            ViewRefreshing += new System.EventHandler(this.TcpPortView_ViewRefreshing);
            ((System.ComponentModel.ISupportInitialize)(this.tcpPortGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcpMonitorDataSetBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcpPortGridView)).EndInit();
            this.ResumeLayout(false);

		}
            
		#endregion

		protected override void Dispose(bool disposing)
		{
			// Disposing components also disposes the binding source, since InitializeComponent
			// created it in this container.
			if(disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
