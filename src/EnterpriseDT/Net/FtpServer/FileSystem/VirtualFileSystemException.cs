using System;

namespace EnterpriseDT.Net.FtpServer.FileSystem
{
	/// <summary>
	/// A file-system operation of the server's virtual file system failed.
	/// </summary>
	public class VirtualFileSystemException : Exception
	{
		public VirtualFileSystemException()
		{
		}

		public VirtualFileSystemException(string message)
			: base(message)
		{
		}
	}
}
