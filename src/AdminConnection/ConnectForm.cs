/*
 * Shows a borderless login dialog that collects a server address, admin port, user name and
 * password, connects the shared SecureFTPConnection asynchronously, and closes with OK once the
 * server's version, configuration and licence have been checked. The constructor fills the fields
 * from the shared connection and the saved settings, collapses the form to its input area, and may
 * start a one-second countdown. That countdown, the Connect button, Return in a field,
 * quick-connect in the Shown handler and a host given on the command line all go through
 * connect_Click, which copies the fields into the connection and calls BeginConnect. OnConnected
 * then runs on the GUI thread and either downloads the configuration through
 * LoadServerConfiguration or offers to start the local service or retry, each retry re-entering
 * OnConnected. Any close without an OK result closes the shared connection in the FormClosed
 * handler.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Ssh;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Utility;
using System.Net;
using System.Diagnostics;
using System.Drawing;

namespace AdminConnection
{
    /// <summary>
    /// Dragging is done by caption_MouseDown and caption_MouseMove, which the designer attaches to
    /// the caption panel, the caption label and the main panel, and closeButton closes the dialog.
    /// </summary>
    internal class ConnectForm : CaptionlessForm
    {
        /// <summary>
        /// Appended to the save-password question in connect_Click. It is public and static, so it
        /// can be read without an instance of this form.
        /// </summary>
        public static string SaveWarningText = "An encoded copy will be saved on your computer.\nAlthough it is difficult to decode the password,\nit is not impossible, so this does represent a\nsecurity risk.";

        /// <summary>
        /// Named logger for this form. OnConnected and LoadServerConfiguration also pass it to
        /// MsgBox.ShowAndLog so shown errors are logged too.
        /// </summary>
        Logger log;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        /// <summary>
        /// labelControl1 to labelControl4 caption the address, port, user and password fields.
        /// connect_Click lower-cases their text to name the first missing field in its message.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit adminUsernameEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton connectButton;
        /// <summary>
        /// The control button currently highlighted. controlButton_MouseEnter sets it and
        /// hoverTimer_Tick sets it back to null once the pointer has left.
        /// </summary>
        private EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton hoveredButton;
        private EnterpriseDT.Net.Ftp.Forms.FTPStatusBar ftpStatusBar1;
        /// <summary>
        /// The connection held by SessionState, not a private copy. The views, connect_Click,
        /// otherSettings_Click and the FormClosed handler all act on this one object, so closing it
        /// here closes the one SessionState holds.
        /// </summary>
        private EnterpriseDT.Net.Ftp.SecureFTPConnection connection;
        /// <summary>
        /// Form height with the message panel shown. connect_Click restores this value when the
        /// connection log is switched on.
        /// </summary>
        private int fullHeight;
        private EnterpriseDT.Net.Ftp.Forms.FTPCommandView ftpCommandView1;
        private DevExpress.XtraEditors.PanelControl messagePanel;
        private EnterpriseDT.Net.Ftp.Forms.FTPLogView ftpLogView1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage commandTab;
        private System.Windows.Forms.TabPage logTab;
        private DevExpress.XtraEditors.CheckEdit showMessagesCheckBox;
        private DevExpress.XtraEditors.CheckEdit savePasswordCheckBox;
        /// <summary>
        /// True once the save-password warning no longer needs to be asked. ConnectForm_Shown sets
        /// it from the check box, and connect_Click sets it again after each attempt.
        /// </summary>
        private bool passwordSaveConfirmed;
        /// <summary>
        /// Seconds left before auto-connect. timer_Tick decrements it and connects at 0, and
        /// EnableAutoConnect resets it to 4.
        /// </summary>
        private int countdown;
        /// <summary>
        /// Pointer position when a drag began, in the client coordinates of the control that was
        /// pressed. caption_MouseMove moves the form by the offset from this point.
        /// </summary>
        private Point mouseDownPoint;

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SpinEdit serverPortEdit;
        /// <summary>
        /// Holds the designer text of autoConnectLink, "Auto-connecting in {0}s".
        /// UpdateAutoConnectText formats it with the countdown, so it must be captured before that
        /// method first overwrites the link text.
        /// </summary>
        private string autoConnectFormat;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel autoConnectLink;
        /// <summary>
        /// Auto-connect timer. The designer sets its interval to 1000 ms. It is separate from
        /// hoverTimer, which only clears the close button highlight.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// When true, ConnectForm_Shown clicks Connect at once if every field has a value. It only
        /// takes effect if SetQuickConnect is called before the form is shown.
        /// </summary>
        private bool quickConnect;
        private DevExpress.XtraEditors.ComboBoxEdit serverAddressEdit;
        private EnterpriseDT.Net.FtpServer.Manager.Utility.PasswordTextEdit adminPasswordEdit;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel captionPanel;
        private System.Windows.Forms.Label captionLabel;
        private EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton closeButton;
        private System.Windows.Forms.Timer hoverTimer;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        /// <summary>
        /// The steps run in this order: InitializeComponent creates the controls, the views are
        /// bound to the shared connection, fullHeight is read before the form collapses, and
        /// autoConnectFormat is captured before UpdateAutoConnectText replaces the link text.
        /// </summary>
        public ConnectForm()
        {
            //
            // Required for Windows Form Designer support
            //
            log = Logger.GetLogger("ConnectForm");
            // The timer ticks once per second, so a starting value of 4 displays 3, 2, 1 and then
            // connects about four seconds after the dialog opens.
            countdown = 4;
            InitializeComponent();

            // The command view, log view and status bar are bound to the same connection that
            // connect_Click later opens.
            connection = SessionState.AppState.ServerLink.Connection;
            ftpCommandView1.Connection = connection;
            ftpLogView1.Connection = connection;
            ftpStatusBar1.Connection = connection;

            // This form is handed to AsyncRunner before any BeginConnect is issued. OnConnected
            // depends on AsyncRunner.RunGUI to reach the GUI thread.
            AsyncRunner.GuiControl = this;

            // Captures the designer height, which includes the message panel, before the form is
            // collapsed, so that connect_Click can later restore the log area.
            fullHeight = this.Height;

            // Layout is suspended so that the height change and the hiding of the message panel
            // are applied in one pass.
            SuspendLayout();
            // The dialog starts showing only the caption and the input fields. MinimumSize then
            // locks in this collapsed size as the smallest the user can drag it to.
            this.Height = captionPanel.Height + mainPanel.Height;
            this.MinimumSize = Size;
            messagePanel.Visible = false;
            ResumeLayout();

            // The fields start from whatever values the shared connection already holds.
            serverAddressEdit.EditValue = connection.ServerAddress;
            // When no history is stored, this setting is null. An empty collection is created so
            // that the loop below and SavePastServerAddresses can use it.
            if (EnterpriseDT.Net.FtpServer.Properties.Settings.Default.PastServerAddresses == null)
            {
                EnterpriseDT.Net.FtpServer.Properties.Settings.Default.PastServerAddresses = new System.Collections.Specialized.StringCollection();
            }

            // The history is listed in stored order, which SavePastServerAddresses keeps as most
            // recent first.
            foreach (string address in EnterpriseDT.Net.FtpServer.Properties.Settings.Default.PastServerAddresses)
            {
                serverAddressEdit.Properties.Items.Add(address);
            }

            // Both a saved location and a saved size are required. Without a size there is nothing
            // to centre against, so the designer's CenterScreen placement is kept.
            if (EnterpriseDT.Net.FtpServer.Properties.Settings.Default.WindowLocation != Point.Empty &&
                EnterpriseDT.Net.FtpServer.Properties.Settings.Default.WindowSize != Size.Empty)
            {
                // The assigned Location only takes effect with Manual. Under the designer's
                // CenterScreen it would be ignored.
                StartPosition = FormStartPosition.Manual;
                // Get the middle of the window position
                Point loc = EnterpriseDT.Net.FtpServer.Properties.Settings.Default.WindowLocation;
                // The dialog is centred horizontally on the saved main window and aligned with its
                // top edge. For example, X=100 and width 800 give a middle of 500, and a 524-wide
                // dialog is placed at X=238.
                var middle = loc.X + EnterpriseDT.Net.FtpServer.Properties.Settings.Default.WindowSize.Width / 2;

                // Place the edit form in the middle of the window
                Location = new Point(middle - Width / 2, 
                    EnterpriseDT.Net.FtpServer.Properties.Settings.Default.WindowLocation.Y);
            }

            // The spin editor holds a decimal, so the int port is stored as a decimal here.
            // connect_Click and otherSettings_Click convert it back with decimal.ToInt32.
            serverPortEdit.EditValue = (decimal)connection.ServerPort;
            adminUsernameEdit.EditValue = connection.UserName;

			// The stored password is kept encoded. If decoding throws, the error is logged and the
			// stored value is left as it was.
			if (connection.Password != null)
			{
				try
				{
					// On success, the connection's own Password is replaced with the decoded text.
					// The same value then reaches the editor below.
					connection.Password = PasswordCipher.PasswordCipher.Decrypt(connection.Password);
				}
				catch (System.Exception ex)
				{
					log.Error(ex);
				}
			}

            // A null password leaves the editor null. ConnectForm_Shown and connect_Click both
            // treat that as a missing field.
            adminPasswordEdit.EditValue = connection.Password;
            autoConnectFormat = autoConnectLink.Text;

            UpdateAutoConnectText(); // sets the text correctly

            // Start the auto-connect timer
            if (EnterpriseDT.Net.FtpServer.Properties.Settings.Default.AutoConnect)
            {
                // Auto-connect starts only when address, user and password are all filled in.
                // Otherwise the link is hidden rather than counting down to a connect that would
                // fail.
                if (serverAddressEdit.Text != "" && adminUsernameEdit.Text != "" && !string.IsNullOrEmpty((string)adminPasswordEdit.EditValue))
                {
                    timer.Start();
                }
                else
                {
                    autoConnectLink.Visible = false;
                }
            }

            // This runs a second time so the link text reflects the auto-connect setting after the
            // timer decision above.
            UpdateAutoConnectText();
        }

        public bool GetQuickConnect()
        {
            return this.quickConnect;
        }

        public void SetQuickConnect(bool value)
        {
            this.quickConnect = value;
        }

        /// <summary>
        /// Runs once the dialog is first displayed, so focus can be moved and quick-connect acts on
        /// a visible form. The fields are checked in tab order, and the first one with a null value
        /// gets focus.
        /// </summary>
        private void ConnectForm_Shown(object sender, System.EventArgs e)
        {
            // Set when any field is empty. Quick-connect then refuses to click Connect and shows a
            // message instead.
            bool fieldMissing = false;
            // Only a null EditValue counts as missing here.
            if (serverAddressEdit.EditValue == null)
            {
                fieldMissing = true;
                serverAddressEdit.Focus();
            }
            else if (serverPortEdit.EditValue == null)
            {
                fieldMissing = true;
                serverPortEdit.Focus();
            }
            else if (adminUsernameEdit.EditValue == null)
            {
                fieldMissing = true;
                adminUsernameEdit.Focus();
            }
            else if (adminPasswordEdit.EditValue == null)
            {
                fieldMissing = true;
                adminPasswordEdit.Focus();
            }
            else
            {
                connectButton.Focus();
            }

            // A password that was already saved counts as confirmed, so the save warning only
            // appears when the user newly ticks the box.
            this.passwordSaveConfirmed = savePasswordCheckBox.Checked;
            if (quickConnect == true)
            {
                if (fieldMissing == true)
                {
                    MsgBox.Show(this, "Can't connect immediately unless all connection settings have been set.", "Quick-Connect", MessageBoxIcon.Asterisk);
                }
                else
                {
                    // PerformClick raises Click, so connect_Click runs exactly as it would for a
                    // press of the button.
                    connectButton.PerformClick();
                }
            }
        }

        /// <summary>
        /// Runs from the button, from Return in a field, from the countdown and from a host given
        /// on the command line. The later steps rely on all four fields being non-null.
        /// </summary>
        private void connect_Click(object sender, System.EventArgs e)
        {
            // Holds the lower-cased caption of the first null field. For a null port, "Server
            // admin port:" becomes "server admin port:", and the message reads "Please enter the
            // server admin port:".
            string msg = null;
            if (serverAddressEdit.EditValue == null)
                msg = labelControl1.Text.ToLower();
            else if (serverPortEdit.EditValue == null)
                msg = labelControl2.Text.ToLower();
            else if (adminUsernameEdit.EditValue == null)
                msg = labelControl3.Text.ToLower();
            else if (adminPasswordEdit.EditValue == null)
                msg = labelControl4.Text.ToLower();

            if (msg != null)
            {
                MessageBox.Show(this, "Please enter the " + msg, "Cannot Connect", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Nothing on the connection is changed when a field is missing.
                return;
            }

            // Resize the dialog box if necessary
            if (messagePanel.Visible == false && showMessagesCheckBox.EditValue != null && (bool)showMessagesCheckBox.EditValue)
            {
                // The form expands back to fullHeight and the log tabs appear, so the attempt's
                // traffic is visible.
                SuspendLayout();
                this.Height = fullHeight;
                messagePanel.Visible = true;
                ResumeLayout();
            }
            else if (messagePanel.Visible == true)
            {
                // A null check-box value is treated the same as an unticked box.
                if (showMessagesCheckBox.EditValue == null || ((bool)showMessagesCheckBox.EditValue) == false)
                {
                    SuspendLayout();
                    // The form shrinks by the client height beyond the main panel, which puts it
                    // back to its collapsed size.
                    this.Height -= ClientSize.Height - mainPanel.Height;
                    messagePanel.Visible = false;
                    ResumeLayout();
                }
            }

            // These casts rely on the null checks above. The port arrives as a decimal from the
            // spin editor, limited to 1 to 65535 in the designer, so for example 8022m becomes
            // 8022.
            string serverAddress = (string)serverAddressEdit.EditValue;
            int serverPort = decimal.ToInt32((decimal)serverPortEdit.EditValue);
            string serverUsername = (string)adminUsernameEdit.EditValue;
            string serverPassword = (string)adminPasswordEdit.EditValue;

            // If the admin password is saved to file, then ask a warning message
            if (savePasswordCheckBox.Checked && !passwordSaveConfirmed)
            {
                msg = "Are you sure you want to save the password?\n\n" + SaveWarningText;
                DialogResult result = MessageBox.Show(this, msg, "Saving Password",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Declining unticks the box. The box is bound to the SaveAdminPassword setting, so
                // the choice is written there as well.
                if (result != DialogResult.Yes)
                {
                    savePasswordCheckBox.Checked = false;
                }
            }

            Level level;
            // Any level name beginning with "E", in either case, selects ERROR only. Every other
            // value selects ALL.
            if (EnterpriseDT.Net.FtpServer.Properties.Settings.Default.ManagerLoggingLevel.ToUpper().StartsWith("E"))
            {
                level = Level.ERROR;
            }
            else
            {
                level = Level.ALL;
            }

            log.Info("Setting manager's log-level to {0}", level);
            // The level is set on Logger as a whole before connecting, so the connection attempt
            // is already logged at the chosen level.
            Logger.CurrentLevel = level;

            // The shared connection is only updated here, after validation. The address set here
            // is the one SavePastServerAddresses later moves to the head of the history.
            connection.ServerAddress = serverAddress;
            connection.ServerPort = serverPort;
            connection.UserName = serverUsername;
            connection.Password = serverPassword;
            // Each attempt from this form sets the server directory to /Admin.
            connection.ServerDirectory = "/Admin";

            // Try to connect to the server & start things up
            connection.BeginConnect(new AsyncCallback(OnConnected), null);
            // The inputs stay disabled while the attempt runs. Every failure path in OnConnected
            // re-enables them.
            mainPanel.Enabled = false;

            // This records the confirmation so that retries and later clicks do not ask again.
            this.passwordSaveConfirmed = savePasswordCheckBox.Checked;
            // Stopping here covers a button or Return press during a countdown. Hiding the link
            // means auto-connect cannot be offered again while this dialog stays open.
            timer.Stop();
            autoConnectLink.Visible = false;
        }

        /// <summary>
        /// Callback for every BeginConnect, including the retries issued from inside it. The whole
        /// body is marshalled to the GUI thread because it shows dialogs and touches controls.
        /// </summary>
        private void OnConnected(System.IAsyncResult result)
        {
            // Run the following code from the GUI thread
            AsyncRunner.RunGUI(delegate {
                // EndConnect rethrows any error from the attempt, and that error reaches the outer
                // catch. Errors after a successful connect are handled by the inner catches
                // instead, so they never lead to the service prompt.
                try
                {
                    connection.EndConnect(result);
                    try
                    {
                        log.Debug("Connected successfully.  Downloading configuration.");
                        // The version check comes first, so a mismatch stops the sequence before
                        // the configuration is downloaded.
                        CheckServerVersion();

                        // Get the server's configuration
                        LoadServerConfiguration();

                        // LoadServerConfiguration ends by calling Close, but Close returns
                        // normally, so the steps from here on still run afterwards.
                        if (SessionState.AppState.IsTestMode)
                        {
                            SessionState.AppState.ServerLink.SetTestMode(true);
                        }

                        // Add to past server addresses
                        SavePastServerAddresses();
                    }
                    catch (AdminErrors.VersionMismatchException e)
                    {
                        // Unlike the generic catch below, this path re-enables the inputs without
                        // closing the connection first.
                        log.Error(e);
                        MsgBox.Show(this, e.Message, "Version Mismatch", MessageBoxIcon.Error);
                        mainPanel.Enabled = true;
                    }
                    catch (System.Exception e)
                    {
                        log.Error(e);
                        // A connection that opened but could not be configured is closed before
                        // the error is reported.
                        connection.Close(true);

                        // Use the most innermost exception
                        while (e.InnerException != null) e = e.InnerException;

                        MsgBox.ShowAndLog(this, 
                            "Configuration error: " + e.Message, e, log);
                        mainPanel.Enabled = true;
                    }
                }
                catch (System.Exception e)
                {
                    log.Error(e);

                    // Rejected credentials, meaning an SFTP authentication failure or FTP reply
                    // 530, prove the server is reachable. The service check is skipped and the
                    // user can simply correct the login.
                    if (e is SFTPAuthenticationException || (e is FTPException && ((FTPException)e).ReplyCode == 530))
                    {
                        while (e.InnerException != null)
                            e = e.InnerException;
                        MsgBox.ShowAndLog(this,
                            "Cannot connect to server: " + e.Message, e, log);
                        mainPanel.Enabled = true;

                        return;
                    }

                    // If this is running on same machine as server, try to contact service
                    try
                    {
                        log.Warn("Connection failed.  Testing if service is running.", e);

                        // A server on this machine gets a three-way prompt to start the service,
                        // give up or try again. A remote server gets only the retry question in
                        // the else-if below.
                        if (IsServerLocal())
                        {
                            MsgBox msgBox  = new MsgBox();
                            msgBox.Title   = "Could not connect to server";
                            msgBox.Text    = "The CompleteFTP service is not currently running on this machine.\n" +
                            "Would you like to start it?";
                            msgBox.Icon    = MessageBoxIcon.Question;
                            msgBox.Buttons = MessageBoxButtons.YesNoCancel;
                            // The Cancel button is relabelled, so Cancel here means retry rather
                            // than give up.
                            msgBox.Button3Text = "Try again";

                            // A result other than the three listed falls out of the try and
                            // reaches the generic error message below.
                            switch (msgBox.ShowDialog(this))
                            {
                                case DialogResult.Yes:
                                    // This blocks the GUI thread until the service start command
                                    // exits. A retry happens only when that command returns exit
                                    // code 0.
                                    if (StartService())
                                        connection.BeginConnect(new AsyncCallback(OnConnected), null);
                                    else
                                    {
                                        MsgBox.Show(this, "CompleteFTP Manager failed to start CompleteFTP service",
                                            "Service could not start", MessageBoxIcon.Information);
                                        mainPanel.Enabled = true;
                                    }
                                    return;
                                case DialogResult.Cancel:
                                    // The retry reuses the settings already on the connection.
                                    // mainPanel stays disabled, and OnConnected runs again when
                                    // this attempt completes.
                                    connection.BeginConnect(new AsyncCallback(OnConnected), null);
                                    return;
                                case DialogResult.No:
                                    mainPanel.Enabled = true;
                                    return;
                            }
                        }
                        else if (MsgBox.Show(this, "Could not connect to '" +
                            connection.ServerAddress + "'.  Try again?",
                            "Connection failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            == DialogResult.Yes)
                        {
                            // The user chose to retry, so the same connection is started again and
                            // mainPanel stays disabled.
                            connection.BeginConnect(new AsyncCallback(OnConnected), null);
                            return;
                        }
                        else
                        {
                            mainPanel.Enabled = true;
                            return;
                        }
                    }
                    catch (System.Exception e2)
                    {
                        // An error while checking or starting the service falls through to the
                        // generic connection message below.
                        log.Error("Error while accessing service", e2);
                    }

                    // Use the most innermost exception
                    while (e.InnerException != null) e = e.InnerException;

                    // Reached when checking or starting the service throws, or when the local
                    // prompt returns an unlisted result. Only the innermost exception's message is
                    // shown.
                    MsgBox.ShowAndLog(this, 
                        "Cannot connect to server: " + e.Message, e, log);
                    mainPanel.Enabled = true;
                }
            });
        }

        /// <summary>
        /// Fetches the server's version string and passes it to VersionCheck.Verify. A
        /// VersionMismatchException from here is caught in OnConnected and its message is shown.
        /// </summary>
        public void CheckServerVersion()
        {
            // Get the version number
            string versionnum = SessionState.AppState.ServerLink.GetVersionNumber();

            VersionChecker.VersionCheck.Verify(versionnum);
        }

        /// <summary>
        /// Rebuilds the saved history from the combo's list with the address just used moved to the
        /// front. Remove-then-Insert keeps each address once, and the list is capped at 10 entries,
        /// dropping the oldest.
        /// </summary>
        private void SavePastServerAddresses()
        {
            // The list is rebuilt from the combo's items, which the constructor loaded from this
            // same setting.
            EnterpriseDT.Net.FtpServer.Properties.Settings.Default.PastServerAddresses.Clear();
            foreach (string address in serverAddressEdit.Properties.Items)
            {
                EnterpriseDT.Net.FtpServer.Properties.Settings.Default.PastServerAddresses.Add(address);
            }

            // Removing any existing copy first moves a repeated address to the front instead of
            // listing it twice. For example, [a, b, c] followed by a connect to b gives [b, a, c].
            EnterpriseDT.Net.FtpServer.Properties.Settings.Default.PastServerAddresses.Remove(connection.ServerAddress);
            EnterpriseDT.Net.FtpServer.Properties.Settings.Default.PastServerAddresses.Insert(0, connection.ServerAddress);
            // With 10 stored addresses and a new one, Insert makes 11 entries and this loop
            // removes the last, leaving 10.
            while (EnterpriseDT.Net.FtpServer.Properties.Settings.Default.PastServerAddresses.Count > 10)
            {
                EnterpriseDT.Net.FtpServer.Properties.Settings.Default.PastServerAddresses.RemoveAt(
                    EnterpriseDT.Net.FtpServer.Properties.Settings.Default.PastServerAddresses.Count - 1);
            }
        }

        /// <summary>
        /// Downloads the configuration, reports the licence state and any server message, then
        /// closes the dialog with OK. A download failure closes it with Cancel instead and skips
        /// the licence check.
        /// </summary>
        private void LoadServerConfiguration()
        {
            // Download the configuration from the server
            try
            {
                SessionState.AppState.ServerLink.DownloadConfiguration();
            }
            catch (System.Exception e)
            {
                string errMessage;
                // Both cases close the dialog with Cancel, and FormClosed then closes the
                // connection.
                if (e is EnterpriseDT.Net.FtpServer.Admin.ConfigSaveException)
                {
                    errMessage = "An error occurred while updating the server's connection.  ";
                }
                else
                {
                    errMessage = "An error occurred while loading the server's configuration.  ";
                }

                // The outer exception only selects the wording of the message, and its inner
                // exception is what gets passed for logging.
                MsgBox.ShowAndLog(this, errMessage +
                    "Please restart CompleteFTP Manager.  If the error recurs then " +
                    "please contact EnterpriseDT support.",
                    e.InnerException, log);

                // Close the connection
                this.DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            // Get the server's license

            string licText = "";
            // valid, eval and licText decide whether ShowLicenseWarning runs and what reason it
            // shows. A null licence, for example, leaves valid false with the text "No license
            // installed for this server".
            bool valid = false, eval = false;
            try
            {
                LicenseService.ServerLicense license = SessionState.AppState.ServerLink.GetServerInfo().MachineServerRow.GetLicense();
                if (license == null)
                {
                    licText = "No license installed for this server";
                }
                else if (license.IsValid())
                {
                    valid = true;
                }
                else if (license.IsEvaluation() && license.ExpiryDate.CompareTo(DateTime.Now) <= 0)
                {
                    // An evaluation licence whose expiry is now or earlier gets the fixed expired
                    // text. Any other invalid licence uses its own status text.
                    eval = true;
                    licText = "Your trial license has expired";
                }
                else
                {
                    licText = license.GetStatusText();
                }
            }
            catch (System.Exception e)
            {
                // An error while reading the licence becomes a warning, not a failed connection.
                log.Error(e);
                licText = "License error";
            }

            // A licence problem only produces a warning. The dialog still ends with OK below.
            if (!valid)
            {
                ShowLicenseWarning(eval, licText);
            }

            // Check for a MOTD
            string MOTD = SessionState.AppState.ServerLink.GetServerInfo().ServerMessage;
            // A non-empty server message is shown before the dialog closes. A null or empty
            // message is ignored.
            if (MOTD != null && MOTD.Length > 0)
            {
                MsgBox.Show(this, MOTD, 
                    "Server Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // DialogResult is set to OK before Close, so the FormClosed handler leaves the
            // connection open for the caller.
            this.DialogResult = DialogResult.OK;
            // Mono ignores Close on a disabled form, and ShowLicenseWarning leaves it disabled.
            Enabled = true;
            Close();
        }

        /// <summary>
        /// The "runas" verb asks Windows for elevation. WaitForExit blocks until net finishes, and
        /// only exit code 0 counts as started.
        /// </summary>
        private bool StartService()
        {
            ProcessStartInfo procInfo = new ProcessStartInfo();
            procInfo.FileName = "net";
            procInfo.Arguments = "start CompleteFTP";
            procInfo.Verb = "runas";

            // Start runs the net command through the shell with the runas verb. The result then
            // depends only on the command's exit code.
            Process p = Process.Start(procInfo);
            p.WaitForExit();

            return p.ExitCode == 0;
        }

        /// <summary>
        /// A lookup error counts as not local, so the generic retry prompt is offered instead of
        /// the start-service prompt.
        /// </summary>
        private bool IsServerLocal()
        {
            try
            {
                return LocalAddress.IsAddressLocal(connection.ServerAddress);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Shows a LicenseReminderForm modally over this dialog with licText as the reason, then
        /// returns once the user closes it.
        /// </summary>
        private void ShowLicenseWarning(bool eval, string licText)
        {
            if (eval)
            {
                LicenseUi.LicenseReminderForm f = new LicenseUi.LicenseReminderForm();
                f.SetReason(licText);
                f.ShowDialog(this);
            }
            else
            {
                LicenseUi.LicenseReminderForm panel = new LicenseUi.LicenseReminderForm();
                panel.SetReason(licText);
                panel.ShowDialog(this);
            }

            // The form is left disabled. The caller closes it immediately afterwards.
            Enabled = false;
        }

        /// <summary>
        /// If dialog not OK make sure Ftpconnection is closed
        /// </summary>
        private void ConnectForm_FormClosed(object sender, 
            System.Windows.Forms.FormClosedEventArgs e)
        {
            // Every result other than OK, including the close button and configuration failures,
            // closes the shared connection.
            if (this.DialogResult != DialogResult.OK)
            {
                try
                {
                    // The close is wrapped so that a failure while closing is only logged and the
                    // dialog still finishes closing.
                    connection.Close(true);
                }
                catch (System.Exception ex)
                {
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Cancels auto-connect, copies the current fields into the shared connection so the
        /// settings dialog edits them, and on OK copies the dialog's values back into the fields.
        /// On Cancel, the connection keeps the copied values.
        /// </summary>
        private void otherSettings_Click(object sender, EventArgs e)
        {
            EnableAutoConnect(false);

            string serverAddress = (string)serverAddressEdit.EditValue;
            int serverPort = decimal.ToInt32((decimal)serverPortEdit.EditValue);
            string serverUsername = (string)adminUsernameEdit.EditValue;
            string serverPassword = (string)adminPasswordEdit.EditValue;

            SessionState.AppState.ServerLink.Connection.ServerAddress
                = serverAddress;
            SessionState.AppState.ServerLink.Connection.ServerPort
                = serverPort;
            SessionState.AppState.ServerLink.Connection.UserName
                = serverUsername;
            SessionState.AppState.ServerLink.Connection.Password
                = serverPassword;

            ConnectionSettings.ConnectionSettingsDialog f = new ConnectionSettings.ConnectionSettingsDialog();
            f.LoadFrom(SessionState.AppState.ServerLink.Connection);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                f.SaveTo(SessionState.AppState.ServerLink.Connection);

                // Copy values into form
                serverAddressEdit.EditValue = SessionState.AppState.ServerLink.Connection.ServerAddress;
                // The port goes back as a decimal for the spin editor, as in the constructor.
                serverPortEdit.EditValue = (decimal)SessionState.AppState.ServerLink.Connection.ServerPort;
                adminUsernameEdit.EditValue = SessionState.AppState.ServerLink.Connection.UserName;
                adminPasswordEdit.EditValue = SessionState.AppState.ServerLink.Connection.Password;
            }
        }

        /// <summary>
        /// Attached in the designer to the address, port and user-name editors and to both check
        /// boxes. Return connects, and any key except Tab cancels auto-connect.
        /// </summary>
        private void field_KeyUp(object sender, 
            System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                connect_Click(sender, e);
                return;
            }

            // Tab only moves focus, so it does not cancel auto-connect. Any other typing does.
            if (e.KeyCode != Keys.Tab)
            {
                EnableAutoConnect(false);
            }
        }

        /// <summary>
        /// Opening the address history counts as user input, so it cancels auto-connect.
        /// </summary>
        private void serverAddress_Popup(object sender, System.EventArgs e)
        {
            EnableAutoConnect(false);
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            countdown--;

            UpdateAutoConnectText();

            // When the countdown reaches 0 the timer stops before connecting, so a slow connect
            // cannot trigger a second tick. The count is then reset for the next time auto-connect
            // is enabled.
            if (countdown == 0)
            {
                timer.Stop();
                connect_Click(sender, e);
                countdown = 4;
            }
        }

        private void autoConnect_LinkClicked(System.Object sender, 
            System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The link toggles the stored setting. When auto-connect is on, a click stops the
            // countdown. When it is off, a click starts a fresh count from 4.
            EnableAutoConnect(!EnterpriseDT.Net.FtpServer.Properties.Settings.Default.AutoConnect);
        }

        /// <summary>
        /// Also stores the choice in the AutoConnect setting, which is what decides at the next
        /// start whether the countdown runs.
        /// </summary>
        private void EnableAutoConnect(bool enable)
        {
            if (enable)
            {
                EnterpriseDT.Net.FtpServer.Properties.Settings.Default.AutoConnect = true;
                timer.Start();
            }
            else
            {
                timer.Stop();
                EnterpriseDT.Net.FtpServer.Properties.Settings.Default.AutoConnect = false;
            }

            // The count is reset on both paths, so re-enabling always starts a full four-second
            // count instead of resuming a partial one.
            countdown = 4;
            UpdateAutoConnectText();
        }

        private void UpdateAutoConnectText()
        {
            if (EnterpriseDT.Net.FtpServer.Properties.Settings.Default.AutoConnect)
            {
                // With countdown at 3 and the designer format, the link reads "Auto-connecting in
                // 3s".
                autoConnectLink.Text = string.Format(autoConnectFormat, countdown);
            }
            else
            {
                autoConnectLink.Text = "Enable auto-connect";
            }
        }

        /// <summary>
        /// Load runs before Shown, so a host given on the command line disables the form before
        /// ConnectForm_Shown moves the focus.
        /// </summary>
        private void ConnectForm_Load(object sender, System.EventArgs e)
        {
            MainForm.CalculateNonClientArea(this);

            // Index 0 holds the program path, so index 1 is the first argument the user supplied.
            String[] commandLineArgs = Environment.GetCommandLineArgs();
            // A first argument that does not begin with "/" is taken as a host. The form is
            // disabled until DNS resolves it, and the address is filled in and connected only if
            // the lookup succeeds.
            if (commandLineArgs.Length >= 2 && !commandLineArgs[1].StartsWith("/"))
            {
                try
                {
                    string host = commandLineArgs[1];
                    Enabled = false;
                    Dns.BeginGetHostEntry(host, delegate(IAsyncResult res)
                    {
                        try
                        {
                            // EndGetHostEntry throws when the name does not resolve. In that case
                            // the address is not filled in and no connect is attempted.
                            Dns.EndGetHostEntry(res);
                            // The DNS callback runs off the GUI thread, so control changes go
                            // through BeginInvoke.
                            BeginInvoke((MethodInvoker)delegate
                            {
                                Enabled = true;
                                serverAddressEdit.Text = host;
                                // connect_Click still checks the port, user and password, which
                                // come from the saved connection values.
                                connect_Click(this, new EventArgs());
                            });
                        }
                        catch (System.Exception ex)
                        {
                            log.Error(ex);
                            BeginInvoke((MethodInvoker)delegate
                            {
                                Enabled = true;
                            });
                        }
                    }, null);
                }
                catch (System.Exception ex)
                {
                    log.Error(ex);
                    // Reached only if BeginGetHostEntry throws synchronously. Otherwise the
                    // callback re-enables the form.
                    Enabled = true;
                }
            }
        }

        private void caption_MouseDown(object sender, 
            System.Windows.Forms.MouseEventArgs e)
        {
            // X and Y are relative to whichever control was pressed: the caption panel, the
            // caption label or the main panel.
            mouseDownPoint = new Point(e.X, e.Y);
        }

        private void caption_MouseMove(object sender, 
            System.Windows.Forms.MouseEventArgs e)
        {
            // This form has no caption: it follows a drag of its caption or empty area, which
            // keeps the pressed point under the pointer.
            if (e.Button == MouseButtons.Left)
                Location += new Size(e.X - mouseDownPoint.X, e.Y - mouseDownPoint.Y);
        }

        /// <summary>
        /// Only one button is highlighted at a time. The timer clears the highlight because no
        /// MouseLeave handler is attached.
        /// </summary>
        private void controlButton_MouseEnter(object sender, EventArgs e)
        {
            // The cast assumes the sender is a ControlButton. In the designer, only closeButton
            // has this handler.
            ControlButton b = (ControlButton)sender;
            b.Selected = true;

            if (hoveredButton != null && hoveredButton.Selected)
                hoveredButton.Selected = false;

            hoveredButton = b;

            if (hoverTimer.Enabled == false)
                hoverTimer.Enabled = true;
        }

        private void close_Click(object sender, EventArgs e)
        {
            // Closing here leaves DialogResult unset, so the FormClosed handler closes the
            // connection.
            Close();
        }

        /// <summary>
        /// Polled every 200 ms. It stops itself once the pointer has left the button.
        /// </summary>
        private void hoverTimer_Tick(object sender, EventArgs e)
        {
            if (hoveredButton != null && !IsMouseOver(hoveredButton))
            {
                hoveredButton.Selected = false;
                hoveredButton = null;
                hoverTimer.Enabled = false;
            }
        }

        private bool IsMouseOver(Control control)
        {
            // Bounds is in the parent's coordinates, so the cursor is converted to the parent's
            // client space before the test.
            return control.Bounds.Contains(
                control.Parent.PointToClient(System.Windows.Forms.Cursor.Position));
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose (disposing);
		}
        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the layout. captionPanel (26 high) sits on top, and below it panelControl1 holds
        /// mainPanel (193 high, docked at the top) and messagePanel, which fills the rest of the
        /// 524 by 481 client area. The constructor later sets the form height to 26 + 193 = 219.
        /// The port spinner allows 1 to 65535, and hoverTimer ticks every 200 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectForm));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.adminPasswordEdit = new EnterpriseDT.Net.FtpServer.Manager.Utility.PasswordTextEdit();
            this.serverAddressEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.autoConnectLink = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.serverPortEdit = new DevExpress.XtraEditors.SpinEdit();
            this.savePasswordCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.showMessagesCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.connectButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.adminUsernameEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.messagePanel = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.commandTab = new System.Windows.Forms.TabPage();
            this.ftpCommandView1 = new EnterpriseDT.Net.Ftp.Forms.FTPCommandView();
            this.logTab = new System.Windows.Forms.TabPage();
            this.ftpLogView1 = new EnterpriseDT.Net.Ftp.Forms.FTPLogView();
            this.ftpStatusBar1 = new EnterpriseDT.Net.Ftp.Forms.FTPStatusBar();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.captionPanel = new System.Windows.Forms.Panel();
            this.captionLabel = new System.Windows.Forms.Label();
            this.closeButton = new EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton();
            this.hoverTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adminPasswordEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverAddressEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverPortEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.savePasswordCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showMessagesCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminUsernameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messagePanel)).BeginInit();
            this.messagePanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.commandTab.SuspendLayout();
            this.logTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControl1.Location = new System.Drawing.Point(61, 20);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(132, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Server name or IP address:";
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.adminPasswordEdit);
            this.mainPanel.Controls.Add(this.serverAddressEdit);
            this.mainPanel.Controls.Add(this.autoConnectLink);
            this.mainPanel.Controls.Add(this.linkLabel1);
            this.mainPanel.Controls.Add(this.serverPortEdit);
            this.mainPanel.Controls.Add(this.savePasswordCheckBox);
            this.mainPanel.Controls.Add(this.showMessagesCheckBox);
            this.mainPanel.Controls.Add(this.connectButton);
            this.mainPanel.Controls.Add(this.labelControl4);
            this.mainPanel.Controls.Add(this.adminUsernameEdit);
            this.mainPanel.Controls.Add(this.labelControl3);
            this.mainPanel.Controls.Add(this.labelControl2);
            this.mainPanel.Controls.Add(this.labelControl1);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(524, 193);
            this.mainPanel.TabIndex = 0;
            this.mainPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.caption_MouseDown);
            this.mainPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.caption_MouseMove);
            // 
            // adminPassword
            // 
            this.adminPasswordEdit.Location = new System.Drawing.Point(195, 95);
            this.adminPasswordEdit.Name = "adminPassword";
            this.adminPasswordEdit.Properties.PasswordChar = '*';
            this.adminPasswordEdit.Size = new System.Drawing.Size(64, 20);
            this.adminPasswordEdit.TabIndex = 6;
            // 
            // serverAddress
            // 
            this.serverAddressEdit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.serverAddressEdit.Location = new System.Drawing.Point(195, 17);
            this.serverAddressEdit.Name = "serverAddress";
            this.serverAddressEdit.Properties.AccessibleName = "Server name of IP address";
            this.serverAddressEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.serverAddressEdit.Size = new System.Drawing.Size(114, 20);
            this.serverAddressEdit.TabIndex = 1;
            this.serverAddressEdit.Popup += new System.EventHandler(this.serverAddress_Popup);
            this.serverAddressEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.field_KeyUp);
            // 
            // autoConnect
            // 
            this.autoConnectLink.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.autoConnectLink.Location = new System.Drawing.Point(337, 46);
            this.autoConnectLink.Name = "autoConnect";
            this.autoConnectLink.Size = new System.Drawing.Size(121, 13);
            this.autoConnectLink.TabIndex = 9;
            this.autoConnectLink.TabStop = true;
            this.autoConnectLink.Text = "Auto-connecting in {0}s";
            this.autoConnectLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.autoConnect_LinkClicked);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.linkLabel1.Location = new System.Drawing.Point(192, 164);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(117, 17);
            this.linkLabel1.TabIndex = 11;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Other settings...";
            this.linkLabel1.Click += new System.EventHandler(this.otherSettings_Click);
            // 
            // serverPort
            // 
            this.serverPortEdit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.serverPortEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.serverPortEdit.Location = new System.Drawing.Point(195, 43);
            this.serverPortEdit.Name = "serverPort";
            this.serverPortEdit.Properties.AccessibleName = "Server admin port";
            this.serverPortEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.serverPortEdit.Properties.IsFloatValue = false;
            this.serverPortEdit.Properties.Mask.EditMask = "N00";
            this.serverPortEdit.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.serverPortEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.serverPortEdit.Size = new System.Drawing.Size(64, 20);
            this.serverPortEdit.TabIndex = 3;
            this.serverPortEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.field_KeyUp);
            // 
            // savePasswordCheckBox
            // 
            this.savePasswordCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.savePasswordCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "SaveAdminPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.savePasswordCheckBox.EditValue = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.SaveAdminPassword;
            this.savePasswordCheckBox.Location = new System.Drawing.Point(193, 121);
            this.savePasswordCheckBox.Name = "savePasswordCheckBox";
            this.savePasswordCheckBox.Properties.Caption = "Save password";
            this.savePasswordCheckBox.Size = new System.Drawing.Size(99, 19);
            this.savePasswordCheckBox.TabIndex = 12;
            this.savePasswordCheckBox.TabStop = false;
            this.savePasswordCheckBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.field_KeyUp);
            // 
            // showMessagesCheckBox
            // 
            this.showMessagesCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.showMessagesCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "ShowConnectionMessages", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.showMessagesCheckBox.EditValue = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.ShowConnectionMessages;
            this.showMessagesCheckBox.Location = new System.Drawing.Point(193, 142);
            this.showMessagesCheckBox.Name = "showMessagesCheckBox";
            this.showMessagesCheckBox.Properties.Caption = "Show connection log";
            this.showMessagesCheckBox.Size = new System.Drawing.Size(126, 19);
            this.showMessagesCheckBox.TabIndex = 13;
            this.showMessagesCheckBox.TabStop = false;
            this.showMessagesCheckBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.field_KeyUp);
            // 
            // connect
            // 
            this.connectButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.connectButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.connectButton.Appearance.Options.UseFont = true;
            this.connectButton.Location = new System.Drawing.Point(340, 17);
            this.connectButton.Name = "connect";
            this.connectButton.Size = new System.Drawing.Size(79, 20);
            this.connectButton.TabIndex = 8;
            this.connectButton.Text = "CONNECT";
            this.connectButton.Click += new System.EventHandler(this.connect_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControl4.Location = new System.Drawing.Point(76, 98);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(117, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Administrator password:";
            // 
            // adminUsername
            // 
            this.adminUsernameEdit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.adminUsernameEdit.Location = new System.Drawing.Point(195, 69);
            this.adminUsernameEdit.Name = "adminUsername";
            this.adminUsernameEdit.Properties.AccessibleName = "Admin user-name";
            this.adminUsernameEdit.Size = new System.Drawing.Size(64, 20);
            this.adminUsernameEdit.TabIndex = 5;
            this.adminUsernameEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.field_KeyUp);
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControl3.Location = new System.Drawing.Point(75, 72);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(118, 13);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Administrator username:";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControl2.Location = new System.Drawing.Point(103, 46);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(90, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Server admin port:";
            // 
            // messagePanel
            // 
            this.messagePanel.Controls.Add(this.tabControl1);
            this.messagePanel.Controls.Add(this.ftpStatusBar1);
            this.messagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messagePanel.Location = new System.Drawing.Point(0, 193);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Size = new System.Drawing.Size(524, 262);
            this.messagePanel.TabIndex = 13;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.commandTab);
            this.tabControl1.Controls.Add(this.logTab);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(2, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(520, 258);
            this.tabControl1.TabIndex = 12;
            // 
            // commandTab
            // 
            this.commandTab.Controls.Add(this.ftpCommandView1);
            this.commandTab.Location = new System.Drawing.Point(4, 22);
            this.commandTab.Name = "commandTab";
            this.commandTab.Padding = new System.Windows.Forms.Padding(3);
            this.commandTab.Size = new System.Drawing.Size(512, 232);
            this.commandTab.TabIndex = 0;
            this.commandTab.Text = "Commands";
            this.commandTab.UseVisualStyleBackColor = true;
            // 
            // ftpCommandView1
            // 
            this.ftpCommandView1.Connection = null;
            this.ftpCommandView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ftpCommandView1.HorizontalScrollbar = true;
            this.ftpCommandView1.ItemHeight = 14;
            this.ftpCommandView1.Location = new System.Drawing.Point(3, 3);
            this.ftpCommandView1.MaxLineLength = 120;
            this.ftpCommandView1.MenuItemClearSelection.Index = 4;
            this.ftpCommandView1.MenuItemClearSelection.Text = "Clear &Selection";
            this.ftpCommandView1.MenuItemDownload.Index = 1;
            this.ftpCommandView1.MenuItemDownload.Text = "&Copy";
            this.ftpCommandView1.MenuItemFreeze.Index = 2;
            this.ftpCommandView1.MenuItemFreeze.Text = "&Freeze";
            this.ftpCommandView1.MenuItemSelectAll.Index = 3;
            this.ftpCommandView1.MenuItemSelectAll.Text = "Select &All";
            this.ftpCommandView1.MenuItemUpload.Index = 0;
            this.ftpCommandView1.MenuItemUpload.Text = "C&lear";
            this.ftpCommandView1.Name = "ftpCommandView1";
            this.ftpCommandView1.Size = new System.Drawing.Size(506, 226);
            this.ftpCommandView1.TabIndex = 10;
            // 
            // logTab
            // 
            this.logTab.Controls.Add(this.ftpLogView1);
            this.logTab.Location = new System.Drawing.Point(4, 22);
            this.logTab.Name = "logTab";
            this.logTab.Padding = new System.Windows.Forms.Padding(3);
            this.logTab.Size = new System.Drawing.Size(512, 232);
            this.logTab.TabIndex = 1;
            this.logTab.Text = "Log Messages";
            this.logTab.UseVisualStyleBackColor = true;
            // 
            // ftpLogView1
            // 
            this.ftpLogView1.Connection = null;
            this.ftpLogView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ftpLogView1.HorizontalScrollbar = true;
            this.ftpLogView1.ItemHeight = 14;
            this.ftpLogView1.Location = new System.Drawing.Point(3, 3);
            this.ftpLogView1.MenuItemClearSelection.Index = 4;
            this.ftpLogView1.MenuItemClearSelection.Text = "Clear &Selection";
            this.ftpLogView1.MenuItemDownload.Index = 1;
            this.ftpLogView1.MenuItemDownload.Text = "&Copy";
            this.ftpLogView1.MenuItemFreeze.Index = 2;
            this.ftpLogView1.MenuItemFreeze.Text = "&Freeze";
            this.ftpLogView1.MenuItemSelectAll.Index = 3;
            this.ftpLogView1.MenuItemSelectAll.Text = "Select &All";
            this.ftpLogView1.MenuItemUpload.Index = 0;
            this.ftpLogView1.MenuItemUpload.Text = "C&lear";
            this.ftpLogView1.Name = "ftpLogView1";
            this.ftpLogView1.Size = new System.Drawing.Size(506, 226);
            this.ftpLogView1.TabIndex = 12;
            // 
            // ftpStatusBar1
            // 
            this.ftpStatusBar1.Connection = null;
            this.ftpStatusBar1.Dock = System.Windows.Forms.DockStyle.None;
            // 
            // 
            // 
            this.ftpStatusBar1.FileSizeLabel.BackColor = System.Drawing.SystemColors.Control;
            this.ftpStatusBar1.FileSizeLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ftpStatusBar1.FileSizeLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ftpStatusBar1.FileSizeLabel.Location = new System.Drawing.Point(0, 0);
            this.ftpStatusBar1.FileSizeLabel.Name = "sizeLabel";
            this.ftpStatusBar1.FileSizeLabel.Size = new System.Drawing.Size(56, 16);
            this.ftpStatusBar1.FileSizeLabel.TabIndex = 18;
            this.ftpStatusBar1.FileSizeLabel.Text = "12 KB";
            this.ftpStatusBar1.FileSizeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ftpStatusBar1.Location = new System.Drawing.Point(3, 216);
            this.ftpStatusBar1.Name = "ftpStatusBar1";
            // 
            // 
            // 
            this.ftpStatusBar1.PercentageLabel.BackColor = System.Drawing.SystemColors.Control;
            this.ftpStatusBar1.PercentageLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ftpStatusBar1.PercentageLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ftpStatusBar1.PercentageLabel.Location = new System.Drawing.Point(122, 0);
            this.ftpStatusBar1.PercentageLabel.Name = "percentageLabel";
            this.ftpStatusBar1.PercentageLabel.Size = new System.Drawing.Size(35, 16);
            this.ftpStatusBar1.PercentageLabel.TabIndex = 21;
            this.ftpStatusBar1.PercentageLabel.Text = "28%";
            this.ftpStatusBar1.PercentageLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // 
            // 
            this.ftpStatusBar1.ProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ftpStatusBar1.ProgressBar.Location = new System.Drawing.Point(233, 0);
            this.ftpStatusBar1.ProgressBar.Name = "progressBar";
            this.ftpStatusBar1.ProgressBar.Size = new System.Drawing.Size(99, 16);
            this.ftpStatusBar1.ProgressBar.TabIndex = 24;
            this.ftpStatusBar1.ProgressBar.Value = 28;
            this.ftpStatusBar1.Size = new System.Drawing.Size(538, 16);
            // 
            // 
            // 
            this.ftpStatusBar1.SpeedLabel.BackColor = System.Drawing.SystemColors.Control;
            this.ftpStatusBar1.SpeedLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ftpStatusBar1.SpeedLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ftpStatusBar1.SpeedLabel.Location = new System.Drawing.Point(56, 0);
            this.ftpStatusBar1.SpeedLabel.Name = "speedLabel";
            this.ftpStatusBar1.SpeedLabel.Size = new System.Drawing.Size(66, 16);
            this.ftpStatusBar1.SpeedLabel.TabIndex = 20;
            this.ftpStatusBar1.SpeedLabel.Text = "3 KB/s";
            this.ftpStatusBar1.SpeedLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // 
            // 
            this.ftpStatusBar1.StatusLabel.AutoEllipsis = true;
            this.ftpStatusBar1.StatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.ftpStatusBar1.StatusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ftpStatusBar1.StatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ftpStatusBar1.StatusLabel.Location = new System.Drawing.Point(0, 0);
            this.ftpStatusBar1.StatusLabel.Name = "statusLabel";
            this.ftpStatusBar1.StatusLabel.Size = new System.Drawing.Size(206, 16);
            this.ftpStatusBar1.StatusLabel.TabIndex = 19;
            this.ftpStatusBar1.StatusLabel.Text = "Downloading filename";
            // 
            // 
            // 
            this.ftpStatusBar1.StopButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.ftpStatusBar1.StopButton.Location = new System.Drawing.Point(216, 0);
            this.ftpStatusBar1.StopButton.Name = "stopButton";
            this.ftpStatusBar1.StopButton.Size = new System.Drawing.Size(17, 16);
            this.ftpStatusBar1.StopButton.TabIndex = 23;
            this.ftpStatusBar1.TabIndex = 11;
            this.ftpStatusBar1.TabStop = true;
            // 
            // 
            // 
            this.ftpStatusBar1.TimeLeftLabel.BackColor = System.Drawing.SystemColors.Control;
            this.ftpStatusBar1.TimeLeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ftpStatusBar1.TimeLeftLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ftpStatusBar1.TimeLeftLabel.Location = new System.Drawing.Point(157, 0);
            this.ftpStatusBar1.TimeLeftLabel.Name = "timeLeftLabel";
            this.ftpStatusBar1.TimeLeftLabel.Size = new System.Drawing.Size(59, 16);
            this.ftpStatusBar1.TimeLeftLabel.TabIndex = 22;
            this.ftpStatusBar1.TimeLeftLabel.Text = "00:03:45";
            this.ftpStatusBar1.TimeLeftLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.ProgressBar);
            this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.StopButton);
            this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.TimeLeftLabel);
            this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.PercentageLabel);
            this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.SpeedLabel);
            this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.FileSizeLabel);
            this.ftpStatusBar1.TransferPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ftpStatusBar1.TransferPanel.Location = new System.Drawing.Point(206, 0);
            this.ftpStatusBar1.TransferPanel.Name = "transferPanel";
            this.ftpStatusBar1.TransferPanel.Size = new System.Drawing.Size(332, 16);
            this.ftpStatusBar1.TransferPanel.TabIndex = 17;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.messagePanel);
            this.panelControl1.Controls.Add(this.mainPanel);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 26);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(524, 455);
            this.panelControl1.TabIndex = 15;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // captionPanel
            // 
            this.captionPanel.Controls.Add(this.captionLabel);
            this.captionPanel.Controls.Add(this.closeButton);
            this.captionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionPanel.Location = new System.Drawing.Point(0, 0);
            this.captionPanel.Name = "captionPanel";
            this.captionPanel.Size = new System.Drawing.Size(524, 26);
            this.captionPanel.TabIndex = 17;
            this.captionPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.caption_MouseDown);
            this.captionPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.caption_MouseMove);
            // 
            // caption
            // 
            this.captionLabel.BackColor = System.Drawing.Color.Silver;
            this.captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.captionLabel.Location = new System.Drawing.Point(0, 0);
            this.captionLabel.Name = "caption";
            this.captionLabel.Padding = new System.Windows.Forms.Padding(4, 5, 0, 0);
            this.captionLabel.Size = new System.Drawing.Size(479, 26);
            this.captionLabel.TabIndex = 1;
            this.captionLabel.Text = "Connect to CompleteFTP";
            this.captionLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.caption_MouseDown);
            this.captionLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.caption_MouseMove);
            // 
            // close
            // 
            this.closeButton.BackColor = System.Drawing.Color.Silver;
            this.closeButton.BackColorSelected = System.Drawing.Color.Red;
            this.closeButton.BackColorUnselected = System.Drawing.Color.Transparent;
            this.closeButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.closeButton.ForeColorSelected = System.Drawing.Color.White;
            this.closeButton.ForeColorUnselected = System.Drawing.Color.Black;
            this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject("close.Image")));
            this.closeButton.Location = new System.Drawing.Point(479, 0);
            this.closeButton.Name = "close";
            this.closeButton.Size = new System.Drawing.Size(45, 26);
            this.closeButton.TabIndex = 2;
            this.closeButton.Click += new System.EventHandler(this.close_Click);
            this.closeButton.MouseEnter += new System.EventHandler(this.controlButton_MouseEnter);
            // 
            // hoverTimer
            // 
            this.hoverTimer.Interval = 200;
            this.hoverTimer.Tick += new System.EventHandler(this.hoverTimer_Tick);
            // 
            // ConnectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 481);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.captionPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CompleteFTP Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConnectForm_FormClosed);
            this.Load += new System.EventHandler(this.ConnectForm_Load);
            this.Shown += new System.EventHandler(this.ConnectForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adminPasswordEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverAddressEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverPortEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.savePasswordCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showMessagesCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminUsernameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messagePanel)).EndInit();
            this.messagePanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.commandTab.ResumeLayout(false);
            this.logTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
