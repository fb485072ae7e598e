using DevExpress.XtraEditors;

namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
    /// <summary>
    /// A text editor that masks what is typed.
    /// </summary>
    public class PasswordTextEdit : TextEdit
    {
        public PasswordTextEdit()
        {
            Properties.PasswordChar = '*';
        }
    }
}
