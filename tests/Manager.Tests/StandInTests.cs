using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AdminServer;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Manager;

namespace Manager.Tests
{
	/// <summary>
	/// Tests against a server stand-in of their own: admin area and public site on free loopback
	/// ports, a fresh data folder, both removed after each test.
	/// </summary>
	public abstract class StandInTests : IDisposable
	{
		protected readonly string root = Path.Combine(Path.GetTempPath(), "adminserver-" + Guid.NewGuid().ToString("N"));
		protected readonly FtpServer server;
		protected readonly int publicPort;

		protected StandInTests()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			publicPort = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			server = new FtpServer(root, "admin", "secret");
			new Administration(server, "admin", "secret", publicPort);
			server.Start(0);
		}

		/// <summary>
		/// A link to the stand-in's admin area as the admin user, with its configuration loaded.
		/// </summary>
		internal ServerLinkSession Link()
		{
			return Link(server.Port);
		}

		/// <summary>
		/// A link to the admin area of the stand-in on that port as the admin user, with its
		/// configuration loaded.
		/// </summary>
		internal static ServerLinkSession Link(int port)
		{
			SecureFTPConnection connection = new SecureFTPConnection();
			connection.Protocol = FileTransferProtocol.FTP;
			connection.ServerAddress = "127.0.0.1";
			connection.ServerPort = port;
			connection.UserName = "admin";
			connection.Password = "secret";
			connection.ServerDirectory = "/Admin";
			ServerLinkSession link = new ServerLinkSession(connection);
			connection.Connect();
			link.DownloadConfiguration();
			return link;
		}

		public virtual void Dispose()
		{
			server.Stop();
			try
			{
				Directory.Delete(root, true);
			}
			catch (IOException)
			{
			}
		}
	}
}
