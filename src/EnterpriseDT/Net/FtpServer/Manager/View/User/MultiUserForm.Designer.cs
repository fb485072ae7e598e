namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
	partial class MultiUserForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainPanel = new DevExpress.XtraEditors.PanelControl();
			this.showHelp = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.userGrid = new DevExpress.XtraGrid.GridControl();
			this.userBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.users = new MultiUserDataSet();
			this.userGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPassword = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colHomeFolder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.editHomeFolder = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.sitesGroupBox = new System.Windows.Forms.GroupBox();
			this.sitesPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.siteCheckBox = new System.Windows.Forms.CheckBox();
			this.groupsGroupBox = new System.Windows.Forms.GroupBox();
			this.groupsPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.groupCheckBox = new System.Windows.Forms.CheckBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.importFile = new System.Windows.Forms.LinkLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.copyFromClipboard = new System.Windows.Forms.LinkLabel();
			this.helpBrowser1 = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
			this.passwordGroup = new System.Windows.Forms.GroupBox();
			this.md5 = new System.Windows.Forms.RadioButton();
			this.plain = new System.Windows.Forms.RadioButton();
			this.cancel = new System.Windows.Forms.Button();
			this.ok = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
			this.mainPanel.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.userGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.users)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.userGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editHomeFolder)).BeginInit();
			this.sitesGroupBox.SuspendLayout();
			this.sitesPanel.SuspendLayout();
			this.groupsGroupBox.SuspendLayout();
			this.groupsPanel.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.passwordGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.Controls.Add(this.showHelp);
			this.mainPanel.Controls.Add(this.splitContainer1);
			this.mainPanel.Controls.Add(this.passwordGroup);
			this.mainPanel.Controls.Add(this.cancel);
			this.mainPanel.Controls.Add(this.ok);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 0);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(587, 371);
			this.mainPanel.TabIndex = 0;
			// 
			// showHelp
			// 
			this.showHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.showHelp.Location = new System.Drawing.Point(497, 329);
			this.showHelp.Name = "showHelp";
			this.showHelp.Size = new System.Drawing.Size(75, 23);
			this.showHelp.TabIndex = 11;
			this.showHelp.Text = "Help";
			this.showHelp.UseVisualStyleBackColor = true;
			this.showHelp.Click += new System.EventHandler(this.showHelp_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.Location = new System.Drawing.Point(12, 12);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.userGrid);
			this.splitContainer1.Panel1.Controls.Add(this.sitesGroupBox);
			this.splitContainer1.Panel1.Controls.Add(this.groupsGroupBox);
			this.splitContainer1.Panel1.Controls.Add(this.flowLayoutPanel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.helpBrowser1);
			this.splitContainer1.Panel2Collapsed = true;
			this.splitContainer1.Size = new System.Drawing.Size(560, 287);
			this.splitContainer1.SplitterDistance = 167;
			this.splitContainer1.TabIndex = 10;
			// 
			// userGrid
			// 
			this.userGrid.DataSource = this.userBindingSource;
			this.userGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userGrid.Location = new System.Drawing.Point(0, 19);
			this.userGrid.MainView = this.userGridView;
			this.userGrid.Name = "userGrid";
			this.userGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.editHomeFolder});
			this.userGrid.Size = new System.Drawing.Size(560, 196);
			this.userGrid.TabIndex = 0;
			this.userGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.userGridView});
			// 
			// userBindingSource
			// 
			this.userBindingSource.DataMember = "User";
			this.userBindingSource.DataSource = this.users;
			// 
			// users
			// 
			this.users.DataSetName = "MultiUserDataSet";
			this.users.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// userGridView
			// 
			this.userGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colUserName,
			this.colPassword,
			this.colHomeFolder});
			this.userGridView.GridControl = this.userGrid;
			this.userGridView.Name = "userGridView";
			this.userGridView.OptionsNavigation.AutoFocusNewRow = true;
			this.userGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.userGridView.OptionsView.ShowGroupPanel = false;
			this.userGridView.OptionsView.ShowIndicator = false;
			this.userGridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.userGridView_ValidateRow);
			// 
			// colUserName
			// 
			this.colUserName.Caption = "Username";
			this.colUserName.FieldName = "UserName";
			this.colUserName.Name = "colUserName";
			this.colUserName.Visible = true;
			this.colUserName.VisibleIndex = 0;
			this.colUserName.Width = 94;
			// 
			// colPassword
			// 
			this.colPassword.Caption = "Password";
			this.colPassword.FieldName = "Password";
			this.colPassword.Name = "colPassword";
			this.colPassword.Visible = true;
			this.colPassword.VisibleIndex = 1;
			this.colPassword.Width = 87;
			// 
			// colHomeFolder
			// 
			this.colHomeFolder.Caption = "Home Folder";
			this.colHomeFolder.ColumnEdit = this.editHomeFolder;
			this.colHomeFolder.FieldName = "HomeFolder";
			this.colHomeFolder.Name = "colHomeFolder";
			this.colHomeFolder.Visible = true;
			this.colHomeFolder.VisibleIndex = 2;
			this.colHomeFolder.Width = 215;
			// 
			// editHomeFolder
			// 
			this.editHomeFolder.AutoHeight = false;
			this.editHomeFolder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.editHomeFolder.Name = "editHomeFolder";
			this.editHomeFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.colHomeFolder_ButtonClick);
			// 
			// sitesGroupBox
			// 
			this.sitesGroupBox.AutoSize = true;
			this.sitesGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.sitesGroupBox.Controls.Add(this.sitesPanel);
			this.sitesGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.sitesGroupBox.Location = new System.Drawing.Point(0, 215);
			this.sitesGroupBox.Name = "sitesGroupBox";
			this.sitesGroupBox.Size = new System.Drawing.Size(560, 36);
			this.sitesGroupBox.TabIndex = 10;
			this.sitesGroupBox.TabStop = false;
			this.sitesGroupBox.Text = "Check sites that users are to be enabled for:";
			// 
			// sitesPanel
			// 
			this.sitesPanel.AutoSize = true;
			this.sitesPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.sitesPanel.Controls.Add(this.siteCheckBox);
			this.sitesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sitesPanel.Location = new System.Drawing.Point(3, 16);
			this.sitesPanel.Name = "sitesPanel";
			this.sitesPanel.Size = new System.Drawing.Size(554, 17);
			this.sitesPanel.TabIndex = 2;
			// 
			// siteCheckBox
			// 
			this.siteCheckBox.AutoSize = true;
			this.siteCheckBox.Location = new System.Drawing.Point(0, 0);
			this.siteCheckBox.Margin = new System.Windows.Forms.Padding(0);
			this.siteCheckBox.Name = "siteCheckBox";
			this.siteCheckBox.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.siteCheckBox.Size = new System.Drawing.Size(62, 17);
			this.siteCheckBox.TabIndex = 1;
			this.siteCheckBox.Text = "My site";
			this.siteCheckBox.UseVisualStyleBackColor = true;
			// 
			// groupsGroupBox
			// 
			this.groupsGroupBox.AutoSize = true;
			this.groupsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupsGroupBox.Controls.Add(this.groupsPanel);
			this.groupsGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupsGroupBox.Location = new System.Drawing.Point(0, 251);
			this.groupsGroupBox.Name = "groupsGroupBox";
			this.groupsGroupBox.Size = new System.Drawing.Size(560, 36);
			this.groupsGroupBox.TabIndex = 11;
			this.groupsGroupBox.TabStop = false;
			this.groupsGroupBox.Text = "Select groups that users are to be members of";
			// 
			// groupsPanel
			// 
			this.groupsPanel.AutoSize = true;
			this.groupsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupsPanel.Controls.Add(this.groupCheckBox);
			this.groupsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupsPanel.Location = new System.Drawing.Point(3, 16);
			this.groupsPanel.Name = "groupsPanel";
			this.groupsPanel.Size = new System.Drawing.Size(554, 17);
			this.groupsPanel.TabIndex = 2;
			// 
			// groupCheckBox
			// 
			this.groupCheckBox.AutoSize = true;
			this.groupCheckBox.Location = new System.Drawing.Point(0, 0);
			this.groupCheckBox.Margin = new System.Windows.Forms.Padding(0);
			this.groupCheckBox.Name = "groupCheckBox";
			this.groupCheckBox.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.groupCheckBox.Size = new System.Drawing.Size(73, 17);
			this.groupCheckBox.TabIndex = 1;
			this.groupCheckBox.Text = "My group";
			this.groupCheckBox.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.label1);
			this.flowLayoutPanel1.Controls.Add(this.importFile);
			this.flowLayoutPanel1.Controls.Add(this.label2);
			this.flowLayoutPanel1.Controls.Add(this.copyFromClipboard);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(560, 19);
			this.flowLayoutPanel1.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Margin = new System.Windows.Forms.Padding(0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(117, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "Enter new users below,";
			// 
			// importFile
			// 
			this.importFile.AutoSize = true;
			this.importFile.Location = new System.Drawing.Point(117, 0);
			this.importFile.Margin = new System.Windows.Forms.Padding(0);
			this.importFile.Name = "importFile";
			this.importFile.Size = new System.Drawing.Size(103, 13);
			this.importFile.TabIndex = 1;
			this.importFile.TabStop = true;
			this.importFile.Text = "import from a text file";
			this.toolTip.SetToolTip(this.importFile, "Import a list of users from a comma- or tab-separated file.");
			this.importFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.importFile_LinkClicked);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(220, 0);
			this.label2.Margin = new System.Windows.Forms.Padding(0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "or";
			// 
			// copyFromClipboard
			// 
			this.copyFromClipboard.AutoSize = true;
			this.copyFromClipboard.Location = new System.Drawing.Point(236, 0);
			this.copyFromClipboard.Margin = new System.Windows.Forms.Padding(0);
			this.copyFromClipboard.Name = "copyFromClipboard";
			this.copyFromClipboard.Size = new System.Drawing.Size(120, 13);
			this.copyFromClipboard.TabIndex = 2;
			this.copyFromClipboard.TabStop = true;
			this.copyFromClipboard.Text = "paste from the clipboard";
			this.toolTip.SetToolTip(this.copyFromClipboard, "Paste a list of users from the clipboard.  The text must be comma- or tab-separated.");
			this.copyFromClipboard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.copyFromClipboard_LinkClicked);
			// 
			// helpBrowser1
			// 
			this.helpBrowser1.CloseVisible = false;
			this.helpBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpBrowser1.Location = new System.Drawing.Point(0, 0);
			this.helpBrowser1.Name = "helpBrowser1";
			this.helpBrowser1.Size = new System.Drawing.Size(150, 46);
			this.helpBrowser1.TabIndex = 5;
			this.helpBrowser1.Topic = "MultiUserForm";
			// 
			// passwordGroup
			// 
			this.passwordGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.passwordGroup.Controls.Add(this.md5);
			this.passwordGroup.Controls.Add(this.plain);
			this.passwordGroup.Location = new System.Drawing.Point(12, 305);
			this.passwordGroup.Name = "passwordGroup";
			this.passwordGroup.Size = new System.Drawing.Size(317, 47);
			this.passwordGroup.TabIndex = 7;
			this.passwordGroup.TabStop = false;
			this.passwordGroup.Text = "Password field contains";
			// 
			// md5
			// 
			this.md5.AutoSize = true;
			this.md5.Location = new System.Drawing.Point(128, 19);
			this.md5.Name = "md5";
			this.md5.Size = new System.Drawing.Size(162, 17);
			this.md5.TabIndex = 1;
			this.md5.Text = "Password-hash (MD5/SHA1)";
			this.md5.UseVisualStyleBackColor = true;
			// 
			// plain
			// 
			this.plain.AutoSize = true;
			this.plain.Checked = true;
			this.plain.Location = new System.Drawing.Point(6, 19);
			this.plain.Name = "plain";
			this.plain.Size = new System.Drawing.Size(116, 17);
			this.plain.TabIndex = 0;
			this.plain.TabStop = true;
			this.plain.Text = "Plain-text password";
			this.plain.UseVisualStyleBackColor = true;
			// 
			// cancel
			// 
			this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(416, 329);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 4;
			this.cancel.Text = "Cancel";
			this.cancel.UseVisualStyleBackColor = true;
			// 
			// ok
			// 
			this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Enabled = false;
			this.ok.Location = new System.Drawing.Point(335, 329);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 3;
			this.ok.Text = "Add";
			this.ok.UseVisualStyleBackColor = true;
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "Comma-separated variables (*.csv)|*.csv|Tab-separated variables (*.tab)|*.tab|All files (*.*)|*.*";
			this.openFileDialog.Title = "Select a text file";
			// 
			// toolTip
			// 
			this.toolTip.IsBalloon = true;
			// 
			// MultiUserForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(587, 371);
			this.Controls.Add(this.mainPanel);
			this.MinimizeBox = false;
			this.Name = "MultiUserForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Multiple Users";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultiUserForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MultiUserForm_FormClosed);
			this.Load += new System.EventHandler(this.MultiUserForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
			this.mainPanel.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.userGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.users)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.userGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editHomeFolder)).EndInit();
			this.sitesGroupBox.ResumeLayout(false);
			this.sitesGroupBox.PerformLayout();
			this.sitesPanel.ResumeLayout(false);
			this.sitesPanel.PerformLayout();
			this.groupsGroupBox.ResumeLayout(false);
			this.groupsGroupBox.PerformLayout();
			this.groupsPanel.ResumeLayout(false);
			this.groupsPanel.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.passwordGroup.ResumeLayout(false);
			this.passwordGroup.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl mainPanel;
		private MultiUserDataSet users;
		private DevExpress.XtraGrid.GridControl userGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView userGridView;
		private System.Windows.Forms.BindingSource userBindingSource;
		private DevExpress.XtraGrid.Columns.GridColumn colUserName;
		private DevExpress.XtraGrid.Columns.GridColumn colPassword;
		private DevExpress.XtraGrid.Columns.GridColumn colHomeFolder;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.LinkLabel copyFromClipboard;
		private System.Windows.Forms.LinkLabel importFile;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label label1;
		private EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser helpBrowser1;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit editHomeFolder;
		private System.Windows.Forms.GroupBox passwordGroup;
		private System.Windows.Forms.RadioButton md5;
		private System.Windows.Forms.RadioButton plain;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Button showHelp;
		private System.Windows.Forms.GroupBox sitesGroupBox;
		private System.Windows.Forms.CheckBox siteCheckBox;
		private System.Windows.Forms.FlowLayoutPanel sitesPanel;
		private System.Windows.Forms.GroupBox groupsGroupBox;
		private System.Windows.Forms.FlowLayoutPanel groupsPanel;
		private System.Windows.Forms.CheckBox groupCheckBox;
	}
}
