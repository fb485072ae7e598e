/*
 * Closes the generic PropertyViewBase over ServerRow as a plain, non-generic public class.
 */
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Server
{
    public class ServerConfigControlBase : PropertyViewBase<EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.ServerRow>
    {
        public ServerConfigControlBase() { }
    }
}
