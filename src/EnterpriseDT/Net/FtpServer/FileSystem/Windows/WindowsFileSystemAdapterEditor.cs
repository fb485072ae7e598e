using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Core;
using FtpFolderBrowser;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.FileSystem.Windows
{
	/// <summary>
	/// The editor of Windows folders: the folder's configuration is the path of the folder on
	/// the server's machine, chosen in the server folder browser. It is loaded as the folder
	/// type's extension editor.
	/// </summary>
	public class WindowsFileSystemAdapterEditor : FileSystemAdapterEditor, IPlugIn
	{
		public void Initialize(IPlugInInfo info)
		{
		}

		public void Dispose()
		{
		}

		public override bool IsUserConfigurable
		{
			get { return true; }
		}

		/// <summary>
		/// Lets the folder's path be chosen; false if the browser was cancelled.
		/// </summary>
		public override bool ShowConfigDialog(IWin32Window parent, IFileSystemNode node)
		{
			FtpFolderBrowserDialog browser = new FtpFolderBrowserDialog(AppState.ServerLink);
			browser.Text = "Windows folder of " + node.Name;
			browser.SetNewFolderVisible(true);
			if (!string.IsNullOrEmpty(node.Configuration))
				browser.SetSelectedPath(node.Configuration);
			if (browser.ShowDialog(parent) != DialogResult.OK)
				return false;
			node.Configuration = browser.GetSelectedPath();
			return true;
		}
	}
}
