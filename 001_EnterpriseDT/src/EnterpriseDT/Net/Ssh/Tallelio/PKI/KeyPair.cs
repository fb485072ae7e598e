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

		private RSAKeyPair(RSAParameters parameters)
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

		private DSAKeyPair(DSAParameters parameters)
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
