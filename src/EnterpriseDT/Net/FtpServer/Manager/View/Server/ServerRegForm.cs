/*
 * A two-page wizard form that registers one or more servers with the application's shared server
 * link. On load it copies the current login into its own connection object and fills the
 * connection page. Next checks the connection page and builds a summary. Next on the last page
 * starts AddServers through AsyncRunner. That run moves to a worker thread, adds each
 * comma-separated host in turn with the one shared connection object, polls the cluster build for
 * each, then returns to the GUI thread to report and re-enable the buttons. The address, port and
 * username are bound to saved settings, and the protocol is saved when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using SessionState;
using ConnectionSettings;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Server
{
	/// <summary>
	/// Wizard for adding one or more servers.
	/// </summary>
	public class ServerRegForm : System.Windows.Forms.Form
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ServerRegForm()
		{
			// Besides building the controls, this binds serverAddress, serverPort and
			// adminUsername to saved settings with OnPropertyChanged, so their starting values
			// come from those settings.
			InitializeComponent();
		}

		#endregion

        #region UI event handlers

        /// <summary>
        /// Runs once before the form is first shown, after InitializeComponent has already loaded
        /// the bound values.
        /// </summary>
        private void ServerRegForm_Load(object sender, EventArgs e)
        {
            // The designer has no AppState, so nothing below may run at design time.
            if (DesignMode)
            {
                return;
            }
            // Layout is suspended while the fields and wizard page are set up, and resumed at the
            // end.
            SuspendLayout();
            // Copies the settings from the last login
            m_Conn.CopyProperties(AppState.ServerLink.Connection);
            m_ServerLink = new ServerLinkSession(m_Conn);
            // Initialise the wizard
            wizard.SelectedTabPageIndex = 0;
            // The first page must already be selected here so that Step is 1: Previous is
            // disabled, Next reads "Next" and the title reads "Step 1: Connection".
            UpdateUI();
            // With no saved server name, the port and username come from the current login;
            // otherwise the bound settings supply them and only the saved protocol is restored.
            if (string.IsNullOrEmpty(FtpServer.Properties.Settings.Default.RegisterServerName))
            {
                // This overwrites the port value that was loaded from the bound setting in
                // InitializeComponent.
                serverPort.EditValue = AppState.ServerLink.Connection.ServerPort;
                adminUsername.Text = AppState.ServerLink.Connection.UserName;
            }
            else
            {
                try
                {
                    // If the saved protocol cannot be parsed, the protocol copied from the current
                    // login is kept.
                    m_Conn.Protocol = (FileTransferProtocol)Enum.Parse(
                        typeof(FileTransferProtocol), 
                        FtpServer.Properties.Settings.Default.RegisterServerProtocol);
                }
                catch (Exception) 
                {
                }
            }
            // With the tab headers hidden, pages can change only through Previous, Next and Enter,
            // so the checks in ApplyAction cannot be skipped by clicking a tab.
            wizard.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            wizard.SelectedTabPageIndex = 0;
            ResumeLayout();
        }
        
        /// <summary>
        /// The dialog edits m_Conn, the connection that AddServers later uses for every host.
        /// Changes are copied back only on OK, so Cancel leaves m_Conn as it was.
        /// </summary>
        private void settings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ConnectionSettingsDialog form = new ConnectionSettingsDialog();
            form.DisableAutoTestConnection = false;
            form.LoadFrom(m_Conn);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                form.SaveTo(m_Conn);
            }
        }

		/// <summary>
		/// Current step
		/// </summary>
		int Step
		{
			// Step is one-based; the tab index is zero-based.
			get { return wizard.SelectedTabPageIndex + 1; }
			// Setting this changes the selected page, which raises SelectedPageChanged and so
			// calls UpdateUI.
			set { wizard.SelectedTabPageIndex = value - 1; }
		}

		/// <summary>
		/// The number of steps
		/// </summary>
		int StepCount
		{
			// The designer adds two pages, connectionTab and summaryTab.
			get { return wizard.TabPages.Count; }
		}

		/// <summary>
		/// If we're on the last step (Add)
		/// </summary>
		bool OnLast
		{
			// True only on summaryTab, index 1 of the two pages.
			get	{ return wizard.SelectedTabPageIndex == wizard.TabPages.Count - 1; }
		}

		/// <summary>
		/// Updates the name and enabled-ness of the buttons, and shows 
		/// the textbox for the current step
		/// </summary>
		void UpdateUI()
		{			
			// On the summary page Step is 2, so Previous is enabled, Next reads "Add" and the
			// title reads "Step 2: Details".
			previous.Enabled = (Step > 1);
			next.Text = (!OnLast ? "Next" : "Add");
			step.Text = String.Format("Step {0}: {1}", 
				Step, wizard.SelectedTabPage.Text);
		}

        /// <summary>
        /// Fires on every page change, including those made through the Step setter, so the buttons
        /// and title always match the page.
        /// </summary>
        private void panel_SelectedChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            UpdateUI();
        }

		/// <summary>
		/// Checks the current page and moves forward one step if nothing is missing.
		/// </summary>
		void ApplyAction()
		{
            string error = null;
            Control control = null;
            // Fields are checked in screen order, and only the first empty one is reported; its
            // label text becomes the message, e.g. "Please enter the server admin port.".
            if (wizard.SelectedTabPage == connectionTab)
            {
                if (serverAddress.EditValue == null || 
                    serverAddress.EditValue.ToString().Trim() == "")
                {
                    // The whole label is lowercased, so a blank address gives "Please enter the
                    // server name or ip address (use commas to separate multiple)."
                    error = labelControl1.Text.ToLower();
                }
                else if (serverPort.EditValue == null)
                {
                    // Only null is checked for the port; the editor's MinValue and MaxValue keep
                    // any entered value within 1 to 65535.
                    error = labelControl2.Text.ToLower();
                }
                else if (adminUsername.EditValue == null ||
                    adminUsername.EditValue.ToString().Trim() == "")
                {
                    error = labelControl3.Text.ToLower();
                }
                else if (adminPassword.EditValue == null ||
                    adminPassword.EditValue.ToString().Trim() == "")
                {
                    error = labelControl4.Text.ToLower();
                }
                if (error != null)
                {
                    error = "Please enter the " + error + ".";
                }
                else
                {
                    summary.Text = "Ready to add:";
                    // Each comma-separated entry is listed on its own line, with surrounding
                    // spaces trimmed.
                    foreach (string host in GetHostNames())
                    {
                        summary.Text += "\r\n  " + host;
                    }
                    summary.Text += "\r\n\r\nClick 'Add' to start:";
                }
            }
            else if (wizard.SelectedTabPage == summaryTab)
            {
                AddServers();
            }
            // control is never set here, so a successful move does not change focus.
            Moving(error, control);
        }

        /// <summary>
        /// Either reports the error and stays on the page, or advances one step and optionally
        /// focuses a control.
        /// </summary>
        void Moving(string error, Control control)
        {
            // On error the wizard stays on the current step.
            if (error != null)
            {
                new MsgBox() { Title = "Error", Text = error, Icon = MessageBoxIcon.Error }
                    .ShowDialog(this);
                return;
            }
            else
            {
                // Going past the last page is not guarded here; on the summary page next_Click
                // takes the OnLast branch and never calls ApplyAction.
                Step = Step + 1;
                if (control != null)
                {
                    control.Select();
                }
            }
        }

        #endregion

        #region ServerLink connection functions

        /// <summary>
        /// Splits the address field into hosts, e.g. " a.example ,b.example" gives "a.example" and
        /// "b.example".
        /// </summary>
        List<string> GetHostNames()
        {
            List<string> hosts = new List<string>();
            // Assumes serverAddress has a value, which the connection-page check ensures before
            // this is reached.
            string[] split = CommaSeparatedList.FromString(serverAddress.EditValue.ToString());
            foreach (string host in split)
            {
                hosts.Add(host.Trim());
            }
            return hosts;
        }

        /// <summary>
        /// Called from FormClosing, so it runs however the form is closed.
        /// </summary>
        void UpdateSettings()
        {
            // Only the protocol is stored here; the address, port and username are written to
            // settings through their data bindings as they change.
            FtpServer.Properties.Settings.Default.RegisterServerProtocol = m_Conn.Protocol.ToString();
        }

        #endregion

        #region ServerLink tasks

        /// <summary>
        /// Adds each of the entered servers, reporting progress in the summary
        /// </summary>
        private IEnumerable<RunInfo> AddServers()
        {
            // Connect in the background to keep the GUI responsive
            summary.Text = "";
            // These stay disabled until the GUI part at the end of the run decides which to enable
            // again.
            close.Enabled = next.Enabled = previous.Enabled = false;
            // Balanced by RefreshGuiState in the refresh callback near the end of this method.
            AppState.MainForm.DisplaySaveProgress();
            // The host list and result lists are built on the GUI thread, before the switch to the
            // worker.
            List<string> hosts = GetHostNames();
            List<string> added = new List<string>();
            List<string> failed = new List<string>();
            // Everything after this yield runs on a worker thread, so the buttons are disabled
            // first to stop a second run or a page change while hosts are added.
            yield return RunInfo.OnWorker();
            // Hosts are added one at a time in entry order. A failure on one host is caught inside
            // the loop, so the remaining hosts are still tried.
            foreach (string host in hosts)
            {
                try
                {
                    ShowHostStatus("Adding " + host + ":");
                    // The same connection object is reused for every host, so each field is set
                    // again on every pass.
                    m_Conn.ServerAddress = host;
                    // The spin editor's decimal value is cast to int; its limits keep it in range.
                    m_Conn.ServerPort = (int)serverPort.Value;
                    m_Conn.UserName = adminUsername.Text;
                    m_Conn.Password = adminPassword.Text;
                    // Every host is addressed at the same "/Admin" server directory.
                    m_Conn.ServerDirectory = "/Admin";
                    // The server is added first, and the cluster build that follows is then
                    // stepped through to completion.
                    AppState.ServerLink.AddServer(m_Conn);
                    string status;
                    // Polls the cluster build until it returns null, echoing each status line and
                    // waiting 500 ms between polls.
                    while ((status = AppState.ServerLink.ClusterNodeBuildNext()) != null)
                    {
                        ShowHostStatus("  " + status);
                        // Lets queued window messages run during each wait.
                        Application.DoEvents();
                        Thread.Sleep(500);
                    }
                    ShowHostStatus("  Success");
                    // A host counts as added only after the whole cluster build has finished
                    // without an exception.
                    added.Add(host);
                }
                catch (Exception e)
                {
                    // An exception from AddServer or from any poll marks the host as failed. The
                    // full exception is logged, but only its message is shown.
                    m_Logger.Error(e);
                    ShowHostStatus("  Failure:\r\n  " + e.Message);
                    failed.Add(host);
                }
                // The blank line separates the output of one host from the next.
                ShowHostStatus("");
            }
            // Back on the GUI thread before the summary and buttons are touched.
            yield return RunInfo.OnGui();
            // For example, with hosts a and b where only b fails, the summary ends with
            // "Successfully added: a" and "Failed to add: b", and the else branch below re-enables
            // all three buttons.
            if (added.Count > 0)
            {
                summary.Text += ("\r\nSuccessfully added:\r\n  " +
                    CommaSeparatedList.ToString(added, "\r\n  "));
            }
            if (failed.Count > 0)
            {
                summary.Text += ("\r\nFailed to add:\r\n  " +
                    CommaSeparatedList.ToString(failed, "\r\n  "));
            }
            ShowSummaryEnd();
            // If every host was added, only Close is left enabled; otherwise Next, Previous and
            // Close are enabled again so the entries can be changed and retried.
            if (added.Count == hosts.Count)
            {
                // The close button keeps its Cancel DialogResult; only its caption changes.
                next.Enabled = previous.Enabled = false;
                close.Enabled = true;
                close.Text = "Close";
            }
            else
            {
                next.Enabled = previous.Enabled = close.Enabled = true;
            }
            // RefreshGuiState in this callback balances the DisplaySaveProgress above, and runs whether or not
            // the refresh fails.
            AppState.ServerLink.RefreshCommitAsync(true, delegate(bool b, Exception e)
            {
                // Refresh errors are shown to the user, not thrown, and the GUI state is refreshed
                // either way.
                if (e != null)
                {
                    AppState.MainForm.BeginShowMessage(
                        "Error while updating after adding server(s)", e);
                }
                AppState.MainForm.RefreshGuiState();
            });
            // Raised once the refresh has been started, not after it completes.
            if (m_Success != null)
            {
                // Test sets this so that it can close the form and release its wait.
                m_Success();
            }
        }

        /// <summary>
        /// Logs the line at debug level, then appends it to the summary and scrolls to the end.
        /// </summary>
        void ShowHostStatus(string s)
        {
            m_Logger.Debug(s);
            // Called from the worker thread, so the text box is updated through RunGUI instead of
            // directly.
            AsyncRunner.RunGUI(new Runner(delegate()
            {
                // Each call adds one line, so an empty string gives a blank line.
                summary.Text += s + "\r\n";
                ShowSummaryEnd();
            }));
        }

        /// <summary>
        /// Moving the caret to the end and scrolling to it keeps the newest line in view.
        /// </summary>
        void ShowSummaryEnd()
        {
            // Scroll down
            summary.SelectionStart = summary.Text.Length;
            summary.SelectionLength = 0;
            summary.ScrollToCaret();
        }
        #endregion

        /// <summary>
        /// Closing raises FormClosing, which saves the protocol through UpdateSettings.
        /// </summary>
        private void cancel_Click(object sender, EventArgs e) 
            => Close();

        /// <summary>
        /// The next button has two roles: on the connection page it checks the fields and advances,
        /// and on the summary page it runs the add.
        /// </summary>
        private void next_Click(object sender, EventArgs e)
        {
            if (OnLast)
            {
                // On the last step Next starts the add run through AsyncRunner instead of moving
                // on.
                AsyncRunner.Run(AddServers());
            }
            else
            {
                ApplyAction();
            }
        }

        /// <summary>
        /// Previous is disabled on step 1 by UpdateUI, so this never sets Step to 0 from the UI.
        /// </summary>
        private void previous_Click(object sender, EventArgs e) 
            => Step = Step - 1;

        /// <summary>
        /// Attached to the four connection editors, so Enter behaves like Next only on the
        /// connection page.
        /// </summary>
        private void textControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Handled stops the key from being processed further, so Enter acts only as Next.
                e.Handled = true;
                ApplyAction();
            }
        }
        #region Test code
        /// <summary>
        /// Scripted run: fill in the fields, click Next to validate, then click Add and wait until
        /// the success callback closes the form.
        /// </summary>
        public IEnumerable<RunInfo> Test(string hostName, int port, string userName, string password)
        {
            // Each yield lets AsyncRunner trace progress or let the GUI catch up between scripted
            // actions.
            yield return RunInfo.Trace("Setting connection details");
            serverAddress.Text = hostName;
            serverPort.EditValue = port;
            adminUsername.Text = userName;
            adminPassword.Text = password;
            yield return RunInfo.UpdateGUI();
            yield return RunInfo.Trace("Next");
            // The first click is on the connection page, so it validates the fields, fills the
            // summary and moves to the summary page.
            next.PerformClick();
            yield return RunInfo.UpdateGUI();
            yield return RunInfo.Trace("Add");
            AutoResetEvent signal = new AutoResetEvent(false);
            // The callback closes the form and releases the wait below.
            m_Success = delegate() { close.PerformClick(); signal.Set(); };
            // Now on the last page, this click starts AddServers. m_Success is already set, so it
            // fires when the run ends.
            next.PerformClick();
            // Blocks the script until the success callback sets the signal.
            yield return RunInfo.WaitFor(signal);
            yield return RunInfo.UpdateGUI();
        }
        #endregion

        /// <summary>
        /// Saves the protocol setting whichever way the form is closed.
        /// </summary>
        private void ServerRegForm_FormClosing(object sender, FormClosingEventArgs e) 
            => UpdateSettings();

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns m_Conn, which was created with this container, so disposing the
            // container disposes the connection too.
            if( disposing && (components != null) )
                components.Dispose();
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.wizard = new DevExpress.XtraTab.XtraTabControl();
            this.connectionTab = new DevExpress.XtraTab.XtraTabPage();
            this.serverAddress = new DevExpress.XtraEditors.TextEdit();
            this.serverPort = new DevExpress.XtraEditors.SpinEdit();
            this.adminPassword = new Manager.Utility.PasswordTextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.adminUsername = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.summaryTab = new DevExpress.XtraTab.XtraTabPage();
            this.summary = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.close = new DevExpress.XtraEditors.SimpleButton();
            this.next = new DevExpress.XtraEditors.SimpleButton();
            this.previous = new DevExpress.XtraEditors.SimpleButton();
            this.step = new System.Windows.Forms.Label();
            this.m_Conn = new EnterpriseDT.Net.Ftp.SecureFTPConnection(this.components);
            this.settings = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizard)).BeginInit();
            this.wizard.SuspendLayout();
            this.connectionTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serverAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminUsername.Properties)).BeginInit();
            this.summaryTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.wizard);
            this.mainPanel.Controls.Add(this.titleLabel);
            this.mainPanel.Controls.Add(this.close);
            this.mainPanel.Controls.Add(this.next);
            this.mainPanel.Controls.Add(this.previous);
            this.mainPanel.Controls.Add(this.step);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(427, 381);
            this.mainPanel.TabIndex = 0;
            // 
            // wizard
            // 
            this.wizard.Location = new System.Drawing.Point(16, 50);
            this.wizard.Name = "wizard";
            this.wizard.SelectedTabPage = this.connectionTab;
            this.wizard.Size = new System.Drawing.Size(399, 290);
            this.wizard.TabIndex = 11;
            this.wizard.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.connectionTab,
            this.summaryTab});
            this.wizard.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.panel_SelectedChanged);
            // 
            // connectionTab
            // 
            this.connectionTab.Controls.Add(this.settings);
            this.connectionTab.Controls.Add(this.serverAddress);
            this.connectionTab.Controls.Add(this.serverPort);
            this.connectionTab.Controls.Add(this.adminPassword);
            this.connectionTab.Controls.Add(this.labelControl4);
            this.connectionTab.Controls.Add(this.adminUsername);
            this.connectionTab.Controls.Add(this.labelControl3);
            this.connectionTab.Controls.Add(this.labelControl2);
            this.connectionTab.Controls.Add(this.labelControl1);
            this.connectionTab.Name = "connectionTab";
            this.connectionTab.Size = new System.Drawing.Size(397, 268);
            this.connectionTab.Text = "Connection";
            // 
            // serverAddress
            // 
            this.serverAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.serverAddress.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "RegisterServerName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.serverAddress.EditValue = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.RegisterServerName;
            this.serverAddress.Location = new System.Drawing.Point(10, 24);
            this.serverAddress.Name = "serverAddress";
            this.serverAddress.Size = new System.Drawing.Size(368, 20);
            this.serverAddress.TabIndex = 1;
            this.serverAddress.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textControl_KeyUp);
            // 
            // serverPort
            // 
            this.serverPort.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "RegisterServerPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.serverPort.EditValue = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.RegisterServerPort;
            this.serverPort.Location = new System.Drawing.Point(10, 68);
            this.serverPort.Name = "serverPort";
            this.serverPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.serverPort.Properties.IsFloatValue = false;
            this.serverPort.Properties.Mask.EditMask = "N00";
            this.serverPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.serverPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.serverPort.Size = new System.Drawing.Size(86, 20);
            this.serverPort.TabIndex = 2;
            this.serverPort.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textControl_KeyUp);
            // 
            // adminPassword
            // 
            this.adminPassword.EditValue = "";
            this.adminPassword.Location = new System.Drawing.Point(10, 162);
            this.adminPassword.Name = "adminPassword";
            this.adminPassword.Properties.PasswordChar = '*';
            this.adminPassword.Size = new System.Drawing.Size(128, 20);
            this.adminPassword.TabIndex = 9;
            this.adminPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textControl_KeyUp);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(10, 147);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(113, 13);
            this.labelControl4.TabIndex = 14;
            this.labelControl4.Text = "Administrator password";
            // 
            // adminUsername
            // 
            this.adminUsername.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "RegisterServerUserName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.adminUsername.EditValue = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.RegisterServerUserName;
            this.adminUsername.Location = new System.Drawing.Point(10, 115);
            this.adminUsername.Name = "adminUsername";
            this.adminUsername.Size = new System.Drawing.Size(128, 20);
            this.adminUsername.TabIndex = 8;
            this.adminUsername.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textControl_KeyUp);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(10, 100);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(114, 13);
            this.labelControl3.TabIndex = 12;
            this.labelControl3.Text = "Administrator username";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(10, 54);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(86, 13);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "Server admin port";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControl1.Location = new System.Drawing.Point(10, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(295, 13);
            this.labelControl1.TabIndex = 7;
            this.labelControl1.Text = "Server name or IP address (use commas to separate multiple)";
            // 
            // summaryTab
            // 
            this.summaryTab.Controls.Add(this.summary);
            this.summaryTab.Controls.Add(this.label4);
            this.summaryTab.Name = "summaryTab";
            this.summaryTab.Size = new System.Drawing.Size(397, 268);
            this.summaryTab.Text = "Details";
            // 
            // summary
            // 
            this.summary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.summary.Location = new System.Drawing.Point(16, 32);
            this.summary.Multiline = true;
            this.summary.Name = "summary";
            this.summary.ReadOnly = true;
            this.summary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.summary.Size = new System.Drawing.Size(365, 219);
            this.summary.TabIndex = 3;
            this.summary.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Details:";
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(12, 10);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(110, 20);
            this.titleLabel.TabIndex = 6;
            this.titleLabel.Text = "Add a server";
            // 
            // close
            // 
            this.close.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.close.Location = new System.Drawing.Point(340, 347);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(75, 23);
            this.close.TabIndex = 10;
            this.close.Text = "Cancel";
            this.close.Click += new System.EventHandler(this.cancel_Click);
            // 
            // next
            // 
            this.next.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.next.Location = new System.Drawing.Point(259, 347);
            this.next.Name = "next";
            this.next.Size = new System.Drawing.Size(75, 23);
            this.next.TabIndex = 9;
            this.next.Text = "Next";
            this.next.Click += new System.EventHandler(this.next_Click);
            // 
            // previous
            // 
            this.previous.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.previous.Location = new System.Drawing.Point(178, 347);
            this.previous.Name = "previous";
            this.previous.Size = new System.Drawing.Size(75, 23);
            this.previous.TabIndex = 8;
            this.previous.Text = "Previous";
            this.previous.Click += new System.EventHandler(this.previous_Click);
            // 
            // step
            // 
            this.step.AutoSize = true;
            this.step.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.step.Location = new System.Drawing.Point(13, 28);
            this.step.Name = "step";
            this.step.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.step.Size = new System.Drawing.Size(146, 20);
            this.step.TabIndex = 7;
            this.step.Text = "Step 1: Connection";
            // 
            // m_Conn
            // 
            this.m_Conn.ClientPrivateKeyBytes = null;
            this.m_Conn.ParentControl = this;
            // 
            // settings
            // 
            this.settings.AutoSize = true;
            this.settings.Location = new System.Drawing.Point(10, 199);
            this.settings.Name = "settings";
            this.settings.Size = new System.Drawing.Size(81, 13);
            this.settings.TabIndex = 15;
            this.settings.TabStop = true;
            this.settings.Text = "Other settings...";
            this.settings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.settings_LinkClicked);
            // 
            // ServerRegForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.close;
            this.ClientSize = new System.Drawing.Size(427, 381);
            this.ControlBox = false;
            this.Controls.Add(this.mainPanel);
            this.Name = "ServerRegForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Server";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ServerRegForm_FormClosing);
            this.Load += new System.EventHandler(this.ServerRegForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizard)).EndInit();
            this.wizard.ResumeLayout(false);
            this.connectionTab.ResumeLayout(false);
            this.connectionTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serverAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adminUsername.Properties)).EndInit();
            this.summaryTab.ResumeLayout(false);
            this.summaryTab.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion

        #region Private variables

        /// <summary>
        /// Records host failures at error level and each status line at debug level.
        /// </summary>
        Logger m_Logger = Logger.GetLogger("ServerRegForm");

        /// <summary>
        /// A link to the server with which we are trying to connect
        /// </summary>
        ServerLinkSession m_ServerLink = null;
        /// <summary>
        /// Optional callback raised after adding has finished; set by Test.
        /// </summary>
        Runner m_Success;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.PanelControl mainPanel;
        /// <summary>
        /// The order of pages in this tab control sets the step numbers used by Step, OnLast and
        /// UpdateUI.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl wizard;
        private DevExpress.XtraTab.XtraTabPage connectionTab;
        private DevExpress.XtraTab.XtraTabPage summaryTab;
        private System.Windows.Forms.Label titleLabel;
        private DevExpress.XtraEditors.SimpleButton close;
        private DevExpress.XtraEditors.SimpleButton next;
        private DevExpress.XtraEditors.SimpleButton previous;
        private System.Windows.Forms.Label step;
        private DevExpress.XtraEditors.SpinEdit serverPort;
        private Manager.Utility.PasswordTextEdit adminPassword;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit adminUsername;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// A read-only log that shows the "Ready to add" summary before the run and the progress of
        /// each host during it.
        /// </summary>
        private System.Windows.Forms.TextBox summary;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit serverAddress;
        /// <summary>
        /// The one connection object shared by the settings dialog, the protocol setting and every
        /// host added in AddServers.
        /// </summary>
        private EnterpriseDT.Net.Ftp.SecureFTPConnection m_Conn;
        private System.Windows.Forms.LinkLabel settings;
        #endregion
    }
}
