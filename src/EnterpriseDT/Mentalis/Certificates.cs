/*
 * Wraps the platform's X.509 types for code that expects certificate, chain and store objects. A
 * Certificate holds one X509Certificate2, a CertificateChain turns a built X509Chain into an array
 * of them, and SystemCertificateStore reads every certificate of a named store of the current
 * user.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace EnterpriseDT.Mentalis.Security.Certificates
{
	/// <summary>
	/// Result of a certificate check.
	/// </summary>
	public enum CertificateStatus
	{
		ValidCertificate,
		NameMismatch,
		UntrustedChain,
		NotAvailable
	}

	/// <summary>
	/// An X.509 certificate.
	/// </summary>
	public class Certificate
	{
		private readonly X509Certificate2 certificate;

		public Certificate(X509Certificate2 certificate)
		{
			this.certificate = certificate;
		}

		public X509Certificate2 X509
		{
			get { return certificate; }
		}

		public override string ToString()
		{
			return certificate.Subject;
		}
	}

	/// <summary>
	/// The chain of a certificate up to its root.
	/// </summary>
	public class CertificateChain
	{
		private readonly Certificate[] elements;

		public CertificateChain(X509Chain chain, X509Certificate2 leaf)
		{
			List<Certificate> list = new List<Certificate>();
			// With no chain, or one without elements, the chain holds just the leaf, so callers
			// always get at least one element.
			if (chain != null && chain.ChainElements.Count > 0)
				foreach (X509ChainElement element in chain.ChainElements)
					list.Add(new Certificate(element.Certificate));
			else
				list.Add(new Certificate(leaf));
			elements = list.ToArray();
		}

		public Certificate[] GetChainElements()
		{
			return elements;
		}
	}

	/// <summary>
	/// A certificate store of the current user ("ROOT", "MY", ...).
	/// </summary>
	public class SystemCertificateStore
	{
		private readonly string name;

		public SystemCertificateStore(string name)
		{
			this.name = name;
		}

		public Certificate[] GetCertificates()
		{
			// Opened read-only and closed in finally, so the store is released even when wrapping
			// a certificate throws.
			X509Store store = new X509Store(name, StoreLocation.CurrentUser);
			store.Open(OpenFlags.ReadOnly);
			try
			{
				List<Certificate> list = new List<Certificate>();
				foreach (X509Certificate2 certificate in store.Certificates)
					list.Add(new Certificate(certificate));
				return list.ToArray();
			}
			finally
			{
				store.Close();
			}
		}
	}
}
