/*
 * Declares log-buffer filter, log message and server info delegates, plus the four lifecycle
 * states of a log channel.
 */
namespace EnterpriseDT.Net.FtpServer.Admin
{
  public delegate bool EventBufferFilter(log4net.Core.LoggingEvent loggingEvent);

  public enum LogChannelStatus
  {
    Stopped,
    Starting,
    Running,
    Stopping
  }

  public delegate void LogMessageEventHandler(object sender, LogMessageEventArgs e);

  public delegate void ServerInfoUpdateEventHandler(ServerInfo serverInfo);
}
