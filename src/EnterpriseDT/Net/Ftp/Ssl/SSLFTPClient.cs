using System;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Mentalis.Security.Ssl;
using EnterpriseDT.Mentalis.Security.Ssl.Sockets;
using EnterpriseDT.Mentalis.Security.Certificates;

namespace EnterpriseDT.Net.Ftp.Ssl
{
  /// <summary>
  /// An FTP client that supports SSL-secured and TLS-secured file transfers.
  /// </summary>
  public class SSLFTPClient : ExFTPClient
  {
    /// <summary>
    /// Argument letters for the PROT command: Prot sends 'P' only for Private and 'C' for any other
    /// value.
    /// </summary>
    private static char   PROT_CODE_CLEAR           = 'C';
    private static char   PROT_CODE_PRIVATE         = 'P';
    private static string FTPS_METHOD_TLS           = "TLS";
    private static string FTPS_METHOD_SSL           = "SSL";

    /// <summary>
    /// Logger for SSLFTPClient.
    /// </summary>
    private Logger logger_;

    /// <summary>
    /// Represents the implicit FTPS mode.
    /// In implicit FTPS mode, the client sends no "AUTH" command over an unsecured FTP control channel - the client assumes that the FTP client already supports FTP security.
    /// </summary>
    private bool implicitFTPS_;

    /// <summary>
    /// Represents whether SSL session resumption is to be used.
    /// </summary>
    private bool useSessionResumption_;

    /// <summary>
    /// Represents what compatibility flags are to be used.
    /// </summary>
    private SecureFTPCompatibilityFlags serverCompat_;

    /// <summary>
    /// Secure socket options for control connection.
    /// </summary>
    private SecureSocketOptions controlChannelOptions_;

    /// <summary>
    /// Certificate to be used for client authentication.
    /// </summary>
    private SSLFTPCertificate clientCert_;

    /// <summary>
    /// Store certificate which will be used for server validation.
    /// </summary>
    private SSLFTPCertificate serverValidationCert_;

    /// <summary>
    /// SSL command for AUTH. This alternates between "TLS" and "SSL".
    /// </summary>
    private string sslCmd_;

    /// <summary>
    /// Specifies the SSL version to use for secure communications.
    /// </summary>
    private SSLFTPSSLVersion sslVersion_;

    /// <summary>
    /// Represents a client's method of server validation.
    /// </summary>
    public event ServerValidationHandler ValidatingServer;
		
    /// <summary>
    /// Creates an instance of SSLFTPClient.
    /// </summary>
    public SSLFTPClient()
    {
      // AUTH is tried with TLS first. Auth switches this to SSL on a rejected reply and never
      // switches it back, so later Auth calls on this instance send AUTH SSL straight away.
      sslCmd_                   = FTPS_METHOD_TLS;
      sslVersion_               = SSLFTPSSLVersion.DETECT;
      logger_                   = Logger.GetLogger("SSLFTPClient");
      implicitFTPS_             = false;
      useSessionResumption_     = true;
      serverCompat_             = SecureFTPCompatibilityFlags.Standard;
      // The control channel starts with no protocol. Explicit mode stays plain until Auth sets a
      // version, and implicit mode has its version set in Connect.
      controlChannelOptions_    = new SecureSocketOptions(SecureProtocol.None);
      
      controlChannelOptions_.AllowedAlgorithms = (SslAlgorithms)SSLFTPCipherSuite.SECURE_CIPHERS;
      // Left null so the first RemoteHost assignment supplies the certificate name. A
      // ServerCommonName set earlier is kept instead.
      controlChannelOptions_.CertVerifyName    = null;
      controlChannelOptions_.Entity            = ConnectionEnd.Client;
      controlChannelOptions_.Enabled           = true;
      // All certificate checks go through OnValidatingServer. It only decides the result when
      // ValidatingServer has handlers.
      controlChannelOptions_.Verifier          = new CertVerifyEventHandler(OnValidatingServer);
    }
		
