// Stand-in for the administered file-transfer server: accepts FTP connections on 127.0.0.1
// and runs a session for each; with a certificate it also offers explicit FTPS.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace AdminServer
{
	public class FtpServer
	{
		private readonly string root;
		private readonly string adminUser;
		private readonly string adminPassword;
		private readonly Dictionary<string, SiteCommand> siteCommands = new Dictionary<string, SiteCommand>();
		private X509Certificate2 certificate;
		private TcpListener listener;
		private Thread acceptThread;

		/// <summary>
		/// A SITE verb: gets the arguments after the verb, returns the payload of the 200 reply.
		/// </summary>
		public delegate string SiteCommand(string arguments);

		/// <summary>
		/// Checks a login (session, user, password); by default against the admin user.
		/// </summary>
		internal Func<FtpSession, string, string, bool> LoginCheck;

		/// <summary>
		/// The folder a session's paths start from; by default the served data folder.
		/// </summary>
		internal Func<FtpSession, string> RootOf;

		/// <summary>
		/// Whether a client address may connect; a refused client is told so and dropped.
		/// </summary>
		internal Func<string, bool> Admits = delegate { return true; };

		internal event Action<FtpSession> SessionStarted;
		internal event Action<FtpSession> SessionEnded;

		/// <summary>
		/// A file went up (true) or down, with its byte count.
		/// </summary>
		internal event Action<FtpSession, bool, long> FileTransferred;

		public FtpServer(string root, string adminUser, string adminPassword)
		{
			this.root = root;
			this.adminUser = adminUser;
			this.adminPassword = adminPassword;
			Directory.CreateDirectory(Path.Combine(root, "Admin"));
			siteCommands["VERSION"] = delegate { return typeof(FtpServer).Assembly.GetName().Version.ToString(); };
		}

		/// <summary>
		/// The server certificate for AUTH TLS; null offers no FTPS.
		/// </summary>
		public X509Certificate2 Certificate
		{
			get { return certificate; }
			set { certificate = value; }
		}

		public string Root
		{
			get { return root; }
		}

		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		internal IDictionary<string, SiteCommand> SiteCommands
		{
			get { return siteCommands; }
		}

		internal bool CheckLogin(FtpSession session, string user, string password)
		{
			if (LoginCheck != null)
				return LoginCheck(session, user, password);
			return user == adminUser && password == adminPassword;
		}

		internal string RootFor(FtpSession session)
		{
			return RootOf != null ? RootOf(session) : root;
		}

		internal void Started(FtpSession session)
		{
			if (SessionStarted != null)
				SessionStarted(session);
		}

		internal void Transferred(FtpSession session, bool upload, long bytes)
		{
			if (FileTransferred != null)
				FileTransferred(session, upload, bytes);
		}

		internal void Ended(FtpSession session)
		{
			if (SessionEnded != null)
				SessionEnded(session);
		}

		/// <summary>
		/// Listens on 127.0.0.1 at the port (0 for any free one).
		/// </summary>
		public void Start(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			acceptThread = new Thread(Accept);
			acceptThread.IsBackground = true;
			acceptThread.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		public void Wait()
		{
			acceptThread.Join();
		}

		private void Accept()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (SocketException)
				{
					return;
				}
				catch (System.ObjectDisposedException)
				{
					return;
				}
				Thread session = new Thread(new FtpSession(this, client).Run);
				session.IsBackground = true;
				session.Start();
			}
		}
	}
}
