/*
 * Exercises ServerLinkSession, the Manager's admin link, against the running server reached
 * through Link(). The tests cover downloading and saving the configuration and merge conflicts,
 * then the asynchronous refresh and session listing and killing. Further tests cover site start
 * and stop, automatic bans, remote file-system and resource calls, and the log channel. The rest
 * cover extension source editing, performance counters, the folder tree and permissions, the
 * password policy, and adding servers. Each test opens its own sessions and disposes them.
 * NewConnection and AddUser are shared with ServerExtensionTests.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using AdminServer;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager;
using Xunit;

namespace Manager.Tests
{
	public class ServerLinkTests : StandInTests
	{

		/// <summary>
		/// Plain FTP to the loopback address. User and password may be null, as in the gateway
		/// test, and nothing connects here.
		/// </summary>
		internal static SecureFTPConnection NewConnection(int port, string user, string password)
		{
			SecureFTPConnection connection = new SecureFTPConnection();
			connection.Protocol = FileTransferProtocol.FTP;
			connection.ServerAddress = "127.0.0.1";
			connection.ServerPort = port;
			connection.UserName = user;
			connection.Password = password;
			return connection;
		}

		/// <summary>
		/// Adds an enabled user with password "pw" to the local dataset only; callers save it when
		/// the server must see it.
		/// </summary>
		internal static ConfigDataSet.UserRow AddUser(ConfigDataSet config, string name)
		{
			ConfigDataSet.UserRow user = config.User.NewUserRow();
			user.UserID = Guid.NewGuid();
			user.UserName = name;
			user.Password = "pw";
			user.Enabled = true;
			config.User.AddUserRow(user);
			return user;
		}

		[Fact]
		public void DownloadedConfigurationHoldsTheSeededServerSitesAndAdmin()
		{
			using (ServerLinkSession link = Link())
			{
				Assert.True(link.IsConnected());
				ConfigDataSet config = link.GetConfig();
				// Exactly one non-system site exists, and it has a default home folder; the system
				// site is held apart.
				ConfigDataSet.SiteRow site = Assert.Single(config.NonSystemSites);
				Assert.NotNull(site.DefaultHomeDirRow);
				Assert.NotNull(config.SystemSite);
				Assert.Equal("admin", config.User.FindByUserID(SystemGuids.AdminUser).UserName);
				// GetServerInfo hands back the same MachineServerRow object that the dataset
				// holds.
				Assert.Same(config.MachineServerRow, link.GetServerInfo().MachineServerRow);
				Assert.Equal(typeof(ConfigDataSet).Assembly.GetName().Version.ToString(), link.GetVersionNumber());
			}
		}

		[Fact]
		public void SavedUserIsInTheServersConfigurationAndAStaleSaveFails()
		{
			// Both sessions download the same configuration before either one saves.
			using (ServerLinkSession first = Link())
			using (ServerLinkSession second = Link())
			{
				AddUser(first.GetConfig(), "alice");
				first.SaveConfig();
				// A successful save leaves no pending changes in the saving session.
				Assert.False(first.GetConfig().HasChanges());

				using (ServerLinkSession fresh = Link())
					Assert.Single(fresh.GetConfig().User.Select("UserName = 'alice'"));

				AddUser(second.GetConfig(), "bob");
				// The second session's save is based on the older configuration, so it fails with
				// a ConfigSaveException wrapping a MergeConflictException.
				ConfigSaveException ex = Assert.Throws<ConfigSaveException>(() => second.SaveConfig());
				Assert.IsType<MergeConflictException>(ex.InnerException);
			}
		}

		[Fact]
		public void APasswordTheServerHashesIsTakenInByThePoll()
		{
			using (ServerLinkSession link = Link())
			{
				ConfigDataSet.UserRow alice = AddUser(link.GetConfig(), "alice");
				link.SaveConfig();
				// Right after saving, the local row has no hash; the server creates one, and the
				// refresh callback reports that something changed.
				Assert.True(alice.IsPasswordHashNull());
				bool merged = false;
				using (ManualResetEvent done = new ManualResetEvent(false))
				{
					link.RefreshCommitAsync(false, (changed, error) => { merged = changed; done.Set(); });
					Assert.True(done.WaitOne(10000));
				}
				Assert.True(merged);
				// The salt passed here is the user name.
				Assert.True(PasswordSecurity.PasswordHasher.VerifyPassword(alice.PasswordHash, "alice", "pw"));
				Assert.False(link.GetConfig().HasChanges());
			}
		}

		[Fact]
		public void ConnectionsListTheLinkAndKillClosesAnotherSession()
		{
			using (ServerLinkSession link = Link())
			using (SecureFTPConnection other = NewConnection(server.Port, "admin", "secret"))
			{
				other.Connect();
				ConnectionInfo[] connections = link.GetAllConnections();
				Assert.Equal(2, connections.Length);
				Assert.All(connections, c => Assert.True(c.IsAdminConnection));
				// Picks the highest SessionID, which the test takes to be the connection opened
				// after the link.
				ConnectionInfo victim = connections.OrderBy(c => c.SessionID).Last();
				link.KillSession(victim.SiteID, victim.SessionID);
				// Polls up to 50 times, 20 ms apart, about one second, for the killed session to
				// drop out.
				for (int i = 0; i < 50 && link.GetAllConnections().Length > 1; i++)
					Thread.Sleep(20);
				Assert.Single(link.GetAllConnections());
				// The killed connection's next command fails.
				Assert.ThrowsAny<Exception>(() => other.GetFileInfos());
			}
		}

		[Fact]
		public void StoppingAndStartingSitesChangesTheirStatus()
		{
			using (ServerLinkSession link = Link())
			{
				Guid site = link.GetConfig().NonSystemSites[0].SiteID;
				// The public site appears exactly once, with its first protocol listening.
				Assert.True(Assert.Single(link.GetSiteStatuses(), s => s.SiteID == site).ProtocolStatuses[0].IsListening);
				link.StopSites();
				// A stopped site reports no protocol listening: the Manager reads that as offline.
				Assert.Empty(link.GetSiteStatuses()[0].ProtocolStatuses);
				Assert.False(link.IsServerRunning);
				link.StartSites();
				Assert.True(link.GetSiteStatuses()[0].ProtocolStatuses[0].IsListening);
			}
		}

		[Fact]
		public void FailedLoginsBanTheAddressUntilUnbanned()
		{
			using (ServerLinkSession link = Link())
			{
				ConfigDataSet.SiteRow site = link.GetConfig().NonSystemSites[0];
				// AutoBanTriggerCount failed logins from loopback lead to exactly one ban, for
				// 127.0.0.1.
				for (int i = 0; i < site.AutoBanTriggerCount; i++)
					using (SecureFTPConnection attempt = NewConnection(publicPort, "nobody", "wrong"))
						Assert.ThrowsAny<Exception>(() => attempt.Connect());
				TemporaryBan ban = Assert.Single(link.GetCurrentAutoBans(site.SiteID));
				Assert.Equal("127.0.0.1", ban.IPAddress);

				link.UnbanAddress(site.SiteID, ban.IPAddress);
				Assert.Empty(link.GetCurrentAutoBans(site.SiteID));
			}
		}

		[Fact]
		public void CreateDirectoryReportsAnExistingFolder()
		{
			using (ServerLinkSession link = Link())
			{
				string folder = Path.Combine(root, "made");
				link.CreateDirectory(folder);
				Assert.Contains(link.GetFileSystemEntries(root, FileAttributes.Directory, 0), e => e.FullName == folder);
				// Creating the same folder again throws DirectoryExistsException.
				Assert.Throws<EnterpriseDT.Net.FtpServer.Utility.DirectoryExistsException>(() => link.CreateDirectory(folder));
			}
		}

		[Fact]
		public void ServerMachineResourcesAreReportedAndRefusalsRaised()
		{
			using (ServerLinkSession link = Link())
			{
				TcpMonitorDataSet usage = (TcpMonitorDataSet)link.GetTcpUsage();
				// The admin port shows up both listening and with an established connection, the
				// link's own.
				Assert.Contains(usage.TcpPort.Rows.Cast<TcpMonitorDataSet.TcpPortRow>(), row => row.LocalPort == server.Port && row.State == "LISTEN");
				Assert.Contains(usage.TcpPort.Rows.Cast<TcpMonitorDataSet.TcpPortRow>(), row => row.LocalPort == server.Port && row.State == "ESTABLISHED");
				Assert.True(Directory.Exists(link.GetVariableValue("ExtensionsDirectoryPath")));
				// An unknown provider fails on the server and comes back as a RemoteCallException
				// whose Code is the server exception's type name.
				RemoteErrors.RemoteCallException ex = Assert.Throws<RemoteErrors.RemoteCallException>(() => link.TestConnectionString("Data Source=x", "No.Such.Provider"));
				Assert.Equal("ArgumentException", ex.Code);
			}
		}

		[Fact]
		public void LogChannelHandsOnTheServersLogLines()
		{
			using (ServerLinkSession link = Link())
			using (ManualResetEvent arrived = new ManualResetEvent(false))
			{
				LogMessage login = null;
				LogMessageEventHandler handler = delegate(object sender, LogMessageEventArgs e)
				{
					// Keeps the first Login message for admin; the handler may receive several
					// batches before that one.
					login = login ?? e.Messages.FirstOrDefault(m => m.Category == "Login" && m.UserName == "admin");
					if (login != null)
						arrived.Set();
				};
				link.LogChannel.AddMessageHandler(handler);
				Assert.True(arrived.WaitOne(5000));
				// With a handler attached, logging is on and messages are held; removing the
				// handler stops the channel.
				Assert.True(link.LogChannel.IsLoggingOn());
				Assert.False(link.LogChannel.IsEmpty());
				link.LogChannel.RemoveMessageHandler(handler);
				Assert.Equal(LogChannelStatus.Stopped, link.LogChannel.Status);
			}
		}

		[Fact]
		public void ExtensionSourceIsReadEditedSavedAndDiscarded()
		{
			using (ServerLinkSession link = Link())
			{
				ConfigDataSet.PlugInRow plugIn = link.GetConfig().PlugIn.NewPlugInRow();
				// A new plug-in row that is never added to the dataset; it only gives Open a file
				// path.
				plugIn.ConfigurationPath = Path.Combine(root, "script.js");
				File.WriteAllText(plugIn.ConfigurationPath, "var a = 1;");
				SourceCodeManager sources = link.SourceCodeManager;
				int reloads = 0;
				ItemWithPath item = sources.Open(plugIn, 4, delegate { reloads++; });
				Assert.Equal("var a = 1;", item.SourceCode);

				item.SourceCode = "var a = 2;";
				Assert.True(sources.HasChanges());
				sources.DiscardChanges();
				Assert.Equal("var a = 1;", item.SourceCode);
				// DiscardChanges restores the file's text and calls the reload callback once.
				Assert.Equal(1, reloads);

				item.SourceCode = "var a = 3;";
				sources.SaveAll();
				Assert.False(sources.HasChanges());
				// SaveAll writes the edited text back to the file and clears HasChanges.
				Assert.Equal("var a = 3;", File.ReadAllText(plugIn.ConfigurationPath));

				plugIn.ConfigurationPath = Path.Combine(root, "missing.js");
				// Opening a path with no file throws FileNotFoundException.
				Assert.Throws<FileNotFoundException>(() => sources.Open(plugIn, 4, null));
			}
		}

		[Fact]
		public void PerformanceCountersCountTheSitesLoginsAndTransfers()
		{
			using (ServerLinkSession link = Link())
			{
				Guid site = link.GetConfig().NonSystemSites[0].SiteID;
				// carol becomes an enabled member of the public site and is saved, so she can log
				// in there.
				ConfigDataSet.UserRow user = AddUser(link.GetConfig(), "carol");
				ConfigDataSet.SiteUserRow member = link.GetConfig().SiteUser.NewSiteUserRow();
				member.SiteID = site;
				member.UserID = user.UserID;
				member.Enabled = true;
				link.GetConfig().SiteUser.AddSiteUserRow(member);
				link.SaveConfig();
				using (SecureFTPConnection client = NewConnection(publicPort, "carol", "pw"))
				{
					client.Connect();
					client.UploadByteArray(new byte[3000], "up.bin");
				}
				// One spec is parsed from text and the other is built from a counter and protocol;
				// both cover the last minute.
				SiteMonitorSpec logins = new SiteMonitorSpec(site, MonitorSpec.Parse("Logins:Any"));
				SiteMonitorSpec bytes = new SiteMonitorSpec(site, new MonitorSpec(MonitorCounter.BytesUploaded, MonitorProtocol.Any));
				MonitorData data = link.GetMonitorData(DateTime.UtcNow.AddMinutes(-1).Ticks, new[] { logins, bytes });
				Assert.Equal(1, data.GetSpecValues(logins).Values.Sum());
				// One login and the 3000 uploaded bytes are counted, summed over all sample
				// values.
				Assert.Equal(3000, data.GetSpecValues(bytes).Values.Sum());
				Assert.Equal(MonitorUnit.Bytes, bytes.Spec.Unit);
				// Asking from a minute in the future returns no values.
				Assert.Empty(link.GetMonitorData(DateTime.UtcNow.AddMinutes(1).Ticks, new[] { logins }).GetSpecValues(logins));
			}
		}

		[Fact]
		public void FoldersHavePathsUniqueNamesAndInheritedPermissions()
		{
			using (ServerLinkSession link = Link())
			{
				ConfigDataSet config = link.GetConfig();
				FileSystemHost.FolderTree folders = link.GetFileSystem();
				FileSystemHost.FolderNode home = folders.GetNode(link.Session, config.NonSystemSites[0].DefaultHomeDirID);
				Assert.Equal("/Home", home.GetPath(link.Session));

				ConfigDataSet.NodeRow row = config.Node.NewNodeRow();
				row.NodeID = Guid.NewGuid();
				row.NodeTypeID = SystemGuids.WindowsFolder;
				row.ParentNodeID = home.Identifier;
				// The first free name with this prefix is "Windows folder 1". Once that row is in
				// the dataset, even unsaved, the next free name is "Windows folder 2".
				row.Name = home.GetNextUniqueNodeName(link.Session, "Windows folder ");
				config.Node.AddNodeRow(row);
				Assert.Equal("Windows folder 1", row.Name);
				Assert.Equal("Windows folder 2", home.GetNextUniqueNodeName(link.Session, "Windows folder "));

				// The lowercase "/home" still finds the folder, so path lookup here ignores case.
				FileSystemHost.FolderNode child = folders.GetNodeByPath(link.Session, "/home/Windows folder 1");
				Assert.True(child.IsSubNodeOf(link.Session, home));
				Assert.False(home.IsSubNodeOf(link.Session, child));
				Assert.Single(home.GetChildNodes(link.Session));
				// With the arguments used, the home folder relates to one site and the new child
				// folder to none.
				Assert.Single(home.GetNodeRow().GetRelatedSiteRows(false));
				Assert.Empty(child.GetNodeRow().GetRelatedSiteRows(true));
				Assert.Equal("/Home/alice", folders.GetNodeByPath(link.Session, "/Home/alice").GetVirtualPath(link.Session));

				// Permissions are set on the home folder only, so the child's applied permissions
				// come from home. In "750" the group digit 5 is read (4) plus execute (1).
				config.Node.FindByNodeID(home.Identifier).Permissions = "750";
				NodePermissions applied = child.GetAppliedPermissions(link.Session);
				Assert.Equal(home.Identifier, applied.NodeID);
				Assert.Equal(EnterpriseDT.Net.FtpServer.FileSystem.PermissionBits.AllRead | EnterpriseDT.Net.FtpServer.FileSystem.PermissionBits.AllExecute, applied.GroupPermissionBits);
				Assert.Equal("750", applied.PermissionCode);
				string readOnly = new UserPermissions(EnterpriseDT.Net.FtpServer.FileSystem.PermissionBits.ReadOnly).PermissionCode;
				// ReadOnly's permission code, followed by ":0000:0000", parses back to ReadOnly
				// owner bits; "79" is rejected with FormatException.
				Assert.Equal(EnterpriseDT.Net.FtpServer.FileSystem.PermissionBits.ReadOnly, new Permissions(readOnly + ":0000:0000").OwnerPermissionBits);
				Assert.Throws<FormatException>(() => new Permissions("79"));
			}
		}

		[Fact]
		public void PasswordRulesComeFromTheConfiguration()
		{
			using (ServerLinkSession link = Link())
			{
				ConfigDataSet.GlobalRow global = link.GetConfig().Global[0];
				global.PasswordMinLength = 8;
				global.PasswordMixedCase = true;
				global.PasswordDigit = true;
				// The policy reads the Global row just edited, without saving.
				PasswordPolicy policy = link.InterfaceObject;
				Assert.Equal(8, policy.PasswordMinLength);
				// "Ab1" is too short, "abcdefg1" lacks an upper-case letter, and "Abcdefgh" lacks
				// a digit; "Abcdefg1" passes and gives null.
				Assert.Contains("at least 8", policy.CheckPasswordStrength("Ab1"));
				Assert.Contains("upper-case", policy.CheckPasswordStrength("abcdefg1"));
				Assert.Contains("digit", policy.CheckPasswordStrength("Abcdefgh"));
				Assert.Null(policy.CheckPasswordStrength("Abcdefg1"));
			}
		}

		[Fact]
		public void AddingAServerReportsItsStepsAndRefusesOneAlreadyInTheCluster()
		{
			using (ServerLinkSession link = Link())
			{
				SecureFTPConnection self = NewConnection(server.Port, "admin", "secret");
				// Adding the server the link is already on throws ConfigException.
				// ClusterNodeBuildNext still reports the connect step and then null, and the
				// connection is left closed.
				Assert.Throws<ConfigException>(() => link.AddServer(self));
				Assert.Equal("Connected to 127.0.0.1", link.ClusterNodeBuildNext());
				Assert.Null(link.ClusterNodeBuildNext());
				Assert.False(self.IsConnected);
			}
		}

		[Fact]
		public void AnAddedServerGetsARowForEachSiteAsThePrimaryHas()
		{
			FtpServer second = new FtpServer(Path.Combine(root, "second"), "admin", "other");
			// The second server's Administration gets a free port, and Start(0) lets it take any
			// port, read back through second.Port.
			new Administration(second, "admin", "other", KnotSession.FreePort());
			second.Start(0);
			try
			{
				using (ServerLinkSession link = Link())
				{
					SecureFTPConnection connection = NewConnection(second.Port, "admin", "other");
					connection.ServerDirectory = "/Admin";
					link.AddServer(connection);
					ConfigDataSet config = link.GetConfig();
					// Exactly one server row is not the primary.
					ConfigDataSet.ServerRow added = config.Server.Cast<ConfigDataSet.ServerRow>().Single(r => !r.IsPrimary);
					// The added server has enabled site rows for the same sites as the machine's
					// own server row.
					Assert.Equal(config.MachineServerRow.GetServerSiteRows().Select(r => r.SiteID).OrderBy(id => id),
						added.GetServerSiteRows().Where(r => r.Enabled).Select(r => r.SiteID).OrderBy(id => id));
				}
			}
			finally
			{
				second.Stop();
			}
		}
	}
}
