/*
 * Appender whose current logging level can be read and changed.
 */
namespace EnterpriseDT.Util.Debug
{
  public interface CustomLogLevelAppender : Appender
  {
    Level CurrentLevel { get; set; }
  }
}
