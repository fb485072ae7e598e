using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using EnterpriseDT.Net.Ssh.Tallelio.SSHC;

namespace EnterpriseDT.Net.Ssh.Tallelio.PKI
{
	/// <summary>
	/// An SSH public key: its algorithm name (ssh-rsa, ssh-dss ...) and its key blob in SSH wire
	/// format.
	/// </summary>
	public class PublicKey
	{
		private readonly string name;
		private readonly byte[] blob;

		public PublicKey(string name, byte[] blob)
		{
			this.name = name;
			this.blob = blob;
		}

		/// <summary>
		/// The wire name of the key's algorithm.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		public PublicKeyAlgorithm Algorithm
		{
			get
			{
				if (name == "ssh-dss")
					return PublicKeyAlgorithm.DSA;
				if (name == "ssh-rsa" || name.StartsWith("rsa-"))
					return PublicKeyAlgorithm.RSA;
				throw new NotSupportedException("No algorithm value for " + name + " keys");
			}
		}

		public byte[] GetBytes()
		{
			return (byte[])blob.Clone();
		}

		/// <summary>
		/// The MD5 fingerprint, as colon-separated hex bytes.
		/// </summary>
		public string GetFingerprint()
		{
			using (MD5 md5 = MD5.Create())
				return BitConverter.ToString(md5.ComputeHash(blob)).Replace('-', ':').ToLowerInvariant();
		}

		public string FormatBase64EncodedPublicKeyBody()
		{
			return Convert.ToBase64String(blob);
		}

		/// <summary>
		/// The key as a line of an OpenSSH authorized_keys file.
		/// </summary>
		public byte[] ToByteArrayOpenSSH(string comment)
		{
			return Encoding.ASCII.GetBytes(name + " " + FormatBase64EncodedPublicKeyBody() + (string.IsNullOrEmpty(comment) ? "" : " " + comment) + "\n");
		}

		/// <summary>
		/// The key in the SECSH public key file format (RFC 4716).
		/// </summary>
		public byte[] ToByteArraySECSH(string comment)
		{
			StringBuilder text = new StringBuilder("---- BEGIN SSH2 PUBLIC KEY ----\n");
			if (!string.IsNullOrEmpty(comment))
				text.Append("Comment: \"").Append(comment).Append("\"\n");
			string body = FormatBase64EncodedPublicKeyBody();
			for (int i = 0; i < body.Length; i += 70)
				text.Append(body.Substring(i, Math.Min(70, body.Length - i))).Append('\n');
			text.Append("---- END SSH2 PUBLIC KEY ----\n");
			return Encoding.ASCII.GetBytes(text.ToString());
		}

		/// <summary>
		/// Writes the fields of a key blob: the name, then each value as an SSH mpint.
		/// </summary>
		internal static byte[] MakeBlob(string name, params byte[][] values)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				WriteString(stream, Encoding.ASCII.GetBytes(name));
				foreach (byte[] value in values)
					WriteString(stream, Mpint(value));
				return stream.ToArray();
			}
		}

		/// <summary>
		/// An unsigned big-endian number as an SSH mpint: no leading zero bytes, except one
		/// before a first byte with its high bit set.
		/// </summary>
		private static byte[] Mpint(byte[] value)
		{
			int start = 0;
			while (start < value.Length && value[start] == 0)
				start++;
			bool pad = start < value.Length && value[start] >= 0x80;
			byte[] result = new byte[value.Length - start + (pad ? 1 : 0)];
			Array.Copy(value, start, result, pad ? 1 : 0, value.Length - start);
			return result;
		}

		private static void WriteString(Stream stream, byte[] value)
		{
			stream.WriteByte((byte)(value.Length >> 24));
			stream.WriteByte((byte)(value.Length >> 16));
			stream.WriteByte((byte)(value.Length >> 8));
			stream.WriteByte((byte)value.Length);
			stream.Write(value, 0, value.Length);
		}

		public override string ToString()
		{
			return name + " " + GetFingerprint();
		}
	}
}
