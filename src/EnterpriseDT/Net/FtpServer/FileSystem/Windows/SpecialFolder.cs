using System;

namespace EnterpriseDT.Net.FtpServer.FileSystem.Windows
{
	/// <summary>
	/// The user's own folders that a special-folder node can stand for; a node's configuration is
	/// the name of its Type.
	/// </summary>
	public static class SpecialFolder
	{
		public enum Type
		{
			Home,
			Personal,
			DesktopDirectory,
			MyPictures,
			MyMusic
		}

		/// <summary>
		/// The folder's path for the user whose profile is loaded; empty when it has none.
		/// </summary>
		public static string GetFolderPath(Type folder)
		{
			switch (folder)
			{
				case Type.Home:
					return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
				case Type.Personal:
					return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				case Type.DesktopDirectory:
					return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
				case Type.MyPictures:
					return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
				case Type.MyMusic:
					return Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
				default:
					return "";
			}
		}

		/// <summary>
		/// The folder's name as the user knows it, e.g. "My Music".
		/// </summary>
		public static string ToString(Type folder)
		{
			switch (folder)
			{
				case Type.Home:
					return "Home";
				case Type.Personal:
					return "My Documents";
				case Type.DesktopDirectory:
					return "Desktop";
				case Type.MyPictures:
					return "My Pictures";
				case Type.MyMusic:
					return "My Music";
				default:
					return folder.ToString();
			}
		}
	}
}
