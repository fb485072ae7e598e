/*
 * Fixes PropertyViewBase's row type to ConfigDataSet.UserRow and adds no members of its own.
 */
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User 
{
	public class UserPropViewBase : PropertyViewBase<ConfigDataSet.UserRow>
    {
        public UserPropViewBase()
        {
        }
	}
}
