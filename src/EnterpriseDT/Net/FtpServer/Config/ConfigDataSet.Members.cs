using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager.View.Site.IPFilter;
using EnterpriseDT.Util;
using EnterpriseDT.Util.License;

namespace EnterpriseDT.Net.FtpServer.Config
{
	public partial class ConfigDataSet
	{
		private Guid serverID;
		private bool timestampingEnabled = true;
		private bool overrideSystemProtection;
		private IPAddress[] machineIPAddresses = new IPAddress[0];

		/// <summary>
		/// Raised by any table before a row changes; a handler may throw to veto the change.
		/// </summary>
		public event DataRowChangeEventHandler RowChanging;

		/// <summary>
		/// Raised after UndoChanges has rejected the pending changes.
		/// </summary>
		public event EventHandler ChangesUndone;

		/// <summary>
		/// Raised when the logging level of the machine's server row changes.
		/// </summary>
		public event EventHandler LogLevelChanged;

		partial void Initialize()
		{
			foreach (DataTable table in Tables)
			{
				table.RowChanging += delegate(object sender, DataRowChangeEventArgs e)
				{
					if (RowChanging != null)
						RowChanging(sender, e);
				};
				if (table.Columns.Contains("CreatedTime"))
				{
					table.TableNewRow += delegate(object sender, DataTableNewRowEventArgs e)
					{
						if (timestampingEnabled)
							e.Row["CreatedTime"] = e.Row["ModifiedTime"] = DateTime.Now;
					};
					table.ColumnChanged += delegate(object sender, DataColumnChangeEventArgs e)
					{
						if (timestampingEnabled && e.Column.ColumnName != "ModifiedTime" && e.Column.ColumnName != "CreatedTime"
							&& e.Row.RowState != DataRowState.Detached)
							e.Row["ModifiedTime"] = DateTime.Now;
					};
				}
			}
			// The Groups grid adds a group with its name only; the key is given here.
			Group.TableNewRow += delegate(object sender, DataTableNewRowEventArgs e)
			{
				((GroupRow)e.Row).GroupID = Guid.NewGuid();
			};
			Server.RowChanged += delegate(object sender, DataRowChangeEventArgs e)
			{
				((ServerRow)e.Row).OnChanged();
			};
			Server.ColumnChanged += delegate(object sender, DataColumnChangeEventArgs e)
			{
				if (e.Column.ColumnName == "LogLevel" && e.Row == MachineServerRow && LogLevelChanged != null)
					LogLevelChanged(this, EventArgs.Empty);
			};
		}

		/// <summary>
		/// The ID of the server that the Manager is connected to.
		/// </summary>
		public Guid ServerID
		{
			get { return serverID; }
			set { serverID = value; }
		}

		/// <summary>
		/// The row of the server that the Manager is connected to; null when it has none.
		/// </summary>
		public ServerRow MachineServerRow
		{
			get { return (ServerRow)Server.Rows.Find(serverID); }
		}

		public string MachineID
		{
			get { return MachineServerRow == null ? null : MachineServerRow.GetMachineID(); }
		}

		/// <summary>
		/// The addresses of the machine the server runs on.
		/// </summary>
		public IPAddress[] MachineIPAddresses
		{
			get { return machineIPAddresses; }
			set { machineIPAddresses = value; }
		}

		public SiteRow[] NonSystemSites
		{
			get { return (SiteRow[])Site.Select("NOT System", "Name"); }
		}

		public GroupRow[] NonSystemGroups
		{
			get { return (GroupRow[])Group.Select("NOT System", "Name"); }
		}

		/// <summary>
		/// The system (admin) site.
		/// </summary>
		public SiteRow SystemSite
		{
			get { return Site.FindBySiteID(Core.SystemGuids.AdminSite); }
		}

