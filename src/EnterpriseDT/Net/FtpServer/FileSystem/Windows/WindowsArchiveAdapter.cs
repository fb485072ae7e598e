using System;
using System.IO;
using EnterpriseDT.Net.FtpServer.Core;
using PathResolution;

namespace EnterpriseDT.Net.FtpServer.FileSystem.Windows
{
	/// <summary>
	/// File-system adapter for the folders of the server's machine: a folder node's configuration
	/// names the Windows folder it stands for, and the virtual paths below the node map onto the
	/// paths below that folder.
	/// </summary>
	public class WindowsArchiveAdapter : IPlugIn, IDisposable
	{
		public void Initialize(IPlugInInfo info)
		{
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// The folder of this machine that a virtual path below the node stands for ("" for the
		/// node itself), as the session sees it.
		/// </summary>
		public DirectoryInfo GetDirectory(ISession session, IFileSystemNode node, string virtualPath)
		{
			return new DirectoryInfo(GetNativePath(session, node, virtualPath));
		}

		internal virtual string GetNativePath(ISession session, IFileSystemNode node, string virtualPath)
		{
			return Path.Combine(GetNodeConfiguration(session, node, virtualPath),
				virtualPath.Replace(PathText.Separator, Path.DirectorySeparatorChar));
		}

		protected string GetNodeConfiguration(ISession session, IFileSystemNode node, string virtualPath)
		{
			return node.Configuration;
		}
	}
}
