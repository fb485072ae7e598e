namespace EnterpriseDT.Net.FtpServer.FileSystem
{
	/// <summary>
	/// The folder a virtual path stands for does not exist.
	/// </summary>
	public class VirtualDirectoryNotFoundException : VirtualFileSystemException
	{
		public VirtualDirectoryNotFoundException(string message)
			: base(message)
		{
		}
	}
}
