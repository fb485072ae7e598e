/*
 * A single MAC choice with sequential values from zero, not bit flags.
 */
namespace EnterpriseDT.Net.Ssh.Tallelio.SSHC
{

  public enum MACAlgorithm
  {
    HMAC_SHA1,
    HMAC_MD5,
    HMAC_SHA1_96,
    HMAC_MD5_96,
    HMAC_SHA2_256,
    HMAC_SHA2_512

  }
}
