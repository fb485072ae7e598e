/*
 * Dialog that adds an admin user to the server configuration. On load it creates a user row
 * through ServerSetup.ConfigBuilder. It then points the binding source at the live configuration
 * and moves it to that row, so the user-name box edits the new row. On closing, Cancel deletes the
 * row. OK first validates the password, then copies it into the row and commits the bound edit.
 * Callers read the result through UserRow.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EnterpriseDT.Util.Debug;
using DevExpress.XtraEditors;

using EnterpriseDT.Net.FtpServer.FileSystem;
using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User {
	/// <summary>
	/// An object of this class is used to add admin users. 
	/// </summary>
	public class AdminUserForm : Form {
		#region Fields
		Logger log = Logger.GetLogger ("AdminUserForm");
		/// <summary>
		/// Set on load; Cancel deletes this row and OK fills it.
		/// </summary>
		EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.UserRow userRow;
		#endregion

		#region Constructor and Initialization methods
		/// <summary>
		/// Creates an <code>AdminUserForm</code> object.
		/// </summary>
		public AdminUserForm () {
			InitializeComponent();
		}

		/// <summary>
		/// The user row is created before binding so that Find can place the binding source on it.
		/// The user-name box then edits this row.
		/// </summary>
		private void AdminUserForm_Load(object sender, System.EventArgs e) {
			userRow = ServerSetup.ConfigBuilder.CreateUserFromAdmin ();
			// The designer bound to a new empty ConfigDataSet, and the new row is not in that set.
			// Swapping in the live configuration here, with DataMember still "User", makes the
			// source list the configuration's User table.
			userBindingSource.DataSource = SessionState.AppState.ServerLink.GetConfig();			
            // Find returns the list index of the row whose UserID matches. Setting Position to
            // that index makes this row current for the bound text box.
            userBindingSource.Position = userBindingSource.Find ("UserID", userRow.UserID);
		}

		private void AdminUserForm_FormClosing(object sender, FormClosingEventArgs e) {
			// Cancelling removes the row created on load, so no half-built user is left in the
			// configuration.
			if (DialogResult == DialogResult.Cancel) {
                userRow.Delete();
			} else if (DialogResult == DialogResult.OK) {
				// A non-null result means the password failed validation. Closing is cancelled and
				// the row is kept for another try.
				if (passwordControl1.ValidatePassword(true, true) != null) {
					e.Cancel = true;
					return;
				}
                // The password is copied into the row here because the password control has no
                // data binding to it.
                userRow.Password = passwordControl1.Password;
                // This commits the pending user-name edit from the bound text box into the row.
                userBindingSource.EndEdit ();
            }
		}

		/// <summary>
		/// The row representing this user.
		/// </summary>
		public EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.UserRow UserRow {
			// After a cancelled close, this row has already been deleted.
			get { return userRow; }
		}

		#region Dispose code
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#endregion // Constructor and Initialization methods

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.passwordControl1 = new PasswordControls.PasswordEntryControl();
            this.userName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cancel = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.userBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.passwordControl1);
            this.panelControl2.Controls.Add(this.userName);
            this.panelControl2.Controls.Add(this.label1);
            this.panelControl2.Controls.Add(this.cancel);
            this.panelControl2.Controls.Add(this.ok);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl1";
            this.panelControl2.Size = new System.Drawing.Size(182, 211);
            this.panelControl2.TabIndex = 0;
            // 
            // passwordControl1
            // 
            this.passwordControl1.Location = new System.Drawing.Point(11, 54);
            this.passwordControl1.MinimumSize = new System.Drawing.Size(115, 120);
            this.passwordControl1.Name = "passwordControl1";
            this.passwordControl1.Password = "";
            this.passwordControl1.Size = new System.Drawing.Size(149, 120);
            this.passwordControl1.TabIndex = 4;
            // 
            // userName
            // 
            this.userName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.userBindingSource, "UserName", true));
            this.userName.Location = new System.Drawing.Point(15, 25);
            this.userName.Name = "userName";
            this.userName.Size = new System.Drawing.Size(100, 20);
            this.userName.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "User-name";
            // 
            // cancel
            // 
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(95, 176);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 1;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // ok
            // 
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(14, 176);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 0;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            // 
            // userBindingSource
            // 
            this.userBindingSource.DataMember = "User";
            this.userBindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
            // 
            // AdminUserForm
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(182, 211);
            this.Controls.Add(this.panelControl2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminUserForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Admin User";
            this.Load += new System.EventHandler(this.AdminUserForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdminUserForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion


		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.TextBox userName;
		private System.Windows.Forms.Label label1;
		private PasswordControls.PasswordEntryControl passwordControl1;
		System.Windows.Forms.BindingSource userBindingSource;
		#endregion

	}
}
