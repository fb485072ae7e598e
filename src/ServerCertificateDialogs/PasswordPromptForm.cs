/*
 * Builds in code a fixed-size dialog with one masked text box and OK and Cancel buttons. Each
 * button's DialogResult closes the form, and after ShowDialog returns, Password gives the typed
 * text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ServerCertificateDialogs
{
	/// <summary>
	/// Asks for the password of a key or certificate file.
	/// </summary>
	public class PasswordPromptForm : Form
	{
		private readonly TextBox passwordBox = new TextBox();

		public PasswordPromptForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(320, 72);
			passwordBox.SetBounds(12, 12, 296, 22);
			passwordBox.UseSystemPasswordChar = true;
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(75, 23), Location = new Point(152, 42) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 23), Location = new Point(233, 42) };
			Controls.AddRange(new Control[] { passwordBox, ok, cancel });
			// Enter presses OK and Escape presses Cancel, so the keyboard alone can close the
			// dialog with either result.
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public string Password
		{
			get { return passwordBox.Text; }
		}
	}
}