		/// <summary>
		/// The existing site that was changed last.
		/// </summary>
		public SiteRow MostRecentlyModifiedSite
		{
			get
			{
				DataRow[] sites = Site.Select("", "ModifiedTime DESC");
				return sites.Length > 0 ? (SiteRow)sites[0] : null;
			}
		}

		/// <summary>
		/// The edition the configuration is for.
		/// </summary>
		public Edition ConfigEdition
		{
			get { return Version.Count > 0 ? (Edition)Version[0].Edition : Edition.Free; }
			set
			{
				if (Version.Count == 0)
					Version.Rows.Add(Version.NewRow());
				Version[0].Edition = (int)value;
			}
		}

		/// <summary>
		/// Whether the server's licence activation has been released: its activation key is
		/// empty (a server never activated has none).
		/// </summary>
		public bool IsDeactivated
		{
			get
			{
				ServerRow server = MachineServerRow;
				return server != null && !server.IsActivationKeyNull() && server.ActivationKey.Length == 0;
			}
		}

		/// <summary>
		/// Set while system rows are deleted on purpose.
		/// </summary>
		public bool OverrideSystemProtection
		{
			get { return overrideSystemProtection; }
			set { overrideSystemProtection = value; }
		}

		/// <summary>
		/// Whether new and changed rows get their CreatedTime and ModifiedTime set.
		/// </summary>
		public bool TimestampingEnabled
		{
			get { return timestampingEnabled; }
			set { timestampingEnabled = value; }
		}

		public int VersionMajor
		{
			get { return Version.Count > 0 ? Version[0].Major : 0; }
		}

		public int VersionMiddle
		{
			get { return Version.Count > 0 ? Version[0].Middle : 0; }
		}

		public int VersionMinor
		{
			get { return Version.Count > 0 ? Version[0].Minor : 0; }
		}

		/// <summary>
		/// Rejects the pending changes.
		/// </summary>
		public void UndoChanges()
		{
			RejectChanges();
			if (ChangesUndone != null)
				ChangesUndone(this, EventArgs.Empty);
		}

		/// <summary>
		/// baseName followed by the smallest number from 1 that no row has in the column.
		/// </summary>
		public static string GetNewName(DataTable table, string column, string baseName)
		{
			return GetNewName(table, column, baseName, null);
		}

		/// <summary>
		/// baseName followed by the smallest number from 1 that no row matching the filter has
		/// in the column.
		/// </summary>
		public static string GetNewName(DataTable table, string column, string baseName, string filter)
		{
			HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (DataRow row in table.Select(filter))
				if (!row.IsNull(column))
					used.Add(row[column].ToString());
			int n = 1;
			while (used.Contains(baseName + n))
				n++;
			return baseName + n;
		}

		public partial class SiteRow
		{
			/// <summary>
			/// The names of the servers the site is enabled on.
			/// </summary>
			public string EnabledServersString
			{
				get
				{
					List<string> names = new List<string>();
					foreach (ServerSiteRow serverSite in GetServerSiteRows())
						if (serverSite.Enabled && serverSite.ServerRow != null)
							names.Add(serverSite.ServerRow.Name);
					return CommaSeparatedList.ToString(names, ", ");
				}
			}

			/// <summary>
			/// The site's row for the server; null when it has none.
			/// </summary>
			public ServerSiteRow this[Guid serverID]
			{
				get
				{
					foreach (ServerSiteRow serverSite in GetServerSiteRows())
						if (serverSite.ServerID == serverID)
							return serverSite;
					return null;
				}
			}

			/// <summary>
			/// False, with the reason, for the system site and for the last other site.
			/// </summary>
			public bool CanDelete(out string message)
			{
				if (System)
					message = "The system site cannot be deleted.";
				else if (((ConfigDataSet)Table.DataSet).NonSystemSites.Length <= 1)
					message = "The last site cannot be deleted.";
				else
					message = null;
				return message == null;
			}
		}

