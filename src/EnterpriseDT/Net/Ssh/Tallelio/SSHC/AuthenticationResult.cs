/*
 * Outcome of an authentication step: success, failure, or a further prompt.
 */
namespace EnterpriseDT.Net.Ssh.Tallelio.SSHC
{

  public enum AuthenticationResult
  {
    Success, Failure, Prompt
  }
}
