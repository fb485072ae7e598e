using System;

namespace LicenseService
{
	/// <summary>
	/// A server's licence, read from its activation key. The Manager holds nothing that can
	/// verify a key, so a key is never taken as valid here.
	/// </summary>
	public class ServerLicense
	{
		public ServerLicense(string activationKey)
		{
			ActivationKey = activationKey;
		}

		public string ActivationKey { get; private set; }

		public bool IsValid()
		{
			return false;
		}

		public bool IsEvaluation()
		{
			return false;
		}

		/// <summary>
		/// The day the licence ends; an unverified key has already ended.
		/// </summary>
		public DateTime ExpiryDate
		{
			get { return DateTime.MinValue; }
		}

		public string GetStatusText()
		{
			return "The license key could not be verified";
		}
	}
}
