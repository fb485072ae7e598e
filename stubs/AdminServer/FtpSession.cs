// Stand-in for the administered file-transfer server: one FTP session (login, folders,
// listings, transfers over PASV/EPSV/PORT data connections, explicit FTPS, SITE verbs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Authentication;
using System.Net.Sockets;
using System.Text;
using EnterpriseDT.Net.FtpServer.Core;

namespace AdminServer
{
	internal class FtpSession : ISession
	{
		private readonly FtpServer server;
		private readonly TcpClient client;
		private StreamReader reader;
		private StreamWriter writer;
		private string user;
		private bool loggedIn;
		private string cwd = "/";
		private string renameFrom;
		private TcpListener passive;
		private IPEndPoint active;
		private bool binary;
		private NetworkStream network;
		private bool protectData;

		private static int lastId;

		public FtpSession(FtpServer server, TcpClient client)
		{
			this.server = server;
			this.client = client;
			Id = System.Threading.Interlocked.Increment(ref lastId);
			ConnectTime = DateTime.Now;
			RemoteEndPoint = (IPEndPoint)client.Client.RemoteEndPoint;
			LocalPort = ((IPEndPoint)client.Client.LocalEndPoint).Port;
		}

		public int Id { get; private set; }
		public FtpServer Server { get { return server; } }
		public IPEndPoint RemoteEndPoint { get; private set; }
		public int LocalPort { get; private set; }
		public DateTime ConnectTime { get; private set; }
		public DateTime LoginTime { get; private set; }
		public string User { get { return loggedIn ? user : null; } }

		/// <summary>
		/// Set at login for a Windows user of the configuration.
		/// </summary>
		public bool IsWindowsUser { get; internal set; }

		/// <summary>
		/// Nothing to load: the only Windows user this stand-in admits is the account it runs as.
		/// </summary>
		public void LoadWindowsUserProfile()
		{
		}

		public object SessionToken { get; set; }

		/// <summary>
		/// Ends the session by closing its connection.
		/// </summary>
		public void Close()
		{
			client.Close();
		}

		public void Run()
		{
			try
			{
				using (client)
				{
					network = client.GetStream();
					UseControlStream(network);
					if (!server.Admits(RemoteEndPoint.Address.ToString()))
					{
						Reply(421, "Address banned");
						return;
					}
					server.Started(this);
					Reply(220, "Admin server stand-in ready");
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						int space = line.IndexOf(' ');
						string verb = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
						string argument = space < 0 ? "" : line.Substring(space + 1);
						if (!Handle(verb, argument))
							break;
					}
				}
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			finally
			{
				server.Ended(this);
				if (passive != null)
					passive.Stop();
			}
		}

		private void UseControlStream(Stream stream)
		{
			reader = new StreamReader(stream, new UTF8Encoding(false));
			writer = new StreamWriter(stream, new UTF8Encoding(false));
			writer.NewLine = "\r\n";
			writer.AutoFlush = true;
		}

		private SslStream Secure(Stream stream)
		{
			SslStream ssl = new SslStream(stream, false);
			ssl.AuthenticateAsServer(server.Certificate, false, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, false);
			return ssl;
		}

		private void Reply(int code, string text)
		{
			writer.WriteLine(code + " " + text);
		}

