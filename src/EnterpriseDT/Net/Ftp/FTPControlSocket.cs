/*
 * Drives an FTP control connection over a TcpClient opened through the proxy and SOCKS settings.
 * Connect must run before SendCommand, ReadReply or OpenDataStream, because they use the client
 * and stream it sets; Close ends them and clears the client. SendCommand writes one encoded line
 * and then reads the reply, which ReadReply assembles from ReadLine; ValidateReply turns
 * unexpected codes into FTPException. OpenDataStream negotiates passive or active mode over this
 * same control stream, sends the transfer command and passes the data stream to the overridable
 * WrapDataStream.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using EnterpriseDT.Net.Proxy;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.Socks;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// The FTP control connection: sends commands, reads (multi-line) replies, checks reply
	/// codes and opens the data connections (PASV/EPSV or PORT/EPRT).
	/// </summary>
	public class FTPControlSocket
	{
		/// <summary>
		/// Six comma-separated numbers; the last two are the data port's high and low bytes, so a
		/// reply ending ",19,137)" gives 19*256+137 = 5001.
		/// </summary>
		private static readonly Regex pasvReply = new Regex(@"(\d+),(\d+),(\d+),(\d+),(\d+),(\d+)");
		/// <summary>
		/// EPSV replies carry only a port, e.g. "(|||5001|)" gives 5001, and no address.
		/// </summary>
		private static readonly Regex epsvReply = new Regex(@"\(\|\|\|(\d+)\|\)");

		private readonly Logger log = Logger.GetLogger("FTPControlSocket");
		private readonly SocksContext socks;
		private readonly ProxySettings proxySettings;
		private readonly string host;
		private readonly int port;
		private readonly Encoding encoding;
		private readonly ILogTag logTag;
		private TcpClient client;
		private NetworkStream networkStream;
		protected Stream stream;
		private bool forceConnectModeExtensions;
		private int timeout;

		internal event FTPMessageHandler CommandSent;

		internal event FTPMessageHandler ReplyReceived;

		public FTPControlSocket(SocksContext socks, ProxySettings proxySettings, string host, int port,
			Encoding encoding, ILogTag logTag)
		{
			this.socks = socks;
			this.proxySettings = proxySettings;
			this.host = host;
			this.port = port;
			// A null encoding falls back to UTF-8, used both for writing commands and decoding
			// replies.
			this.encoding = encoding ?? Encoding.UTF8;
			this.logTag = logTag;
		}

		/// <summary>
		/// Use EPSV/EPRT instead of PASV/PORT.
		/// </summary>
		public bool ForceConnectModeExtensions
		{
			get { return forceConnectModeExtensions; }
			set { forceConnectModeExtensions = value; }
		}

		public int Timeout
		{
			get { return timeout; }
			set { timeout = value; }
		}

		public bool IsConnected
		{
			// False before Connect and after Close, which sets client to null.
			get { return client != null && client.Connected; }
		}

		protected string Host
		{
			get { return host; }
		}

		protected NetworkStream NetworkStream
		{
			get { return networkStream; }
		}

		public virtual void Connect()
		{
			client = ProxySettings.Connect(proxySettings, socks, host, port, timeout);
			// The timeout is copied at connect time, so changing Timeout later does not affect
			// this client's control timeouts; it bounds the blocking ReadByte calls in ReadLine.
			client.ReceiveTimeout = client.SendTimeout = timeout;
			networkStream = client.GetStream();
			stream = networkStream;
		}

		public virtual void Close()
		{
			if (client != null)
			{
				try
				{
					// Closing may throw IOException on a dropped connection; it is swallowed so
					// the client is still closed and cleared.
					stream.Close();
				}
				catch (IOException)
				{
				}
				client.Close();
			}
			client = null;
		}

		/// <summary>
		/// Sends the command and returns the server's reply.
		/// </summary>
		public FTPReply SendCommand(string command)
		{
			// Only the log and CommandSent see the mask; the bytes written still hold the real
			// password. The prefix match is case-sensitive.
			string shown = command.StartsWith("PASS ") ? "PASS ********" : command;
			log.Debug("---> " + shown);
			if (CommandSent != null)
				CommandSent(this, new FTPMessageEventArgs(shown));
			byte[] bytes = encoding.GetBytes(command + "\r\n");
			stream.Write(bytes, 0, bytes.Length);
			stream.Flush();
			// Exactly one reply is read per command, so an unread earlier reply would be returned
			// here instead.
			return ReadReply();
		}

		/// <summary>
		/// Reads one reply, all lines of a multi-line one.
		/// </summary>
		public FTPReply ReadReply()
		{
			string line = ReadLine();
			if (line == null)
				throw new FTPException("The server closed the connection");
			if (line.Length < 3)
				throw new FTPException("Invalid reply: " + line);
			string code = line.Substring(0, 3);
			List<string> lines = new List<string>();
			// Text after the separator at index 3: "220 Ready" gives "Ready", a bare "220" gives
			// "".
			lines.Add(line.Length > 4 ? line.Substring(4) : "");
			// A hyphen after the code starts a multi-line reply that ends at a line beginning with
			// the same code and a space: "230-Hi", "Rules", "230 Done" yields Hi, Rules, Done.
			if (line.Length > 3 && line[3] == '-')
			{
				while (true)
				{
					line = ReadLine();
					if (line == null)
						throw new FTPException("The server closed the connection");
					if (line.StartsWith(code + " "))
					{
						lines.Add(line.Substring(4));
						break;
					}
					// Lines prefixed "code-" lose the prefix; other continuation lines are kept
					// whole.
					lines.Add(line.StartsWith(code + "-") ? line.Substring(4) : line);
				}
			}
			// The reply text is the final, terminating line.
			FTPReply reply = new FTPReply(code, lines[lines.Count - 1], lines.ToArray());
			log.Debug(reply.ToString());
			if (ReplyReceived != null)
				ReplyReceived(this, new FTPMessageEventArgs(reply.ToString()));
			return reply;
		}

		/// <summary>
		/// The reply when its code is one of the expected ones; otherwise FTPException with the
		/// reply's code.
		/// </summary>
		public FTPReply ValidateReply(FTPReply reply, params string[] expectedCodes)
		{
			foreach (string code in expectedCodes)
				if (reply.ReplyCode == code || (code.Length == 1 && reply.ReplyCode.StartsWith(code)))
					return reply;
			throw new FTPException(reply);
		}

		private string ReadLine()
		{
			List<byte> bytes = new List<byte>();
			while (true)
			{
				int b = stream.ReadByte();
				// At end of stream a partial line is returned as is; null only when nothing was
				// read.
				if (b < 0)
					return bytes.Count == 0 ? null : encoding.GetString(bytes.ToArray());
				if (b == '\n')
					break;
				bytes.Add((byte)b);
			}
			// Strips the CR of CRLF, so bare LF endings are accepted too.
			if (bytes.Count > 0 && bytes[bytes.Count - 1] == '\r')
				bytes.RemoveAt(bytes.Count - 1);
			return encoding.GetString(bytes.ToArray());
		}

		/// <summary>
		/// Opens the data connection in the given mode, sends the transfer command and returns
		/// the data stream once the server has accepted it.
		/// </summary>
		public Stream OpenDataStream(FTPConnectMode mode, string command)
		{
			IPAddress remote = ((IPEndPoint)client.Client.RemoteEndPoint).Address;
			if (mode == FTPConnectMode.PASV)
			{
				int dataPort;
				// PASV replies encode a four-number address, so an IPv6 control connection always
				// uses EPSV.
				if (forceConnectModeExtensions || remote.AddressFamily == AddressFamily.InterNetworkV6)
				{
					FTPReply reply = ValidateReply(SendCommand("EPSV"), "229");
					Match m = epsvReply.Match(reply.ReplyText);
					if (!m.Success)
						throw new FTPException("Invalid EPSV reply: " + reply.ReplyText);
					dataPort = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
				}
				else
				{
					FTPReply reply = ValidateReply(SendCommand("PASV"), "227");
					Match m = pasvReply.Match(reply.ReplyText);
					if (!m.Success)
						throw new FTPException("Invalid PASV reply: " + reply.ReplyText);
					dataPort = int.Parse(m.Groups[5].Value) * 256 + int.Parse(m.Groups[6].Value);
				}
				// the control connection's address is used, whatever address the reply names
				TcpClient data = ProxySettings.Connect(proxySettings, socks, remote.ToString(), dataPort, timeout);
				data.ReceiveTimeout = data.SendTimeout = timeout;
				// The data connection is opened before the transfer command is sent.
				ValidateReply(SendCommand(command), "125", "150");
				return WrapDataStream(data.GetStream());
			}
			IPAddress local = ((IPEndPoint)client.Client.LocalEndPoint).Address;
			// Port 0 lets the system choose a free port; backlog 1 as one connection is expected.
			TcpListener listener = new TcpListener(local, 0);
			listener.Start(1);
			try
			{
				int localPort = ((IPEndPoint)listener.LocalEndpoint).Port;
				// Family 1 is IPv4, 2 is IPv6, e.g. "EPRT |1|address|5001|".
				if (forceConnectModeExtensions || local.AddressFamily == AddressFamily.InterNetworkV6)
					ValidateReply(SendCommand(string.Format("EPRT |{0}|{1}|{2}|",
						local.AddressFamily == AddressFamily.InterNetworkV6 ? 2 : 1, local, localPort)), "200");
				else
					ValidateReply(SendCommand("PORT " + local.ToString().Replace('.', ',') + "," + (localPort / 256) + "," + (localPort % 256)), "200");
				// The server connects only after the transfer command, so it is sent before
				// accepting.
				ValidateReply(SendCommand(command), "125", "150");
				IAsyncResult accepting = listener.BeginAcceptTcpClient(null, null);
				// A timeout of zero or less waits without limit.
				if (!accepting.AsyncWaitHandle.WaitOne(timeout > 0 ? timeout : System.Threading.Timeout.Infinite))
					throw new FTPException("The server did not open the data connection");
				TcpClient data = listener.EndAcceptTcpClient(accepting);
				data.ReceiveTimeout = data.SendTimeout = timeout;
				return WrapDataStream(data.GetStream());
			}
			finally
			{
				// Stopping the listener does not close the client already accepted from it.
				listener.Stop();
			}
		}

		/// <summary>
		/// The stream through which data is transferred; a secure connection wraps it.
		/// </summary>
		protected virtual Stream WrapDataStream(Stream dataStream)
		{
			return dataStream;
		}
	}
}
