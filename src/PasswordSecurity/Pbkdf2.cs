using System;
using System.Security.Cryptography;
using System.Text;

namespace PasswordSecurity
{
	/// <summary>
	/// PBKDF2 key derivation (RFC 2898) over the given HMAC, from a password and a salt (both
	/// taken as UTF-8).
	/// </summary>
	internal class Pbkdf2
	{
		private readonly HMAC hmac;
		private readonly byte[] salt;
		private readonly int iterations;

		internal Pbkdf2(HMAC hmac, string password, string salt, int iterations)
		{
			this.hmac = hmac;
			this.hmac.Key = Encoding.UTF8.GetBytes(password);
			this.salt = Encoding.UTF8.GetBytes(salt);
			this.iterations = iterations;
		}

		/// <summary>
		/// The first count bytes of the derived key.
		/// </summary>
		internal byte[] GetBytes(int count)
		{
			byte[] key = new byte[count];
			int blockSize = hmac.HashSize / 8;
			for (int block = 1, offset = 0; offset < count; block++, offset += blockSize)
			{
				byte[] input = new byte[salt.Length + 4];
				Buffer.BlockCopy(salt, 0, input, 0, salt.Length);
				input[salt.Length] = (byte)(block >> 24);
				input[salt.Length + 1] = (byte)(block >> 16);
				input[salt.Length + 2] = (byte)(block >> 8);
				input[salt.Length + 3] = (byte)block;
				byte[] u = hmac.ComputeHash(input);
				byte[] t = (byte[])u.Clone();
				for (int i = 1; i < iterations; i++)
				{
					u = hmac.ComputeHash(u);
					for (int j = 0; j < t.Length; j++)
						t[j] ^= u[j];
				}
				Buffer.BlockCopy(t, 0, key, offset, Math.Min(blockSize, count - offset));
			}
			return key;
		}
	}
}
