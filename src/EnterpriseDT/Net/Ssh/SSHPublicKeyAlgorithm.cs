/*
 * Host key flags; ALL is 0x0003, while AllPreferRSA is 0x0007.
 */
using System;

namespace EnterpriseDT.Net.Ssh
{

	[Flags]
	public enum SSHPublicKeyAlgorithm
	{
	  DSA = 0x0001,
	  RSA = 0x0002,
	  ALL = DSA | RSA,
	  AllPreferRSA = 0x0007
	}
}
