/*
 * Wraps a protocol client as a component: settings live mostly in the FTP client and are mirrored
 * to the HTTP client, and activeClient, chosen by Protocol, does the work. Each synchronous
 * operation takes clientLock, checks the connection state, raises a waited, cancelable event
 * before acting and another afterwards, both delivered through InvokeEventHandler on
 * ParentControl's thread when it has one. Each Begin method queues an FTPTask; one background
 * thread, started on demand and ended after 30 idle seconds, finds by reflection the public method
 * marked with the task's MethodIdentifier and runs it, and the End method waits and rethrows its
 * error. Settings persist as XML built from baseXmlProperties through type converters, which also
 * serves serialization, CopyProperties and ClearProperties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using EnterpriseDT.Net.Http;
using EnterpriseDT.Net.Proxy;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.Socks;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// A file-transfer connection as a component: its settings (with change notification and
	/// XML persistence), synchronous operations through the active protocol client,
	/// asynchronous Begin/End operations run one after the other on the connection's task
	/// thread, and events raised on the GUI thread of ParentControl.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExFTPConnection.XmlConverter))]
	public class ExFTPConnection : Component, ISerializable, Forms.IFTPComponent
	{
		/// <summary>
		/// The persisted settings, written and read in this order by name through reflection, so
		/// each must name a public property of the runtime type. Protocol comes first, so the
		/// client it selects is in place before the rest are set.
		/// </summary>
		private static readonly string[] baseXmlProperties =
		{
			"Protocol", "ServerAddress", "ServerPort", "UserName", "Password", "ServerDirectory", "AutoLogin",
			"TransferType", "ConnectMode", "Timeout", "MaxTransferRate", "CompressionPreferred",
			"CloseStreamsAfterTransfer", "DeleteOnFailure", "ShowHiddenFiles", "TransferBufferSize",
			"TransferNotifyInterval", "TransferNotifyListings", "ForceConnectModeExtensions"
		};

		private readonly Logger log = Logger.GetLogger("ExFTPConnection");
		protected FileTransferProtocol ftpType = FileTransferProtocol.FTP;
		/// <summary>
		/// Taken by every synchronous operation, including those the task thread runs, so one
		/// command sequence at a time reaches the client. Monitor locks are reentrant, which lets
		/// DownloadMultiple and UploadMultiple call other locked methods.
		/// </summary>
		protected readonly object clientLock = new object();
		/// <summary>
		/// The client operations go through: ftpClient or httpClient, switched by Protocol or by a
		/// derived class.
		/// </summary>
		private FileTransferClient activeClient;
		/// <summary>
		/// Always the FTP client; many property getters read it whatever protocol is active.
		/// </summary>
		private readonly ExFTPClient ftpClient;
		protected readonly HTTPClient httpClient = new HTTPClient();
		protected string localDir;
		protected bool compressionPreferred_;
		/// <summary>
		/// When false, RaiseEvent and the client message handlers raise nothing; PropertyChanged is
		/// governed by loadingProperties instead.
		/// </summary>
		protected bool areEventsEnabled = true;
		/// <summary>
		/// Set during ParseXml: PropertyChanged is not raised and setting ServerDirectory only
		/// stores the value.
		/// </summary>
		protected bool loadingProperties;
		private bool multiTransferSleepEnabled = true;
		private string userName;
		private string password;
		private string serverDirectory;
		private bool autoLogin = true;
		private ILogTag logTag;
		private Control parentControl;
		private object tag;
		private string name;
		private TimeSpan timeDifference = TimeSpan.Zero;

		/// <summary>
		/// Pending asynchronous tasks; also the lock and monitor that BeginTask, RunTasks and
		/// CancelTask share.
		/// </summary>
		private readonly Queue<FTPTask> tasks = new Queue<FTPTask>();
		/// <summary>
		/// The thread running RunTasks, or null when none runs; set and cleared only while tasks is
		/// locked.
		/// </summary>
		private Thread taskThread;
		/// <summary>
		/// The task now running, read by InvokeEventHandler for task IDs and by CancelTask.
		/// </summary>
		private FTPTask currentTask;
		/// <summary>
		/// Volatile because IsTransferring is read from other threads while a transfer runs.
		/// </summary>
		private volatile bool transferring;

		public event FTPConnectionEventHandler Connecting;
		public event FTPConnectionEventHandler Connected;
		public event FTPConnectionEventHandler Closing;
		public event FTPConnectionEventHandler Closed;
		public event FTPDirectoryEventHandler ServerDirectoryChanging;
		public event FTPDirectoryEventHandler ServerDirectoryChanged;
		public event FTPDirectoryEventHandler LocalDirectoryChanging;
		public event FTPDirectoryEventHandler LocalDirectoryChanged;
		public event FTPDirectoryListEventHandler DirectoryListing;
		public event FTPDirectoryListEventHandler DirectoryListed;
		public event FTPFileTransferEventHandler Uploading;
		public event FTPFileTransferEventHandler Uploaded;
		public event FTPFileTransferEventHandler Downloading;
		public event FTPFileTransferEventHandler Downloaded;
		public event FTPFileTransferEventHandler Deleted;
		public event FTPFileRenameEventHandler RenamedFile;
		public event FTPLoadSaveEventHandler PropertiesLoaded;
		public event BytesTransferredHandler BytesTransferred;
		public event FTPErrorEventHandler Error;
		public event FTPMessageHandler CommandSent;
		public event FTPMessageHandler ReplyReceived;
		public event PropertyChangedEventHandler PropertyChanged;

		public ExFTPConnection()
			: this(new ExFTPClient())
		{
		}

		protected ExFTPConnection(ExFTPClient ftpClient)
		{
			// A derived class passes its own client, which then serves as the FTP client for every
			// setting.
			this.ftpClient = ftpClient;
			activeClient = ftpClient;
			ftpClient.CommandSent += ftpClient_CommandSent;
			ftpClient.ReplyReceived += ftpClient_ReplyReceived;
			ftpClient.BytesTransferred += ftpClient_BytesTransferred;
			// Both clients report progress through one handler, so BytesTransferred fires
			// whichever protocol is active.
			httpClient.BytesTransferred += ftpClient_BytesTransferred;
			// The HTTP client starts with the same proxy settings object as the FTP client.
			httpClient.ProxySettings = ftpClient.ProxySettings;
		}

		/// <summary>
		/// Deserialization constructor: the settings come from the XML saved by GetObjectData.
		/// </summary>
		protected ExFTPConnection(SerializationInfo information, StreamingContext context)
			: this(new ExFTPClient())
		{
			// Restores through the same XML as ReadXml, so only the settings in the XML come back;
			// the rest keep the defaults of a new connection.
			ReadXml(information.GetString("Xml"));
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Xml", GetXml());
		}

		#region Clients

		protected FileTransferClient ActiveClient
		{
			get { return activeClient; }
			// Changes the client without touching ftpType, so the caller keeps the two in step.
			set { activeClient = value; }
		}

		protected FileTransferClient ExActiveClient
		{
			get { return activeClient; }
		}

		protected bool MultiTransferSleepEnabled
		{
			get { return multiTransferSleepEnabled; }
			set { multiTransferSleepEnabled = value; }
		}

		protected void ftpClient_CommandSent(object sender, FTPMessageEventArgs e)
		{
			// Re-raised with the connection as sender and fresh arguments, without waiting for the
			// handler.
			if (areEventsEnabled && CommandSent != null)
				InvokeEventHandler(CommandSent, this, new FTPMessageEventArgs(e.Message));
		}

		protected void ftpClient_ReplyReceived(object sender, FTPMessageEventArgs e)
		{
			if (areEventsEnabled && ReplyReceived != null)
				InvokeEventHandler(ReplyReceived, this, new FTPMessageEventArgs(e.Message));
		}

		protected void ftpClient_BytesTransferred(object sender, BytesTransferredEventArgs e)
		{
			if (areEventsEnabled && BytesTransferred != null)
				InvokeEventHandler(BytesTransferred, this, new BytesTransferredEventArgs(e.RemoteFile, e.ByteCount, e.ResumeOffset));
		}

		#endregion

		#region Properties

		[Category("Connection")]
		[DefaultValue(FileTransferProtocol.FTP)]
		public virtual FileTransferProtocol Protocol
		{
			get { return ftpType; }
			set
			{
				// The protocol can only change while disconnected.
				CheckConnection(false);
				bool changed = ftpType != value;
				// Only HTTP and FTP are served here; any other value throws before ftpType
				// changes.
				if (value == FileTransferProtocol.HTTP)
					activeClient = httpClient;
				else if (value == FileTransferProtocol.FTP)
					activeClient = ftpClient;
				else
					throw new FTPException("Protocol " + value + " requires SecureFTPConnection");
				ftpType = value;
				if (changed)
					OnPropertyChanged("Protocol");
			}
		}

		[Category("Connection")]
		[DefaultValue(null)]
		public virtual string ServerAddress
		{
			get { return ftpClient.RemoteHost; }
			set
			{
				bool changed = ServerAddress != value;
				// Both clients get the address, so a later Protocol switch needs no re-entry.
				ftpClient.RemoteHost = value;
				httpClient.RemoteHost = value;
				if (changed)
					OnPropertyChanged("ServerAddress");
			}
		}

		[Category("Connection")]
		[DefaultValue(21)]
		public virtual int ServerPort
		{
			// A negative client port reads as 21: with ControlPort -1, ServerPort is 21, and
			// setting 21 then raises no PropertyChanged even though the stored port changes from
			// -1.
			get { return ftpClient.ControlPort < 0 ? 21 : ftpClient.ControlPort; }
			set
			{
				bool changed = ServerPort != value;
				ftpClient.ControlPort = value;
				httpClient.ControlPort = value;
				if (changed)
					OnPropertyChanged("ServerPort");
			}
		}

		[Category("Connection")]
		[DefaultValue(null)]
		public virtual string UserName
		{
			get { return userName; }
			set
			{
				bool changed = userName != value;
				userName = value;
				if (changed)
					OnPropertyChanged("UserName");
			}
		}

		[Category("Connection")]
		[DefaultValue(null)]
		[PasswordPropertyText(true)]
		public virtual string Password
		{
			get { return password; }
			set
			{
				bool changed = password != value;
				password = value;
				if (changed)
					OnPropertyChanged("Password");
			}
		}

		/// <summary>
		/// Whether Connect also logs in.
		/// </summary>
		[Category("Connection")]
		[DefaultValue(true)]
		public bool AutoLogin
		{
			get { return autoLogin; }
			set
			{
				bool changed = autoLogin != value;
				autoLogin = value;
				if (changed)
					OnPropertyChanged("AutoLogin");
			}
		}

		/// <summary>
		/// The working directory on the server; set before connecting, it is entered after the
		/// login.
		/// </summary>
		[Category("Connection")]
		[DefaultValue(null)]
		public string ServerDirectory
		{
			get { return serverDirectory; }
			set
			{
				// While connected under a protocol other than HTTP, the value is sent as a
				// directory change; the stored value then is the server's PWD answer, and
				// ChangeWorkingDirectory raises the events. Otherwise, including while XML is
				// loading, it is only stored.
				if (IsConnected && ftpType != FileTransferProtocol.HTTP && !loadingProperties)
					ChangeWorkingDirectory(value);
				else
				{
					bool changed = serverDirectory != value;
					serverDirectory = value;
					if (changed)
						OnPropertyChanged("ServerDirectory");
				}
			}
		}

		/// <summary>
		/// The local directory that relative local paths refer to.
		/// </summary>
		[Category("Connection")]
		[DefaultValue(null)]
		public string LocalDirectory
		{
			get { return localDir; }
			set
			{
				if (localDir == value)
					return;
				string old = localDir;
				FTPDirectoryEventArgs e = new FTPDirectoryEventArgs(true, old, value, null);
				// Waited for, so a handler can set Cancel before the check below; a cancel keeps
				// the old directory.
				RaiseEvent(LocalDirectoryChanging, e, true);
				if (e.Cancel)
					return;
				// Null is allowed and makes local paths be used as given; a missing directory
				// throws after Changing was raised and before anything changes.
				if (value != null && !Directory.Exists(value))
					throw new DirectoryNotFoundException(value);
				localDir = value;
				RaiseEvent(LocalDirectoryChanged, new FTPDirectoryEventArgs(false, old, value, null), false);
				OnPropertyChanged("LocalDirectory");
			}
		}

		[Category("Transfer")]
		[DefaultValue(FTPTransferType.BINARY)]
		public FTPTransferType TransferType
		{
			get { return ftpClient.TransferType; }
			set
			{
				bool changed = TransferType != value;
				// The client forgets that TYPE was sent when the type changes, so the next
				// transfer sends the new one.
				ftpClient.TransferType = value;
				if (changed)
					OnPropertyChanged("TransferType");
			}
		}

		[Category("FTP/FTPS")]
		[DefaultValue(FTPConnectMode.PASV)]
		public FTPConnectMode ConnectMode
		{
			get { return ftpClient.ConnectMode; }
			set
			{
				bool changed = ConnectMode != value;
				ftpClient.ConnectMode = value;
				if (changed)
					OnPropertyChanged("ConnectMode");
			}
		}

		/// <summary>
		/// Use EPSV/EPRT for data connections.
		/// </summary>
		[Category("FTP/FTPS")]
		[DefaultValue(false)]
		public bool ForceConnectModeExtensions
		{
			get { return ftpClient.ForceConnectModeExtensions; }
			set
			{
				bool changed = ForceConnectModeExtensions != value;
				ftpClient.ForceConnectModeExtensions = value;
				if (changed)
					OnPropertyChanged("ForceConnectModeExtensions");
			}
		}

		[Category("Connection")]
		[DefaultValue(120000)]
		public virtual int Timeout
		{
			get { return ftpClient.Timeout; }
			set
			{
				bool changed = Timeout != value;
				ftpClient.Timeout = value;
				httpClient.Timeout = value;
				if (changed)
					OnPropertyChanged("Timeout");
			}
		}

		[Category("Transfer")]
		[DefaultValue(-1)]
		public virtual int MaxTransferRate
		{
			get { return ftpClient.MaxTransferRate; }
			set
			{
				bool changed = MaxTransferRate != value;
				ftpClient.MaxTransferRate = value;
				httpClient.MaxTransferRate = value;
				if (changed)
					OnPropertyChanged("MaxTransferRate");
			}
		}

		[Category("Transfer")]
		[DefaultValue(false)]
		public virtual bool CompressionPreferred
		{
			get { return compressionPreferred_; }
			set
			{
				bool changed = compressionPreferred_ != value;
				compressionPreferred_ = value;
				if (changed)
				{
					// Turning compression on while connected over FTP sends MODE Z at once;
					// turning it off sends nothing, and the client stays in MODE Z until its
					// control channel connects again.
					if (value && IsConnected && ftpType == FileTransferProtocol.FTP)
						ftpClient.EnableModeZCompression();
					OnPropertyChanged("CompressionPreferred");
				}
			}
		}

		[Browsable(false)]
		public virtual SocksContext SocksProxySettings
		{
			get { return ftpClient.SocksContext; }
			set { ftpClient.SocksContext = value; }
		}

		[Category("Connection")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public virtual ProxySettings ProxySettings
		{
			get { return ftpClient.ProxySettings; }
			set
			{
				// Equals compares the old and new settings objects; the new object's own changes
				// are afterwards forwarded as a ProxySettings change.
				bool changed = !Equals(ProxySettings, value);
				ftpClient.ProxySettings = value;
				httpClient.ProxySettings = value;
				value.PropertyChanged += OnProxySettingsChanged;
				if (changed)
					OnPropertyChanged("ProxySettings");
			}
		}

		protected void OnProxySettingsChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("ProxySettings");
		}

		[Category("FTP/FTPS")]
		[DefaultValue(null)]
		public virtual Encoding CommandEncoding
		{
			get { return ftpClient.ControlEncoding; }
			set
			{
				// Encodings are compared by reference, so an equal but distinct instance counts as
				// a change.
				bool changed = !ReferenceEquals(CommandEncoding, value);
				ftpClient.ControlEncoding = value;
				if (changed)
					OnPropertyChanged("CommandEncoding");
			}
		}

		[Category("Transfer")]
		[DefaultValue(true)]
		public virtual bool CloseStreamsAfterTransfer
		{
			get { return ftpClient.CloseStreamsAfterTransfer; }
			set
			{
				bool changed = CloseStreamsAfterTransfer != value;
				ftpClient.CloseStreamsAfterTransfer = value;
				httpClient.CloseStreamsAfterTransfer = value;
				if (changed)
					OnPropertyChanged("CloseStreamsAfterTransfer");
			}
		}

		[Category("Transfer")]
		[DefaultValue(true)]
		public virtual bool DeleteOnFailure
		{
			get { return ftpClient.DeleteOnFailure; }
			set
			{
				bool changed = DeleteOnFailure != value;
				ftpClient.DeleteOnFailure = value;
				httpClient.DeleteOnFailure = value;
				if (changed)
					OnPropertyChanged("DeleteOnFailure");
			}
		}

		[Category("FTP/FTPS")]
		[DefaultValue(false)]
		public virtual bool ShowHiddenFiles
		{
			get { return ftpClient.ShowHiddenFiles; }
			set
			{
				bool changed = ShowHiddenFiles != value;
				ftpClient.ShowHiddenFiles = value;
				if (changed)
					OnPropertyChanged("ShowHiddenFiles");
			}
		}

		[Category("Transfer")]
		[DefaultValue(4096)]
		public virtual int TransferBufferSize
		{
			get { return ftpClient.TransferBufferSize; }
			set
			{
				bool changed = TransferBufferSize != value;
				ftpClient.TransferBufferSize = value;
				httpClient.TransferBufferSize = value;
				if (changed)
					OnPropertyChanged("TransferBufferSize");
			}
		}

		[Category("Transfer")]
		[DefaultValue(4096L)]
		public virtual long TransferNotifyInterval
		{
			get { return ftpClient.TransferNotifyInterval; }
			set
			{
				bool changed = TransferNotifyInterval != value;
				ftpClient.TransferNotifyInterval = value;
				httpClient.TransferNotifyInterval = value;
				if (changed)
					OnPropertyChanged("TransferNotifyInterval");
			}
		}

		[Category("Transfer")]
		[DefaultValue(true)]
		public virtual bool TransferNotifyListings
		{
			get { return ftpClient.TransferNotifyListings; }
			set
			{
				bool changed = TransferNotifyListings != value;
				ftpClient.TransferNotifyListings = value;
				httpClient.TransferNotifyListings = value;
				if (changed)
					OnPropertyChanged("TransferNotifyListings");
			}
		}

		[Browsable(false)]
		public virtual ILogTag LogTag
		{
			get { return logTag; }
			set
			{
				logTag = value;
				ftpClient.LogTag = value;
				httpClient.LogTag = value;
			}
		}

		/// <summary>
		/// The control on whose thread events are raised; null raises them on the thread of the
		/// operation.
		/// </summary>
		[Browsable(false)]
		public Control ParentControl
		{
			get { return parentControl; }
			set { parentControl = value; }
		}

		[Browsable(false)]
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		[Browsable(false)]
		public string Name
		{
			// Without an explicit name, the designer site's name is used, or null outside a
			// designer.
			get { return name ?? (Site != null ? Site.Name : null); }
			set { name = value; }
		}

		/// <summary>
		/// The version of the library.
		/// </summary>
		[Browsable(false)]
		public string Version
		{
			get { return typeof(ExFTPConnection).Assembly.GetName().Version.ToString(); }
		}

		/// <summary>
		/// When the library was built (the time its assembly file was written).
		/// </summary>
		[Browsable(false)]
		public DateTime BuildTimestamp
		{
			// Read from the file system on each call: the last write time of the file the assembly
			// was loaded from.
			get { return File.GetLastWriteTime(typeof(ExFTPConnection).Assembly.Location); }
		}

		[Browsable(false)]
		public bool IsConnected
		{
			// Asks the active client, so it follows Protocol.
			get { return activeClient.IsConnected; }
		}

		[Browsable(false)]
		public bool IsTransferring
		{
			get { return transferring; }
		}

		/// <summary>
		/// How far the server's clock is ahead of this machine's; the times of the server's
		/// files are moved back by it.
		/// </summary>
		[Category("Connection")]
		public TimeSpan TimeDifference
		{
			get { return timeDifference; }
			set
			{
				bool changed = timeDifference != value;
				timeDifference = value;
				if (changed)
					OnPropertyChanged("TimeDifference");
			}
		}

		/// <summary>
		/// Whether the times in listings have seconds: FTP listings give minutes only.
		/// </summary>
		[Browsable(false)]
		public bool TimeIncludesSeconds
		{
			// True only for SFTP, which only a derived class can select, as the Protocol setter
			// here refuses it.
			get { return ftpType == FileTransferProtocol.SFTP; }
		}

		/// <summary>
		/// Identifies the connection in log messages.
		/// </summary>
		[Browsable(false)]
		public int ConnectionHashCode
		{
			// The default object hash, stable for this instance; also part of the task thread's
			// name.
			get { return GetHashCode(); }
		}

		[Browsable(false)]
		internal virtual bool IsControlChannelSecure
		{
			// Plain FTP never secures the control channel; a derived class may override this.
			get { return false; }
		}

		/// <summary>
		/// The last successful reply of the FTP server.
		/// </summary>
		[Browsable(false)]
		public FTPReply LastValidReply
		{
			get { return ftpClient.LastValidReply; }
		}

		#endregion

		#region Events

		protected void OnPropertyChanged(string propertyName)
		{
			// Nothing is raised while XML is loading; Load raises PropertiesLoaded once
			// afterwards, while ReadXml and CopyProperties raise no notice at all.
			if (loadingProperties || PropertyChanged == null)
				return;
			InvokeEventHandler(PropertyChanged, this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Raises the event without waiting for its handler.
		/// </summary>
		protected void InvokeEventHandler(Delegate handler, object sender, EventArgs e)
		{
			InvokeEventHandler(false, false, handler, sender, e);
		}

		/// <summary>
		/// Raises the event on the GUI thread of ParentControl when there is one, waiting for the
		/// handler when wait is set; a handler's exception is logged, or passed on when
		/// throwErrors is set.
		/// </summary>
		protected void InvokeEventHandler(bool wait, bool throwErrors, Delegate handler, object sender, EventArgs e)
		{
			if (handler == null)
				return;
			// Task IDs are stamped only on the task thread while a task runs; events from direct
			// calls carry 0.
			FTPEventArgs ftpArgs = e as FTPEventArgs;
			if (ftpArgs != null)
			{
				FTPTask task = currentTask;
				ftpArgs.TaskID = task != null && Thread.CurrentThread == taskThread ? task.TaskID : 0;
			}
			Control control = parentControl;
			// Marshalled only when the control has a live handle and the caller is on another
			// thread; otherwise the handler runs right here.
			if (control != null && control.IsHandleCreated && !control.IsDisposed && control.InvokeRequired)
			{
				if (ftpArgs != null)
					ftpArgs.IsGuiThread = true;
				try
				{
					// Invoke blocks this thread until the handler returns, which is what lets a
					// Changing handler's Cancel be read afterwards; BeginInvoke only queues it and
					// never passes errors back.
					if (wait)
						control.Invoke(new Action(delegate { Call(throwErrors, handler, sender, e); }));
					else
						control.BeginInvoke(new Action(delegate { Call(false, handler, sender, e); }));
				}
				catch (InvalidOperationException ex)
				{
					// Invoke and BeginInvoke throw this when the handle goes away between the
					// check and the call; the event is then dropped.
					log.Debug("Event not delivered: " + ex.Message);
				}
			}
			else
			{
				if (ftpArgs != null)
					ftpArgs.IsGuiThread = control != null && !control.InvokeRequired;
				Call(throwErrors, handler, sender, e);
			}
		}

		/// <summary>
		/// Runs the method with the arguments on the GUI thread of ParentControl when there is
		/// one, waiting for it when wait is set; its exception is logged, or passed on when
		/// throwErrors is set.
		/// </summary>
		public void InvokeDelegate(bool wait, bool throwErrors, Delegate method, object[] args)
		{
			Control control = parentControl;
			if (control != null && control.IsHandleCreated && !control.IsDisposed && control.InvokeRequired)
			{
				if (wait)
					control.Invoke(new Action(delegate { Call(throwErrors, method, args); }));
				else
					control.BeginInvoke(new Action(delegate { Call(false, method, args); }));
			}
			else
				Call(throwErrors, method, args);
		}

		private void Call(bool throwErrors, Delegate handler, params object[] args)
		{
			try
			{
				// DynamicInvoke wraps a handler's exception in TargetInvocationException; other
				// exceptions, such as an argument mismatch, pass through unchanged.
				handler.DynamicInvoke(args);
			}
			catch (TargetInvocationException ex)
			{
				if (throwErrors)
					throw ex.InnerException;
				log.Error("Error in event handler", ex.InnerException);
			}
		}

		private void RaiseEvent(Delegate handler, FTPEventArgs e, bool wait)
		{
			// Handler errors never leave this method; they are only logged.
			if (areEventsEnabled && handler != null)
				InvokeEventHandler(wait, false, handler, this, e);
		}

		protected virtual void OnConnecting()
		{
			RaiseEvent(Connecting, new FTPConnectionEventArgs(ServerAddress, ServerPort, false, null), false);
		}

		protected virtual void OnConnected(Exception exception)
		{
			RaiseEvent(Connected, new FTPConnectionEventArgs(ServerAddress, ServerPort, IsConnected, exception), false);
		}

		protected virtual void OnLoggingIn(string user, string password, bool hasLoggedIn)
		{
			log.Debug("Logging in as " + user);
		}

		protected virtual void OnLoggedIn(string user, string password, bool hasLoggedIn)
		{
			log.Debug(hasLoggedIn ? "Logged in as " + user : "Login as " + user + " failed");
		}

		internal virtual IEventAggregator NewEventAggregator()
		{
			// Null here; a derived class may supply one.
			return null;
		}

		#endregion

		#region Connecting

		/// <summary>
		/// Throws unless the connection is (or is not) connected as expected.
		/// </summary>
		protected void CheckConnection(bool shouldBeConnected)
		{
			if (shouldBeConnected && !IsConnected)
				throw new FTPException("The connection has not yet been established. The requested action cannot be performed until after a connection has been established.");
			if (!shouldBeConnected && IsConnected)
				throw new FTPException("The connection is already established. The requested action must be performed before a connection is established.");
		}

		/// <summary>
		/// Throws when the method is only for plain FTP and another protocol is in use.
		/// </summary>
		protected virtual void CheckFTPType(bool ftpOnly)
		{
			if (ftpOnly && ftpType != FileTransferProtocol.FTP)
				throw new FTPException("Method/property only valid for FTP");
		}

		[MethodIdentifier(MethodIdentifier.Connect)]
		public virtual void Connect()
		{
			lock (clientLock)
			{
				bool loggedIn = false;
				try
				{
					// A blank address fails before Connecting is raised or a socket is opened.
					if (ServerAddress == null || ServerAddress.Trim() == "")
						throw new ArgumentNullException("ServerAddress");
					OnConnecting();
					activeClient.Connect();
					// HTTP has no login, so it counts as logged in, and PostLogin returns at once
					// for it. False from PerformAutoLogin means AutoLogin is off and Login must be
					// called later.
					loggedIn = ftpType == FileTransferProtocol.HTTP || PerformAutoLogin();
					OnConnected(null);
				}
				catch (Exception e)
				{
					// Set when connecting worked but logging in failed; the session is dropped
					// without QUIT before Connected reports the error.
					if (activeClient.IsConnected)
						activeClient.QuitImmediately();
					OnConnected(e);
					throw;
				}
				// Runs after Connected was raised and outside the try, so an error from entering
				// ServerDirectory propagates with the session still open.
				if (loggedIn)
					PostLogin();
			}
		}

		/// <summary>
		/// Logs in with UserName and Password when AutoLogin is set; true when it did.
		/// </summary>
		protected bool PerformAutoLogin()
		{
			if (!autoLogin)
				return false;
			OnLoggingIn(UserName, Password, false);
			try
			{
				activeClient.Login(UserName, Password);
			}
			catch
			{
				// Reports the failed login, then lets Connect's handler drop the session.
				OnLoggedIn(UserName, Password, false);
				throw;
			}
			OnLoggedIn(UserName, Password, true);
			return true;
		}

		/// <summary>
		/// After the login: enters ServerDirectory, when one was set, and reads the working
		/// directory; switches compression on when it is preferred.
		/// </summary>
		public virtual void PostLogin()
		{
			if (ftpType == FileTransferProtocol.HTTP)
				return;
			string old = serverDirectory;
			// An empty ServerDirectory keeps the directory the server logged in to.
			if (!string.IsNullOrEmpty(serverDirectory))
				activeClient.ChDir(serverDirectory);
			// Written to the field, not the property, so no second CWD is sent; a relative setting
			// is replaced by the absolute path from PWD, e.g. Admin entered from / becomes /Admin.
			serverDirectory = activeClient.Pwd();
			RaiseEvent(ServerDirectoryChanged, new FTPDirectoryEventArgs(false, old, serverDirectory, null), false);
			// MODE Z is tried only for plain FTP; a refusal leaves the session uncompressed and is
			// only logged.
			if (compressionPreferred_ && ftpType == FileTransferProtocol.FTP)
			{
				try
				{
					ftpClient.EnableModeZCompression();
				}
				catch (FTPException ex)
				{
					log.Warn("Failed to enable MODE Z compression: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Logs in, when AutoLogin is off.
		/// </summary>
		public void Login()
		{
			lock (clientLock)
			{
				CheckConnection(true);
				OnLoggingIn(UserName, Password, false);
				// Does not look at AutoLogin; a failure propagates without the failed-login notice
				// that Connect gives.
				activeClient.Login(UserName, Password);
				OnLoggedIn(UserName, Password, true);
				PostLogin();
			}
		}

		public void Close()
		{
			Close(false);
		}

		/// <summary>
		/// Closes the connection; abruptly without saying goodbye to the server.
		/// </summary>
		[MethodIdentifier(MethodIdentifier.Close, typeof(bool))]
		public void Close(bool abruptClose)
		{
			// Cancelled before taking clientLock: a transfer in progress holds the lock, and only
			// stopping it lets Close get in.
			if (abruptClose)
				activeClient.CancelTransfer();
			lock (clientLock)
			{
				RaiseEvent(Closing, new FTPConnectionEventArgs(ServerAddress, ServerPort, IsConnected, null), false);
				try
				{
					if (abruptClose)
						activeClient.QuitImmediately();
					else if (IsConnected)
						activeClient.Quit();
				}
				catch (Exception ex)
				{
					// A failed QUIT is logged and the socket dropped, so Close does not throw for
					// it and Closed is always raised.
					log.Warn("Error while closing: " + ex.Message);
					activeClient.QuitImmediately();
				}
				RaiseEvent(Closed, new FTPConnectionEventArgs(ServerAddress, ServerPort, false, null), false);
			}
		}

		#endregion

		#region Operations

		private void CheckForOperation()
		{
			// HTTP requests need no open session, so only other protocols must be connected.
			if (ftpType != FileTransferProtocol.HTTP)
				CheckConnection(true);
		}

		private string GetLocalPath(string localFile)
		{
			// Relative paths are taken under LocalDirectory: with C:\data, a.txt becomes
			// C:\data\a.txt; rooted paths, or any path while LocalDirectory is null, are used as
			// given.
			return localDir == null || Path.IsPathRooted(localFile) ? localFile : Path.Combine(localDir, localFile);
		}

		[MethodIdentifier(MethodIdentifier.ChangeWorkingDirectory, typeof(string))]
		public bool ChangeWorkingDirectory(string directory)
		{
			lock (clientLock)
			{
				CheckConnection(true);
				string old = serverDirectory;
				FTPDirectoryEventArgs e = new FTPDirectoryEventArgs(true, old, directory, null);
				// Waited for so a handler can cancel; false is then returned and nothing is sent.
				RaiseEvent(ServerDirectoryChanging, e, true);
				if (e.Cancel)
					return false;
				activeClient.ChDir(directory);
				// The stored directory is the server's PWD answer, not the argument, so ..
				// resolves to the real parent path.
				serverDirectory = activeClient.Pwd();
				RaiseEvent(ServerDirectoryChanged, new FTPDirectoryEventArgs(false, old, serverDirectory, null), false);
				OnPropertyChanged("ServerDirectory");
				return true;
			}
		}

		public bool ChangeWorkingDirectoryUp()
		{
			return ChangeWorkingDirectory("..");
		}

		public FTPFile[] GetFileInfos()
		{
			return GetFileInfos(null);
		}

		/// <summary>
		/// The entries of the directory (the working directory for null).
		/// </summary>
		[MethodIdentifier(MethodIdentifier.GetFileInfos, typeof(string))]
		public FTPFile[] GetFileInfos(string directory)
		{
			lock (clientLock)
			{
				CheckConnection(true);
				// Events name the working directory when null is passed, while the client still
				// gets null and lists its working directory.
				string path = directory ?? serverDirectory;
				FTPDirectoryListEventArgs e = new FTPDirectoryListEventArgs(true, path, null, null);
				RaiseEvent(DirectoryListing, e, true);
				// A cancelled listing returns an empty array, not null.
				if (e.Cancel)
					return new FTPFile[0];
				FTPFile[] files = activeClient.DirDetails(directory);
				// Only adjusted when a difference is set, so the usual case leaves the entries as
				// parsed.
				if (timeDifference != TimeSpan.Zero)
					foreach (FTPFile file in files)
						file.AdjustDateTime(file.LastModified, timeDifference);
				RaiseEvent(DirectoryListed, new FTPDirectoryListEventArgs(false, path, files, null), false);
				return files;
			}
		}

		[MethodIdentifier(MethodIdentifier.GetFiles, typeof(string))]
		public string[] GetFiles(string directory)
		{
			lock (clientLock)
			{
				CheckConnection(true);
				return activeClient.Dir(directory);
			}
		}

		public string[] GetFiles()
		{
			return GetFiles(null);
		}

		private void Download(Stream destination, string remoteFile, string localFile)
		{
			CheckForOperation();
			// Under HTTP no prior Connect is needed; localFile is null for stream and byte-array
			// downloads.
			FTPFileTransferEventArgs e = new FTPFileTransferEventArgs(true, localFile, remoteFile, serverDirectory, 0, null);
			RaiseEvent(Downloading, e, true);
			// A cancelled download returns normally and raises no Downloaded event.
			if (e.Cancel)
				return;
			transferring = true;
			Exception error = null;
			try
			{
				activeClient.Get(destination, remoteFile);
			}
			catch (Exception ex)
			{
				error = ex;
				throw;
			}
			finally
			{
				transferring = false;
				// Downloaded is raised whether the transfer worked or failed, carrying its error;
				// the size is the destination's length when it can seek, else 0.
				long size = destination.CanSeek ? destination.Length : 0;
				RaiseEvent(Downloaded, new FTPFileTransferEventArgs(false, localFile, remoteFile, serverDirectory, size, error), false);
			}
		}

		[MethodIdentifier(MethodIdentifier.DownloadStream, typeof(Stream), typeof(string))]
		public void DownloadStream(Stream destStream, string remoteFile)
		{
			lock (clientLock)
			{
				try
				{
					Download(destStream, remoteFile, null);
				}
				finally
				{
					// Closed even after a failure when CloseStreamsAfterTransfer is set.
					if (activeClient.CloseStreamsAfterTransfer)
						destStream.Close();
				}
			}
		}

		[MethodIdentifier(MethodIdentifier.DownloadByteArray, typeof(string))]
		public byte[] DownloadByteArray(string remoteFile)
		{
			lock (clientLock)
			{
				MemoryStream buffer = new MemoryStream();
				Download(buffer, remoteFile, null);
				// A download cancelled by a Downloading handler yields an empty array.
				return buffer.ToArray();
			}
		}

		[MethodIdentifier(MethodIdentifier.DownloadFile, typeof(string), typeof(string))]
		public void DownloadFile(string localPath, string remoteFile)
		{
			lock (clientLock)
			{
				string path = GetLocalPath(localPath);
				// When the local path is a directory the remote name is appended: C:\in with
				// /pub/a.txt downloads to C:\in\a.txt. FileMode.Create replaces an existing file.
				if (Directory.Exists(path))
					path = Path.Combine(path, Path.GetFileName(remoteFile));
				bool ok = false;
				try
				{
					using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
						Download(file, remoteFile, path);
					ok = true;
				}
				finally
				{
					// After an exception the partly written file is removed when DeleteOnFailure
					// is set.
					if (!ok && activeClient.DeleteOnFailure && File.Exists(path))
						File.Delete(path);
				}
			}
		}

		private void Upload(Stream source, string remoteFile, string localFile, bool append)
		{
			// Uploads need an open session under every protocol, unlike downloads.
			CheckConnection(true);
			// Measured once before the transfer and reported by both events; 0 for streams that
			// cannot seek.
			long size = source.CanSeek ? source.Length : 0;
			FTPFileTransferEventArgs e = new FTPFileTransferEventArgs(true, localFile, remoteFile, serverDirectory, size, null);
			RaiseEvent(Uploading, e, true);
			if (e.Cancel)
				return;
			transferring = true;
			Exception error = null;
			try
			{
				activeClient.Put(source, remoteFile, append);
			}
			catch (Exception ex)
			{
				error = ex;
				throw;
			}
			finally
			{
				transferring = false;
				RaiseEvent(Uploaded, new FTPFileTransferEventArgs(false, localFile, remoteFile, serverDirectory, size, error), false);
			}
		}

		[MethodIdentifier(MethodIdentifier.UploadStream, typeof(Stream), typeof(string))]
		public void UploadStream(Stream srcStream, string remoteFile)
		{
			lock (clientLock)
			{
				try
				{
					Upload(srcStream, remoteFile, null, false);
				}
				finally
				{
					if (activeClient.CloseStreamsAfterTransfer)
						srcStream.Close();
				}
			}
		}

		[MethodIdentifier(MethodIdentifier.UploadByteArray, typeof(byte[]), typeof(string))]
		public void UploadByteArray(byte[] bytes, string remoteFile)
		{
			lock (clientLock)
				Upload(new MemoryStream(bytes), remoteFile, null, false);
		}

		[MethodIdentifier(MethodIdentifier.UploadFile, typeof(string), typeof(string))]
		public void UploadFile(string localPath, string remoteFile)
		{
			UploadFile(localPath, remoteFile, false);
		}

		/// <summary>
		/// Uploads the file, appending it to the remote file when append is set.
		/// </summary>
		public void UploadFile(string localPath, string remoteFile, bool append)
		{
			lock (clientLock)
			{
				string path = GetLocalPath(localPath);
				using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read))
					Upload(file, remoteFile ?? Path.GetFileName(path), path, append);
			}
		}

		private static string RemotePath(string directory, string name)
		{
			// Joins with one slash: /pub/ and a.txt give /pub/a.txt; an empty or null directory
			// leaves the bare name.
			return string.IsNullOrEmpty(directory) ? name : directory.TrimEnd('/') + "/" + name;
		}

		/// <summary>
		/// Downloads the files of the remote directory that match the wildcard into the local
		/// directory, and those of its subdirectories when recursive is set.
		/// </summary>
		[MethodIdentifier(MethodIdentifier.DownloadMultiple, typeof(string), typeof(string), typeof(string), typeof(bool))]
		public void DownloadMultiple(string localDirectory, string remoteDirectory, string wildcard, bool recursive)
		{
			lock (clientLock)
			{
				string local = GetLocalPath(localDirectory);
				// Creates the local directory and any missing parents; it may already exist.
				Directory.CreateDirectory(local);
				WildcardFilter filter = new WildcardFilter(wildcard);
				foreach (FTPFile file in GetFileInfos(remoteDirectory))
				{
					// Listings can include . and .., and entering them would recurse forever.
					if (file.Name == "." || file.Name == "..")
						continue;
					// The wildcard filters files only; with recursive set every subdirectory is
					// entered and its files filtered the same way. The recursion re-enters
					// clientLock on the same thread.
					if (!file.Dir && filter.Accept(file))
						DownloadFile(Path.Combine(local, file.Name), RemotePath(remoteDirectory, file.Name));
					else if (file.Dir && recursive)
						DownloadMultiple(Path.Combine(local, file.Name), RemotePath(remoteDirectory, file.Name), wildcard, true);
				}
			}
		}

		/// <summary>
		/// Uploads the files of the local directory that match the wildcard into the remote
		/// directory (made when it is missing), and those of its subdirectories when recursive
		/// is set.
		/// </summary>
		[MethodIdentifier(MethodIdentifier.UploadMultiple, typeof(string), typeof(string), typeof(string), typeof(bool))]
		public void UploadMultiple(string localDirectory, string remoteDirectory, string wildcard, bool recursive)
		{
			lock (clientLock)
			{
				string local = GetLocalPath(localDirectory);
				CheckConnection(true);
				try
				{
					// An FTPException from MKD, such as for a directory that already exists, is
					// logged and the upload goes on.
					activeClient.MkDir(remoteDirectory);
				}
				catch (FTPException ex)
				{
					log.Debug("Not made (it may exist): " + remoteDirectory + ": " + ex.Message);
				}
				WildcardFilter filter = new WildcardFilter(wildcard);
				foreach (string file in Directory.GetFiles(local))
					if (filter.Accept(new FTPFile(Path.GetFileName(file), 0, false, DateTime.MinValue)))
						UploadFile(file, RemotePath(remoteDirectory, Path.GetFileName(file)));
				if (recursive)
					foreach (string directory in Directory.GetDirectories(local))
						UploadMultiple(directory, RemotePath(remoteDirectory, Path.GetFileName(directory)), wildcard, true);
			}
		}

		[MethodIdentifier(MethodIdentifier.DeleteFile, typeof(string))]
		public bool DeleteFile(string remoteFile)
		{
			lock (clientLock)
			{
				CheckConnection(true);
				// Failures throw, so the result is always true.
				activeClient.Delete(remoteFile);
				RaiseEvent(Deleted, new FTPFileTransferEventArgs(false, null, remoteFile, serverDirectory, 0, null), false);
				return true;
			}
		}

		[MethodIdentifier(MethodIdentifier.RenameFile, typeof(string), typeof(string))]
		public bool RenameFile(string from, string to)
		{
			lock (clientLock)
			{
				CheckConnection(true);
				activeClient.Rename(from, to);
				RaiseEvent(RenamedFile, new FTPFileRenameEventArgs(false, from, to, null), false);
				return true;
			}
		}

		[MethodIdentifier(MethodIdentifier.CreateDirectory, typeof(string))]
		public void CreateDirectory(string directory)
		{
			lock (clientLock)
			{
				CheckConnection(true);
				activeClient.MkDir(directory);
			}
		}

		[MethodIdentifier(MethodIdentifier.DeleteDirectory, typeof(string))]
		public void DeleteDirectory(string directory)
		{
			lock (clientLock)
			{
				CheckConnection(true);
				activeClient.RmDir(directory);
			}
		}

		[MethodIdentifier(MethodIdentifier.GetSize, typeof(string))]
		public long GetSize(string remoteFile)
		{
			lock (clientLock)
			{
				CheckForOperation();
				return activeClient.Size(remoteFile);
			}
		}

		[MethodIdentifier(MethodIdentifier.GetLastWriteTime, typeof(string))]
		public DateTime GetLastWriteTime(string remoteFile)
		{
			lock (clientLock)
			{
				CheckForOperation();
				return activeClient.ModTime(remoteFile);
			}
		}

		/// <summary>
		/// Sends an FTP command and checks its reply against the given codes.
		/// </summary>
		[MethodIdentifier(MethodIdentifier.InvokeFTPCommand, typeof(string), typeof(string[]))]
		public FTPReply InvokeFTPCommand(string command, params string[] validCodes)
		{
			// Checked outside the lock; under FTP the active client is ftpClient, so the cast
			// holds.
			CheckFTPType(true);
			lock (clientLock)
				return ((ExFTPClient)activeClient).Quote(command, validCodes);
		}

		/// <summary>
		/// Stops the transfer in progress.
		/// </summary>
		public void CancelTransfer()
		{
			// Not locked, so another thread can stop a transfer that holds clientLock.
			activeClient.CancelTransfer();
		}

		#endregion

		#region Asynchronous tasks

		/// <summary>
		/// Queues the method marked with the identifier to run on the task thread with the
		/// arguments; the callback is called when it is done.
		/// </summary>
		protected IAsyncResult BeginTask(MethodIdentifier identifier, bool isTransfer, AsyncCallback callback,
			object state, params object[] arguments)
		{
			FTPTask task = new FTPTask(this, identifier, callback, state, arguments);
			// Enqueueing, starting the thread and pulsing happen under the lock RunTasks waits on,
			// so a task is never left queued with no thread to run it.
			lock (tasks)
			{
				tasks.Enqueue(task);
				if (taskThread == null)
				{
					taskThread = new Thread(RunTasks);
					taskThread.IsBackground = true;
					taskThread.Name = "FTP tasks " + GetHashCode();
					taskThread.Start();
				}
				// Wakes the worker if it is waiting; a newly started thread finds the task without
				// it.
				Monitor.Pulse(tasks);
			}
			return task;
		}

		private void RunTasks()
		{
			while (true)
			{
				FTPTask task;
				lock (tasks)
				{
					while (tasks.Count == 0)
						if (!Monitor.Wait(tasks, 30000) && tasks.Count == 0)
						{
							taskThread = null;
							return;
						}
					task = tasks.Dequeue();
					// Set under the lock, so CancelTask finds the task either queued or running.
					currentTask = task;
				}
				object result = null;
				Exception error = null;
				if (task.IsCancelled)
					error = new FTPTransferCancelledException();
				else
				{
					try
					{
						result = FindMethod(task.MethodIdentifier, task.Arguments).Invoke(this, task.Arguments);
					}
					catch (TargetInvocationException ex)
					{
						// Reflection wraps the method's exception; the inner one is what End
						// rethrows.
						error = ex.InnerException;
					}
					catch (Exception ex)
					{
						error = ex;
					}
				}
				// Cancellations complete the task but raise no Error event.
				if (error != null && !(error is FTPTransferCancelledException))
				{
					log.Debug("Task " + task.TaskID + " (" + task.MethodIdentifier + ") failed: " + error.Message);
					RaiseEvent(Error, new FTPErrorEventArgs(error), false);
				}
				try
				{
					task.Complete(result, error);
				}
				catch (Exception ex)
				{
					// A failure while completing is logged so the worker keeps serving the queue.
					log.Error("Error in asynchronous callback", ex);
				}
				currentTask = null;
			}
		}

		private MethodInfo FindMethod(MethodIdentifier identifier, object[] arguments)
		{
			// Searches the runtime type's public instance methods, inherited attributes included,
			// for the first with the identifier and as many parameters as arguments; Close with
			// one argument thus finds Close(bool), not Close().
			foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				foreach (MethodIdentifierAttribute attribute in method.GetCustomAttributes(typeof(MethodIdentifierAttribute), true))
					if (attribute.Identifier == identifier && method.GetParameters().Length == arguments.Length)
						return method;
			}
			throw new FTPException("No method for " + identifier);
		}

		/// <summary>
		/// Checks that the result belongs to this connection and the operation, waits for it and
		/// passes on its error.
		/// </summary>
		protected void CheckAsyncResult(IAsyncResult asyncResult, MethodIdentifier identifier)
		{
			FTPTask task = asyncResult as FTPTask;
			if (task == null || task.Connection != this)
				throw new ArgumentException("The IAsyncResult was not returned by this connection", "asyncResult");
			if (task.MethodIdentifier != identifier)
				throw new ArgumentException("The IAsyncResult belongs to " + task.MethodIdentifier + ", not " + identifier, "asyncResult");
			// Blocks until the task has run, so End may be called before or after completion.
			task.AsynchronousWaitHandle.WaitOne();
			if (task.Exception != null)
				throw task.Exception is FTPException ? task.Exception : new FTPException(task.Exception.Message, task.Exception);
		}

		private object EndTask(IAsyncResult asyncResult, MethodIdentifier identifier)
		{
			CheckAsyncResult(asyncResult, identifier);
			return ((FTPTask)asyncResult).ReturnValue;
		}

		/// <summary>
		/// Cancels the task: a queued one does not run, a running transfer stops.
		/// </summary>
		public void CancelTask(int taskID)
		{
			lock (tasks)
			{
				// Queued tasks are only marked; RunTasks still dequeues them and completes them as
				// cancelled.
				foreach (FTPTask task in tasks)
					if (task.TaskID == taskID)
						task.Cancel();
				FTPTask running = currentTask;
				if (running != null && running.TaskID == taskID)
				{
					running.Cancel();
					// A running task is marked and the active client's transfer stopped; a task
					// that is not a transfer runs to its end.
					activeClient.CancelTransfer();
				}
			}
		}

		public IAsyncResult BeginConnect(AsyncCallback callback, object state)
		{
			return BeginTask(MethodIdentifier.Connect, false, callback, state);
		}

		public void EndConnect(IAsyncResult asyncResult)
		{
			EndTask(asyncResult, MethodIdentifier.Connect);
		}

		public IAsyncResult BeginClose(AsyncCallback callback, object state)
		{
			// The false argument selects Close(bool) with an orderly close.
			return BeginTask(MethodIdentifier.Close, false, callback, state, false);
		}

		public void EndClose(IAsyncResult asyncResult)
		{
			EndTask(asyncResult, MethodIdentifier.Close);
		}

		public IAsyncResult BeginChangeWorkingDirectory(string directory, AsyncCallback callback, object state)
		{
			return BeginTask(MethodIdentifier.ChangeWorkingDirectory, false, callback, state, directory);
		}

		public bool EndChangeWorkingDirectory(IAsyncResult asyncResult)
		{
			return (bool)EndTask(asyncResult, MethodIdentifier.ChangeWorkingDirectory);
		}

		public IAsyncResult BeginGetFileInfos(AsyncCallback callback, object state)
		{
			// The cast passes one null argument; a bare null would be taken as the argument array
			// itself.
			return BeginTask(MethodIdentifier.GetFileInfos, false, callback, state, (object)null);
		}

		public FTPFile[] EndGetFileInfos(IAsyncResult asyncResult)
		{
			return (FTPFile[])EndTask(asyncResult, MethodIdentifier.GetFileInfos);
		}

		public IAsyncResult BeginDownloadStream(Stream destStream, string remoteFile, AsyncCallback callback, object state)
		{
			// Transfers are queued like any other task and run strictly after the earlier ones.
			return BeginTask(MethodIdentifier.DownloadStream, true, callback, state, destStream, remoteFile);
		}

		public void EndDownloadStream(IAsyncResult asyncResult)
		{
			EndTask(asyncResult, MethodIdentifier.DownloadStream);
		}

		public IAsyncResult BeginDownloadByteArray(string remoteFile, AsyncCallback callback, object state)
		{
			return BeginTask(MethodIdentifier.DownloadByteArray, true, callback, state, remoteFile);
		}

		public byte[] EndDownloadByteArray(IAsyncResult asyncResult)
		{
			return (byte[])EndTask(asyncResult, MethodIdentifier.DownloadByteArray);
		}

		public IAsyncResult BeginDownloadFile(string localPath, string remoteFile, AsyncCallback callback, object state)
		{
			return BeginTask(MethodIdentifier.DownloadFile, true, callback, state, localPath, remoteFile);
		}

		public void EndDownloadFile(IAsyncResult asyncResult)
		{
			EndTask(asyncResult, MethodIdentifier.DownloadFile);
		}

		public IAsyncResult BeginUploadFile(string localPath, string remoteFile, AsyncCallback callback, object state)
		{
			return BeginTask(MethodIdentifier.UploadFile, true, callback, state, localPath, remoteFile);
		}

		public void EndUploadFile(IAsyncResult asyncResult)
		{
			EndTask(asyncResult, MethodIdentifier.UploadFile);
		}

		public IAsyncResult BeginDownloadMultiple(string localDirectory, string remoteDirectory, string wildcard, bool recursive,
			AsyncCallback callback, object state)
		{
			return BeginTask(MethodIdentifier.DownloadMultiple, true, callback, state, localDirectory, remoteDirectory, wildcard, recursive);
		}

		public IAsyncResult BeginUploadMultiple(string localDirectory, string remoteDirectory, string wildcard, bool recursive,
			AsyncCallback callback, object state)
		{
			return BeginTask(MethodIdentifier.UploadMultiple, true, callback, state, localDirectory, remoteDirectory, wildcard, recursive);
		}

		public IAsyncResult BeginGetLastWriteTime(string remoteFile, AsyncCallback callback, object state)
		{
			return BeginTask(MethodIdentifier.GetLastWriteTime, false, callback, state, remoteFile);
		}

		public DateTime EndGetLastWriteTime(IAsyncResult asyncResult)
		{
			return (DateTime)EndTask(asyncResult, MethodIdentifier.GetLastWriteTime);
		}

		public IAsyncResult BeginDeleteFile(string remoteFile, AsyncCallback callback, object state)
		{
			return BeginTask(MethodIdentifier.DeleteFile, false, callback, state, remoteFile);
		}

		public bool EndDeleteFile(IAsyncResult asyncResult)
		{
			return (bool)EndTask(asyncResult, MethodIdentifier.DeleteFile);
		}

		#endregion

		#region XML persistence

		/// <summary>
		/// Writes the settings as child elements of the current element.
		/// </summary>
		public virtual void WriteXml(XmlWriter writer)
		{
			foreach (string property in baseXmlProperties)
				SerializeProperty(writer, property);
			// The proxy is written only when one is set; loading without it yields default proxy
			// settings.
			if (ProxySettings != null && ProxySettings.ProxyType != ProxyType.NoProxy)
			{
				writer.WriteStartElement("ProxySettings");
				foreach (string property in new[] { "ProxyType", "ProxyAddress", "ProxyPort", "UserName", "Password" })
					SerializeProperty(writer, property, ProxySettings);
				writer.WriteEndElement();
			}
			if (CommandEncoding != null)
				writer.WriteElementString("CommandEncoding", CommandEncoding.WebName);
		}

		/// <summary>
		/// Reads the settings from the child elements of the element.
		/// </summary>
		protected virtual void ParseXml(XmlElement element)
		{
			// Missing elements leave their properties as they are, but ProxySettings is always
			// replaced and CommandEncoding reset to null when absent.
			loadingProperties = true;
			try
			{
				foreach (string property in baseXmlProperties)
					DeserializeProperty(element, property);
				XmlElement proxy = (XmlElement)element.SelectSingleNode("ProxySettings");
				ProxySettings settings = new ProxySettings();
				if (proxy != null)
					foreach (string property in new[] { "ProxyType", "ProxyAddress", "ProxyPort", "UserName", "Password" })
						DeserializeProperty(proxy, property, settings);
				ProxySettings = settings;
				XmlNode encoding = element.SelectSingleNode("CommandEncoding");
				CommandEncoding = encoding != null ? Encoding.GetEncoding(encoding.InnerText) : null;
			}
			finally
			{
				// Cleared in finally, so a bad value does not leave property notices muted.
				loadingProperties = false;
			}
		}

		protected void SerializeProperty(XmlWriter writer, string propertyName)
		{
			SerializeProperty(writer, propertyName, this);
		}

		/// <summary>
		/// Writes the named property of the object as an element holding its text form, or
		/// marked null.
		/// </summary>
		protected void SerializeProperty(XmlWriter writer, string propertyName, object obj)
		{
			PropertyInfo property = obj.GetType().GetProperty(propertyName);
			object value = property.GetValue(obj, null);
			writer.WriteStartElement(propertyName);
			// A null value is marked with a null attribute, which keeps it apart from an empty
			// string.
			if (value == null)
				writer.WriteAttributeString("null", "true");
			else
				writer.WriteString(TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(value));
			writer.WriteEndElement();
		}

		protected void DeserializeProperty(XmlElement element, string propertyName)
		{
			DeserializeProperty(element, propertyName, this);
		}

		/// <summary>
		/// Sets the named property of the object from the element of that name, when there is
		/// one and the property can be set.
		/// </summary>
		protected void DeserializeProperty(XmlElement element, string propertyName, object obj)
		{
			XmlNode node = element.SelectSingleNode(propertyName);
			PropertyInfo property = obj.GetType().GetProperty(propertyName);
			// Absent elements and read-only properties are skipped.
			if (node == null || !property.CanWrite)
				return;
			XmlAttribute isNull = node.Attributes["null"];
			property.SetValue(obj, isNull != null && isNull.Value == "true" ? null
				: TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(node.InnerText), null);
		}

		/// <summary>
		/// The settings as an XML document.
		/// </summary>
		public string GetXml()
		{
			StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
			{
				// One root element, Connection, holds one child per setting, such as
				// <Connection><Protocol>FTP</Protocol>...</Connection>.
				writer.WriteStartElement("Connection");
				WriteXml(writer);
				writer.WriteEndElement();
			}
			return text.ToString();
		}

		public void ReadXml(string xml)
		{
			ReadXml(new StringReader(xml));
		}

		public void ReadXml(TextReader reader)
		{
			XmlDocument document = new XmlDocument();
			document.Load(reader);
			ParseXml(document.DocumentElement);
		}

		public void Save(Stream stream)
		{
			// UTF-8 bytes without a byte-order mark; the stream is left open.
			byte[] bytes = Encoding.UTF8.GetBytes(GetXml());
			stream.Write(bytes, 0, bytes.Length);
		}

		public void Load(Stream stream)
		{
			ReadXml(new StreamReader(stream, Encoding.UTF8));
			// The only notice of a load; ReadXml and CopyProperties raise none.
			RaiseEvent(PropertiesLoaded, new FTPLoadSaveEventArgs(), false);
		}

		public void Save(string fileName)
		{
			using (FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write))
				Save(file);
		}

		public void Load(string fileName)
		{
			using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				Load(file);
		}

		/// <summary>
		/// Takes the settings of the other connection.
		/// </summary>
		public void CopyProperties(ExFTPConnection other)
		{
			// Only the persisted settings are copied; LocalDirectory, TimeDifference,
			// ParentControl and LogTag stay as they are.
			ReadXml(other.GetXml());
		}

		/// <summary>
		/// Resets the settings to those of a new connection.
		/// </summary>
		public void ClearProperties()
		{
			// A new instance of the runtime type supplies the defaults, so a derived class's
			// settings reset too; it needs a public parameterless constructor and is disposed
			// afterwards.
			using (ExFTPConnection fresh = (ExFTPConnection)Activator.CreateInstance(GetType()))
				ReadXml(fresh.GetXml());
		}

		/// <summary>
		/// Converts connections to and from their XML, so that settings can hold them as text.
		/// </summary>
		public class XmlConverter : TypeConverter
		{
			private readonly Type type;

			public XmlConverter(Type type)
			{
				// The type the attribute is applied to, passed in by TypeDescriptor, so a derived
				// class converts to its own type.
				this.type = type;
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
			}

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				string xml = value as string;
				if (xml == null)
					return base.ConvertFrom(context, culture, value);
				ExFTPConnection connection = (ExFTPConnection)Activator.CreateInstance(type);
				// A blank string yields a connection with default settings.
				if (xml.Trim().Length > 0)
					connection.ReadXml(xml);
				return connection;
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(string) && value is ExFTPConnection)
					return ((ExFTPConnection)value).GetXml();
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion

		/// <summary>
		/// Links the component (e.g. a view or status bar) to this connection.
		/// </summary>
		public void LinkComponent(Forms.IFTPComponent component)
		{
			// Only FTPControl components are linked, by calling back their LinkComponent with this
			// connection; others are ignored.
			if (component is Forms.FTPControl)
				component.LinkComponent(this);
		}

		public virtual string GetURL()
		{
			return GetURL(true, true, false);
		}

		public virtual string GetURL(bool includeDirectory, bool includeUserName, bool includePassword)
		{
			if (ftpType == FileTransferProtocol.HTTP)
				return ServerAddress;
			StringBuilder url = new StringBuilder("ftp://");
			if (includeUserName)
				url.Append(UserName).Append(includePassword ? ":" + Password : "").Append("@");
			url.Append(ServerAddress);
			if (ServerPort != 21)
				url.Append(":").Append(ServerPort);
			if (includeDirectory && serverDirectory != null)
				url.Append(serverDirectory.StartsWith("/") ? "" : "/").Append(serverDirectory);
			return url.ToString();
		}

		public override string ToString()
		{
			// The password is never included.
			return GetURL(ServerDirectory != null, true, false);
		}

		protected override void Dispose(bool disposing)
		{
			// A live session is dropped without sending QUIT.
			if (disposing && activeClient.IsConnected)
				activeClient.QuitImmediately();
			base.Dispose(disposing);
		}
	}
}
