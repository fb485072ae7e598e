namespace EnterpriseDT.Net.FtpServer.FileSystem.Windows
{

  /// <summary>
  /// Adapts a Windows native file or directory
  /// </summary>
  public interface IWindowsAdaptorEditor
  {
    /// <summary>
    /// Indicates that this node adapts an entry that should not has its name changed
    /// because it is flagged as being user independent. The domain home directory nodes
    /// can apply different configuration for each user login.
    /// </summary>
	  bool IsUserDependent(IFileSystemNode node);
  }
}
