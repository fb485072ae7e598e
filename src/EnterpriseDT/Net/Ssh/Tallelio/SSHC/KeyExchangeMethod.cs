/*
 * A single key exchange choice with sequential values, not bit flags.
 */
namespace EnterpriseDT.Net.Ssh.Tallelio.SSHC
{

  public enum KeyExchangeMethod
  {
    DiffieHellmanGroup1Sha1,
    DiffieHellmanGroup14Sha1,
    DiffieHellmanGroupExchangeSha1,
    DiffieHellmanGroupExchangeSha256

  }
}
