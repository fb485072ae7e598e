using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;

namespace KeyFormats
{
	/// <summary>
	/// Writes a private key as a PEM file (OpenSSL's traditional form, which OpenSSH and other
	/// SSH clients read), encrypted with 3DES when a password is given.
	/// </summary>
	public class KeyPairWriter
	{
		private readonly KeyPair keyPair;

		public KeyPairWriter(KeyPair keyPair)
		{
			this.keyPair = keyPair;
		}

		/// <summary>
		/// Writes the private key; the PEM form has no room for the comment.
		/// </summary>
		public void WritePrivateKey(Stream stream, string comment, string password)
		{
			byte[] der = keyPair.ToDer();
			StringBuilder pem = new StringBuilder("-----BEGIN " + keyPair.PemLabel + " PRIVATE KEY-----\n");
			if (!string.IsNullOrEmpty(password))
			{
				byte[] iv = new byte[8];
				using (RandomNumberGenerator random = RandomNumberGenerator.Create())
					random.GetBytes(iv);
				using (TripleDES des = TripleDES.Create())
				{
					des.Key = DeriveKey(Encoding.UTF8.GetBytes(password), iv, 24);
					des.IV = iv;
					des.Mode = CipherMode.CBC;
					des.Padding = PaddingMode.PKCS7;
					using (ICryptoTransform encryptor = des.CreateEncryptor())
						der = encryptor.TransformFinalBlock(der, 0, der.Length);
				}
				pem.Append("Proc-Type: 4,ENCRYPTED\nDEK-Info: DES-EDE3-CBC,").Append(BitConverter.ToString(iv).Replace("-", "")).Append("\n\n");
			}
			string body = Convert.ToBase64String(der);
			for (int i = 0; i < body.Length; i += 64)
				pem.Append(body.Substring(i, Math.Min(64, body.Length - i))).Append('\n');
			pem.Append("-----END " + keyPair.PemLabel + " PRIVATE KEY-----\n");
			byte[] bytes = Encoding.ASCII.GetBytes(pem.ToString());
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Decrypts a 3DES-encrypted PEM body with the password and the hex IV of its DEK-Info.
		/// </summary>
		internal static byte[] Decrypt(byte[] data, string password, string hexIV)
		{
			byte[] iv = new byte[hexIV.Length / 2];
			for (int i = 0; i < iv.Length; i++)
				iv[i] = Convert.ToByte(hexIV.Substring(2 * i, 2), 16);
			using (TripleDES des = TripleDES.Create())
			{
				des.Key = DeriveKey(Encoding.UTF8.GetBytes(password), iv, 24);
				des.IV = iv;
				des.Mode = CipherMode.CBC;
				des.Padding = PaddingMode.PKCS7;
				try
				{
					using (ICryptoTransform decryptor = des.CreateDecryptor())
						return decryptor.TransformFinalBlock(data, 0, data.Length);
				}
				catch (CryptographicException)
				{
					throw new FormatException("The private key could not be read; is the password right?");
				}
			}
		}

		/// <summary>
		/// OpenSSL's key derivation for PEM files: MD5 over the previous block, the password
		/// and the first eight bytes of the IV, until there are enough bytes.
		/// </summary>
		private static byte[] DeriveKey(byte[] password, byte[] iv, int length)
		{
			byte[] key = new byte[length];
			byte[] block = new byte[0];
			using (MD5 md5 = MD5.Create())
			{
				for (int filled = 0; filled < length; filled += block.Length)
				{
					byte[] input = new byte[block.Length + password.Length + 8];
					Array.Copy(block, input, block.Length);
					Array.Copy(password, 0, input, block.Length, password.Length);
					Array.Copy(iv, 0, input, block.Length + password.Length, 8);
					block = md5.ComputeHash(input);
					Array.Copy(block, 0, key, filled, Math.Min(block.Length, length - filled));
				}
			}
			return key;
		}
	}
}
