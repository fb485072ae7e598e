/*
 * Defines authentication methods (password or public key) and an authenticator plug-in contract
 * initialized with IAuthInitInfo.
 */
using System;
using EnterpriseDT.Net.Ssh.Tallelio.SSHC;

namespace EnterpriseDT.Net.FtpServer.Core
{

  public enum AuthenticationMethod
  {
    Password,
    PublicKey
  }

  public interface IAuthenticatorPlugIn : IPlugIn, IDisposable
  {
    void Initialize(IAuthInitInfo info);
  }
}
