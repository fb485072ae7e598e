using System;
using System.Drawing;
using System.Windows.Forms;
using PasswordControls;

namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
	/// <summary>
	/// Asks for a new password, entered twice; OK is refused while the two differ or, if
	/// CheckPasswordStrength is set, while the server's password policy refuses it.
	/// </summary>
	public class PasswordForm : Form
	{
		private readonly PasswordEntryControl entry = new PasswordEntryControl();
		private bool checkPasswordStrength = true;

		public PasswordForm()
		{
			Text = "Enter password";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(260, 160);
			entry.SetBounds(8, 4, 244, 120);
			entry.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Button ok = new Button { Text = "OK", Size = new Size(75, 23), Location = new Point(96, 128) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 23), Location = new Point(177, 128) };
			ok.Click += OkClick;
			Controls.AddRange(new Control[] { entry, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public string Password
		{
			get { return entry.Password; }
			set { entry.Password = value; }
		}

		/// <summary>
		/// Whether OK checks the password against the server's password policy (default true).
		/// </summary>
		public bool CheckPasswordStrength
		{
			get { return checkPasswordStrength; }
			set { checkPasswordStrength = value; }
		}

		private void OkClick(object sender, EventArgs e)
		{
			if (entry.ValidatePassword(checkPasswordStrength, true) == null)
				DialogResult = DialogResult.OK;
		}
	}
}
