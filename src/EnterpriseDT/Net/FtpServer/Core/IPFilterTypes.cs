namespace EnterpriseDT.Net.FtpServer.Core
{
  /// <summary>
  /// An IP filter action
  /// </summary>
  public enum IPFilterAction
  {
    /// <summary>
    /// Deny the connexion from the client.
    /// </summary>
    [EnumDescription("Deny")]
    Deny,
    /// <summary>
    /// Allows the connection unless the IP is subsequently AutoBanned.
    /// </summary>
    [EnumDescription("Allow (unless autobanned)")]
    Allow,
    /// <summary>
    /// Will always allow the connection, regardless of autobanning.
    /// </summary>
    [EnumDescription("Allow always")]
    AllowAlways
  }

  /// <summary>
  /// Invalid is last, so adding a member before it shifts its value.
  /// </summary>
  public enum IPFilterMaskType
  {
    All, //Apply to all addresses
    IP,  //Specific IP address
    DomainName, 
    NetworkName,
    Invalid
  }
}
