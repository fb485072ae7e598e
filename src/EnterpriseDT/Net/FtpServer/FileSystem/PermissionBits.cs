using System;

namespace EnterpriseDT.Net.FtpServer.FileSystem
{
	/// <summary>
	/// Single bits from 0x0001 to 0x0800 combine into masks: AllRead 0x0041, ReadOnly 0x00C1,
	/// AllExecute 0x00A0, AllWrite 0x0F1E. AllWrite already contains IgnoreFilters, so All is
	/// 0x0FFF. The composites mix + and |, and + is only correct while the added members share no
	/// bits.
	/// </summary>
	[Flags]
	public enum PermissionBits
	{
		/// <summary>
		/// No permission to do anything
		/// </summary>
		None = 0,
		/// <summary>
		/// Holder may retrieve files
		/// </summary>
		FileRead = 0x0001,
		/// <summary>
		/// Holder may write (overwrite) existing files
		/// </summary>
		FileWrite = 0x0002,
		/// <summary>
		/// Holder may append to existing files or create new files
		/// </summary>
		FileAppend = 0x0004,
		/// <summary>
		/// Holder may rename files but not move them to a different directory
		/// </summary>
		FileRename = 0x0008,
		/// <summary>
		/// Holder may delete files
		/// </summary>
		FileDelete = 0x0010,
		/// <summary>
		/// Holder may execute files E.g. Chmod +x on a UNIX server
		/// </summary>
		FileExecute = 0x0020,

		/// <summary>
		/// Holder may obtain a directory listing
		/// </summary>
		DirList = 0x0040,
		/// <summary>
		/// Holder may enter directories
		/// </summary>
		DirChange = 0x0080,
		/// <summary>
		/// Holder many create new directories
		/// </summary>
		DirCreate = 0x0100,
		/// <summary>
		/// Holder may rename directories but note move them
		/// </summary>
		DirRename = 0x0200,
		/// <summary>
		/// Holder may delete directories
		/// </summary>
		DirDelete = 0x0400,
		/// <summary>
		/// Holder is able to ignore filters ( IP and file )
		/// </summary>
		IgnoreFilters = 0x0800,
		/// <summary>
		/// All read permissions ( file and directory )
		/// </summary>
		AllRead = FileRead + DirList,
		/// <summary>
		/// All write permissions ( file and directory )
		/// </summary>
		AllWrite = FileWrite + FileAppend + FileRename + FileDelete + DirCreate + DirRename + DirDelete + IgnoreFilters,
		/// <summary>
		/// All execute permissions
		/// </summary>
		AllExecute = FileExecute + DirChange,
		/// <summary>
		/// All read (but not write) permissions ( file and directory )
		/// </summary>
		ReadOnly = AllRead + DirChange,
		/// <summary>
		/// All permission everything
		/// </summary>
		All = AllRead | AllWrite | AllExecute | IgnoreFilters
		
	}
}
