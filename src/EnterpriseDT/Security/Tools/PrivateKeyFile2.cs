using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EnterpriseDT.Security.Tools
{
	/// <summary>
	/// An RSA private key in a PVK file: the key as a CryptoAPI private-key blob, encrypted with
	/// RC4 under SHA-1 of a random salt and the password when a password is given.
	/// </summary>
	public class PrivateKeyFile2
	{
		private const uint Magic = 0xb0b5f11e;
		private const int BlobHeaderLength = 8;

		public RSA RSA { get; set; }

		/// <summary>
		/// 1 for an exchange key, 2 for a signature key.
		/// </summary>
		public int KeyType { get; set; }

		public static PrivateKeyFile2 CreateFromFile(string fileName, string password)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
			{
				if (reader.ReadUInt32() != Magic)
					throw new FormatException("Not a PVK file");
				reader.ReadUInt32();
				PrivateKeyFile2 file = new PrivateKeyFile2();
				file.KeyType = reader.ReadInt32();
				bool encrypted = reader.ReadUInt32() != 0;
				int saltLength = reader.ReadInt32();
				int blobLength = reader.ReadInt32();
				byte[] salt = reader.ReadBytes(saltLength);
				byte[] blob = reader.ReadBytes(blobLength);
				if (encrypted)
					Rc4(Key(salt, password), blob);
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				rsa.PersistKeyInCsp = false;
				try
				{
					rsa.ImportCspBlob(blob);
				}
				catch (CryptographicException)
				{
					throw new CryptographicException("Wrong password or damaged PVK file");
				}
				file.RSA = rsa;
				return file;
			}
		}

		public void Save(string fileName, string password)
		{
			byte[] blob = ((RSACryptoServiceProvider)RSA).ExportCspBlob(true);
			bool encrypt = !string.IsNullOrEmpty(password);
			byte[] salt = new byte[encrypt ? 16 : 0];
			if (encrypt)
			{
				using (RandomNumberGenerator random = RandomNumberGenerator.Create())
					random.GetBytes(salt);
				Rc4(Key(salt, password), blob);
			}
			using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
			{
				writer.Write(Magic);
				writer.Write(0u);
				writer.Write(KeyType);
				writer.Write(encrypt ? 1u : 0u);
				writer.Write(salt.Length);
				writer.Write(blob.Length);
				writer.Write(salt);
				writer.Write(blob);
			}
		}

		private static byte[] Key(byte[] salt, string password)
		{
			byte[] input = new byte[salt.Length + Encoding.ASCII.GetByteCount(password ?? "")];
			salt.CopyTo(input, 0);
			Encoding.ASCII.GetBytes(password ?? "").CopyTo(input, salt.Length);
			byte[] key = new byte[16];
			using (SHA1 sha1 = SHA1.Create())
				Array.Copy(sha1.ComputeHash(input), key, 16);
			return key;
		}

		/// <summary>
		/// RC4 over the blob past its header, in place.
		/// </summary>
		private static void Rc4(byte[] key, byte[] blob)
		{
			byte[] state = new byte[256];
			for (int i = 0; i < 256; i++)
				state[i] = (byte)i;
			for (int i = 0, j = 0; i < 256; i++)
			{
				j = (j + state[i] + key[i % key.Length]) & 0xFF;
				byte t = state[i]; state[i] = state[j]; state[j] = t;
			}
			for (int n = BlobHeaderLength, i = 0, j = 0; n < blob.Length; n++)
			{
				i = (i + 1) & 0xFF;
				j = (j + state[i]) & 0xFF;
				byte t = state[i]; state[i] = state[j]; state[j] = t;
				blob[n] ^= state[(state[i] + state[j]) & 0xFF];
			}
		}
	}
}
