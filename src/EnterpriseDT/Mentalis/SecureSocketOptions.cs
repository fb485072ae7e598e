using System;

namespace EnterpriseDT.Mentalis.Security.Ssl
{
	/// <summary>
	/// TLS/SSL protocol versions.
	/// </summary>
	[Flags]
	public enum SecureProtocol
	{
		None = 0,
		Ssl3 = 1,
		Tls1 = 2,
		Tls11 = 4,
		Tls12 = 8
	}

	/// <summary>
	/// Cipher-suite families, bit for bit as SSLFTPCipherSuite.
	/// </summary>
	[Flags]
	public enum SslAlgorithms
	{
		None = 0,
		RSA_RC4 = 6,
		ALL = Int32.MaxValue
	}

	public enum ConnectionEnd
	{
		Client,
		Server
	}

	/// <summary>
	/// How the peer's certificate is checked: not at all, by the system with or without the
	/// host-name check, or by the Verifier callback.
	/// </summary>
	public enum CertificateVerification
	{
		None,
		Automatic,
		AutomaticNoNameCheck,
		Callback
	}

	[Flags]
	public enum SecureSocketOptionsFlags
	{
		None = 0,
		NoSessionResumption = 1
	}

	/// <summary>
	/// The callback's verdict on the peer's certificate.
	/// </summary>
	public class VerifyEventArgs : EventArgs
	{
		private bool isValid = true;

		public bool IsValid
		{
			get { return isValid; }
			set { isValid = value; }
		}
	}

	public delegate void CertVerifyEventHandler(Sockets.SecureSocket socket, Certificates.Certificate remote,
		Certificates.CertificateChain chain, VerifyEventArgs e, Certificates.CertificateStatus status);

	/// <summary>
	/// The settings of a secure connection. The allowed algorithms are kept but not applied:
	/// the platform's TLS stack chooses the cipher suite.
	/// </summary>
	public class SecureSocketOptions
	{
		private SecureProtocol protocol;
		private SslAlgorithms allowedAlgorithms = SslAlgorithms.ALL;
		private string certVerifyName;
		private ConnectionEnd entity = ConnectionEnd.Client;
		private bool enabled = true;
		private CertVerifyEventHandler verifier;
		private Certificates.Certificate certificate;
		private Certificates.Certificate storeName;
		private SecureSocketOptionsFlags flags;
		private CertificateVerification serverValidation = CertificateVerification.None;

		public SecureSocketOptions(SecureProtocol protocol)
		{
			this.protocol = protocol;
		}

		public SecureProtocol Protocol
		{
			get { return protocol; }
			set { protocol = value; }
		}

		public SslAlgorithms AllowedAlgorithms
		{
			get { return allowedAlgorithms; }
			set { allowedAlgorithms = value; }
		}

		/// <summary>
		/// The name the peer's certificate must carry.
		/// </summary>
		public string CertVerifyName
		{
			get { return certVerifyName; }
			set { certVerifyName = value; }
		}

		public ConnectionEnd Entity
		{
			get { return entity; }
			set { entity = value; }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public CertVerifyEventHandler Verifier
		{
			get { return verifier; }
			set { verifier = value; }
		}

		/// <summary>
		/// The certificate presented to the peer.
		/// </summary>
		public Certificates.Certificate Certificate
		{
			get { return certificate; }
			set { certificate = value; }
		}

		/// <summary>
		/// A (self-signed) certificate that the peer's certificate is accepted for being.
		/// </summary>
		public Certificates.Certificate StoreName
		{
			get { return storeName; }
			set { storeName = value; }
		}

		public SecureSocketOptionsFlags Flags
		{
			get { return flags; }
			set { flags = value; }
		}

		public CertificateVerification ServerValidation
		{
			get { return serverValidation; }
			set { serverValidation = value; }
		}
	}
}
