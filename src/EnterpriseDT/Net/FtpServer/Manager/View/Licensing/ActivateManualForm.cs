using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Licensing
{
    /// <summary>
    /// Activation without the licence service: shows the machine ID to quote and takes the
    /// activation key pasted by the user. The caller verifies the key.
    /// </summary>
    public class ActivateManualForm : ActivateForm
    {
        private TextBox machine;
        private TextBox key;

        public ActivateManualForm()
        {
            Text = "Activate Server Manually";
            AddText("Quote this machine ID with your purchase reference to obtain an activation key, then paste the key below.");
            machine = AddField("Machine ID", "", true);
            key = AddField("Activation key", "", false);
            key.Multiline = true;
            key.Height = 60;
            Shown += delegate { machine.Text = MachineID; };
        }

        protected override DialogResult Submit()
        {
            if (key.Text.Trim().Length == 0)
            {
                EnterpriseDT.Util.MsgBox.Show(this, "Please paste the activation key.", Text, MessageBoxIcon.Warning);
                return DialogResult.None;
            }
            ActivationKey = key.Text.Trim();
            return DialogResult.OK;
        }
    }
}
