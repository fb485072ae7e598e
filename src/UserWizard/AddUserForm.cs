/*
 * Runs a four-page wizard that adds one new user row to the shared configuration dataset and
 * collects its name, optional details, password and home folder (or per-site home folders), then
 * shows a summary. Load creates the row, opens an edit on it and points siteBindingSource1 at it
 * so the text boxes write into it. NextPage checks the current page before moving on, and ending
 * the row's edit reports a taken name as a ConstraintException. Apply pushes the bindings, copies
 * the password and hands the home-folder choice to the userHome control and ConfigBuilder; Cancel
 * deletes the row. AutoFillUser clicks through the same buttons for scripted runs.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;

using EnterpriseDT.Net.FtpServer.FileSystem;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.View.User;
using EnterpriseDT.Net.FtpServer.Utility;

using PasswordControls;
using SessionState;
using SiteUserHome;

namespace UserWizard {
  /// <summary>
  /// Displays a setup wizard for a new non-Windows user account.
  /// </summary>
  internal class AddUserForm : BaseUserForm {
    /// <summary>
    /// Written to only by Apply's general catch, through MsgBox.ShowAndLog.
    /// </summary>
    private Logger log = Logger.GetLogger("NewUserForm");
    /// <summary>
    /// The row being built: created in Load, exposed through User, deleted by Cancel, and stays
    /// null if Load never ran.
    /// </summary>
    private ConfigDataSet.UserRow user;
    /// <summary>
    /// userName's first binding, captured at the end of Load; NextPage calls WriteValue on it so
    /// the trimmed name reaches the row before EndEdit checks it.
    /// </summary>
    private Binding nameBinding;

    #region Ctors

    /// <summary>
    /// Initializes a new instance of the <see cref="AddUserForm"/> class.
    /// </summary>
    public AddUserForm() : base() {
      InitializeComponent();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AddUserForm"/> class.
    /// </summary>
    /// <param name="login">The folder node of the login who is creating the user-account.</param>
    public AddUserForm(FileSystemHost.FolderNode login) : base((IFileSystemNode)login) {
      InitializeComponent();
    }

    #endregion

    #region Form events

    private void NewUserForm_Load(object sender, EventArgs e) {
      this.SuspendLayout();

      // Inject a new user into the dataset.
      user = ServerSetup.ConfigBuilder.CreateNewUser();
      // The framework's binding begins an edit of the row before it writes to it, so that a name
      // another user has is refused at EndEdit in NextPage (Mono's writes to the row at once).
      user.BeginEdit();
      // A one-element array limits the home-folder control to this user; SameHomeFolder starts
      // true, and FormClosing saves whatever it ends as.
      userHome.UserRows = new ConfigDataSet.UserRow[] { user };
      userHome.SameHomeFolder = true;
      
      // With headers hidden, pages change only through the buttons, Enter and PageNumber, so each
      // forward step goes through NextPage's checks.
      this.wizard.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
      this.wizard.SelectedTabPageIndex = 0;

      // Bind the user-name field to the user dataset.
      this.siteBindingSource.DataSource = this.siteBindingSource1.DataSource = AppState.ServerLink.GetConfig();
      // Find returns the list index of the row whose UserID matches, so the bound text boxes edit
      // the new row and no other.
      this.siteBindingSource1.Position = this.siteBindingSource1.Find("UserID", this.user.UserID);

      // Update the navigation buttons and the step caption.
      this.UpdateDisplay();

      // Set the current input focus.
      this.userName.Select();

      // There are different tasks if several sites are available.
      homeDirTab.Text = IsSingleSiteMode ? "Select home folder" : "Select sites and home-folders";

      this.ResumeLayout();

      // Hold on to this binding for forcing a value write early.
      this.nameBinding = this.userName.DataBindings[0];
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the user the wizard has set up.
    /// </summary>
    /// <value>The user.</value>
    public ConfigDataSet.UserRow User {
      get { return this.user; }
    }

    #endregion

    #region Navigation

    private int PageNumber {
      // Maps the zero-based tab index to a one-based page: index 2 is page 3. Setting it raises
      // SelectedPageChanging, which may cancel the move.
      get { return this.wizard.SelectedTabPageIndex + 1; }
      set { this.wizard.SelectedTabPageIndex = value - 1; }
    }

    private int PageCount {
      get { return this.wizard.TabPages.Count; }
    }

    private bool IsLastPage {
      // With four tab pages the last is index 3, the summary page.
      get { return this.wizard.SelectedTabPageIndex == this.wizard.TabPages.Count - 1; }
    }

    private void UpdateDisplay() {
      // On index 1 the caption reads "Step 2: Set Authentication"; Next becomes Apply only on the
      // summary page.
      this.previous.Enabled = this.PageNumber > 1;
      this.next.Text = this.IsLastPage ? "Apply" : "Next";
      this.step.Text = string.Format("Step {0}: {1}", this.PageNumber, this.wizard.SelectedTabPage.Text);
    }

    private void wizard_KeyDown(object sender, KeyEventArgs e) {
      // Swallows arrow keys so the tab control cannot switch pages itself.
      if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left) {
        e.Handled = true;
      }
    }

    private void wizard_SelectedPageChanging(object sender, TabPageChangingEventArgs e) {
      try {
        // Every page change, forward or back, ends the row's edit; if that throws, the message is
        // shown and the change is cancelled, keeping the current page.
        this.user.EndEdit();
      } catch (Exception error) {
        MsgBox.Show(this, error.Message, "Validation Error", MessageBoxIcon.Hand);
        e.Cancel = true;
      }
    }

    private void wizard_SelectedPageChanged(object sender, TabPageChangedEventArgs e) {
      this.UpdateDisplay();
    }

    private void NextPage() {
      string error = null;
      Control focus = null;

      // Validate the current page.
      if (this.wizard.SelectedTabPage == this.usernameTab) {
        // Trim first, then WriteValue, so the row holds the trimmed name before EndEdit compares
        // it with other users.
        this.userName.Text = this.userName.Text.Trim();
        this.nameBinding.WriteValue();
        if (this.userName.Text == "") {
          error = "Please enter a username.";
        }
        // Focus goes to the password box only if the page is accepted.
        focus = this.passwordControl1;
        try {
          this.user.EndEdit();
        } catch (System.Data.ConstraintException x) {
          // The name is another user's; the row is edited again for the next name.
          error = x.Message;
          this.user.BeginEdit();
        }
      } else if (this.wizard.SelectedTabPage == this.authTab) {
        // Returns null when the password is acceptable, otherwise the message to show.
        error = this.passwordControl1.ValidatePassword(true, false);
      } else if (this.wizard.SelectedTabPage == this.homeDirTab) {
        // Only the out value is used; null means the selection is acceptable.
        this.userHome.TryGetHomeFolderError(out error);
      }

      // If some kind of error occurs, display it.
      if (error != null) {
        // Returning here leaves the page unchanged so the user can correct the input.
        new MsgBox { Title = "Error", Text = error, Icon = MessageBoxIcon.Hand }.ShowDialog(this);
        return;
      }

      // Display any appropriate page.
      this.PageNumber++;

      if (focus != null) {
        focus.Select();
      }

      if (this.IsLastPage) {
        // Rebuilt each time the summary page is reached, so changes made after going back are
        // shown.
        this.summary.Text = this.BuildSummary().ToString();
        this.next.Select();
      }
    }

    /// <summary>
    /// Reads the text boxes directly; an empty optional field is shown as "(none)".
    /// </summary>
    private string BuildSummary() {
      StringBuilder summary = new StringBuilder();

      summary.AppendFormat("Username:\n  {0}\n\n", this.userName.Text);
      summary.AppendFormat("Full name:\n  {0}\n\n", this.fullName.Text != "" ? this.fullName.Text : "(none)");
      summary.AppendFormat("Description:\n  {0}\n\n", this.description.Text != "" ? this.description.Text : "(none)");
      summary.AppendFormat("E-mail:\n  {0}\n\n", this.email.Text != "" ? this.email.Text : "(none)");

      if (IsSingleSiteMode) {
        // In single-site mode the user's row for the one non-system site is the one shown.
        ConfigDataSet.SiteUserRow sur = this.user[ServerSetup.ConfigBuilder.GetFirstNonSystemSite()];
        string path;

        if (this.userHome.UseDefaultHomeFolder) {
          // In single-site mode the default site is used, so its default home folder applies.
          AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, DefaultHomeDirNode.Identifier);
          // The path comes from the site's default home-folder row combined with the user name.
          path = HomeFolderUi.UserHomeControl.GetHomeFolderPath(sur.SiteRow.DefaultHomeDirRow, user.UserName);
        } else {
          // Display the path of the selected folder node.
          path = this.userHome.SelectedHomeFolder.GetPath(AppState.ServerLink.Session);
        }

        summary.AppendFormat("Home folder:\n  {0}\n\n", path);
      } else {
        summary.AppendLine("Sites:");
        int count = 0;
        // Only enabled site rows are listed; count lets "(none)" be written when there are none.
        foreach (ConfigDataSet.SiteUserRow sur in this.user.GetSiteUserRows()) {
          if (sur.Enabled) {
            count++;
            summary.Append("  ").Append(sur.SiteRow.Name).Append(" - ");
            // Three cases: a shared default folder, or a per-site row with no node, gives the
            // site's default path; a per-site row with a node shows that node's path; otherwise
            // the one shared selected folder is shown.
            if (this.userHome.SameHomeFolder && this.userHome.UseDefaultHomeFolder
              || (!this.userHome.SameHomeFolder && sur.IsNodeIDNull())) {
              summary.Append(HomeFolderUi.UserHomeControl.GetHomeFolderPath(sur.SiteRow.DefaultHomeDirRow, user.UserName));
            } else if (!this.userHome.SameHomeFolder && !sur.IsNodeIDNull()) {
              summary.Append(AppState.ServerLink.GetFileSystem().GetNode(
                AppState.ServerLink.Session, sur.NodeID).GetPath(
                AppState.ServerLink.Session));
            } else {
              summary.Append(this.userHome.SelectedHomeFolder.GetPath(AppState.ServerLink.Session));
            }
            summary.AppendLine();
          }
        }
        if (count == 0) {
          summary.Append("  (none)");
        }
        summary.AppendLine().AppendLine();
      }

      return summary.ToString();
    }

    /// <summary>
    /// The designer also wires this handler to the text boxes, password control, home control and
    /// summary.
    /// </summary>
    private void wizard_KeyUp(object sender, KeyEventArgs e) {
      // Enter in any field but the description, where it starts a new line, acts like Next but,
      // unlike the button, never applies on the last page because NextPage has no apply branch.
      if (e.KeyCode == Keys.Return && sender != this.description) {
        e.Handled = true;
        this.NextPage();
      }
    }

    private void previousButton(object sender, EventArgs e) {
      // Previous is disabled on page 1 by UpdateDisplay, so this never goes below index 0 from the
      // button.
      this.PageNumber--;
    }

    private void nextButtonClick(object sender, EventArgs e) {
      if (!this.IsLastPage) {
        this.NextPage();
      } else {
        // A failed Apply leaves the form open with its row intact.
        if (this.Apply()) {
          this.DialogResult = DialogResult.OK;
          this.Close();
        } else {
          // The form hasn't closed, so go back to the previous page.
          this.PageNumber--;
        }
      }
    }

    private void cancelButton_Click(object sender, EventArgs e) {
      this.Cancel();
    }

    private void Cancel() {
      // Null when Load never ran, so there is nothing to remove.
      if (this.user != null) {
        try {
          // Constraint checks are off while the row is deleted so a check cannot block the
          // removal; finally turns them back on even if Delete throws.
          this.user.Table.DataSet.EnforceConstraints = false;
          this.user.Delete();
        } finally {
          this.user.Table.DataSet.EnforceConstraints = true;
        }
      }
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    #endregion

    #region Form logic

    /// <summary>
    /// True only when ConfigBuilder accepts the home folders; any failure shows a message and
    /// returns false.
    /// </summary>
    private bool Apply() {
      try {
        // Ensure that the name is correct
        this.siteBindingSource1.EndEdit();
        
        // Ensure that the password is set
        this.user.Password = this.passwordControl1.Password;
        
        // Apply the home folder selection to the user
        if (!this.userHome.ApplyToUsers()) {
          // The home control rejected the selection, so the account is not created.
          return false;
        }
        
        // Perform account creation
        ConfigDataSet.NodeRow homeNode = this.userHome.SameHomeFolder && !this.userHome.UseDefaultHomeFolder
          ? this.userHome.SelectedHomeFolder.GetNodeRow() : null;
        // homeNode is set only for one shared, non-default folder; otherwise it is null and the
        // site-user rows carry the choice.
        return ServerSetup.ConfigBuilder.ApplyHomeDirToSiteUsers(this.user, this.userHome.SameHomeFolder, homeNode, this);
      } catch (ConfigException e) {
        MsgBox.Show(this, e.Message, "Configuration Error", MessageBoxIcon.Hand);
        return false;
      } catch (Exception e) {
        MsgBox.ShowAndLog(this, e, log);
        return false;
      }
    }

    private void NewUserForm_FormClosing(object sender, FormClosingEventArgs e) {
      // Runs on every close, Cancel included, so the last shared-folder choice becomes the default
      // for the next wizard.
      EnterpriseDT.Net.FtpServer.Properties.Settings.Default.SameHomeForAllSites = this.userHome.SameHomeFolder;
    }

    #endregion

    #region Auto-fill

    // Simulates a complete user registration - used by the auto-fill engine.
    public IEnumerable<RunInfo> AutoFillUser(string name, string password) {
      // Each yield returns control to the auto-fill engine; the code up to the next yield runs on
      // the following step.
      yield return RunInfo.Trace("Setting name");
      this.userName.Text = name;

      yield return RunInfo.UpdateGUI();
      yield return RunInfo.Trace("Next (user-name)");
      this.next.PerformClick();

      this.passwordControl1.Password = password;

      yield return RunInfo.UpdateGUI();
      yield return RunInfo.Trace("Next (password)");
      this.next.PerformClick();

      yield return RunInfo.UpdateGUI();
      yield return RunInfo.Trace("Next (home folder)");
      this.next.PerformClick();

      // The last click applies the new user and closes the form.
      yield return RunInfo.UpdateGUI();

      // The handler is attached before the last click because that click's Apply closes the form;
      // WaitFor lets the engine hold until the signal is set.
      AutoResetEvent signal = new AutoResetEvent(false);
      this.FormClosed += (sender, e) => signal.Set();
      this.next.PerformClick();
      yield return RunInfo.Trace("Waiting for form");
      yield return RunInfo.WaitFor(signal);
      yield return RunInfo.Trace("Form closed");

      yield return RunInfo.UpdateGUI();
    }

    #endregion

    #region Designer

    private IContainer components;
    private Label titleLabel;
    private PanelControl panelControl1;
    private SimpleButton cancel;
    private SimpleButton next;
    private SimpleButton previous;
    private Label step;
    private TextBox userName;
    private Label label1;
    private RichTextBox summary;
    private Label label4;
    private TextBox description;
    private Label label5;
    private TextBox fullName;
    private Label fullNameLabel;
    /// <summary>
    /// Bound to the Site table; Load swaps its data source for the live config.
    /// </summary>
    private BindingSource siteBindingSource;
    private BindingSource siteBindingSource1;
    private BindingSource siteUserBindingSource;
    private XtraTabControl wizard;
    private XtraTabPage usernameTab;
    private XtraTabPage authTab;
    private XtraTabPage homeDirTab;
    private XtraTabPage summaryTab;
    private TextBox email;
    private Label label6;
    private SiteUserHomeControl userHome;
    private PasswordEntryControl passwordControl1;

    /// <summary>
    /// components owns the three binding sources, so they are released here.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The order of the AddRange of tab pages sets the page numbers: name, authentication, home
    /// folder, summary. AcceptsReturn on description lets Enter add a line there, matching
    /// wizard_KeyUp's exclusion.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.description = new TextBox();
      this.siteBindingSource1 = new BindingSource(this.components);
      this.label5 = new Label();
      this.fullName = new TextBox();
      this.fullNameLabel = new Label();
      this.userName = new TextBox();
      this.label1 = new Label();
      this.siteUserBindingSource = new BindingSource(this.components);
      this.siteBindingSource = new BindingSource(this.components);
      this.label4 = new Label();
      this.summary = new RichTextBox();
      this.titleLabel = new Label();
      this.panelControl1 = new PanelControl();
      this.wizard = new XtraTabControl();
      this.usernameTab = new XtraTabPage();
      this.email = new TextBox();
      this.label6 = new Label();
      this.authTab = new XtraTabPage();
      this.passwordControl1 = new PasswordEntryControl();
      this.homeDirTab = new XtraTabPage();
      this.userHome = new SiteUserHomeControl();
      this.summaryTab = new XtraTabPage();
      this.cancel = new SimpleButton();
      this.next = new SimpleButton();
      this.previous = new SimpleButton();
      this.step = new Label();
      ((ISupportInitialize)(this.siteBindingSource1)).BeginInit();
      ((ISupportInitialize)(this.siteUserBindingSource)).BeginInit();
      ((ISupportInitialize)(this.siteBindingSource)).BeginInit();
      ((ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((ISupportInitialize)(this.wizard)).BeginInit();
      this.wizard.SuspendLayout();
      this.usernameTab.SuspendLayout();
      this.authTab.SuspendLayout();
      this.homeDirTab.SuspendLayout();
      this.summaryTab.SuspendLayout();
      this.SuspendLayout();
      // 
      // description
      // 
      this.description.AcceptsReturn = true;
      this.description.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.description.DataBindings.Add(new Binding("Text", this.siteBindingSource1, "Description", true));
      this.description.Location = new Point(13, 124);
      this.description.Multiline = true;
      this.description.Name = "description";
      this.description.Size = new Size(365, 45);
      this.description.TabIndex = 5;
      this.description.KeyUp += new KeyEventHandler(this.wizard_KeyUp);
      // 
      // siteBindingSource1
      // 
      this.siteBindingSource1.DataMember = "User";
      this.siteBindingSource1.DataSource = new ConfigDataSet();
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new Point(10, 108);
      this.label5.Name = "label5";
      this.label5.Size = new Size(106, 13);
      this.label5.TabIndex = 4;
      this.label5.Text = "Description (optional)";
      // 
      // fullName
      // 
      this.fullName.DataBindings.Add(new Binding("Text", this.siteBindingSource1, "FullName", true));
      this.fullName.Location = new Point(13, 75);
      this.fullName.Name = "fullName";
      this.fullName.Size = new Size(178, 20);
      this.fullName.TabIndex = 3;
      this.fullName.KeyUp += new KeyEventHandler(this.wizard_KeyUp);
      // 
      // fullNameLabel
      // 
      this.fullNameLabel.AutoSize = true;
      this.fullNameLabel.Location = new Point(10, 59);
      this.fullNameLabel.Name = "fullNameLabel";
      this.fullNameLabel.Size = new Size(98, 13);
      this.fullNameLabel.TabIndex = 2;
      this.fullNameLabel.Text = "Full name (optional)";
      // 
      // userName
      // 
      this.userName.DataBindings.Add(new Binding("Text", this.siteBindingSource1, "UserName", true));
      this.userName.Location = new Point(13, 26);
      this.userName.Name = "userName";
      this.userName.Size = new Size(100, 20);
      this.userName.TabIndex = 1;
      this.userName.KeyUp += new KeyEventHandler(this.wizard_KeyUp);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new Point(10, 10);
      this.label1.Name = "label1";
      this.label1.Size = new Size(55, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Username";
      // 
      // siteUserBindingSource
      // 
      this.siteUserBindingSource.DataMember = "FK_User_SiteUser";
      this.siteUserBindingSource.DataSource = this.siteBindingSource1;
      // 
      // siteBindingSource
      // 
      this.siteBindingSource.DataMember = "Site";
      this.siteBindingSource.DataSource = new ConfigDataSet();
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new Point(10, 10);
      this.label4.Name = "label4";
      this.label4.Size = new Size(53, 13);
      this.label4.TabIndex = 0;
      this.label4.Text = "Summary:";
      // 
      // summary
      // 
      this.summary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.summary.BackColor = Color.White;
      this.summary.BorderStyle = BorderStyle.None;
      this.summary.Location = new Point(13, 26);
      this.summary.Name = "summary";
      this.summary.ReadOnly = true;
      this.summary.Size = new Size(367, 223);
      this.summary.TabIndex = 1;
      this.summary.TabStop = false;
      this.summary.Text = "";
      this.summary.WordWrap = false;
      this.summary.KeyUp += new KeyEventHandler(this.wizard_KeyUp);
      // 
      // titleLabel
      // 
      this.titleLabel.AutoSize = true;
      this.titleLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.titleLabel.Location = new Point(12, 9);
      this.titleLabel.Name = "titleLabel";
      this.titleLabel.Size = new Size(208, 20);
      this.titleLabel.TabIndex = 1;
      this.titleLabel.Text = "Add a non-Windows user";
      // 
      // panelControl1
      // 
      this.panelControl1.Controls.Add(this.wizard);
      this.panelControl1.Controls.Add(this.titleLabel);
      this.panelControl1.Controls.Add(this.cancel);
      this.panelControl1.Controls.Add(this.next);
      this.panelControl1.Controls.Add(this.previous);
      this.panelControl1.Controls.Add(this.step);
      this.panelControl1.Dock = DockStyle.Fill;
      this.panelControl1.Location = new Point(0, 0);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new Size(427, 381);
      this.panelControl1.TabIndex = 2;
      // 
      // wizard
      // 
      this.wizard.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.wizard.HeaderButtonsShowMode = TabButtonShowMode.WhenNeeded;
      this.wizard.Location = new Point(16, 50);
      this.wizard.Name = "wizard";
      this.wizard.SelectedTabPage = this.usernameTab;
      this.wizard.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
      this.wizard.Size = new Size(399, 290);
      this.wizard.TabIndex = 6;
      this.wizard.TabPages.AddRange(new XtraTabPage[] {
        this.usernameTab,
        this.authTab,
        this.homeDirTab,
        this.summaryTab});
      this.wizard.TabStop = false;
      this.wizard.SelectedPageChanged += new TabPageChangedEventHandler(this.wizard_SelectedPageChanged);
      this.wizard.SelectedPageChanging += new TabPageChangingEventHandler(this.wizard_SelectedPageChanging);
      this.wizard.KeyDown += new KeyEventHandler(this.wizard_KeyDown);
      // 
      // usernameTab
      // 
      this.usernameTab.Controls.Add(this.email);
      this.usernameTab.Controls.Add(this.label6);
      this.usernameTab.Controls.Add(this.description);
      this.usernameTab.Controls.Add(this.userName);
      this.usernameTab.Controls.Add(this.label5);
      this.usernameTab.Controls.Add(this.label1);
      this.usernameTab.Controls.Add(this.fullName);
      this.usernameTab.Controls.Add(this.fullNameLabel);
      this.usernameTab.Name = "usernameTab";
      this.usernameTab.Size = new Size(393, 264);
      this.usernameTab.Text = "Set Username";
      // 
      // email
      // 
      this.email.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.email.DataBindings.Add(new Binding("Text", this.siteBindingSource1, "Email", true));
      this.email.Location = new Point(13, 197);
      this.email.Name = "email";
      this.email.Size = new Size(365, 20);
      this.email.TabIndex = 7;
      this.email.KeyUp += new KeyEventHandler(this.wizard_KeyUp);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new Point(10, 181);
      this.label6.Name = "label6";
      this.label6.Size = new Size(81, 13);
      this.label6.TabIndex = 6;
      this.label6.Text = "E-mail (optional)";
      // 
      // authTab
      // 
      this.authTab.Controls.Add(this.passwordControl1);
      this.authTab.Name = "authTab";
      this.authTab.Size = new Size(393, 264);
      this.authTab.Text = "Set Authentication";
      // 
      // passwordControl1
      // 
      this.passwordControl1.Location = new Point(12, 15);
      this.passwordControl1.MinimumSize = new Size(115, 120);
      this.passwordControl1.Name = "passwordControl1";
      this.passwordControl1.Password = "";
      this.passwordControl1.Size = new Size(115, 120);
      this.passwordControl1.TabIndex = 0;
      this.passwordControl1.KeyUp += new KeyEventHandler(this.wizard_KeyUp);
      // 
      // homeDirTab
      // 
      this.homeDirTab.Controls.Add(this.userHome);
      this.homeDirTab.Name = "homeDirTab";
      this.homeDirTab.Size = new Size(393, 264);
      this.homeDirTab.Text = "Select Home Folder";
      // 
      // userHome
      // 
      this.userHome.Dock = DockStyle.Fill;
      this.userHome.Location = new Point(0, 0);
      this.userHome.Name = "userHome";
      this.userHome.SetAllowEditing(true);
      this.userHome.Size = new Size(393, 264);
      this.userHome.TabIndex = 0;
      this.userHome.KeyUp += new KeyEventHandler(this.wizard_KeyUp);
      // 
      // summaryTab
      // 
      this.summaryTab.Controls.Add(this.label4);
      this.summaryTab.Controls.Add(this.summary);
      this.summaryTab.Name = "summaryTab";
      this.summaryTab.Size = new Size(393, 264);
      this.summaryTab.Text = "Verify Details";
      // 
      // cancel
      // 
      this.cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.cancel.Location = new Point(340, 346);
      this.cancel.Name = "cancel";
      this.cancel.Size = new Size(75, 23);
      this.cancel.TabIndex = 5;
      this.cancel.Text = "Cancel";
      this.cancel.Click += new EventHandler(this.cancelButton_Click);
      // 
      // next
      // 
      this.next.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.next.Location = new Point(259, 346);
      this.next.Name = "next";
      this.next.Size = new Size(75, 23);
      this.next.TabIndex = 4;
      this.next.Text = "Next";
      this.next.Click += new EventHandler(this.nextButtonClick);
      // 
      // previous
      // 
      this.previous.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.previous.Location = new Point(178, 346);
      this.previous.Name = "previous";
      this.previous.Size = new Size(75, 23);
      this.previous.TabIndex = 3;
      this.previous.Text = "Previous";
      this.previous.Click += new EventHandler(this.previousButton);
      // 
      // step
      // 
      this.step.AutoSize = true;
      this.step.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.step.Location = new Point(13, 27);
      this.step.Name = "step";
      this.step.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
      this.step.Size = new Size(144, 20);
      this.step.TabIndex = 2;
      this.step.Text = "Step 1: User-name";
      // 
      // AddUserForm
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(427, 381);
      this.ControlBox = false;
      this.Controls.Add(this.panelControl1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new Size(443, 397);
      this.Name = "NewUserForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Add User";
      this.FormClosing += new FormClosingEventHandler(this.NewUserForm_FormClosing);
      this.Load += new EventHandler(this.NewUserForm_Load);
      ((ISupportInitialize)(this.siteBindingSource1)).EndInit();
      ((ISupportInitialize)(this.siteUserBindingSource)).EndInit();
      ((ISupportInitialize)(this.siteBindingSource)).EndInit();
      ((ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      ((ISupportInitialize)(this.wizard)).EndInit();
      this.wizard.ResumeLayout(false);
      this.usernameTab.ResumeLayout(false);
      this.usernameTab.PerformLayout();
      this.authTab.ResumeLayout(false);
      this.homeDirTab.ResumeLayout(false);
      this.summaryTab.ResumeLayout(false);
      this.summaryTab.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
