using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Properties;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Util.Debug;
using RemoteErrors;

namespace EnterpriseDT.Net.FtpServer.Manager
{
	/// <summary>
	/// The Manager's link to the administered server: its admin connection, the working copy
	/// of the server's configuration that every view edits, and the server's admin commands,
	/// sent as SITE commands over the admin connection.
	/// </summary>
	/// <remarks>
	/// Arguments go as invariant text, free strings as base64 of their UTF-8; a reply carries
	/// its value as text, structured values as base64 of their XML. The configuration travels
	/// as DataSet XML under /Admin/config.
	/// </remarks>
	internal class ServerLinkSession : IRemoteAccess, IDisposable
	{
		internal const string ConfigFile = "/Admin/config/config.xml";
		internal const string UploadFile = "/Admin/config/upload.xml";

		private static Logger log = Logger.GetLogger("ServerLinkSession");

		private readonly SecureFTPConnection connection;
		private readonly ConfigDataSet config = new ConfigDataSet();
		private readonly object linkLock = new object();
		private readonly LogChannel logChannel;
		private readonly SourceCodeManager sourceCodeManager;
		private readonly ISession session = new AdminSession();
		private readonly Queue<string> clusterStatus = new Queue<string>();
		private bool configLoaded;
		private bool connecting;
		private bool updating;
		private bool testMode;
		private long revision;
		private string serverMessage;

		private event ConfigSaveErrorEventHandler ConfigSaveError;
		private event EventHandler ConnectionStatusChanged;
		private event EventHandler SitesReloaded;

		/// <summary>
		/// Raised after a save to the server succeeds.
		/// </summary>
		public event EventHandler ConfigChanged;

		/// <summary>
		/// Raised when the link to the server stops.
		/// </summary>
		public event EventHandler Stopped;

		/// <summary>
		/// Raised after each poll of the server.
		/// </summary>
		public event EventHandler TestingConnectionPulse;

		/// <summary>
		/// A link over the admin connection kept in the settings, or a new one.
		/// </summary>
		public ServerLinkSession(ILogTag logTag)
			: this(Settings.Default.ConnectionSettings ?? new SecureFTPConnection())
		{
			connection.LogTag = logTag;
		}

		/// <summary>
		/// A link over the given connection; nothing is sent until it is used.
		/// </summary>
		public ServerLinkSession(SecureFTPConnection connection)
		{
			this.connection = connection;
			logChannel = new LogChannel(delegate(long sinceTicks)
			{
				return FromXml<LogMessage[]>(Call("LOG", sinceTicks.ToString(CultureInfo.InvariantCulture)));
			});
			sourceCodeManager = new SourceCodeManager(
				delegate(string path) { return Decode(Call("READFILE", Encode(path))); },
				delegate(string path, string text) { Call("WRITEFILE", Encode(path), Encode(text)); });
		}

		/// <summary>
		/// The extensions' source files open in the Manager.
		/// </summary>
		public SourceCodeManager SourceCodeManager
		{
			get { return sourceCodeManager; }
		}

		/// <summary>
		/// The server's log as it is written.
		/// </summary>
		public LogChannel LogChannel
		{
			get { return logChannel; }
		}

		public SecureFTPConnection Connection
		{
			get { return connection; }
		}

		/// <summary>
		/// The working copy of the server's configuration.
		/// </summary>
		public ConfigDataSet GetConfig()
		{
			return config;
		}

		/// <summary>
		/// The Manager's administrator, as the file system's calls name who works on it.
		/// </summary>
		public ISession Session
		{
			get { return session; }
		}

		/// <summary>
		/// The password rules of the working configuration.
		/// </summary>
		public PasswordPolicy InterfaceObject
		{
			get { return new PasswordPolicy(config); }
		}

		/// <summary>
		/// Resolves the host names of the working configuration's IP filter rules.
		/// </summary>
		public IIPFilterRuleManager IPFilterNameResolver
		{
			get { return new HostNameRuleResolver(config); }
		}

		/// <summary>
		/// Makes the macro sets of the site templates.
		/// </summary>
		public MacroManager GetManager()
		{
			return new MacroManager();
		}

