using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using EnterpriseDT.Net.Proxy;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.Socks;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// Base of the protocol clients (FTP/FTPS, SFTP, SCP, HTTP) that a connection switches
	/// between: the settings they share, the file operations each implements, and the copy loop
	/// that reports progress, limits the rate and can be cancelled.
	/// </summary>
	public abstract class FileTransferClient
	{
		private string remoteHost;
		private int controlPort = -1;
		private int timeout = 120000;
		private int maxTransferRate = -1;
		private bool closeStreamsAfterTransfer = true;
		private bool deleteOnFailure = true;
		private int transferBufferSize = 4096;
		private long transferNotifyInterval = 4096;
		private bool transferNotifyListings = true;
		private ProxySettings proxySettings = new ProxySettings();
		protected internal SocksContext socks;
		protected internal ILogTag logTag;
		private volatile bool cancelTransfer;
		protected string[] welcomeMessage;

		public event FTPMessageHandler CommandSent;

		public event FTPMessageHandler ReplyReceived;

		public event BytesTransferredHandler BytesTransferred;

		public virtual string RemoteHost
		{
			get { return remoteHost; }
			set { remoteHost = value; }
		}

		/// <summary>
		/// The server's port; -1 for the protocol's default.
		/// </summary>
		public int ControlPort
		{
			get { return controlPort; }
			set { controlPort = value; }
		}

		public int RemotePort
		{
			get { return controlPort; }
			set { controlPort = value; }
		}

		/// <summary>
		/// Timeout of socket operations in milliseconds; 0 for none.
		/// </summary>
		public int Timeout
		{
			get { return timeout; }
			set { timeout = value; }
		}

		/// <summary>
		/// Bytes per second at most; -1 or 0 for no limit.
		/// </summary>
		public int MaxTransferRate
		{
			get { return maxTransferRate; }
			set { maxTransferRate = value; }
		}

		public bool CloseStreamsAfterTransfer
		{
			get { return closeStreamsAfterTransfer; }
			set { closeStreamsAfterTransfer = value; }
		}

		/// <summary>
		/// Whether a partly downloaded local file is deleted when the download fails.
		/// </summary>
		public bool DeleteOnFailure
		{
			get { return deleteOnFailure; }
			set { deleteOnFailure = value; }
		}

		public int TransferBufferSize
		{
			get { return transferBufferSize; }
			set { transferBufferSize = value; }
		}

		/// <summary>
		/// Bytes between two BytesTransferred events.
		/// </summary>
		public long TransferNotifyInterval
		{
			get { return transferNotifyInterval; }
			set { transferNotifyInterval = value; }
		}

		public bool TransferNotifyListings
		{
			get { return transferNotifyListings; }
			set { transferNotifyListings = value; }
		}

		public ProxySettings ProxySettings
		{
			get { return proxySettings; }
			set { proxySettings = value; }
		}

		public SocksContext SocksContext
		{
			get { return socks; }
			set { socks = value; }
		}

		public ILogTag LogTag
		{
			get { return logTag; }
			set { logTag = value; }
		}

		public virtual string[] WelcomeMessage
		{
			get { return welcomeMessage; }
		}

		public abstract bool IsConnected { get; }

		public abstract void Connect();

		/// <summary>
		/// Logs in; protocols that log in while connecting do nothing here.
		/// </summary>
		public virtual void Login(string user, string password)
		{
		}

		public abstract void Quit();

		public abstract void QuitImmediately();

		public abstract string Pwd();

		public abstract void ChDir(string dir);

		/// <summary>
		/// The error for an operation the protocol can't do; the operations below that not every
		/// protocol has throw it unless a client overrides them.
		/// </summary>
		protected virtual Exception NotSupported()
		{
			return new FTPException("Operation not supported by this protocol");
		}

		public virtual FTPFile[] DirDetails(string dir)
		{
			throw NotSupported();
		}

		public virtual string[] Dir(string dir)
		{
			throw NotSupported();
		}

		/// <summary>
		/// Writes the remote file into the stream.
		/// </summary>
		public abstract void Get(Stream destination, string remoteFile);

		/// <summary>
		/// Stores the stream's content as the remote file, or appends it.
		/// </summary>
		public abstract void Put(Stream source, string remoteFile, bool append);

		public virtual void Delete(string remoteFile)
		{
			throw NotSupported();
		}

		public virtual void Rename(string from, string to)
		{
			throw NotSupported();
		}

		public virtual void MkDir(string dir)
		{
			throw NotSupported();
		}

		public virtual void RmDir(string dir)
		{
			throw NotSupported();
		}

		public abstract long Size(string remoteFile);

		public abstract DateTime ModTime(string remoteFile);

		public void CancelTransfer()
		{
			cancelTransfer = true;
		}

		protected void OnCommandSent(string message)
		{
			FTPMessageHandler handler = CommandSent;
			if (handler != null)
				handler(this, new FTPMessageEventArgs(message));
		}

		protected void OnReplyReceived(string message)
		{
			FTPMessageHandler handler = ReplyReceived;
			if (handler != null)
				handler(this, new FTPMessageEventArgs(message));
		}

		/// <summary>
		/// Copies the stream to its end, raising BytesTransferred every TransferNotifyInterval
		/// bytes and at the end, keeping to MaxTransferRate; CancelTransfer stops it with an
		/// FTPTransferCancelledException.
		/// </summary>
		protected long Copy(Stream from, Stream to, string remoteFile)
		{
			cancelTransfer = false;
			byte[] buffer = new byte[Math.Max(512, transferBufferSize)];
			long total = 0;
			long notified = 0;
			Stopwatch watch = Stopwatch.StartNew();
			int read;
			while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
			{
				if (cancelTransfer)
					throw new FTPTransferCancelledException();
				to.Write(buffer, 0, read);
				total += read;
				if (transferNotifyInterval > 0 && total - notified >= transferNotifyInterval)
				{
					notified = total;
					OnBytesTransferred(remoteFile, total);
				}
				if (maxTransferRate > 0)
				{
					long due = total * 1000 / maxTransferRate - watch.ElapsedMilliseconds;
					if (due > 0)
						Thread.Sleep((int)Math.Min(due, 1000));
				}
			}
			to.Flush();
			if (total != notified)
				OnBytesTransferred(remoteFile, total);
			return total;
		}

		protected void OnBytesTransferred(string remoteFile, long byteCount)
		{
			BytesTransferredHandler handler = BytesTransferred;
			if (handler != null)
				handler(this, new BytesTransferredEventArgs(remoteFile, byteCount, 0));
		}
	}

	/// <summary>
	/// A transfer stopped by CancelTransfer.
	/// </summary>
	public class FTPTransferCancelledException : FTPException
	{
		public FTPTransferCancelledException()
			: base("Transfer cancelled")
		{
		}
	}
}
