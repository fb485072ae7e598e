/*
 * A single compression choice, None (0) or Zlib (1), not bit flags.
 */
namespace EnterpriseDT.Net.Ssh.Tallelio.SSHC
{

  public enum CompressionAlgorithm
  {
    None,
    Zlib
  }
}
