using EnterpriseDT.Net.FtpServer.FileSystem;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User {
	/// <summary>
	/// A base class for form that edit main users and sub users.
	/// </summary>
	public class BaseUserForm : Form {
		IFileSystemNode defaultHomeDirNode;

		/// <summary>
		/// Creates an <code>BaseUserForm</code> object.
		/// </summary>
		public BaseUserForm () {}

		/// <param name="defaultHomeDirNode">Default home directory</param>
		public BaseUserForm (IFileSystemNode defaultHomeDirNode) {
			this.defaultHomeDirNode = defaultHomeDirNode;
		}
    
		/// <summary>
		/// Gets the default home directory.
		/// </summary>
		public IFileSystemNode DefaultHomeDirNode {
			// This is null when the parameterless constructor is used.
			get { return defaultHomeDirNode; }
		}
    
		protected bool IsSingleSiteMode {
			get { 
				// Single-site mode applies when there is exactly one non-system site, or when the
				// edition value is below 3.
				return SessionState.AppState.ServerLink.GetConfig().NonSystemSites.Length == 1 
					|| (int) MainForm.Instance.GetEdition () < 3;
			}
		}
	}
}
