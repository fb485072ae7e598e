using System;
using System.Drawing;
using System.Windows.Forms;

namespace EnterpriseDT.Util
{
	/// <summary>
	/// A message box whose message is an HTML page; the owner may handle its links through
	/// Navigating.
	/// </summary>
	public class HtmlMsgBox : Form
	{
		private readonly WebBrowser browser = new WebBrowser();

		public HtmlMsgBox()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Size = new Size(500, 250);
			Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(75, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
			ok.Location = new Point(buttons.Width - ok.Width - 8, 6);
			buttons.Controls.Add(ok);
			browser.Dock = DockStyle.Fill;
			browser.AllowWebBrowserDrop = false;
			browser.WebBrowserShortcutsEnabled = false;
			Controls.Add(browser);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = ok;
		}

		/// <summary>
		/// Raised before the page follows a link; cancel it to keep the page.
		/// </summary>
		public event WebBrowserNavigatingEventHandler Navigating
		{
			add { browser.Navigating += value; }
			remove { browser.Navigating -= value; }
		}

		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		public string Html
		{
			get { return browser.DocumentText; }
			set { browser.DocumentText = value; }
		}
	}
}
