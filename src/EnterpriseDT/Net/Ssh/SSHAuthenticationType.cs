/*
 * Authentication flags; All sums the three distinct bits, giving 0x0007.
 */
using System;

namespace EnterpriseDT.Net.Ssh
{

  [System.Flags]
  public enum SSHAuthenticationType
  {
    Password = 0x0001,
    PublicKey = 0x0002,
    PublicKeyAndPassword = 0x0004,
    All = Password + PublicKey + PublicKeyAndPassword
  }


}