		/// <summary>
		/// Whether the certificate manager can be offered beside the client-certificate setting.
		/// </summary>
		public bool IsInterfaceServersForThisSiteAsStringEnabled()
		{
			return true;
		}

		/// <summary>
		/// The folders of the working configuration.
		/// </summary>
		public FileSystemHost.FolderTree GetFileSystem()
		{
			return new FileSystemHost.FolderTree(config);
		}

		public bool IsConnected()
		{
			return connection.IsConnected && configLoaded;
		}

		public bool IsConfigInitialized()
		{
			return configLoaded;
		}

		public bool IsConnecting()
		{
			return connecting;
		}

		public bool IsUpdatingProxy()
		{
			return updating;
		}

		public void SetTestMode(bool testMode)
		{
			this.testMode = testMode;
			log.Info("Test mode " + (testMode ? "on" : "off"));
		}

		public void AddConfigSaveErrorEventHandler(ConfigSaveErrorEventHandler handler)
		{
			ConfigSaveError += handler;
		}

		public void AddConnectionStatusChangedHandler(EventHandler handler)
		{
			ConnectionStatusChanged += handler;
		}

		public void AddSitesReloadedHandler(EventHandler handler)
		{
			SitesReloaded += handler;
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Sends an admin command; a refusal comes back as a RemoteCallException carrying the
		/// server's error code.
		/// </summary>
		private string Call(string verb, params string[] args)
		{
			try
			{
				lock (linkLock)
					return connection.InvokeAdminCommand(verb, args);
			}
			catch (FTPException ex)
			{
				string text = ex.Message ?? "";
				int space = text.IndexOf(' ');
				string code = space < 0 ? text : text.Substring(0, space);
				string message = space < 0 ? text : text.Substring(space + 1);
				if (code == "DirectoryExistsException")
					throw new DirectoryExistsException(message);
				if (code == "DirectoryNotFoundException")
					throw new DirectoryNotFoundException(message);
				if (code == "FileNotFoundException")
					throw new FileNotFoundException(message);
				throw new RemoteCallException(code, message);
			}
		}

		internal static string Encode(string text)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
		}

		internal static string Decode(string text)
		{
			return Encoding.UTF8.GetString(Convert.FromBase64String(text ?? ""));
		}

		internal static T FromXml<T>(string payload)
		{
			using (StringReader reader = new StringReader(Decode(payload)))
				return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
		}

		public string GetVersionNumber()
		{
			return Call("VERSION");
		}

		/// <summary>
		/// Loads the server's configuration into the working copy, dropping local changes.
		/// </summary>
		public void DownloadConfiguration()
		{
			string[] info = Call("SERVERINFO").Split(' ');
			Guid serverID = new Guid(info[0]);
			long newRevision = long.Parse(info[1], CultureInfo.InvariantCulture);
			serverMessage = Decode(info[2]);
			byte[] xml;
			lock (linkLock)
				xml = connection.DownloadByteArray(ConfigFile);
			config.EnforceConstraints = false;
			config.Clear();
			using (MemoryStream stream = new MemoryStream(xml))
				config.ReadXml(stream);
			config.EnforceConstraints = true;
			config.ServerID = serverID;
			config.AcceptChanges();
			revision = newRevision;
			configLoaded = true;
			Raise(SitesReloaded);
			Raise(ConnectionStatusChanged);
		}

		public ServerInfo GetServerInfo()
		{
			return new ServerInfo(config.MachineServerRow, serverMessage);
		}

