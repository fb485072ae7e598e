using System;
using System.Windows.Forms;
using log4net;
using EnterpriseDT.Util;
using System.Web.Security;
using SessionState;

namespace PasswordControls
{
	/// <summary>
	/// A user control for managing passwords.
	/// </summary>
	internal class PasswordEntryControl : UserControl
	{
        /// <summary>
        /// The object holding the container components for this object.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The panel containing the cotrols within this user control.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// The label for the first password entry.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl password1Label;
        /// <summary>
        /// The text box for the second password entry.
        /// </summary>
        private TextBox password2;
        /// <summary>
        /// The text box for the first password entry.
        /// </summary>
        private TextBox password1;
        /// <summary>
        /// The check box indicating whether passwords should be shown.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit showCharacters;
        /// <summary>
        /// The label for the second password entry.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl password2Label;
        /// <summary>
        /// A link for generating a random password.
        /// </summary>
        private System.Windows.Forms.LinkLabel random;

        /// <summary>
        /// The character used to mask the first password entry when hidden.
        /// </summary>
        private char defaultPasswordChar;

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public PasswordEntryControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            defaultPasswordChar = this.password1.PasswordChar;
            this.UpdatePasswordDisplay();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.password2 = new System.Windows.Forms.TextBox();
            this.password1 = new System.Windows.Forms.TextBox();
            this.showCharacters = new DevExpress.XtraEditors.CheckEdit();
            this.password2Label = new DevExpress.XtraEditors.LabelControl();
            this.password1Label = new DevExpress.XtraEditors.LabelControl();
            this.random = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showCharacters.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.random);
            this.panelControl1.Controls.Add(this.password2);
            this.panelControl1.Controls.Add(this.password1);
            this.panelControl1.Controls.Add(this.showCharacters);
            this.panelControl1.Controls.Add(this.password2Label);
            this.panelControl1.Controls.Add(this.password1Label);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(115, 120);
            this.panelControl1.TabIndex = 0;
            // 
            // password2
            // 
            this.password2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.password2.Location = new System.Drawing.Point(5, 89);
            this.password2.Name = "password2";
            this.password2.PasswordChar = '*';
            this.password2.Size = new System.Drawing.Size(98, 20);
            this.password2.TabIndex = 2;
            this.password2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.password1_KeyUp);
            //
            // password1
            // 
            this.password1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.password1.Location = new System.Drawing.Point(5, 45);
            this.password1.Name = "password1";
            this.password1.PasswordChar = '*';
            this.password1.Size = new System.Drawing.Size(98, 20);
            this.password1.TabIndex = 1;
            this.password1.TextChanged += new System.EventHandler(this.password1_TextChanged);
            this.password1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.password1_KeyUp);
            //
            // showCharacters
            //
            this.showCharacters.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "ShowPasswordCharacters", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.showCharacters.EditValue = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.ShowPasswordCharacters;
            this.showCharacters.Location = new System.Drawing.Point(5, 5);
            this.showCharacters.Name = "showCharacters";
            this.showCharacters.Properties.Caption = "Show characters";
            this.showCharacters.Size = new System.Drawing.Size(110, 19);
            this.showCharacters.TabIndex = 3;
            this.showCharacters.CheckedChanged += new System.EventHandler(this.showCharacters_CheckedChanged);
            this.showCharacters.KeyUp += new System.Windows.Forms.KeyEventHandler(this.password1_KeyUp);
            // 
            // password2Label
            // 
            this.password2Label.Location = new System.Drawing.Point(5, 73);
            this.password2Label.Name = "password2Label";
            this.password2Label.Size = new System.Drawing.Size(75, 13);
            this.password2Label.TabIndex = 2;
            this.password2Label.Text = "Password again";
            // 
            // password1Label
            // 
            this.password1Label.Location = new System.Drawing.Point(5, 28);
            this.password1Label.Name = "password1Label";
            this.password1Label.Size = new System.Drawing.Size(46, 13);
            this.password1Label.TabIndex = 0;
            this.password1Label.Text = "Password";
            //
            // random
            //
            this.random.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.random.AutoSize = true;
            this.random.Location = new System.Drawing.Point(57, 28);
            this.random.Name = "random";
            this.random.Size = new System.Drawing.Size(47, 13);
            this.random.TabIndex = 4;
            this.random.TabStop = true;
            this.random.Text = "Random";
            this.random.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(random_LinkClicked);
            // 
            // PasswordControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.MinimumSize = new System.Drawing.Size(115, 120);
            this.Name = "PasswordControl";
            this.Size = new System.Drawing.Size(115, 120);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showCharacters.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Handle the password shown option being toggled.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void showCharacters_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdatePasswordDisplay();
        }

        /// <summary>
        /// Show or mask the password characters according to the shown option.
        /// </summary>
        private void UpdatePasswordDisplay()
        {
            this.password1.PasswordChar = this.showCharacters.Checked ? '\0' : this.defaultPasswordChar;
            this.password2.Visible = this.password2Label.Visible = !this.showCharacters.Checked;
        }

        /// <summary>
        /// Gets or sets the value of the password1 text box (normally only
        /// passing this value is sensible).
        /// </summary>
        public string Password
        {
            get { return this.password1.Text; }
            set { this.password1.Text = this.password2.Text = value; }
        }

        /// <summary>
        /// Validate the password control.
        /// </summary>
        /// <param name="checkStrength">Check the strength of the password?</param>
        /// <param name="showErrorMessage">Show an error message if appropriate?</param>
        /// <returns>An error message if validation fails; otherwise, null.</returns>
        public String ValidatePassword(bool checkStrength, bool showErrorMessage)
        {
            String error = null;
            if (!this.showCharacters.Checked && this.password1.Text != this.password2.Text)
                error = "The two versions of the password do not match.";
            else if (checkStrength)
                error = AppState.ServerLink.InterfaceObject.CheckPasswordStrength(this.password1.Text);
            if (showErrorMessage && error != null)
                MsgBox.Show(this, error, "Password Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return error;
        }

        /// <summary>
        /// Handle the password change event, ensuring the two passwrod fields match.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void password1_TextChanged(object sender, EventArgs e)
        {
            if (this.showCharacters.Checked)
                this.password2.Text = this.password1.Text;
		}

		/// <summary>
		/// Handle a key up event.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void password1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.OnKeyUp(e);
		}

		/// <summary>
		/// Handle the random password link being clicked.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void random_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            this.showCharacters.Checked = true;
            int passwordLength = Math.Max(AppState.ServerLink.InterfaceObject.PasswordMinLength, 8);
            this.password2.Text = this.password1.Text = Membership.GeneratePassword(passwordLength, 1);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
