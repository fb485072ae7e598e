using System;
using System.IO;
using System.Security.Cryptography;
using EnterpriseDT.Net.Ftp.Ssh;

namespace EnterpriseDT.Net.Ssh.Tallelio.PKI
{
	/// <summary>
	/// A private key with its public key.
	/// </summary>
	public abstract class KeyPair
	{
		public abstract PublicKey PublicKey { get; }

		/// <summary>
		/// The PEM label of the private key (RSA or DSA).
		/// </summary>
		internal abstract string PemLabel { get; }

		/// <summary>
		/// The private key in its DER form (PKCS#1 for RSA, OpenSSL's for DSA).
		/// </summary>
		internal abstract byte[] ToDer();

		/// <summary>
		/// Reads a PEM private key (RSA or DSA, plain or 3DES-encrypted) as KeyPairWriter
		/// writes it.
		/// </summary>
		internal static KeyPair Read(byte[] pem, string password)
		{
			string text = System.Text.Encoding.ASCII.GetString(pem).TrimEnd('\0');
			bool rsa = text.Contains("-----BEGIN RSA PRIVATE KEY-----");
			if (!rsa && !text.Contains("-----BEGIN DSA PRIVATE KEY-----"))
				throw new FormatException("Not an RSA or DSA private key file");
			System.Text.StringBuilder body = new System.Text.StringBuilder();
			string iv = null;
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.Trim();
				if (line.StartsWith("DEK-Info:"))
					iv = line.Substring(line.IndexOf(',') + 1);
				else if (line.Length > 0 && !line.StartsWith("-----") && line.IndexOf(':') < 0)
					body.Append(line);
			}
			byte[] der = Convert.FromBase64String(body.ToString());
			if (iv != null)
				der = KeyFormats.KeyPairWriter.Decrypt(der, password ?? "", iv);
			byte[][] values = ReadDerSequence(der);
			if (rsa)
			{
				int size = values[1].Length;
				RSAParameters parameters = new RSAParameters
				{
					Modulus = values[1], Exponent = values[2], D = Pad(values[3], size), P = Pad(values[4], size / 2), Q = Pad(values[5], size / 2),
					DP = Pad(values[6], size / 2), DQ = Pad(values[7], size / 2), InverseQ = Pad(values[8], size / 2)
				};
				return new RSAKeyPair(parameters);
			}
			return new DSAKeyPair(new DSAParameters { P = values[1], Q = values[2], G = Pad(values[3], values[1].Length), Y = Pad(values[4], values[1].Length), X = Pad(values[5], values[2].Length) });
		}

		private static byte[] Pad(byte[] value, int length)
		{
			if (value.Length >= length)
				return value;
			byte[] padded = new byte[length];
			Array.Copy(value, 0, padded, length - value.Length, value.Length);
			return padded;
		}

		/// <summary>
		/// The unsigned integers of a DER sequence of integers.
		/// </summary>
		private static byte[][] ReadDerSequence(byte[] der)
		{
			int position = 0;
			if (der[position++] != 0x30)
				throw new FormatException("The private key could not be read; is the password right?");
			ReadLength(der, ref position);
			System.Collections.Generic.List<byte[]> values = new System.Collections.Generic.List<byte[]>();
			while (position < der.Length && der[position] == 0x02)
			{
				position++;
				int length = ReadLength(der, ref position);
				int start = position;
				while (length > 1 && der[start] == 0)
				{
					start++;
					length--;
				}
				byte[] value = new byte[length];
				Array.Copy(der, start, value, 0, length);
				values.Add(value);
				position = start + length;
			}
			return values.ToArray();
		}

		private static int ReadLength(byte[] der, ref int position)
		{
			int length = der[position++];
			if (length < 0x80)
				return length;
			int bytes = length & 0x7F;
			length = 0;
			while (bytes-- > 0)
				length = (length << 8) | der[position++];
			return length;
		}

