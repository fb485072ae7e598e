using System;
using System.Drawing;
using System.Windows.Forms;
using EnterpriseDT.Util;
using EnterpriseDT.Util.License;
using LicenseService2;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Licensing
{
    /// <summary>
    /// Base of the activation and release dialogs. The caller sets the edition, purchase
    /// reference and machine ID before showing it and reads ActivationKey after OK. Abort means
    /// the licence service could not be used and the manual form should be offered.
    /// </summary>
    public class ActivateForm : Form
    {
        private TableLayoutPanel fieldsPanel;
        private Button okButton;
        private Button cancelButton;

        public ActivateForm()
        {
            fieldsPanel = new TableLayoutPanel();
            fieldsPanel.ColumnCount = 2;
            fieldsPanel.Dock = DockStyle.Fill;
            fieldsPanel.Padding = new Padding(8);
            fieldsPanel.AutoScroll = true;
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 36;
            cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            okButton = new Button();
            okButton.Text = "OK";
            okButton.Click += new EventHandler(okButton_Click);
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(okButton);
            Controls.Add(fieldsPanel);
            Controls.Add(buttonPanel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 220);
        }

        public Edition ActivationEdition { get; set; }

        public string PurchaseReference { get; set; }

        public string MachineID { get; set; }

        /// <summary>
        /// The activation (or release) key the dialog obtained.
        /// </summary>
        public string ActivationKey { get; set; }

        /// <summary>
        /// Adds a labelled text box to the form.
        /// </summary>
        protected TextBox AddField(string label, string text, bool readOnly)
        {
            Label l = new Label();
            l.Text = label;
            l.AutoSize = true;
            l.Anchor = AnchorStyles.Left;
            TextBox box = new TextBox();
            box.Text = text;
            box.ReadOnly = readOnly;
            box.Width = 280;
            fieldsPanel.Controls.Add(l);
            fieldsPanel.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Adds a line of explanation across both columns.
        /// </summary>
        protected void AddText(string text)
        {
            Label l = new Label();
            l.Text = text;
            l.AutoSize = true;
            l.MaximumSize = new Size(420, 0);
            fieldsPanel.Controls.Add(l);
            fieldsPanel.SetColumnSpan(l, 2);
        }

        internal LicenseServiceClient CreateClient()
        {
            return new LicenseServiceClient(Properties.Settings.Default.ActivationHost);
        }

        /// <summary>
        /// Does the dialog's work when OK is pressed; returns the result the dialog closes with.
        /// </summary>
        protected virtual DialogResult Submit()
        {
            return DialogResult.OK;
        }

        /// <summary>
        /// Runs a call to the licence service; a failure is shown and closes the dialog with
        /// Abort so the caller can fall back to the manual form.
        /// </summary>
        protected DialogResult CallService(Func<DialogResult> call)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                return call();
            }
            catch (Exception ex)
            {
                MsgBox.Show(this, "The license server could not be used: " + ex.Message, Text, MessageBoxIcon.Error);
                return DialogResult.Abort;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        void okButton_Click(object sender, EventArgs e)
        {
            DialogResult result = Submit();
            if (result != DialogResult.None)
                DialogResult = result;
        }
    }
}
