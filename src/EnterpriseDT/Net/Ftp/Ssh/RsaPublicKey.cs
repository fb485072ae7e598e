/*
 * An ssh-rsa public key that can return its modulus, read from the key's SSH wire-format blob.
 */
using EnterpriseDT.Net.Ssh.Tallelio.PKI;

namespace EnterpriseDT.Net.Ftp.Ssh
{
	/// <summary>
	/// An ssh-rsa public key.
	/// </summary>
	public class RsaPublicKey : PublicKey
	{
		public RsaPublicKey(byte[] blob)
			: base("ssh-rsa", blob)
		{
		}

		/// <summary>
		/// The modulus, without the mpint's leading zero byte.
		/// </summary>
		public byte[] GetModulus()
		{
			byte[] blob = GetBytes();
			int offset = 0;
			byte[] field = null;
			// Each field is a 4-byte big-endian length and then its bytes: type name, exponent,
			// modulus. After three passes, field holds the modulus.
			for (int i = 0; i < 3; i++)
			{
				int length = (blob[offset] << 24) | (blob[offset + 1] << 16) | (blob[offset + 2] << 8) | blob[offset + 3];
				field = new byte[length];
				System.Array.Copy(blob, offset + 4, field, 0, length);
				offset += 4 + length;
			}
			// For example, a 257-byte field starting with zero yields 256 bytes.
			if (field.Length == 0 || field[0] != 0)
				return field;
			byte[] modulus = new byte[field.Length - 1];
			System.Array.Copy(field, 1, modulus, 0, modulus.Length);
			return modulus;
		}
	}
}
