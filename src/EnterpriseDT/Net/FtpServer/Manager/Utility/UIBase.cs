using System.Windows.Forms;
using DevExpress.XtraEditors;
using EnterpriseDT.Net.FtpServer.Core;

namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
  /// <summary>
  /// Handler for property spec events.
  /// </summary>
  public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);

  /// <summary>
  /// Function that validates a response and returns a message indicating the
  /// validity of the response or string.Empty if acceptable.
  /// </summary>
  public delegate string PromptValidator(string response);

}
