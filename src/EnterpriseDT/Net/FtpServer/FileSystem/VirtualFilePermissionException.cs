namespace EnterpriseDT.Net.FtpServer.FileSystem
{
	/// <summary>
	/// The session may not access a file or folder of the virtual file system.
	/// </summary>
	public class VirtualFilePermissionException : VirtualFileSystemException
	{
		public VirtualFilePermissionException(string message)
			: base(message)
		{
		}
	}
}
