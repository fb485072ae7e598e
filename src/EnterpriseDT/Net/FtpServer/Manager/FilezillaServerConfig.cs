using System;
using System.Collections.Generic;
using System.Xml;

namespace EnterpriseDT.Net.FtpServer.Manager
{
	/// <summary>
	/// The users, groups and folders of a FileZilla Server configuration file
	/// ("FileZilla Server.xml"), read for importing.
	/// </summary>
	public class FilezillaServerConfig
	{
		private string path;
		private List<FilezillaUser> users = new List<FilezillaUser>();
		private List<FilezillaGroup> groups = new List<FilezillaGroup>();
		private Dictionary<string, FilezillaDirectory> directories =
			new Dictionary<string, FilezillaDirectory>(StringComparer.OrdinalIgnoreCase);

		public FilezillaServerConfig(string path)
		{
			this.path = path;
		}

		public List<FilezillaUser> Users
		{
			get { return users; }
		}

		public List<FilezillaGroup> Groups
		{
			get { return groups; }
		}

		/// <summary>
		/// Every folder a user or group has a permission on, by path.
		/// </summary>
		public Dictionary<string, FilezillaDirectory> Directories
		{
			get { return directories; }
		}

		/// <summary>
		/// Reads the file: Groups/Group and Users/User elements, each with Option elements
		/// (Pass, Group, Comments) and Permissions/Permission elements whose Dir attribute names
		/// a folder and whose IsHome option marks the home folder.
		/// </summary>
		public void ParseConfigFile()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);

			foreach (XmlElement groupElement in doc.SelectNodes("/FileZillaServer/Groups/Group"))
			{
				FilezillaGroup group = new FilezillaGroup();
				group.Name = groupElement.GetAttribute("Name");
				groups.Add(group);
				ReadPermissions(groupElement, false);
			}

			foreach (XmlElement userElement in doc.SelectNodes("/FileZillaServer/Users/User"))
			{
				FilezillaUser user = new FilezillaUser();
				user.Name = userElement.GetAttribute("Name");
				user.Password = GetOption(userElement, "Pass");
				user.Group = GetOption(userElement, "Group");
				user.Description = GetOption(userElement, "Comments");
				user.HomeDir = ReadPermissions(userElement, true);
				users.Add(user);
			}
		}

		// Adds the element's permission folders and returns its home folder (null if none).
		// Only a user's home folder counts as a home folder: it gets a folder of its own on import.
		private string ReadPermissions(XmlElement owner, bool isUser)
		{
			string homeDir = null;
			foreach (XmlElement permission in owner.SelectNodes("Permissions/Permission"))
			{
				string dir = permission.GetAttribute("Dir");
				if (dir.Length == 0)
					continue;
				bool isHome = GetOption(permission, "IsHome") == "1";
				if (isHome && homeDir == null)
					homeDir = dir;

				FilezillaDirectory directory;
				if (!directories.TryGetValue(dir, out directory))
				{
					directory = new FilezillaDirectory();
					directory.Path = dir;
					directory.Name = GetFolderName(dir);
					directory.IsOnlyHomeDir = true;
					directories[dir] = directory;
				}
				if (!(isHome && isUser))
					directory.IsOnlyHomeDir = false;
			}
			return homeDir;
		}

		private static string GetOption(XmlElement owner, string name)
		{
			foreach (XmlElement option in owner.SelectNodes("Option"))
			{
				if (option.GetAttribute("Name") == name)
					return option.InnerText.Length > 0 ? option.InnerText : null;
			}
			return null;
		}

		// The last part of a Windows path: "C:\Data\Shared\" gives "Shared".
		private static string GetFolderName(string dir)
		{
			string trimmed = dir.TrimEnd('\\', '/');
			int slash = trimmed.LastIndexOfAny(new char[] { '\\', '/' });
			string name = slash < 0 ? trimmed : trimmed.Substring(slash + 1);
			return name.Length > 0 ? name.TrimEnd(':') : dir;
		}
	}
}
