using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// What a self-signed server certificate is made for.
	/// </summary>
	public class CertificateInfo
	{
		public string CommonName { get; set; }
		public string Organization { get; set; }
		public string OrganizationalUnit { get; set; }
		public string Locality { get; set; }
		public string Street { get; set; }
		public string State { get; set; }
		public string Country { get; set; }
		public DateTime NotBefore { get; set; }
		public DateTime NotAfter { get; set; }
		public int KeySize { get; set; }

		/// <summary>
		/// A certificate for this machine, valid for ten years from today, with a 2048-bit key.
		/// </summary>
		public static CertificateInfo Default
		{
			get
			{
				return new CertificateInfo
				{
					CommonName = Environment.MachineName,
					NotBefore = DateTime.Today,
					NotAfter = DateTime.Today.AddYears(10),
					KeySize = 2048
				};
			}
		}
	}
}
