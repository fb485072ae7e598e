using System;
using System.Collections.Generic;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.FileSystem;
using EnterpriseDT.Util;

namespace FileSystemHost
{
	/// <summary>
	/// The folders of the configuration's virtual file system, found by ID or path.
	/// </summary>
	public class FolderTree
	{
		private readonly ConfigDataSet config;

		public FolderTree(ConfigDataSet config)
		{
			this.config = config;
		}

		/// <summary>
		/// The root "/", whose children are the folders without a parent.
		/// </summary>
		public FolderNode GetRootNode()
		{
			return new FolderNode(config, null, "/");
		}

		/// <summary>
		/// The folder with the ID; null if there is none.
		/// </summary>
		public FolderNode GetNode(ISession session, Guid nodeID)
		{
			ConfigDataSet.NodeRow row = config.Node.FindByNodeID(nodeID);
			return row == null ? null : new FolderNode(config, row, null);
		}

		/// <summary>
		/// The folder at the path; a path below the last existing folder gives a folder that
		/// does not exist yet and only knows its path.
		/// </summary>
		public FolderNode GetNodeByPath(ISession session, string path)
		{
			FolderNode node = GetRootNode();
			string[] names = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < names.Length; i++)
			{
				FolderNode child = node.FindChild(names[i]);
				if (child == null)
					return new FolderNode(config, null, PathUtil.Combine(node.GetVirtualPath(session), string.Join("/", names, i, names.Length - i)));
				node = child;
			}
			return node;
		}
	}

	/// <summary>
	/// A folder of the virtual file system over its node row.
	/// </summary>
	public class FolderNode : IFileSystemNode
	{
		private readonly ConfigDataSet config;
		private readonly ConfigDataSet.NodeRow row;
		private readonly string virtualPath;

		internal FolderNode(ConfigDataSet config, ConfigDataSet.NodeRow row, string virtualPath)
		{
			this.config = config;
			this.row = row;
			this.virtualPath = virtualPath;
		}

		public Guid Identifier
		{
			get { return row != null ? row.NodeID : Guid.Empty; }
		}

		public string Name
		{
			get { return row != null ? row.Name : ""; }
			set { row.Name = value; }
		}

		public string Configuration
		{
			get { return row == null || row.IsConfigurationNull() ? null : row.Configuration; }
			set { row.Configuration = value; }
		}

		public ConfigDataSet.NodeTypeRow NodeType
		{
			get { return row != null ? row.NodeTypeRow : null; }
		}

		public ConfigDataSet.NodeRow GetNodeRow()
		{
			return row;
		}

		private FolderNode Parent
		{
			get
			{
				if (row == null)
					return null;
				if (row.IsParentNodeIDNull())
					return new FolderNode(config, null, "/");
				ConfigDataSet.NodeRow parent = config.Node.FindByNodeID(row.ParentNodeID);
				return parent == null ? null : new FolderNode(config, parent, null);
			}
		}

		/// <summary>
		/// The folder's path from the root, as "/a/b".
		/// </summary>
		public string GetPath(ISession session)
		{
			if (row == null)
				return virtualPath;
			return PathUtil.Combine(Parent.GetPath(session), row.Name);
		}

		/// <summary>
		/// The path, also for a folder that does not exist yet.
		/// </summary>
		public string GetVirtualPath(ISession session)
		{
			return GetPath(session);
		}

		public List<IFileSystemNode> GetChildNodes(ISession session)
		{
			List<IFileSystemNode> children = new List<IFileSystemNode>();
			if (row == null && virtualPath != "/")
				return children;
			string filter = row == null ? "ParentNodeID IS NULL" : "ParentNodeID = '" + row.NodeID + "'";
			foreach (ConfigDataSet.NodeRow child in config.Node.Select(filter, "Name"))
				children.Add(new FolderNode(config, child, null));
			return children;
		}

		internal FolderNode FindChild(string name)
		{
			foreach (FolderNode child in GetChildNodes(null))
				if (string.Equals(child.Name, name, StringComparison.OrdinalIgnoreCase))
					return child;
			return null;
		}

		/// <summary>
		/// The prefix followed by the first number that no child's name has, as "Folder 2".
		/// </summary>
		public string GetNextUniqueNodeName(ISession session, string prefix)
		{
			for (int number = 1; ; number++)
				if (FindChild(prefix + number) == null)
					return prefix + number;
		}

		/// <summary>
		/// Whether the folder lies below the other one.
		/// </summary>
		public bool IsSubNodeOf(ISession session, IFileSystemNode other)
		{
			for (FolderNode node = Parent; node != null && node.row != null; node = node.Parent)
				if (node.Identifier == other.Identifier)
					return true;
			return false;
		}

		/// <summary>
		/// Removes the folder from the configuration.
		/// </summary>
		public void Delete(ISession session)
		{
			row.Delete();
		}

		/// <summary>
		/// The permissions set on the folder, or else on the nearest folder above it that has
		/// some.
		/// </summary>
		public NodePermissions GetAppliedPermissions(ISession session)
		{
			for (FolderNode node = this; node != null && node.row != null; node = node.Parent)
				if (!node.row.IsPermissionsNull())
					return new NodePermissions(node.row.NodeID, node.row.IsOwnerIDNull() ? Guid.Empty : node.row.OwnerID,
						node.row.IsGroupIDNull() ? Guid.Empty : node.row.GroupID, node.row.Permissions);
			return new NodePermissions(Identifier, SystemGuids.AdminUser, SystemGuids.UsersGroup, "000");
		}
	}
}
