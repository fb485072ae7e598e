/*
 * Product editions; Trial = 3 gives it the same value as Enterprise.
 */
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Util.License
{
  /// <summary>
  /// Functionality editions.
  /// </summary>
  /// 
  public enum Edition
  {
    Free, Standard, Professional, Enterprise, Trial = 3
  }
}