    /// <summary>
    /// Gets / sets the remote host to connect to.
    /// </summary>
    public override string RemoteHost
    {
      get
      {
        return base.RemoteHost;
      }
      set
      {
        // Only an unset name is filled. Changing RemoteHost later leaves the earlier name in
        // place, so a new host is checked against the old name unless ServerCommonName is updated.
        if(controlChannelOptions_.CertVerifyName == null)
          controlChannelOptions_.CertVerifyName = value;
				
        base.RemoteHost = value;
      }
    }
    /// <summary>
    /// Opens a connection to the specified remote host using the supplied FTP passive and fast-resume settings.
    /// </summary>
    public override void Connect()
    {
      CheckConnectionState(false);
			
      if(RemoteHost == null)
        throw new SSLFTPException("RemoteHost not set.");
			
      // A negative port means unset. It defaults to 21 for explicit FTPS and 990 for implicit
      // FTPS.
      if(RemotePort < 0)
        RemotePort = (implicitFTPS_ == false) ? 21 : 990;

      if(logger_.DebugEnabled)
        logger_.Debug("Connecting to " + RemoteHost + ":" + RemotePort);

      // Implicit FTPS secures the socket as it connects, so the version must be in the options
      // before the connection is built. Explicit mode is forced back to plain so that AUTH goes
      // out unencrypted.
      if(implicitFTPS_)
        SetOptionsSSLVersion(controlChannelOptions_, sslVersion_);
      else
        controlChannelOptions_.Protocol = SecureProtocol.None;

      control_ = new SecureControlConnection(implicitFTPS_, socks, ProxySettings, 
        controlChannelOptions_, RemoteHost, RemotePort, 
        EncryptionDisabled, serverCompat_, ControlEncoding, logTag);

      control_.ForceConnectModeExtensions = ForceConnectModeExtensions;
			
      ConnectControlChannel();
    }

    /// <summary>
    /// The protocol is reset in finally, so it is cleared even when QUIT throws.
    /// </summary>
    public override void Quit()
    {
      try
      {
        //
        // Execute the base QUIT command.
        //

        base.Quit();
      }
      finally
      {
        //
        // Reset the protocol back to none.
        //

        controlChannelOptions_.Protocol = SecureProtocol.None;
      }
    }

    /// <summary>
    /// Negotiates SSL security on an FTPS connection.
    /// This version of this method can only be called when the client is configured for implicit FTPS.
    /// When called, this method creates secure connection for both the control channel and data channels.
    /// </summary>
    public void Auth()
    {
      CheckConnectionState(true);
			
      if(implicitFTPS_ == false)
        throw new SSLFTPException("This version of Auth() can be used with implicit FTPS only.");

      // PBSZ 0 is sent before PROT P, and both run over the control channel that was secured on
      // connect.
      Pbsz(0);
      Prot(SSLFTPDataProtectionType.Private);
    }
		
    /// <summary>
    /// Negotiates SSL security on an FTPS connection.
    /// This version of Auth() method can only be called when the client is configured for explicit FTPS.
    /// When invoked, this method negotiates security for the control channel, and optionally, for the data channel.
    /// To negotiate security for the data channel, include true for the "secureDataChannels" parameter.
    /// If no value is supplied for this parameter, security for the data channel is negotiated by default.
    /// </summary>
    /// <param name="sslVersion">The mode used to secure this FTPS connection.</param>
    public void Auth(SSLFTPSSLVersion sslVersion)
    {
      Auth(sslVersion, true);
    }

    /// <summary>
    /// Negotiates SSL security on an FTPS connection.
    /// </summary>
    /// <param name="sslVersion">The mode used to secure this FTPS connection.</param>
    /// <param name="secureDataChannels">If true, data channels are secured following control channel negotiation.
    /// Otherwise, the data channel remains unsecured.</param>
    public void Auth(SSLFTPSSLVersion sslVersion, bool secureDataChannels)
    {
      if(implicitFTPS_)
        throw new SSLFTPException("This version of Auth() can be used with explicit FTPS only.");

      CheckConnectionState(true);

      // The requested version goes into the options before AUTH, so the handshake after the reply
      // uses it.
      SetOptionsSSLVersion(controlChannelOptions_, sslVersion);
			
      //
      // Send the auth command.
      //
      FTPReply reply = control_.SendCommand("AUTH " + sslCmd_);
      // A reply of 234, 334 or 200 is accepted. Any other code triggers one retry with AUTH SSL,
      // and a second rejection propagates to the caller.
      try
      {
        lastValidReply = control_.ValidateReply(reply, new string[] { "234", "334", "200" });
      }
      //
      // Try with SSL.
      //
      catch (FTPException ex)
      {
        logger_.Debug("AUTH " + sslCmd_ + " failed. Trying SSL (" + ex.Message + ")");

        sslCmd_ = FTPS_METHOD_SSL;
        reply = control_.SendCommand("AUTH " + sslCmd_);

        lastValidReply = control_.ValidateReply(reply, new string[] { "234", "334", "200" });
      }

      //
      // Negotiate the secure connection.
      //

      SecureControlConnection().NegotiateSSL();
				
      //
      // Negotiate secure data channels.
      //

      if(secureDataChannels)
      {
        // Pbsz and Prot both require IsSecured, so they can only follow NegotiateSSL.
        Pbsz(0);
        Prot(SSLFTPDataProtectionType.Private);
      }
    }

