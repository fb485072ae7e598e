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

		/// <summary>
		/// A key read with the given public key for the given machine.
		/// </summary>
		public ServerLicense(string publicKey, string activationKey, string machineID)
			: this(activationKey)
		{
		}

		public string ActivationKey { get; private set; }

		/// <summary>
		/// The edition the key grants; an unverified key grants none above Free.
		/// </summary>
		public EnterpriseDT.Util.License.Edition Edition
		{
			get { return EnterpriseDT.Util.License.Edition.Free; }
		}

		public bool IsLicensed()
		{
			return false;
		}

		public bool IsKeyValid()
		{
			return false;
		}

		public bool IsTrial()
		{
			return false;
		}

		public string GetPurchaseReference()
		{
			return "";
		}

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

		public EnterpriseDT.Util.License.LicenseType LicenseType
		{
			get { return EnterpriseDT.Util.License.LicenseType.None; }
		}

		public string GetCompany()
		{
			return "";
		}

		public bool IsRegistered()
		{
			return false;
		}

		public bool HasExpiryDate()
		{
			return true;
		}

		/// <summary>
		/// Whether the licence runs for a limited time only (a trial); an unverified key is none.
		/// </summary>
		public bool IsTimeLimited()
		{
			return false;
		}

		public bool IsTrialModeValid()
		{
			return false;
		}

		public string GetStatusText()
		{
			return "The license key could not be verified";
		}
	}
}
