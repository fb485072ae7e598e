/*
 * States of a receiver: Ready, Closed, or Error.
 */
namespace EnterpriseDT.Net.Ssh.Tallelio.SSHC
{

  public enum ReceiverState
  {
    Ready, Closed, Error
  }
}
