using System.IO;
using EnterpriseDT.Net.FtpServer.Core;

namespace EnterpriseDT.Net.FtpServer.FileSystem
{
  /// <summary>
  /// File mode to use when opening a file.
  /// </summary>
  public enum VirtualFileMode
  {
    /// <summary>
    /// Append is last and carries a trailing comma.
    /// </summary>
    Create,
    OpenOrCreate,
    Append,
  }
}
