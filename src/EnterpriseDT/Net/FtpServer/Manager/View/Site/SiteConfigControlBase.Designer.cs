#region Using directives

using DevExpress.XtraEditors;
using EnterpriseDT.Net.FtpServer.Config;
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
