namespace EnterpriseDT.Net.Ftp
{
	using System;
	using System.Collections;
	using System.IO;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters;
	using System.Xml;
	using System.Text;
	using System.Threading;
	using System.Net;
	using EnterpriseDT.Util;
	using EnterpriseDT.Util.Debug;
	using EnterpriseDT.Net.Ftp.Ssl;
	using EnterpriseDT.Net.Ftp.Ssh;
    using EnterpriseDT.Net.Proxy;
    using EnterpriseDT.Net.Http;
    using EnterpriseDT.Net.Ssh;
    using EnterpriseDT.Util.Socks;

	/// <summary>
	/// A file transfer protocol (FTP) component supporting 
	/// FTP (RFC959),
	/// FTPS/SSL explicit (TLS/SSL AUTH, RFC4217), 
	/// FTPS/SSL implicit, 
	/// SFTP (SSH 2/draft-ietf-secsh-filexfer)
	/// data transfers, using an object-oriented approach. 
	/// The component supports transfers of data, as well as access to the 
	/// directory structure hosted on the server. 
	/// The component also supports TLS 1.0 session resumption for FTP and FTPS 
	/// transfers, thereby enabling high-performance data transfers even when using SSL.
	/// </summary>
	/// <remarks>
	/// This component supports the standard FTP data transfer protocol as well as 
	/// FTPS data transfers: both secured TLS/SSL implicit (where a server listens on 
	/// a separate port for secure connections) and TLS/SSL explicit (where the control-channel is
	/// secured immediately after login).
	/// <p/>
	/// The component allows control over various parameters, 
	/// such as the versions of SSL used, cipher-suites, and the mechanism used to validate 
	/// the server's certificate.
	/// <p/>
	/// All data transfers are performed via the TCP/IP stack. The component supports proxy
	/// servers via SOCKS (<a href="http://www.ietf.org/rfc/rfc1928.txt">RFC 1928</a> and 
	/// <a href="http://www.ietf.org/rfc/rfc1929.txt">RFC 1929</a>) or via the HTTP protocol. 
	/// These proxy connections can be made with or without a user-name and password where the 
	/// relevant authentication scheme is provided. 
	/// </remarks>
	[Serializable]
	public partial class SecureFTPConnection : ExFTPConnection, ISerializable
	{
		private Container components;

		private Logger log = Logger.GetLogger("SecureFTPConnection");

		private SSLFTPSSLVersion sslVersion = SSLFTPSSLVersion.DETECT;

		private SSLFTPClient sslFTPClient;

		private SSHFTPClient sshFTPClient;

		private SSHSCPClient sshSCPClient;

		private bool autoSecure = true;

		private static ArrayList simpleXmlProperties;

		private SSLFTPSecureEventHandler securingConnectionHandler;

		private SSLFTPSecureEventHandler securedConnectionHandler;

		private ServerValidationHandler validatingServerHandler;

		static SecureFTPConnection()
		{
			simpleXmlProperties = new ArrayList(new string[]
			{
				"AuthenticationMethod",
				"AutoSecure",
				"CipherSuites",
				"ClientPrivateKeyFile",
				"ClientPrivateKeyPassphrase",
				"DefaultPermissions",
				"PreferredCipherAlgorithms",
				"PreferredHostKeyAlgorithms",
				"PreferredKeyExchangeMethods",
				"ServerCommonName",
				"ServerCompatibility",
				"SSHWindowSize",
				"SSHMaxPacketSize",
				"SSLVersion",
				"SendInitialWindowAdjust",
				"ParallelTransferMode",
				"ServerValidation",
				"UMask",
				"UseSessionResumption",
				"UseUnencryptedCommands",
				"UseUnencryptedData"
			});
		}

		/// <summary>
		/// Creates the component and adds it to the given container.
		/// </summary>
		/// <param name="container">Container to which the component is added.</param>
		public SecureFTPConnection(IContainer container) : this()
		{
			container.Add(this);
		}