		/// <summary>
		/// Sends the changed working copy to the server, which takes it only if its
		/// configuration is still the one downloaded.
		/// </summary>
		public void SaveConfig()
		{
			if (!config.HasChanges())
				return;
			try
			{
				using (MemoryStream stream = new MemoryStream())
				{
					config.WriteXml(stream);
					lock (linkLock)
						connection.UploadByteArray(stream.ToArray(), UploadFile);
				}
				revision = long.Parse(Call("APPLYCONFIG", revision.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
			}
			catch (RemoteCallException ex)
			{
				if (ex.Code == "MergeConflictException")
					throw new ConfigSaveException("The server's configuration was changed elsewhere", false, new MergeConflictException(ex.Message));
				throw new ConfigSaveException("The server refused the configuration", false, ex);
			}
			catch (Exception ex) when (ex is FTPException || ex is IOException)
			{
				throw new ConfigSaveException("Could not send the configuration to the server", false, ex);
			}
			// The views bound to the accepted rows redraw, so that runs on the GUI thread (the
			// main window saves on a worker thread).
			Runner accept = delegate
			{
				// Taking in what the server accepted is the link's own update, not an edit the
				// main window checks (a secondary made primary commits its server rows here).
				updating = true;
				try
				{
					config.AcceptChanges();
				}
				finally
				{
					updating = false;
				}
				Raise(ConfigChanged);
			};
			if (AsyncRunner.IsGuiThread)
				accept();
			else
				AsyncRunner.GuiControl.Invoke(accept);
		}

		/// <summary>
		/// On a worker thread: saves local changes first if asked, then takes in what changed on
		/// the server, keeping local changes, and reports whether anything was merged.
		/// </summary>
		public void RefreshCommitAsync(bool commit, UpdateCompleteCallback callback)
		{
			ThreadPool.QueueUserWorkItem(delegate
			{
				bool merged = false;
				Exception error = null;
				try
				{
					if (commit)
					{
						try
						{
							SaveConfig();
						}
						catch (ConfigSaveException ex)
						{
							if (ConfigSaveError != null)
								ConfigSaveError(this, new ConfigSaveErrorEventArgs(ex.IsFatal, ex.InnerException ?? ex));
							throw;
						}
					}
					merged = MergeServerChanges();
				}
				catch (Exception ex)
				{
					error = ex;
				}
				// Its handler (the server list) refreshes its grid: on the GUI thread.
				AsyncRunner.RunGUI(delegate { Raise(TestingConnectionPulse); });
				if (callback != null)
					callback(merged, error);
			});
		}

		public void RequestPoll(PollRequest request)
		{
			RefreshCommitAsync(false, null);
		}

		private bool MergeServerChanges()
		{
			long serverRevision = long.Parse(Call("CONFIGREV"), CultureInfo.InvariantCulture);
			if (serverRevision == revision)
				return false;
			ConfigDataSet fresh = new ConfigDataSet();
			byte[] xml;
			lock (linkLock)
				xml = connection.DownloadByteArray(ConfigFile);
			using (MemoryStream stream = new MemoryStream(xml))
				fresh.ReadXml(stream);
			fresh.AcceptChanges();
			updating = true;
			try
			{
				// A merge that keeps local changes keeps every row's own values (the server's go
				// to the original version), so it is made only when there are some, and the rows
				// not changed here take the server's.
				List<DataRow> unchanged = new List<DataRow>();
				foreach (DataTable table in config.Tables)
					foreach (DataRow row in table.Rows)
						if (row.RowState == DataRowState.Unchanged)
							unchanged.Add(row);
				config.Merge(fresh, config.HasChanges());
				foreach (DataRow row in unchanged)
					row.RejectChanges();
			}
			finally
			{
				updating = false;
			}
			revision = serverRevision;
			Raise(SitesReloaded);
			return true;
		}

		/// <summary>
		/// Closes and opens the admin connection again, then reloads the configuration if asked.
		/// </summary>
		public void ResetServerConnection(bool reload)
		{
			connecting = true;
			try
			{
				if (connection.IsConnected)
					connection.Close();
				connection.Connect();
			}
			finally
			{
				connecting = false;
				Raise(ConnectionStatusChanged);
			}
			if (reload)
				DownloadConfiguration();
		}

		public SiteStatus[] GetSiteStatuses()
		{
			return FromXml<SiteStatus[]>(Call("SITESTATUS"));
		}

		public void StartSites()
		{
			Call("STARTSITES");
		}

		public void StopSites()
		{
			Call("STOPSITES");
		}

		public void StartConflictingProtocols()
		{
			Call("STARTCONFLICTING");
		}

		/// <summary>
		/// Whether the server's sites are listening.
		/// </summary>
		public bool IsServerRunning
		{
			get
			{
				foreach (SiteStatus site in GetSiteStatuses())
					foreach (ProtocolStatus protocol in site.ProtocolStatuses)
						if (protocol.IsListening)
							return true;
				return false;
			}
		}

		/// <summary>
		/// True while the admin connection is down.
		/// </summary>
		public bool OfflineState
		{
			get { return !connection.IsConnected; }
		}

		/// <summary>
		/// Makes this machine's server the primary one of the cluster, and saves.
		/// </summary>
		public void PromoteToPrimary()
		{
			// The machine's row is primary in its proposed version while the others change:
			// the main window refuses changes made on a secondary.
			ConfigDataSet.ServerRow machine = config.MachineServerRow;
			machine.BeginEdit();
			machine.IsPrimary = true;
			foreach (ConfigDataSet.ServerRow server in config.Server)
				if (server != machine)
					server.IsPrimary = false;
			machine.EndEdit();
			SaveConfig();
		}

		public void ForceOverwrite(Guid serverID)
		{
			Call("FORCEOVERWRITE", serverID.ToString());
		}

		/// <summary>
		/// Adds the server reached by the connection to the cluster of the working
		/// configuration; ClusterNodeBuildNext then reports the steps.
		/// </summary>
		public void AddServer(SecureFTPConnection server)
		{
			if (!server.IsConnected)
				server.Connect();
			try
			{
				clusterStatus.Enqueue("Connected to " + server.ServerAddress);
				Guid serverID = new Guid(server.InvokeAdminCommand("SERVERINFO").Split(' ')[0]);
				if (config.Server.Rows.Find(serverID) != null)
					throw new ConfigException("The server at " + server.ServerAddress + " is already in the cluster");
				ConfigDataSet.ServerRow row = config.Server.NewServerRow();
				row.ServerID = serverID;
				row.Name = row.MachineName = server.ServerAddress;
				row.IsPrimary = false;
				row.LogLevel = config.MachineServerRow.LogLevel;
				row.ConnectionInfo = PasswordCipher.PasswordCipher.Encrypt(server.GetXml());
				// Its addresses are those its own configuration gives it, as the cluster's sync brings them.
				ConfigDataSet remote = new ConfigDataSet();
				using (MemoryStream stream = new MemoryStream(server.DownloadByteArray(ConfigFile)))
					remote.ReadXml(stream);
				ConfigDataSet.ServerRow own = (ConfigDataSet.ServerRow)remote.Server.Rows.Find(serverID);
				if (own != null && !own.IsIPAddressesNull())
					row.IPAddresses = own.IPAddresses;
				row.CreatedTime = row.ModifiedTime = DateTime.Now;
				config.Server.AddServerRow(row);
				foreach (ConfigDataSet.SiteRow site in config.Site)
					config.ServerSite.AddServerSiteRow(row, site, row.CreatedTime, row.ModifiedTime, null, null, null, null, true);
				clusterStatus.Enqueue("Added " + server.ServerAddress + "; its sites follow this server's once changes are applied");
			}
			finally
			{
				server.Close();
			}
		}

		/// <summary>
		/// The next step of adding a server; null when there is none.
		/// </summary>
		public string ClusterNodeBuildNext()
		{
			return clusterStatus.Count > 0 ? clusterStatus.Dequeue() : null;
		}

		/// <summary>
		/// What the folder's access control list on the server's machine gives each account.
		/// </summary>
		public WindowsEffectivePermissions[] GetWindowsPermissions(string path)
		{
			return FromXml<WindowsEffectivePermissions[]>(Call("WINPERMS", Encode(path)));
		}

		/// <summary>
		/// Cluster pulses are not collected, so their dates and statuses are unknown.
		/// </summary>
		public bool IsCollectServerPulseImplemented()
		{
			return false;
		}

		public DateTime? GetTestingPulseDate(Guid serverID)
		{
			return null;
		}

		public object GetStatus(Guid serverID)
		{
			return null;
		}

		public string GetVariableValue(string name)
		{
			return Decode(Call("VARIABLE", Encode(name)));
		}

		/// <summary>
		/// The TCP ports the server uses, with the process that holds each.
		/// </summary>
		public object GetTcpUsage()
		{
			TcpMonitorDataSet usage = new TcpMonitorDataSet();
			using (StringReader reader = new StringReader(Decode(Call("TCPUSAGE"))))
				usage.ReadXml(reader);
			return usage;
		}

		public DatabaseProviderInfo[] GetDatabaseProviders()
		{
			return FromXml<DatabaseProviderInfo[]>(Call("DBPROVIDERS"));
		}

		public void TestConnectionString(string connectionString, string providerName)
		{
			Call("DBTEST", Encode(connectionString), Encode(providerName));
		}

		/// <summary>
		/// Runs the SQL on the server's database; the result comes as DataSet XML.
		/// </summary>
		public string ExecuteAdHocQuery(string connectionString, string providerName, string sql)
		{
			return Decode(Call("DBQUERY", Encode(connectionString), Encode(providerName), Encode(sql)));
		}

		/// <summary>
		/// The extension classes in an assembly on the server's machine.
		/// </summary>
		public string[] GetPlugInClassesInAssembly(string assemblyPath, int plugInTypeID)
		{
			return FromXml<string[]>(Call("PLUGINCLASSES", Encode(assemblyPath), plugInTypeID.ToString(CultureInfo.InvariantCulture)));
		}

		/// <summary>
		/// How the server loaded the extension; null if it has not.
		/// </summary>
		public PlugInLoadInfo GetPlugInLoadInfo(Guid plugInID)
		{
			string payload = Call("PLUGININFO", plugInID.ToString());
			return payload.Length == 0 ? null : FromXml<PlugInLoadInfo>(payload);
		}

		/// <summary>
		/// The counts of the specs since the given time (UTC ticks); null if the server has none.
		/// </summary>
		public MonitorData GetMonitorData(long sinceUtcTicks, SiteMonitorSpec[] specs)
		{
			List<string> args = new List<string>();
			args.Add(sinceUtcTicks.ToString(CultureInfo.InvariantCulture));
			foreach (SiteMonitorSpec spec in specs)
				args.Add(spec.SiteID + "/" + spec.Spec.Code);
			string payload = Call("MONITOR", args.ToArray());
			return payload.Length == 0 ? null : FromXml<MonitorData>(payload);
		}

		public ConnectionInfo[] GetAllConnections()
		{
			return FromXml<ConnectionInfo[]>(Call("CONNECTIONS"));
		}

		public void KillSession(Guid siteID, int sessionID)
		{
			Call("KILL", siteID.ToString(), sessionID.ToString(CultureInfo.InvariantCulture));
		}

		public TemporaryBan[] GetCurrentAutoBans(Guid siteID)
		{
			return FromXml<TemporaryBan[]>(Call("AUTOBANS", siteID.ToString()));
		}

		public void UnbanAddress(Guid siteID, string ipAddress)
		{
			Call("UNBAN", siteID.ToString(), Encode(ipAddress));
		}

		public void UnbanAllAddresses(Guid siteID)
		{
			Call("UNBANALL", siteID.ToString());
		}

		public FileSystemEntry[] GetFileSystemEntries(string path, FileAttributes filter, int depth)
		{
			return FromXml<FileSystemEntry[]>(Call("LISTDIR", Encode(path), ((int)filter).ToString(CultureInfo.InvariantCulture), depth.ToString(CultureInfo.InvariantCulture)));
		}

		public void CreateDirectory(string path)
		{
			Call("MKDIR", Encode(path));
		}

		public void Dispose()
		{
			Raise(Stopped);
			if (connection.IsConnected)
			{
				try
				{
					connection.Close();
				}
				catch (Exception ex)
				{
					log.Warn("Closing the admin connection", ex);
				}
			}
			connection.Dispose();
		}
	}

	/// <summary>
	/// The Manager's administrator as a file-system session: not a Windows account.
	/// </summary>
	internal class AdminSession : ISession
	{
		public bool IsWindowsUser
		{
			get { return false; }
		}

		public void LoadWindowsUserProfile()
		{
		}

		public object SessionToken { get; set; }
	}
}
