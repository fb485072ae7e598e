/*
 * A modal dialog that is configured through properties and built only when it is shown. ShowDialog
 * calls Build, which lays out the icon, the message, an optional detail box, an optional check box
 * and the buttons from the current property values. The static Show, Ask and ShowAndLog helpers
 * each create, configure, show and dispose one box. A static set of tags, shared by all boxes for
 * the life of the process, suppresses dialogs whose "Don't show this again" box was ticked.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Util
{
	/// <summary>
	/// The program's message box: a modal dialog with a title, a message, an icon, up to three
	/// buttons whose captions may be changed, an expandable detail text (an exception's trace
	/// when one is given) and an optional "Don't show this again" check box.
	/// </summary>
	public class MsgBox : Form
	{
		/// <summary>
		/// Shared by all instances; ShowDialog checks this set before showing and adds to it
		/// afterwards.
		/// </summary>
		private static readonly HashSet<string> hiddenTags = new HashSet<string>();
		private static SettingsBase applicationSettings;

		private string message = "";
		private MessageBoxIcon icon = MessageBoxIcon.None;
		private MessageBoxButtons buttons = MessageBoxButtons.OK;
		private MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
		/// <summary>
		/// Custom captions for up to three buttons; a null entry falls back to the name of the
		/// button's DialogResult.
		/// </summary>
		private string[] buttonTexts = new string[3];
		private string detail;
		private bool detailExpanded;
		/// <summary>
		/// When false, no Details toggle is made and the detail box is visible from the start.
		/// </summary>
		private bool detailButtonVisible = true;
		private Exception exception;
		private string showAgainTag;
		private CheckBox showAgainCheck;

		public MsgBox()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			// GrowAndShrink lets the form fit the table that Build creates, including when the
			// detail box is toggled.
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Padding = new Padding(12);
		}

		/// <summary>
		/// The settings of the program, kept for the dialogs.
		/// </summary>
		public static SettingsBase ApplicationSettings
		{
			get { return applicationSettings; }
			set { applicationSettings = value; }
		}

		public string Title
		{
			// Goes to base.Text because Text is hidden below by the message property.
			get { return base.Text; }
			set { base.Text = value; }
		}

		/// <summary>
		/// The message (the window's caption is Title).
		/// </summary>
		public new string Text
		{
			get { return message; }
			// Null becomes empty, so the label in Build never receives null.
			set { message = value ?? ""; }
		}

		public new MessageBoxIcon Icon
		{
			get { return icon; }
			set { icon = value; }
		}

		public MessageBoxButtons Buttons
		{
			get { return buttons; }
			set { buttons = value; }
		}

		public MessageBoxDefaultButton DefaultButton
		{
			get { return defaultButton; }
			set { defaultButton = value; }
		}

		public string Button1Text
		{
			get { return ButtonText(0); }
			set { buttonTexts[0] = value; }
		}

		public string Button2Text
		{
			get { return ButtonText(1); }
			set { buttonTexts[1] = value; }
		}

		public string Button3Text
		{
			get { return ButtonText(2); }
			set { buttonTexts[2] = value; }
		}

		public string Detail
		{
			get { return detail; }
			set { detail = value; }
		}

		public bool DetailExpanded
		{
			get { return detailExpanded; }
			set { detailExpanded = value; }
		}

		public bool DetailButtonVisible
		{
			get { return detailButtonVisible; }
			set { detailButtonVisible = value; }
		}

		public Exception Exception
		{
			get { return exception; }
			set { exception = value; }
		}

		/// <summary>
		/// When set, the dialog offers "Don't show this again"; once that is ticked, dialogs with
		/// the same tag are no longer shown.
		/// </summary>
		public string ShowAgainTag
		{
			get { return showAgainTag; }
			set { showAgainTag = value; }
		}

		public void SetText(string format, params object[] args)
		{
			// string.Format throws FormatException when the placeholders don't match the
			// arguments.
			Text = string.Format(format, args);
		}

		/// <summary>
		/// Shows the dialog; one whose tag the user has hidden returns OK without showing.
		/// </summary>
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			// A hidden tag returns OK without building anything, whatever buttons were asked for;
			// for example, a YesNo box still yields OK.
			if (showAgainTag != null && hiddenTags.Contains(showAgainTag))
				return DialogResult.OK;
			Build();
			DialogResult result = base.ShowDialog(owner);
			// showAgainCheck exists only when Build made it for a non-null tag. The tag is
			// recorded when the box is ticked, whichever button closed the dialog.
			if (showAgainCheck != null && showAgainCheck.Checked)
				hiddenTags.Add(showAgainTag);
			return result;
		}

		public new DialogResult ShowDialog()
		{
			return ShowDialog(null);
		}

		private string ButtonText(int index)
		{
			// For example, with YesNo and no custom captions, index 1 gives "No" and index 2 gives
			// null, because there are only two results.
			if (buttonTexts[index] != null)
				return buttonTexts[index];
			DialogResult[] results = GetResults();
			return index < results.Length ? results[index].ToString() : null;
		}

		private DialogResult[] GetResults()
		{
			// The order of each array sets the on-screen order of the buttons and the index that
			// DefaultButton and Button1Text to Button3Text refer to. Any other value, OK included,
			// gives a single OK button.
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel:
					return new[] { DialogResult.OK, DialogResult.Cancel };
				case MessageBoxButtons.YesNo:
					return new[] { DialogResult.Yes, DialogResult.No };
				case MessageBoxButtons.YesNoCancel:
					return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
				case MessageBoxButtons.RetryCancel:
					return new[] { DialogResult.Retry, DialogResult.Cancel };
				case MessageBoxButtons.AbortRetryIgnore:
					return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
				default:
					return new[] { DialogResult.OK };
			}
		}

		private Icon GetSystemIcon()
		{
			switch (icon)
			{
				case MessageBoxIcon.Error:
					return SystemIcons.Error;
				case MessageBoxIcon.Warning:
					return SystemIcons.Warning;
				case MessageBoxIcon.Question:
					return SystemIcons.Question;
				case MessageBoxIcon.Information:
					return SystemIcons.Information;
				default:
					// Other values, such as None, give null, and Build then adds no picture.
					return null;
			}
		}

		private void Build()
		{
			SuspendLayout();
			// Clearing first means each ShowDialog call rebuilds the layout instead of stacking a
			// second copy.
			Controls.Clear();
			TableLayoutPanel table = new TableLayoutPanel();
			table.AutoSize = true;
			table.ColumnCount = 2;
			table.Dock = DockStyle.Fill;

			Icon systemIcon = GetSystemIcon();
			if (systemIcon != null)
			{
				PictureBox picture = new PictureBox();
				picture.Image = systemIcon.ToBitmap();
				picture.Size = new Size(32, 32);
				picture.Margin = new Padding(0, 0, 12, 0);
				table.Controls.Add(picture, 0, 0);
			}
			Label label = new Label();
			label.AutoSize = true;
			// A width cap of 480 with a height of 0 wraps long messages at 480 pixels while the
			// height grows freely.
			label.MaximumSize = new Size(480, 0);
			label.Text = message;
			label.Name = "message";
			table.Controls.Add(label, 1, 0);

			// An explicit Detail takes precedence over the exception's ToString text.
			string detailText = detail;
			if (detailText == null && exception != null)
				detailText = exception.ToString();
			TextBox detailBox = null;
			if (!string.IsNullOrEmpty(detailText))
			{
				detailBox = new TextBox();
				detailBox.Multiline = true;
				detailBox.ReadOnly = true;
				detailBox.ScrollBars = ScrollBars.Both;
				detailBox.Size = new Size(480, 150);
				// Turns bare \n into \r\n and keeps existing \r\n, because the multiline TextBox
				// breaks lines only at \r\n.
				detailBox.Text = detailText.Replace("\r\n", "\n").Replace("\n", "\r\n");
				// Shown at once when it is asked to be expanded, or when no Details button will
				// exist to open it.
				detailBox.Visible = detailExpanded || !detailButtonVisible;
				table.Controls.Add(detailBox, 1, 1);
			}
			if (showAgainTag != null)
			{
				// A new check box is made on every Build, so ShowDialog reads the one on screen.
				showAgainCheck = new CheckBox();
				showAgainCheck.AutoSize = true;
				showAgainCheck.Text = "Don't show this again";
				table.Controls.Add(showAgainCheck, 1, 2);
			}

			FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
			buttonPanel.AutoSize = true;
			// With right-to-left flow, the first control added sits at the far right.
			buttonPanel.FlowDirection = FlowDirection.RightToLeft;
			buttonPanel.Anchor = AnchorStyles.Right;
			DialogResult[] results = GetResults();
			List<Button> created = new List<Button>();
			for (int i = 0; i < results.Length; i++)
			{
				Button button = new Button();
				button.Text = ButtonText(i);
				button.DialogResult = results[i];
				button.AutoSize = true;
				created.Add(button);
			}
			// Adding the buttons in reverse makes them read left to right in GetResults order, for
			// example Yes No Cancel; the Details button added afterwards lands leftmost.
			for (int i = created.Count - 1; i >= 0; i--)
				buttonPanel.Controls.Add(created[i]);
			if (detailBox != null && detailButtonVisible)
			{
				Button details = new Button();
				details.Text = "Details";
				details.AutoSize = true;
				// The handler captures this Build's detailBox; the auto-sized form grows or
				// shrinks as the box appears or hides.
				details.Click += delegate { detailBox.Visible = !detailBox.Visible; };
				buttonPanel.Controls.Add(details);
			}
			table.Controls.Add(buttonPanel, 1, 3);
			Controls.Add(table);

			// Maps DefaultButton to an index and clamps it to the last button: Button3 with
			// OKCancel gives 2, clamped to 1, so Cancel becomes the default.
			int defaultIndex = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
			AcceptButton = created[Math.Min(defaultIndex, created.Count - 1)];
			// Focusing the default button as well as making it AcceptButton lets Enter choose it.
			ActiveControl = created[Math.Min(defaultIndex, created.Count - 1)];
			// Escape maps to the first Cancel or No button. With neither present, as in
			// AbortRetryIgnore, it maps to the last button, Ignore.
			Button cancel = created.Find(b => b.DialogResult == DialogResult.Cancel || b.DialogResult == DialogResult.No);
			CancelButton = cancel ?? created[created.Count - 1];
			ResumeLayout(true);
		}

		private static DialogResult Show(IWin32Window owner, string text, string title, MessageBoxButtons buttons,
			MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Exception exception, string detail, string showAgainTag)
		{
			// The using block disposes the form once the modal result has been read.
			using (MsgBox box = new MsgBox())
			{
				box.Text = text;
				box.Title = title;
				box.Buttons = buttons;
				box.Icon = icon;
				box.DefaultButton = defaultButton;
				box.Exception = exception;
				box.Detail = detail;
				box.ShowAgainTag = showAgainTag;
				return box.ShowDialog(owner);
			}
		}

		public static DialogResult Show(IWin32Window owner, string text, string title)
		{
			return Show(owner, text, title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null, null, null);
		}

		public static DialogResult Show(IWin32Window owner, string text, string title, MessageBoxIcon icon)
		{
			return Show(owner, text, title, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1, null, null, null);
		}

		public static DialogResult Show(IWin32Window owner, string text, string title, MessageBoxButtons buttons)
		{
			return Show(owner, text, title, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null, null, null);
		}

		public static DialogResult Show(IWin32Window owner, string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(owner, text, title, buttons, icon, MessageBoxDefaultButton.Button1, null, null, null);
		}

		public static DialogResult Show(IWin32Window owner, string text, string title, MessageBoxIcon icon, string showAgainTag)
		{
			return Show(owner, text, title, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1, null, null, showAgainTag);
		}

		public static DialogResult Show(IWin32Window owner, string text, string title, MessageBoxButtons buttons,
			MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Exception exception, string detail)
		{
			return Show(owner, text, title, buttons, icon, defaultButton, exception, detail, null);
		}

		/// <summary>
		/// Asks a yes/no question; true for Yes.
		/// </summary>
		public static bool Ask(IWin32Window owner, string question)
		{
			return Ask(owner, question, "Question");
		}

		public static bool Ask(IWin32Window owner, string question, string title)
		{
			// Any result other than Yes, such as No from Escape, gives false.
			return Ask(owner, question, title, MessageBoxButtons.YesNo) == DialogResult.Yes;
		}

		public static DialogResult Ask(IWin32Window owner, string question, string title, MessageBoxButtons buttons)
		{
			return Ask(owner, question, title, buttons, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Ask(IWin32Window owner, string question, string title, MessageBoxButtons buttons,
			MessageBoxDefaultButton defaultButton)
		{
			// Every Ask overload shows the Question icon, with no detail and no tag.
			return Show(owner, question, title, buttons, MessageBoxIcon.Question, defaultButton, null, null, null);
		}

		/// <summary>
		/// Logs the error and shows its message, with its trace as the detail.
		/// </summary>
		public static void ShowAndLog(IWin32Window owner, Exception exception, Logger logger)
		{
			ShowAndLog(owner, exception.Message, "Error", exception, logger);
		}

		public static void ShowAndLog(IWin32Window owner, string text, Exception exception, Logger logger)
		{
			ShowAndLog(owner, text, "Error", exception, logger);
		}

		public static void ShowAndLog(IWin32Window owner, string text, string title, Exception exception, Logger logger)
		{
			// Logging comes before showing, so the error is in the log while the modal dialog
			// waits; a null logger skips logging.
			if (logger != null)
				logger.Error(text, exception);
			// Detail is null here, so Build falls back to the exception's ToString text behind the
			// Details button.
			Show(owner, text, title, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, exception, null, null);
		}

		public static void ShowAndLog(IWin32Window owner, string text, string title, string detail, Logger logger)
		{
			if (logger != null)
				logger.Error(text + ": " + detail);
			Show(owner, text, title, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null, detail, null);
		}
	}
}
