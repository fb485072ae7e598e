using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.FileSystem
{
	/// <summary>
	/// The editor of folder types whose extension brings none: no settings dialog, and the
	/// folder's configuration (a Windows folder's path, for instance) as its description.
	/// </summary>
	public class FileSystemAdapterEditor : PluginConfig.PlugInEditor
	{
		public virtual bool IsUserConfigurable
		{
			get { return false; }
		}

		public virtual bool ShowConfigDialog(IWin32Window parent, IFileSystemNode node)
		{
			return false;
		}

		public virtual string GetNodeConfigDescription(IFileSystemNode node)
		{
			return node.Configuration ?? "";
		}
	}
}
