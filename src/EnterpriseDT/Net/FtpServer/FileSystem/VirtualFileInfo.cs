/*
 * Holds one listing entry's name, folder flag, length, times and owner; only the constructor
 * assigns them, so an entry stays unchanged once built.
 */
using System;

namespace EnterpriseDT.Net.FtpServer.FileSystem
{
	/// <summary>
	/// A file or folder as a folder listing shows it.
	/// </summary>
	public class VirtualFileInfo
	{
		/// <summary>
		/// Arguments are stored as given, unchecked, so a null name or owner stays null.
		/// </summary>
		public VirtualFileInfo(string name, bool isDirectory, long length, DateTime created, DateTime modified, string owner)
		{
			Name = name;
			IsDirectory = isDirectory;
			Length = length;
			Created = created;
			Modified = modified;
			Owner = owner;
		}

		public string Name { get; private set; }
		public bool IsDirectory { get; private set; }
		public long Length { get; private set; }
		public DateTime Created { get; private set; }
		public DateTime Modified { get; private set; }
		public string Owner { get; private set; }
	}
}
