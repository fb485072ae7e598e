/*
 * Cipher choices with explicit, non-contiguous values, e.g. TripleDES 3, Blowfish 6, AES128 10.
 */
namespace EnterpriseDT.Net.Ssh.Tallelio.SSHC
{

  public enum CipherAlgorithm
  {
    TripleDES = 2 + 1,
    Blowfish = 4 + 2,
    AES128 = 8 + 2,
    AES192 = 12,
    AES256 = 14,
    AES_CTR_128 = 16,
    AES_CTR_192 = 18,
    AES_CTR_256 = 20

  }
}
