namespace EnterpriseDT.Net.Ftp.Ssl
{
	/// <summary>
	/// Result of the check of the server's certificate (the values of CertificateStatus).
	/// </summary>
	public enum SSLFTPValidationStatus
	{
		ValidCertificate,
		NameMismatch,
		UntrustedChain,
		NotAvailable
	}
}
