/*
 * Delegates for parsing strings into items and turning items or objects into strings.
 */
namespace EnterpriseDT.Util
{
  public delegate T ItemParser<T>(string s);

  public delegate string ItemToString<T>(T t);

  public delegate string ToStringDelegate(object obj);
}
