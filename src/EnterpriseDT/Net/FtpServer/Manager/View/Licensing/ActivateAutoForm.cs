/*
 * Gets an activation key for this machine from the licence service, given a purchase reference and
 * an account login. Submit checks the two required fields, then makes one service call: it logs
 * in, finds the licence of the reference and generates the key for MachineID. The base form closes
 * with the result, and any thrown error becomes Abort.
 */
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Licensing
{
    /// <summary>
    /// Activates through the licence service: logs in to the account, finds the licence of the
    /// purchase reference and asks for an activation key for this machine.
    /// </summary>
    public class ActivateAutoForm : ActivateForm
    {
        private TextBox reference;
        private TextBox user;
        private TextBox password;

        public ActivateAutoForm()
        {
            Text = "Activate Server";
            AddText("Enter the purchase reference and your account details.");
            reference = AddField("Purchase reference", "", false);
            user = AddField("Account (email)", "", false);
            password = AddField("Password", "", false);
            password.UseSystemPasswordChar = true;
            // The field is filled when the form is shown because the caller sets PurchaseReference
            // after construction.
            Shown += delegate { reference.Text = PurchaseReference; };
        }

        protected override DialogResult Submit()
        {
            if (reference.Text.Trim().Length == 0 || user.Text.Trim().Length == 0)
            {
                EnterpriseDT.Util.MsgBox.Show(this, "Please enter the purchase reference and the account.", Text, MessageBoxIcon.Warning);
                return DialogResult.None;
            }
            return CallService(delegate
            {
                var client = CreateClient();
                client.Login(user.Text.Trim(), password.Text);
                string licenseID = client.GetLicenseByPurchaseRef(reference.Text.Trim());
                if (licenseID == null)
                {
                    EnterpriseDT.Util.MsgBox.Show(this, "No license was found for this purchase reference.", Text, MessageBoxIcon.Error);
                    // The result is None rather than Abort: the service answered, so the dialog
                    // stays open to try another reference.
                    return DialogResult.None;
                }
                // The reference is stored only once a licence has been found for it.
                PurchaseReference = reference.Text.Trim();
                ActivationKey = client.GenerateActivationKey(licenseID, MachineID);
                return DialogResult.OK;
            });
        }
    }
}
