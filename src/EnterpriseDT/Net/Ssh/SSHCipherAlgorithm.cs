/*
 * Flag set of SSH ciphers; each member is a single bit, so choices combine with bitwise OR.
 */
using System;

namespace EnterpriseDT.Net.Ssh
{

  [Flags]
  public enum SSHCipherAlgorithm
  {
    TripleDES = 0x0001,
    Blowfish = 0x0002,
    AES128 = 0x0004,
    AES192 = 0x0008,
    AES256 = 0x0010,
    AES_CTR_128 = 0x0020,
    AES_CTR_192 = 0x0040,
    AES_CTR_256 = 0x0080,
    /// <summary>
    /// All is 0x00FF: every one of the eight cipher bits set.
    /// </summary>
    All = TripleDES | Blowfish | AES128 | AES192 | AES256 | AES_CTR_128 | AES_CTR_192 | AES_CTR_256
  }
}
