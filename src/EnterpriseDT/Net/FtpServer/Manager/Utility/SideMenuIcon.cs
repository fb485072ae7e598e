namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
    /// <summary>
    /// A side menu item that shows its icon only; its text appears as the icon's tooltip.
    /// </summary>
    public class SideMenuIcon : SideMenuItem
    {
        public SideMenuIcon()
        {
            CaptionVisible = false;
        }
    }
}
