using System;
using System.Collections.Generic;

namespace EnterpriseDT.Mentalis.Security.Tools
{
	/// <summary>
	/// The parts of a certificate's distinguished name (CN, O, OU, L, S, C).
	/// </summary>
	public class X509DistinguishedName
	{
		public X509DistinguishedName()
		{
		}

		/// <summary>
		/// The parts of a subject such as "CN=host, O=Company, C=NZ"; parts it lacks stay null.
		/// </summary>
		public X509DistinguishedName(string subject)
		{
			// Split here at the commas outside quotes: Mono's X500DistinguishedName parses no
			// STREET part, which the certificates made here have.
			List<string> lines = new List<string>();
			bool quoted = false;
			int start = 0;
			for (int i = 0; i <= subject.Length; i++)
			{
				if (i < subject.Length && subject[i] == '"')
					quoted = !quoted;
				else if (i == subject.Length || (subject[i] == ',' && !quoted))
				{
					lines.Add(subject.Substring(start, i - start));
					start = i + 1;
				}
			}
			foreach (string line in lines)
			{
				int equals = line.IndexOf('=');
				if (equals < 0)
					continue;
				string value = line.Substring(equals + 1).Trim().Trim('"');
				switch (line.Substring(0, equals).Trim().ToUpperInvariant())
				{
					case "CN": CommonName = value; break;
					case "O": Organization = value; break;
					case "OU": OrganizationalUnit = value; break;
					case "L": Locality = value; break;
					case "S": case "ST": State = value; break;
					case "C": Country = value; break;
				}
			}
		}

		public string CommonName { get; set; }
		public string Organization { get; set; }
		public string OrganizationalUnit { get; set; }
		public string Locality { get; set; }
		public string State { get; set; }
		public string Country { get; set; }
	}
}
