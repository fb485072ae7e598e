/*
 * Holds one file or folder, with optional child entries, as IRemoteAccess.GetFileSystemEntries
 * returns them.
 */
using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// A file or folder on the server's machine.
	/// </summary>
	public class FileSystemEntry
	{
		public FileSystemEntry()
		{
		}

		public FileSystemEntry(string fullName, string type)
		{
			FullName = fullName;
			Type = type;
			// Trailing separators are trimmed first, so "C:\data\" gives "data"; a root such as
			// "C:\" yields an empty name and keeps its full name.
			Name = System.IO.Path.GetFileName(fullName.TrimEnd('/', '\\'));
			if (Name.Length == 0)
				Name = fullName;
		}

		public string FullName { get; set; }
		public string Name { get; set; }
		public string Type { get; set; }
		public DateTime LastWriteTime { get; set; }
		public FileSystemEntry[] Children { get; set; }
	}
}
