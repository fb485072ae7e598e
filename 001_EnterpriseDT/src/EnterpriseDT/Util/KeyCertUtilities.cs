using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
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

		public static byte[] ExportPfxCollection(X509Certificate2Collection certificates)
		{
			return certificates.Export(X509ContentType.Pkcs12);
		}
	}
}
