namespace EnterpriseDT.Net.Ssh
{

  /// <summary>
  /// Indicates the authentication mechanism used for a session or channel.
  /// </summary>
  public enum AuthenticationType
  {
    /// <summary>
    /// Values start at 2, so 0 is not a named member.
    /// </summary>
    PublicKey = 2,
    Password = 3,
    KeyboardInteractive = 4,
    PublicKeyAndPassword = 5
  }
}
