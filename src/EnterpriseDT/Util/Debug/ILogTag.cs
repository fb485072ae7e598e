namespace EnterpriseDT.Util.Debug
{
  /// <summary>
  /// Allows the provision of a short string to be used as a tag (e.g., FTP session id)
  /// in log file messages.
  /// </summary>
  public interface ILogTag
  {
    string GetLogTag();
  }
}