		public partial class UserDataTable
		{
			/// <summary>
			/// The users, without the system users unless includeSystem is set.
			/// </summary>
			public UserRow[] GetFilteredUserList(Edition edition, bool includeSystem)
			{
				return (UserRow[])Select(includeSystem ? "" : "NOT System", "UserName");
			}
		}

		public partial class UserRow
		{
			/// <summary>
			/// Whether a site uses this user for anonymous logins.
			/// </summary>
			public bool IsAnonymousUser
			{
				get
				{
					foreach (SiteRow site in ((ConfigDataSet)Table.DataSet).Site)
						if (!site.IsAnonymousUserIDNull() && site.AnonymousUserID == UserID)
							return true;
					return false;
				}
			}

			public bool IsWindowsUser
			{
				get { return AuthenticationTypeID == "WINDOWS"; }
			}

			/// <summary>
			/// The names of the sites the user is enabled on.
			/// </summary>
			public string Sites
			{
				get
				{
					List<string> names = new List<string>();
					foreach (SiteUserRow siteUser in GetSiteUserRows())
						if (siteUser.Enabled && siteUser.SiteRow != null && !siteUser.SiteRow.System)
							names.Add(siteUser.SiteRow.Name);
					return CommaSeparatedList.ToString(names, ", ");
				}
			}

			/// <summary>
			/// The user's row for the site; null when it has none.
			/// </summary>
			public SiteUserRow this[SiteRow site]
			{
				get
				{
					foreach (SiteUserRow siteUser in GetSiteUserRows())
						if (siteUser.SiteID == site.SiteID)
							return siteUser;
					return null;
				}
			}
		}

		public partial class GroupDataTable
		{
			/// <summary>
			/// The group of the name; null when there is none.
			/// </summary>
			public GroupRow this[string name]
			{
				get
				{
					DataRow[] rows = Select("Name='" + name.Replace("'", "''") + "'");
					return rows.Length > 0 ? (GroupRow)rows[0] : null;
				}
			}
		}

		public partial class ServerRow
		{
			/// <summary>
			/// Raised when the row has changed.
			/// </summary>
			public event EventHandler Changed;

			internal void OnChanged()
			{
				if (Changed != null)
					Changed(this, EventArgs.Empty);
			}

			/// <summary>
			/// The licence of this server from its activation key; null when it has none.
			/// </summary>
			public LicenseService.ServerLicense GetLicense()
			{
				if (IsActivationKeyNull() || ActivationKey.Trim().Length == 0)
					return null;
				return new LicenseService.ServerLicense(ActivationKey);
			}

			/// <summary>
			/// The names of the sites enabled on the server.
			/// </summary>
			public string EnabledSitesString
			{
				get
				{
					List<string> names = new List<string>();
					foreach (ServerSiteRow serverSite in GetServerSiteRows())
						if (serverSite.Enabled && serverSite.SiteRow != null && !serverSite.SiteRow.System)
							names.Add(serverSite.SiteRow.Name);
					return CommaSeparatedList.ToString(names, ", ");
				}
			}

			/// <summary>
			/// The server's row for the site; null when it has none.
			/// </summary>
			public ServerSiteRow this[Guid siteID]
			{
				get
				{
					foreach (ServerSiteRow serverSite in GetServerSiteRows())
						if (serverSite.SiteID == siteID)
							return serverSite;
					return null;
				}
			}

			/// <summary>
			/// The name of the machine the server runs on.
			/// </summary>
			public string GetMachineID()
			{
				return IsMachineNameNull() ? Name : MachineName;
			}
		}

		public partial class ServerSiteRow
		{
			private static string[] Split(DataRow row, string column)
			{
				return row.IsNull(column) ? null : CommaSeparatedList.FromString((string)row[column]);
			}

			private void Join(string column, string[] interfaces)
			{
				if (interfaces == null)
					this[column] = DBNull.Value;
				else
					this[column] = CommaSeparatedList.ToString(interfaces);
			}

