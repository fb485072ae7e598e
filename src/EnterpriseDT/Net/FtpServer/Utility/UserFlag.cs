using System;

namespace EnterpriseDT.Net.FtpServer.Utility
{

	/// <summary>
	/// Values to restrict user account properties.
	/// Consider this internal as this is an implementation detail
	/// DirectoryEntry expects this as property int flags.
	/// </summary>
  [Flags]
	public enum UserFlag
	{
		/// <summary>
		/// No flags set.
		/// </summary>
		None = 0,

		/// <summary>
		/// Indicates the logon script is executed.
		/// </summary>
		Script = 0x0001,

		/// <summary>
		/// Indicates that the account is disabled.
		/// </summary>
		AccountDisabled = 0x0002,

		/// <summary>
		/// Indicates that the account requires a home directory.
		/// </summary>
		HomeDirectoryRequired = 0x0008,

		/// <summary>
		/// Indicates that the account is currently locked out.
		/// </summary>
		Lockout = 0x0010,

		/// <summary>
		/// Indicates that a password is not required for the user account.
		/// </summary>
		PasswordNotRequired = 0x0020,

		/// <summary>
		/// Indicates that the user cannot change his or her password.
		/// </summary>
		PasswordCantChange = 0x0040,

		/// <summary>
		/// Indicates that the user can send an encrypted password.
		/// </summary>
		EncryptedTextPasswordAllowed = 0x0080,

		/// <summary>
		/// Indicates a duplicate account for a user that has accounts in
		/// domains in an untrusted forest. This is used to grant access to
		/// users who have an account somewhere else.
		/// </summary>
		TempDuplicateAccount = 0x0100,

		/// <summary>
		/// Indicates a normal account for a user within a domain.
		/// </summary>
		NormalAccount = 0x0200,

		/// <summary>
		/// Indicates an interdomain trust account or a trust account for
		/// a system domain that trusts other domains.
		/// </summary>
		InterdomainTrustAccount = 0x0800,

		/// <summary>
		/// Indicates that this is a computer account for a computer that is
		/// a member of this domain.
		/// </summary>
		WorkstationTrustAccount = 0x1000,
		
		/// <summary>
		/// Indicates a computer account for a domain controller that is a
		/// member of this domain.
		/// </summary>
		ServerTrustAccount = 0x2000,

		/// <summary>
		/// Indicates that the password for the account will not expire.
		/// </summary>
		DontExpirePassword = 0x10000,

		/// <summary>
		/// Indicates an Majority Node Set (MNS) logon account. With MNS,
		/// you can configure a multi-node server cluster without the
		/// need for quorum device (known as a witness share) in the cluster.
		/// </summary>
		MnsLogonAccount = 0x20000,
		
		/// <summary>
		/// Indicates that a user must log on using a smart card.
		/// </summary>
		SmartcardRequired = 0x40000,

		/// <summary>
		/// Indicates that the service account (user or computer account),
		/// under which a service runs, is trusted for Kerberos delegation.
		/// Any such service can impersonate a client requesting the service.
		/// </summary>
		TrustedForDelegation = 0x80000,

		/// <summary>
		/// Indicates that the security context of the user will not be
		/// delegated to a service even if the service account is set as
		/// trusted for Kerberos delegation.
		/// </summary>
		NotDelegated = 0x100000,

		/// <summary>
		/// Indicates that the account is restricted to DES encryption types
		/// for keys.
		/// </summary>
		UseDesKeyOnly = 0x200000,

		/// <summary>
		/// Indicates that this account does not require Kerberos pre-authentication
		/// for logon.
		/// </summary>
		DontRequirePreAuth = 0x400000,
		
		/// <summary>
		///		Indicates that the user's password has expired.
		/// </summary>
		PasswordExpired = 0x800000,
		
		/// <summary>
		///		The account is enabled for delegation. 
		///		This is a security-sensitive setting; 
		///		accounts with this option enabled should be strictly controlled. 
		///		This setting enables a service running under the account to 
		///		assume a client's identity and authenticate as that user to other 
		///		remote servers on the network.
		/// </summary>
		TrustedToAuthenticateForDelegation = 0x01000000,
  
    /// <summary>
    /// Built with +, which is only correct because no two members share a bit. The sum is
    /// 0x01FF3BFB. Bits 0x0004 and 0x0400 have no member, so All does not cover them.
    /// </summary>
    All = Script + AccountDisabled + HomeDirectoryRequired + Lockout + 
      PasswordNotRequired + PasswordCantChange + EncryptedTextPasswordAllowed +
      TempDuplicateAccount + NormalAccount + InterdomainTrustAccount + WorkstationTrustAccount +
      ServerTrustAccount + DontExpirePassword + MnsLogonAccount + SmartcardRequired + TrustedForDelegation + 
      NotDelegated + UseDesKeyOnly + DontRequirePreAuth + PasswordExpired + TrustedToAuthenticateForDelegation
	}
}
