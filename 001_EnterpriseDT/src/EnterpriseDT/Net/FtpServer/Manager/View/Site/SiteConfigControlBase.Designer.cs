#region Using directives

using DevExpress.XtraEditors;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.Model.Property;
using EnterpriseDT.Net.FtpServer.Manager.Model.Site;
using EnterpriseDT.Net.FtpServer.Manager.Util;
using EnterpriseDT.Net.FtpServer.Manager.View.Util;
using EnterpriseDT.Net.FtpServer.Session;
using System.Drawing.Design;

#endregion

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site
{
    public class SiteConfigControlBase : PropertyViewBase<EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.SiteRow>
    {
        public SiteConfigControlBase()
        {
        }
    }
}
