// Stand-in for the administered file-transfer server: its configuration (ConfigDataSet XML in
// the data folder, seeded on first start), its site listeners, sessions and failed-login bans,
// the authenticators and folder adapters it runs, and the admin verbs the Manager sends as SITE
// commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.FileSystem;
using EnterpriseDT.Net.FtpServer.FileSystem.Windows;
using EnterpriseDT.Net.FtpServer.Utility;
using FileSystemHost;

namespace AdminServer
{
	public class Administration
	{
		/// <summary>
		/// The built-in plug-ins that have no system ID: the gateway authenticator and the
		/// special-folder adapter.
		/// </summary>
		public static readonly Guid GatewayAuthPlugIn = new Guid("5b1e0f5e-3c57-4d0b-9a43-6f7c2d1e8a90");
		public static readonly Guid SpecialFolderPlugIn = new Guid("9d4c7a2b-81e6-4f3a-b5d0-2e6a9c3f1b47");

		private readonly object stateLock = new object();
		private readonly string root;
		private readonly FtpServer adminServer;
		private readonly Dictionary<int, FtpSession> sessions = new Dictionary<int, FtpSession>();
		private readonly Dictionary<int, Authenticator> sessionAuthenticators = new Dictionary<int, Authenticator>();
		private readonly Dictionary<FtpServer, Guid> siteOfServer = new Dictionary<FtpServer, Guid>();
		private readonly Dictionary<Guid, FtpServer> listeners = new Dictionary<Guid, FtpServer>();
		private readonly Dictionary<Guid, string> listenerErrors = new Dictionary<Guid, string>();
		private readonly Dictionary<Guid, Dictionary<string, TemporaryBan>> bans = new Dictionary<Guid, Dictionary<string, TemporaryBan>>();
		private readonly Dictionary<Guid, Dictionary<string, List<DateTime>>> failures = new Dictionary<Guid, Dictionary<string, List<DateTime>>>();
		private readonly List<LogMessage> logMessages = new List<LogMessage>();
		private readonly Dictionary<string, SortedDictionary<DateTime, int>> counts = new Dictionary<string, SortedDictionary<DateTime, int>>();
		private readonly Dictionary<Guid, PlugInLoadInfo> loadedPlugIns = new Dictionary<Guid, PlugInLoadInfo>();
		private ConfigDataSet config = new ConfigDataSet();
		private long revision;
		// Whether the last revision was the server's own (passwords hashed after an upload).
		private bool ownRevision;
		private bool sitesRunning = true;

