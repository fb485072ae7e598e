/*
 * Lets a view be switched in and out of compact mode.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View
{

  public interface ICompactible
  {
    bool CompactMode { get; set; }
  }
}
