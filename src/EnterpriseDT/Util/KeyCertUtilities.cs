using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.Ssh;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;
using KeyFormats;

namespace EnterpriseDT.Util
{
	/// <summary>
	/// A site's SSH host keys (kept as PEM private keys in its SSHKeyPairRSA/DSA columns) and
	/// its SSL certificate (a PKCS#12 file in its SSLCertificate column).
	/// </summary>
	public static class KeyCertUtilities
	{
		public static byte[] GenerateRsaKey(int keyLength)
		{
			return GenerateRsaKey(keyLength, null);
		}

		/// <summary>
		/// A new RSA host key as stored; null if the canceller was set meanwhile.
		/// </summary>
		public static byte[] GenerateRsaKey(int keyLength, WaitHandle canceller)
		{
			return Serialize(RSAKeyPair.GenerateRSAKeyPair(keyLength, null), canceller);
		}

		public static byte[] GenerateDsaKey()
		{
			return GenerateDsaKey(null);
		}

		public static byte[] GenerateDsaKey(WaitHandle canceller)
		{
			return Serialize(DSAKeyPair.GenerateKeyPair(1024, null), canceller);
		}

		private static byte[] Serialize(KeyPair keyPair, WaitHandle canceller)
		{
			if (canceller != null && canceller.WaitOne(0))
				return null;
			using (MemoryStream stream = new MemoryStream())
			{
				new KeyPairWriter(keyPair).WritePrivateKey(stream, "", null);
				return stream.ToArray();
			}
		}

		public static KeyPair CreateNextHostKeyPair(SSHPublicKeyAlgorithm algorithm, WaitHandle canceller)
		{
			KeyPair keyPair = algorithm == SSHPublicKeyAlgorithm.DSA ? (KeyPair)DSAKeyPair.GenerateKeyPair(1024, null) : RSAKeyPair.GenerateRSAKeyPair(RSAKeyPair.DefaultKeyLength, null);
			return canceller != null && canceller.WaitOne(0) ? null : keyPair;
		}

		/// <summary>
		/// The site's host key of the algorithm; null if it has none.
		/// </summary>
		public static KeyPair GetServerKeyPair(ConfigDataSet.SiteRow site, SSHPublicKeyAlgorithm algorithm)
		{
			if (algorithm == SSHPublicKeyAlgorithm.DSA)
				return site.IsSSHKeyPairDSANull() ? null : KeyPair.Read(site.SSHKeyPairDSA, null);
			return site.IsSSHKeyPairRSANull() ? null : KeyPair.Read(site.SSHKeyPairRSA, null);
		}

		public static void SetHostKeyPair(ConfigDataSet.SiteRow site, SSHPublicKeyAlgorithm algorithm, KeyPair keyPair)
		{
			byte[] stored = Serialize(keyPair, null);
			if (algorithm == SSHPublicKeyAlgorithm.DSA)
				site.SSHKeyPairDSA = stored;
			else
				site.SSHKeyPairRSA = stored;
		}

		/// <summary>
		/// Takes a PEM private key file (decrypted with the password) as the site's host key.
		/// </summary>
		public static void ImportKeyPair(ConfigDataSet.SiteRow site, SSHPublicKeyAlgorithm algorithm, byte[] keyFile, string password)
		{
			KeyPair keyPair = KeyPair.Read(keyFile, password);
			if ((algorithm == SSHPublicKeyAlgorithm.DSA) != (keyPair is DSAKeyPair))
				throw new FormatException("The key file holds a " + keyPair.PublicKey.Name + " key, not a " + algorithm + " key");
			SetHostKeyPair(site, algorithm, keyPair);
		}

		/// <summary>
		/// The site's host key as a private key file, encrypted with the password; the file is
		/// written in the PEM form, whatever form is asked for.
		/// </summary>
		public static byte[] ExportKeyPair(ConfigDataSet.SiteRow site, SSHPublicKeyAlgorithm algorithm, string format, string password)
		{
			KeyPair keyPair = GetServerKeyPair(site, algorithm);
			if (keyPair == null)
				return null;
			using (MemoryStream stream = new MemoryStream())
			{
				new KeyPairWriter(keyPair).WritePrivateKey(stream, "", password);
				return stream.ToArray();
			}
		}

		/// <summary>
		/// The certificates of the site's PKCS#12 file; empty if it has none.
		/// </summary>
		public static X509Certificate2Collection LoadSslCertificateCollection(ConfigDataSet.SiteRow site)
		{
			X509Certificate2Collection certificates = new X509Certificate2Collection();
			if (!site.IsSSLCertificateNull())
				certificates.Import(site.SSLCertificate, site.IsSSLCertificatePasswordNull() ? null : site.SSLCertificatePassword, X509KeyStorageFlags.Exportable);
			return certificates;
		}

		/// <summary>
		/// The certificate that has its private key; null if none has.
		/// </summary>
		public static X509Certificate2 GetX509Certificate2(X509Certificate2Collection certificates)
		{
			foreach (X509Certificate2 certificate in certificates)
				if (certificate.HasPrivateKey)
					return certificate;
			return null;
		}

