/*
 * Shows a small modal dialog that asks for a single text value. Callers set Title, Prompt and
 * Response, then may mask the text, switch to multi-line, add placeholder buttons and set a
 * validator before showing it; the multi-line switch and the placeholder buttons resize the form.
 * OK runs the validator on the text and closes with DialogResult.OK only when it returns null or
 * empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controls2;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Util;

namespace Dialogs
{
	/// <summary>
	/// Asks for one value: a prompt, a text box (masked or multi-line if asked), buttons that
	/// insert placeholders, and OK, which the validator may refuse.
	/// </summary>
	public class PromptForm : Form
	{
		private readonly Label promptLabel = new Label();
		private readonly TextBox responseBox = new TextBox();
		private readonly FlowLayoutPanel placeholderPanel = new FlowLayoutPanel();
		private readonly ToolTip toolTip = new ToolTip();
		/// <summary>
		/// Optional; while null, any response is accepted.
		/// </summary>
		private PromptValidator validator;

		public PromptForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 120);
			promptLabel.SetBounds(12, 10, 336, 18);
			responseBox.SetBounds(12, 32, 336, 22);
			responseBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			placeholderPanel.SetBounds(12, 58, 336, 0);
			placeholderPanel.AutoSize = true;
			Button ok = new Button { Text = "OK", Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(192, 86) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(273, 86) };
			ok.Click += OkClick;
			Controls.AddRange(new Control[] { promptLabel, responseBox, placeholderPanel, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		public string Prompt
		{
			get { return promptLabel.Text; }
			set { promptLabel.Text = value; }
		}

		public string Response
		{
			get { return responseBox.Text; }
			// Null is stored as the empty string, so the getter never returns null.
			set { responseBox.Text = value ?? ""; }
		}

		/// <summary>
		/// Masks the typed text with the character; '\0' shows it.
		/// </summary>
		public void SetPasswordChar(char passwordChar)
		{
			responseBox.PasswordChar = passwordChar;
		}

		public void SetMultiline(bool multiline)
		{
			if (multiline == responseBox.Multiline)
				return;
			responseBox.Multiline = multiline;
			responseBox.AcceptsReturn = multiline;
			responseBox.ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None;
			// The box grows or shrinks by 60 pixels, and the placeholder row and the form move by
			// the same amount; the early return above keeps a repeated call from adding 60 again.
			int extra = multiline ? 60 : -60;
			responseBox.Height += extra;
			placeholderPanel.Top += extra;
			ClientSize = new Size(ClientSize.Width, ClientSize.Height + extra);
			// In multi-line mode Enter must insert a line break, so the form's accept button is
			// taken away.
			AcceptButton = multiline ? null : AcceptButton;
		}

		/// <summary>
		/// Checks the response on OK: a message refuses it and is shown.
		/// </summary>
		public void SetValidator(PromptValidator validator)
		{
			this.validator = validator;
		}

		/// <summary>
		/// A button for each placeholder, inserting its name where the caret is.
		/// </summary>
		public void AddButtons(Placeholder[] placeholders)
		{
			foreach (Placeholder placeholder in placeholders)
			{
				// A copy per pass keeps each button's handler bound to its own placeholder,
				// whatever the capture rules for the foreach variable.
				Placeholder inserted = placeholder;
				Button button = new Button { Text = placeholder.GetName(), AutoSize = true };
				toolTip.SetToolTip(button, placeholder.Description);
				button.Click += delegate
				{
					// Replaces the selected text, or inserts at the caret, and gives focus back to
					// the box so typing continues there.
					responseBox.SelectedText = inserted.GetName();
					responseBox.Focus();
				};
				placeholderPanel.Controls.Add(button);
			}
			// The panel autosizes to its buttons; the form grows by the panel's preferred height
			// plus a 4-pixel gap, again on every call.
			ClientSize = new Size(ClientSize.Width, ClientSize.Height + placeholderPanel.PreferredSize.Height + 4);
		}

		private void OkClick(object sender, EventArgs e)
		{
			// The validator refuses the text by returning a message.
			string message = validator != null ? validator(responseBox.Text) : null;
			if (!string.IsNullOrEmpty(message))
			{
				MsgBox.Show(this, message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