		private SecureFTPConnection(SSLFTPClient sslFTPClient) : base(sslFTPClient)
		{
			this.sslFTPClient = sslFTPClient;
			sshFTPClient = new SSHFTPClient();
			sshSCPClient = new SSHSCPClient();
			sshSCPClient.KnownHosts = sshFTPClient.KnownHosts;
			LogTag = LogTag;
			sshFTPClient.ProxySettings = sslFTPClient.ProxySettings;
			sshSCPClient.ProxySettings = sslFTPClient.ProxySettings;
			sshFTPClient.CommandSent += new FTPMessageHandler(ftpClient_CommandSent);
			sshSCPClient.CommandSent += new FTPMessageHandler(ftpClient_CommandSent);
			sshFTPClient.ReplyReceived += new FTPMessageHandler(ftpClient_ReplyReceived);
			sshSCPClient.ReplyReceived += new FTPMessageHandler(ftpClient_ReplyReceived);
			sshFTPClient.ValidatingServer += new ServerValidationHandler(OnValidateServer);
			sshSCPClient.ValidatingServer += new ServerValidationHandler(OnValidateServer);
			this.sslFTPClient.ValidatingServer += new ServerValidationHandler(OnValidateServer);
			sshFTPClient.BytesTransferred += new BytesTransferredHandler(ftpClient_BytesTransferred);
			sshSCPClient.BytesTransferred += new BytesTransferredHandler(ftpClient_BytesTransferred);
			SetMinimumDotNETSSLVersion(sslVersion);
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="information">Serialization data.</param>
		/// <param name="context">Streaming context.</param>
		public SecureFTPConnection(SerializationInfo information, StreamingContext context) : this()
		{
			ReadXml(information.GetString("Xml"));
			SetMinimumDotNETSSLVersion(sslVersion);
		}

		/// <summary>
		/// This member overrides ExFTPConnection.ServerAddress.
		/// </summary>
		[DefaultValue(null)]
        [PropertyOrder(1)]
		[Description("The domain-name or IP address of the FTP server.")]
		[Category("Connection")]
		public override string ServerAddress
		{
			get
			{
				return base.ServerAddress;
			}

            set
            {
                bool changed = ServerAddress != value;

                sslFTPClient.RemoteHost = value;
                sshFTPClient.RemoteHost = value;
                sshSCPClient.RemoteHost = value;
                httpClient.RemoteHost = value;
                if (changed)
                {
                    OnPropertyChanged("ServerAddress");
                }
            }
        }

        /// <summary>
        /// This member overrides ExFTPConnection.ServerPort.
        /// </summary>
        [DefaultValue(21)]
        [PropertyOrder(2)]
        [Category("Connection")]
        [Description("Port on the server to which to connect the control-channel.")]
        public override int ServerPort
        {
            get
            {
                return base.ServerPort;
            }

            set
            {
                bool changed = (ServerPort != value);

                sslFTPClient.ControlPort = value;
				sshFTPClient.ControlPort = value;
				sshSCPClient.ControlPort = value;
				httpClient.ControlPort = value;
                if (changed)
                {
                    OnPropertyChanged("ServerPort");
                }
            }
        }

        /// <summary>
        /// User-name of account on the server.
        /// </summary>
        [DefaultValue(null)]
        [PropertyOrder(3)]
        [Category("Connection")]
        [Description("User-name of account on the server.")]
        public override string UserName
        {
            get
            {
                return base.UserName;
            }

            set
            {
                bool changed = UserName != value;

                sshFTPClient.UserName = value;
                sshSCPClient.UserName = value;
                base.UserName = value;
                if (changed)
                {
                    OnPropertyChanged("UserName");
                }
            }
        }

        /// <summary>
        /// Password of account on the server.
        /// </summary>
        [DefaultValue(null)]
        [PropertyOrder(4)]
        [Category("Connection")]
        [Description("Password of account on the server.")]
        [PasswordPropertyText(true)]
        public override string Password
        {
            get
            {
                return base.Password;
            }

            set
            {
                bool changed = Password != value;

                sshFTPClient.Password = value;
                sshSCPClient.Password = value;
                base.Password = value;
                if (changed)
                {
                    OnPropertyChanged("Password");
                }
            }
        }

		/// <summary>
		/// This member overrides ExFTPConnection.Protocol.
		/// </summary>
		[DefaultValue(FileTransferProtocol.FTP)]
        [PropertyOrder(0)]
		[Category("Connection")]
		[Description("File transfer protocol to use.")]
		[RefreshProperties(RefreshProperties.All)]
		public override FileTransferProtocol Protocol
		{
			get
			{
				return ftpType;
			}

			set
			{
				CheckConnection(false);

				bool changed = ftpType != value;

				if (value == FileTransferProtocol.SFTP)
				{
					MultiTransferSleepEnabled = false;
					ActiveClient = sshFTPClient;
				}
                else if (value == FileTransferProtocol.SCP)
                {
                    MultiTransferSleepEnabled = false;
                    ActiveClient = sshSCPClient;
                }
                else if (value == FileTransferProtocol.HTTP)
				{
					ActiveClient = httpClient;
				}
				else
				{
					ActiveClient = sslFTPClient;
				}

                // If the current port is the default port for the current transfer type, set it to the new default
                if (ServerPort == GetDefaultServerPort(ftpType))
                {
                    ServerPort = GetDefaultServerPort(value);
                }

				ftpType = value;

				if (changed)
				{
					OnPropertyChanged("Protocol");
				}
			}
		}

        /// <summary>
        /// This member overrides ExFTPConnection.MaxTransferRate.
        /// </summary>
        [DefaultValue(-1)]
        [Category("Transfer")]
        [Description("Controls maximum transfer rate in bytes/sec.")]
        public override int MaxTransferRate
        {
            get
            {
                return base.MaxTransferRate;
            }

            set
            {
                log.Debug("Setting transfer limit of {0} bytes/sec", value);
                bool changed = (base.MaxTransferRate != value);

                sslFTPClient.MaxTransferRate = value;
				sshFTPClient.MaxTransferRate = value;
				sshSCPClient.MaxTransferRate = value;
				httpClient.MaxTransferRate = value;
                if (changed)
                {
                    OnPropertyChanged("MaxTransferRate");
                }
            }
        }

        /// <summary>
        /// This member overrides ExFTPConnection.CompressionPreferred.
        /// </summary>
        [DefaultValue(false)]
        [Category("Transfer")]
        [Description("Enable/disable compression for transfers.")]
        public override bool CompressionPreferred
        {
            get
            {
                return compressionPreferred_;
            }

            set
            {
                bool changed = (compressionPreferred_ != value);
                compressionPreferred_ = value;

                if (changed)
                {
                    if (compressionPreferred_)
                    {
                        if (ftpType == FileTransferProtocol.SFTP || ftpType == FileTransferProtocol.SCP)
                        {
                            EnableSFTPCompression();
                        }
                        else if (ftpType != FileTransferProtocol.HTTP)
                        {
                            if (IsConnected)
                            {
                                try
                                {
                                    sslFTPClient.EnableModeZCompression();
                                }
                                catch (Exception ex)
                                {
                                    log.Warn("Failed to enable MODE Z compression: " + ex.Message);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (ftpType == FileTransferProtocol.SFTP || ftpType == FileTransferProtocol.SCP)
                        {
                            DisableSFTPCompression();
                        }
                    }

                    OnPropertyChanged("CompressionPreferred");
                }
            }
        }

        private void EnableSFTPCompression()
        {
            EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm c = sshFTPClient.PreferredCompressionAlgorithms;

            if ((c & EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.Zlib) != 0)
            {
                if ((c & EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.None) != 0)
                {
                    sshFTPClient.PreferredCompressionAlgorithms = EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.AllPreferZlib;
                    sshSCPClient.PreferredCompressionAlgorithms = EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.AllPreferZlib;
                }

                log.Info("zlib compression preferred");
            }
            else
            {
                sshFTPClient.PreferredCompressionAlgorithms = EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.AllPreferZlib;
                sshSCPClient.PreferredCompressionAlgorithms = EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.AllPreferZlib;

                log.Warn("PreferredCompressionAlgorithms changed to prefer zlib");
            }
        }

        private void DisableSFTPCompression()
        {
            EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm c = sshFTPClient.PreferredCompressionAlgorithms;

            if ((c & EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.Zlib) != 0)
            {
                sshFTPClient.PreferredCompressionAlgorithms = EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.All;
                sshSCPClient.PreferredCompressionAlgorithms = EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.All;

                log.Info("none compression preferred");
            }
        }

        /// <summary>
        /// This member overrides ExFTPConnection.SocksProxySettings.
        /// </summary>
        [Obsolete("Use ProxySettings")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override SocksContext SocksProxySettings
        {
            get
            {
                return ExActiveClient.SocksContext;
            }

            set
            {
                sslFTPClient.SocksContext = value;
                sshFTPClient.SocksContext = value;
                sshSCPClient.SocksContext = value;
            }
        }

        /// <summary>
        /// This member overrides ExFTPConnection.ProxySettings.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DefaultValue(null)]
        [PropertyOrder(9)]
        [Category("Connection")]
        [Description("Settings for HTTP and SOCKS proxies.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override ProxySettings ProxySettings
        {
            get
            {
                return ExActiveClient.ProxySettings;
            }

            set
            {
                bool changed = !Equals(ProxySettings, value);

                sslFTPClient.ProxySettings = value;
                sshFTPClient.ProxySettings = value;
                sshSCPClient.ProxySettings = value;
                httpClient.ProxySettings = value;

                value.PropertyChanged += new PropertyChangedEventHandler(OnProxySettingsChanged);

                if (changed)
                {
                    OnPropertyChanged("ProxySettings");
                }
            }
        }

        /// <summary>
        /// This member overrides ExFTPConnection.CommandEncoding.
        /// </summary>
        [DefaultValue(null)]
        [Category("FTP/FTPS/SFTP")]
        [Description("The character-encoding to use for commands.")]
        public override Encoding CommandEncoding
        {
            get
            {
                return base.CommandEncoding;
            }

            set
            {
                bool changed = !Object.ReferenceEquals(CommandEncoding, value);

                sslFTPClient.ControlEncoding = value;
                sshFTPClient.FilenameEncoding = value;
                if (changed)
                {
                    OnPropertyChanged("CommandEncoding");
                }
            }
        }

        /// <summary>
        /// The welcome message returned by the server of the active client.
        /// </summary>
        [Browsable(false)]
        public virtual String[] WelcomeMessage
        {
            get
            {
                return ActiveClient.WelcomeMessage;
            }
        }

		/// <summary>
		/// Controls various server security compatibility features.
		/// </summary>
        [DefaultValue(SecureFTPCompatibilityFlags.Standard)]
		[Category("FTPS/SFTP")]
		[Description(" Controls various server security compatibility features.")]
		public SecureFTPCompatibilityFlags ServerCompatibility
		{
			get
			{
				return sslFTPClient.ServerCompatibility;
			}

			set
			{
				bool changed = ServerCompatibility != value;

				sslFTPClient.ServerCompatibility = value;
				sshFTPClient.ServerCompatibility = value;
				sshSCPClient.ServerCompatibility = value;
				if (changed)
				{
					OnPropertyChanged("ServerCompatibility");
				}
			}
		}

		/// <summary>
		/// Controls the server authentication method.
		/// </summary>
		[DefaultValue(SecureFTPServerValidationType.None)]
		[Category("FTPS/SFTP")]
		[Description("Method by which the server's certificate (FTPS) or public key (SFTP/SCP) is validated.")]
		public SecureFTPServerValidationType ServerValidation
		{
			get
			{
				return sslFTPClient.ServerValidation;
			}

			set
			{
				bool changed = ServerValidation != value;

				CheckConnection(false);

				sslFTPClient.ServerValidation = value;
				sshFTPClient.ServerValidation = value;
				sshSCPClient.ServerValidation = value;
				if (changed)
				{
					OnPropertyChanged("ServerValidation");
				}
			}
		}

		/// <summary>
		/// The certificate used to validate the server's certificate (only if it is self-signed).
		/// </summary>
		[Category("FTP/FTPS")]
		[Description("The certificate used to validate the server's certificate (only if it is self-signed).")]
		public SSLFTPCertificate ServerValidationCertificate
		{
			get
			{
				return sslFTPClient.ServerValidationCertificate;
			}

			set
			{
				bool changed = !Equals(ServerValidationCertificate, value);

				sslFTPClient.ServerValidationCertificate = value;
				if (changed)
				{
					OnPropertyChanged("ServerValidationCertificate");
				}
			}
		}

		/// <summary>
		/// Determines if the component will automatically switch to SSL/TLS
		/// after connection is made. If false you should manually use the SecureConnection()
		/// method after you have connected to the server (if you want to use SSL/TLS).
		/// Defaults to true.
		/// </summary>
		[DefaultValue(true)]
		[Category("FTP/FTPS")]
		[Description(" Determines if the component will automatically switch to SSL/TLS in upon connection.")]
		public bool AutoSecure
		{
			get
			{
				return autoSecure;
			}

			set
			{
				bool changed = AutoSecure != value;

				autoSecure = value;
				if (changed)
				{
					OnPropertyChanged("AutoSecure");
				}
			}
		}

		/// <summary>
		/// Used to set the secure version (SSL/SSH) to use.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(FileTransferProtocol.FTP)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Use FTPConnection.Protocol")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FileTransferProtocol SecureFTPType
		{
			get
			{
				return this.Protocol;
			}

			set
			{
				bool changed = SecureFTPType != value;

				CheckConnection(false);

				Protocol = value;
				if (changed)
				{
					OnPropertyChanged("SecureFTPType");
				}
			}
		}

		/// <summary>
		/// Get/sets the version of SSL/TLS to use (defaults to DETECT).
		/// </summary>
		[Category("FTP/FTPS")]
		[Description(" SSL/TLS version to use.")]
		[DefaultValue(SSLFTPSSLVersion.DETECT)]
		public SSLFTPSSLVersion SSLVersion
		{
			get
			{
				return sslVersion;
			}

			set
			{
				bool changed = SSLVersion != value;
	
				CheckConnection(false);
				sslVersion = value;
				if (changed)
				{
					SetMinimumDotNETSSLVersion(value);
					OnPropertyChanged("SSLVersion");
				}
			}
		}

        private void SetMinimumDotNETSSLVersion(SSLFTPSSLVersion version)
        {
            sslFTPClient.SSLVersion = sslVersion;

            try
            {
                switch (sslVersion)
                {
                    case SSLFTPSSLVersion.DETECT:
                        SetTLS1andTLS11();
                        break;

                    case SSLFTPSSLVersion.TLS1:
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls;
                        break;

                    case SSLFTPSSLVersion.TLS11:
                        SetTLS1andTLS11();
                        break;

                    case SSLFTPSSLVersion.SSL3:
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3;
                        break;

                    default:
                        throw new SSLFTPException("Unrecognized SSL version, {0}.", sslVersion);
                }
            }
            catch (Exception ex)
            {
                log.Warn("Failed to set security protocol to TLS: " + ex.Message);
            }
        }

        private void SetTLS1andTLS11()
        {
            // Tls11 (0x300) is only used if the runtime defines it
            if (Enum.IsDefined(typeof(SecurityProtocolType), SecurityProtocolType_Tls11))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11;
            }
            else
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls;
            }
        }

        private const int SecurityProtocolType_Tls11 = 0x300;
		
		/// <summary>
		/// Get/sets the cipher-suites permissible during establishment of a secure connection.
		/// </summary>
		[Category("FTP/FTPS")]
		[Description(" Get/sets the cipher-suites permissible during establishment of a secure connection.")]
		[DefaultValue(SSLFTPCipherSuite.SECURE_CIPHERS)]
		public SSLFTPCipherSuite CipherSuites
		{
			get
			{
				return sslFTPClient.CipherSuites;
			}

			set
			{
				bool changed = CipherSuites != value;

				sslFTPClient.CipherSuites = value;
				if (changed)
				{
					OnPropertyChanged("CipherSuites");
				}
			}
		}
		
		/// <summary>
		/// Get/sets the name to be used when performing a name-check during 
		/// the validation of the server certificate.
		/// </summary>
		[Category("FTP/FTPS")]
		[Description(" The name to be used when performing a name-check during the validation of the server certificate.")]
		[DefaultValue(null)]
		public string ServerCommonName
		{
			get 
			{
				return sslFTPClient.ServerCommonName;
			}
			set 
			{
				bool changed = ServerCommonName != value;

				sslFTPClient.ServerCommonName = value;
				if (changed)
				{
					OnPropertyChanged("ServerCommonName");
				}
			}
		}

		/// <summary>
		/// Switches SSL session resumption on or off.
		/// </summary>
		/// <remarks>
		/// By default the component allows sessions to be resumed when the
		/// client supports this.
		/// </remarks>
		[Category("FTP/FTPS")]
		[Description(" Switches SSL session resumption on or off")]
		[DefaultValue(true)]
		public bool UseSessionResumption
		{
			get 
			{
				return sslFTPClient.UseSessionResumption;
			}
			set 
			{
				bool changed = UseSessionResumption != value;

				sslFTPClient.UseSessionResumption = value;
				if (changed)
				{
					OnPropertyChanged("UseSessionResumption");
				}
			}
		}

        private bool useUnencryptedCommands;

        /// <summary>
        /// Controls whether or not an unencrypted control-channel is used after authentication
        /// (when using FTPS/explicit).
        /// </summary>
        [Category("FTP/FTPS")]
        [Description(" Switches to an unencrypted command channel")]
        [DefaultValue(false)]
        public bool UseUnencryptedCommands
        {
            get
            {
                return useUnencryptedCommands;
            }
            set
            {
                bool changed = useUnencryptedCommands != value;

                if (!IsConnected)
                {
                    log.Debug("Setting useUnencryptedCommands=" + value);
                    useUnencryptedCommands = value;
                }
                else
                {
                    if (!value)
                    {
                        string msg = "Cannot switch back to encrypted commands";
                        log.Error(msg);
                        throw new SSLFTPException(msg);
                    }

                    if (ftpType != FileTransferProtocol.FTPSExplicit)
                    {
                        string msg = "Already connected with an incompatible protocol. FTPSExplicit is required";
                        log.Error(msg);
                        throw new SSLFTPException(msg);
                    }

                    log.Debug("Switching command channel to unencrypted");

                    sslFTPClient.ClearControlChannel();
                    log.Debug("Setting UseUnencryptedCommands=" + value);
                    useUnencryptedCommands = value;
                }
                if (changed)
                {
                    OnPropertyChanged("UseUnencryptedCommands");
                }
            }
        }

        private bool useUnencryptedData;

        /// <summary>
        /// Controls whether or not unecrypted data-channels are used after authentication
        /// (when using FTPS/explicit).
        /// </summary>
        [DefaultValue(false)]
        [Category("FTP/FTPS")]
        [Description(" Switches to an unencrypted data channel")]
        public bool UseUnencryptedData
        {
            get
            {
                return useUnencryptedData;
            }
            set
            {
                bool changed = useUnencryptedData != value;

                if (!IsConnected)
                {
                    log.Debug("Setting UseUnencryptedData=" + value);
                    useUnencryptedData = value;
                }
                else
                {
                    if (ftpType != FileTransferProtocol.FTPSExplicit)
                    {
                        string msg = "Already connected with an incompatible protocol. FTPSExplicit is required";
                        log.Error(msg);
                        throw new SSLFTPException(msg);
                    }

                    log.Debug("Switching command channel to unencrypted");

                    sslFTPClient.Pbsz(0);
                    sslFTPClient.Prot(value ? SSLFTPDataProtectionType.Clear : SSLFTPDataProtectionType.Private);
                    log.Debug("Setting UseUnencryptedData=" + value);
                    useUnencryptedData = value;
                }
                if (changed)
                {
                    OnPropertyChanged("UseUnencryptedData");
                }
            }
        }

        /// <summary>
        /// The client certificate (if the server requests it).
        /// </summary>
        [Category("FTP/FTPS")]
        [Description(" The certificate to be presented to the server.")]
        public SSLFTPCertificate ClientCertificate
        {
            get
            {
                return sslFTPClient.ClientCertificate;
            }
            set
            {
                bool changed = !Equals(ClientCertificate, value);

                sslFTPClient.ClientCertificate = value;
                if (changed)
                {
                    OnPropertyChanged("ClientCertificate");
                }
            }
        }

        /// <summary>
        /// The certificate from the server (if ServerValidation=CertificateChain).
        /// </summary>
        [Browsable(false)]
        public SSLFTPCertificate ServerCertificate
        {
            get
            {
                return sslFTPClient.ServerCertificate;
            }
        }

		/// <summary>
		/// This member overrides ExFTPConnection.IsControlChannelSecure.
		/// </summary>
		[Browsable(false)]
		internal override bool IsControlChannelSecure 
		{
			get 
			{
				return sslFTPClient.IsControlChannelSecure;
			}
		}

        /// <summary>
        /// The file creation mask used for local file creation.
        /// </summary>
        [Category("SFTP")]
        [Description("File creation mode mask applied to the default permissions to create the final permission set.")]
		[DefaultValue("0022")]
		public string UMask 
		{
			get 
			{
				return sshFTPClient.UMask;
			}
			set 
			{
				bool changed = (UMask != value);

				sshFTPClient.UMask = value;
                if (changed)
                {
                    OnPropertyChanged("UMask");
                }
			}
		}

		/// <summary>
		/// Returns the default permissions that will be granted to a file (created by us).
		/// </summary>
		[Browsable(false)]
		[DefaultValue("0777")]
		public string DefaultPermissions
		{
			get 
			{
				return sshFTPClient.DefaultPermissions;
			}
		}

        /// <summary>
        /// The authentication type to use for password authentication.
        /// </summary>
        [Category("SFTP")]
        [Description("Current authentication type being used")]
        [DefaultValue(AuthenticationType.Password)]
        public AuthenticationType AuthenticationMethod
        {
            get
            {
                return sshFTPClient.AuthenticationMethod;
            }
            set
            {
                bool changed = AuthenticationMethod != value;

                sshFTPClient.AuthenticationMethod = value;
                sshSCPClient.AuthenticationMethod = value;
                if (changed)
                {
                    OnPropertyChanged("AuthenticationMethod");
                }
            }
        }

        /// <summary>
        /// The private key file used to authenticate the client.
        /// This is is only required if AuthenticationMethod 
        /// is set to PublicKey.
        /// </summary>
        [Category("SFTP")]
        [Description("Path of the private key file used to authenticate the client.")]
        [DefaultValue(null)]
		public string ClientPrivateKeyFile
		{
			get 
			{
				return sshFTPClient.ClientPrivateKeyFile;
			}
			set 
			{
				bool changed = ClientPrivateKeyFile != value;

				sshFTPClient.ClientPrivateKeyFile = value;
				sshSCPClient.ClientPrivateKeyFile = value;
				if (changed)
				{
					OnPropertyChanged("ClientPrivateKeyFile");
				}
			}
		}

        /// <summary>
        /// The private key bytes used to authenticate the client.
        /// This is is only required if AuthenticationMethod 
        /// is set to PublicKey, and should be set instead of ClientPrivateKeyFile.
        /// </summary>
        [Category("SFTP")]
        [Description("Bytes of the private key file used to authenticate the client.")]
        [DefaultValue(null)]
        public byte[] ClientPrivateKeyBytes
        {
            get
            {
                return sshFTPClient.ClientPrivateKeyBytes;
            }
            set
            {
                bool changed = !ArrayUtil.Equals(ClientPrivateKeyBytes, value);

                sshFTPClient.ClientPrivateKeyBytes = value;
                sshSCPClient.ClientPrivateKeyBytes = value;
                if (changed)
                {
                    OnPropertyChanged("ClientPrivateKeyBytes");
                }
            }
        }

        /// <summary>
        /// The passphrase of the private key file used to authenticate the client.
        /// This is is only required if AuthenticationMethod 
        /// is set to PublicKey. Leave blank if no passphrase is required. 
        /// </summary>
        [Category("SFTP")]
        [Description("Passphrase of the private key file used to authenticate the client.")]
        [DefaultValue(null)]
        public string ClientPrivateKeyPassphrase
        {
            get
            {
                return sshFTPClient.ClientPrivateKeyPassphrase;
            }
            set
            {
                bool changed = ClientPrivateKeyPassphrase != value;

                sshFTPClient.ClientPrivateKeyPassphrase = value;
                sshSCPClient.ClientPrivateKeyPassphrase = value;
                if (changed)
                {
                    OnPropertyChanged("ClientPrivateKeyPassphrase");
                }
            }
        }

        /// <summary>
        /// The list of prompts used for keyboard interactive authentication 
        /// for authenticating with SFTP/SCP servers.
        /// </summary>
        [Category("SFTP")]
        [Description("List of prompts used for keyboard interactive authentication")]
        [DefaultValue(null)]
        public SSHAuthPrompt[] KBIPrompts
        {
            get
            {
                return sshFTPClient.KBIPrompts;
            }
            set
            {
                bool changed = !AreEqual(KBIPrompts, value);

                sshFTPClient.KBIPrompts = value;
                sshSCPClient.KBIPrompts = value;
                if (changed)
                {
                    OnPropertyChanged("KBIPrompts");
                }
            }
        }

        private bool AreEqual(SSHAuthPrompt[] p1, SSHAuthPrompt[] p2)
        {
            if (p1 == null && p2 == null)
            {
                return true;
            }

            if (p1 == null || p2 == null)
            {
                return false;
            }

            if (p1.Length != p2.Length)
            {
                return false;
            }

            for (int i = 0; i < p1.Length; i++)
            {
                if (p1[i] == null && p2[i] == null)
                {
                    continue;
                }

                if (p1[i] == null || p2[i] == null)
                {
                    return false;
                }

                if (!p1[i].Equals(p2[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Get the known hosts manager object.
        /// </summary>
        [Category("SFTP")]
        [Description("Manager of the list of known hosts used to authenticate the server.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public KnownHostsManager KnownHosts
        {
            get
            {
                return sshFTPClient.KnownHosts;
            }
        }

        /// <summary>
        /// Preferred key exchange methods to use
        /// </summary>
        [Category("SFTP")]
        [Description("Preferred key exchange methods to use")]
        [DefaultValue(SSHKeyExchangeMethod.DiffieHellmanGroup1Sha1 | SSHKeyExchangeMethod.DiffieHellmanGroup14Sha1)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SSHKeyExchangeMethod PreferredKeyExchangeMethods
        {
            get
            {
                return sshFTPClient.PreferredKeyExchangeMethods;
            }

            set
            {
                bool changed = PreferredKeyExchangeMethods != value;

                sshFTPClient.PreferredKeyExchangeMethods = value;
                sshSCPClient.PreferredKeyExchangeMethods = value;
                if (changed)
                {
                    OnPropertyChanged("PreferredKeyExchangeMethods");
                }
            }
        }

        /// <summary>
        /// Preferred host key algorithms to use
        /// </summary>
        [Category("SFTP")]
        [Description("Preferred algorithms to use for server authentication via public key")]
        [DefaultValue(SSHPublicKeyAlgorithm.ALL)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SSHPublicKeyAlgorithm PreferredHostKeyAlgorithms
        {
            get
            {
                return sshFTPClient.PreferredHostKeyAlgorithms;
            }

            set
            {
                bool changed = PreferredHostKeyAlgorithms != value;

                sshFTPClient.PreferredHostKeyAlgorithms = value;
                sshSCPClient.PreferredHostKeyAlgorithms = value;
                if (changed)
                {
                    OnPropertyChanged("PreferredHostKeyAlgorithms");
                }
            }
        }

        /// <summary>
        /// Preferred ciphers to use
        /// </summary>
        [Category("SFTP")]
        [Description("Preferred algorithms to use for encryption")]
        [DefaultValue(SSHCipherAlgorithm.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SSHCipherAlgorithm PreferredCipherAlgorithms
        {
            get
            {
                return sshFTPClient.PreferredCipherAlgorithms;
            }

            set
            {
                bool changed = PreferredCipherAlgorithms != value;

                sshFTPClient.PreferredCipherAlgorithms = value;
                sshSCPClient.PreferredCipherAlgorithms = value;
                if (changed)
                {
                    OnPropertyChanged("PreferredCipherAlgorithms");
                }
            }
        }

        /// <summary>
        /// Preferred compression algorithms to use
        /// </summary>
        [Category("SFTP")]
        [Description("Preferred algorithms to use for compression")]
        [DefaultValue(EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SSHCompressionAlgorithm PreferredCompressionAlgorithms
        {
            get
            {
                return sshFTPClient.PreferredCompressionAlgorithms;
            }

            set
            {
                bool changed = PreferredCompressionAlgorithms != value;

                sshFTPClient.PreferredCompressionAlgorithms = value;
                sshSCPClient.PreferredCompressionAlgorithms = value;
                if (changed)
                {
                    OnPropertyChanged("PreferredCompressionAlgorithms");
                }
            }
        }

        /// <summary>
        /// Preferred MAC algorithms to use
        /// </summary>
        [Category("SFTP")]
        [Description("Preferred MAC algorithms to use")]
        [DefaultValue(SSHMACAlgorithm.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SSHMACAlgorithm PreferredMACAlgorithms
        {
            get
            {
                return sshFTPClient.PreferredMACAlgorithms;
            }

            set
            {
                bool changed = PreferredMACAlgorithms != value;

                sshFTPClient.PreferredMACAlgorithms = value;
                sshSCPClient.PreferredMACAlgorithms = value;
                if (changed)
                {
                    OnPropertyChanged("PreferredMACAlgorithms");
                }
            }
        }

		/// <summary>
		/// Controls whether or not the CRLF or LF line-termination sequence
		/// is sent by the component. For normal SFTP servers this can be left as
		/// the default and the component will automatically identify the 
		/// server type. However for some SFTP servers which do not provide
		/// the requisite identification, the component might not identify
		/// the server correctly. You can use this property to control the
		/// sequence used between the client and server.
		/// </summary>
		[Category("SFTP")]
		[Description("Server line terminator to use")]
		[DefaultValue(LineTerminatorType.Automatic)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LineTerminatorType ServerLineTerminator
		{
			get 
			{
				return sshFTPClient.ServerLineTerminator;
			}

			set 
			{
				bool changed = ServerLineTerminator != value;

				sshFTPClient.ServerLineTerminator = value;
				if (changed)
				{
					OnPropertyChanged("ServerLineTerminator");
				}
			}
		}

        /// <summary>
        /// The SSH window size.
        /// </summary>
        [Category("SFTP")]
        [Description("SSH window size")]
        [DefaultValue(131071)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SSHWindowSize
        {
            get
            {
                return sshFTPClient.WindowSize;
            }

            set
            {
                bool changed = SSHWindowSize != value;

                sshFTPClient.WindowSize = value;
                sshSCPClient.WindowSize = value;
                if (changed)
                {
                    OnPropertyChanged("SSHWindowSize");
                }
            }
        }

        /// <summary>
        /// The SSH packet size.
        /// </summary>
        [Category("SFTP")]
        [Description("SSH maximum packet size.")]
        [DefaultValue(65535)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SSHMaxPacketSize
        {
            get
            {
                return sshFTPClient.MaxPacketSize;
            }

            set
            {
                bool changed = SSHMaxPacketSize != value;

                sshFTPClient.MaxPacketSize = value;
                sshSCPClient.MaxPacketSize = value;
                if (changed)
                {
                    OnPropertyChanged("SSHMaxPacketSize");
                }
            }
        }

        /// <summary>
        /// Controls if an initial WINDOW_ADJUST message is sent in order to help 
        /// with interoperability issues with some servers
        /// </summary>
        [Category("SFTP")]
        [Description("Sets whether or not an initial WINDOW_ADJUST message is sent.")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SendInitialWindowAdjust
        {
            get
            {
                return sshFTPClient.SendInitialWindowAdjust;
            }

            set
            {
                bool changed = (SendInitialWindowAdjust != value);

                sshFTPClient.SendInitialWindowAdjust = value;
                sshSCPClient.SendInitialWindowAdjust = value;
                if (changed)
                {
                    OnPropertyChanged("SendInitialWindowAdjust");
                }
            }
        }

        /// <summary>
        /// Controls whether bulk data transfers are done serially or in parallel. Sometimes it may
        /// be necessary to switch off parallel transfers, which is enabled by default, due to
        /// interoperability issues with some servers
        /// </summary>
        [DefaultValue(true)]
        [Category("SFTP")]
        [Description("Parallel transfer mode")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ParallelTransferMode
        {
            get
            {
                return sshFTPClient.ParallelTransferMode;
            }

            set
            {
                bool changed = ParallelTransferMode != value;

                sshFTPClient.ParallelTransferMode = value;
                if (changed)
                {
                    OnPropertyChanged("ParallelTransferMode");
                }
            }
        }

        /// <summary>
        /// Executes a command using the underlying SSH protocol of an SFTP connection,
        /// and optionally waits for a response. Note that <b>this method
        /// is not thread-safe and should not be used on an active connection</b>.
        /// </summary>
        /// <param name="command">The command to execute</param>
        /// <param name="arguments">Any arguments to provide to the command</param>
        /// <returns>The response, or an empty string if the command
        /// does not return a response</returns>
        [MethodIdentifier(MethodIdentifier.InvokeCommandSSH, typeof(String), typeof(String[]))]
        public virtual string InvokeCommandSSH(String command, params String[] arguments)
        {
            // Check a valid configuration
            if (ftpType != FileTransferProtocol.SFTP && ftpType != FileTransferProtocol.SCP)
            {
                throw new SFTPException("SFTP/SCP protocol required for InvokeCommandSSH");
            }

            // No logging

            StringBuilder sb = new StringBuilder(command);

            if (arguments != null)
            {
                foreach (String argument in arguments)
                {
                    sb.Append(" ");
                    sb.Append(argument);
                }
            }

            lock (clientLock)
            {
                if (ftpType == FileTransferProtocol.SFTP)
                {
                    return sshFTPClient.ExecuteCommand(sb.ToString());
                }
                else
                {
                    return sshSCPClient.ExecuteCommand(sb.ToString());
                }
            }
        }

		/// <summary>
		/// Changes the permissions of the supplied path.
		/// </summary>
		/// <param name="permissions">An (octal) string representing the permissions.</param>
		/// <param name="path">The path on the server of which to change the permissions.</param>
		[MethodIdentifier(MethodIdentifier.ChangeMode, typeof(String), typeof(String))]
		public void ChangeMode(string permissions, string path)
		{
            // Check a valid configuration
            if (ftpType != FileTransferProtocol.SFTP)
            {
				throw new SFTPException("SFTP protocol required for ChangeMode");
            }

			lock (clientLock)
			{
				sshFTPClient.ChMod(Convert.ToInt32(permissions, 8), path);
			}
		}

		/// <summary>
		/// Change the owner of a path.
		/// </summary>
		/// <param name="ownerID"></param>
		/// <param name="path"></param>
		[MethodIdentifier(MethodIdentifier.ChangeOwner, typeof(Int32), typeof(String))]
		public void ChangeOwner(int ownerID, string path)
		{
            // Check a valid configuration
            if (ftpType != FileTransferProtocol.SFTP)
            {
				throw new SFTPException("SFTP protocol required for ChangeOwner");
            }

			lock (clientLock)
			{
				sshFTPClient.ChangeOwner(ownerID, path);
			}
		}

		/// <summary>
		/// Change group ownership of a path.
		/// </summary>
		/// <param name="groupID"></param>
		/// <param name="path"></param>
		[MethodIdentifier(MethodIdentifier.ChangeGroup, typeof(Int32), typeof(String))]
		public void ChangeGroup(int groupID, string path)
		{
            // Check a valid configuration
            if (ftpType != FileTransferProtocol.SFTP)
            {
				throw new SFTPException("SFTP protocol required for ChangeGroup");
            }

			lock (clientLock)
			{
				sshFTPClient.ChangeGroup(groupID, path);
			}
		}

		/// <summary>
		/// Create a symbolic link to a specified path.
		/// </summary>
		/// <param name="linkPath"></param>
		/// <param name="targetPath"></param>
		[MethodIdentifier(MethodIdentifier.CreateSymbolicLink, typeof(String), typeof(String))]
		public void CreateSymbolicLink(string linkPath, string targetPath)
		{
            // Check a valid configuration
            if (ftpType != FileTransferProtocol.SFTP)
            {
				throw new SFTPException("SFTP protocol required for CreateSymbolicLink");
            }

			lock (clientLock)
			{
				sshFTPClient.CreateSymbolicLink(linkPath, targetPath);
			}
		}

        /// <summary>
        /// This member overrides ExFTPConnection.CloseStreamsAfterTransfer.
        /// </summary>
        [DefaultValue(true)]
        [Category("Transfer")]
        [Description("Determines if stream-based transfer-methods should close the stream once the transfer is completed.")]
        public override bool CloseStreamsAfterTransfer
        {
            get
            {
                return base.CloseStreamsAfterTransfer;
            }

            set
            {
				bool changed = CloseStreamsAfterTransfer != value;

				sslFTPClient.CloseStreamsAfterTransfer = value;
				sshFTPClient.CloseStreamsAfterTransfer = value;
				sshSCPClient.CloseStreamsAfterTransfer = value;
				httpClient.CloseStreamsAfterTransfer = value;
				if (changed)
				{
					OnPropertyChanged("CloseStreamsAfterTransfer");
				}
			}
        }

        /// <summary>
        /// This member overrides ExFTPConnection.DeleteOnFailure.
        /// </summary>
        [DefaultValue(true)]
        [Category("Transfer")]
        [Description("Controls whether or not a file is deleted when a failure occurs while it is transferred.")]
        public override bool DeleteOnFailure
        {
            get
            {
                return base.DeleteOnFailure;
            }

            set
            {
				bool changed = DeleteOnFailure != value;

				sslFTPClient.DeleteOnFailure = value;
				sshFTPClient.DeleteOnFailure = value;
				sshSCPClient.DeleteOnFailure = value;
				httpClient.DeleteOnFailure = value;
				if (changed)
				{
					OnPropertyChanged("DeleteOnFailure");
				}
			}
        }

        /// <summary>
        /// This member overrides ExFTPConnection.Timeout.
        /// </summary>
        [DefaultValue(120000)]
        [Category("Transfer")]
        [Description("TCP timeout (in milliseconds) on the underlying sockets (0 means none).")]
        public override int Timeout
        {
            get
            {
                return base.Timeout;
            }

            set
            {
				bool changed = Timeout != value;

				sslFTPClient.Timeout = value;
				sshFTPClient.Timeout = value;
				sshSCPClient.Timeout = value;
				httpClient.Timeout = value;
				if (changed)
				{
					OnPropertyChanged("Timeout");
				}
			}
        }

        /// <summary>
        /// This member overrides ExFTPConnection.ShowHiddenFiles.
        /// </summary>
        [DefaultValue(false)]
        [Category("FTP/FTPS")]
        [Description("Include hidden files in operations that involve directory listings.")]
        public override bool ShowHiddenFiles
        {
            get
            {
                return base.ShowHiddenFiles;
            }

            set
            {
				bool changed = ShowHiddenFiles != value;

				sslFTPClient.ShowHiddenFiles = value;

				if (changed)
				{
					OnPropertyChanged("ShowHiddenFiles");
				}
			}
        }

        /// <summary>
        /// This member overrides ExFTPConnection.TransferBufferSize.
        /// </summary>
        [DefaultValue(65535)]
        [Category("Transfer")]
        [Description("The size of the buffers used in writing to and reading from the data sockets.")]
        public override int TransferBufferSize
        {
            get
            {
                return base.TransferBufferSize;
            }

            set
            {
				bool changed = TransferBufferSize != value;

				sslFTPClient.TransferBufferSize = value;
				sshFTPClient.TransferBufferSize = value;
				sshSCPClient.TransferBufferSize = value;
				httpClient.TransferBufferSize = value;
				if (changed)
				{
					OnPropertyChanged("TransferBufferSize");
				}
			}
        }

        /// <summary>
        /// This member overrides ExFTPConnection.TransferNotifyInterval.
        /// </summary>
        [DefaultValue(4096L)]
        [Category("Transfer")]
        [Description("The number of bytes transferred between each notification of the BytesTransferred event.")]
        public override long TransferNotifyInterval
        {
            get
            {
                return base.TransferNotifyInterval;
            }

            set
            {
				bool changed = TransferNotifyInterval != value;

				sslFTPClient.TransferNotifyInterval = value;
				sshFTPClient.TransferNotifyInterval = value;
				sshSCPClient.TransferNotifyInterval = value;
				httpClient.TransferNotifyInterval = value;
				if (changed)
				{
					OnPropertyChanged("TransferNotifyInterval");
				}
			}
        }

        /// <summary>
        /// This member overrides ExFTPConnection.TransferNotifyListings.
        /// </summary>
        [DefaultValue(false)]
        [Category("Transfer")]
        [Description("Controls if BytesTransferred event is triggered during directory listings.")]
        public override bool TransferNotifyListings
        {
            get
            {
                return base.TransferNotifyListings;
            }

            set
            {
				bool changed = TransferNotifyListings != value;

				sslFTPClient.TransferNotifyListings = value;
				sshFTPClient.TransferNotifyListings = value;
				sshSCPClient.TransferNotifyListings = value;
				httpClient.TransferNotifyListings = value;
				if (changed)
				{
					OnPropertyChanged("TransferNotifyListings");
				}
			}
        }

        /// <summary>
        /// Begins an asynchronous request to execute an SSH command.
        /// </summary>
        /// <param name="command">Command to execute</param>
        /// <param name="arguments">Arguments for command</param>
        /// <param name="callback">The AsyncCallBack that will be called on completion of the task</param>
        /// <param name="state">The state that will be contained in the AsyncState of the IAsyncResult object</param>
        /// <returns>Returns an IAsyncResult object that represents the asynchronous task operation</returns>
        public virtual IAsyncResult BeginInvokeCommandSSH(String command, String[] arguments, AsyncCallback callback, Object state)
        {
            CheckFTPType(false);
            return BeginTask(MethodIdentifier.InvokeCommandSSH, false, callback, state, command, arguments);
        }

        /// <summary>
        /// Ends a pending asynchronous SSH command invocation.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult object returned by a call to BeginInvokeCommandSSH</param>
        /// <returns>The response from the command or an empty string</returns>
        /// <remarks>An exception will be thrown if an error occurred during processing</remarks>
        public virtual String EndInvokeCommandSSH(IAsyncResult asyncResult)
        {
            CheckFTPType(false);
            CheckAsyncResult(asyncResult, MethodIdentifier.InvokeCommandSSH);

            FTPTask task = (FTPTask)asyncResult;
            task.AsynchronousWaitHandle.WaitOne();
            return (String)task.ReturnValue;
        }


        /// <summary>
        /// Transmits a request to change file or directory permissions. 
        /// <p/>
        /// If the command fails then an exception will be thrown and should be caught.
        /// </summary>
        /// <param name="permissions">An (octal) string representing the permissions.</param>
        /// <param name="path">The path on the server of which to change the permissions.</param>
        /// <param name="callback">AsyncCallback that will wait for response.</param>
        /// <param name="state">State to be encapsulated within the asynchronous task.</param>
        /// <returns>IAsyncResult</returns>
        public virtual IAsyncResult BeginChangeMode(string permissions, string path, AsyncCallback callback, Object state)
        {
            CheckFTPType(false);
            return BeginTask(MethodIdentifier.ChangeMode, false, callback, state, permissions, path);
        }

        /// <summary>
        /// Finish processing the pending asynchronous task request.
        /// </summary>
        /// <param name="asyncResult">The AsyncResult associated with the requested task.  This 
        /// parameter can not be null.</param>
        /// <returns>FTPReply</returns>
        public virtual FTPReply EndChangeMode(IAsyncResult asyncResult)
        {
            CheckFTPType(false);
            CheckAsyncResult(asyncResult, MethodIdentifier.ChangeMode);

            FTPTask task = (FTPTask)asyncResult;
            task.AsynchronousWaitHandle.WaitOne();
            return (FTPReply)task.ReturnValue;
        }

        /// <summary>
        /// Transmits a request to change owner of a file or directory.
        /// <p/>
        /// If the command fails then an exception will be thrown and should be caught.
        /// </summary>
        /// <param name="ownerID">ID of the new owner.</param>
        /// <param name="path">The path on the server of which to change the owner.</param>
        /// <param name="callback">AsyncCallback that will wait for response.</param>
        /// <param name="state">State to be encapsulated within the asynchronous task.</param>
        /// <returns>IAsyncResult</returns>
        public virtual IAsyncResult BeginChangeOwner(int ownerID, string path, AsyncCallback callback, Object state)
        {
            CheckFTPType(false);
            return BeginTask(MethodIdentifier.ChangeOwner, false, callback, state, ownerID, path);
        }

        /// <summary>
        /// Finish processing the pending asynchronous task request.
        /// </summary>
        /// <param name="asyncResult">The AsyncResult associated with the requested task.  This 
        /// parameter can not be null.</param>
        /// <returns>FTPReply</returns>
        public virtual FTPReply EndChangeOwner(IAsyncResult asyncResult)
        {
            CheckFTPType(false);
            CheckAsyncResult(asyncResult, MethodIdentifier.ChangeOwner);

            FTPTask task = (FTPTask)asyncResult;
            task.AsynchronousWaitHandle.WaitOne();
            return (FTPReply)task.ReturnValue;
        }

        /// <summary>
        /// Transmits a request to change group ownership of a file or directory. 
        /// <p/>
        /// If the command fails then an exception will be thrown and should be caught.
        /// </summary>
        /// <param name="groupID">ID of the new group.</param>
        /// <param name="path">The path on the server of which to change the group.</param>
        /// <param name="callback">AsyncCallback that will wait for response.</param>
        /// <param name="state">State to be encapsulated within the asynchronous task.</param>
        /// <returns>The AsyncResult associated with the requested task.  This 
        /// can be used in a call to EndChangeGroup to wait for 
        /// it to complete and get the results of the request.</returns>
        public virtual IAsyncResult BeginChangeGroup(int groupID, string path, AsyncCallback callback, Object state)
        {
            CheckFTPType(false);
            return BeginTask(MethodIdentifier.ChangeGroup, false, callback, state, groupID, path);
        }

        /// <summary>
        /// Finish processing the pending asynchronous task request.
        /// </summary>
        /// <param name="asyncResult">The AsyncResult associated with the requested task.  This 
        /// parameter can not be null.</param>
        /// <returns>The FTPReply associated with the asyncResult.</returns>
        public virtual FTPReply EndChangeGroup(IAsyncResult asyncResult)
        {
            CheckFTPType(false);
            CheckAsyncResult(asyncResult, MethodIdentifier.ChangeGroup);

            FTPTask task = (FTPTask)asyncResult;
            task.AsynchronousWaitHandle.WaitOne();
            return (FTPReply)task.ReturnValue;
        }

        /// <summary>
        /// Transmits a request to create a symbolic link. 
        /// <p/>
        /// If the command fails then an exception will be thrown and should be caught.
        /// </summary>
        /// <param name="linkPath">The path of the link to create.</param>
        /// <param name="targetPath">The path the link points to.</param>
        /// <param name="callback">AsyncCallback that will wait for response.</param>
        /// <param name="state">State to be encapsulated within the asynchronous task.</param>
        /// <returns>IAsyncResult</returns>
        public virtual IAsyncResult BeginCreateSymbolicLink(string linkPath, string targetPath, AsyncCallback callback, Object state)
        {
            CheckFTPType(false);
            return BeginTask(MethodIdentifier.CreateSymbolicLink, false, callback, state, linkPath, targetPath);
        }

        /// <summary>
        /// Finish processing the pending asynchronous task request.
        /// </summary>
        /// <param name="asyncResult">The AsyncResult associated with the requested task.  This 
        /// parameter can not be null.</param>
        /// <returns>FTPReply</returns>
        public virtual FTPReply EndCreateSymbolicLink(IAsyncResult asyncResult)
        {
            CheckFTPType(false);
            CheckAsyncResult(asyncResult, MethodIdentifier.CreateSymbolicLink);

            FTPTask task = (FTPTask)asyncResult;
            task.AsynchronousWaitHandle.WaitOne();
            return (FTPReply)task.ReturnValue;
        }

		
		
		/// <summary>
		/// This member overrides ExFTPConnection.LogTag.
		/// </summary>
		public override ILogTag LogTag 
		{
			get 
			{
				return base.LogTag;
			}
			set
			{
				sslFTPClient.LogTag = sshFTPClient.LogTag = sshSCPClient.LogTag = base.LogTag = value;
			}
		}

		/// <summary>
		/// Occurs prior to the component attempting to secure the connection (using
		/// SSL/TLS).
		/// </summary>
		[Category("Security")]
		[Description("Occurs when the component is securing the connection to the server.")]
		public virtual event SSLFTPSecureEventHandler SecuringConnection
		{
			add
			{
				securingConnectionHandler += value;
			}

			remove
			{
				securingConnectionHandler -= value;
			}
		}
		
		/// <summary>
		/// Occurs when the connection has been secured using SSL/TLS.
		/// </summary>
		[Category("Security")]
		[Description("Occurs when the component has secured the connection to the server.")]
		public virtual event SSLFTPSecureEventHandler SecuredConnection
		{
			add
			{
				securedConnectionHandler += value;
			}

			remove
			{
				securedConnectionHandler -= value;
			}
		}
		
		/// <summary>
		/// Occurs when the server's identity needs to be validated (if 
		/// ServerValidation=ValidationType.Callback).
		/// </summary>
		[Category("Security")]
		[Description("Occurs when the server's identity needs to be validated if ServerValidation=Callback.")]
		public virtual event ServerValidationHandler ValidatingServer
		{
			add
			{
				validatingServerHandler += value;
			}

			remove
			{
				validatingServerHandler -= value;
			}
		}

        private void OnValidateServer(object sender, ServerValidationEventArgs e)
        {
            RaiseValidatingServer(e);
        }

		/// <summary>
		/// This member overrides ExFTPConnection.Connect.
		/// </summary>
		public override void Connect()
		{
			lock (clientLock)
			{
				bool doAutoLogin = false;

				try
				{
					if (LocalDirectory == null || LocalDirectory.Trim() == "")
					{
						LocalDirectory = System.IO.Directory.GetCurrentDirectory();
						log.Debug("Set LocalDirectory to " + localDir);
					}

					if (ServerAddress == null || ServerAddress.Trim() == "")
					{
						throw new ArgumentNullException("ServerAddress");
					}

					OnConnecting();

					if (ftpType == FileTransferProtocol.FTPSImplicit)
					{
						sslFTPClient.IsImplicitFTPS = true;
					}

					if (ftpType != FileTransferProtocol.FTP &&
						ftpType != FileTransferProtocol.HTTP && 
						ServerValidation == SecureFTPServerValidationType.Callback && validatingServerHandler == null)
					{
						throw new FTPException("ServerValidation is Callback but the ValidatingServer is not being handled.");
					}

                    if (ftpType == FileTransferProtocol.SFTP || ftpType == FileTransferProtocol.SCP)
                    {
                        // Verify that this host is validated if server validation is on
                        if (KnownHosts.NumHosts == 0)
                        {
                            if ((ftpType == FileTransferProtocol.SFTP &&
                                 ((sshFTPClient.ServerValidation != SecureFTPServerValidationType.None) && (sshFTPClient.ServerValidation != SecureFTPServerValidationType.Callback)))
                                ||
                                (ftpType == FileTransferProtocol.SCP &&
                                 ((sshSCPClient.ServerValidation != SecureFTPServerValidationType.None) && (sshSCPClient.ServerValidation != SecureFTPServerValidationType.Callback))))
                            {
                                log.Debug("ServerValidation=" + ServerValidation);
                                throw new FTPException("No known hosts provided - use SecureFTPConnection.KnownHosts to add some (safe), or set ServerValidation to None (unsafe).");
                            }
                        }
                    }

					if (ftpType == FileTransferProtocol.SFTP || 
                        ftpType == FileTransferProtocol.HTTP || 
                        ftpType == FileTransferProtocol.SCP)
					{
						OnLoggingIn(UserName, Password, false);
					}
					try
					{
						ActiveClient.Connect();
					}
					catch (Exception)
					{
						if (ftpType == FileTransferProtocol.SFTP || 
                            ftpType == FileTransferProtocol.HTTP ||
                            ftpType == FileTransferProtocol.SCP)
						{
							OnLoggedIn(UserName, Password, false);
						}
						throw;
					}

					// For implicit FTPS/SSL secure control and all data channels
					if (autoSecure && ftpType == FileTransferProtocol.FTPSImplicit)
					{
                        try
                        {
                            sslFTPClient.Auth();
                        }
                        catch (FTPException ex)
                        {
                            log.Warn("Implicit FTP server does not support PBSZ/PROT - ignoring error: " + ex.Message);
                        }
                    }
					// For explicit FTPS/SSL secure control channel
					else if (autoSecure && ftpType == FileTransferProtocol.FTPSExplicit)
					{
                        try
                        {
                            SecureConnection();
                        }
                        catch (FTPException ex)
                        {
                            if (ex.ReplyCode == 530 && !useUnencryptedData)
                            {
                                // Some servers require the user be logged in prior to allowing
                                // secure data channels
                                log.Debug("Login required prior to PBSZ/PROT - logging in (" + ex.Message + ")");
                                doAutoLogin = PerformAutoLogin();
                                sslFTPClient.Pbsz(0);
                                sslFTPClient.Prot(SSLFTPDataProtectionType.Private);
                            }
                            else
                            {
                                throw;
                            }
                        }
					}

					if (ftpType == FileTransferProtocol.SFTP || ftpType == FileTransferProtocol.HTTP || ftpType == FileTransferProtocol.SCP)
					{
						OnLoggedIn(UserName, Password, true);
						doAutoLogin = true;
					}
					else if (!doAutoLogin)
					{
						doAutoLogin = PerformAutoLogin();
					}
					OnConnected(null);
				}
				catch (Exception e)
				{
					try 
					{
						if (ActiveClient.IsConnected)
						{
							Close();
						}
					}
					catch (Exception ex)
					{
						log.Error(ex.Message, ex);
					}
					OnConnected(e);
					throw;
				}

				if (doAutoLogin)
				{
					PostLogin();
				}
			}
		}

        ///<summary>This member overrides <see cref="ExFTPConnection.PostLogin"/>.</summary>
        public override void PostLogin()
        {
            if (ftpType != FileTransferProtocol.SCP)
            {
                base.PostLogin();
            }

			if (autoSecure && ftpType == FileTransferProtocol.FTPSExplicit && useUnencryptedCommands)
			{
				log.Debug("Switching command channel to unencrypted");

				sslFTPClient.ClearControlChannel();
			}
		}
		
		/// <summary>
		/// Secures the connection to the server using TLS/SSL. It is not necessary
		/// to use this command unless AutoSecure is false.
		/// </summary>
		public void SecureConnection()
		{
			if (!IsControlChannelSecure)
			{
				lock (clientLock)
				{
					try
					{
						OnSecuringConnection();
						sslFTPClient.Auth(sslVersion, !useUnencryptedData);
					}
					finally
					{
						OnSecuredConnection();
					}
				}
			}
		}

        /// <summary>
        /// Begins an asynchronous request to initiate a command on the remote site.
        /// </summary>
        /// <param name="command">Command that will be sent to the remote site.</param>
        /// <param name="arguments"></param>
        /// <param name="callback">The AsyncCallBack that will be called on completion of the task.</param>
        /// <param name="state">The state that will be contained in the AsyncState of the IAsyncResult object.</param>
        /// <returns>An IAsyncResult object that represents the asynchronous task operation.</returns>
        public virtual IAsyncResult BeginInvokeAdminCommand(String command, String[] arguments, AsyncCallback callback, Object state)
        {
            return BeginTask(MethodIdentifier.InvokeAdminCommand, false, callback, state, command, arguments);
        }

        /// <summary>
        /// Ends a pending asynchronous remote site command request.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult object returned when the asynchronous command was made.</param>
        /// <returns>The response from the command, or an empty string if no response is available.</returns>
        /// <remarks>An exception will be thrown if an error occurred during processing.</remarks>
        public virtual String EndInvokeAdminCommand(IAsyncResult asyncResult)
        {
            CheckAsyncResult(asyncResult, MethodIdentifier.InvokeAdminCommand);

            FTPTask task = (FTPTask)asyncResult;
            task.AsynchronousWaitHandle.WaitOne();
            return (String)task.ReturnValue;
        }

        /// <summary>
        /// Executes a command on the remote site.  This is a blocking call.
        /// This command might not be compatible with all FTP servers.  This is used
        /// by power-users who have access to a wide variety of FTP servers.
        /// </summary>
        /// <param name="command">Command to send.</param>
        /// <param name="arguments">Arguments to be sent with the command.</param>
        /// <returns>The last reply message received from the command.</returns>
        [MethodIdentifier(MethodIdentifier.InvokeAdminCommand, typeof(String), typeof(String[]))]
        public String InvokeAdminCommand(String command, params String[] arguments)
        {
            StringBuilder sb = new StringBuilder(command);

            if (arguments != null)
            {
                foreach (String argument in arguments)
                {
                    sb.Append(" ");
                    sb.Append(argument);
                }
            }

            lock (clientLock)
            {
                if (ftpType == FileTransferProtocol.SFTP)
                {
                    return sshFTPClient.InvokeAdminCommand(sb.ToString());
                }
                else if (ftpType == FileTransferProtocol.FTP ||
                         ftpType == FileTransferProtocol.FTPSExplicit ||
                         ftpType == FileTransferProtocol.FTPSImplicit)
                {
                    sslFTPClient.Site(sb.ToString());
                    return LastValidReply.ReplyData[0];
                }
                else
                {
                    throw new FTPException("Admin commands cannot be used with this protocol (" + ftpType.ToString() + ")");
                }
            }
        }

        /// <summary>
        /// Raises the SSLFTPClient.OnSecuringConnection event.
        /// </summary>
        /// <remarks><p>This event is raised prior to the connection being secured (using SSL/TLS).</p>
        /// </remarks>
        protected virtual void OnSecuringConnection()
        {
            if (areEventsEnabled && securingConnectionHandler != null)
            {
                InvokeEventHandler(securingConnectionHandler, this, new SSLFTPSecureEventArgs(false));
            }
        }

		/// <summary>
		/// Raises the SSLFTPClient.OnSecuredConnection event.
		/// </summary>
		/// <remarks><p>This event is raised after the connection has been secured using SSL/TLS.</p>
		/// </remarks>
        protected virtual void OnSecuredConnection() 
        {
            if (areEventsEnabled && securedConnectionHandler != null)
            {
                InvokeEventHandler(securedConnectionHandler, this, new SSLFTPSecureEventArgs(IsControlChannelSecure));
            }
        }

        /// <summary>
        /// This member overrides ExFTPConnection.
        /// </summary>
        internal override IEventAggregator NewEventAggregator()
        {
            return new SecureFTPEventAggregator(this);
        }

        protected internal void RaiseSecuredConnection(SSLFTPSecureEventArgs e)
        {
            if (areEventsEnabled && securedConnectionHandler != null)
            {
                InvokeEventHandler(securedConnectionHandler, this, e);
            }
        }

        protected internal void RaiseSecuringConnection(SSLFTPSecureEventArgs e)
        {
            if (areEventsEnabled && securingConnectionHandler != null)
            {
                InvokeEventHandler(securingConnectionHandler, this, e);
            }
        }

        protected internal void RaiseValidatingServer(ServerValidationEventArgs e)
        {
            if (areEventsEnabled && validatingServerHandler != null)
            {
                InvokeEventHandler(true, false, validatingServerHandler, this, e);
            }
        }

        /// <summary>
        /// This member overrides ExFTPConnection.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            foreach (string property in simpleXmlProperties)
            {
                SerializeProperty(writer, property);
            }

            if (ClientCertificate != null)
            {
                writer.WriteStartElement("ClientCertificate");
                SerializeProperty(writer, "CertFile", ClientCertificate);
                SerializeProperty(writer, "CertFilePassword", ClientCertificate);
                SerializeProperty(writer, "KeyFile", ClientCertificate);
                SerializeProperty(writer, "KeyFilePassword", ClientCertificate);
                writer.WriteEndElement();
            }

            if (ServerValidationCertificate != null)
            {
                writer.WriteStartElement("ServerValidationCertificate");
                SerializeProperty(writer, "CertFile", ServerValidationCertificate);
                writer.WriteEndElement();
            }

            if (ClientPrivateKeyBytes != null)
            {
                writer.WriteElementString("ClientPrivateKeyBytes", Encoding.ASCII.GetString(Base64.Encode(ClientPrivateKeyBytes)));
            }

			if (KBIPrompts != null)
			{
				writer.WriteStartElement("KBIPrompts");
				foreach (SSHAuthPrompt prompt in KBIPrompts)
				{
					writer.WriteStartElement("SSHAuthPrompt");
					writer.WriteElementString("Prompt", prompt.Prompt);
					writer.WriteElementString("Response", prompt.Response);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}

			SerializeProperty(writer, "KnownHostsFile", KnownHosts);
		}
        
        /// <summary>
        /// This member overrides ExFTPConnection.
        /// </summary>
        protected override void ParseXml(XmlElement element)
        {
            base.ParseXml(element);

            loadingProperties = true;
            foreach (string property in simpleXmlProperties)
            {
                DeserializeProperty(element, property);
            }

            DeserializeClientCertificate(element);
            DeserializeServerValidationCertificate(element);
            DeserializeClientPrivateKeyBytes(element);
            DeserializeKBIPrompts(element);
            DeserializeProperty(element, "KnownHostsFile", KnownHosts);
            loadingProperties = false;
        }

        private void DeserializeClientCertificate(XmlElement element)
        {
            XmlElement elem = (XmlElement)element.SelectSingleNode("ClientCertificate");
            if (elem != null)
            {
                string certFile = null;
                string certFilePassword = null;
                if (elem.SelectSingleNode("CertFile") != null)
                {
                    certFile = elem.SelectSingleNode("CertFile").InnerText;
                }
                if (elem.SelectSingleNode("CertFilePassword") != null)
                {
                    certFilePassword = elem.SelectSingleNode("CertFilePassword").InnerText;
                }
                ClientCertificate = SSLFTPCertificate.CreateFromFile(certFile, certFilePassword);
                if (ClientCertificate != null)
                {
                    string keyFile = null;
                    string keyFilePassword = null;
                    if (elem.SelectSingleNode("KeyFile") != null)
                    {
                        keyFile = elem.SelectSingleNode("KeyFile").InnerText;
                    }
                    if (elem.SelectSingleNode("KeyFilePassword") != null)
                    {
                        keyFilePassword = elem.SelectSingleNode("KeyFilePassword").InnerText;
                    }
                    if (keyFile != null)
                    {
                        ClientCertificate.AssociatePrivateKey(keyFile, keyFilePassword);
                    }
                }
            }
            else
            {
                ClientCertificate = null;
            }
        }

        private void DeserializeServerValidationCertificate(XmlElement element)
        {
            XmlElement elem = (XmlElement)element.SelectSingleNode("ServerValidationCertificate");
            if (elem != null)
            {
                string certFile = null;
                if (elem.SelectSingleNode("CertFile") != null)
                {
                    certFile = elem.SelectSingleNode("CertFile").InnerText;
                }
                ServerValidationCertificate = SSLFTPCertificate.CreateFromFile(certFile);
            }
            else
            {
                ServerValidationCertificate = null;
            }
        }


        private void DeserializeClientPrivateKeyBytes(XmlElement element)
        {
            XmlElement elem = (XmlElement)element.SelectSingleNode("ClientPrivateKeyBytes");
            if (elem != null)
            {
                String value = elem.InnerText;
                ClientPrivateKeyBytes = Base64.Decode(Encoding.ASCII.GetBytes(value));
            }
            else
            {
                ClientPrivateKeyBytes = null;
            }
        }

		private void DeserializeKBIPrompts(XmlElement element)
		{
			if (element.SelectSingleNode("KBIPrompts") != null)
			{
				ArrayList prompts = new ArrayList();
				XmlElement promptsList = (XmlElement)element.SelectSingleNode("KBIPrompts");
				foreach (XmlElement elem in promptsList.SelectNodes("SSHAuthPrompt"))
				{
					string prompt = null;
					string resp = null;

					if (elem.SelectSingleNode("Prompt") != null)
					{
						prompt = elem.SelectSingleNode("Prompt").InnerText;
					}

					if (elem.SelectSingleNode("Response") != null)
					{
						resp = elem.SelectSingleNode("Response").InnerText;
					}

					if (prompt != null && resp != null)
					{
						prompts.Add(new SSHAuthPrompt(prompt, resp));
					}
					else
					{
						log.Warn("Incomplete SSHAuthPrompt");
					}
				}

				KBIPrompts = (SSHAuthPrompt[])prompts.ToArray(typeof(SSHAuthPrompt));
			}
			else 
			{
				KBIPrompts = null;
			}
		}

        /// <summary>
        /// This member overrides ExFTPConnection.
        /// </summary>
        protected override void CheckFTPType(bool ftpOnly)
        {
            if (ftpOnly)
            {
                if (ftpType == FileTransferProtocol.SFTP ||
                    ftpType == FileTransferProtocol.SCP ||
                    ftpType == FileTransferProtocol.HTTP)
                {
                    throw new SSLFTPException("Method/property only valid for FTP and FTPS");
                }
            }
            if (!ftpOnly && ftpType != FileTransferProtocol.SFTP)
            {
                throw new SSLFTPException("Method/property only valid for SFTP");
            }
        }

        private int GetDefaultServerPort(FileTransferProtocol ftpType)
        {
            switch (ftpType)
            {
                case FileTransferProtocol.FTPSImplicit:
                    return 990;

                case FileTransferProtocol.SFTP:
                case FileTransferProtocol.SCP:
                    return SSHSCPClient.SSH2_PORT;

                case FileTransferProtocol.HTTP:
                    return 80;

                default:
                    return 21;
            }
        }

        /// <summary>
        /// This member overrides ExFTPConnection.
        /// </summary>
        public override string GetURL()
        {
            return GetURL(true, true, true);
        }

        /// <summary>
        /// This member overrides ExFTPConnection.
        /// </summary>
        public override string GetURL(bool includeDirectory, bool includeUserName, bool includePassword)
        {
            if (Protocol == FileTransferProtocol.HTTP)
            {
                return ServerAddress;
            }

            if (includePassword && !includeUserName)
            {
                throw new System.ArgumentException("Cannot include password in URL without also including the user-name");
            }

            StringBuilder sb = new StringBuilder();

            switch (Protocol)
            {
                case FileTransferProtocol.FTP:
                    sb.Append("ftp");
                    break;
                case FileTransferProtocol.FTPSExplicit:
                    sb.Append("ftps");
                    break;
                case FileTransferProtocol.FTPSImplicit:
                    sb.Append("ftpsi");
                    break;
                case FileTransferProtocol.SFTP:
                    sb.Append("sftp");
                    break;
                case FileTransferProtocol.SCP:
                    sb.Append("scp");
                    break;
            }

            sb.Append("://");
            if (includeUserName)
            {
                sb.Append(UserName);
                if (includePassword)
                {
                    sb.Append(":" + Password);
                }
                sb.Append("@");
            }

            sb.Append(ServerAddress);

            if (GetDefaultServerPort(Protocol) != ServerPort)
            {
                sb.Append(":" + ServerPort);
            }
            if (includeDirectory)
            {
                if (!ServerDirectory.StartsWith("/"))
                {
                    sb.Append("/");
                }
                sb.Append(ServerDirectory);
            }
            return sb.ToString();
        }
    }
}
