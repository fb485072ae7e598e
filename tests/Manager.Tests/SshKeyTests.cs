/*
 * Checks SSH and certificate key handling across formats, all in memory with no server or files.
 * Private keys written by KeyPairWriter are read back with SSH.NET's PrivateKeyFile. Public keys
 * round-trip through OpenSSH and SECSH encodings via PublicKeyFactory. Site rows of ConfigDataSet
 * store, export and import host keys and a self-signed certificate through KeyCertUtilities.
 */
using System.IO;
using System.Linq;
using System.Text;
using EnterpriseDT.Net.Ftp.Ssh;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;
using KeyFormats;
using Renci.SshNet;
using Xunit;

namespace Manager.Tests
{
	public class SshKeyTests
	{
		[Fact]
		public void WrittenPrivateKeysLoadInSshNetWithTheirPublicKey()
		{
			// RSA and DSA at 1024 bits, each written without and with a password: four files in
			// all.
			KeyPair[] pairs = { RSAKeyPair.GenerateRSAKeyPair(1024, null), DSAKeyPair.GenerateKeyPair(1024, null) };
			foreach (KeyPair pair in pairs)
			{
				foreach (string password in new[] { "", "s3cret" })
				{
					MemoryStream stream = new MemoryStream();
					new KeyPairWriter(pair).WritePrivateKey(stream, "", password);
					stream.Position = 0;
					// An empty password uses the constructor that takes none.
					PrivateKeyFile loaded = password.Length > 0 ? new PrivateKeyFile(stream, password) : new PrivateKeyFile(stream);
					// The key file must carry the matching public key: some algorithm's Data must
					// equal the pair's public key blob byte for byte.
					Assert.Contains(loaded.HostKeyAlgorithms, algorithm => ((System.Collections.Generic.IEnumerable<byte>)algorithm.Data).SequenceEqual(pair.PublicKey.GetBytes()));
				}
			}
		}

		[Fact]
		public void OpenSshAndSecshFormsOfAKeyParseBackToTheSameFingerprint()
		{
			PublicKey key = RSAKeyPair.GenerateRSAKeyPair(1024, null).PublicKey;
			PublicKeyFactory factory = new PublicKeyFactory();
			PublicKey fromOpenSsh = factory.GeneratePublicKey(key.ToByteArrayOpenSSH("me@host"));
			// The two encodings carry different comments, so equal fingerprints show the comment
			// is not part of the key.
			PublicKey fromSecsh = factory.GeneratePublicKey(key.ToByteArraySECSH("a comment"));
			Assert.IsType<RsaPublicKey>(fromSecsh);
			Assert.Equal(key.GetFingerprint(), fromOpenSsh.GetFingerprint());
			Assert.Equal(key.GetFingerprint(), fromSecsh.GetFingerprint());
			// Text that is no key in either form is refused with FormatException.
			Assert.Throws<System.FormatException>(() => factory.GeneratePublicKey(Encoding.ASCII.GetBytes("not a key")));
		}

		[Fact]
		public void SiteHostKeysAreStoredImportedAndExported()
		{
			EnterpriseDT.Net.FtpServer.Config.ConfigDataSet config = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
			EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.SiteRow site = config.Site.NewSiteRow();
			site.SSHKeyPairRSA = EnterpriseDT.Util.KeyCertUtilities.GenerateRsaKey(1024);
			KeyPair stored = EnterpriseDT.Util.KeyCertUtilities.GetServerKeyPair(site, EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.RSA);
			// Only the RSA pair was set on the site, so the DSA lookup finds nothing.
			Assert.Null(EnterpriseDT.Util.KeyCertUtilities.GetServerKeyPair(site, EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.DSA));

			byte[] exported = EnterpriseDT.Util.KeyCertUtilities.ExportKeyPair(site, EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.RSA, "SECSH", "pw");
			// A wrong password and a wrong algorithm are both refused with FormatException before
			// the good import.
			Assert.Throws<System.FormatException>(() => EnterpriseDT.Util.KeyCertUtilities.ImportKeyPair(site, EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.RSA, exported, "wrong"));
			Assert.Throws<System.FormatException>(() => EnterpriseDT.Util.KeyCertUtilities.ImportKeyPair(site, EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.DSA, exported, "pw"));
			EnterpriseDT.Util.KeyCertUtilities.ImportKeyPair(site, EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.RSA, exported, "pw");
			// The re-imported pair has the fingerprint of the one stored first.
			Assert.Equal(stored.PublicKey.GetFingerprint(), EnterpriseDT.Util.KeyCertUtilities.GetServerKeyPair(site, EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.RSA).PublicKey.GetFingerprint());
		}

		[Fact]
		public void SelfSignedCertificateLoadsBackWithItsKey()
		{
			EnterpriseDT.Net.FtpServer.Admin.CertificateInfo info = EnterpriseDT.Net.FtpServer.Admin.CertificateInfo.Default;
			info.CommonName = "ftp.example.test";
			info.Organization = "Example";
			info.KeySize = 1024;
			EnterpriseDT.Net.FtpServer.Config.ConfigDataSet config = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
			EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.SiteRow site = config.Site.NewSiteRow();
			site.SSLCertificate = EnterpriseDT.Util.KeyCertUtilities.GenerateSelfSignedPfx(info);
			System.Security.Cryptography.X509Certificates.X509Certificate2 certificate =
				EnterpriseDT.Util.KeyCertUtilities.GetX509Certificate2(EnterpriseDT.Util.KeyCertUtilities.LoadSslCertificateCollection(site));
			Assert.NotNull(certificate);
			Assert.Contains("CN=ftp.example.test", certificate.Subject);
			// A self-signed certificate names itself as issuer.
			Assert.Equal(certificate.Subject, certificate.Issuer);
			// Valid for more than nine years from now.
			Assert.True(certificate.NotAfter > System.DateTime.Now.AddYears(9));
		}
	}
}
