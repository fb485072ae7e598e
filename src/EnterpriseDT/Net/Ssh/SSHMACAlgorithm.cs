/*
 * Flag set of SSH MAC algorithms, one bit per member.
 */
using System;

namespace EnterpriseDT.Net.Ssh
{

  [Flags]
  public enum SSHMACAlgorithm
  {
    HMACSHA1 = 0x0001,
    HMACMD5 = 0x0002,
    HMAC_SHA1_96 = 0x0004,
    HMAC_MD5_96 = 0x0008,
    HMAC_SHA2_256 = 0x0010,
    HMAC_SHA2_512 = 0x0020,
    /// <summary>
    /// All is 0x003F: all six MAC bits set.
    /// </summary>
    All = HMACSHA1 | HMACMD5 | HMAC_SHA1_96 | HMAC_MD5_96 | HMAC_SHA2_256 | HMAC_SHA2_512
  }
}
