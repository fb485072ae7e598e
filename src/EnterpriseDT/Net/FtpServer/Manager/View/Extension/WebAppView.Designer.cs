namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension {
    partial class WebAppView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.webAppGrid = new DevExpress.XtraGrid.GridControl();
            this.viewsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.configDataSet = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
            this.webAppGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colWebAppID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPlugInID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.plugInLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.plugInBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colCreatedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNodeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.folderEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.dirPopupContainer = new DevExpress.XtraEditors.PopupContainerControl();
            this.nodeTree = new FtpManager.NodeTree.NodeTreeControl();
            this.remove = new System.Windows.Forms.LinkLabel();
            this.add = new System.Windows.Forms.LinkLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.showSystem = new DevExpress.XtraEditors.CheckEdit();
            this.helpBrowser1 = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.webAppGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.configDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webAppGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plugInLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plugInBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirPopupContainer)).BeginInit();
            this.dirPopupContainer.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showSystem.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // webAppGrid
            // 
            this.webAppGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.webAppGrid.DataSource = this.viewsBindingSource;
            this.webAppGrid.Location = new System.Drawing.Point(5, 21);
            this.webAppGrid.MainView = this.webAppGridView;
            this.webAppGrid.Name = "webAppGrid";
            this.webAppGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.plugInLookUp,
            this.folderEdit});
            this.webAppGrid.Size = new System.Drawing.Size(530, 249);
            this.webAppGrid.TabIndex = 0;
            this.webAppGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.webAppGridView});
            this.webAppGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.webAppGrid_MouseMove);
            // 
            // viewsBindingSource
            // 
            this.viewsBindingSource.DataMember = "WebApp";
            this.viewsBindingSource.DataSource = this.configDataSet;
            this.viewsBindingSource.Filter = "NOT System";
            this.viewsBindingSource.CurrentChanged += new System.EventHandler(this.viewsBindingSource_CurrentChanged);
            // 
            // configDataSet
            // 
            this.configDataSet.DataSetName = "ConfigDataSet";
            this.configDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.configDataSet.TimestampingEnabled = false;
            // 
            // webAppGridView
            // 
            this.webAppGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colWebAppID,
            this.colName,
            this.colPlugInID,
            this.colCreatedTime,
            this.colModifiedTime,
            this.colNodeID});
            this.webAppGridView.GridControl = this.webAppGrid;
            this.webAppGridView.Name = "webAppGridView";
            this.webAppGridView.NewItemRowText = "Click here to add a new webApp";
            this.webAppGridView.OptionsView.ShowDetailButtons = false;
            this.webAppGridView.OptionsView.ShowGroupPanel = false;
            // 
            // colWebAppID
            // 
            this.colWebAppID.FieldName = "WebAppID";
            this.colWebAppID.Name = "colWebAppID";
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // colPlugInID
            // 
            this.colPlugInID.Caption = "Extension";
            this.colPlugInID.ColumnEdit = this.plugInLookUp;
            this.colPlugInID.FieldName = "PlugInID";
            this.colPlugInID.Name = "colPlugInID";
            this.colPlugInID.Visible = true;
            this.colPlugInID.VisibleIndex = 1;
            // 
            // plugInLookUp
            // 
            this.plugInLookUp.AutoHeight = false;
            this.plugInLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.plugInLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PlugInID", "PlugInID", 60, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 33, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ClassName", "ClassName", 58, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PlugInTypeID", "PlugInTypeID", 71, DevExpress.Utils.FormatType.Numeric, "", false, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Configuration", "Configuration", 71, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CreatedTime", "CreatedTime", 67, DevExpress.Utils.FormatType.DateTime, "d/MM/yyyy", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ModifiedTime", "ModifiedTime", 68, DevExpress.Utils.FormatType.DateTime, "d/MM/yyyy", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("UserInstance", "UserInstance", 70, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("System", "System", 41, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("EditorClassName", "EditorClassName", 86, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default)});
            this.plugInLookUp.DataSource = this.plugInBindingSource;
            this.plugInLookUp.DisplayMember = "Name";
            this.plugInLookUp.Name = "plugInLookUp";
            this.plugInLookUp.NullText = "";
            this.plugInLookUp.ValueMember = "PlugInID";
            // 
            // plugInBindingSource
            // 
            this.plugInBindingSource.DataMember = "PlugIn";
            this.plugInBindingSource.DataSource = this.configDataSet;
            this.plugInBindingSource.Filter = "PlugInTypeID=4";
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
            // colNodeID
            // 
            this.colNodeID.Caption = "Folder (optional)";
            this.colNodeID.ColumnEdit = this.folderEdit;
            this.colNodeID.FieldName = "NodeID";
            this.colNodeID.Name = "colNodeID";
            this.colNodeID.Visible = true;
            this.colNodeID.VisibleIndex = 2;
            // 
            // folderEdit
            // 
            this.folderEdit.AutoHeight = false;
            this.folderEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.folderEdit.Name = "folderEdit";
            this.folderEdit.PopupControl = this.dirPopupContainer;
            this.folderEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.folderEdit_ButtonClick);
            this.folderEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.folderEdit_CustomDisplayText);
            // 
            // dirPopupContainer
            // 
            this.dirPopupContainer.Controls.Add(this.nodeTree);
            this.dirPopupContainer.Location = new System.Drawing.Point(541, 61);
            this.dirPopupContainer.Name = "dirPopupContainer";
            this.dirPopupContainer.Size = new System.Drawing.Size(255, 247);
            this.dirPopupContainer.TabIndex = 3;
            // 
            // nodeTree
            // 
            this.nodeTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeTree.Location = new System.Drawing.Point(0, 0);
            this.nodeTree.Name = "nodeTree";
            this.nodeTree.OwnerColumnVisible = false;
            this.nodeTree.Size = new System.Drawing.Size(255, 247);
            this.nodeTree.TabIndex = 0;
            this.nodeTree.NodeDoubleClicked += new System.EventHandler(this.nodeTree_SelectedNodeChanged);
            // 
            // remove
            // 
            this.remove.AutoSize = true;
            this.remove.Enabled = false;
            this.remove.Location = new System.Drawing.Point(78, 5);
            this.remove.Name = "remove";
            this.remove.Size = new System.Drawing.Size(91, 13);
            this.remove.TabIndex = 13;
            this.remove.TabStop = true;
            this.remove.Text = "Remove web-app";
            this.remove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.remove_LinkClicked);
            this.remove.MouseEnter += new System.EventHandler(this.showHelpTopic);
            // 
            // add
            // 
            this.add.AutoSize = true;
            this.add.Location = new System.Drawing.Point(2, 5);
            this.add.Name = "add";
            this.add.Size = new System.Drawing.Size(70, 13);
            this.add.TabIndex = 12;
            this.add.TabStop = true;
            this.add.Text = "Add web-app";
            this.add.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.add_LinkClicked);
            this.add.MouseEnter += new System.EventHandler(this.showHelpTopic);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.showSystem);
            this.splitContainer1.Panel1.Controls.Add(this.dirPopupContainer);
            this.splitContainer1.Panel1.Controls.Add(this.remove);
            this.splitContainer1.Panel1.Controls.Add(this.add);
            this.splitContainer1.Panel1.Controls.Add(this.webAppGrid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.helpBrowser1);
            this.splitContainer1.Size = new System.Drawing.Size(541, 411);
            this.splitContainer1.SplitterDistance = 276;
            this.splitContainer1.TabIndex = 2;
            // 
            // showSystem
            // 
            this.showSystem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.showSystem.Location = new System.Drawing.Point(396, 2);
            this.showSystem.Name = "showSystem";
            this.showSystem.Properties.Caption = "Show system web-apps";
            this.showSystem.Size = new System.Drawing.Size(139, 19);
            this.showSystem.TabIndex = 14;
            this.showSystem.CheckedChanged += new System.EventHandler(this.showSystem_CheckedChanged);
            // 
            // helpBrowser1
            // 
            this.helpBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.helpBrowser1.CloseVisible = true;
            this.helpBrowser1.Location = new System.Drawing.Point(5, 0);
            this.helpBrowser1.Name = "helpBrowser1";
            this.helpBrowser1.Size = new System.Drawing.Size(530, 128);
            this.helpBrowser1.TabIndex = 0;
            this.helpBrowser1.Topic = null;
            // 
            // WebAppView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.HelpBrowser = this.helpBrowser1;
            this.Name = "WebAppView";
            this.Size = new System.Drawing.Size(799, 411);
            this.InterfaceSwitched += new EnterpriseDT.Net.FtpServer.Manager.View.InterfaceSwitchedEventHandler(this.WebAppView_InterfaceSwitched);
            ((System.ComponentModel.ISupportInitialize)(this.webAppGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.configDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.webAppGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plugInLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plugInBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirPopupContainer)).EndInit();
            this.dirPopupContainer.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.showSystem.Properties)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        private DevExpress.XtraGrid.GridControl webAppGrid;
        private System.Windows.Forms.BindingSource viewsBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView webAppGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit plugInLookUp;
        private System.Windows.Forms.BindingSource plugInBindingSource;
        private EnterpriseDT.Net.FtpServer.Config.ConfigDataSet configDataSet;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser helpBrowser1;
        private System.Windows.Forms.LinkLabel remove;
        private System.Windows.Forms.LinkLabel add;
        private DevExpress.XtraGrid.Columns.GridColumn colWebAppID;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colPlugInID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTime;
        private DevExpress.XtraGrid.Columns.GridColumn colModifiedTime;
        private DevExpress.XtraGrid.Columns.GridColumn colNodeID;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit folderEdit;
        private DevExpress.XtraEditors.PopupContainerControl dirPopupContainer;
        private FtpManager.NodeTree.NodeTreeControl nodeTree;
        private DevExpress.XtraEditors.CheckEdit showSystem;
    }
}
