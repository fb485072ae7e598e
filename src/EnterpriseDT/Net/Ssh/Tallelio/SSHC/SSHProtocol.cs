/*
 * Protocol version enum whose only member is SSH2.
 */
namespace EnterpriseDT.Net.Ssh.Tallelio.SSHC
{

  public enum SSHProtocol
  {
    SSH2
  }

}
