/*
 * Callback reporting a finished update: whether changes merged, and any exception.
 */
namespace EnterpriseDT.Net.FtpServer.Admin
{
  public delegate void UpdateCompleteCallback(bool changesMerged, System.Exception ex);
}