		internal static byte[] DerSequence(params byte[][] integers)
		{
			using (MemoryStream body = new MemoryStream())
			{
				foreach (byte[] value in integers)
				{
					int start = 0;
					while (start < value.Length - 1 && value[start] == 0)
						start++;
					bool pad = value[start] >= 0x80;
					body.WriteByte(0x02);
					WriteLength(body, value.Length - start + (pad ? 1 : 0));
					if (pad)
						body.WriteByte(0);
					body.Write(value, start, value.Length - start);
				}
				using (MemoryStream sequence = new MemoryStream())
				{
					sequence.WriteByte(0x30);
					WriteLength(sequence, (int)body.Length);
					body.WriteTo(sequence);
					return sequence.ToArray();
				}
			}
		}

		private static void WriteLength(Stream stream, int length)
		{
			if (length < 0x80)
			{
				stream.WriteByte((byte)length);
				return;
			}
			int bytes = length > 0xFFFF ? 3 : length > 0xFF ? 2 : 1;
			stream.WriteByte((byte)(0x80 | bytes));
			for (int i = bytes - 1; i >= 0; i--)
				stream.WriteByte((byte)(length >> (8 * i)));
		}
	}

	/// <summary>
	/// An RSA key pair. Keys come from the system's cryptographic generator; the Random callers
	/// pass is not used for them.
	/// </summary>
	public class RSAKeyPair : KeyPair
	{
		public const int DefaultKeyLength = 2048;
		public const int DefaultKeySize = 2048;
		public const int DEFAULT_EXPONENT = 65537;

		private readonly RSAParameters parameters;

		internal RSAKeyPair(RSAParameters parameters)
		{
			this.parameters = parameters;
		}

		public static RSAKeyPair GenerateRSAKeyPair(int bits, Random random)
		{
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(bits))
			{
				rsa.PersistKeyInCsp = false;
				return new RSAKeyPair(rsa.ExportParameters(true));
			}
		}

		public static RSAKeyPair Generate(int bits, Random random)
		{
			return GenerateRSAKeyPair(bits, random);
		}

		public override PublicKey PublicKey
		{
			get { return new RsaPublicKey(PublicKey.MakeBlob("ssh-rsa", parameters.Exponent, parameters.Modulus)); }
		}

		internal override string PemLabel
		{
			get { return "RSA"; }
		}

		internal override byte[] ToDer()
		{
			return DerSequence(new byte[] { 0 }, parameters.Modulus, parameters.Exponent, parameters.D, parameters.P, parameters.Q,
				parameters.DP, parameters.DQ, parameters.InverseQ);
		}
	}

	/// <summary>
	/// A DSA key pair. Keys come from the system's cryptographic generator; the Random callers
	/// pass is not used for them.
	/// </summary>
	public class DSAKeyPair : KeyPair
	{
		private readonly DSAParameters parameters;

		internal DSAKeyPair(DSAParameters parameters)
		{
			this.parameters = parameters;
		}

		public static DSAKeyPair GenerateKeyPair(int bits, Random random)
		{
			using (DSACryptoServiceProvider dsa = new DSACryptoServiceProvider(bits))
			{
				dsa.PersistKeyInCsp = false;
				return new DSAKeyPair(dsa.ExportParameters(true));
			}
		}

		public static DSAKeyPair Generate(int bits, Random random)
		{
			return GenerateKeyPair(bits, random);
		}

		public override PublicKey PublicKey
		{
			get { return new DsaPublicKey(PublicKey.MakeBlob("ssh-dss", parameters.P, parameters.Q, parameters.G, parameters.Y)); }
		}

		internal override string PemLabel
		{
			get { return "DSA"; }
		}

		internal override byte[] ToDer()
		{
			return DerSequence(new byte[] { 0 }, parameters.P, parameters.Q, parameters.G, parameters.Y, parameters.X);
		}
	}
}