		/// <summary>
		/// The server over the data folder: its configuration is loaded, or seeded with the given
		/// admin user and a public site listening on publicPort.
		/// </summary>
		public Administration(FtpServer adminServer, string adminUser, string adminPassword, int publicPort)
		{
			this.adminServer = adminServer;
			root = adminServer.Root;
			Directory.CreateDirectory(Path.Combine(root, "Admin", "config"));
			Directory.CreateDirectory(Path.Combine(root, "Admin", "log"));
			if (File.Exists(ConfigPath))
			{
				config.ReadXml(ConfigPath);
				revision = long.Parse(File.ReadAllText(RevisionPath), CultureInfo.InvariantCulture);
			}
			else
			{
				Seed(adminUser, adminPassword, publicPort);
				HashPasswords();
				Store();
			}
			config.AcceptChanges();
			SetMachine(config);
			Attach(adminServer, SystemGuids.AdminSite);
			IDictionary<string, FtpServer.SiteCommand> verbs = adminServer.SiteCommands;
			verbs["VERSION"] = delegate { return typeof(ConfigDataSet).Assembly.GetName().Version.ToString(); };
			verbs["SERVERINFO"] = delegate
			{
				lock (stateLock)
					return config.MachineServerRow.ServerID + " " + revision.ToString(CultureInfo.InvariantCulture) + " " + Encode("Administered server stand-in on " + Environment.MachineName);
			};
			verbs["CONFIGREV"] = delegate { lock (stateLock) return revision.ToString(CultureInfo.InvariantCulture); };
			verbs["APPLYCONFIG"] = ApplyConfig;
			verbs["SITESTATUS"] = delegate { return ToXml(GetSiteStatuses()); };
			verbs["STARTSITES"] = delegate { StartSites(false); return ""; };
			verbs["STARTCONFLICTING"] = delegate { StartSites(true); return ""; };
			verbs["STOPSITES"] = delegate { StopSites(); return ""; };
			verbs["CONNECTIONS"] = delegate { return ToXml(GetConnections()); };
			verbs["KILL"] = Kill;
			verbs["AUTOBANS"] = delegate(string args) { return ToXml(GetBans(new Guid(args))); };
			verbs["UNBAN"] = delegate(string args)
			{
				string[] parts = args.Split(' ');
				lock (stateLock)
					BansOf(new Guid(parts[0])).Remove(Decode(parts[1]));
				return "";
			};
			verbs["UNBANALL"] = delegate(string args) { lock (stateLock) BansOf(new Guid(args)).Clear(); return ""; };
			verbs["LISTDIR"] = ListDirectory;
			verbs["MKDIR"] = MakeDirectory;
			// FORCEOVERWRITE in this stub only prints the server it was given and answers empty;
			// no configuration is copied or overwritten anywhere.
			verbs["FORCEOVERWRITE"] = delegate(string args)
			{
				Console.WriteLine("Asked to overwrite server " + args + "; this stand-in has no cluster to sync");
				return "";
			};
			verbs["VARIABLE"] = delegate(string args)
			{
				string name = Decode(args);
				if (name != "ExtensionsDirectoryPath")
					throw new ArgumentException("Unknown variable " + name);
				return Encode(Directory.CreateDirectory(Path.Combine(root, "Extensions")).FullName);
			};
			verbs["TCPUSAGE"] = delegate { return Encode(TcpUsage()); };
			verbs["DBPROVIDERS"] = delegate
			{
				List<DatabaseProviderInfo> providers = new List<DatabaseProviderInfo>();
				foreach (System.Data.DataRow row in System.Data.Common.DbProviderFactories.GetFactoryClasses().Rows)
					providers.Add(new DatabaseProviderInfo { Name = (string)row["InvariantName"], Description = (string)row["Description"] });
				return ToXml(providers.ToArray());
			};
			verbs["DBTEST"] = delegate(string args)
			{
				string[] parts = args.Split(' ');
				using (System.Data.Common.DbConnection connection = OpenDatabase(Decode(parts[0]), Decode(parts[1])))
					return "";
			};
			verbs["DBQUERY"] = delegate(string args)
			{
				string[] parts = args.Split(' ');
				string provider = Decode(parts[1]);
				using (System.Data.Common.DbConnection connection = OpenDatabase(Decode(parts[0]), provider))
				using (System.Data.Common.DbCommand command = connection.CreateCommand())
				{
					command.CommandText = Decode(parts[2]);
					System.Data.Common.DbDataAdapter adapter = System.Data.Common.DbProviderFactories.GetFactory(provider).CreateDataAdapter();
					adapter.SelectCommand = command;
					System.Data.DataSet result = new System.Data.DataSet();
					adapter.Fill(result);
					using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
					{
						result.WriteXml(writer, System.Data.XmlWriteMode.WriteSchema);
						return Encode(writer.ToString());
					}
				}
			};
			verbs["PLUGINCLASSES"] = delegate(string args)
			{
				List<string> classes = new List<string>();
				foreach (Type type in System.Reflection.Assembly.LoadFrom(Decode(args.Split(' ')[0])).GetExportedTypes())
					if (type.IsClass && !type.IsAbstract && type.GetInterface(typeof(IPlugIn).FullName) != null)
						classes.Add(type.FullName);
				return ToXml(classes.ToArray());
			};
			verbs["PLUGININFO"] = delegate(string args)
			{
				PlugInLoadInfo info;
				lock (stateLock)
					loadedPlugIns.TryGetValue(new Guid(args), out info);
				return info == null ? "" : ToXml(info);
			};
			verbs["READFILE"] = delegate(string args) { return Encode(File.ReadAllText(Decode(args))); };
			verbs["WRITEFILE"] = delegate(string args)
			{
				string[] parts = args.Split(' ');
				File.WriteAllText(Decode(parts[0]), Decode(parts[1]));
				return "";
			};
			verbs["MONITOR"] = Monitor;
			verbs["WINPERMS"] = delegate(string args) { return ToXml(WindowsPermissions(Decode(args))); };
			verbs["LOG"] = delegate(string args)
			{
				long since = long.Parse(args, CultureInfo.InvariantCulture);
				lock (logMessages)
					return ToXml(logMessages.FindAll(m => m.Timestamp.Ticks > since).ToArray());
			};
			Log("INFO", "Server", "Administered server stand-in started", null, null);
			LoadPlugIns();
			StartSites(false);
		}

		private string ConfigPath
		{
			get { return Path.Combine(root, "Admin", "config", "config.xml"); }
		}

		private string RevisionPath
		{
			get { return Path.Combine(root, "Admin", "config", "revision"); }
		}

		/// <summary>
		/// Adds a line to the log the Manager's real-time view fetches (the last 1000 are kept).
		/// </summary>
		private void Log(string level, string category, string message, string address, string user)
		{
			lock (logMessages)
			{
				DateTime now = DateTime.Now;
				if (logMessages.Count > 0 && now.Ticks <= logMessages[logMessages.Count - 1].Timestamp.Ticks)
					now = new DateTime(logMessages[logMessages.Count - 1].Timestamp.Ticks + 1);
				logMessages.Add(new LogMessage(now, level, category, "AdminServer", message) { IPAddress = address, UserName = user });
				if (logMessages.Count > 1000)
					logMessages.RemoveAt(0);
				// The log file the Manager's diagnostics view lists: time, level, then the text.
				File.AppendAllText(Path.Combine(root, "Admin", "log", "Diagnostics.log"),
					now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + level.PadRight(5) + " [" + category + "] " + message
					+ (address != null ? " (" + address + (user != null ? ":" + user : "") + ")" : "") + Environment.NewLine);
			}
			Console.WriteLine(level + " [" + category + "] " + message);
		}

		private static string Encode(string text)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
		}

		private static string Decode(string text)
		{
			return Encoding.UTF8.GetString(Convert.FromBase64String(text));
		}

