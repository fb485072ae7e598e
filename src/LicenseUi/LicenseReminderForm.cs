/*
 * Shows a fixed-size notice, centered on screen, whose pink panel holds a title, a borderless
 * editable reason box, two links and an OK button. The constructor calls InitializeComponent,
 * which builds and wires every control. Callers can then replace the default reason with SetReason
 * before showing the form, and read back any user edit with GetReason. The window has no title-bar
 * control box, so OK, which Enter also triggers as the AcceptButton, is the visible way to close
 * it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Util;
using DevExpress.XtraEditors;

namespace LicenseUi {
	/// <summary>
	/// License reminder/prompt
	/// </summary>
	internal class LicenseReminderForm : Form {
		/// <summary>
		/// Not read or written anywhere in this form.
		/// </summary>
		private int reminderValue;

        #region Designer Code
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;


        private DevExpress.XtraEditors.SimpleButton okButton;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.LabelControl titleLabel;
		private System.Windows.Forms.LinkLabel purchaseInfoLink;
		private System.Windows.Forms.TextBox reasonBox;
		private System.Windows.Forms.LinkLabel restrictedLink;
		#endregion
	
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public LicenseReminderForm() {
			// This call must come first because reasonBox is created here, so GetReason and
			// SetReason would throw a NullReferenceException before it.
			InitializeComponent();
		}


		/// <summary>
		/// Returns the current text, which the user can edit because the box is not read-only.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string GetReason() {
			// Returns "Invalid license" unless SetReason replaced it or the user typed over it.
			return reasonBox.Text;
		}

		/// <summary>
		/// Replaces the default "Invalid license" text shown under the title.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void SetReason(string reason) {
			// Also overwrites anything the user has typed, so call it before the form is shown.
			reasonBox.Text = reason;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void OkButton_Click(object sender, System.EventArgs e) {
			Close();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void PurchaseInfoLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			// Opens the URL with the default browser through the shell; fails if no handler is
			// registered.
			Process.Start("http://www.vendor.example/products/completeftp/doc/guide/html/restrictedmode.html");
		}

		/// <summary>
		/// Fires only for the linked span: LinkArea(26, 15) skips the 26-character prefix and
		/// covers the next 15 characters, "Restricted Mode".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void RestrictedLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			string msg = "In Restricted Mode, CompleteFTP accepts connections only from the "
				+ "local machine and allows only one user to log on at a time.";
			// Owned by this form so the message box stays in front of it.
			MsgBox.Show(
				this, msg, "Restricted Mode", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// The components container is disposed only when disposing is true, not from a finalizer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected override void Dispose(bool disposing ) {
			if (disposing && components != null) {
				components.Dispose();
			}
			// Runs whether or not disposing is true, so the base form always releases its own
			// resources.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void InitializeComponent() {
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.restrictedLink = new System.Windows.Forms.LinkLabel();
			this.reasonBox = new System.Windows.Forms.TextBox();
			this.purchaseInfoLink = new System.Windows.Forms.LinkLabel();
			this.titleLabel = new DevExpress.XtraEditors.LabelControl();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
			this.okButton.Location = new System.Drawing.Point(113, 126);
			this.okButton.Name = "ok";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.MistyRose;
			this.panel1.Controls.Add(this.restrictedLink);
			this.panel1.Controls.Add(this.reasonBox);
			this.panel1.Controls.Add(this.purchaseInfoLink);
			this.panel1.Controls.Add(this.titleLabel);
			this.panel1.Controls.Add(this.okButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(303, 170);
			this.panel1.TabIndex = 3;
			// 
			// restrictedLink
			// 
			this.restrictedLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
			this.restrictedLink.LinkArea = new System.Windows.Forms.LinkArea(26, 15);
			this.restrictedLink.Location = new System.Drawing.Point(27, 84);
			this.restrictedLink.Name = "restricted";
			this.restrictedLink.Size = new System.Drawing.Size(250, 18);
			this.restrictedLink.TabIndex = 5;
			this.restrictedLink.TabStop = true;
			this.restrictedLink.Text = "CompleteFTP is running in Restricted Mode.";
			this.restrictedLink.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.restrictedLink.UseCompatibleTextRendering = true;
			this.restrictedLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RestrictedLink_LinkClicked);
			// 
			// reasonBox
			// 
			this.reasonBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
			this.reasonBox.BackColor = System.Drawing.Color.MistyRose;
			this.reasonBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.reasonBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.reasonBox.Location = new System.Drawing.Point(3, 46);
			this.reasonBox.Multiline = true;
			this.reasonBox.Name = "reason";
			this.reasonBox.Size = new System.Drawing.Size(297, 34);
			this.reasonBox.TabIndex = 4;
			this.reasonBox.Text = "Invalid license";
			this.reasonBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// purchaseInfoLink
			// 
			this.purchaseInfoLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
			this.purchaseInfoLink.AutoSize = true;
			this.purchaseInfoLink.Location = new System.Drawing.Point(81, 103);
			this.purchaseInfoLink.Name = "purchaseInfo";
			this.purchaseInfoLink.Size = new System.Drawing.Size(122, 13);
			this.purchaseInfoLink.TabIndex = 3;
			this.purchaseInfoLink.TabStop = true;
			this.purchaseInfoLink.Text = "View support information";
			this.purchaseInfoLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PurchaseInfoLink_LinkClicked);
			// 
			// titleLabel
			// 
			this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
			this.titleLabel.Appearance.BackColor = System.Drawing.Color.MistyRose;
			this.titleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
			this.titleLabel.Location = new System.Drawing.Point(93, 21);
			this.titleLabel.Name = "labelControl2";
			this.titleLabel.Size = new System.Drawing.Size(109, 19);
			this.titleLabel.TabIndex = 2;
			this.titleLabel.Text = "CompleteFTP";
			// 
			// LicenseReminderForm
			//
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(303, 170);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "LicenseReminderForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CompleteFTP License invalid";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
