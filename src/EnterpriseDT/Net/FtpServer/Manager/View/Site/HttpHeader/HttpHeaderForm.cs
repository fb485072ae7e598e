using System;
using System.Drawing;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.HttpHeader
{
	/// <summary>
	/// Dialog for editing the custom HTTP headers of a site, as MimeTypeForm does for MIME types.
	/// </summary>
	public class HttpHeaderForm : Form
	{
		private HttpHeaderControl httpHeaderControl1;

		public HttpHeaderForm()
		{
			Text = "Custom HTTP Headers";
			ClientSize = new Size(418, 425);
			MaximizeBox = false;
			MinimizeBox = false;
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			httpHeaderControl1 = new HttpHeaderControl { Name = "httpHeaderControl1", Dock = DockStyle.Fill };
			Button close = new Button { Name = "close", Text = "Close", Dock = DockStyle.Bottom };
			close.Click += new EventHandler(closeButton_Click);
			Controls.Add(httpHeaderControl1);
			Controls.Add(close);
		}

		/// <summary>
		/// Must be called before the form is shown: the control reads the site ID when it loads.
		/// </summary>
		public void SetSiteID(Guid siteID)
		{
			httpHeaderControl1.SiteID = siteID;
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			try
			{
				httpHeaderControl1.ValidateAll();
				Close();
			}
			catch (Exception ex)
			{
				EnterpriseDT.Util.MsgBox.Show(this, ex.Message, "Invalid Field", MessageBoxIcon.Error);
			}
		}
	}
}
