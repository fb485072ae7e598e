/*
 * Declares the handler signature for events raised when a session closes.
 */
namespace EnterpriseDT.Net.FtpServer.Core
{

	public delegate void SessionClosedEventHandler(object sender, SessionClosedEventArgs e);
}
