namespace EnterpriseDT.Net.FtpServer.Manager.View.User {
    using System;

    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Repository;
	using DevExpress.XtraGrid.Views.Grid;
	
	using EnterpriseDT.Net.Ssh.Tallelio.SSHC;

	partial class PublicKeyForm	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) {
				this.components.Dispose();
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.generateKeypair = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.cancel = new DevExpress.XtraEditors.SimpleButton();
            this.ok = new DevExpress.XtraEditors.SimpleButton();
            this.exportSECSH = new System.Windows.Forms.LinkLabel();
            this.exportOpenSSH = new System.Windows.Forms.LinkLabel();
            this.removeKey = new System.Windows.Forms.LinkLabel();
            this.importKey = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.publicKeyBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFingerprint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEncoded = new DevExpress.XtraGrid.Columns.GridColumn();
            this.importDialog = new System.Windows.Forms.OpenFileDialog();
            this.exportKeyDialog = new System.Windows.Forms.SaveFileDialog();
            this.privateKeySave = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.publicKeyBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.progressBar);
            this.panelControl1.Controls.Add(this.generateKeypair);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.cancel);
            this.panelControl1.Controls.Add(this.ok);
            this.panelControl1.Controls.Add(this.exportSECSH);
            this.panelControl1.Controls.Add(this.exportOpenSSH);
            this.panelControl1.Controls.Add(this.removeKey);
            this.panelControl1.Controls.Add(this.importKey);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.gridControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(582, 266);
            this.panelControl1.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.EditValue = "";
            this.progressBar.Location = new System.Drawing.Point(2, 235);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.ReadOnly = true;
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Size = new System.Drawing.Size(578, 29);
            this.progressBar.TabIndex = 99;
            this.progressBar.Visible = false;
            // 
            // generateKeypair
            // 
            this.generateKeypair.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.generateKeypair.AutoSize = true;
            this.generateKeypair.Location = new System.Drawing.Point(12, 214);
            this.generateKeypair.Name = "generateKeypair";
            this.generateKeypair.Size = new System.Drawing.Size(272, 13);
            this.generateKeypair.TabIndex = 95;
            this.generateKeypair.TabStop = true;
            this.generateKeypair.Text = "Generate a new keypair for this user and add it to the list";
            this.generateKeypair.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GenerateKeypair_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(293, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(274, 13);
            this.label2.TabIndex = 94;
            this.label2.Text = "(any of these may be used by the user for authentication)";
            // 
            // cancel
            // 
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(493, 204);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 93;
            this.cancel.Text = "Cancel";
            this.cancel.Click += new System.EventHandler(this.BackgroundWorker1_Cancelled);
            // 
            // ok
            // 
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(412, 204);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 92;
            this.ok.Text = "OK";
            // 
            // exportSECSH
            // 
            this.exportSECSH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exportSECSH.AutoSize = true;
            this.exportSECSH.Enabled = false;
            this.exportSECSH.Location = new System.Drawing.Point(12, 198);
            this.exportSECSH.Name = "exportSECSH";
            this.exportSECSH.Size = new System.Drawing.Size(200, 13);
            this.exportSECSH.TabIndex = 5;
            this.exportSECSH.TabStop = true;
            this.exportSECSH.Text = "Export the selected key in SECSH format";
            this.exportSECSH.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ExportSECSH_Click);
            // 
            // exportOpenSSH
            // 
            this.exportOpenSSH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.exportOpenSSH.AutoSize = true;
            this.exportOpenSSH.Enabled = false;
            this.exportOpenSSH.Location = new System.Drawing.Point(12, 182);
            this.exportOpenSSH.Name = "exportOpenSSH";
            this.exportOpenSSH.Size = new System.Drawing.Size(212, 13);
            this.exportOpenSSH.TabIndex = 4;
            this.exportOpenSSH.TabStop = true;
            this.exportOpenSSH.Text = "Export the selected key in OpenSSH format";
            this.exportOpenSSH.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ExportOpenSSH_Click);
            // 
            // removeKey
            // 
            this.removeKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.removeKey.AutoSize = true;
            this.removeKey.Enabled = false;
            this.removeKey.Location = new System.Drawing.Point(12, 166);
            this.removeKey.Name = "removeKey";
            this.removeKey.Size = new System.Drawing.Size(209, 13);
            this.removeKey.TabIndex = 3;
            this.removeKey.TabStop = true;
            this.removeKey.Text = "Remove currently selected key from the list";
            this.removeKey.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RemoveKey_Click);
            // 
            // importKey
            // 
            this.importKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.importKey.AutoSize = true;
            this.importKey.Location = new System.Drawing.Point(12, 150);
            this.importKey.Name = "importKey";
            this.importKey.Size = new System.Drawing.Size(191, 13);
            this.importKey.TabIndex = 2;
            this.importKey.TabStop = true;
            this.importKey.Text = "Import a public key and add it to the list";
            this.importKey.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ImportKey_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Public keys:";
            // 
            // gridControl
            // 
            this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl.DataSource = this.publicKeyBindingSource;
            this.gridControl.Location = new System.Drawing.Point(15, 25);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl1";
            this.gridControl.Size = new System.Drawing.Size(552, 107);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // publicKeyBindingSource
            // 
            this.publicKeyBindingSource.DataSource = typeof(PublicKeyListItem);
            this.publicKeyBindingSource.CurrentChanged += new System.EventHandler(this.PublicKeys_CurrentChanged);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnType,
            this.gridColumnFingerprint,
            this.gridColumnEncoded});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView1";
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnType
            // 
            this.gridColumnType.Caption = "Type";
            this.gridColumnType.FieldName = "Type";
            this.gridColumnType.Name = "colType";
            this.gridColumnType.OptionsColumn.AllowEdit = false;
            this.gridColumnType.OptionsColumn.AllowSize = false;
            this.gridColumnType.OptionsColumn.FixedWidth = true;
            this.gridColumnType.OptionsColumn.ReadOnly = true;
            this.gridColumnType.Visible = true;
            this.gridColumnType.VisibleIndex = 0;
            this.gridColumnType.Width = 46;
            // 
            // gridColumnFingerprint
            // 
            this.gridColumnFingerprint.Caption = "Fingerprint";
            this.gridColumnFingerprint.FieldName = "Fingerprint";
            this.gridColumnFingerprint.Name = "colFingerprint";
            this.gridColumnFingerprint.OptionsColumn.ReadOnly = true;
            this.gridColumnFingerprint.Visible = true;
            this.gridColumnFingerprint.VisibleIndex = 1;
            this.gridColumnFingerprint.Width = 233;
            // 
            // gridColumnEncoded
            // 
            this.gridColumnEncoded.Caption = "Encoded";
            this.gridColumnEncoded.FieldName = "Encoded";
            this.gridColumnEncoded.Name = "colEncoded";
            this.gridColumnEncoded.OptionsColumn.ReadOnly = true;
            this.gridColumnEncoded.Visible = true;
            this.gridColumnEncoded.VisibleIndex = 2;
            this.gridColumnEncoded.Width = 252;
            // 
            // importDialog
            // 
            this.importDialog.Filter = "All Files (*.*)|*.*";
            this.importDialog.Title = "Import Public Key";
            // 
            // exportKeyDialog
            // 
            this.exportKeyDialog.Filter = "All Files (*.*)|*.*";
            this.exportKeyDialog.Title = "Export Server Public Key";
            // 
            // privateKeySave
            // 
            this.privateKeySave.Filter = "All Files (*.*)|*.*";
            this.privateKeySave.Title = "Save User\'s Private Key";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // 
            // PublicKeyForm
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(582, 266);
            this.Controls.Add(this.panelControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(422, 235);
            this.Name = "PublicKeyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Public Keys";
            this.Load += new System.EventHandler(this.PublicKeyForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.publicKeyBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private PanelControl panelControl1;
        private GridControl gridControl;
        private GridView gridView;
        private LinkLabel exportSECSH;
        private LinkLabel exportOpenSSH;
        private LinkLabel removeKey;
        private LinkLabel importKey;
        private Label label1;
        private BindingSource publicKeyBindingSource;
        private GridColumn gridColumnType;
        private GridColumn gridColumnFingerprint;
        private GridColumn gridColumnEncoded;
        private OpenFileDialog importDialog;
        private SaveFileDialog exportKeyDialog;
        private LinkLabel generateKeypair;
        private Label label2;
        private SimpleButton cancel;
        private SimpleButton ok;
        private SaveFileDialog privateKeySave;
        private MarqueeProgressBarControl progressBar;
        private BackgroundWorker backgroundWorker1;

    }
}
