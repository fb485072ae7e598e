/*
 * Adds to the side menu item a designer-visible reference to a DevExpress tab page, so code
 * handling the item can reach the page it belongs to.
 */
using System.ComponentModel;
using DevExpress.XtraTab;

namespace EnterpriseDT.Net.FtpServer.Manager
{
    public class TabSideMenuItem : Utility.SideMenuItem
    {
        /// <summary>
        /// Holds whatever page was assigned; null until set.
        /// </summary>
        private XtraTabPage view;

        [Bindable(true), Browsable(true), Category("Behaviour"), DefaultValue(null), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public XtraTabPage View { get { return view; } set { view = value; } }

        public TabSideMenuItem()
        {
        }
    }
}