    private void SetOptionsSSLVersion(SecureSocketOptions options, SSLFTPSSLVersion sslVersion)
    {
      switch(sslVersion)
      {
        //
        // Detect the best SSL version to use.
        //

        case SSLFTPSSLVersion.DETECT:
          // DETECT offers TLS 1.0 and 1.1 only. TLS 1.2 and SSL 3.0 are used only when chosen
          // explicitly.
          options.Protocol = SecureProtocol.Tls1 | SecureProtocol.Tls11;
          break;
					
        //
        // Use TLS v1.0
        //

        case SSLFTPSSLVersion.TLS1:
          options.Protocol = SecureProtocol.Tls1;
          break;

        //
        // Use TLS v1.1
        //

        case SSLFTPSSLVersion.TLS11:
          options.Protocol = SecureProtocol.Tls11;
          break;
				
        //
        // Use SSL v3.0
        //
				
        case SSLFTPSSLVersion.SSL3:
          options.Protocol = SecureProtocol.Ssl3;
          break;

        case SSLFTPSSLVersion.TLS12:
          options.Protocol = SecureProtocol.Tls12;
          break;
				
        default:
          // Any enum value not listed above throws before the protocol is changed.
          throw new SSLFTPException("Unrecognized SSL version, {0}.", sslVersion);
      }
    }

    /// <summary>
    /// Sends the "CCC" command to the remote FTP server.
    /// This method can only be called on a secure connection, and it can only be called after a prior call to "Auth".
    /// If operating in implicit FTPS mode, a call to this method will fail.
    /// </summary>
    public void ClearControlChannel()
    {
      CheckConnectionState(true);

      if(SecureControlConnection().IsSecured == false)
        throw new FTPException("Must issue \"AUTH\" command before issuing \"CCC\" command.");

      if(implicitFTPS_)
        throw new SSLFTPException("The \"CCC\" command can be used with explicit FTPS only.");

      // The reply is validated before CloseSecureChannel, so a rejected CCC throws and the secure
      // channel is not closed.
      SecureControlConnection().RemoveSecuritySettings();
      FTPReply reply = control_.SendCommand("CCC");
      string[] validCodes = new string[] { "234", "200" };
      lastValidReply = control_.ValidateReply(reply, validCodes);
      SecureControlConnection().CloseSecureChannel();
    }

    /// <summary>
    /// Sends the "PROT" command to the remote FTP server.
    /// This method can only be called on a secure connection, and it can only be called after a prior call to "Auth" or operating in Implicit FTPS mode.
    /// </summary>
    public void Prot(SSLFTPDataProtectionType protectionType)
    {
      CheckConnectionState(true);
			
      if(SecureControlConnection().IsSecured == false)
        throw new FTPException("Must issue \"AUTH\" command or use implicit SSL before issuing \"PROT\" command.");
			
      char protCode = (protectionType == SSLFTPDataProtectionType.Private) ? PROT_CODE_PRIVATE : PROT_CODE_CLEAR;

      FTPReply reply = control_.SendCommand("PROT " + protCode);
      lastValidReply = control_.ValidateReply(reply, new string[] { "200" });
      // After PROT C, IsSecured reads false. From then on Prot, Pbsz, ClearControlChannel and
      // ServerCertificate throw, and IsControlChannelSecure reports false.
      SecureControlConnection().IsSecured = (protectionType == SSLFTPDataProtectionType.Private);
    }
		
    /// <summary>
    /// Sends the "PBSZ" command to the remote FTP server.
    /// This method can only be called on a secure connection, and it can only be called after a prior call to "Auth" or operating in Implicit FTPS mode.
    /// </summary>
    public void Pbsz(int bufferSize)
    {
      CheckConnectionState(true);
			
      if(SecureControlConnection().IsSecured == false)
        throw new FTPException("Must issue \"AUTH\" command or use implicit SSL before issuing \"PBSZ\" command.");

      // Only 0 is accepted. Any other size throws without sending anything.
      if(bufferSize == 0)
      {
        FTPReply reply = control_.SendCommand("PBSZ " + bufferSize);
        lastValidReply = control_.ValidateReply(reply, 
          new string[] { "200", "235" });
      }
      else
        throw new FTPException("The buffer-size defined by the PBSZ command must be 0.");
    }