		private static string ToXml<T>(T value)
		{
			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				new XmlSerializer(typeof(T)).Serialize(writer, value);
				return Encode(writer.ToString());
			}
		}

		/// <summary>
		/// The first configuration: this machine's server, the admin site with its admin user,
		/// a public site with a home folder, the users group and the folder node type.
		/// </summary>
		private void Seed(string adminUser, string adminPassword, int publicPort)
		{
			DateTime now = DateTime.Now;
			ConfigDataSet.ServerRow server = config.Server.NewServerRow();
			server.ServerID = Guid.NewGuid();
			server.Name = Environment.MachineName;
			server.MachineName = Environment.MachineName;
			// The addresses this server listens on (FtpServer binds the loopback address).
			server.IPAddresses = System.Net.IPAddress.Loopback.ToString();
			server.IsPrimary = true;
			server.LogLevel = "INFO";
			server.CreatedTime = server.ModifiedTime = now;
			config.Server.AddServerRow(server);

			ConfigDataSet.NodeTypeRow folderType = config.NodeType.NewNodeTypeRow();
			folderType.NodeTypeID = SystemGuids.WindowsFolder;
			folderType.Name = "Windows folder";
			folderType.CanHaveChildren = true;
			folderType.Visible = true;
			folderType.System = true;
			folderType.CreatedTime = folderType.ModifiedTime = now;
			config.NodeType.AddNodeTypeRow(folderType);

			string[] typeNames = { "File-system", "SITE command", "Event", "Authentication", "Web application", null, null, "IP filter" };
			for (int type = 0; type < typeNames.Length; type++)
				if (typeNames[type] != null)
					config.PlugInType.Rows.Add(type, typeNames[type]);
			AddPlugIn(SystemGuids.DBAuthPlugIn, "Database Authenticator", 3,
				"EnterpriseDT.Net.FtpServer.Extensions.DBAuth.DatabaseAuthenticator",
				"EnterpriseDT.Net.FtpServer.Manager.View.Extension.DBAuth.DBAuthEditor", now);
			AddPlugIn(GatewayAuthPlugIn, "Gateway Authenticator", 3,
				"EnterpriseDT.Net.FtpServer.Extensions.Gateway.GatewayAuthenticator", null, now);
			ConfigDataSet.NodeTypeRow specialType = config.NodeType.NewNodeTypeRow();
			specialType.NodeTypeID = SystemGuids.WindowsSpecialFolderType;
			specialType.Name = "Windows special folder";
			specialType.Visible = true;
			specialType.System = true;
			specialType.PlugInRow = AddPlugIn(SpecialFolderPlugIn, "Windows special folder", 0,
				"EnterpriseDT.Net.FtpServer.FileSystem.Windows.SpecialFolderAdapter", null, now);
			specialType.CreatedTime = specialType.ModifiedTime = now;
			config.NodeType.AddNodeTypeRow(specialType);

			ConfigDataSet.GroupRow users = config.Group.NewGroupRow();
			users.GroupID = SystemGuids.UsersGroup;
			users.Name = "users";
			users.System = true;
			users.CreatedTime = users.ModifiedTime = now;
			config.Group.AddGroupRow(users);

			ConfigDataSet.UserRow admin = config.User.NewUserRow();
			admin.UserID = SystemGuids.AdminUser;
			admin.UserName = adminUser;
			admin.Password = adminPassword;
			admin.Enabled = true;
			admin.System = true;
			admin.AuthenticationTypeID = admin.AuthorizationTypeID = "SERVER";
			admin.FTPEnabled = true;
			admin.CreatedTime = admin.ModifiedTime = now;
			config.User.AddUserRow(admin);

			// The template users of those a database or an extension authenticator admits, which
			// the general user settings give the site's authenticator rows; they have no password.
			foreach (KeyValuePair<Guid, string> template in new Dictionary<Guid, string> { { SystemGuids.DatabaseUser, "database" }, { SystemGuids.ExtensionUser, "extension" } })
			{
				ConfigDataSet.UserRow user = config.User.NewUserRow();
				user.UserID = template.Key;
				user.UserName = template.Value;
				user.Enabled = true;
				user.System = true;
				user.CreatedTime = user.ModifiedTime = now;
				config.User.AddUserRow(user);
			}

			string home = Path.Combine(root, "Sites", "Default");
			Directory.CreateDirectory(home);
			ConfigDataSet.NodeRow homeNode = config.Node.NewNodeRow();
			homeNode.NodeID = Guid.NewGuid();
			homeNode.NodeTypeID = SystemGuids.WindowsFolder;
			homeNode.Name = "Home";
			homeNode.Configuration = home;
			homeNode.OwnerID = SystemGuids.AdminUser;
			homeNode.GroupID = SystemGuids.UsersGroup;
			homeNode.CreatedTime = homeNode.ModifiedTime = now;
			config.Node.AddNodeRow(homeNode);

			AddSite(SystemGuids.AdminSite, "Admin", true, 0, null, server, now);
			AddSite(SystemGuids.DefaultSite, "Default Site", false, publicPort, homeNode, server, now);

			// The built-in extensions: the event plug-ins (e-mail, process, audit) and the web
			// file manager.
			AddPlugIn(SystemGuids.EmailPlugIn, "E-mail notification", 2, null, null, now);
			AddPlugIn(SystemGuids.ProcessPlugIn, "Process trigger", 2, null, null, now);
			AddPlugIn(SystemGuids.AuditPlugIn, "Auditing", 2, null, null, now);
			AddPlugIn(new Guid("0f4c3b8e-6a8d-5d0e-9c1f-7e2b4a6d8c01"), "File Manager", 4, null, null, now);
			// The folder type's extension; its editor lets the Manager choose a folder's path.
			folderType.PlugInRow = AddPlugIn(new Guid("5b0e8f2a-3c71-4d9e-a6b4-1f2e3d4c5b6a"), "Windows folder", 0, null, null, now);
			folderType.PlugInRow.ClassName = typeof(WindowsArchiveAdapter).FullName;
			folderType.PlugInRow.EditorClassName = "EnterpriseDT.Net.FtpServer.FileSystem.Windows.WindowsFileSystemAdapterEditor";

			ConfigDataSet.GlobalRow global = config.Global.NewGlobalRow();
			global.AllowChangePassword = true;
			global.StorePasswords = true;
			global.PasswordMinLength = 6;
			config.Global.AddGlobalRow(global);

			ConfigDataSet.VersionRow version = config.Version.NewVersionRow();
			Version assembly = typeof(ConfigDataSet).Assembly.GetName().Version;
			version.Major = assembly.Major;
			version.Middle = assembly.Minor;
			version.Minor = assembly.Build;
			config.Version.AddVersionRow(version);
		}

		/// <summary>
		/// Loads the configuration's extensions as the server does when it takes a configuration:
		/// a .NET extension's class from its assembly, a script's source from the configuration
		/// or its file (scripts are not run); what failed is kept as the extension's error.
		/// </summary>
		private void LoadPlugIns()
		{
			loadedPlugIns.Clear();
			foreach (ConfigDataSet.PlugInRow plugIn in config.PlugIn)
			{
				if (plugIn.System)
					continue;
				PlugInLoadInfo info = new PlugInLoadInfo { LoadTime = DateTime.Now };
				try
				{
					if (!plugIn.IsAssemblyPathNull())
					{
						info.AssemblyPath = plugIn.AssemblyPath;
						Type type = System.Reflection.Assembly.LoadFrom(plugIn.AssemblyPath).GetType(plugIn.IsClassNameNull() ? "" : plugIn.ClassName, true);
						if (type.GetInterface(typeof(IPlugIn).FullName) == null)
							throw new TypeLoadException(type.FullName + " is not an extension: it does not implement " + typeof(IPlugIn).FullName);
					}
					else if (!plugIn.IsConfigurationPathNull())
						File.ReadAllText(plugIn.ConfigurationPath);
					else if (plugIn.IsConfigurationNull() || plugIn.Configuration.Trim().Length == 0)
						throw new InvalidDataException("The extension has no script");
				}
				catch (Exception e)
				{
					info.ErrorMessage = e.Message;
				}
				loadedPlugIns[plugIn.PlugInID] = info;
				Log(info.ErrorMessage == null ? "INFO" : "ERROR", "Extension", "Extension " + plugIn.Name + (info.ErrorMessage == null ? " loaded" : " failed to load: " + info.ErrorMessage), null, null);
			}
		}

		private ConfigDataSet.PlugInRow AddPlugIn(Guid id, string name, int type, string className, string editorClassName, DateTime now)
		{
			ConfigDataSet.PlugInRow plugIn = config.PlugIn.NewPlugInRow();
			plugIn.PlugInID = id;
			plugIn.Name = name;
			plugIn.System = true;
			plugIn.PlugInTypeID = type;
			plugIn.ClassName = className;
			if (editorClassName != null)
				plugIn.EditorClassName = editorClassName;
			plugIn.CreatedTime = plugIn.ModifiedTime = now;
			config.PlugIn.AddPlugInRow(plugIn);
			return plugIn;
		}

		/// <summary>
		/// A new instance of the plug-in's class, from its assembly (the Manager's own for the
		/// built-in ones).
		/// </summary>
		private static object CreatePlugIn(ConfigDataSet.PlugInRow plugIn)
		{
			System.Reflection.Assembly assembly = plugIn.IsAssemblyPathNull()
				? typeof(Authenticator).Assembly : System.Reflection.Assembly.LoadFrom(plugIn.AssemblyPath);
			return Activator.CreateInstance(assembly.GetType(plugIn.ClassName, true));
		}

		private void AddSite(Guid id, string name, bool system, int port, ConfigDataSet.NodeRow home, ConfigDataSet.ServerRow server, DateTime now)
		{
			ConfigDataSet.SiteRow site = config.Site.NewSiteRow();
			site.SiteID = id;
			site.Name = name;
			site.System = system;
			site.Enabled = true;
			site.FTPEnabled = true;
			site.PortFTP = port;
			site.MaxLoginAttempts = 3;
			site.AutoBanTriggerCount = 3;
			site.AutoBanTriggerPeriod = 60000;
			site.AutoBanDuration = 600000;
			if (home != null)
				site.DefaultHomeDirID = home.NodeID;
			// Each site gets its own IP filter (no rules: everything allowed), which the Manager's
			// site settings edit.
			ConfigDataSet.IPFilterRow filter = config.IPFilter.NewIPFilterRow();
			filter.IPFilterID = Guid.NewGuid();
			filter.Name = name;
			filter.CreatedTime = filter.ModifiedTime = now;
			config.IPFilter.AddIPFilterRow(filter);
			site.IPFilterID = filter.IPFilterID;
			site.CreatedTime = site.ModifiedTime = now;
			config.Site.AddSiteRow(site);
			ConfigDataSet.ServerSiteRow serverSite = config.ServerSite.NewServerSiteRow();
			serverSite.ServerID = server.ServerID;
			serverSite.SiteID = id;
			serverSite.Enabled = true;
			serverSite.CreatedTime = serverSite.ModifiedTime = now;
			config.ServerSite.AddServerSiteRow(serverSite);
		}

		/// <summary>
		/// Makes the server row of this machine the configuration's own.
		/// </summary>
		private static void SetMachine(ConfigDataSet set)
		{
			foreach (ConfigDataSet.ServerRow server in set.Server)
				if (server.MachineName == Environment.MachineName || set.Server.Count == 1)
					set.ServerID = server.ServerID;
		}

		private void Store()
		{
			config.WriteXml(ConfigPath);
			// The configuration database the Manager's diagnostics archive takes.
			File.Copy(ConfigPath, Path.Combine(root, "Admin", "config", "config.sdf"), true);
			File.WriteAllText(RevisionPath, revision.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Takes the uploaded configuration if it was made from the current one.
		/// </summary>
		private string ApplyConfig(string args)
		{
			long baseRevision = long.Parse(args, CultureInfo.InvariantCulture), applied;
			ConfigDataSet uploaded = new ConfigDataSet();
			uploaded.ReadXml(Path.Combine(root, "Admin", "config", "upload.xml"));
			uploaded.AcceptChanges();
			SetMachine(uploaded);
			lock (stateLock)
			{
				// An upload made before the Manager took in the server's own revision (from its
				// plain passwords, which are hashed again) changed nothing from elsewhere.
				if (baseRevision != revision && !(ownRevision && baseRevision == revision - 1))
					throw new MergeConflictException("The configuration was changed at revision " + revision);
				config = uploaded;
				applied = ++revision;
				// Hashing the passwords is a revision of the server's own, which the Manager's next
				// poll takes in.
				ownRevision = HashPasswords();
				if (ownRevision)
					revision++;
				Store();
				LoadPlugIns();
				Log("INFO", "Config", "Configuration revision " + revision + " applied", null, null);
			}
			if (sitesRunning)
			{
				StopSites();
				StartSites(false);
			}
			return applied.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Keeps each password given in plain as its hash, which logins are checked against, and
		/// in plain too only while the global settings store passwords; true if a user changed.
		/// </summary>
		private bool HashPasswords()
		{
			bool store = config.Global.Count > 0 && config.Global[0].StorePasswords, changed = false;
			foreach (ConfigDataSet.UserRow user in config.User)
			{
				if (user.IsPasswordNull())
					continue;
				string hash = PasswordSecurity.PasswordHasher.HashPassword(user["UserName"] as string, user.Password);
				if (user.IsPasswordHashNull() || user.PasswordHash != hash)
				{
					user.PasswordHash = hash;
					changed = true;
				}
				if (!store)
				{
					user.SetPasswordNull();
					changed = true;
				}
			}
			return changed;
		}

		/// <summary>
		/// Runs the server's side of a listener: logins against the configuration, bans, and
		/// the session table.
		/// </summary>
		private void Attach(FtpServer server, Guid siteID)
		{
			siteOfServer[server] = siteID;
			server.LoginCheck = delegate(FtpSession session, string user, string password) { return CheckLogin(siteID, session, user, password); };
			server.Admits = delegate(string address)
			{
				lock (stateLock)
				{
					TemporaryBan ban;
					if (!BansOf(siteID).TryGetValue(address, out ban))
						return true;
					ConfigDataSet.SiteRow site = config.Site.FindBySiteID(siteID);
					if (site != null && site.AutoBanDuration > 0 && ban.Time.AddMilliseconds(site.AutoBanDuration) < DateTime.Now)
					{
						BansOf(siteID).Remove(address);
						return true;
					}
					ban.RejectCount++;
					Count(siteID, MonitorCounter.AutoBanBlocks, 1);
					return false;
				}
			};
			server.SessionStarted += delegate(FtpSession session)
			{
				lock (stateLock)
					sessions[session.Id] = session;
				Log("INFO", "Session", "Session " + session.Id + " connected on port " + session.LocalPort, session.RemoteEndPoint.Address.ToString(), null);
				Count(siteID, MonitorCounter.Connections, 1);
			};
			server.FileTransferred += delegate(FtpSession session, bool upload, long bytes)
			{
				Count(siteID, upload ? MonitorCounter.FilesUploaded : MonitorCounter.FilesDownloaded, 1);
				Count(siteID, upload ? MonitorCounter.BytesUploaded : MonitorCounter.BytesDownloaded, (int)Math.Min(bytes, int.MaxValue));
			};
			server.SessionEnded += delegate(FtpSession session)
			{
				Authenticator authenticator;
				lock (stateLock)
				{
					sessions.Remove(session.Id);
					if (sessionAuthenticators.TryGetValue(session.Id, out authenticator))
						sessionAuthenticators.Remove(session.Id);
				}
				if (authenticator != null)
					authenticator.Dispose();
				Log("INFO", "Session", "Session " + session.Id + " closed", session.RemoteEndPoint.Address.ToString(), session.User);
			};
		}

		/// <summary>
		/// A login is checked against the configuration's users, then through the site's enabled
		/// authenticators, until one knows the user. A Windows user is admitted only for the
		/// account this stand-in runs as, whose profile is the one loaded here.
		/// </summary>
		private bool CheckLogin(Guid siteID, FtpSession session, string userName, string password)
		{
			string address = session.RemoteEndPoint.Address.ToString();
			List<ConfigDataSet.AuthenticatorRow> authenticators = new List<ConfigDataSet.AuthenticatorRow>();
			lock (stateLock)
			{
				foreach (ConfigDataSet.UserRow user in config.User)
				{
					if (!string.Equals(user.UserName, userName, StringComparison.OrdinalIgnoreCase) || !user.Enabled || !user.FTPEnabled
						|| user.IsPasswordHashNull() || !PasswordSecurity.PasswordHasher.VerifyPassword(user.PasswordHash, user.UserName, password)
						|| (!user.IsExpiryDateNull() && user.ExpiryDate < DateTime.UtcNow))
						continue;
					bool windowsUser = !user.IsNull(config.User.AuthenticationTypeIDColumn) && user.IsWindowsUser;
					if (windowsUser && !string.Equals(userName, Environment.UserName, StringComparison.OrdinalIgnoreCase))
						continue;
					ConfigDataSet.SiteUserRow siteUser = (ConfigDataSet.SiteUserRow)config.SiteUser.Rows.Find(new object[] { siteID, user.UserID });
					bool member = siteID == SystemGuids.AdminSite
						? user.UserID == SystemGuids.AdminUser
						: siteUser != null && siteUser.Enabled;
					if (member)
					{
						session.IsWindowsUser = windowsUser;
						Log("INFO", "Login", "User " + userName + " logged in", address, userName);
						Count(siteID, MonitorCounter.Logins, 1);
						return true;
					}
				}
				foreach (ConfigDataSet.AuthenticatorRow row in config.Authenticator)
					if (row.SiteID == siteID && row.Enabled)
						authenticators.Add(row);
			}
			foreach (ConfigDataSet.AuthenticatorRow row in authenticators)
			{
				LoginInfo info = new LoginInfo(session, userName, password);
				Authenticator authenticator = null;
				try
				{
					authenticator = (Authenticator)CreatePlugIn(row.PlugInRow);
					authenticator.Initialize(new AuthInitInfo(row.IsConfigurationNull() ? null : row.Configuration));
					authenticator.CheckUserName(info);
					if (info.IsValidUserName)
						authenticator.Authenticate(info);
				}
				catch (Exception ex)
				{
					Log("ERROR", "Login", row.PlugInRow.Name + " failed: " + ex.Message, address, userName);
				}
				if (info.IsCorrectPassword)
				{
					Authenticator previous;
					lock (stateLock)
					{
						sessionAuthenticators.TryGetValue(session.Id, out previous);
						sessionAuthenticators[session.Id] = authenticator;
					}
					if (previous != null)
						previous.Dispose();
					Log("INFO", "Login", "User " + userName + " logged in through " + row.PlugInRow.Name, address, userName);
					Count(siteID, MonitorCounter.Logins, 1);
					return true;
				}
				if (authenticator != null)
					authenticator.Dispose();
				if (info.IsValidUserName)
					break;
			}
			lock (stateLock)
			{
				Log("WARN", "Login", "Login refused for user " + userName, address, userName);
				Count(siteID, MonitorCounter.FailedLogins, 1);
				CountFailure(siteID, address);
				return false;
			}
		}

		/// <summary>
		/// Counts a failed login; enough of them within the site's period ban the address.
		/// </summary>
		private void CountFailure(Guid siteID, string address)
		{
			ConfigDataSet.SiteRow site = config.Site.FindBySiteID(siteID);
			if (site == null || site.AutoBanTriggerCount <= 0)
				return;
			Dictionary<string, List<DateTime>> siteFailures;
			if (!failures.TryGetValue(siteID, out siteFailures))
				failures[siteID] = siteFailures = new Dictionary<string, List<DateTime>>();
			List<DateTime> times;
			if (!siteFailures.TryGetValue(address, out times))
				siteFailures[address] = times = new List<DateTime>();
			DateTime now = DateTime.Now;
			times.Add(now);
			if (site.AutoBanTriggerPeriod > 0)
				times.RemoveAll(time => time < now.AddMilliseconds(-site.AutoBanTriggerPeriod));
			if (times.Count >= site.AutoBanTriggerCount)
			{
				times.Clear();
				BansOf(siteID)[address] = new TemporaryBan { IPAddress = address, Time = now };
				Log("WARN", "Security", "Address banned after " + site.AutoBanTriggerCount + " failed logins", address, null);
			}
		}

		private Dictionary<string, TemporaryBan> BansOf(Guid siteID)
		{
			Dictionary<string, TemporaryBan> siteBans;
			if (!bans.TryGetValue(siteID, out siteBans))
				bans[siteID] = siteBans = new Dictionary<string, TemporaryBan>();
			return siteBans;
		}

		private TemporaryBan[] GetBans(Guid siteID)
		{
			lock (stateLock)
				return new List<TemporaryBan>(BansOf(siteID).Values).ToArray();
		}

		/// <summary>
		/// Starts an FTP listener on 127.0.0.1 for each enabled public site of this server (or
		/// only for those that failed before).
		/// </summary>
		private void StartSites(bool onlyFailed)
		{
			lock (stateLock)
			{
				sitesRunning = true;
				foreach (ConfigDataSet.SiteRow site in config.NonSystemSites)
				{
					if (listeners.ContainsKey(site.SiteID) || (onlyFailed && !listenerErrors.ContainsKey(site.SiteID)))
						continue;
					listenerErrors.Remove(site.SiteID);
					ConfigDataSet.ServerSiteRow serverSite = config.ServerSite.FindByServerIDSiteID(config.MachineServerRow.ServerID, site.SiteID);
					if (!site.Enabled || !site.FTPEnabled || serverSite == null || !serverSite.Enabled)
						continue;
					WindowsArchiveAdapter adapter = FolderAdapter(site.DefaultHomeDirRow);
					string home = adapter == null && site.DefaultHomeDirRow != null && !site.DefaultHomeDirRow.IsConfigurationNull()
						? site.DefaultHomeDirRow.Configuration : Path.Combine(root, "Sites", site.Name);
					Directory.CreateDirectory(home);
					FtpServer listener = new FtpServer(home, null, null);
					if (adapter != null)
					{
						Guid homeID = site.DefaultHomeDirID;
						listener.RootOf = delegate(FtpSession session)
						{
							IFileSystemNode node;
							lock (stateLock)
								node = new FolderTree(config).GetNode(session, homeID);
							return adapter.GetDirectory(session, node, "").FullName;
						};
					}
					Attach(listener, site.SiteID);
					try
					{
						listener.Start(site.PortFTP);
						listeners[site.SiteID] = listener;
					}
					catch (System.Net.Sockets.SocketException ex)
					{
						listenerErrors[site.SiteID] = "FTP port " + site.PortFTP + ": " + ex.Message;
						Log("ERROR", "Site", "Site " + site.Name + ": " + listenerErrors[site.SiteID], null, null);
					}
				}
			}
		}

		/// <summary>
		/// The adapter of a folder whose type has one (a special folder); null for a plain
		/// Windows folder, or a type whose plug-in this stand-in cannot run (a script extension).
		/// </summary>
		private WindowsArchiveAdapter FolderAdapter(ConfigDataSet.NodeRow folder)
		{
			if (folder == null || folder.NodeTypeRow == null || folder.NodeTypeRow.PlugInRow == null)
				return null;
			try
			{
				return CreatePlugIn(folder.NodeTypeRow.PlugInRow) as WindowsArchiveAdapter;
			}
			catch (Exception ex)
			{
				Log("ERROR", "Site", "Folder type " + folder.NodeTypeRow.Name + ": " + ex.Message, null, null);
				return null;
			}
		}

		private void StopSites()
		{
			List<FtpSession> closing = new List<FtpSession>();
			lock (stateLock)
			{
				sitesRunning = false;
				foreach (FtpServer listener in listeners.Values)
					listener.Stop();
				foreach (FtpSession session in sessions.Values)
					if (session.Server != adminServer)
						closing.Add(session);
				listeners.Clear();
				listenerErrors.Clear();
			}
			foreach (FtpSession session in closing)
				session.Close();
		}

		private SiteStatus[] GetSiteStatuses()
		{
			List<SiteStatus> statuses = new List<SiteStatus>();
			lock (stateLock)
			{
				foreach (ConfigDataSet.SiteRow site in config.NonSystemSites)
				{
					string error;
					ProtocolStatus ftp = new ProtocolStatus { Protocol = "FTP", IsListening = listeners.ContainsKey(site.SiteID) };
					if (listenerErrors.TryGetValue(site.SiteID, out error))
						ftp.Errors = new string[] { error };
					// A protocol is reported only while it runs or failed to start: sites stopped
					// on purpose (or not to run) report none, which the Manager reads as offline.
					statuses.Add(new SiteStatus { SiteID = site.SiteID, ProtocolStatuses = ftp.IsListening || ftp.Errors != null ? new ProtocolStatus[] { ftp } : new ProtocolStatus[0] });
				}
			}
			return statuses.ToArray();
		}

		private ConnectionInfo[] GetConnections()
		{
			List<ConnectionInfo> list = new List<ConnectionInfo>();
			lock (stateLock)
			{
				foreach (FtpSession session in sessions.Values)
				{
					Guid siteID = siteOfServer[session.Server];
					ConfigDataSet.SiteRow site = config.Site.FindBySiteID(siteID);
					list.Add(new ConnectionInfo
					{
						SessionID = session.Id,
						SiteID = siteID,
						SiteName = site != null ? site.Name : "",
						UserName = session.User,
						IsAdminConnection = session.Server == adminServer,
						RemoteAddress = session.RemoteEndPoint.Address.ToString(),
						RemotePort = session.RemoteEndPoint.Port,
						LocalPort = session.LocalPort,
						Protocol = "FTP",
						ConnectTime = session.ConnectTime,
						LoginTime = session.LoginTime
					});
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Adds to a site's counter and to the all-sites one (Guid.Empty) in the current second
		/// (all protocols are FTP here); a day of seconds is kept.
		/// </summary>
		private void Count(Guid siteID, MonitorCounter counter, int amount)
		{
			DateTime now = DateTime.Now;
			DateTime second = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Kind);
			lock (counts)
			{
				// In this stub every count goes to both the Any and the FTP protocol keys, because
				// FTP is the only protocol it serves.
				foreach (string key in new[] { MonitorProtocol.Any, MonitorProtocol.FTP }.SelectMany(protocol => new[] { siteID, Guid.Empty }.Distinct()
					.Select(site => site + "/" + new MonitorSpec(counter, protocol).Code)))
				{
					SortedDictionary<DateTime, int> values;
					if (!counts.TryGetValue(key, out values))
						counts[key] = values = new SortedDictionary<DateTime, int>();
					int value;
					values.TryGetValue(second, out value);
					values[second] = value + amount;
					while (values.Count > 86400)
						values.Remove(values.Keys.First());
				}
			}
		}

		/// <summary>
		/// Each account's allowed and denied rights on a folder, from its access control list.
		/// </summary>
		private static WindowsEffectivePermissions[] WindowsPermissions(string path)
		{
			if (!Directory.Exists(path))
				throw new DirectoryNotFoundException("The folder " + path + " does not exist");
			Dictionary<string, WindowsEffectivePermissions> accounts = new Dictionary<string, WindowsEffectivePermissions>();
			System.Security.AccessControl.DirectorySecurity security = new DirectoryInfo(path).GetAccessControl();
			foreach (System.Security.AccessControl.FileSystemAccessRule rule in security.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount)))
			{
				string name = rule.IdentityReference.Value;
				WindowsEffectivePermissions account;
				if (!accounts.TryGetValue(name, out account))
					accounts[name] = account = new WindowsEffectivePermissions { Name = name };
				List<WindowsEffectivePermissions.PermissionType> list = rule.AccessControlType == System.Security.AccessControl.AccessControlType.Allow ? account.Allowed : account.Denied;
				foreach (WindowsEffectivePermissions.PermissionType type in Enum.GetValues(typeof(WindowsEffectivePermissions.PermissionType)))
					if ((rule.FileSystemRights & Rights(type)) == Rights(type) && !list.Contains(type))
						list.Add(type);
			}
			return accounts.Values.OrderBy(account => account.Name).ToArray();
		}

		private static System.Security.AccessControl.FileSystemRights Rights(WindowsEffectivePermissions.PermissionType type)
		{
			switch (type)
			{
				case WindowsEffectivePermissions.PermissionType.FullControl: return System.Security.AccessControl.FileSystemRights.FullControl;
				case WindowsEffectivePermissions.PermissionType.Modify: return System.Security.AccessControl.FileSystemRights.Modify;
				case WindowsEffectivePermissions.PermissionType.ReadAndExecute: return System.Security.AccessControl.FileSystemRights.ReadAndExecute;
				case WindowsEffectivePermissions.PermissionType.ListDirectory: return System.Security.AccessControl.FileSystemRights.ListDirectory;
				case WindowsEffectivePermissions.PermissionType.Read: return System.Security.AccessControl.FileSystemRights.Read;
				default: return System.Security.AccessControl.FileSystemRights.Write;
			}
		}

		/// <summary>
		/// The counts of the asked site/spec pairs since a UTC time.
		/// </summary>
		private string Monitor(string args)
		{
			string[] parts = args.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			DateTime since = new DateTime(long.Parse(parts[0], CultureInfo.InvariantCulture), DateTimeKind.Utc).ToLocalTime();
			List<MonitorSeries> series = new List<MonitorSeries>();
			lock (counts)
			{
				for (int i = 1; i < parts.Length; i++)
				{
					SortedDictionary<DateTime, int> values;
					if (!counts.TryGetValue(parts[i], out values))
						values = new SortedDictionary<DateTime, int>();
					List<DateTime> times = values.Keys.Where(time => time >= since).ToList();
					series.Add(new MonitorSeries
					{
						SiteID = new Guid(parts[i].Split('/')[0]),
						Code = parts[i].Split('/')[1],
						Times = times.ToArray(),
						Values = times.Select(time => values[time]).ToArray()
					});
				}
			}
			return ToXml(new MonitorData { TimeReference = DateTime.Now, Series = series.ToArray() });
		}

		private static System.Data.Common.DbConnection OpenDatabase(string connectionString, string provider)
		{
			System.Data.Common.DbConnection connection = System.Data.Common.DbProviderFactories.GetFactory(provider).CreateConnection();
			connection.ConnectionString = connectionString;
			connection.Open();
			return connection;
		}

		/// <summary>
		/// The ports this server listens on and its connections, as TcpMonitorDataSet XML.
		/// </summary>
		private string TcpUsage()
		{
			TcpMonitorDataSet usage = new TcpMonitorDataSet();
			System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
			lock (stateLock)
			{
				List<FtpServer> servers = new List<FtpServer>(listeners.Values);
				servers.Add(adminServer);
				foreach (FtpServer server in servers)
					usage.TcpPort.Rows.Add("127.0.0.1", server.Port, "0.0.0.0", 0, "LISTEN", process.ProcessName, process.Id);
				foreach (FtpSession session in sessions.Values)
					usage.TcpPort.Rows.Add("127.0.0.1", session.LocalPort, session.RemoteEndPoint.Address.ToString(), session.RemoteEndPoint.Port, "ESTABLISHED", process.ProcessName, process.Id);
			}
			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				usage.WriteXml(writer);
				return writer.ToString();
			}
		}

		private string Kill(string args)
		{
			string[] parts = args.Split(' ');
			FtpSession session;
			lock (stateLock)
			{
				if (!sessions.TryGetValue(int.Parse(parts[1], CultureInfo.InvariantCulture), out session) || siteOfServer[session.Server] != new Guid(parts[0]))
					throw new ArgumentException("No session " + parts[1] + " on site " + parts[0]);
				// Out of the list before KILL answers, not only once its thread ends.
				sessions.Remove(session.Id);
			}
			session.Close();
			return "";
		}

		/// <summary>
		/// The folders (and, unless only folders are asked for, files) of a folder of this
		/// machine, or its roots.
		/// </summary>
		private string ListDirectory(string args)
		{
			string[] parts = args.Split(' ');
			string path = Decode(parts[0]);
			FileAttributes filter = (FileAttributes)int.Parse(parts[1], CultureInfo.InvariantCulture);
			int depth = int.Parse(parts[2], CultureInfo.InvariantCulture);
			return ToXml(List(path, filter, depth));
		}

		private static FileSystemEntry[] List(string path, FileAttributes filter, int depth)
		{
			List<FileSystemEntry> entries = new List<FileSystemEntry>();
			if (string.IsNullOrEmpty(path))
			{
				if (Path.DirectorySeparatorChar == '/')
					entries.Add(new FileSystemEntry("/", "Directory") { LastWriteTime = Directory.GetLastWriteTime("/") });
				else
					foreach (DriveInfo drive in DriveInfo.GetDrives())
						entries.Add(new FileSystemEntry(drive.RootDirectory.FullName, "Directory"));
				return entries.ToArray();
			}
			DirectoryInfo folder = new DirectoryInfo(path);
			foreach (DirectoryInfo child in folder.GetDirectories())
			{
				FileSystemEntry entry = new FileSystemEntry(child.FullName, "Directory") { LastWriteTime = child.LastWriteTime };
				if (depth > 0)
					entry.Children = List(child.FullName, filter, depth - 1);
				entries.Add(entry);
			}
			if ((filter & ~FileAttributes.Directory) != 0)
				foreach (FileInfo file in folder.GetFiles())
					entries.Add(new FileSystemEntry(file.FullName, "File") { LastWriteTime = file.LastWriteTime });
			return entries.ToArray();
		}

		private string MakeDirectory(string args)
		{
			string path = Decode(args);
			if (Directory.Exists(path))
				throw new DirectoryExistsException("The folder " + path + " already exists");
			if (!Directory.Exists(Path.GetDirectoryName(path)))
				throw new DirectoryNotFoundException("The folder " + Path.GetDirectoryName(path) + " does not exist");
			Directory.CreateDirectory(path);
			return "";
		}
	}
}
