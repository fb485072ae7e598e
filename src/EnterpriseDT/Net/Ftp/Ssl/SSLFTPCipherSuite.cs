using System;

namespace EnterpriseDT.Net.Ftp.Ssl
{
	/// <summary>
	/// Cipher suites permitted for FTPS, one bit each; the values are stored in configurations.
	/// The platform's TLS stack chooses the suite, so the choice is kept but not applied.
	/// </summary>
	[Flags]
	public enum SSLFTPCipherSuite
	{
		RSA_EXPORT_RC4_40_MD5 = 1 << 0,
		RSA_RC4_128_MD5 = 1 << 1,
		RSA_RC4_128_SHA = 1 << 2,
		RSA_EXPORT_RC2_40_MD5 = 1 << 3,
		RSA_EXPORT_DES_40_SHA = 1 << 4,
		RSA_3DES_EDE_SHA = 1 << 5,
		RSA_DES_56_SHA = 1 << 6,
		RSA_AES_128_SHA = 1 << 7,
		RSA_AES_256_SHA = 1 << 8,
		DHE_RSA_3DES_EDE_SHA = 1 << 9,
		DHE_RSA_AES_128_SHA = 1 << 10,
		DHE_RSA_DES_56_SHA = 1 << 11,
		DHE_RSA_AES_256_SHA = 1 << 12,
		DHE_DSS_DES_56_SHA = 1 << 13,
		DHE_DSS_3DES_EDE_SHA = 1 << 14,
		DHE_DSS_AES_128_SHA = 1 << 15,
		DHE_DSS_AES_256_SHA = 1 << 16,
		RSA_AES_128_SHA256 = 1 << 17,
		RSA_NULL_MD5 = 1 << 18,
		RSA_NULL_SHA = 1 << 19,
		/// <summary>
		/// The suites that only TLS 1.2 offers, as one group.
		/// </summary>
		TLS12_CIPHERS = 1 << 20,
		SECURE_CIPHERS = 1300384,
		ALL = Int32.MaxValue
	}
}
