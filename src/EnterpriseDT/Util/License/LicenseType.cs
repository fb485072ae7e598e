namespace EnterpriseDT.Util.License
{
  /// <summary>
  /// Whom a licence was issued to; None when the key could not be read.
  /// </summary>
  public enum LicenseType
  {
    None, Corporate
  }
}
