using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using EnterpriseDT.Util.Socks;

namespace EnterpriseDT.Net.Proxy
{
	/// <summary>
	/// The proxy through which the connection's sockets are opened: none, HTTP (CONNECT), SOCKS4,
	/// SOCKS4A or SOCKS5, with an optional user name and password.
	/// </summary>
	public class ProxySettings
	{
		private ProxyType proxyType = ProxyType.NoProxy;
		private string proxyAddress;
		private int proxyPort = 1080;
		private string userName;
		private string password;

		public event PropertyChangedEventHandler PropertyChanged;

		[DefaultValue(ProxyType.NoProxy)]
		public ProxyType ProxyType
		{
			get { return proxyType; }
			set { proxyType = value; OnPropertyChanged("ProxyType"); }
		}

		[DefaultValue(null)]
		public string ProxyAddress
		{
			get { return proxyAddress; }
			set { proxyAddress = value; OnPropertyChanged("ProxyAddress"); }
		}

		[DefaultValue(1080)]
		public int ProxyPort
		{
			get { return proxyPort; }
			set { proxyPort = value; OnPropertyChanged("ProxyPort"); }
		}

		[DefaultValue(null)]
		public string UserName
		{
			get { return userName; }
			set { userName = value; OnPropertyChanged("UserName"); }
		}

		[DefaultValue(null)]
		[PasswordPropertyText(true)]
		public string Password
		{
			get { return password; }
			set { password = value; OnPropertyChanged("Password"); }
		}

