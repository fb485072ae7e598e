/*
 * Registers an account with the licence service and activates the free licence over two presses of
 * OK. The enabled state of the verification code box marks the step. While it is disabled, OK
 * requests the account, enables the box and keeps the dialog open. Once it is enabled, OK verifies
 * the code, orders the free product and generates an activation key for MachineID. Service errors
 * close the dialog with Abort.
 */
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Licensing
{
    /// <summary>
    /// Registers a new account with the licence service for the free licence: the account is
    /// requested, verified with the code sent by email, the free licence ordered and activated
    /// for this machine.
    /// </summary>
    public class RegistrationForm : ActivateForm
    {
        private TextBox email;
        private TextBox firstName;
        private TextBox lastName;
        private TextBox company;
        private TextBox code;

        public RegistrationForm()
        {
            Text = "Register";
            AddText("Enter your details; a verification code is sent by email. Enter it and press OK again.");
            email = AddField("Email", "", false);
            firstName = AddField("First name", "", false);
            lastName = AddField("Last name", "", false);
            company = AddField("Company", "", false);
            code = AddField("Verification code", "", false);
            code.Enabled = false;
        }

        protected override DialogResult Submit()
        {
            if (email.Text.Trim().Length == 0)
            {
                EnterpriseDT.Util.MsgBox.Show(this, "Please enter your email address.", Text, MessageBoxIcon.Warning);
                return DialogResult.None;
            }
            return CallService(delegate
            {
                var client = CreateClient();
                // If RequestAccount throws, the box stays disabled, so the next OK repeats the
                // request.
                if (!code.Enabled)
                {
                    client.RequestAccount(email.Text.Trim(), firstName.Text.Trim(), lastName.Text.Trim(), company.Text.Trim());
                    code.Enabled = true;
                    // None keeps the dialog open so the emailed code can be entered.
                    return DialogResult.None;
                }
                client.VerifyAccountRequest(code.Text.Trim());
                string licenseID = client.OrderFreeProduct(false);
                ActivationKey = client.GenerateActivationKey(licenseID, MachineID);
                return DialogResult.OK;
            });
        }
    }
}
