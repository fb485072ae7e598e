/*
 * Talks FTP over a control connection held in control_, which Connect builds anew each time and
 * ConnectControlChannel opens and greets. Commands go through Quote or straight to control_, and
 * replies are checked by ValidateReply against the codes that count as success, with the last
 * checked reply kept in lastValidReply. Listings and transfers open a data stream through
 * control_, read or write it, then read the server's closing reply. The transfer type is sent
 * before the first transfer or size query and again only after it changes; MODE Z wraps the data
 * streams in deflate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// The FTP client: plain FTP over sockets, with the control connection in control_. The
	/// FTPS client derives from it and replaces the control connection with a secure one.
	/// </summary>
	public class ExFTPClient : FileTransferClient
	{
		private readonly Logger log = Logger.GetLogger("ExFTPClient");
		/// <summary>
		/// Null until the first Connect; replaced, not reused, on each later Connect.
		/// </summary>
		protected internal FTPControlSocket control_;
		protected internal FTPReply lastValidReply;
		private Encoding controlEncoding;
		private bool encryptionDisabled;
		private bool forceConnectModeExtensions;
		private FTPConnectMode connectMode = FTPConnectMode.PASV;
		private FTPTransferType transferType = FTPTransferType.BINARY;
		/// <summary>
		/// Whether the current TYPE has already been sent on this control connection.
		/// </summary>
		private bool typeSent;
		private bool showHiddenFiles;
		/// <summary>
		/// Set once MODE Z is accepted; cleared whenever the control channel connects again.
		/// </summary>
		private bool modeZ;

		public Encoding ControlEncoding
		{
			get { return controlEncoding; }
			set { controlEncoding = value; }
		}

		/// <summary>
		/// Set for servers on which encryption must not be used.
		/// </summary>
		public bool EncryptionDisabled
		{
			get { return encryptionDisabled; }
			set { encryptionDisabled = value; }
		}

		public bool ForceConnectModeExtensions
		{
			get { return forceConnectModeExtensions; }
			set
			{
				forceConnectModeExtensions = value;
				// Passed on at once when a control connection exists; Connect copies it to each
				// new one.
				if (control_ != null)
					control_.ForceConnectModeExtensions = value;
			}
		}

		public FTPConnectMode ConnectMode
		{
			get { return connectMode; }
			set { connectMode = value; }
		}

		public FTPTransferType TransferType
		{
			get { return transferType; }
			set
			{
				// Stays true only while the type is unchanged, so switching from BINARY to ASCII
				// makes the next transfer send TYPE A.
				typeSent = typeSent && transferType == value;
				transferType = value;
			}
		}

		/// <summary>
		/// Lists hidden files too (LIST -a).
		/// </summary>
		public bool ShowHiddenFiles
		{
			get { return showHiddenFiles; }
			set { showHiddenFiles = value; }
		}

		public FTPReply LastValidReply
		{
			get { return lastValidReply; }
		}

		public override bool IsConnected
		{
			get { return control_ != null && control_.IsConnected; }
		}

		/// <summary>
		/// Throws unless the client is connected (or not connected) as expected.
		/// </summary>
		protected void CheckConnectionState(bool expectConnected)
		{
			if (expectConnected && !IsConnected)
				throw new FTPException("The FTP client has not yet connected to the server. The requested action cannot be performed until after a connection has been established.");
			if (!expectConnected && IsConnected)
				throw new FTPException("The FTP client has already been connected to the server. The requested action must be performed before a connection is established.");
		}

		public override void Connect()
		{
			CheckConnectionState(false);
			if (RemoteHost == null)
				throw new FTPException("RemoteHost not set.");
			if (RemotePort < 0)
				RemotePort = 21;
			control_ = new FTPControlSocket(socks, ProxySettings, RemoteHost, RemotePort, ControlEncoding, logTag);
			control_.ForceConnectModeExtensions = forceConnectModeExtensions;
			ConnectControlChannel();
		}

		/// <summary>
		/// Connects control_ and reads the server's greeting.
		/// </summary>
		protected void ConnectControlChannel()
		{
			control_.Timeout = Timeout;
			// Each new control_ gets its own handlers, which forward its messages as this client's
			// events.
			control_.CommandSent += delegate(object sender, FTPMessageEventArgs e) { OnCommandSent(e.Message); };
			control_.ReplyReceived += delegate(object sender, FTPMessageEventArgs e) { OnReplyReceived(e.Message); };
			// A new control connection starts with neither TYPE nor MODE Z sent.
			typeSent = false;
			modeZ = false;
			control_.Connect();
			try
			{
				FTPReply reply = control_.ReadReply();
				lastValidReply = control_.ValidateReply(reply, "220");
				welcomeMessage = reply.ReplyData;
			}
			catch
			{
				// A greeting other than 220, or none at all, closes the socket before the error
				// propagates.
				control_.Close();
				throw;
			}
		}

		public override void Login(string user, string password)
		{
			CheckConnectionState(true);
			FTPReply reply = control_.ValidateReply(control_.SendCommand("USER " + user), "230", "331");
			// 230 means logged in on the user name alone; 331 asks for the password, which must
			// then get 230 or 202.
			if (reply.ReplyCode == "331")
				reply = control_.ValidateReply(control_.SendCommand("PASS " + password), "230", "202");
			lastValidReply = reply;
		}

		public override void Quit()
		{
			CheckConnectionState(true);
			try
			{
				lastValidReply = control_.ValidateReply(control_.SendCommand("QUIT"), "221", "226");
			}
			finally
			{
				// The socket is closed even when QUIT fails or gets an unexpected code.
				control_.Close();
			}
		}

		public override void QuitImmediately()
		{
			if (control_ != null)
				control_.Close();
		}

		/// <summary>
		/// Sends a command and checks the reply against the given codes.
		/// </summary>
		public FTPReply Quote(string command, params string[] validCodes)
		{
			CheckConnectionState(true);
			FTPReply reply = control_.SendCommand(command);
			// With no codes the reply is not checked, yet it is still kept as the last valid
			// reply.
			if (validCodes != null && validCodes.Length > 0)
				reply = control_.ValidateReply(reply, validCodes);
			lastValidReply = reply;
			return reply;
		}

		/// <summary>
		/// Sends a SITE command; any success reply is accepted.
		/// </summary>
		public FTPReply Site(string command)
		{
			return Quote("SITE " + command, "2");
		}

		/// <summary>
		/// Switches data transfers to zlib compression (MODE Z).
		/// </summary>
		public void EnableModeZCompression()
		{
			Quote("MODE Z", "200");
			modeZ = true;
		}

		public override string Pwd()
		{
			FTPReply reply = Quote("PWD", "257");
			string text = reply.ReplyText;
			int start = text.IndexOf('"');
			int end = text.LastIndexOf('"');
			// The path is taken between the first and last double quote, with doubled quotes
			// undone: a reply text of "/a""b" is current directory gives /a"b. Without a quoted
			// part the whole text is returned.
			return start >= 0 && end > start ? text.Substring(start + 1, end - start - 1).Replace("\"\"", "\"") : text;
		}

		public override void ChDir(string dir)
		{
			Quote("CWD " + dir, "250", "200");
		}

		public void CdUp()
		{
			Quote("CDUP", "250", "200");
		}

		public override FTPFile[] DirDetails(string dir)
		{
			string command = showHiddenFiles ? "LIST -a" : "LIST";
			// Each entry's Path is the listed directory joined with its name.
			FTPFile[] files = new FTPFileParser().Parse(ReadListing(string.IsNullOrEmpty(dir) ? command : command + " " + dir));
			foreach (FTPFile file in files)
				file.Path = EnterpriseDT.Util.PathUtil.Combine(dir, file.Name);
			return files;
		}

		public override string[] Dir(string dir)
		{
			return ReadListing(string.IsNullOrEmpty(dir) ? "NLST" : "NLST " + dir);
		}

		private string[] ReadListing(string command)
		{
			CheckConnectionState(true);
			List<string> lines = new List<string>();
			try
			{
				// Lines are decoded with the command encoding, or UTF-8 when none is set.
				using (StreamReader reader = new StreamReader(OpenData(command), ControlEncoding ?? Encoding.UTF8))
				{
					string line;
					while ((line = reader.ReadLine()) != null)
						lines.Add(line);
				}
			}
			catch (FTPException ex)
			{
				// an empty directory is reported as an error by some servers
				if (ex.ReplyCode == 450 || ex.ReplyCode == 550)
					return new string[0];
				// On 450 or 550 the error was the reply to the listing command itself, so no
				// closing reply is read.
				throw;
			}
			// After the data stream ends the server sends 226 or 250 on the control connection;
			// reading it here keeps replies in step with commands.
			lastValidReply = control_.ValidateReply(control_.ReadReply(), "226", "250");
			return lines.ToArray();
		}

		public override void Get(Stream destination, string remoteFile)
		{
			CheckConnectionState(true);
			// TYPE must precede RETR; SendType skips it when it was already sent.
			SendType(transferType);
			try
			{
				using (Stream data = OpenData("RETR " + remoteFile))
				{
					if (modeZ)
					{
						// MODE Z data starts with the two-byte zlib header, which DeflateStream
						// does not accept, so it is skipped and the raw deflate data after it is
						// inflated.
						data.ReadByte();
						data.ReadByte();
						// leaveOpen keeps the inflater from closing data; the outer using closes
						// it once.
						using (DeflateStream inflater = new DeflateStream(data, CompressionMode.Decompress, true))
							Copy(inflater, destination, remoteFile);
					}
					else
						Copy(data, destination, remoteFile);
				}
			}
			catch (FTPTransferCancelledException)
			{
				// the server answers the closed data connection: read that reply, or the next command gets it
				control_.ReadReply();
				throw;
			}
			lastValidReply = control_.ValidateReply(control_.ReadReply(), "226", "250");
		}

		public override void Put(Stream source, string remoteFile, bool append)
		{
			CheckConnectionState(true);
			SendType(transferType);
			try
			{
				using (Stream data = OpenData((append ? "APPE " : "STOR ") + remoteFile))
				{
					if (modeZ)
					{
						// The two-byte zlib header, which DeflateStream does not write itself,
						// goes out before the deflated data.
						data.WriteByte(0x78);
						data.WriteByte(0x9C);
						using (DeflateStream deflater = new DeflateStream(data, CompressionMode.Compress, true))
							Copy(source, deflater, remoteFile);
					}
					else
						Copy(source, data, remoteFile);
				}
			}
			catch (FTPTransferCancelledException)
			{
				// the server answers the closed data connection: read that reply, or the next command gets it
				control_.ReadReply();
				throw;
			}
			lastValidReply = control_.ValidateReply(control_.ReadReply(), "226", "250");
		}

		public override void Delete(string remoteFile)
		{
			Quote("DELE " + remoteFile, "250", "200");
		}

		public override void Rename(string from, string to)
		{
			// RNFR must get 350; otherwise it throws and RNTO is never sent.
			Quote("RNFR " + from, "350");
			Quote("RNTO " + to, "250", "200");
		}

		public override void MkDir(string dir)
		{
			Quote("MKD " + dir, "257", "250");
		}

		public override void RmDir(string dir)
		{
			Quote("RMD " + dir, "250", "257");
		}

		public override long Size(string remoteFile)
		{
			// The transfer type is sent first, since the size a server reports can depend on it.
			SendType(transferType);
			return long.Parse(Quote("SIZE " + remoteFile, "213").ReplyText.Trim(), CultureInfo.InvariantCulture);
		}

		public override DateTime ModTime(string remoteFile)
		{
			string stamp = Quote("MDTM " + remoteFile, "213").ReplyText.Trim();
			// MDTM gives yyyyMMddHHmmss, possibly followed by a fraction; only the first 14
			// characters are parsed, as UTC, then converted to local time.
			return DateTime.ParseExact(stamp.Length > 14 ? stamp.Substring(0, 14) : stamp, "yyyyMMddHHmmss",
				CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal).ToLocalTime();
		}

		private Stream OpenData(string command)
		{
			return control_.OpenDataStream(connectMode, command);
		}

		private void SendType(FTPTransferType type)
		{
			// Skipped while the current type is already sent; the TransferType setter and a new
			// control channel clear the flag.
			if (typeSent)
				return;
			Quote(type == FTPTransferType.ASCII ? "TYPE A" : "TYPE I", "200");
			typeSent = true;
		}
	}
}
