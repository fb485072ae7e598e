using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
    /// <summary>
    /// Base class for modification of a single user.
    /// </summary>
    public class SingleUserPropViewBase : PropertyViewBase<ConfigDataSet.UserRow>
    {
        /// <summary>
        /// Adds nothing to the base constructor; subclasses inherit the generic property view fixed
        /// to a single ConfigDataSet user row.
        /// </summary>
        public SingleUserPropViewBase()
            : base()
        {
        }
    }
}