			public string[] GetFTPInterfaces()
			{
				return Split(this, "FTPInterfaces");
			}

			public string[] GetSFTPInterfaces()
			{
				return Split(this, "SFTPInterfaces");
			}

			public string[] GetHTTPInterfaces()
			{
				return Split(this, "HTTPInterfaces");
			}

			public void SetFTPInterfaces(string[] interfaces)
			{
				Join("FTPInterfaces", interfaces);
			}

			public void SetSFTPInterfaces(string[] interfaces)
			{
				Join("SFTPInterfaces", interfaces);
			}

			public void SetHTTPInterfaces(string[] interfaces)
			{
				Join("HTTPInterfaces", interfaces);
			}
		}

		public partial class IPFilterRow
		{
			/// <summary>
			/// The filter as the site settings show it: its rules in turn, or what it does
			/// without any.
			/// </summary>
			public override string ToString()
			{
				List<string> rules = new List<string>();
				foreach (IPFilterRuleRow rule in GetIPFilterRuleRows())
					rules.Add(rule.ToString());
				return rules.Count > 0 ? string.Join(", ", rules.ToArray()) : IsDenyBeforeAllow ? "Deny all" : "Allow all";
			}
		}

		public partial class IPFilterRuleRow
		{
			/// <summary>
			/// The rule as the IP filter test names it: its action and the addresses it covers.
			/// </summary>
			public override string ToString()
			{
				string mask = IsNull(table.MaskColumn) || Mask.Trim() == "" ? "all addresses" : Mask;
				return EnumHelper.GetDescription((IPFilterAction)Action) + " " + mask;
			}
		}

		public partial class PlugInRow
		{
			/// <summary>
			/// Whether the plug-in is a JavaScript (JSS) extension: one of the script types, with no
			/// assembly (a .NET extension of the same type names its assembly).
			/// </summary>
			public bool IsJss
			{
				get { return (PlugInTypeID == 0 || PlugInTypeID == 1 || PlugInTypeID == 2 || PlugInTypeID == 3 || PlugInTypeID == 7) && IsAssemblyPathNull(); }
			}
		}

		public partial class NodeRow
		{
			/// <summary>
			/// The site users whose home is this folder (or, with sub-folders, one below it).
			/// </summary>
			public SiteUserRow[] GetRelatedSiteUserRows(bool includeSubFolders)
			{
				List<SiteUserRow> rows = new List<SiteUserRow>();
				foreach (NodeRow node in WithSubFolders(includeSubFolders))
					foreach (SiteUserRow siteUser in ((ConfigDataSet)Table.DataSet).SiteUser)
						if (siteUser.RowState != DataRowState.Deleted && !siteUser.IsNodeIDNull() && siteUser.NodeID == node.NodeID)
							rows.Add(siteUser);
				return rows.ToArray();
			}

			/// <summary>
			/// The sites whose default home is this folder (or, with sub-folders, one below it).
			/// </summary>
			public SiteRow[] GetRelatedSiteRows(bool includeSubFolders)
			{
				List<SiteRow> rows = new List<SiteRow>();
				foreach (NodeRow node in WithSubFolders(includeSubFolders))
					rows.AddRange((SiteRow[])node.GetChildRows(Table.ChildRelations["FK_Node_Site"]));
				return rows.ToArray();
			}

			private List<NodeRow> WithSubFolders(bool includeSubFolders)
			{
				List<NodeRow> nodes = new List<NodeRow> { this };
				for (int i = 0; includeSubFolders && i < nodes.Count; i++)
					nodes.AddRange((NodeRow[])Table.Select("ParentNodeID = '" + nodes[i].NodeID + "'"));
				return nodes;
			}
		}

		public partial class NodeTypeRow
		{
			/// <summary>
			/// The name of the extension that implements folders of this type; null for none.
			/// </summary>
			public string PlugInName
			{
				get { return PlugInRow != null ? PlugInRow.Name : null; }
			}
		}
	}
}
