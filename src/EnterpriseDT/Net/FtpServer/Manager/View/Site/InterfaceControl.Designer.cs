namespace EnterpriseDT.Net.FtpServer.Manager.View.Site
{
	partial class InterfaceControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
				"255.255.255.255",
				"Yes"}, -1);
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.interfacePanel = new System.Windows.Forms.Panel();
			this.interfacesSome = new System.Windows.Forms.RadioButton();
			this.interfacesAll = new System.Windows.Forms.RadioButton();
			this.remove = new System.Windows.Forms.LinkLabel();
			this.add = new System.Windows.Forms.LinkLabel();
			this.uncheckAll = new System.Windows.Forms.LinkLabel();
			this.checkAll = new System.Windows.Forms.LinkLabel();
			this.interfacesList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.sitePanel = new System.Windows.Forms.Panel();
			this.siteGrid = new DevExpress.XtraGrid.GridControl();
			this.serverSiteBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.siteGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colSite = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSiteInterfaces = new DevExpress.XtraGrid.Columns.GridColumn();
			this.label2 = new System.Windows.Forms.Label();
			this.serverPanel = new System.Windows.Forms.Panel();
			this.serverGrid = new DevExpress.XtraGrid.GridControl();
			this.serverGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colServer = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colServerInterfaces = new DevExpress.XtraGrid.Columns.GridColumn();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.interfacePanel.SuspendLayout();
			this.sitePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.siteGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serverSiteBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.siteGridView)).BeginInit();
			this.serverPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.serverGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serverGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.interfacePanel);
			this.panelControl1.Controls.Add(this.sitePanel);
			this.panelControl1.Controls.Add(this.serverPanel);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(264, 349);
			this.panelControl1.TabIndex = 6;
			// 
			// interfacePanel
			// 
			this.interfacePanel.Controls.Add(this.interfacesSome);
			this.interfacePanel.Controls.Add(this.interfacesAll);
			this.interfacePanel.Controls.Add(this.remove);
			this.interfacePanel.Controls.Add(this.add);
			this.interfacePanel.Controls.Add(this.uncheckAll);
			this.interfacePanel.Controls.Add(this.checkAll);
			this.interfacePanel.Controls.Add(this.interfacesList);
			this.interfacePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.interfacePanel.Location = new System.Drawing.Point(3, 137);
			this.interfacePanel.Name = "interfacePanel";
			this.interfacePanel.Size = new System.Drawing.Size(258, 209);
			this.interfacePanel.TabIndex = 6;
			// 
			// interfacesSome
			// 
			this.interfacesSome.AutoSize = true;
			this.interfacesSome.Location = new System.Drawing.Point(7, 29);
			this.interfacesSome.Name = "interfacesSome";
			this.interfacesSome.Size = new System.Drawing.Size(189, 17);
			this.interfacesSome.TabIndex = 11;
			this.interfacesSome.TabStop = true;
			this.interfacesSome.Text = "Only IP addresses checked below:";
			this.interfacesSome.UseVisualStyleBackColor = true;
			this.interfacesSome.CheckedChanged += new System.EventHandler(this.interfacesSpecific_CheckedChanged);
			// 
			// interfacesAll
			// 
			this.interfacesAll.AutoSize = true;
			this.interfacesAll.Location = new System.Drawing.Point(7, 6);
			this.interfacesAll.Name = "interfacesAll";
			this.interfacesAll.Size = new System.Drawing.Size(145, 17);
			this.interfacesAll.TabIndex = 10;
			this.interfacesAll.TabStop = true;
			this.interfacesAll.Text = "All available IP addresses";
			this.interfacesAll.UseVisualStyleBackColor = true;
			this.interfacesAll.CheckedChanged += new System.EventHandler(this.interfacesDefaults_CheckedChanged);
			// 
			// remove
			// 
			this.remove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.remove.AutoSize = true;
			this.remove.Location = new System.Drawing.Point(135, 191);
			this.remove.Name = "remove";
			this.remove.Size = new System.Drawing.Size(47, 13);
			this.remove.TabIndex = 9;
			this.remove.TabStop = true;
			this.remove.Text = "Remove";
			this.remove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.remove_LinkClicked);
			// 
			// add
			// 
			this.add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.add.AutoSize = true;
			this.add.Location = new System.Drawing.Point(23, 191);
			this.add.Name = "add";
			this.add.Size = new System.Drawing.Size(106, 13);
			this.add.TabIndex = 8;
			this.add.TabStop = true;
			this.add.Text = "Add other IP address";
			this.add.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.add_LinkClicked);
			// 
			// uncheckAll
			// 
			this.uncheckAll.AutoSize = true;
			this.uncheckAll.Location = new System.Drawing.Point(74, 46);
			this.uncheckAll.Name = "uncheckAll";
			this.uncheckAll.Size = new System.Drawing.Size(64, 13);
			this.uncheckAll.TabIndex = 7;
			this.uncheckAll.TabStop = true;
			this.uncheckAll.Text = "Uncheck all";
			this.uncheckAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uncheckAll_LinkClicked);
			// 
			// checkAll
			// 
			this.checkAll.AutoSize = true;
			this.checkAll.Location = new System.Drawing.Point(24, 46);
			this.checkAll.Name = "checkAll";
			this.checkAll.Size = new System.Drawing.Size(51, 13);
			this.checkAll.TabIndex = 6;
			this.checkAll.TabStop = true;
			this.checkAll.Text = "Check all";
			this.checkAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.checkAll_LinkClicked);
			// 
			// interfacesList
			// 
			this.interfacesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.interfacesList.CheckBoxes = true;
			this.interfacesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2});
			this.interfacesList.FullRowSelect = true;
			listViewItem1.StateImageIndex = 0;
			this.interfacesList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				listViewItem1});
			this.interfacesList.Location = new System.Drawing.Point(26, 62);
			this.interfacesList.Name = "interfacesList";
			this.interfacesList.Size = new System.Drawing.Size(229, 126);
			this.interfacesList.TabIndex = 5;
			this.interfacesList.UseCompatibleStateImageBehavior = false;
			this.interfacesList.View = System.Windows.Forms.View.Details;
			this.interfacesList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.interfacesList_ItemChecked);
			this.interfacesList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.interfacesList_ItemSelectionChanged);
			this.interfacesList.Click += new System.EventHandler(this.interfacesList_Click);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "IP Address";
			this.columnHeader1.Width = 110;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Currently available";
			this.columnHeader2.Width = 100;
			// 
			// sitePanel
			// 
			this.sitePanel.Controls.Add(this.siteGrid);
			this.sitePanel.Controls.Add(this.label2);
			this.sitePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.sitePanel.Location = new System.Drawing.Point(3, 70);
			this.sitePanel.Name = "sitePanel";
			this.sitePanel.Size = new System.Drawing.Size(258, 67);
			this.sitePanel.TabIndex = 8;
			// 
			// siteGrid
			// 
			this.siteGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.siteGrid.DataSource = this.serverSiteBindingSource;
			this.siteGrid.Location = new System.Drawing.Point(35, 3);
			this.siteGrid.MainView = this.siteGridView;
			this.siteGrid.Name = "siteGrid";
			this.siteGrid.Size = new System.Drawing.Size(220, 61);
			this.siteGrid.TabIndex = 3;
			this.siteGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.siteGridView});
			// 
			// serverSiteBindingSource
			// 
			this.serverSiteBindingSource.DataMember = "ServerSite";
			this.serverSiteBindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
			this.serverSiteBindingSource.Filter = "Enabled";
			this.serverSiteBindingSource.CurrentChanged += new System.EventHandler(this.serverSiteBindingSource_CurrentChanged);
			// 
			// siteGridView
			// 
			this.siteGridView.Appearance.SelectedRow.BorderColor = System.Drawing.Color.Black;
			this.siteGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.siteGridView.Appearance.SelectedRow.Options.UseBorderColor = true;
			this.siteGridView.Appearance.SelectedRow.Options.UseFont = true;
			this.siteGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colSite,
				this.colSiteInterfaces});
			this.siteGridView.GridControl = this.siteGrid;
			this.siteGridView.Name = "siteGridView";
			this.siteGridView.OptionsBehavior.Editable = false;
			this.siteGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.siteGridView.OptionsView.ShowColumnHeaders = false;
			this.siteGridView.OptionsView.ShowDetailButtons = false;
			this.siteGridView.OptionsView.ShowGroupPanel = false;
			this.siteGridView.OptionsView.ShowHorzLines = false;
			this.siteGridView.OptionsView.ShowIndicator = false;
			this.siteGridView.OptionsView.ShowPreviewLines = false;
			this.siteGridView.OptionsView.ShowVertLines = false;
			this.siteGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvSite_CustomUnboundColumnData);
			// 
			// colSite
			// 
			this.colSite.Caption = "Site";
			this.colSite.FieldName = "gridColumn1";
			this.colSite.Name = "colSite";
			this.colSite.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colSite.Visible = true;
			this.colSite.VisibleIndex = 0;
			this.colSite.Width = 65;
			// 
			// colSiteInterfaces
			// 
			this.colSiteInterfaces.Caption = "gridColumn1";
			this.colSiteInterfaces.FieldName = "colSiteInterfaces";
			this.colSiteInterfaces.Name = "colSiteInterfaces";
			this.colSiteInterfaces.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colSiteInterfaces.Visible = true;
			this.colSiteInterfaces.VisibleIndex = 1;
			this.colSiteInterfaces.Width = 151;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(4, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(25, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Site";
			// 
			// serverPanel
			// 
			this.serverPanel.Controls.Add(this.serverGrid);
			this.serverPanel.Controls.Add(this.label1);
			this.serverPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.serverPanel.Location = new System.Drawing.Point(3, 3);
			this.serverPanel.Name = "serverPanel";
			this.serverPanel.Size = new System.Drawing.Size(258, 67);
			this.serverPanel.TabIndex = 7;
			// 
			// serverGrid
			// 
			this.serverGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.serverGrid.DataSource = this.serverSiteBindingSource;
			this.serverGrid.Location = new System.Drawing.Point(48, 3);
			this.serverGrid.MainView = this.serverGridView;
			this.serverGrid.Name = "serverGrid";
			this.serverGrid.Size = new System.Drawing.Size(207, 61);
			this.serverGrid.TabIndex = 1;
			this.serverGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.serverGridView});
			// 
			// serverGridView
			// 
			this.serverGridView.Appearance.SelectedRow.BorderColor = System.Drawing.Color.Black;
			this.serverGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.serverGridView.Appearance.SelectedRow.Options.UseBorderColor = true;
			this.serverGridView.Appearance.SelectedRow.Options.UseFont = true;
			this.serverGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colServer,
				this.colServerInterfaces});
			this.serverGridView.GridControl = this.serverGrid;
			this.serverGridView.Name = "serverGridView";
			this.serverGridView.OptionsBehavior.Editable = false;
			this.serverGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.serverGridView.OptionsView.ShowColumnHeaders = false;
			this.serverGridView.OptionsView.ShowDetailButtons = false;
			this.serverGridView.OptionsView.ShowGroupPanel = false;
			this.serverGridView.OptionsView.ShowHorzLines = false;
			this.serverGridView.OptionsView.ShowIndicator = false;
			this.serverGridView.OptionsView.ShowPreviewLines = false;
			this.serverGridView.OptionsView.ShowVertLines = false;
			this.serverGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvServer_CustomUnboundColumnData);
			// 
			// colServer
			// 
			this.colServer.Caption = "Server";
			this.colServer.FieldName = "gridColumn1";
			this.colServer.Name = "colServer";
			this.colServer.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colServer.Visible = true;
			this.colServer.VisibleIndex = 0;
			this.colServer.Width = 65;
			// 
			// colServerInterfaces
			// 
			this.colServerInterfaces.Caption = "gridColumn1";
			this.colServerInterfaces.FieldName = "colInterfaces";
			this.colServerInterfaces.Name = "colServerInterfaces";
			this.colServerInterfaces.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colServerInterfaces.Visible = true;
			this.colServerInterfaces.VisibleIndex = 1;
			this.colServerInterfaces.Width = 138;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(4, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Server";
			// 
			// InterfaceControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl1);
			this.Name = "InterfaceControl";
			this.Size = new System.Drawing.Size(264, 349);
			this.Load += new System.EventHandler(this.InterfaceControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.interfacePanel.ResumeLayout(false);
			this.interfacePanel.PerformLayout();
			this.sitePanel.ResumeLayout(false);
			this.sitePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.siteGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serverSiteBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.siteGridView)).EndInit();
			this.serverPanel.ResumeLayout(false);
			this.serverPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.serverGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serverGridView)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.Panel interfacePanel;
		private System.Windows.Forms.Panel sitePanel;
		private System.Windows.Forms.Panel serverPanel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel remove;
		private System.Windows.Forms.LinkLabel add;
		private System.Windows.Forms.LinkLabel uncheckAll;
		private System.Windows.Forms.LinkLabel checkAll;
		private System.Windows.Forms.ListView interfacesList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.RadioButton interfacesSome;
		private System.Windows.Forms.RadioButton interfacesAll;
		private DevExpress.XtraGrid.GridControl serverGrid;
		private System.Windows.Forms.BindingSource serverSiteBindingSource;
		private DevExpress.XtraGrid.Views.Grid.GridView serverGridView;
		private DevExpress.XtraGrid.Columns.GridColumn colServer;
		private DevExpress.XtraGrid.GridControl siteGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView siteGridView;
		private DevExpress.XtraGrid.Columns.GridColumn colSite;
		private DevExpress.XtraGrid.Columns.GridColumn colSiteInterfaces;
		private DevExpress.XtraGrid.Columns.GridColumn colServerInterfaces;
	}
}