		private bool Handle(string verb, string argument)
		{
			try
			{
				switch (verb)
				{
					case "USER":
						user = argument;
						loggedIn = false;
						Reply(331, "Password required for " + argument);
						return true;
					case "PASS":
						if (user != null && server.CheckLogin(this, user, argument))
						{
							loggedIn = true;
							LoginTime = DateTime.Now;
							Reply(230, "User " + user + " logged in");
						}
						else
							Reply(530, "Login incorrect");
						return true;
					case "QUIT":
						Reply(221, "Goodbye");
						return false;
					case "NOOP":
						Reply(200, "NOOP ok");
						return true;
					case "SYST":
						Reply(215, "UNIX Type: L8");
						return true;
					case "AUTH":
						if (server.Certificate == null || (argument.ToUpperInvariant() != "TLS" && argument.ToUpperInvariant() != "SSL"))
						{
							Reply(504, "AUTH " + argument + " not supported");
							return true;
						}
						Reply(234, "AUTH " + argument + " ok, starting TLS");
						UseControlStream(Secure(network));
						return true;
					case "PBSZ":
						Reply(200, "PBSZ=0");
						return true;
					case "PROT":
						protectData = argument.ToUpperInvariant() == "P";
						Reply(200, "Protection level " + (protectData ? "P" : "C"));
						return true;
					case "CCC":
						Reply(200, "Control connection in the clear");
						UseControlStream(network);
						return true;
					case "FEAT":
						writer.WriteLine("211-Features:");
						writer.WriteLine(" SIZE");
						writer.WriteLine(" MDTM");
						writer.WriteLine(" EPSV");
						Reply(211, "End");
						return true;
				}
				if (!loggedIn)
				{
					Reply(530, "Not logged in");
					return true;
				}
				switch (verb)
				{
					case "PWD":
					case "XPWD":
						Reply(257, "\"" + cwd + "\" is the current directory");
						break;
					case "CWD":
					case "XCWD":
						ChangeDirectory(argument);
						break;
					case "CDUP":
						ChangeDirectory("..");
						break;
					case "TYPE":
						// The binary flag only shapes this reply: Retrieve and Store copy bytes as
						// they are in either type, with none of the CRLF line-end translation that
						// FTP's ASCII type calls for.
						binary = argument.ToUpperInvariant().StartsWith("I");
						Reply(200, "Type set to " + (binary ? "I" : "A"));
						break;
					case "MODE":
						if (argument.ToUpperInvariant() == "S")
							Reply(200, "Mode S");
						else
							Reply(504, "Only mode S is supported");
						break;
					case "PASV":
					case "EPSV":
						OpenPassive(verb == "EPSV");
						break;
					case "PORT":
						string[] parts = argument.Split(',');
						active = new IPEndPoint(IPAddress.Parse(string.Join(".", parts, 0, 4)),
							int.Parse(parts[4]) * 256 + int.Parse(parts[5]));
						Reply(200, "PORT ok");
						break;
					case "LIST":
					case "NLST":
						List(argument, verb == "NLST");
						break;
					case "RETR":
						Retrieve(argument);
						break;
					case "STOR":
					case "APPE":
						Store(argument, verb == "APPE");
						break;
					case "DELE":
						File.Delete(ToLocal(argument, true));
						Reply(250, "Deleted");
						break;
					case "MKD":
					case "XMKD":
						Directory.CreateDirectory(ToLocal(argument, false));
						Reply(257, "\"" + Resolve(argument) + "\" created");
						break;
					case "RMD":
					case "XRMD":
						Directory.Delete(ToLocal(argument, false));
						Reply(250, "Removed");
						break;
					case "RNFR":
						renameFrom = ToLocal(argument, false);
						if (File.Exists(renameFrom) || Directory.Exists(renameFrom))
							Reply(350, "Ready for RNTO");
						else
							Reply(550, "Not found");
						break;
					case "RNTO":
						if (File.Exists(renameFrom))
							File.Move(renameFrom, ToLocal(argument, false));
						else
							Directory.Move(renameFrom, ToLocal(argument, false));
						Reply(250, "Renamed");
						break;
					case "SIZE":
						Reply(213, new FileInfo(ToLocal(argument, true)).Length.ToString(CultureInfo.InvariantCulture));
						break;
					case "MDTM":
						Reply(213, File.GetLastWriteTimeUtc(ToLocal(argument, true)).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
						break;
					case "SITE":
						Site(argument);
						break;
					default:
						Reply(502, "Command not implemented");
						break;
				}
			}
			catch (FileNotFoundException)
			{
				Reply(550, "File not found");
			}
			catch (DirectoryNotFoundException)
			{
				Reply(550, "Directory not found");
			}
			catch (UnauthorizedAccessException ex)
			{
				Reply(550, ex.Message);
			}
			catch (IOException ex)
			{
				Reply(550, ex.Message);
			}
			catch (Exception ex)
			{
				Reply(501, ex.Message);
			}
			return true;
		}

		private void Site(string argument)
		{
			int space = argument.IndexOf(' ');
			string verb = (space < 0 ? argument : argument.Substring(0, space)).ToUpperInvariant();
			FtpServer.SiteCommand command;
			if (!server.SiteCommands.TryGetValue(verb, out command))
			{
				Reply(500, "Unknown SITE command " + verb);
				return;
			}
			try
			{
				Reply(200, command(space < 0 ? "" : argument.Substring(space + 1)));
			}
			catch (Exception ex)
			{
				Reply(550, ex.GetType().Name + " " + ex.Message.Replace("\r", " ").Replace("\n", " "));
			}
		}

		/// <summary>
		/// The absolute server path of the argument, relative to the working directory.
		/// </summary>
		private string Resolve(string path)
		{
			if (string.IsNullOrEmpty(path))
				return cwd;
			string combined = path.StartsWith("/") ? path : cwd.TrimEnd('/') + "/" + path;
			List<string> parts = new List<string>();
			foreach (string part in combined.Split('/'))
			{
				if (part == "" || part == ".")
					continue;
				if (part == "..")
				{
					if (parts.Count > 0)
						parts.RemoveAt(parts.Count - 1);
				}
				else
					parts.Add(part);
			}
			return "/" + string.Join("/", parts);
		}

		private string ToLocal(string path, bool mustBeFile)
		{
			string local = Path.Combine(server.RootFor(this), Resolve(path).TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
			if (mustBeFile && !File.Exists(local))
				throw new FileNotFoundException(path);
			return local;
		}

		private void ChangeDirectory(string path)
		{
			string target = Resolve(path);
			if (Directory.Exists(ToLocal(target, false)))
			{
				cwd = target;
				Reply(250, "Directory changed to " + cwd);
			}
			else
				Reply(550, path + ": no such directory");
		}

		private void OpenPassive(bool extended)
		{
			if (passive != null)
				passive.Stop();
			passive = new TcpListener(IPAddress.Loopback, 0);
			passive.Start(1);
			active = null;
			int port = ((IPEndPoint)passive.LocalEndpoint).Port;
			if (extended)
				Reply(229, "Entering Extended Passive Mode (|||" + port + "|)");
			else
				Reply(227, "Entering Passive Mode (127,0,0,1," + (port / 256) + "," + (port % 256) + ")");
		}

		private Stream OpenData()
		{
			TcpClient data;
			if (passive != null)
			{
				data = passive.AcceptTcpClient();
				passive.Stop();
				passive = null;
			}
			else if (active != null)
			{
				data = new TcpClient();
				data.Connect(active);
				active = null;
			}
			else
				throw new InvalidOperationException("Use PASV or PORT first");
			return protectData ? (Stream)Secure(data.GetStream()) : data.GetStream();
		}

		private void List(string argument, bool namesOnly)
		{
			string path = argument.StartsWith("-") ? (argument.Contains(" ") ? argument.Substring(argument.IndexOf(' ') + 1) : "") : argument;
			string local = ToLocal(path, false);
			List<string> lines = new List<string>();
			if (File.Exists(local))
				lines.Add(namesOnly ? Path.GetFileName(local) : Format(new FileInfo(local)));
			else if (Directory.Exists(local))
			{
				DirectoryInfo folder = new DirectoryInfo(local);
				foreach (DirectoryInfo sub in folder.GetDirectories())
					lines.Add(namesOnly ? sub.Name : Format(sub));
				foreach (FileInfo file in folder.GetFiles())
					lines.Add(namesOnly ? file.Name : Format(file));
			}
			else
				throw new DirectoryNotFoundException(path);
			Reply(150, "Opening data connection for listing");
			using (Stream data = OpenData())
			using (StreamWriter listing = new StreamWriter(data, new UTF8Encoding(false)))
			{
				listing.NewLine = "\r\n";
				foreach (string line in lines)
					listing.WriteLine(line);
			}
			Reply(226, "Transfer complete");
		}

		private static string Format(FileSystemInfo entry)
		{
			FileInfo file = entry as FileInfo;
			DateTime time = entry.LastWriteTime;
			string date = time > DateTime.Now.AddMonths(-6)
				? time.ToString("MMM dd HH:mm", CultureInfo.InvariantCulture)
				: time.ToString("MMM dd  yyyy", CultureInfo.InvariantCulture);
			return string.Format(CultureInfo.InvariantCulture, "{0}rw-r--r-- 1 admin admin {1,10} {2} {3}",
				file == null ? "d" : "-", file == null ? 0 : file.Length, date, entry.Name);
		}

		private void Retrieve(string path)
		{
			string local = ToLocal(path, true);
			Reply(150, "Opening data connection for " + path);
			long length;
			using (FileStream file = File.OpenRead(local))
			using (Stream data = OpenData())
			{
				file.CopyTo(data);
				length = file.Length;
			}
			Reply(226, "Transfer complete");
			server.Transferred(this, false, length);
		}

		private void Store(string path, bool append)
		{
			string local = ToLocal(path, false);
			Reply(150, "Opening data connection for " + path);
			long length;
			using (FileStream file = new FileStream(local, append ? FileMode.Append : FileMode.Create, FileAccess.Write))
			using (Stream data = OpenData())
			{
				long start = file.Position;
				data.CopyTo(file);
				length = file.Position - start;
			}
			Reply(226, "Transfer complete");
			server.Transferred(this, true, length);
		}
	}
}
