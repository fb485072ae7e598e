using System;
using System.Security.Cryptography;
using System.Text;
using KeyDerivation;

namespace PasswordCipher
{
	/// <summary>
	/// Reversible encryption of the passwords that the Manager saves in its settings: AES with a
	/// key derived from a fixed pass phrase, a fresh IV in front of each cipher text, as Base64.
	/// </summary>
	internal static class PasswordCipher
	{
		private const string PassPhrase = "EnterpriseDT.Net.FtpServer.Manager";
		private const string Salt = "SavedPasswords";

		private static byte[] GetKey()
		{
			using (SHA256 sha = SHA256.Create())
				return sha.ComputeHash(Encoding.UTF8.GetBytes(PasswordKeyDerivation.DeriveKey(PassPhrase, Salt)));
		}

		/// <summary>
		/// The cipher text of the password; null stays null.
		/// </summary>
		public static string Encrypt(string password)
		{
			if (password == null)
				return null;
			using (Aes aes = Aes.Create())
			{
				aes.Key = GetKey();
				aes.GenerateIV();
				byte[] plain = Encoding.UTF8.GetBytes(password);
				using (ICryptoTransform encryptor = aes.CreateEncryptor())
				{
					byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
					byte[] result = new byte[aes.IV.Length + cipher.Length];
					Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
					Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
					return Convert.ToBase64String(result);
				}
			}
		}

		/// <summary>
		/// The password of a cipher text made by Encrypt; text that is not such a cipher text
		/// throws FormatException or CryptographicException.
		/// </summary>
		public static string Decrypt(string cipherText)
		{
			if (cipherText == null)
				return null;
			byte[] data = Convert.FromBase64String(cipherText);
			using (Aes aes = Aes.Create())
			{
				int ivLength = aes.BlockSize / 8;
				if (data.Length < 2 * ivLength || data.Length % ivLength != 0)
					throw new CryptographicException("Not an encrypted password");
				byte[] iv = new byte[ivLength];
				Buffer.BlockCopy(data, 0, iv, 0, ivLength);
				aes.Key = GetKey();
				aes.IV = iv;
				using (ICryptoTransform decryptor = aes.CreateDecryptor())
					return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, ivLength, data.Length - ivLength));
			}
		}
	}
}
