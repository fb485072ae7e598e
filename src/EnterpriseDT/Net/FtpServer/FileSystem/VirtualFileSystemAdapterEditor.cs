namespace EnterpriseDT.Net.FtpServer.FileSystem
{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.ComponentModel.Design;

    /// <summary>
    /// Only these two members are overridden; everything else comes from FileSystemAdapterEditor.
    /// </summary>
    public class VirtualFileSystemAdapterEditor : FileSystemAdapterEditor
    {
        #region getnodeconfigdescription
        /// <summary>
        /// Returns a string that describes configuration for this
        /// node and all nodes below it.  Used to show a description
        /// of the configurations for nodes in the user interface.
        /// </summary>
        /// <param name="node">The root node for this adapter</param>
        /// <returns>Description of the configurations</returns>
        public override string GetNodeConfigDescription(IFileSystemNode node)
        {
            // The node is never read, so every virtual adapter gets this same label whatever lies
            // beneath it.
            return "Virtual";
        }
        #endregion

        #region showconfigdialog
        /// <summary>Determines if there is an associated config dialog.
        /// This implementation always returns true.</summary>
        /// <param name="parent">The parent window handle for the dialog</param>
        /// <param name="node">The node for this editor</param>
        /// <returns>true to indicate a config dialog</returns>
        public override bool ShowConfigDialog(IWin32Window parent, IFileSystemNode node)
        {
            // The answer ignores parent and node, so every virtual node reports that it has a
            // config dialog.
            return true;
        }
        #endregion
    }
}
