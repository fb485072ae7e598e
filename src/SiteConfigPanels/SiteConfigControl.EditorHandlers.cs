/*
 * Event handlers for the site settings property grid: they compute display text for unbound and
 * formatted rows, convert values between stored and edited forms, and clear or reset nullable
 * settings. They also open the dialogs and tools that manage SSL certificates, HTTP headers, MIME
 * types and SSH host keys. Most handlers read or write SelectedRow, the site data row bound to the
 * grid, so edits go straight into the shared configuration dataset. The quota handlers work in
 * pairs: display and format handlers divide the stored value by 1000, and parse handlers multiply
 * the typed number by 1000. The host-key menu items depend on ShowHostKeyMenu having first stored
 * the key algorithm in gridContextMenu.Tag.
 */
#region

using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.Drawing;
using System.Reflection;
using EnterpriseDT.Util;
using EnterpriseDT.Net.Ssh;
using EnterpriseDT.Net.Ftp.Ssh;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.View.Site.HttpHeader;
using EnterpriseDT.Net.FtpServer.Manager.View.Site.MimeType;
using EnterpriseDT.Net.FtpServer.FileSystem;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.Ftp.Ssl;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;
using System.Diagnostics;
using ServerCertificateDialogs;
using Prompts;
using SessionState;

#endregion

namespace SiteConfigPanels {
    internal partial class SiteConfigControl :
        EnterpriseDT.Net.FtpServer.Manager.View.Site.SiteConfigControlBase,
        EnterpriseDT.Net.FtpServer.Manager.View.ICompactible {

        /// <summary>
        /// Supplies and accepts values for grid rows that have no bound column, choosing the branch
        /// by comparing e.Row to each known row field. The header and MIME rows show a count, e.g.
        /// 0 gives "None", 1 gives "1 field" and 3 gives "3 types".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleRowCustomData(object sender, CustomDataEventArgs e) {
            // The read-only checkbox is true only when Permissions is non-null and equals the
            // read-only permission code.
            if (e.Row == readOnlyPermissionRow)
            {
                // Builds the code from the ReadOnly bits on each call, so both the get and set
                // branches compare against the same string.
                string readOnlyCode = new UserPermissions(PermissionBits.ReadOnly).PermissionCode;
                if (e.IsGetData)
                    e.Value = !SelectedRow.IsPermissionsNull() && SelectedRow.Permissions == readOnlyCode;
                else if (e.IsSetData)
                {
                    // Checking the box writes the read-only code. Unchecking sets Permissions to
                    // null rather than to another code, so any other permission value is dropped
                    // as well.
                    if (e.Value is bool && (bool) e.Value)
                        SelectedRow.Permissions = readOnlyCode;
                    else
                        SelectedRow.SetPermissionsNull();
                }
            }
            else if (e.Row == httpHeadersRow) {
                // Counts the site's child header rows on each request, so the text follows edits
                // made in the header dialog.
                int c = SelectedRow.GetHttpHeaderRows().Length;
                if(c == 0)
                    e.Value = "None";
                else
                    e.Value = c + " field" + (c == 1 ? "" : "s");
            } else if (e.Row == rowCustomMimeTypes) {
                // Same counting rule as the header row, applied to the site's custom MIME type
                // rows.
                int c = SelectedRow.GetMimeTypeRows().Length;
                if(c == 0)
                    e.Value = "None";
                else
                    e.Value = c + " type" + (c == 1 ? "" : "s");
            }
            else if (e.Row == enabledServersRow)
                e.Value = SelectedRow.EnabledServersString;
            else if (e.Row == webAppsRow) {
                // Web Applications
                e.Value = CommaSeparatedList.ToString(SelectedRow.GetSiteWebAppRows(), DescribeWebApp);
            }
        }

