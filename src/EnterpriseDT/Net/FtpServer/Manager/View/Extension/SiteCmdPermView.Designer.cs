namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension

{
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using EnterpriseDT.Net.FtpServer.Manager.View.Help;

	public partial class SiteCmdPermView
	{
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.showSystem = new System.Windows.Forms.CheckBox();
            this.removeGroupPerm = new System.Windows.Forms.LinkLabel();
            this.addGroupPerm = new System.Windows.Forms.LinkLabel();
            this.groupGrid = new DevExpress.XtraGrid.GridControl();
            this.groupPlugInPermissionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPlugInGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.plugInGroupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.plugInBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colGroupID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.groupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colSystemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.removeUserPerm = new System.Windows.Forms.LinkLabel();
            this.addUserPerm = new System.Windows.Forms.LinkLabel();
            this.userGrid = new DevExpress.XtraGrid.GridControl();
            this.userPlugInPermissionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.userGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPlugInIDUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.plugInUserEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.userBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colSystemUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.helpBrowser1 = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPlugInPermissionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plugInGroupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plugInBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPlugInPermissionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plugInUserEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.showSystem);
            this.splitContainer1.Panel1.Controls.Add(this.removeGroupPerm);
            this.splitContainer1.Panel1.Controls.Add(this.addGroupPerm);
            this.splitContainer1.Panel1.Controls.Add(this.groupGrid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.removeUserPerm);
            this.splitContainer1.Panel2.Controls.Add(this.addUserPerm);
            this.splitContainer1.Panel2.Controls.Add(this.userGrid);
            this.splitContainer1.Size = new System.Drawing.Size(426, 383);
            this.splitContainer1.SplitterDistance = 191;
            this.splitContainer1.TabIndex = 0;
            // 
            // showSystem
            // 
            this.showSystem.AutoSize = true;
            this.showSystem.Checked = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.ShowSystemSiteCmdPerms;
            this.showSystem.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "ShowSystemSiteCmdPerms", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.showSystem.Location = new System.Drawing.Point(273, 4);
            this.showSystem.Name = "showSystem";
            this.showSystem.Size = new System.Drawing.Size(153, 17);
            this.showSystem.TabIndex = 16;
            this.showSystem.Text = "Show system users/groups";
            this.showSystem.UseVisualStyleBackColor = true;
            this.showSystem.CheckedChanged += new System.EventHandler(this.showSystem_CheckedChanged);
            this.showSystem.MouseHover += new System.EventHandler(this.ControlMouseOver);
            // 
            // removeGroupPerm
            // 
            this.removeGroupPerm.AutoSize = true;
            this.removeGroupPerm.Enabled = false;
            this.removeGroupPerm.Location = new System.Drawing.Point(116, 5);
            this.removeGroupPerm.Name = "removeGroupPerm";
            this.removeGroupPerm.Size = new System.Drawing.Size(129, 13);
            this.removeGroupPerm.TabIndex = 15;
            this.removeGroupPerm.TabStop = true;
            this.removeGroupPerm.Text = "Remove group permission";
            this.removeGroupPerm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.removeGroupPerm_LinkClicked);
            this.removeGroupPerm.MouseHover += new System.EventHandler(this.ControlMouseOver);
            // 
            // addGroupPerm
            // 
            this.addGroupPerm.AutoSize = true;
            this.addGroupPerm.Location = new System.Drawing.Point(2, 5);
            this.addGroupPerm.Name = "addGroupPerm";
            this.addGroupPerm.Size = new System.Drawing.Size(108, 13);
            this.addGroupPerm.TabIndex = 14;
            this.addGroupPerm.TabStop = true;
            this.addGroupPerm.Text = "Add group permission";
            this.addGroupPerm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.addGroupPerm_LinkClicked);
            this.addGroupPerm.MouseHover += new System.EventHandler(this.ControlMouseOver);
            // 
            // groupGrid
            // 
            this.groupGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupGrid.DataSource = this.groupPlugInPermissionBindingSource;
            this.groupGrid.Location = new System.Drawing.Point(5, 21);
            this.groupGrid.MainView = this.groupGridView;
            this.groupGrid.Name = "groupGrid";
            this.groupGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.plugInGroupEdit,
            this.groupEdit});
            this.groupGrid.Size = new System.Drawing.Size(413, 164);
            this.groupGrid.TabIndex = 12;
            this.groupGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.groupGridView});
            this.groupGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupGrid_MouseMove);
            // 
            // groupPlugInPermissionBindingSource
            // 
            this.groupPlugInPermissionBindingSource.DataMember = "GroupPlugInPermission";
            this.groupPlugInPermissionBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet);
            this.groupPlugInPermissionBindingSource.Filter = "NOT System";
            this.groupPlugInPermissionBindingSource.CurrentChanged += new System.EventHandler(this.GroupGridView_FocusedRowChanged);
            // 
            // groupGridView
            // 
            this.groupGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPlugInGroup,
            this.colGroupID,
            this.colSystemGroup});
            this.groupGridView.GridControl = this.groupGrid;
            this.groupGridView.Name = "groupGridView";
            this.groupGridView.OptionsView.ShowDetailButtons = false;
            this.groupGridView.OptionsView.ShowGroupPanel = false;
            this.groupGridView.OptionsView.ShowHorzLines = false;
            this.groupGridView.OptionsView.ShowIndicator = false;
            this.groupGridView.OptionsView.ShowVertLines = false;
            this.groupGridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.groupGridView_InvalidRowException);
            // 
            // colPlugInGroup
            // 
            this.colPlugInGroup.Caption = "WebApp/Custom-Command Extension";
            this.colPlugInGroup.ColumnEdit = this.plugInGroupEdit;
            this.colPlugInGroup.FieldName = "PlugInID";
            this.colPlugInGroup.Name = "colPlugInGroup";
            this.colPlugInGroup.Visible = true;
            this.colPlugInGroup.VisibleIndex = 0;
            // 
            // plugInGroupEdit
            // 
            this.plugInGroupEdit.AutoHeight = false;
            this.plugInGroupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.plugInGroupEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 33, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.plugInGroupEdit.DataSource = this.plugInBindingSource;
            this.plugInGroupEdit.DisplayMember = "Name";
            this.plugInGroupEdit.Name = "plugInGroupEdit";
            this.plugInGroupEdit.NullText = "[No extension selected]";
            this.plugInGroupEdit.ValueMember = "PlugInID";
            // 
            // plugInBindingSource
            // 
            this.plugInBindingSource.DataMember = "PlugIn";
            this.plugInBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet);
            this.plugInBindingSource.Filter = "PlugInTypeID=1 OR PlugInTypeID=4";
            // 
            // colGroupID
            // 
            this.colGroupID.Caption = "Group";
            this.colGroupID.ColumnEdit = this.groupEdit;
            this.colGroupID.FieldName = "GroupID";
            this.colGroupID.Name = "colGroupID";
            this.colGroupID.Visible = true;
            this.colGroupID.VisibleIndex = 1;
            // 
            // groupEdit
            // 
            this.groupEdit.AutoHeight = false;
            this.groupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.groupEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 33, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.groupEdit.DataSource = this.groupBindingSource;
            this.groupEdit.DisplayMember = "Name";
            this.groupEdit.Name = "groupEdit";
            this.groupEdit.NullText = "[No group selected]";
            this.groupEdit.ValueMember = "GroupID";
            // 
            // groupBindingSource
            // 
            this.groupBindingSource.DataMember = "Group";
            this.groupBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet);
            // 
            // colSystemGroup
            // 
            this.colSystemGroup.Caption = "System";
            this.colSystemGroup.FieldName = "System";
            this.colSystemGroup.Name = "colSystemGroup";
            this.colSystemGroup.OptionsColumn.FixedWidth = true;
            // 
            // removeUserPerm
            // 
            this.removeUserPerm.AutoSize = true;
            this.removeUserPerm.Enabled = false;
            this.removeUserPerm.Location = new System.Drawing.Point(107, 0);
            this.removeUserPerm.Name = "removeUserPerm";
            this.removeUserPerm.Size = new System.Drawing.Size(122, 13);
            this.removeUserPerm.TabIndex = 19;
            this.removeUserPerm.TabStop = true;
            this.removeUserPerm.Text = "Remove user permission";
            this.removeUserPerm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.removeUserPerm_LinkClicked);
            this.removeUserPerm.MouseHover += new System.EventHandler(this.ControlMouseOver);
            // 
            // addUserPerm
            // 
            this.addUserPerm.AutoSize = true;
            this.addUserPerm.Location = new System.Drawing.Point(0, 0);
            this.addUserPerm.Name = "addUserPerm";
            this.addUserPerm.Size = new System.Drawing.Size(101, 13);
            this.addUserPerm.TabIndex = 18;
            this.addUserPerm.TabStop = true;
            this.addUserPerm.Text = "Add user permission";
            this.addUserPerm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.addUserPerm_LinkClicked);
            this.addUserPerm.MouseHover += new System.EventHandler(this.ControlMouseOver);
            // 
            // userGrid
            // 
            this.userGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.userGrid.DataSource = this.userPlugInPermissionBindingSource;
            this.userGrid.Location = new System.Drawing.Point(5, 16);
            this.userGrid.MainView = this.userGridView;
            this.userGrid.Name = "userGrid";
            this.userGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.userEdit,
            this.plugInUserEdit});
            this.userGrid.Size = new System.Drawing.Size(413, 165);
            this.userGrid.TabIndex = 16;
            this.userGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.userGridView});
            this.userGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.userGrid_MouseMove);
            // 
            // userPlugInPermissionBindingSource
            // 
            this.userPlugInPermissionBindingSource.DataMember = "UserPlugInPermission";
            this.userPlugInPermissionBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet);
            this.userPlugInPermissionBindingSource.Filter = "NOT System";
            this.userPlugInPermissionBindingSource.CurrentChanged += new System.EventHandler(this.UserGridView_FocusedRowChanged);
            // 
            // userGridView
            // 
            this.userGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPlugInIDUser,
            this.colUserID,
            this.colSystemUser});
            this.userGridView.GridControl = this.userGrid;
            this.userGridView.Name = "userGridView";
            this.userGridView.OptionsView.ShowDetailButtons = false;
            this.userGridView.OptionsView.ShowGroupPanel = false;
            this.userGridView.OptionsView.ShowHorzLines = false;
            this.userGridView.OptionsView.ShowIndicator = false;
            this.userGridView.OptionsView.ShowVertLines = false;
            this.userGridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.userGridView_InvalidRowException);
            // 
            // colPlugInIDUser
            // 
            this.colPlugInIDUser.Caption = "WebApp/Custom-Command Extension";
            this.colPlugInIDUser.ColumnEdit = this.plugInUserEdit;
            this.colPlugInIDUser.FieldName = "PlugInID";
            this.colPlugInIDUser.Name = "colPlugInIDUser";
            this.colPlugInIDUser.Visible = true;
            this.colPlugInIDUser.VisibleIndex = 0;
            // 
            // plugInUserEdit
            // 
            this.plugInUserEdit.AutoHeight = false;
            this.plugInUserEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.plugInUserEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 33, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.plugInUserEdit.DataSource = this.plugInBindingSource;
            this.plugInUserEdit.DisplayMember = "Name";
            this.plugInUserEdit.Name = "plugInUserEdit";
            this.plugInUserEdit.NullText = "[No extension selected]";
            this.plugInUserEdit.ValueMember = "PlugInID";
            // 
            // colUserID
            // 
            this.colUserID.Caption = "User";
            this.colUserID.ColumnEdit = this.userEdit;
            this.colUserID.FieldName = "UserID";
            this.colUserID.Name = "colUserID";
            this.colUserID.Visible = true;
            this.colUserID.VisibleIndex = 1;
            // 
            // userEdit
            // 
            this.userEdit.AutoHeight = false;
            this.userEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.userEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("UserName", "UserName", 55, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.userEdit.DataSource = this.userBindingSource;
            this.userEdit.DisplayMember = "UserName";
            this.userEdit.Name = "userEdit";
            this.userEdit.NullText = "[No user selected]";
            this.userEdit.ValueMember = "UserID";
            // 
            // userBindingSource
            // 
            this.userBindingSource.DataMember = "User";
            this.userBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet);
            // 
            // colSystemUser
            // 
            this.colSystemUser.Caption = "System";
            this.colSystemUser.FieldName = "System";
            this.colSystemUser.Name = "colSystemUser";
            this.colSystemUser.OptionsColumn.FixedWidth = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.helpBrowser1);
            this.splitContainer2.Size = new System.Drawing.Size(685, 383);
            this.splitContainer2.SplitterDistance = 426;
            this.splitContainer2.TabIndex = 1;
            // 
            // helpBrowser1
            // 
            this.helpBrowser1.CloseVisible = true;
            this.helpBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpBrowser1.Location = new System.Drawing.Point(0, 0);
            this.helpBrowser1.Name = "helpBrowser1";
            this.helpBrowser1.Size = new System.Drawing.Size(255, 383);
            this.helpBrowser1.TabIndex = 0;
            this.helpBrowser1.Topic = null;
            // 
            // SiteCmdPermView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.HelpBrowser = this.helpBrowser1;
            this.Name = "SiteCmdPermView";
            this.Size = new System.Drawing.Size(685, 383);
            this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.View_ViewOpening);
            this.InterfaceSwitched += new EnterpriseDT.Net.FtpServer.Manager.View.InterfaceSwitchedEventHandler(this.SiteCmdPermView_InterfaceSwitched);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPlugInPermissionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plugInGroupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plugInBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPlugInPermissionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plugInUserEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.SplitContainer splitContainer1;

		private System.Windows.Forms.LinkLabel removeGroupPerm;
		private System.Windows.Forms.LinkLabel addGroupPerm;
		private DevExpress.XtraGrid.GridControl groupGrid;

		private GridView groupGridView;

		private System.Windows.Forms.LinkLabel removeUserPerm;
		private System.Windows.Forms.LinkLabel addUserPerm;
		private DevExpress.XtraGrid.GridControl userGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView userGridView;
		private System.Windows.Forms.BindingSource groupPlugInPermissionBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colPlugInGroup;
		private DevExpress.XtraGrid.Columns.GridColumn colGroupID;
		private System.Windows.Forms.BindingSource userPlugInPermissionBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colPlugInIDUser;
		private DevExpress.XtraGrid.Columns.GridColumn colUserID;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit plugInGroupEdit;
		private System.Windows.Forms.BindingSource plugInBindingSource;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit groupEdit;
		private System.Windows.Forms.BindingSource groupBindingSource;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit userEdit;
		private System.Windows.Forms.BindingSource userBindingSource;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit plugInUserEdit;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private HelpBrowser helpBrowser1;
        private GridColumn colSystemGroup;
        private GridColumn colSystemUser;
        private System.Windows.Forms.CheckBox showSystem;
    }
}
