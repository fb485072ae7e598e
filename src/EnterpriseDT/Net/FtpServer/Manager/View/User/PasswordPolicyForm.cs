/*
 * Loads the first Global row of the server configuration, shows its password-policy settings as
 * checkboxes, and on closing with any result other than Cancel writes the checkbox states back
 * into that same row. The minimum-length rule is a single checkbox that maps to a length of 6 or
 * 0.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
	using System;
	using EnterpriseDT.Net.FtpServer.Config;
	using EnterpriseDT.Util;
	using System.Windows.Forms;

    public partial class PasswordPolicyForm : Form
	{
		/// <summary>
		/// The closing handler compares against this row's StorePasswords value before overwriting
		/// it.
		/// </summary>
		private ConfigDataSet.GlobalRow global;

		#region Constructor(s)
		/// <summary>
		/// Initializes a new instance of the <see cref="PasswordPolicyForm"/> class.
		/// </summary>
		public PasswordPolicyForm()
		{
			this.InitializeComponent();
			
			// -------------------------------------------------
			// Get the current Global settings
			// -------------------------------------------------
			this.global = SessionState.AppState.ServerLink.GetConfig().Global[0];

			// ---------------------------
			// Set GUI values
			// ---------------------------
			permitPasswordChanges.Checked = global.AllowChangePassword;
			storePasswords.Checked = global.StorePasswords;
			// Any positive length shows as checked, so a stored length of 8 is rewritten as 6 on
			// OK.
			passwordMinLength.Checked = global.PasswordMinLength > 0;
			passwordMixedCase.Checked = global.PasswordMixedCase;
			passwordNumber.Checked = global.PasswordDigit;
			passwordSpecial.Checked = global.PasswordSpecial;

			// Set help topic
			helpBrowser1.Topic = this.GetType().Name;
		}
		#endregion

		private void CheckBox_MouseHover(object sender, EventArgs e)
		{
			// For example, hovering storePasswords selects topic
			// "PasswordPolicyForm.storePasswords".
			helpBrowser1.Topic = this.GetType().Name + "." + ((Control)sender).Name;
		}

		/// <summary>
		/// Handles the <see cref="E:System.Windows.Forms.Form.FormClosing"/> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Forms.FormClosingEventArgs"/> that contains the event data.</param>
		private void OKClicked(object sender, FormClosingEventArgs e)
		{
			// FormClosing runs for both buttons, so a Cancel result must leave the row unchanged.
			if (this.DialogResult == DialogResult.Cancel) return;
            
            // Ask user about storing passwords
            if (this.storePasswords.Checked
                && !this.global.StorePasswords)
            {
                // The warning appears only when storing is being switched from off to on.
                MsgBox msgBox = new MsgBox();
                msgBox.Buttons = MessageBoxButtons.OKCancel;
                msgBox.Icon = MessageBoxIcon.Information;
                msgBox.Title = "Storing Passwords";
                msgBox.Text = "Only those passwords that were created or modified while the store passwords option is enabled will be stored.";
                msgBox.ShowAgainTag = "storingPasswords";
                if (msgBox.ShowDialog(this) == DialogResult.Cancel)
                {
                    // Cancelling keeps the dialog open with the user's edits intact and nothing
                    // written.
                    e.Cancel = true;
                    return;
                }
            }

            this.global.AllowChangePassword = this.permitPasswordChanges.Checked;
            this.global.StorePasswords = this.storePasswords.Checked;
            // Checked stores 6 and unchecked stores 0.
            this.global.PasswordMinLength = (short)
				(passwordMinLength.Checked ? 6 : 0);
            this.global.PasswordMixedCase = this.passwordMixedCase.Checked;
            this.global.PasswordDigit = this.passwordNumber.Checked;
            this.global.PasswordSpecial = this.passwordSpecial.Checked;
		}
	}
}
