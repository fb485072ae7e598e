using System.IO;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// The folders and files of the server's machine.
	/// </summary>
	public interface IRemoteAccess
	{
		/// <summary>
		/// The entries in the folder (the roots for null) whose attributes match the filter,
		/// with their children to the given depth.
		/// </summary>
		FileSystemEntry[] GetFileSystemEntries(string path, FileAttributes filter, int depth);

		void CreateDirectory(string path);
	}
}
