/*
 * Runs real FtpServer instances with an Administration component, one pair of ports per test, and
 * exercises authentication and file-system extensions. Configuration goes through a
 * ServerLinkSession on the admin port, and plain client logins go to the public port. Start
 * records each server in servers so Dispose can stop them all before deleting the temporary root;
 * an IOException during that delete is ignored. Assign adds an authenticator row for a plug-in on
 * the first non-system site and saves it over the link. This is how each test turns an extension
 * on before logging in.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using AdminServer;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Extensions.DBAuth;
using EnterpriseDT.Net.FtpServer.Extensions.Gateway;
using EnterpriseDT.Net.FtpServer.FileSystem.Windows;
using EnterpriseDT.Net.FtpServer.Manager;
using Xunit;

namespace Manager.Tests
{
	/// <summary>
	/// The server-side extensions, run by the server stand-in on ports 2400-2499.
	/// </summary>
	public class ServerExtensionTests : IDisposable
	{
		private readonly string root = Path.Combine(Path.GetTempPath(), "extensions-" + Guid.NewGuid().ToString("N"));
		private readonly List<FtpServer> servers = new List<FtpServer>();

		public void Dispose()
		{
			// Servers stop first so none of them is still working in the folders about to be
			// deleted.
			foreach (FtpServer server in servers)
				server.Stop();
			try
			{
				Directory.Delete(root, true);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>
		/// A stand-in with its admin site on the port and its public site on the next.
		/// </summary>
		private ServerLinkSession Start(int port, string password)
		{
			FtpServer server = new FtpServer(Path.Combine(root, port.ToString()), "admin", password);
			new Administration(server, "admin", password, port + 1);
			server.Start(port);
			servers.Add(server);
			SecureFTPConnection connection = ServerLinkTests.NewConnection(port, "admin", password);
			// The Admin folder is chosen before connecting. DownloadConfiguration fills the link's
			// dataset so that GetConfig works for the caller.
			connection.ServerDirectory = "/Admin";
			ServerLinkSession link = new ServerLinkSession(connection);
			connection.Connect();
			link.DownloadConfiguration();
			return link;
		}

		private static bool LogsIn(int port, string user, string password)
		{
			using (SecureFTPConnection connection = ServerLinkTests.NewConnection(port, user, password))
			{
				try
				{
					connection.Connect();
					return true;
				}
				catch (FTPException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Enables the plug-in as an authenticator of the public site, as the general user
		/// settings do.
		/// </summary>
		private static void Assign(ServerLinkSession link, Guid plugInID, string configuration)
		{
			ConfigDataSet config = link.GetConfig();
			config.Authenticator.AddAuthenticatorRow(config.PlugIn.FindByPlugInID(plugInID), config.NonSystemSites[0],
				null, configuration, DateTime.Now, DateTime.Now, true, null);
			// Saved at once, so the next login to the public site goes through the new
			// authenticator.
			link.SaveConfig();
		}

		private static ConfigDataSet.UserRow AddSiteUser(ConfigDataSet config, string name)
		{
			ConfigDataSet.UserRow user = ServerLinkTests.AddUser(config, name);
			((ConfigDataSet.SiteUserRow)config.SiteUser.Rows.Add(config.NonSystemSites[0].SiteID, user.UserID)).Enabled = true;
			return user;
		}

		/// <summary>
		/// A SQLite database (through Mono.Data.Sqlite) holding the user dave, password dbpass.
		/// </summary>
		internal static string CreateUserDatabase(string folder)
		{
			string database = Path.Combine(folder, "users.db");
			Directory.CreateDirectory(folder);
			// The provider is looked up by its invariant name and must be registered for the test
			// run.
			DbProviderFactory sqlite = DbProviderFactories.GetFactory("Mono.Data.Sqlite");
			using (DbConnection connection = sqlite.CreateConnection())
			{
				connection.ConnectionString = "Data Source=" + database;
				connection.Open();
				using (DbCommand create = connection.CreateCommand())
				{
					create.CommandText = "create table users (username text, password text, home text, groups text)";
					create.ExecuteNonQuery();
				}
				using (DbCommand insert = connection.CreateCommand())
				{
					// Only the name and password are parameters; home is null and groups is
					// 'users'.
					insert.CommandText = "insert into users values (@name, @password, null, 'users')";
					foreach (KeyValuePair<string, string> value in new Dictionary<string, string> { { "@name", "dave" }, { "@password", "dbpass" } })
					{
						DbParameter parameter = insert.CreateParameter();
						parameter.ParameterName = value.Key;
						parameter.Value = value.Value;
						insert.Parameters.Add(parameter);
					}
					insert.ExecuteNonQuery();
				}
			}
			return database;
		}

		[Fact]
		public void DatabaseAuthenticatorChecksThePasswordStoredInTheDatabase()
		{
			string database = CreateUserDatabase(root);
			using (ServerLinkSession link = Start(2410, "secret"))
			{
				// The configuration joins four parts with DatabaseAuthenticator.SEPARATOR: the
				// connection string, the query with its %UserName% placeholder, "0", and the
				// provider name. The query returns password, home and groups in that order.
				Assign(link, SystemGuids.DBAuthPlugIn, "Data Source=" + database + DatabaseAuthenticator.SEPARATOR
					+ "select password, home, groups from users where username='%UserName%'" + DatabaseAuthenticator.SEPARATOR
					+ "0" + DatabaseAuthenticator.SEPARATOR + "Mono.Data.Sqlite");
				// Logins go to the public port, one above the admin port used for Start.
				Assert.True(LogsIn(2411, "dave", "dbpass"));
				Assert.False(LogsIn(2411, "dave", "wrong"));
			}
		}

		[Fact]
		public void StoredPasswordHashesAreVerifiedAsPbkdf2OrLegacyDigests()
		{
			// PBKDF2-HMAC-SHA256 of "pass" with the salt "salt", 1000 rounds, 16 bytes; and MD5 of "pass".
			Assert.True(PasswordSecurity.PasswordHasher.VerifyPassword("ce4f1db928e992f083ed36ea1da23269", "salt", "pass"));
			// An uppercase hex digest of the legacy kind is accepted too, while the salted hash
			// fails with a different salt.
			Assert.True(PasswordSecurity.PasswordHasher.VerifyPassword("1ABD23F865297462FD7EADE0C037BCFF", "salt", "pass"));
			Assert.False(PasswordSecurity.PasswordHasher.VerifyPassword("ce4f1db928e992f083ed36ea1da23269", "other", "pass"));
		}

		[Fact]
		public void GatewayAuthenticatorLogsInToTheBackEndServer()
		{
			// The back end on 2422 has admin password backpass, and the front server on 2420 has
			// secret.
			using (ServerLinkSession backend = Start(2422, "backpass"))
			using (ServerLinkSession link = Start(2420, "secret"))
			{
				string connection;
				using (SecureFTPConnection target = ServerLinkTests.NewConnection(2422, null, null))
				using (MemoryStream saved = new MemoryStream())
				{
					// The back-end connection settings are serialized by Save and stored as UTF-8
					// text in the gateway row.
					target.Save(saved);
					connection = Encoding.UTF8.GetString(saved.ToArray());
				}
				GatewayDataSet gateway = new GatewayDataSet();
				GatewayDataSet.AuthenticatorRow row = gateway.Authenticator.NewAuthenticatorRow();
				row.Name = "backend";
				row.Connection = connection;
				gateway.Authenticator.AddAuthenticatorRow(row);
				Assign(link, Administration.GatewayAuthPlugIn, gateway.GetXml());

				// The front server's public site accepts the back end's password and refuses its
				// own admin password, so the check is done by the back end.
				Assert.True(LogsIn(2421, "admin", "backpass"));
				Assert.False(LogsIn(2421, "admin", "secret"));
			}
		}

		[Fact]
		public void SpecialFolderIsServedToTheWindowsUserOnly()
		{
			using (ServerLinkSession link = Start(2430, "secret"))
			{
				ConfigDataSet config = link.GetConfig();
				ConfigDataSet.NodeRow folder = config.Node.NewNodeRow();
				folder.NodeID = Guid.NewGuid();
				// A special-folder node configured as Home, owned by the admin user and the users
				// group, becomes the site's default home.
				folder.NodeTypeID = SystemGuids.WindowsSpecialFolderType;
				folder.Name = "Home";
				folder.Configuration = SpecialFolder.Type.Home.ToString();
				folder.OwnerID = SystemGuids.AdminUser;
				folder.GroupID = SystemGuids.UsersGroup;
				config.Node.AddNodeRow(folder);
				config.NonSystemSites[0].DefaultHomeDirID = folder.NodeID;
				// The account running the tests logs in with the WINDOWS authentication type,
				// while erin is an ordinary site user.
				AddSiteUser(config, Environment.UserName).AuthenticationTypeID = "WINDOWS";
				AddSiteUser(config, "erin");
				link.SaveConfig();

				string home = SpecialFolder.GetFolderPath(SpecialFolder.Type.Home);
				using (SecureFTPConnection windowsUser = ServerLinkTests.NewConnection(2431, Environment.UserName, "pw"))
				{
					windowsUser.Connect();
					// The Windows user's listing matches the names in the real Home folder,
					// compared in sorted order.
					Assert.Equal(Directory.GetFileSystemEntries(home).Select(Path.GetFileName).OrderBy(name => name),
						windowsUser.GetFiles().OrderBy(name => name));
				}
				using (SecureFTPConnection other = ServerLinkTests.NewConnection(2431, "erin", "pw"))
				{
					other.Connect();
					// erin can log in but cannot list the folder.
					Assert.ThrowsAny<FTPException>(() => other.GetFiles());
				}
			}
		}
	}
}
