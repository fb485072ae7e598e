namespace HomeFolderUi
{
    partial class UserHomeControl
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.defaultHomeDirPath = new System.Windows.Forms.TextBox();
            this.defaultHomeDir = new System.Windows.Forms.RadioButton();
            this.nodeTree1 = new FtpManager.NodeTree.NodeTreeControl();
            this.nonDefaultHomeDir = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.defaultHomeDirPath);
            this.panelControl1.Controls.Add(this.defaultHomeDir);
            this.panelControl1.Controls.Add(this.nodeTree1);
            this.panelControl1.Controls.Add(this.nonDefaultHomeDir);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(263, 259);
            this.panelControl1.TabIndex = 0;
            // 
            // defaultHomeDirPath
            // 
            this.defaultHomeDirPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultHomeDirPath.Location = new System.Drawing.Point(21, 17);
            this.defaultHomeDirPath.Name = "defaultHomeDirPath";
            this.defaultHomeDirPath.ReadOnly = true;
            this.defaultHomeDirPath.Size = new System.Drawing.Size(239, 20);
            this.defaultHomeDirPath.TabIndex = 9;
            this.defaultHomeDirPath.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DetectKeyPress);
            // 
            // defaultHomeDir
            // 
            this.defaultHomeDir.AutoSize = true;
            this.defaultHomeDir.Checked = true;
            this.defaultHomeDir.Location = new System.Drawing.Point(1, 0);
            this.defaultHomeDir.Name = "defaultHomeDir";
            this.defaultHomeDir.Size = new System.Drawing.Size(149, 17);
            this.defaultHomeDir.TabIndex = 7;
            this.defaultHomeDir.TabStop = true;
            this.defaultHomeDir.Text = "Create default home folder";
            this.defaultHomeDir.UseVisualStyleBackColor = true;
            this.defaultHomeDir.CheckedChanged += new System.EventHandler(this.defaultHomeDir_CheckedChanged);
            this.defaultHomeDir.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DetectKeyPress);
            // 
            // nodeTree1
            // 
            this.nodeTree1.ShowCheckBox = false;
            this.nodeTree1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nodeTree1.Location = new System.Drawing.Point(21, 60);
            this.nodeTree1.Name = "nodeTree1";
            this.nodeTree1.OwnerColumnVisible = false;
            this.nodeTree1.Size = new System.Drawing.Size(239, 196);
            this.nodeTree1.TabIndex = 6;
            this.nodeTree1.SelectionChanged += new System.EventHandler(this.nodeTree1_SelectionChanged);
            this.nodeTree1.Click += new System.EventHandler(this.nodeTree1_Click);
            this.nodeTree1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DetectKeyPress);
            // 
            // nonDefaultHomeDir
            // 
            this.nonDefaultHomeDir.AutoSize = true;
            this.nonDefaultHomeDir.Location = new System.Drawing.Point(1, 44);
            this.nonDefaultHomeDir.Name = "nonDefaultHomeDir";
            this.nonDefaultHomeDir.Size = new System.Drawing.Size(169, 17);
            this.nonDefaultHomeDir.TabIndex = 8;
            this.nonDefaultHomeDir.Text = "Select non-default home folder";
            this.nonDefaultHomeDir.UseVisualStyleBackColor = true;
            this.nonDefaultHomeDir.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DetectKeyPress);
            // 
            // UserHomeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "UserHomeControl";
            this.Size = new System.Drawing.Size(263, 259);
            this.Load += new System.EventHandler(this.UserHomeControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.TextBox defaultHomeDirPath;
        private System.Windows.Forms.RadioButton nonDefaultHomeDir;
        private System.Windows.Forms.RadioButton defaultHomeDir;
        private FtpManager.NodeTree.NodeTreeControl nodeTree1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