    /// <summary>
    /// Indicates whether the connected server compatibility.
    /// </summary>
    public SecureFTPCompatibilityFlags ServerCompatibility
    {
      get
      {
        return serverCompat_;
      }
      set
      {
        // This can be changed only while disconnected, because Connect passes it to the new
        // connection.
        CheckConnectionState(false);
        serverCompat_ = value;
      }
    }

    /// <summary>
    /// Represents the certificate provided for client authentication.	
    /// </summary>
    public SSLFTPCertificate ClientCertificate
    {
      get
      {
        return clientCert_;
      }
      set
      {
        CheckConnectionState(false);
        clientCert_ = value;
        // A null certificate also clears the certificate in the socket options.
        controlChannelOptions_.Certificate = (value != null) ? value.GetEnterpriseSecurityCertificate() : null;
      }
    }

    /// <summary>
    /// Represents a certificate used to validate the serve during SSL negotiation.
    /// </summary>
    public SSLFTPCertificate ServerValidationCertificate
    {
      get
      {
        return serverValidationCert_;
      }
      set
      {
        CheckConnectionState(false);
        serverValidationCert_ = value;
        // The validation certificate is stored in the options' StoreName. Null clears it.
        controlChannelOptions_.StoreName = (value != null) ? value.GetEnterpriseSecurityCertificate() : null;
      }
    }

    /// <summary>
    /// Gets the certificate provided by the remote FTP server.
    /// This property can only be accessed after an FTPS connection has been established.
    /// </summary>
    public SSLFTPCertificate ServerCertificate
    {
      get
      {
        CheckConnectionState(true);
        if(SecureControlConnection().IsSecured == false)
          throw new FTPException("Must issue \"AUTH\" command or use implicit SSL before the server certificate may be accessed.");
        
        return SecureControlConnection().GetServerCertificate();
      }
    }
		
    /// <summary>
    /// Indicates whether the client is connected and the control channel is secured.
    /// </summary>
    public bool IsControlChannelSecure
    {
      get
      {
        // IsConnected is checked first, so the cast connection is not consulted while
        // disconnected.
        return IsConnected && (SecureControlConnection().IsSecured);
      }
    }
		
    /// <summary>
    /// Indicates whether implicit sercure sockets (FTPS), is activated for this FTPS connection.
    /// </summary>
    public bool IsImplicitFTPS
    {
      get
      {
        return implicitFTPS_;
      }
      set
      {
        CheckConnectionState(false);
        implicitFTPS_ = value;
      }
    }

    /// <summary>
    /// Indicates whether SSL Session Resumption is to be used.
    /// </summary>
    public bool UseSessionResumption
    {
      get
      {
        return useSessionResumption_;
      }
      set
      {
        CheckConnectionState(false);

        useSessionResumption_ = value;
				
        // The option flag is the inverse of the property: true clears NoSessionResumption and
        // false sets it.
        if(value)
          controlChannelOptions_.Flags &= ~SecureSocketOptionsFlags.NoSessionResumption;
        else
          controlChannelOptions_.Flags |= SecureSocketOptionsFlags.NoSessionResumption;
      }
    }

    /// <summary>
    /// Indicates what server-side certificate validation method to use.
    /// </summary>
    public SecureFTPServerValidationType ServerValidation
    {
      get
      {
        switch(controlChannelOptions_.ServerValidation)
        {
          case CertificateVerification.None:
            return SecureFTPServerValidationType.None;

          case CertificateVerification.Callback:
            return SecureFTPServerValidationType.Callback;

          case CertificateVerification.AutomaticNoNameCheck:
            return SecureFTPServerValidationType.AutomaticNoNameCheck;

          case CertificateVerification.Automatic:
            return SecureFTPServerValidationType.Automatic;

          default:
            // Any verification mode not listed is reported as None.
            return SecureFTPServerValidationType.None;
        }
      }
      set
      {
        switch(value)
        {
          case SecureFTPServerValidationType.None:
            controlChannelOptions_.ServerValidation = CertificateVerification.None;
            break;

          case SecureFTPServerValidationType.Callback:
            controlChannelOptions_.ServerValidation = CertificateVerification.Callback;
            break;

          case SecureFTPServerValidationType.AutomaticNoNameCheck:
            controlChannelOptions_.ServerValidation = CertificateVerification.AutomaticNoNameCheck;
            break;

          case SecureFTPServerValidationType.Automatic:
            controlChannelOptions_.ServerValidation = CertificateVerification.Automatic;
            break;

          default:
            // Any unlisted value turns server verification off.
            controlChannelOptions_.ServerValidation = CertificateVerification.None;
            break;
        }
      }
    }

