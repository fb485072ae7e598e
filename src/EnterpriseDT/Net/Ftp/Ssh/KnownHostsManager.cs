using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;

namespace EnterpriseDT.Net.Ftp.Ssh
{
	/// <summary>
	/// The SSH host keys that are trusted, optionally kept in a known_hosts file (one
	/// "host key-type base64-key" line each).
	/// </summary>
	public class KnownHostsManager
	{
		private readonly List<string[]> hosts = new List<string[]>();
		private string knownHostsFile;

		/// <summary>
		/// The file the keys are read from and added keys are written to.
		/// </summary>
		[DefaultValue(null)]
		public string KnownHostsFile
		{
			get { return knownHostsFile; }
			set
			{
				knownHostsFile = value;
				hosts.Clear();
				if (!string.IsNullOrEmpty(value) && File.Exists(value))
					foreach (string line in File.ReadAllLines(value))
					{
						string[] parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
						if (parts.Length >= 3 && !parts[0].StartsWith("#"))
							hosts.Add(new[] { parts[0], parts[1], parts[2] });
					}
			}
		}

		[Browsable(false)]
		public int NumHosts
		{
			get { return hosts.Count; }
		}

		/// <summary>
		/// Trusts the key for the host (host[:port] as in known_hosts: [host]:port for other ports
		/// than 22), saving it to the file when one is set.
		/// </summary>
		public void AddKnownHost(string host, PublicKey key)
		{
			string[] entry = { host, key.Name, Convert.ToBase64String(key.GetBytes()) };
			hosts.Add(entry);
			if (!string.IsNullOrEmpty(knownHostsFile))
				File.AppendAllText(knownHostsFile, string.Join(" ", entry) + Environment.NewLine);
		}

		/// <summary>
		/// Whether the key is trusted for the host.
		/// </summary>
		public bool IsKnown(string host, PublicKey key)
		{
			string blob = Convert.ToBase64String(key.GetBytes());
			foreach (string[] entry in hosts)
				foreach (string name in entry[0].Split(','))
					if (string.Equals(name, host, StringComparison.OrdinalIgnoreCase) && entry[1] == key.Name && entry[2] == blob)
						return true;
			return false;
		}

		public override string ToString()
		{
			return knownHostsFile ?? NumHosts + " host(s)";
		}
	}
}
