namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
	partial class GenUserSettingsForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panelControl;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
		private System.Windows.Forms.Panel siteSelectionPanel;
		private System.Windows.Forms.Label siteLookUpLabel;
		private DevExpress.XtraEditors.LookUpEdit siteLookUp;
		private System.Windows.Forms.BindingSource siteBindingSource;
		private System.Windows.Forms.Panel userHomeRootPanel;
		private System.Windows.Forms.CheckBox userHomeRoot;
		private EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser helpBrowser1;
		private System.Windows.Forms.Panel defaultDomainPanel;
		private System.Windows.Forms.TextBox defaultDomain;
		private System.Windows.Forms.Panel anonFTPPanel;
		private System.Windows.Forms.CheckBox anonFTP;
		private System.Windows.Forms.Panel anonHTTPPanel;
		private System.Windows.Forms.CheckBox anonHTTP;
		private DevExpress.XtraGrid.GridControl authGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView authGridView;
		private DevExpress.XtraGrid.Columns.GridColumn colEnabled;
		private DevExpress.XtraGrid.Columns.GridColumn colPlugInID;
		private DevExpress.XtraGrid.Columns.GridColumn colUserID;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit userEdit;
		private System.Windows.Forms.BindingSource userBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colConfiguration;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit authConfigLink;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedTime;
		private DevExpress.XtraGrid.Columns.GridColumn colModifiedTime;
		private System.Windows.Forms.BindingSource plugInBindingSource;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit authEnabledEdit;
		private System.Windows.Forms.Panel authPanel;
		private System.Windows.Forms.Label authMethodsLabel;
		private System.Windows.Forms.Panel passwordPolicyLabel;
		private System.Windows.Forms.LinkLabel passwordPolicies;
		private DevExpress.XtraEditors.SimpleButton close;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.authMethodsLabel = new System.Windows.Forms.Label();
			this.panelControl = new DevExpress.XtraEditors.PanelControl();
			this.close = new DevExpress.XtraEditors.SimpleButton();
			this.helpBrowser1 = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.siteSelectionPanel = new System.Windows.Forms.Panel();
			this.siteLookUp = new DevExpress.XtraEditors.LookUpEdit();
			this.siteBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.siteLookUpLabel = new System.Windows.Forms.Label();
			this.anonFTPPanel = new System.Windows.Forms.Panel();
			this.anonFTP = new System.Windows.Forms.CheckBox();
			this.anonHTTPPanel = new System.Windows.Forms.Panel();
			this.anonHTTP = new System.Windows.Forms.CheckBox();
			this.userHomeRootPanel = new System.Windows.Forms.Panel();
			this.userHomeRoot = new System.Windows.Forms.CheckBox();
			this.defaultDomainPanel = new System.Windows.Forms.Panel();
			this.defaultDomain = new System.Windows.Forms.TextBox();
			this.authPanel = new System.Windows.Forms.Panel();
			this.authGrid = new DevExpress.XtraGrid.GridControl();
			this.plugInBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.authGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
			this.authEnabledEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colPlugInID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.userEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.userBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.colConfiguration = new DevExpress.XtraGrid.Columns.GridColumn();
			this.authConfigLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.colCreatedTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colModifiedTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.passwordPolicyLabel = new System.Windows.Forms.Panel();
			this.passwordPolicies = new System.Windows.Forms.LinkLabel();
			System.Windows.Forms.Label defaultDomainLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
			this.panelControl.SuspendLayout();
			this.flowLayoutPanel.SuspendLayout();
			this.siteSelectionPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.siteLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.siteBindingSource)).BeginInit();
			this.anonFTPPanel.SuspendLayout();
			this.anonHTTPPanel.SuspendLayout();
			this.userHomeRootPanel.SuspendLayout();
			this.defaultDomainPanel.SuspendLayout();
			this.authPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.authGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.plugInBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.authGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.authEnabledEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.userEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.authConfigLink)).BeginInit();
			this.passwordPolicyLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// defaultDomainLabel
			// 
			defaultDomainLabel.AutoSize = true;
			defaultDomainLabel.Location = new System.Drawing.Point(5, 0);
			defaultDomainLabel.Name = "defaultDomainLabel";
			defaultDomainLabel.Size = new System.Drawing.Size(125, 13);
			defaultDomainLabel.TabIndex = 3;
			defaultDomainLabel.Text = "Default Windows domain";
			// 
			// authMethodsLabel
			// 
			this.authMethodsLabel.AutoSize = true;
			this.authMethodsLabel.Location = new System.Drawing.Point(5, 0);
			this.authMethodsLabel.Name = "authMethodsLabel";
			this.authMethodsLabel.Size = new System.Drawing.Size(146, 13);
			this.authMethodsLabel.TabIndex = 4;
			this.authMethodsLabel.Text = "Other authentication methods";
			this.authMethodsLabel.MouseHover += new System.EventHandler(this.LinkLabel1_MouseHover);
			// 
			// panelControl
			// 
			this.panelControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelControl.Controls.Add(this.close);
			this.panelControl.Controls.Add(this.helpBrowser1);
			this.panelControl.Controls.Add(this.flowLayoutPanel);
			this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl.Location = new System.Drawing.Point(0, 0);
			this.panelControl.Name = "panelControl";
			this.panelControl.Size = new System.Drawing.Size(593, 346);
			this.panelControl.TabIndex = 1;
			// 
			// close
			// 
			this.close.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.close.Location = new System.Drawing.Point(506, 311);
			this.close.Name = "close";
			this.close.Size = new System.Drawing.Size(75, 23);
			this.close.TabIndex = 3;
			this.close.Text = "Close";
			this.close.Click += new System.EventHandler(this.ClickHandler);
			// 
			// helpBrowser1
			// 
			this.helpBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.helpBrowser1.CloseVisible = false;
			this.helpBrowser1.Location = new System.Drawing.Point(347, 7);
			this.helpBrowser1.Name = "helpBrowser1";
			this.helpBrowser1.Size = new System.Drawing.Size(234, 298);
			this.helpBrowser1.TabIndex = 2;
			this.helpBrowser1.Topic = null;
			// 
			// flowLayoutPanel
			// 
			this.flowLayoutPanel.AutoSize = true;
			this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel.Controls.Add(this.siteSelectionPanel);
			this.flowLayoutPanel.Controls.Add(this.anonFTPPanel);
			this.flowLayoutPanel.Controls.Add(this.anonHTTPPanel);
			this.flowLayoutPanel.Controls.Add(this.userHomeRootPanel);
			this.flowLayoutPanel.Controls.Add(this.defaultDomainPanel);
			this.flowLayoutPanel.Controls.Add(this.authPanel);
			this.flowLayoutPanel.Controls.Add(this.passwordPolicyLabel);
			this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel.Location = new System.Drawing.Point(6, 6);
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			this.flowLayoutPanel.Size = new System.Drawing.Size(334, 300);
			this.flowLayoutPanel.TabIndex = 1;
			// 
			// siteSelectionPanel
			// 
			this.siteSelectionPanel.Controls.Add(this.siteLookUp);
			this.siteSelectionPanel.Controls.Add(this.siteLookUpLabel);
			this.siteSelectionPanel.Location = new System.Drawing.Point(1, 1);
			this.siteSelectionPanel.Margin = new System.Windows.Forms.Padding(1);
			this.siteSelectionPanel.Name = "siteSelectionPanel";
			this.siteSelectionPanel.Size = new System.Drawing.Size(332, 26);
			this.siteSelectionPanel.TabIndex = 1;
			// 
			// siteLookUp
			// 
			this.siteLookUp.Location = new System.Drawing.Point(53, 3);
			this.siteLookUp.Name = "siteLookUp";
			this.siteLookUp.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
			this.siteLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.siteLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 37, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
			this.siteLookUp.Properties.DataSource = this.siteBindingSource;
			this.siteLookUp.Properties.DisplayMember = "Name";
			this.siteLookUp.Properties.NullText = "";
			this.siteLookUp.Properties.PopupSizeable = false;
			this.siteLookUp.Properties.ValueMember = "SiteID";
			this.siteLookUp.Size = new System.Drawing.Size(146, 20);
			this.siteLookUp.TabIndex = 1;
			this.siteLookUp.EditValueChanged += new System.EventHandler(this.CurrentChangedHandler);
			this.siteLookUp.MouseHover += new System.EventHandler(this.HelpTopicHandler);
			// 
			// siteBindingSource
			// 
			this.siteBindingSource.DataMember = "Site";
			this.siteBindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
			this.siteBindingSource.Filter = "NOT System";
			this.siteBindingSource.CurrentChanged += new System.EventHandler(this.CurrentChangedHandlerAuth);
			// 
			// siteLookUpLabel
			// 
			this.siteLookUpLabel.AutoSize = true;
			this.siteLookUpLabel.Location = new System.Drawing.Point(3, 6);
			this.siteLookUpLabel.Name = "siteLookUpLabel";
			this.siteLookUpLabel.Size = new System.Drawing.Size(44, 13);
			this.siteLookUpLabel.TabIndex = 0;
			this.siteLookUpLabel.Text = "For site:";
			// 
			// anonFTPPanel
			// 
			this.anonFTPPanel.Controls.Add(this.anonFTP);
			this.anonFTPPanel.Location = new System.Drawing.Point(1, 29);
			this.anonFTPPanel.Margin = new System.Windows.Forms.Padding(1);
			this.anonFTPPanel.Name = "anonFTPPanel";
			this.anonFTPPanel.Size = new System.Drawing.Size(332, 20);
			this.anonFTPPanel.TabIndex = 5;
			this.anonFTPPanel.MouseHover += new System.EventHandler(this.HelpTopicHandler);
			// 
			// anonFTP
			// 
			this.anonFTP.AutoSize = true;
			this.anonFTP.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.siteBindingSource, "AnonymousEnabled", true));
			this.anonFTP.Location = new System.Drawing.Point(8, 2);
			this.anonFTP.Name = "anonFTP";
			this.anonFTP.Size = new System.Drawing.Size(159, 17);
			this.anonFTP.TabIndex = 0;
			this.anonFTP.Text = "Allow anonymous FTP users";
			this.anonFTP.UseVisualStyleBackColor = true;
			this.anonFTP.MouseHover += new System.EventHandler(this.HelpTopicHandler);
			// 
			// anonHTTPPanel
			// 
			this.anonHTTPPanel.Controls.Add(this.anonHTTP);
			this.anonHTTPPanel.Location = new System.Drawing.Point(1, 51);
			this.anonHTTPPanel.Margin = new System.Windows.Forms.Padding(1);
			this.anonHTTPPanel.Name = "anonHTTPPanel";
			this.anonHTTPPanel.Size = new System.Drawing.Size(332, 20);
			this.anonHTTPPanel.TabIndex = 6;
			this.anonHTTPPanel.MouseHover += new System.EventHandler(this.HelpTopicHandler);
			// 
			// anonHTTP
			// 
			this.anonHTTP.AutoSize = true;
			this.anonHTTP.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.siteBindingSource, "AnonymousHTTPEnabled", true));
			this.anonHTTP.Location = new System.Drawing.Point(8, 2);
			this.anonHTTP.Name = "anonHTTP";
			this.anonHTTP.Size = new System.Drawing.Size(151, 17);
			this.anonHTTP.TabIndex = 0;
			this.anonHTTP.Text = "Allow public HTTP access";
			this.anonHTTP.UseVisualStyleBackColor = true;
			this.anonHTTP.MouseHover += new System.EventHandler(this.HelpTopicHandler);
			// 
			// userHomeRootPanel
			// 
			this.userHomeRootPanel.Controls.Add(this.userHomeRoot);
			this.userHomeRootPanel.Location = new System.Drawing.Point(1, 73);
			this.userHomeRootPanel.Margin = new System.Windows.Forms.Padding(1);
			this.userHomeRootPanel.Name = "userHomeRootPanel";
			this.userHomeRootPanel.Size = new System.Drawing.Size(332, 20);
			this.userHomeRootPanel.TabIndex = 2;
			// 
			// userHomeRoot
			// 
			this.userHomeRoot.AutoSize = true;
			this.userHomeRoot.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.siteBindingSource, "HomeDirIsRoot", true));
			this.userHomeRoot.Location = new System.Drawing.Point(8, 2);
			this.userHomeRoot.Name = "userHomeRoot";
			this.userHomeRoot.Size = new System.Drawing.Size(189, 17);
			this.userHomeRoot.TabIndex = 0;
			this.userHomeRoot.Text = "User\'s home folder appears as root";
			this.userHomeRoot.UseVisualStyleBackColor = true;
			this.userHomeRoot.MouseHover += new System.EventHandler(this.HelpTopicHandler);
			// 
			// defaultDomainPanel
			// 
			this.defaultDomainPanel.Controls.Add(defaultDomainLabel);
			this.defaultDomainPanel.Controls.Add(this.defaultDomain);
			this.defaultDomainPanel.Location = new System.Drawing.Point(1, 95);
			this.defaultDomainPanel.Margin = new System.Windows.Forms.Padding(1);
			this.defaultDomainPanel.Name = "defaultDomainPanel";
			this.defaultDomainPanel.Size = new System.Drawing.Size(332, 44);
			this.defaultDomainPanel.TabIndex = 3;
			this.defaultDomainPanel.MouseHover += new System.EventHandler(this.HelpTopicHandler);
			// 
			// defaultDomain
			// 
			this.defaultDomain.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.siteBindingSource, "DefaultDomain", true));
			this.defaultDomain.Location = new System.Drawing.Point(8, 16);
			this.defaultDomain.Name = "defaultDomain";
			this.defaultDomain.Size = new System.Drawing.Size(191, 20);
			this.defaultDomain.TabIndex = 0;
			this.defaultDomain.MouseHover += new System.EventHandler(this.HelpTopicHandler);
			// 
			// authPanel
			// 
			this.authPanel.Controls.Add(this.authMethodsLabel);
			this.authPanel.Controls.Add(this.authGrid);
			this.authPanel.Location = new System.Drawing.Point(1, 141);
			this.authPanel.Margin = new System.Windows.Forms.Padding(1);
			this.authPanel.Name = "authPanel";
			this.authPanel.Size = new System.Drawing.Size(332, 136);
			this.authPanel.TabIndex = 7;
			// 
			// authGrid
			// 
			this.authGrid.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.authGrid.DataSource = this.plugInBindingSource;
			this.authGrid.Location = new System.Drawing.Point(6, 15);
			this.authGrid.MainView = this.authGridView;
			this.authGrid.Name = "authGrid";
			this.authGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.userEdit,
            this.authConfigLink,
            this.authEnabledEdit});
			this.authGrid.Size = new System.Drawing.Size(323, 118);
			this.authGrid.TabIndex = 3;
			this.authGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.authGridView});
			// 
			// plugInBindingSource
			// 
			this.plugInBindingSource.DataMember = "PlugIn";
			this.plugInBindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
			this.plugInBindingSource.Filter = "PlugInTypeID=3";
			this.plugInBindingSource.CurrentChanged += new System.EventHandler(this.HyperlinkHandler);
			// 
			// authGridView
			// 
			this.authGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEnabled,
            this.colPlugInID,
            this.colUserID,
            this.colConfiguration,
            this.colCreatedTime,
            this.colModifiedTime});
			this.authGridView.GridControl = this.authGrid;
			this.authGridView.Name = "authGridView";
			this.authGridView.OptionsView.ShowDetailButtons = false;
			this.authGridView.OptionsView.ShowGroupPanel = false;
			this.authGridView.OptionsView.ShowHorzLines = false;
			this.authGridView.OptionsView.ShowIndicator = false;
			this.authGridView.OptionsView.ShowVertLines = false;
			this.authGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.GetAuthColumnDataHandler);
			this.authGridView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.AuthGridFilterHandler);
			this.authGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GetAuthTypeDisplayTextHandler);
			this.authGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridMouseHandler);
			// 
			// colEnabled
			// 
			this.colEnabled.AppearanceHeader.Options.UseTextOptions = true;
			this.colEnabled.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colEnabled.Caption = "Enabled";
			this.colEnabled.ColumnEdit = this.authEnabledEdit;
			this.colEnabled.FieldName = "colEnabled";
			this.colEnabled.Name = "colEnabled";
			this.colEnabled.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
			this.colEnabled.Visible = true;
			this.colEnabled.VisibleIndex = 1;
			this.colEnabled.Width = 54;
			// 
			// authEnabledEdit
			// 
			this.authEnabledEdit.AutoHeight = false;
			this.authEnabledEdit.Caption = "Enabled";
			this.authEnabledEdit.Name = "authEnabledEdit";
			// 
			// colPlugInID
			// 
			this.colPlugInID.Caption = "Authenticator";
			this.colPlugInID.FieldName = "PlugInID";
			this.colPlugInID.Name = "colPlugInID";
			this.colPlugInID.OptionsColumn.AllowEdit = false;
			this.colPlugInID.Visible = true;
			this.colPlugInID.VisibleIndex = 0;
			this.colPlugInID.Width = 100;
			// 
			// colUserID
			// 
			this.colUserID.Caption = "Log in as";
			this.colUserID.ColumnEdit = this.userEdit;
			this.colUserID.FieldName = "colUserID";
			this.colUserID.Name = "colUserID";
			this.colUserID.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.colUserID.Visible = true;
			this.colUserID.VisibleIndex = 2;
			this.colUserID.Width = 92;
			// 
			// userEdit
			// 
			this.userEdit.AutoHeight = false;
			this.userEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.userEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("UserName", "User Name", 62, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
			this.userEdit.DataSource = this.userBindingSource;
			this.userEdit.DisplayMember = "UserName";
			this.userEdit.Name = "userEdit";
			this.userEdit.NullText = "[Default]";
			this.userEdit.ShowHeader = false;
			this.userEdit.ValueMember = "UserID";
			// 
			// userBindingSource
			// 
			this.userBindingSource.DataMember = "User";
			this.userBindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
			// 
			// colConfiguration
			// 
			this.colConfiguration.ColumnEdit = this.authConfigLink;
			this.colConfiguration.FieldName = "colConfiguration";
			this.colConfiguration.Name = "colConfiguration";
			this.colConfiguration.OptionsColumn.AllowEdit = false;
			this.colConfiguration.OptionsColumn.ShowCaption = false;
			this.colConfiguration.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.colConfiguration.Visible = true;
			this.colConfiguration.VisibleIndex = 3;
			// 
			// authConfigLink
			// 
			this.authConfigLink.AutoHeight = false;
			this.authConfigLink.Name = "authConfigLink";
			this.authConfigLink.SingleClick = true;
			// 
			// colCreatedTime
			// 
			this.colCreatedTime.FieldName = "CreatedTime";
			this.colCreatedTime.Name = "colCreatedTime";
			// 
			// colModifiedTime
			// 
			this.colModifiedTime.FieldName = "ModifiedTime";
			this.colModifiedTime.Name = "colModifiedTime";
			// 
			// passwordPolicyLabel
			// 
			this.passwordPolicyLabel.Controls.Add(this.passwordPolicies);
			this.passwordPolicyLabel.Location = new System.Drawing.Point(1, 279);
			this.passwordPolicyLabel.Margin = new System.Windows.Forms.Padding(1);
			this.passwordPolicyLabel.Name = "passwordPolicyLabel";
			this.passwordPolicyLabel.Size = new System.Drawing.Size(332, 20);
			this.passwordPolicyLabel.TabIndex = 8;
			// 
			// passwordPolicies
			// 
			this.passwordPolicies.Location = new System.Drawing.Point(5, 3);
			this.passwordPolicies.Margin = new System.Windows.Forms.Padding(0, 3, 10, 0);
			this.passwordPolicies.Name = "passwordPolicies";
			this.passwordPolicies.Size = new System.Drawing.Size(91, 13);
			this.passwordPolicies.TabIndex = 1;
			this.passwordPolicies.TabStop = true;
			this.passwordPolicies.Text = "Password policies";
			this.passwordPolicies.Click += new System.EventHandler(this.PasswordDialogHandler);
			this.passwordPolicies.MouseHover += new System.EventHandler(this.PasswordPoliciesHoverHandler);
			// 
			// GenUserSettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(593, 346);
			this.Controls.Add(this.panelControl);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GenUserSettingsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "General User Settings";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormClosedHandler);
			this.Load += new System.EventHandler(this.LoadHandler);
			this.Resize += new System.EventHandler(this.ResizedHandler);
			((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
			this.panelControl.ResumeLayout(false);
			this.panelControl.PerformLayout();
			this.flowLayoutPanel.ResumeLayout(false);
			this.siteSelectionPanel.ResumeLayout(false);
			this.siteSelectionPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.siteLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.siteBindingSource)).EndInit();
			this.siteBindingSource.Sort = "Name";
			this.anonFTPPanel.ResumeLayout(false);
			this.anonFTPPanel.PerformLayout();
			this.anonHTTPPanel.ResumeLayout(false);
			this.anonHTTPPanel.PerformLayout();
			this.userHomeRootPanel.ResumeLayout(false);
			this.userHomeRootPanel.PerformLayout();
			this.defaultDomainPanel.ResumeLayout(false);
			this.defaultDomainPanel.PerformLayout();
			this.authPanel.ResumeLayout(false);
			this.authPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.authGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.plugInBindingSource)).EndInit();
			this.plugInBindingSource.Sort = "Name";
			((System.ComponentModel.ISupportInitialize)(this.authGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.authEnabledEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.userEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).EndInit();
			this.userBindingSource.Sort = "UserName";
			((System.ComponentModel.ISupportInitialize)(this.authConfigLink)).EndInit();
			this.passwordPolicyLabel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		#endregion
	}
}
