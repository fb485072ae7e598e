/*
 * Builds a PKCS#10 request by copying the name into a CertificateInfo, DER-encoding the public key
 * and request body, signing that body with the private key, and wrapping the result in PEM text.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using EnterpriseDT.Mentalis.Security.Tools;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Utility
{
	/// <summary>
	/// Makes PKCS#10 certificate signing requests to send to a certificate authority.
	/// </summary>
	public static class CertificateRequestGenerator
	{
		/// <summary>
		/// A request for the key's public half under the given name, signed with the key
		/// (SHA-256), in PEM form.
		/// </summary>
		public static byte[] GenerateCsr(RSACryptoServiceProvider rsa, X509DistinguishedName dn)
		{
			CertificateInfo info = new CertificateInfo {
				CommonName = dn.CommonName, Organization = dn.Organization, OrganizationalUnit = dn.OrganizationalUnit,
				Locality = dn.Locality, State = dn.State, Country = dn.Country };
			// Only the modulus and exponent are exported; the private key stays in rsa and is used
			// just for signing.
			RSAParameters key = rsa.ExportParameters(false);
			byte[] algorithm = KeyCertUtilities.Der(0x30, KeyCertUtilities.Oid("1.2.840.113549.1.1.11"), new byte[] { 0x05, 0x00 });
			// SubjectPublicKeyInfo: the RSA key algorithm with NULL parameters, then a bit string
			// whose leading zero byte counts unused bits.
			byte[] publicKey = KeyCertUtilities.Der(0x30,
				KeyCertUtilities.Der(0x30, KeyCertUtilities.Oid("1.2.840.113549.1.1.1"), new byte[] { 0x05, 0x00 }),
				KeyCertUtilities.Der(0x03, new byte[] { 0 }, KeyCertUtilities.Der(0x30, KeyCertUtilities.Integer(key.Modulus), KeyCertUtilities.Integer(key.Exponent))));
			// Version 0, subject name, key and an empty [0] attribute set; these exact bytes are
			// what gets signed.
			byte[] requestInfo = KeyCertUtilities.Der(0x30, KeyCertUtilities.Integer(new byte[] { 0 }),
				KeyCertUtilities.Name(info), publicKey, KeyCertUtilities.Der(0xA0));
			byte[] signature = rsa.SignData(requestInfo, CryptoConfig.MapNameToOID("SHA256"));
			byte[] request = KeyCertUtilities.Der(0x30, requestInfo, algorithm, KeyCertUtilities.Der(0x03, new byte[] { 0 }, signature));
			return Encoding.ASCII.GetBytes("-----BEGIN CERTIFICATE REQUEST-----\r\n"
				+ Convert.ToBase64String(request, Base64FormattingOptions.InsertLineBreaks)
				+ "\r\n-----END CERTIFICATE REQUEST-----\r\n");
		}
	}
}
