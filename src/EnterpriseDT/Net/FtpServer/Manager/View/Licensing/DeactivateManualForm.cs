using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Licensing
{
    /// <summary>
    /// Release without the licence service: shows the machine ID and purchase reference to quote
    /// to support and takes the release code they give.
    /// </summary>
    public class DeactivateManualForm : ActivateForm
    {
        private TextBox machine;
        private TextBox reference;
        private TextBox key;

        public DeactivateManualForm()
        {
            Text = "Release Server Activation Manually";
            AddText("Quote this machine ID and purchase reference to support to release the activation, then paste the release code below.");
            machine = AddField("Machine ID", "", true);
            reference = AddField("Purchase reference", "", true);
            key = AddField("Release code", "", false);
            Shown += delegate { machine.Text = MachineID; reference.Text = PurchaseReference; };
        }

        protected override DialogResult Submit()
        {
            if (key.Text.Trim().Length == 0)
            {
                EnterpriseDT.Util.MsgBox.Show(this, "Please paste the release code.", Text, MessageBoxIcon.Warning);
                return DialogResult.None;
            }
            ActivationKey = key.Text.Trim();
            return DialogResult.OK;
        }
    }
}
