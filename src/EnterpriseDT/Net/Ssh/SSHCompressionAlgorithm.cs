/*
 * Compression flags; All is 0x0003, while AllPreferZlib is 0x0007.
 */
using System;

namespace EnterpriseDT.Net.Ssh
{

  [System.Flags]
  public enum SSHCompressionAlgorithm
  {
    None = 0x0001,
    Zlib = 0x0002,
    All = None + Zlib,
    AllPreferZlib = 0x0007
  }
}
