namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.IPFilter
{
    partial class IPFilterControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ruleGrid = new DevExpress.XtraGrid.GridControl();
            this.ruleGridBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.filterGridBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ruleView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIPFilterRuleID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIPFilterID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMask = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ruleEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.actionEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colCreatedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userDropDownEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.allowDenyEditor = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.userLookUpEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.userBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.configDataSet = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.filterGrid = new DevExpress.XtraGrid.GridControl();
            this.filterView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIPFilterID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsDenyBeforeAllow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTime1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedTime1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.showUserRules = new DevExpress.XtraEditors.CheckEdit();
            this.delete = new System.Windows.Forms.LinkLabel();
            this.exportLabel = new System.Windows.Forms.LinkLabel();
            this.systemSiteMessage = new System.Windows.Forms.Label();
            this.testFilter = new System.Windows.Forms.LinkLabel();
            this.ruleLabel = new System.Windows.Forms.Label();
            this.orderPanel = new DevExpress.XtraEditors.PanelControl();
            this.allowBeforeDeny = new System.Windows.Forms.RadioButton();
            this.denyBeforeAllow = new System.Windows.Forms.RadioButton();
            this.orderLabel = new System.Windows.Forms.Label();
            this.namePanel = new DevExpress.XtraEditors.PanelControl();
            this.name = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.helpBrowser1 = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.userTableAdapter = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSetTableAdapters.UserTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.ruleGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ruleGridBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterGridBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ruleView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ruleEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDropDownEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allowDenyEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userLookUpEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.configDataSet)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterView)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showUserRules.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPanel)).BeginInit();
            this.orderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.namePanel)).BeginInit();
            this.namePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ruleGrid
            // 
            this.ruleGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ruleGrid.DataSource = this.ruleGridBindingSource;
            this.ruleGrid.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.ruleGrid.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.ruleGrid.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.ruleGrid.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.ruleGrid.EmbeddedNavigator.Buttons.First.Visible = false;
            this.ruleGrid.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.ruleGrid.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.ruleGrid.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.ruleGrid.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.ruleGrid.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.ruleGrid.Location = new System.Drawing.Point(6, 17);
            this.ruleGrid.MainView = this.ruleView;
            this.ruleGrid.Name = "ruleGrid";
            this.ruleGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.allowDenyEditor,
            this.ruleEditor,
            this.actionEditor,
            this.userLookUpEditor,
            this.userDropDownEditor});
            this.ruleGrid.Size = new System.Drawing.Size(410, 227);
            this.ruleGrid.TabIndex = 0;
            this.ruleGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ruleView});
            // 
            // filterGridBindingSource
            // 
            this.filterGridBindingSource.DataMember = "IPFilter";
            this.filterGridBindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
            // 
            // ruleView
            // 
            this.ruleView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIPFilterRuleID,
            this.colIPFilterID,
            this.colMask,
            this.colAction,
            this.colCreatedTime,
            this.colModifiedTime,
            this.colUserID});
            this.ruleView.GridControl = this.ruleGrid;
            this.ruleView.Name = "ruleView";
            this.ruleView.NewItemRowText = "Click here to add a new rule";
            this.ruleView.OptionsSelection.MultiSelect = true;
            this.ruleView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.ruleView.OptionsView.ShowGroupPanel = false;
            this.ruleView.OptionsView.ShowHorzLines = false;
            this.ruleView.OptionsView.ShowIndicator = false;
            this.ruleView.OptionsView.ShowVertLines = false;
            this.ruleView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.ruleView_SelectionChanged);
            this.ruleView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.ruleView_ValidateRow);
            // 
            // colIPFilterRuleID
            // 
            this.colIPFilterRuleID.Caption = "IPFilterRuleID";
            this.colIPFilterRuleID.FieldName = "IPFilterRuleID";
            this.colIPFilterRuleID.Name = "colIPFilterRuleID";
            // 
            // colIPFilterID
            // 
            this.colIPFilterID.Caption = "IPFilterID";
            this.colIPFilterID.FieldName = "IPFilterID";
            this.colIPFilterID.Name = "colIPFilterID";
            // 
            // colMask
            // 
            this.colMask.Caption = "IP Address or Hostname";
            this.colMask.ColumnEdit = this.ruleEditor;
            this.colMask.FieldName = "Mask";
            this.colMask.Name = "colMask";
            this.colMask.Visible = true;
            this.colMask.VisibleIndex = 1;
            this.colMask.Width = 185;
            // 
            // ruleEditor
            // 
            this.ruleEditor.AutoHeight = false;
            this.ruleEditor.Name = "ruleEditor";
            this.ruleEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.clearButton_ButtonClick);
            this.ruleEditor.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.ruleEditor_ParseEditValue);
            this.ruleEditor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.ruleEditor_CustomDisplayText);
            // 
            // colAction
            // 
            this.colAction.Caption = "Action";
            this.colAction.ColumnEdit = this.actionEditor;
            this.colAction.FieldName = "Action";
            this.colAction.Name = "colAction";
            this.colAction.OptionsColumn.AllowSize = false;
            this.colAction.Visible = true;
            this.colAction.VisibleIndex = 0;
            this.colAction.Width = 121;
            // 
            // actionEditor
            // 
            this.actionEditor.AutoHeight = false;
            this.actionEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.actionEditor.Name = "actionEditor";
            this.actionEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.actionEditor.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.actionEditor_ParseEditValue);
            this.actionEditor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.actionEditor_CustomDisplayText);
            // 
            // colCreatedTime
            // 
            this.colCreatedTime.Caption = "CreatedTime";
            this.colCreatedTime.FieldName = "CreatedTime";
            this.colCreatedTime.Name = "colCreatedTime";
            // 
            // colModifiedTime
            // 
            this.colModifiedTime.Caption = "ModifiedTime";
            this.colModifiedTime.FieldName = "ModifiedTime";
            this.colModifiedTime.Name = "colModifiedTime";
            // 
            // colUserID
            // 
            this.colUserID.Caption = "User";
            this.colUserID.ColumnEdit = this.userDropDownEditor;
            this.colUserID.FieldName = "UserID";
            this.colUserID.Name = "colUserID";
            this.colUserID.Visible = true;
            this.colUserID.VisibleIndex = 2;
            this.colUserID.Width = 86;
            // 
            // userDropDownEditor
            // 
            this.userDropDownEditor.AutoHeight = false;
            this.userDropDownEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.userDropDownEditor.Name = "userDropDownEditor";
            this.userDropDownEditor.NullText = "None";
            this.userDropDownEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.userDropDownEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.userDropDownEditor_ButtonClick);
            this.userDropDownEditor.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.userDropDownEditor_ParseEditValue);
            this.userDropDownEditor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.userDropDownEditor_CustomDisplayText);
            // 
            // allowDenyEditor
            // 
            this.allowDenyEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Deny"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Allow"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Allow-always")});
            this.allowDenyEditor.Name = "allowDenyEditor";
            // 
            // userLookUpEditor
            // 
            this.userLookUpEditor.AutoHeight = false;
            this.userLookUpEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.userLookUpEditor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("UserName", "User-name")});
            this.userLookUpEditor.DataSource = this.userBindingSource;
            this.userLookUpEditor.DisplayMember = "UserName";
            this.userLookUpEditor.Name = "userLookUpEditor";
            this.userLookUpEditor.ValueMember = "UserID";
            // 
            // userBindingSource
            // 
            this.userBindingSource.DataMember = "User";
            this.userBindingSource.DataSource = this.configDataSet;
            // 
            // configDataSet
            // 
            this.configDataSet.DataSetName = "ConfigDataSet";
            this.configDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.configDataSet.TimestampingEnabled = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(2, 2);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.filterGrid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(566, 403);
            this.splitContainer1.SplitterDistance = 141;
            this.splitContainer1.TabIndex = 1;
            // 
            // filterGrid
            // 
            this.filterGrid.DataSource = this.filterGridBindingSource;
            this.filterGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterGrid.Location = new System.Drawing.Point(0, 0);
            this.filterGrid.MainView = this.filterView;
            this.filterGrid.Name = "filterGrid";
            this.filterGrid.Size = new System.Drawing.Size(141, 403);
            this.filterGrid.TabIndex = 0;
            this.filterGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.filterView});
            // 
            // filterView
            // 
            this.filterView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIPFilterID1,
            this.colName,
            this.colIsDenyBeforeAllow,
            this.colCreatedTime1,
            this.colModifiedTime1});
            this.filterView.GridControl = this.filterGrid;
            this.filterView.Name = "filterView";
            this.filterView.OptionsView.ShowDetailButtons = false;
            this.filterView.OptionsView.ShowGroupPanel = false;
            // 
            // colIPFilterID1
            // 
            this.colIPFilterID1.Caption = "IPFilterID";
            this.colIPFilterID1.FieldName = "IPFilterID";
            this.colIPFilterID1.Name = "colIPFilterID1";
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // colIsDenyBeforeAllow
            // 
            this.colIsDenyBeforeAllow.Caption = "IsDenyBeforeAllow";
            this.colIsDenyBeforeAllow.FieldName = "IsDenyBeforeAllow";
            this.colIsDenyBeforeAllow.Name = "colIsDenyBeforeAllow";
            // 
            // colCreatedTime1
            // 
            this.colCreatedTime1.Caption = "CreatedTime";
            this.colCreatedTime1.FieldName = "CreatedTime";
            this.colCreatedTime1.Name = "colCreatedTime1";
            // 
            // colModifiedTime1
            // 
            this.colModifiedTime1.Caption = "ModifiedTime";
            this.colModifiedTime1.FieldName = "ModifiedTime";
            this.colModifiedTime1.Name = "colModifiedTime1";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panelControl2);
            this.splitContainer2.Panel1.Controls.Add(this.orderPanel);
            this.splitContainer2.Panel1.Controls.Add(this.namePanel);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.helpBrowser1);
            this.splitContainer2.Size = new System.Drawing.Size(421, 403);
            this.splitContainer2.SplitterDistance = 316;
            this.splitContainer2.TabIndex = 5;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.showUserRules);
            this.panelControl2.Controls.Add(this.delete);
            this.panelControl2.Controls.Add(this.exportLabel);
            this.panelControl2.Controls.Add(this.systemSiteMessage);
            this.panelControl2.Controls.Add(this.testFilter);
            this.panelControl2.Controls.Add(this.ruleLabel);
            this.panelControl2.Controls.Add(this.ruleGrid);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 54);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(421, 262);
            this.panelControl2.TabIndex = 4;
            // 
            // showUserRules
            // 
            this.showUserRules.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.showUserRules.Location = new System.Drawing.Point(100, 244);
            this.showUserRules.Name = "showUserRules";
            this.showUserRules.Properties.Caption = "show user-specific rules";
            this.showUserRules.Size = new System.Drawing.Size(144, 19);
            this.showUserRules.TabIndex = 7;
            this.showUserRules.CheckedChanged += new System.EventHandler(this.showUserRules_CheckedChanged);
            // 
            // delete
            // 
            this.delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.delete.AutoSize = true;
            this.delete.Enabled = false;
            this.delete.Location = new System.Drawing.Point(3, 247);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(38, 13);
            this.delete.TabIndex = 5;
            this.delete.TabStop = true;
            this.delete.Text = "Delete";
            this.delete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.delete_LinkClicked);
            // 
            // exportLabel
            // 
            this.exportLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exportLabel.AutoSize = true;
            this.exportLabel.Location = new System.Drawing.Point(47, 247);
            this.exportLabel.Name = "exportLabel";
            this.exportLabel.Size = new System.Drawing.Size(37, 13);
            this.exportLabel.TabIndex = 6;
            this.exportLabel.TabStop = true;
            this.exportLabel.Text = "Export";
            this.exportLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.exportLabel_LinkClicked);
            // 
            // systemSiteMessage
            // 
            this.systemSiteMessage.AutoSize = true;
            this.systemSiteMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.systemSiteMessage.Location = new System.Drawing.Point(56, 4);
            this.systemSiteMessage.Name = "systemSiteMessage";
            this.systemSiteMessage.Size = new System.Drawing.Size(225, 13);
            this.systemSiteMessage.TabIndex = 4;
            this.systemSiteMessage.Text = "Admin connections from localhost are allowed.";
            // 
            // testFilter
            // 
            this.testFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.testFilter.AutoSize = true;
            this.testFilter.Location = new System.Drawing.Point(368, 247);
            this.testFilter.Name = "testFilter";
            this.testFilter.Size = new System.Drawing.Size(50, 13);
            this.testFilter.TabIndex = 3;
            this.testFilter.TabStop = true;
            this.testFilter.Text = "Test filter";
            this.testFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.testFilter_LinkClicked);
            // 
            // ruleLabel
            // 
            this.ruleLabel.AutoSize = true;
            this.ruleLabel.Location = new System.Drawing.Point(3, 4);
            this.ruleLabel.Name = "ruleLabel";
            this.ruleLabel.Size = new System.Drawing.Size(37, 13);
            this.ruleLabel.TabIndex = 2;
            this.ruleLabel.Text = "Rules:";
            // 
            // orderPanel
            // 
            this.orderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.orderPanel.Controls.Add(this.allowBeforeDeny);
            this.orderPanel.Controls.Add(this.denyBeforeAllow);
            this.orderPanel.Controls.Add(this.orderLabel);
            this.orderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.orderPanel.Location = new System.Drawing.Point(0, 30);
            this.orderPanel.Name = "orderPanel";
            this.orderPanel.Size = new System.Drawing.Size(421, 24);
            this.orderPanel.TabIndex = 2;
            // 
            // allowBeforeDeny
            // 
            this.allowBeforeDeny.AutoSize = true;
            this.allowBeforeDeny.Location = new System.Drawing.Point(181, 4);
            this.allowBeforeDeny.Name = "allowBeforeDeny";
            this.allowBeforeDeny.Size = new System.Drawing.Size(100, 17);
            this.allowBeforeDeny.TabIndex = 2;
            this.allowBeforeDeny.TabStop = true;
            this.allowBeforeDeny.Text = "Allow over deny";
            this.allowBeforeDeny.UseVisualStyleBackColor = true;
            this.allowBeforeDeny.CheckedChanged += new System.EventHandler(this.allowBeforeDeny_CheckedChanged);
            // 
            // denyBeforeAllow
            // 
            this.denyBeforeAllow.AutoSize = true;
            this.denyBeforeAllow.Location = new System.Drawing.Point(74, 4);
            this.denyBeforeAllow.Name = "denyBeforeAllow";
            this.denyBeforeAllow.Size = new System.Drawing.Size(101, 17);
            this.denyBeforeAllow.TabIndex = 1;
            this.denyBeforeAllow.TabStop = true;
            this.denyBeforeAllow.Text = "Deny over allow";
            this.denyBeforeAllow.UseVisualStyleBackColor = true;
            this.denyBeforeAllow.CheckedChanged += new System.EventHandler(this.denyBeforeAllow_CheckedChanged);
            // 
            // orderLabel
            // 
            this.orderLabel.AutoSize = true;
            this.orderLabel.Location = new System.Drawing.Point(3, 6);
            this.orderLabel.Name = "orderLabel";
            this.orderLabel.Size = new System.Drawing.Size(65, 13);
            this.orderLabel.TabIndex = 0;
            this.orderLabel.Text = "Precedence";
            // 
            // namePanel
            // 
            this.namePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.namePanel.Controls.Add(this.name);
            this.namePanel.Controls.Add(this.nameLabel);
            this.namePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.namePanel.Location = new System.Drawing.Point(0, 0);
            this.namePanel.Name = "namePanel";
            this.namePanel.Size = new System.Drawing.Size(421, 30);
            this.namePanel.TabIndex = 1;
            // 
            // name
            // 
            this.name.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.filterGridBindingSource, "Name", true));
            this.name.Location = new System.Drawing.Point(76, 5);
            this.name.Name = "name";
            this.name.Size = new System.Drawing.Size(205, 20);
            this.name.TabIndex = 1;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(3, 6);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(35, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name";
            // 
            // helpBrowser1
            // 
            this.helpBrowser1.CloseVisible = false;
            this.helpBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpBrowser1.Location = new System.Drawing.Point(0, 0);
            this.helpBrowser1.Name = "helpBrowser1";
            this.helpBrowser1.Size = new System.Drawing.Size(421, 83);
            this.helpBrowser1.TabIndex = 3;
            this.helpBrowser1.Topic = "IPFilterControl";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.splitContainer1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(570, 407);
            this.panelControl1.TabIndex = 2;
            // 
            // userTableAdapter
            // 
            this.userTableAdapter.ClearBeforeFill = true;
            // 
            // IPFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "IPFilterControl";
            this.Size = new System.Drawing.Size(570, 407);
            ((System.ComponentModel.ISupportInitialize)(this.ruleGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ruleGridBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterGridBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ruleView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ruleEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDropDownEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allowDenyEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userLookUpEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.configDataSet)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterView)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showUserRules.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderPanel)).EndInit();
            this.orderPanel.ResumeLayout(false);
            this.orderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.namePanel)).EndInit();
            this.namePanel.ResumeLayout(false);
            this.namePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl ruleGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView ruleView;
        private System.Windows.Forms.BindingSource ruleGridBindingSource;
        private System.Windows.Forms.BindingSource filterGridBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colIPFilterRuleID;
        private DevExpress.XtraGrid.Columns.GridColumn colIPFilterID;
        private DevExpress.XtraGrid.Columns.GridColumn colMask;
        private DevExpress.XtraGrid.Columns.GridColumn colAction;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup allowDenyEditor;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTime;
        private DevExpress.XtraGrid.Columns.GridColumn colModifiedTime;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraGrid.GridControl filterGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView filterView;
        private DevExpress.XtraGrid.Columns.GridColumn colIPFilterID1;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colIsDenyBeforeAllow;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTime1;
        private DevExpress.XtraGrid.Columns.GridColumn colModifiedTime1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ruleEditor;
        private System.Windows.Forms.LinkLabel testFilter;
        private System.Windows.Forms.Label ruleLabel;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.RadioButton allowBeforeDeny;
        private System.Windows.Forms.RadioButton denyBeforeAllow;
        private System.Windows.Forms.Label orderLabel;
        private DevExpress.XtraEditors.PanelControl orderPanel;
        private System.Windows.Forms.TextBox name;
        private System.Windows.Forms.Label nameLabel;
        private DevExpress.XtraEditors.PanelControl namePanel;
        private EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser helpBrowser1;
        private DevExpress.XtraGrid.Columns.GridColumn colUserID;
        private System.Windows.Forms.LinkLabel exportLabel;
        private System.Windows.Forms.Label systemSiteMessage;
        private System.Windows.Forms.LinkLabel delete;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit userLookUpEditor;
        private System.Windows.Forms.BindingSource userBindingSource;
        private EnterpriseDT.Net.FtpServer.Config.ConfigDataSet configDataSet;
        private EnterpriseDT.Net.FtpServer.Config.ConfigDataSetTableAdapters.UserTableAdapter userTableAdapter;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox userDropDownEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox actionEditor;
        private DevExpress.XtraEditors.CheckEdit showUserRules;
        private System.Windows.Forms.SplitContainer splitContainer2;
    }
}
