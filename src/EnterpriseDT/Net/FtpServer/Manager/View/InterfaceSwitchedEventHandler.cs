/*
 * Handler signature for events raised when the interface is switched.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View
{
  public delegate void InterfaceSwitchedEventHandler(object sender, InterfaceSwitchedEventArgs e);
}