		/// <summary>
		/// A new RSA key and a certificate for it signed by itself (SHA-256), as a PKCS#12 file
		/// with an empty password.
		/// </summary>
		public static byte[] GenerateSelfSignedPfx(CertificateInfo info)
		{
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(info.KeySize))
			{
				rsa.PersistKeyInCsp = false;
				RSAParameters key = rsa.ExportParameters(false);
				byte[] name = Name(info);
				byte[] serial = new byte[8];
				using (RandomNumberGenerator random = RandomNumberGenerator.Create())
					random.GetBytes(serial);
				serial[0] &= 0x7F;
				byte[] algorithm = Der(0x30, Oid("1.2.840.113549.1.1.11"), new byte[] { 0x05, 0x00 });
				byte[] publicKey = Der(0x30, Der(0x30, Oid("1.2.840.113549.1.1.1"), new byte[] { 0x05, 0x00 }),
					Der(0x03, new byte[] { 0 }, Der(0x30, Integer(key.Modulus), Integer(key.Exponent))));
				byte[] toSign = Der(0x30, Der(0xA0, Integer(new byte[] { 2 })), Integer(serial), algorithm, name,
					Der(0x30, Time(info.NotBefore), Time(info.NotAfter)), name, publicKey);
				byte[] signature = rsa.SignData(toSign, CryptoConfig.MapNameToOID("SHA256"));
				using (X509Certificate2 certificate = new X509Certificate2(Der(0x30, toSign, algorithm, Der(0x03, new byte[] { 0 }, signature))))
				using (X509Certificate2 withKey = certificate.CopyWithPrivateKey(rsa))
					return withKey.Export(X509ContentType.Pkcs12, "");
			}
		}

		/// <summary>
		/// The distinguished name of the certificate's fields that are given.
		/// </summary>
		internal static byte[] Name(CertificateInfo info)
		{
			List<byte[]> parts = new List<byte[]>();
			string[][] fields = {
				new[] { "2.5.4.6", info.Country }, new[] { "2.5.4.8", info.State }, new[] { "2.5.4.7", info.Locality },
				new[] { "2.5.4.9", info.Street }, new[] { "2.5.4.10", info.Organization }, new[] { "2.5.4.11", info.OrganizationalUnit },
				new[] { "2.5.4.3", info.CommonName } };
			foreach (string[] field in fields)
				if (!string.IsNullOrEmpty(field[1]))
					parts.Add(Der(0x31, Der(0x30, Oid(field[0]), Der(field[0] == "2.5.4.6" ? (byte)0x13 : (byte)0x0C, Encoding.UTF8.GetBytes(field[1])))));
			return Der(0x30, parts.ToArray());
		}

		private static byte[] Time(DateTime time)
		{
			DateTime utc = time.ToUniversalTime();
			return utc.Year < 2050 ? Der(0x17, Encoding.ASCII.GetBytes(utc.ToString("yyMMddHHmmss") + "Z"))
				: Der(0x18, Encoding.ASCII.GetBytes(utc.ToString("yyyyMMddHHmmss") + "Z"));
		}

		internal static byte[] Integer(byte[] value)
		{
			int start = 0;
			while (start < value.Length - 1 && value[start] == 0)
				start++;
			bool pad = value[start] >= 0x80;
			byte[] body = new byte[value.Length - start + (pad ? 1 : 0)];
			Array.Copy(value, start, body, pad ? 1 : 0, value.Length - start);
			return Der(0x02, body);
		}

		internal static byte[] Oid(string oid)
		{
			return Der(0x06, CryptoConfig.EncodeOID(oid), 2);
		}

		/// <summary>
		/// A DER element of the tag holding the parts, from the given offset of the first part.
		/// </summary>
		private static byte[] Der(byte tag, byte[] content, int skip)
		{
			byte[] trimmed = new byte[content.Length - skip];
			Array.Copy(content, skip, trimmed, 0, trimmed.Length);
			return Der(tag, trimmed);
		}

		internal static byte[] Der(byte tag, params byte[][] parts)
		{
			using (MemoryStream body = new MemoryStream())
			{
				foreach (byte[] part in parts)
					body.Write(part, 0, part.Length);
				using (MemoryStream element = new MemoryStream())
				{
					element.WriteByte(tag);
					long length = body.Length;
					if (length < 0x80)
						element.WriteByte((byte)length);
					else
					{
						int bytes = length > 0xFFFF ? 3 : length > 0xFF ? 2 : 1;
						element.WriteByte((byte)(0x80 | bytes));
						for (int i = bytes - 1; i >= 0; i--)
							element.WriteByte((byte)(length >> (8 * i)));
					}
					body.WriteTo(element);
					return element.ToArray();
				}
			}
		}

		public static byte[] ExportPfxCollection(X509Certificate2Collection certificates)
		{
			return certificates.Export(X509ContentType.Pkcs12, "");
		}
	}
}
