/*
 * Resolves an FTP virtual path to a location inside one of the Windows user's special folders. The
 * node's configuration string names the folder type. Only Windows-user sessions pass, and the
 * relative path must not be rooted. LoadWindowsUserProfile runs before SpecialFolder looks up the
 * folder, and the virtual path is then appended to that folder.
 */
using System;
using System.IO;
using EnterpriseDT.Net.FtpServer.Core;
using PathResolution;

namespace EnterpriseDT.Net.FtpServer.FileSystem.Windows
{
 public class SpecialFolderAdapter : WindowsArchiveAdapter, IPlugIn, System.IDisposable
 {
  private SpecialFolder.Type GetConfiguredFolder(ISession session,
   IFileSystemNode node, string virtualPath)
  {
   // Enum.Parse is case-sensitive here and throws ArgumentException when the configured text is
   // not a member name.
   return (SpecialFolder.Type)Enum.Parse(typeof(
    SpecialFolder.Type), GetNodeConfiguration(session,
    node, virtualPath));
  }
  internal override string GetNativePath(ISession session,
   IFileSystemNode node, string virtualPath)
  {
   if (!session.IsWindowsUser)
   {
    throw new VirtualFilePermissionException(
     "Only Windows users can access special folders");
   }
   virtualPath = virtualPath.Replace(PathText.Separator,
    System.IO.Path.DirectorySeparatorChar);
   // A rooted second argument makes Path.Combine discard folderPath, so a path like "\x" could
   // escape the special folder.
   if ((virtualPath.Length > 0) && Path.IsPathRooted(virtualPath))
   {
    throw new ArgumentException("Invalid folder-name: " + virtualPath,
     "virtualPath");
   }
   SpecialFolder.Type node_config = GetConfiguredFolder(session, node,
    virtualPath);
   session.LoadWindowsUserProfile();
   string folderPath = SpecialFolder.GetFolderPath(node_config);
   if (folderPath == "")
   {
    throw new VirtualDirectoryNotFoundException(
     Environment.UserName + "-" + node_config);
   }
   // An empty virtualPath yields folderPath itself.
   return Path.Combine(folderPath, virtualPath);
  }
 }
}
