using System;
using System.Security.Cryptography;
using System.Text;

namespace EnterpriseDT.Net.Ssh.Tallelio.PKI
{
	/// <summary>
	/// An SSH public key: its algorithm name (ssh-rsa, ssh-dss ...) and its key blob in SSH wire
	/// format.
	/// </summary>
	public class PublicKey
	{
		private readonly string algorithm;
		private readonly byte[] blob;

		public PublicKey(string algorithm, byte[] blob)
		{
			this.algorithm = algorithm;
			this.blob = blob;
		}

		public string Algorithm
		{
			get { return algorithm; }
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

		public override string ToString()
		{
			return algorithm + " " + GetFingerprint();
		}
	}
}
