using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;

namespace EnterpriseDT.Net.Ftp.Ssh
{
	/// <summary>
	/// Reads a public key file, in the OpenSSH one-line form or the SECSH (RFC 4716) form.
	/// </summary>
	public class PublicKeyFactory
	{
		public PublicKey GeneratePublicKey(byte[] data)
		{
			string text = Encoding.ASCII.GetString(data).TrimEnd('\0').Trim();
			string body;
			if (text.StartsWith("---- BEGIN SSH2 PUBLIC KEY ----"))
			{
				StringBuilder base64 = new StringBuilder();
				bool continued = false;
				foreach (string raw in text.Split('\n'))
				{
					string line = raw.Trim();
					bool header = continued || line.IndexOf(':') > 0;
					continued = header && line.EndsWith("\\");
					if (line.StartsWith("----") || header)
						continue;
					base64.Append(line);
				}
				body = base64.ToString();
			}
			else
			{
				string[] fields = text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (fields.Length < 2)
					throw new FormatException("Not a public key file");
				body = fields[1];
			}
			byte[] blob = Convert.FromBase64String(body);
			int length = blob.Length < 4 ? 0 : (blob[0] << 24) | (blob[1] << 16) | (blob[2] << 8) | blob[3];
			if (length <= 0 || length > blob.Length - 4)
				throw new FormatException("Not a public key file");
			string name = Encoding.ASCII.GetString(blob, 4, length);
			if (name == "ssh-rsa")
				return new RsaPublicKey(blob);
			if (name == "ssh-dss")
				return new DsaPublicKey(blob);
			throw new FormatException("Unsupported key type " + name);
		}

		/// <summary>
		/// The keys of a user's key column: OpenSSH lines, one key a line.
		/// </summary>
		public PublicKey[] LoadPublicKeys(byte[] data)
		{
			List<PublicKey> keys = new List<PublicKey>();
			foreach (string line in Encoding.ASCII.GetString(data).Split('\n'))
				if (line.Trim().Length > 0)
					keys.Add(GeneratePublicKey(Encoding.ASCII.GetBytes(line)));
			return keys.ToArray();
		}

		/// <summary>
		/// The keys as a user's key column holds them (see LoadPublicKeys); null for no keys.
		/// </summary>
		public byte[] GetKeysAsBytes(PublicKey[] keys)
		{
			if (keys.Length == 0)
				return null;
			MemoryStream data = new MemoryStream();
			foreach (PublicKey key in keys)
			{
				byte[] line = key.ToByteArrayOpenSSH("");
				data.Write(line, 0, line.Length);
			}
			return data.ToArray();
		}
	}
}
