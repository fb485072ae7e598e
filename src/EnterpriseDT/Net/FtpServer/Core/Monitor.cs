namespace EnterpriseDT.Net.FtpServer.Core
{
  /// <summary>
  /// Measured quantities
  /// </summary>
  public enum MonitorCounter
  {
    Connections,
    FilterBlocks,
    AutoBanBlocks,
    Logins,
    FailedLogins,
    FilesUploaded,
    BytesUploaded,
    FilesDownloaded,
    BytesDownloaded,

    /// <summary>
    /// COUNT must stay last. It equals the number of counters, which is 9 here.
    /// </summary>
    COUNT
  }

  /// <summary>
  /// FTP protocol and version
  /// </summary>
  public enum MonitorProtocol
  {
    FTP,
    SSH,
    FTPSImplicit,
    HTTP,

    /// <summary>
    /// COUNT is 4 and counts only the protocols above it. Any is 5 and is not a protocol, so it
    /// must stay after COUNT.
    /// </summary>
    COUNT,
    Any
  }

  /// <summary>
  /// Measurement units
  /// </summary>
  public enum MonitorUnit
  {
    None,
    Bytes
  }
}
