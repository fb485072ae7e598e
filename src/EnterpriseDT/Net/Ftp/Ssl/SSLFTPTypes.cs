namespace EnterpriseDT.Net.Ftp.Ssl
{
  /// <summary>
  /// This enum is used to control the security of the data connection. Once the control connection is
  /// secured you can use this enum to specify whether the data connections should also be secured.
  /// </summary>
  public enum SSLFTPDataProtectionType
  {
    /// <summary>
    /// The data connection is not encrypted after the control connection is secured.
    /// </summary>
    Clear,
    /// <summary>
    /// The data connection is encrypted after the control connection is secured.
    /// </summary>
    Private
  }

  /// <summary>
  /// An SSL version to use. <see cref="SSLFTPClient.SSLVersion" />
  /// </summary>
  public enum SSLFTPSSLVersion
  {
    /// <summary>
    /// SSL3
    /// </summary>
    SSL3,
    /// <summary>
    /// TLS 1.0
    /// </summary>
    TLS1,
    /// <summary>
    /// Auto detect the highest version supported by the server.
    /// </summary>
    DETECT,
    /// <summary>
    /// TLS 1.1
    /// </summary>
    TLS11,
    /// <summary>
    /// TLS 1.2
    /// </summary>
    TLS12
  }

  /// <summary>
  /// A handler for <see cref="SSLFTPClient.ValidateCertificate"/>.
  /// </summary>
  public delegate void SSLFTPSecureEventHandler(object sender, SSLFTPSecureEventArgs e);

  /// <summary>
  /// Names the certificate store location to search. Members have no explicit values, so their
  /// numbers follow declaration order.
  /// </summary>
  public enum SSLFTPStoreLocation
  {
    LocalMachine,
    LocalMachineEnterprise,
    LocalMachineGroupPolicy,
    Services,
    Users,
    CurrentUser,
    CurrentUserGroupPolicy
  }

  /// <summary>
  /// CurrentUser here is a store name and is separate from SSLFTPStoreLocation.CurrentUser.
  /// </summary>
  public enum SSLFTPStoreName
  {
    TrustedRootCAs,
    IntermediateCAs,
    CurrentUser,
    SoftwarePublishers
  }

}