		private void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(name));
		}

		public override string ToString()
		{
			if (proxyType == ProxyType.NoProxy)
				return "No proxy";
			return proxyType + " " + proxyAddress + ":" + proxyPort + (string.IsNullOrEmpty(userName) ? "" : " (" + userName + ")");
		}

		/// <summary>
		/// Opens a connection to host:port, through the SOCKS context when one is given, else as
		/// the settings say.
		/// </summary>
		public static TcpClient Connect(ProxySettings settings, SocksContext socks, string host, int port, int timeout)
		{
			ProxyType type = ProxyType.NoProxy;
			string address = null, user = null, pass = null;
			int proxyPort = 0;
			if (socks != null)
			{
				type = socks.Version == 5 ? ProxyType.Socks5 : ProxyType.Socks4A;
				address = socks.ProxyAddress;
				proxyPort = socks.ProxyPort;
				user = socks.UserName;
				pass = socks.Password;
			}
			else if (settings != null && settings.ProxyType != ProxyType.NoProxy)
			{
				type = settings.ProxyType;
				address = settings.ProxyAddress;
				proxyPort = settings.ProxyPort;
				user = settings.UserName;
				pass = settings.Password;
			}
			TcpClient client = new TcpClient();
			IAsyncResult connecting = type == ProxyType.NoProxy
				? client.BeginConnect(host, port, null, null)
				: client.BeginConnect(address, proxyPort, null, null);
			if (!connecting.AsyncWaitHandle.WaitOne(timeout > 0 ? timeout : System.Threading.Timeout.Infinite))
			{
				client.Close();
				throw new IOException("Timed out connecting to " + (type == ProxyType.NoProxy ? host : address));
			}
			client.EndConnect(connecting);
			try
			{
				NetworkStream stream = client.GetStream();
				stream.ReadTimeout = stream.WriteTimeout = timeout > 0 ? timeout : System.Threading.Timeout.Infinite;
				switch (type)
				{
					case ProxyType.Http:
						HttpConnect(stream, host, port, user, pass);
						break;
					case ProxyType.Socks4:
					case ProxyType.Socks4A:
						Socks4Connect(stream, host, port, user, type == ProxyType.Socks4A);
						break;
					case ProxyType.Socks5:
						Socks5Connect(stream, host, port, user, pass);
						break;
				}
				stream.ReadTimeout = stream.WriteTimeout = System.Threading.Timeout.Infinite;
			}
			catch
			{
				client.Close();
				throw;
			}
			return client;
		}

		private static void HttpConnect(NetworkStream stream, string host, int port, string user, string pass)
		{
			StringBuilder request = new StringBuilder();
			request.AppendFormat("CONNECT {0}:{1} HTTP/1.1\r\nHost: {0}:{1}\r\n", host, port);
			if (!string.IsNullOrEmpty(user))
				request.Append("Proxy-Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + pass)) + "\r\n");
			request.Append("\r\n");
			byte[] bytes = Encoding.ASCII.GetBytes(request.ToString());
			stream.Write(bytes, 0, bytes.Length);
			StringBuilder response = new StringBuilder();
			while (!response.ToString().EndsWith("\r\n\r\n"))
			{
				int b = stream.ReadByte();
				if (b < 0)
					throw new IOException("The HTTP proxy closed the connection");
				response.Append((char)b);
			}
			string status = response.ToString().Split('\r')[0];
			string[] parts = status.Split(' ');
			if (parts.Length < 2 || parts[1] != "200")
				throw new IOException("The HTTP proxy refused the connection: " + status);
		}

		private static void Socks4Connect(NetworkStream stream, string host, int port, string user, bool resolveRemotely)
		{
			byte[] address;
			string remoteName = null;
			IPAddress ip;
			if (IPAddress.TryParse(host, out ip) && ip.AddressFamily == AddressFamily.InterNetwork)
				address = ip.GetAddressBytes();
			else if (resolveRemotely)
			{
				address = new byte[] { 0, 0, 0, 1 };
				remoteName = host;
			}
			else
				address = Array.Find(Dns.GetHostAddresses(host), a => a.AddressFamily == AddressFamily.InterNetwork).GetAddressBytes();
			MemoryStream request = new MemoryStream();
			request.WriteByte(4);
			request.WriteByte((byte)SocksCommand.Connect);
			request.WriteByte((byte)(port >> 8));
			request.WriteByte((byte)port);
			request.Write(address, 0, 4);
			byte[] userBytes = Encoding.ASCII.GetBytes(user ?? "");
			request.Write(userBytes, 0, userBytes.Length);
			request.WriteByte(0);
			if (remoteName != null)
			{
				byte[] nameBytes = Encoding.ASCII.GetBytes(remoteName);
				request.Write(nameBytes, 0, nameBytes.Length);
				request.WriteByte(0);
			}
			stream.Write(request.ToArray(), 0, (int)request.Length);
			byte[] reply = ReadExactly(stream, 8);
			if (reply[1] != 90)
				throw new IOException("The SOCKS4 proxy refused the connection (" + reply[1] + ")");
		}

		private static void Socks5Connect(NetworkStream stream, string host, int port, string user, string pass)
		{
			bool withPassword = !string.IsNullOrEmpty(user);
			byte[] greeting = withPassword ? new byte[] { 5, 2, 0, 2 } : new byte[] { 5, 1, 0 };
			stream.Write(greeting, 0, greeting.Length);
			byte[] choice = ReadExactly(stream, 2);
			if (choice[1] == 2)
			{
				byte[] u = Encoding.UTF8.GetBytes(user ?? "");
				byte[] p = Encoding.UTF8.GetBytes(pass ?? "");
				MemoryStream auth = new MemoryStream();
				auth.WriteByte(1);
				auth.WriteByte((byte)u.Length);
				auth.Write(u, 0, u.Length);
				auth.WriteByte((byte)p.Length);
				auth.Write(p, 0, p.Length);
				stream.Write(auth.ToArray(), 0, (int)auth.Length);
				if (ReadExactly(stream, 2)[1] != 0)
					throw new IOException("The SOCKS5 proxy refused the user name or password");
			}
			else if (choice[1] != 0)
				throw new IOException("The SOCKS5 proxy accepts none of the offered authentication methods");
			MemoryStream request = new MemoryStream();
			request.Write(new byte[] { 5, (byte)SocksCommand.Connect, 0 }, 0, 3);
			IPAddress ip;
			if (IPAddress.TryParse(host, out ip))
			{
				request.WriteByte(ip.AddressFamily == AddressFamily.InterNetwork ? (byte)1 : (byte)4);
				byte[] a = ip.GetAddressBytes();
				request.Write(a, 0, a.Length);
			}
			else
			{
				byte[] name = Encoding.ASCII.GetBytes(host);
				request.WriteByte(3);
				request.WriteByte((byte)name.Length);
				request.Write(name, 0, name.Length);
			}
			request.WriteByte((byte)(port >> 8));
			request.WriteByte((byte)port);
			stream.Write(request.ToArray(), 0, (int)request.Length);
			byte[] reply = ReadExactly(stream, 4);
			if (reply[1] != 0)
				throw new IOException("The SOCKS5 proxy refused the connection (" + reply[1] + ")");
			int rest = reply[3] == 1 ? 4 : reply[3] == 4 ? 16 : ReadExactly(stream, 1)[0];
			ReadExactly(stream, rest + 2);
		}

		private static byte[] ReadExactly(Stream stream, int count)
		{
			byte[] buffer = new byte[count];
			int done = 0;
			while (done < count)
			{
				int read = stream.Read(buffer, done, count - done);
				if (read <= 0)
					throw new IOException("The proxy closed the connection");
				done += read;
			}
			return buffer;
		}
	}
}
