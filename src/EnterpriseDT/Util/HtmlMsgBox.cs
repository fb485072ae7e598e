using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EnterpriseDT.Util
{
	/// <summary>
	/// A message box whose message is an HTML page; the owner may handle its links through
	/// Navigating. Mono's WebBrowser has no engine to draw a page with, so there the page's text
	/// is shown instead (each link followed by its address in brackets).
	/// </summary>
	public class HtmlMsgBox : Form
	{
		private static readonly bool noBrowserEngine = Type.GetType("Mono.Runtime") != null;
		private readonly WebBrowser browser = new WebBrowser();
		private readonly TextBox pageText = new TextBox();
		private string html = "";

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
			pageText.Dock = DockStyle.Fill;
			pageText.Multiline = true;
			pageText.ReadOnly = true;
			pageText.BorderStyle = BorderStyle.None;
			pageText.ScrollBars = ScrollBars.Vertical;
			pageText.TabStop = false;
			Controls.Add(noBrowserEngine ? (Control)pageText : browser);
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
			get { return html; }
			set
			{
				html = value ?? "";
				if (noBrowserEngine)
					pageText.Text = PageText(html);
				else
					browser.DocumentText = html;
			}
		}

		private static string PageText(string page)
		{
			string text = page.Replace("\r", "").Replace("\n", " ");
			text = Regex.Replace(text, "<a\\s[^>]*href=['\"]([^'\"]*)['\"][^>]*>(.*?)</a>", "$2 ($1)", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, "</p>|<br\\s*/?>", "\r\n\r\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, "<[^>]*>", "");
			return WebUtility.HtmlDecode(Regex.Replace(text, "\r\n +", "\r\n")).Trim();
		}
	}
}
