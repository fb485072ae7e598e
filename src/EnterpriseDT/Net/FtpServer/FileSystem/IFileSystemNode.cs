using System;

namespace EnterpriseDT.Net.FtpServer.FileSystem
{
	/// <summary>
	/// A folder of the server's virtual file system.
	/// </summary>
	public interface IFileSystemNode
	{
		Guid Identifier { get; }

		string Name { get; set; }

		/// <summary>
		/// The settings of the folder's type (a Windows folder's path, for instance).
		/// </summary>
		string Configuration { get; set; }
	}
}
