using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.FileSystem;

namespace PluginConfig
{
	/// <summary>
	/// The Manager's side of a folder-type extension: its settings dialog for a folder and the
	/// description of a folder's settings.
	/// </summary>
	public interface PlugInEditor
	{
		/// <summary>
		/// Whether folders of this type have settings the user can change.
		/// </summary>
		bool IsUserConfigurable { get; }

		/// <summary>
		/// Shows the settings of the folder; true if they were changed.
		/// </summary>
		bool ShowConfigDialog(IWin32Window parent, IFileSystemNode node);

		/// <summary>
		/// The folder's settings as the folder views show them.
		/// </summary>
		string GetNodeConfigDescription(IFileSystemNode node);
	}
}
