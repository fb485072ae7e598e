/*
 * Flag set of SSH key exchange methods; each member is a single bit, so choices combine with
 * bitwise OR.
 */
using System;

namespace EnterpriseDT.Net.Ssh
{
  [Flags]
  public enum SSHKeyExchangeMethod
  {
    DiffieHellmanGroup1Sha1 = 0x0001,
    DiffieHellmanGroup14Sha1 = 0x0002,
    DiffieHellmanGroupExchangeSha1 = 0x0004,
    DiffieHellmanGroupExchangeSha256 = 0x0008,
    /// <summary>
    /// All is 0x000F: all four method bits set.
    /// </summary>
    All = DiffieHellmanGroup1Sha1 | DiffieHellmanGroup14Sha1 | DiffieHellmanGroupExchangeSha1 | DiffieHellmanGroupExchangeSha256
  }
}
