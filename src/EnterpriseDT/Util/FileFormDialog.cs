using System.Drawing;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Util
{
	/// <summary>
	/// An HTML message about the server of a configuration: the caption names what the page is
	/// about (with the configuration's server), the page follows.
	/// </summary>
	public class FileFormDialog : HtmlMsgBox
	{
		private readonly Label captionLabel = new Label();
		private string caption;
		private ConfigDataSet config;

		public FileFormDialog()
		{
			captionLabel.Dock = DockStyle.Top;
			captionLabel.Height = 24;
			captionLabel.Font = new Font(Font, FontStyle.Bold);
			captionLabel.Padding = new Padding(6, 6, 6, 0);
			Controls.Add(captionLabel);
		}

		/// <summary>
		/// The configuration whose server the page is about.
		/// </summary>
		public ConfigDataSet Config
		{
			get { return config; }
			set { config = value; UpdateCaption(); }
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value; UpdateCaption(); }
		}

		private void UpdateCaption()
		{
			string server = config != null && config.MachineServerRow != null ? config.MachineServerRow.Name : null;
			captionLabel.Text = server != null ? caption + ": " + server : caption;
		}
	}
}
