namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
	public partial class PasswordPolicyForm : System.Windows.Forms.Form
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
			if (disposing && (this.components != null))
			{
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
            this.storePasswords = new System.Windows.Forms.CheckBox();
            this.permitPasswordChanges = new System.Windows.Forms.CheckBox();
            this.passwordMinLength = new System.Windows.Forms.CheckBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cancel = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.helpBrowser1 = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.passwordMixedCase = new System.Windows.Forms.CheckBox();
            this.passwordNumber = new System.Windows.Forms.CheckBox();
            this.passwordSpecial = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // storePasswords
            // 
            this.storePasswords.AutoSize = true;
            this.storePasswords.Location = new System.Drawing.Point(3, 3);
            this.storePasswords.Name = "storePasswords";
            this.storePasswords.Size = new System.Drawing.Size(154, 17);
            this.storePasswords.TabIndex = 0;
            this.storePasswords.Text = "Store encrypted passwords";
            this.storePasswords.UseVisualStyleBackColor = true;
            this.storePasswords.MouseHover += new System.EventHandler(this.CheckBox_MouseHover);
            // 
            // permitPasswordChanges
            // 
            this.permitPasswordChanges.AutoSize = true;
            this.permitPasswordChanges.Location = new System.Drawing.Point(3, 26);
            this.permitPasswordChanges.Name = "permitPasswordChanges";
            this.permitPasswordChanges.Size = new System.Drawing.Size(147, 17);
            this.permitPasswordChanges.TabIndex = 3;
            this.permitPasswordChanges.Text = "Permit password changes";
            this.permitPasswordChanges.UseVisualStyleBackColor = true;
            this.permitPasswordChanges.MouseHover += new System.EventHandler(this.CheckBox_MouseHover);
            // 
            // passwordMinLength
            // 
            this.passwordMinLength.AutoSize = true;
            this.passwordMinLength.Location = new System.Drawing.Point(3, 49);
            this.passwordMinLength.Name = "passwordMinLength";
            this.passwordMinLength.Size = new System.Drawing.Size(175, 17);
            this.passwordMinLength.TabIndex = 1;
            this.passwordMinLength.Text = "Must have at least 6 characters";
            this.passwordMinLength.UseVisualStyleBackColor = true;
            this.passwordMinLength.MouseHover += new System.EventHandler(this.CheckBox_MouseHover);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.flowLayoutPanel1);
            this.panelControl1.Controls.Add(this.cancel);
            this.panelControl1.Controls.Add(this.ok);
            this.panelControl1.Controls.Add(this.helpBrowser1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(312, 300);
            this.panelControl1.TabIndex = 4;
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(219, 49);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 5;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(219, 20);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 4;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            // 
            // helpBrowser1
            // 
            this.helpBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.helpBrowser1.CloseVisible = false;
            this.helpBrowser1.Location = new System.Drawing.Point(1, 160);
            this.helpBrowser1.Name = "helpBrowser1";
            this.helpBrowser1.Size = new System.Drawing.Size(310, 140);
            this.helpBrowser1.TabIndex = 2;
            this.helpBrowser1.Topic = null;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.storePasswords);
            this.flowLayoutPanel1.Controls.Add(this.permitPasswordChanges);
            this.flowLayoutPanel1.Controls.Add(this.passwordMinLength);
            this.flowLayoutPanel1.Controls.Add(this.passwordMixedCase);
            this.flowLayoutPanel1.Controls.Add(this.passwordNumber);
            this.flowLayoutPanel1.Controls.Add(this.passwordSpecial);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(186, 138);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // passwordMixedCase
            // 
            this.passwordMixedCase.AutoSize = true;
            this.passwordMixedCase.Location = new System.Drawing.Point(3, 72);
            this.passwordMixedCase.Name = "passwordMixedCase";
            this.passwordMixedCase.Size = new System.Drawing.Size(120, 17);
            this.passwordMixedCase.TabIndex = 4;
            this.passwordMixedCase.Text = "Must be mixed-case";
            this.passwordMixedCase.UseVisualStyleBackColor = true;
            // 
            // passwordNumber
            // 
            this.passwordNumber.AutoSize = true;
            this.passwordNumber.Location = new System.Drawing.Point(3, 95);
            this.passwordNumber.Name = "passwordNumber";
            this.passwordNumber.Size = new System.Drawing.Size(118, 17);
            this.passwordNumber.TabIndex = 5;
            this.passwordNumber.Text = "Must contain a digit";
            this.passwordNumber.UseVisualStyleBackColor = true;
            // 
            // passwordSpecial
            // 
            this.passwordSpecial.AutoSize = true;
            this.passwordSpecial.Location = new System.Drawing.Point(3, 118);
            this.passwordSpecial.Name = "passwordSpecial";
            this.passwordSpecial.Size = new System.Drawing.Size(180, 17);
            this.passwordSpecial.TabIndex = 6;
            this.passwordSpecial.Text = "Must contain a special character";
            this.passwordSpecial.UseVisualStyleBackColor = true;
            // 
            // PasswordPolicyForm
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(312, 300);
            this.ControlBox = false;
            this.Controls.Add(this.panelControl1);
            this.Name = "PasswordPolicyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "General Password Policies";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OKClicked);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private System.Windows.Forms.CheckBox storePasswords;
        private System.Windows.Forms.CheckBox permitPasswordChanges;
        private System.Windows.Forms.CheckBox passwordMinLength;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Button ok;
        private Help.HelpBrowser helpBrowser1;
        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox passwordMixedCase;
        private System.Windows.Forms.CheckBox passwordNumber;
        private System.Windows.Forms.CheckBox passwordSpecial;
	}
}
