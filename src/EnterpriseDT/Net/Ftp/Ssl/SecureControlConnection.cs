using System.IO;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using EnterpriseDT.Mentalis.Security.Certificates;
using EnterpriseDT.Mentalis.Security.Ssl;
using EnterpriseDT.Mentalis.Security.Ssl.Sockets;
using EnterpriseDT.Net.Proxy;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.Socks;

namespace EnterpriseDT.Net.Ftp.Ssl
{
	/// <summary>
	/// The FTPS control connection (SslStream): TLS negotiated at once (implicit) or after AUTH
	/// (explicit), dropped again after CCC; data connections are secured while protection is on
	/// (PROT P).
	/// </summary>
	public class SecureControlConnection : FTPControlSocket
	{
		private readonly bool implicitFTPS;
		private readonly SecureSocketOptions options;
		private readonly bool encryptionDisabled;
		private bool isSecured;
		private bool dataProtected;
		private X509Certificate2 serverCertificate;

		public SecureControlConnection(bool implicitFTPS, SocksContext socks, ProxySettings proxySettings,
			SecureSocketOptions options, string host, int port, bool encryptionDisabled,
			SecureFTPCompatibilityFlags compatibility, Encoding encoding, ILogTag logTag)
			: base(socks, proxySettings, host, port, encoding, logTag)
		{
			this.implicitFTPS = implicitFTPS;
			this.options = options;
			this.encryptionDisabled = encryptionDisabled;
		}

		/// <summary>
		/// Whether the connection is secured; set by PROT to say whether data connections are.
		/// </summary>
		public bool IsSecured
		{
			get { return isSecured; }
			set
			{
				isSecured = value;
				dataProtected = value;
			}
		}

		public override void Connect()
		{
			base.Connect();
			if (implicitFTPS)
			{
				NegotiateSSL();
				dataProtected = true;
			}
		}

		/// <summary>
		/// Secures the control connection.
		/// </summary>
		public void NegotiateSSL()
		{
			stream = Secure(NetworkStream);
			isSecured = true;
		}

		/// <summary>
		/// Before CCC: nothing more is sent secured once the reply is read (CloseSecureChannel);
		/// data connections keep the protection PROT chose, as the server's do.
		/// </summary>
		public void RemoveSecuritySettings()
		{
		}

		/// <summary>
		/// After CCC: the control connection goes on in the clear.
		/// </summary>
		public void CloseSecureChannel()
		{
			stream = NetworkStream;
		}

		public SSLFTPCertificate GetServerCertificate()
		{
			return serverCertificate == null ? null : new SSLFTPCertificate(new Certificate(serverCertificate));
		}

		protected override Stream WrapDataStream(Stream dataStream)
		{
			return dataProtected && !encryptionDisabled ? Secure(dataStream) : dataStream;
		}

		private SslStream Secure(Stream inner)
		{
			SslStream ssl = null;
			ssl = new SslStream(inner, false,
				delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
				{
					return Validate(ssl, certificate, chain, errors);
				});
			X509CertificateCollection clientCertificates = new X509CertificateCollection();
			if (options.Certificate != null)
				clientCertificates.Add(options.Certificate.X509);
			ssl.AuthenticateAsClient(options.CertVerifyName ?? Host, clientCertificates, GetProtocols(), false);
			return ssl;
		}

		private SslProtocols GetProtocols()
		{
			SslProtocols protocols = SslProtocols.None;
			if ((options.Protocol & SecureProtocol.Ssl3) != 0)
				protocols |= SslProtocols.Ssl3;
			if ((options.Protocol & SecureProtocol.Tls1) != 0)
				protocols |= SslProtocols.Tls;
			if ((options.Protocol & SecureProtocol.Tls11) != 0)
				protocols |= SslProtocols.Tls11;
			if ((options.Protocol & SecureProtocol.Tls12) != 0)
				protocols |= SslProtocols.Tls12;
			return protocols;
		}

		private bool Validate(SslStream ssl, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			if (certificate == null)
				return options.ServerValidation == CertificateVerification.None;
			X509Certificate2 remote = new X509Certificate2(certificate);
			if (serverCertificate == null)
				serverCertificate = remote;
			if (options.StoreName != null && options.StoreName.X509.Thumbprint == remote.Thumbprint)
				errors &= ~SslPolicyErrors.RemoteCertificateChainErrors;
			CertificateStatus status = errors == SslPolicyErrors.None ? CertificateStatus.ValidCertificate
				: (errors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0 ? CertificateStatus.NameMismatch
				: (errors & SslPolicyErrors.RemoteCertificateChainErrors) != 0 ? CertificateStatus.UntrustedChain
				: CertificateStatus.NotAvailable;
			switch (options.ServerValidation)
			{
				case CertificateVerification.None:
					return true;
				case CertificateVerification.AutomaticNoNameCheck:
					return (errors & ~SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.None;
				case CertificateVerification.Callback:
					VerifyEventArgs args = new VerifyEventArgs();
					args.IsValid = status == CertificateStatus.ValidCertificate;
					if (options.Verifier != null)
						options.Verifier(new SecureSocket(ssl), new Certificate(remote), new CertificateChain(chain, remote), args, status);
					return args.IsValid;
				default:
					return errors == SslPolicyErrors.None;
			}
		}
	}
}
