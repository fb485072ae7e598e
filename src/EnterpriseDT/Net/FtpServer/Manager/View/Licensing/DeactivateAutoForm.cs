/*
 * Releases this machine's activation through the licence service, using the PurchaseReference and
 * MachineID set by the caller. After login, it finds the licence, generates a deactivation key and
 * then releases it. The key is left in ActivationKey for the caller. A missing licence or any
 * thrown error closes the dialog with Abort.
 */
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Licensing
{
    /// <summary>
    /// Releases this machine's activation through the licence service.
    /// </summary>
    public class DeactivateAutoForm : ActivateForm
    {
        private TextBox user;
        private TextBox password;

        public DeactivateAutoForm()
        {
            Text = "Release Server Activation";
            AddText("Enter your account details to release the activation of this server.");
            user = AddField("Account (email)", "", false);
            password = AddField("Password", "", false);
            password.UseSystemPasswordChar = true;
        }

        protected override DialogResult Submit()
        {
            return CallService(delegate
            {
                var client = CreateClient();
                client.Login(user.Text.Trim(), password.Text);
                string licenseID = client.GetLicenseByPurchaseRef(PurchaseReference);
                if (licenseID == null)
                {
                    EnterpriseDT.Util.MsgBox.Show(this, "No license was found for this purchase reference.", Text, MessageBoxIcon.Error);
                    // Abort is used because this dialog has no reference field, so trying again
                    // here cannot help.
                    return DialogResult.Abort;
                }
                ActivationKey = client.GenerateDeactivationKey(licenseID, MachineID);
                // The release needs the key generated just above, so these two calls must run in
                // this order.
                client.ReleaseActivationKey(licenseID, ActivationKey);
                return DialogResult.OK;
            });
        }
    }
}