    /// <summary>
    /// Gets / sets the encryption ciphe suite to be used when communicating with the server.
    /// You may obtain multiple cipher suites to specify a cipher suite group.
    /// </summary>
    public SSLFTPCipherSuite CipherSuites
    {
      get
      {
        return (SSLFTPCipherSuite)controlChannelOptions_.AllowedAlgorithms;
      }
      set
      {
        // control_ may not exist before Connect. Changes are allowed while connected but not yet
        // secured, for example before AUTH.
        if((SecureControlConnection() != null) && (SecureControlConnection().IsSecured))
          throw new FTPException("The allowed cipher-suite(s) cannot be changed after a secure connection has been established.");
				
        controlChannelOptions_.AllowedAlgorithms = (SslAlgorithms)value;
      }
    }

    /// <summary>
    /// Gets / sets the SSL version to use for secure communications.
    /// </summary>
    public SSLFTPSSLVersion SSLVersion
    {
      get
      {
        return sslVersion_;
      }
      set
      {
        // There is no connection-state check. This value is read only by Connect in implicit mode,
        // and explicit Auth takes its own version argument.
        sslVersion_ = value;
      }
    }

    /// <summary>
    /// Gets / sets the certificate common name of the remote server. This property should be set only after creating an instance of this class.
    /// Normally callers should set the <see cref="ExFTPClient.RemoteHost"/> to a name or IP address that will resolve to the DNS name in the certificate. 
    /// Use this property to override the certificate common name to be used in case the callers do not have access to the certificate common name or 
	/// the callers need more currently supply a string that does not resolve to the certificate common name.
    /// </summary>
    public string ServerCommonName
    {
      get
      {
        return controlChannelOptions_.CertVerifyName;
      }
      set
      {
        // This overrides the name taken from RemoteHost. Setting it to null lets the next
        // RemoteHost assignment fill it again.
        controlChannelOptions_.CertVerifyName = value;
      }
    }

    /// <summary>
    /// Gets an array of certificates installed on the Windows certificate store.
    /// These are the trusted root certificates. When attempting to securely connect to a remote host, these are the install root certificates
    /// that a client will need to validate the remote host's certificate. Otherwise, you will receive a "certificate chain processed, 
    /// but terminated in a root certificate which is not trusted" exception in the ValidatingServer event. You should make sure the path of 
    /// root certificates which will validate the remote server's certificate is installed on the current machine's root store. 
    /// You are free to call ServerCertificate to get the remote host's certificate and then install the root certificates with higher assurance. 
    /// </summary>
    public SSLFTPCertificate[] RootCertificates
    {
      get
      {
        // The ROOT store is opened on every read, and each call returns a new wrapper array, which
        // is empty when the store is empty.
        SystemCertificateStore systemCertificateStore = new SystemCertificateStore("ROOT");
        Certificate[] certs = systemCertificateStore.GetCertificates();
        SSLFTPCertificate[] rootCerts = new SSLFTPCertificate[certs.Length];
        for (int i = 0; i < rootCerts.Length; ++i)
          rootCerts[i] = new SSLFTPCertificate(certs[i]);

        return rootCerts;
      }
    }

    private void OnValidatingServer(SecureSocket socket, Certificate remote, CertificateChain chain, VerifyEventArgs args, CertificateStatus status)
    {
      // With no handler attached, args.IsValid is left unchanged and the library's own verdict
      // stands.
      if (ValidatingServer != null)
      {
        ServerValidationEventArgs serverValidationEventArgs = new ServerValidationEventArgs();
        // The status is cast by numeric value, so both enums must keep matching values.
        serverValidationEventArgs.SSLValidationStatus = (SSLFTPValidationStatus)status;

        serverValidationEventArgs.SSLServerCertificateChain = new SSLFTPCertificate[chain.GetChainElements().Length];
        for (int i = 0; i < chain.GetChainElements().Length; ++i)
          serverValidationEventArgs.SSLServerCertificateChain[i] = new SSLFTPCertificate(chain.GetChainElements()[i]);

        ValidatingServer(this, serverValidationEventArgs);
        // The handler's IsValid decides whether the server certificate is accepted.
        args.IsValid = serverValidationEventArgs.IsValid;
      }
    }

    private SecureControlConnection SecureControlConnection()
    {
      // This throws if control_ is not a SecureControlConnection, and returns null when control_
      // is null.
      return (SecureControlConnection)control_;
    }
  }
}
