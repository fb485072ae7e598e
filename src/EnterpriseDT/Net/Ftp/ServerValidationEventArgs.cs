using EnterpriseDT.Net.Ssh.Tallelio.PKI;
using EnterpriseDT.Net.Ftp.Ssl;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	///	Event arguments for server validation notifications.
	/// </summary>
	public class ServerValidationEventArgs : FTPEventArgs
	{
		/// <summary>
		/// Defaults to false, so the server is untrusted unless a handler sets IsValid to true.
		/// </summary>
		private bool _isValid;
		private PublicKey _publickey;
		private SSLFTPCertificate[] _ssl_certificates;
		private SSLFTPValidationStatus _ssl_validation_status;

		/// <summary>
		/// Returns if the fingerprint or certificate is considered valid or not
		/// </summary>
		public bool IsValid 
		{
			get 
			{
				return _isValid;
			}
			set
			{
				_isValid = value;
			}
		}
		
		/// <summary>
		/// Returns the public key
		/// </summary>
		public PublicKey SSHPublicKey 
		{
			get
			{
				return _publickey;
			}
			set
			{
				_publickey = value;
			}
		}
		
		/// <summary>
		/// Returns the SSL Certificate
		/// </summary>
		public SSLFTPCertificate SSLServerCertificate
		{
			get
			{
				// A null chain gives null; otherwise the first entry is returned, so an empty
				// array throws IndexOutOfRangeException.
				if (_ssl_certificates == null)
					return null;
				else
					return _ssl_certificates[0];
			}
		}
		
		/// <summary>
		/// Returns the SSL Certificate chain
		/// </summary>
		public SSLFTPCertificate[] SSLServerCertificateChain
		{
			get
			{
				return _ssl_certificates;
			}
			// SSLServerCertificate reads from this array, so replacing the chain also changes that
			// certificate.
			set
			{
				_ssl_certificates = value;
			}
		}
		
		/// <summary>
		/// Returns the SSL validation status.
		/// </summary>
		public SSLFTPValidationStatus SSLValidationStatus
		{
			get
			{
				return _ssl_validation_status;
			}
			set
			{
				_ssl_validation_status = value;
			}
		}
		
		public ServerValidationEventArgs()
		{
		}
	}
}