        /// <summary>
        /// Warns when newPort matches any port field on any live site, the selected site included.
        /// The slot being edited is skipped so a port is not reported as clashing with itself. One
        /// message box appears per match, and the method returns true in every case, so the warning
        /// never blocks the new value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckPortInUse(DevExpress.XtraVerticalGrid.Rows.BaseRow row,
            int newPort) {
            foreach(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.SiteRow siteRow in AppState.ServerLink.GetConfig().Site) {
                // Values of deleted or detached DataRows cannot be read through the indexer, so
                // those sites are skipped.
                if(siteRow.RowState != DataRowState.Deleted && siteRow.RowState != DataRowState.Detached) {
                    // portRowLabels maps each port row to a label; its keys give the port columns
                    // to check and its values name them in the warning.
                    foreach(DevExpress.XtraVerticalGrid.Rows.BaseRow rowField in this.portRowLabels.Keys) {
                        // Skips only the exact pair of this site and this row. The same port in
                        // another field of the selected site still triggers a warning.
                        if(siteRow != this.SelectedRow || rowField != row) {
                            // Reads the port through the row's bound field name, so each port row
                            // must be bound to an int column.
                            int usedPort = (int) siteRow[rowField.Properties.FieldName];
                            if(newPort == usedPort) {
                                string portLabel = this.portRowLabels[rowField];
                                MsgBox.Show(this, "Warning: This port is already being used for " + portLabel + " on " + siteRow.Name + ".  Verify that separate interfaces are used.", "Port in Use", MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Switches the main window to the user management view and then opens its general
        /// settings. The cast works because ShowView is expected to make that view the selected
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenUserSettingsLink(object sender, OpenLinkEventArgs e) {
            MainForm.Instance.ShowView(typeof (EnterpriseDT.Net.FtpServer.Manager.View.User.UserManView));
            ((EnterpriseDT.Net.FtpServer.Manager.View.User.UserManView) MainForm.Instance.SelectedView).
                OpenGeneralUserSettings();
        }

        /// <summary>
        /// The editor can carry several buttons, so only the one tagged "clearAnonymous" clears the
        /// anonymous user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearAnonymousUser(object sender, ButtonPressedEventArgs e) {
            if(e.Button.Tag != null && e.Button.Tag.ToString() == "clearAnonymous") {
                // Brackets the change with BeginUpdate and EndUpdate on the editor, so it
                // refreshes once after the ID has been set to null.
                anonymousUserEditor.BeginUpdate();
                SelectedRow.SetAnonymousUserIDNull();
                anonymousUserEditor.EndUpdate();
            }
        }

        /// <summary>
        /// The order matters: CloseEditor first pushes the value still held in the active grid
        /// editor into the binding, and then EndEdit commits the pending edit to the site row.
        /// Reversing the order would leave the last typed value uncommitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommitEdits(object sender, System.EventArgs e) {
            GridControl.CloseEditor();
            this.siteBindingSource.EndEdit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSslCertificateButton(object sender, ButtonPressedEventArgs e) {
            // The ellipsis button opens the modal certificate dialog for the selected site, and
            // the delete button removes the stored certificate.
            if(e.Button.Kind == ButtonPredefines.Ellipsis) {
                ServerCertificateForm certForm = new ServerCertificateForm();
                certForm.SetSite(SelectedRow);
                certForm.ShowDialog(this);
            } else if (e.Button.Kind == ButtonPredefines.Delete)  {
                // Display a confirm message box to delete the certificate.
                using(MsgBox msgbox = new MsgBox()) {
                    msgbox.Title = "Deleting Certificate";
                    msgbox.Text = "Are you sure you want to delete this certificate?";
                    msgbox.Icon = MessageBoxIcon.Question;
                    msgbox.Buttons = MessageBoxButtons.YesNo;
                    if(msgbox.ShowDialog(this) == DialogResult.Yes)
                        SelectedRow.SetSSLCertificateNull();
                }
                // Closes the editor whether or not deletion was confirmed, so the cell shows the
                // row's current value.
                GridControl.CloseEditor();
            }
        }

        /// <summary>
        /// Shows the certificate subject instead of the raw bytes. A byte array means a certificate
        /// is stored, and any other value, such as DBNull, shows "[Not set]".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplaySslCertificateSubject(object sender, CustomDisplayTextEventArgs e) {
            Color color;
            if (e.Value is byte[]) {
                try {
                    // Reloads the certificate from SelectedRow rather than from e.Value. A load or
                    // parse failure shows "(Error)" in red instead of throwing out of the paint
                    // path.
                    X509Certificate2Collection coll = KeyCertUtilities.LoadSslCertificateCollection(SelectedRow);
                    X509Certificate2 cert = KeyCertUtilities.GetX509Certificate2(coll);
                    e.DisplayText = cert.Subject;
                    color = Color.Black;
                }
                catch (Exception) {
                    e.DisplayText = "(Error)";
                    color = Color.Red;
                }
            }
            else {
                e.DisplayText = "[Not set]";
                color = Color.Black;
            }
            // The colour is set on the whole certificate row's appearance, not just this cell.
            sslCertificateRow.Appearance.ForeColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenCertificateManager(object sender, ButtonPressedEventArgs e) {
            // Shows the informational box first, then prefers the keycert.exe that sits beside the
            // running assembly. If that file is absent, it falls back to the built-in certificate
            // manager window.
            if(e.Button.Kind == ButtonPredefines.Ellipsis)
            {
                MsgBox.Show(this, "A client certificate will be verified if its issuer's certificate is in the\nTrusted root certification authorities list.  To install a certificate, press 'Import' in the certificate manager.", "Opening SSL Certificate Manager", MessageBoxIcon.Information, "verifyClientCerts");
                
                string keycertPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"keycert.exe");
                if (File.Exists(keycertPath)) {
                    Process.Start(keycertPath);
                } else {
                    // Display the certificate manager
                    SSLFTPCertificate.ShowCertificateManager("Manage SSL Certificates", this);
                }
            }
        }

        /// <summary>
        /// Swaps true or false for the label of the combo item whose Tag holds the same bool. Each
        /// item's Tag must be a bool, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayBoolChoice(object sender, CustomDisplayTextEventArgs e) {
            // Replace true or false with DisplayText equivalents
            if (e.Value is bool) {
                foreach (ListBoxItem item in boolChoiceComboBox.Items) {
                    if ((bool) e.Value == (bool) item.Tag)
                        e.DisplayText = item.Label;
                }
            }
        }

        /// <summary>
        /// Sets PASVIP to null through the generated setter, wrapped in the editor's update bracket
        /// like the other clear buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearPasvIp(object sender, ButtonPressedEventArgs e) {
            pasvIpEditor.BeginUpdate();
            SelectedRow.SetPASVIPNull();
            pasvIpEditor.EndUpdate();
        }

        /// <summary>
        /// Clears the passive-mode minimum port to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearPasvPortMin(object sender, ButtonPressedEventArgs e) {
            pasvPortMinEditor.BeginUpdate();
            SelectedRow.SetPASVPortMinNull();
            pasvPortMinEditor.EndUpdate();
        }

        /// <summary>
        /// Clears the passive-mode maximum port to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearPasvPortMax(object sender, ButtonPressedEventArgs e) {
            pasvPortMaxEditor.BeginUpdate();
            SelectedRow.SetPASVPortMaxNull();
            pasvPortMaxEditor.EndUpdate();
        }

        /// <summary>
        /// Passes only the site ID; the header form edits the rows for that site itself, and the
        /// count row shows the result afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenHttpHeaderForm(object sender, ButtonPressedEventArgs e) {
            var frm = new HttpHeaderForm();
            frm.SetSiteID(SelectedRow.SiteID);
            frm.ShowDialog();
        }

        /// <summary>
        /// Same pattern as the header form, for the site's custom MIME types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenMimeTypeForm(object sender, ButtonPressedEventArgs e) {
            var frm = new MimeTypeForm();
            frm.SetSiteID(SelectedRow.SiteID);
            frm.ShowDialog();
        }

        /// <summary>
        /// Uses the focused grid row's Name as the help topic key under "Site".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            SetHelpTopic("Site", e.Row.Name);
        }

        /// <summary>
        /// Same topic update when focus moves into the grid, guarded because no row may be focused
        /// yet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateHelpTopicFromFocus(object sender, EventArgs e) {
            if(settingsGrid.FocusedRow != null) {
                SetHelpTopic("Site", settingsGrid.FocusedRow.Name);
            }
        }

        /// <summary>
        /// A null or zero stored value shows NoTimeoutLabel. Otherwise the value is divided by 1000
        /// with integer division, e.g. 30000 shows "30", 1500 shows "1" and 1234567 shows "1,234"
        /// with a comma as group separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayQuotaText(object sender, CustomDisplayTextEventArgs e) {
            if(e.Value == null || e.Value.ToString() == "0")
                e.DisplayText = NoTimeoutLabel;
            else if(e.Value is int)
                e.DisplayText = String.Format("{0:###,###,##0}", ((int) e.Value) / 1000);
            else if(e.Value is long)
                e.DisplayText = String.Format("{0:###,###,##0}", ((long) e.Value) / 1000);
        }

        /// <summary>
        /// Converts the stored int or long into the edit text, using the same divide-by-1000 rule
        /// as the display handler. Other types are left for the editor's default conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormatQuotaValue(object sender, ConvertEditValueEventArgs e) {
            if(e.Value is int) {
                e.Value = String.Format("{0:###,###,##0}", ((int) e.Value) / 1000);
                e.Handled = true;
            } else if(e.Value is long) {
                e.Value = String.Format("{0:###,###,##0}", ((long) e.Value) / 1000);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Inverse of the format handler. Typed text is parsed with thousands separators allowed
        /// and multiplied by 1000, e.g. "1,500" becomes 1500000. An empty string, or text whose
        /// lowercase form equals NoTimeoutLabel, becomes 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParseQuotaValueWithZeroCheck(object sender, ConvertEditValueEventArgs e) {
            if(e.Value is string) {
                // If the property is type int or type long, check to see whether the user entered the unlimited label
                Type propertyType = SelectedRow.Table.Columns[settingsGrid.FocusedRow.Properties.FieldName].DataType;
                bool isUnlimited = (e.Value == null || e.Value.ToString() == "" ||
                                    ((string) e.Value).ToLower() == NoTimeoutLabel);
                if(propertyType == typeof (int))
                    e.Value = (isUnlimited ? 0 : int.Parse((string) e.Value, NumberStyles.Integer | NumberStyles.AllowThousands)*1000);
                else if(propertyType == typeof (long))
                    e.Value = (isUnlimited ? 0 : long.Parse((string) e.Value, NumberStyles.Integer | NumberStyles.AllowThousands)*1000);
                // Marked handled even when the column is neither int nor long; in that case the
                // string value passes through unchanged.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Like DisplayQuotaText, but a null or zero value shows the text "20000" instead of a
        /// label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayDefaultQuotaText(object sender, CustomDisplayTextEventArgs e) {
            if(e.Value == null || e.Value.ToString() == "0")
                e.DisplayText = 20000.ToString();
            else if(e.Value is int)
                e.DisplayText = String.Format("{0:###,###,##0}", ((int) e.Value) / 1000);
            else if(e.Value is long)
                e.DisplayText = String.Format("{0:###,###,##0}", ((long) e.Value) / 1000);
        }

        /// <summary>
        /// Same divide-by-1000 edit conversion as FormatQuotaValue, used by the default-quota
        /// editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormatQuotaEditValue(object sender, ConvertEditValueEventArgs e) {
            if(e.Value is int) {
                e.Value = String.Format("{0:###,###,##0}", ((int) e.Value) / 1000);
                e.Handled = true;
            } else if(e.Value is long) {
                e.Value = String.Format("{0:###,###,##0}", ((long) e.Value) / 1000);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Like ParseQuotaValueWithZeroCheck, but only an empty string maps to 0. Any other text,
        /// including a label, goes to int.Parse or long.Parse and throws if it is not a number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParseQuotaValue(object sender, ConvertEditValueEventArgs e) {
            if(e.Value is string) {
                Type propertyType = SelectedRow.Table.Columns[settingsGrid.FocusedRow.Properties.FieldName].DataType;
                bool isNonzero = (e.Value != null && e.Value.ToString() != "");
                if(propertyType == typeof (int))
                    e.Value = (isNonzero ? int.Parse((string) e.Value, NumberStyles.Integer | NumberStyles.AllowThousands)*1000 : 0);
                else if(propertyType == typeof (long))
                    e.Value = (isNonzero ? long.Parse((string) e.Value, NumberStyles.Integer | NumberStyles.AllowThousands)*1000 : 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A null, DBNull, int 0 or decimal 0 shows "Unlimited". Any other value keeps the editor's
        /// own display text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayUnlimited(object sender, CustomDisplayTextEventArgs e) {
            // Display Unlimited if the value is 0
            if(e.Value == null || e.Value is DBNull || (e.Value is int && (int) e.Value == 0) ||
               (e.Value is decimal && (decimal) e.Value == (decimal) 0))
                e.DisplayText = "Unlimited";
        }

        /// <summary>
        /// Writes 0 into whichever field is focused, which DisplayUnlimited then shows as
        /// "Unlimited".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetLimitToUnlimited(object sender, ButtonPressedEventArgs e) {
            connectionLimitEditor.BeginUpdate();
            SelectedRow[settingsGrid.FocusedRow.Properties.FieldName] = 0;
            connectionLimitEditor.EndUpdate();
        }

        /// <summary>
        /// Shows the stored RSA host key as a short description instead of raw bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayRsaKeyDescription(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = GetKeyDescription(e.Value, SSHPublicKeyAlgorithm.RSA);
        }

        /// <summary>
        /// Shows the stored DSA host key as a short description instead of raw bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayDsaKeyDescription(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = GetKeyDescription(e.Value, SSHPublicKeyAlgorithm.DSA);

        }

        /// <summary>
        /// A byte array means a key is stored. The pair is then reloaded from SelectedRow for the
        /// given algorithm rather than parsed from the value. RSA size is the modulus byte length
        /// times 8, e.g. 256 bytes gives 2048 bits, while a DSA key always reports 1024 bits. Any
        /// failure returns "(error)", and a non-byte value returns "(none)".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetKeyDescription(object value, SSHPublicKeyAlgorithm keyType)
        {
            if (value is byte[]) {
                // Show the algorithm and the key size
                try {
                    KeyPair keyPair = KeyCertUtilities.GetServerKeyPair(SelectedRow, keyType);
                    StringBuilder sb = new StringBuilder();
                    sb.Append(keyPair.PublicKey.Algorithm + " key");
                    if (keyPair.PublicKey is RsaPublicKey)
                        sb.Append(": " +
                            ((RsaPublicKey) keyPair.PublicKey).GetModulus().Length*8 + " bits");
                    else if (keyPair.PublicKey is DsaPublicKey)
                        sb.Append(": " + 1024 + " bits");
                    return sb.ToString();
                } catch (Exception) {
                    return "(error)";
                }
            }
            return "(none)";
        }

        /// <summary>
        /// Opens the host-key context menu for the RSA key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowRsaHostKeyMenu(object sender, ButtonPressedEventArgs e)
        {
            ShowHostKeyMenu(e.Button.Kind, SSHPublicKeyAlgorithm.RSA);
        }

        /// <summary>
        /// Opens the host-key context menu for the DSA key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDsaHostKeyMenu(object sender, ButtonPressedEventArgs e)
        {
            ShowHostKeyMenu(e.Button.Kind, SSHPublicKeyAlgorithm.DSA);
        }

        /// <summary>
        /// Stores the algorithm in the menu's Tag before showing it at the cursor. GenerateHostKey,
        /// ImportServerPrivateKey and GetHostKeyFingerprint cast that Tag back, so they must only
        /// run from a menu opened here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowHostKeyMenu(ButtonPredefines kind, SSHPublicKeyAlgorithm keyType){
            try {
                gridContextMenu.Tag = keyType;
                this.gridContextMenu.Show(System.Windows.Forms.Cursor.Position);
            }
            catch(Exception e) {
                MsgBox.ShowAndLog(this, e, logger);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GenerateHostKey(object sender, System.EventArgs e)
        {
            // The algorithm comes from the Tag that ShowHostKeyMenu set when the menu opened.
            SSHPublicKeyAlgorithm keyType = (SSHPublicKeyAlgorithm)gridContextMenu.Tag;
            string question = "Are you sure you want to generate a new " + keyType + " host key?";
            // Confirm overwriting
            if (MsgBox.Ask(this, question, "Generating " + keyType + " Host Key", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                // The event is signalled by the progress window's cancel delegate and polled by
                // the generator and the runner.
                var canceller = new AutoResetEvent(false);
                var progressDlg = new ProgressWindow
                {
                    Text = "Generating " + keyType + " Key",
                    Description = "Please wait while the " + keyType + " key is being generated.",
                    Style = ProgressBarStyle.Marquee,
                    Task = CreateKeyGenerationRunner(keyType, canceller),
                    CancelDelegate = delegate {
                                         canceller.Set();
                                     }
                };

                // The modal progress window drives the runner's steps and shows a marquee bar
                // until they finish.
                progressDlg.ShowDialog(this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<RunInfo> CreateKeyGenerationRunner(SSHPublicKeyAlgorithm keyType, WaitHandle canceller)
        {
            // Note: KeyPair may be null if a KeyPairGenerator was not found
            KeyPair keyPair = null;
            // The slow generation runs on a worker while the progress window shows; the row and
            // the messages are handled back on the GUI thread.
            yield return RunInfo.OnWorker();
            // Passes the cancel handle so generation can stop early, and may return null.
            keyPair = KeyCertUtilities.CreateNextHostKeyPair(keyType, canceller);
            yield return RunInfo.OnGui();
            // A generated pair is stored on the site even if cancel was pressed after generation;
            // cancelling only suppresses the message.
            if(keyPair != null) {
                // Copy it back to the server
                KeyCertUtilities.SetHostKeyPair(SelectedRow, keyType, keyPair);
                // Display a message to the user
                if (!canceller.WaitOne(0, false))
                    MsgBox.Show(this, keyType + " key generated successfully.", "Generated " + keyType + " Key");
            }
            else {
                // No backup key generator was found
                if (!canceller.WaitOne(0, false)) {
                    // Shown only when no cancel was signalled, so a cancelled run ends silently.
                    string msg = "Could not generate " + keyType + " key on this machine.";
                    MsgBox.Show(this, msg, "Generation error", MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Imports a private key file for the algorithm in the menu Tag. Files over 10000 bytes are
        /// rejected before reading, and the contents are read in 1024-byte chunks into memory.
        /// Cancelling the masked password prompt, which returns null, imports nothing. Any read,
        /// decrypt or store failure is logged and reported instead of propagating.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportServerPrivateKey(object sender, System.EventArgs e)
        {
            SSHPublicKeyAlgorithm keyType = (SSHPublicKeyAlgorithm)gridContextMenu.Tag;
            // Open the file dialog
            if (keyFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Need to import the file
                if (new FileInfo(keyFileDialog.FileName).Length > 10000)
                {
                    MsgBox.Show(this, "This file is not a key-file.", "File Error",
                        MessageBoxIcon.Error);
                    return;
                }

                using (FileStream fs = System.IO.File.OpenRead(keyFileDialog.FileName))
                {
                    try
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Load the bytes
                            byte[] b = new byte[1024];
                            int read;
                            while ((read = fs.Read(b, 0, 1024)) > 0)
                                ms.Write(b, 0, read);

                            // Ask for the password
                            string keyPassword = InputPrompt.PromptMasked(this,
                                "Password for key-file", "Enter Password", '#', "");
                            if (keyPassword != null)
                            {
                                // Try to decrypt
                                KeyCertUtilities.ImportKeyPair(SelectedRow, keyType, ms.GetBuffer(), keyPassword);
                                MsgBox.Show(this, "Server private key imported successfully.",
                                    "Imported Server Private Key");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex);
                        MsgBox.Show(this, "Could not import key.\n" + ex.Message, "Importing server private key",
                            MessageBoxIcon.Error);
                    }
                }
            }

        }

        /// <summary>
        /// Exports the public key in the format named "OpenSSH".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveOpenSshKey(object sender, System.EventArgs e) {
            ExportPublicKey("OpenSSH");
        }

        /// <summary>
        /// Exports the public key in the format named "SECSH".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSecshKey(object sender, System.EventArgs e) {
            ExportPublicKey("SECSH");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowPublicKeyFingerprint(object sender, System.EventArgs e) {
            MsgBox.Show(this, GetHostKeyFingerprint(), "Public Key Fingerprint", MessageBoxIcon.Information);
        }

        /// <summary>
        /// Exports the private key in the format named "SECSH".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSecshPrivateKey(object sender, System.EventArgs e) {
            ExportPrivateKey("SECSH");
        }

        /// <summary>
        /// Reads the algorithm from the menu Tag and reloads that key pair from the site to compute
        /// the public-key fingerprint string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetHostKeyFingerprint()
        {
            SSHPublicKeyAlgorithm keyType = (SSHPublicKeyAlgorithm)gridContextMenu.Tag;
            KeyPair keyPair = KeyCertUtilities.GetServerKeyPair(SelectedRow, keyType);
            return
                keyPair.PublicKey.GetFingerprint();
        }
    }
}
