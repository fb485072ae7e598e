/*
 * Lets the user edit the server's administrator account and its connection settings. A
 * BindingSource over the User table of a ConfigDataSet feeds the username, email and full-name
 * editors, and is filtered to the administrator's row each time the view opens. Leaving an editor
 * commits the edit, and a changed username is also copied to the live server connection. The
 * password is not bound to an editor: a dialog writes it to both the row and the connection. A
 * link toggles a split panel that holds the site settings subview and the help browser.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;

namespace EnterpriseDT.Net.FtpServer.Manager.View {
	/// <summary>
	/// Summary description for AdminView.
	/// </summary>
	public class AdminView : ViewBase {
    private EnterpriseDT.Util.Debug.Logger log = EnterpriseDT.Util.Debug.Logger.GetLogger("AdminView");
    private System.ComponentModel.IContainer components;
    private PanelControl panelControl1;
    /// <summary>
    /// Created in InitializeComponent and registered as a subview by the constructor. When the
    /// advanced panel is shown, it is pointed at the system site.
    /// </summary>
    private SiteConfigPanels.SiteConfigControl siteConfig;
    private System.Windows.Forms.LinkLabel changeAdminPassword;
    private System.Windows.Forms.BindingSource userBindingSource;
    private System.Windows.Forms.Label label1;
    private DevExpress.XtraEditors.TextEdit adminUserName;
    private System.Windows.Forms.LinkLabel showAdvanced;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser helpBrowser;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.TextEdit adminEmail;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.TextEdit adminFullName;
    /// <summary>
    /// Panel1 holds the site settings control under its heading label, and Panel2 holds the help
    /// browser. Panel2 keeps a fixed height when the container resizes. The panel starts hidden.
    /// </summary>
    private System.Windows.Forms.SplitContainer advancedPanel;

		/// <summary>
		/// InitializeComponent must run first, because siteConfig does not exist until it has run.
		/// </summary>
		public AdminView() {
      //
			// Required for Windows Form Designer support
			//
			InitializeComponent();

      //
      // Add subview
      //
      AddSubView(siteConfig);
		}

    #region Event Handlers

    /// <summary>
    /// Restrict the user binding to the administrator account.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AdminView_ViewOpening(object sender, System.ComponentModel.CancelEventArgs e) {
      // filter data table row to the administrator user
      userBindingSource.Filter = "UserID='"+ SystemGuids.AdminUser +"'";
      // Makes the first row that passes the filter current. The bound editors show this row, and
      // the password handler reads it through Current.
      userBindingSource.Position = 0;
    }

    /// <summary>
    /// Open password changing dialog. Set configuration on completion.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void changeAdminPassword_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
      // bring up dialog
      EnterpriseDT.Net.FtpServer.Manager.Utility.PasswordForm form = new EnterpriseDT.Net.FtpServer.Manager.Utility.PasswordForm();
      // The dialog starts with the password of the current connection.
      form.Password = SessionState.AppState.ServerLink.Connection.Password;
      if (form.ShowDialog(this) == DialogResult.OK) {
        // update password
        DataRowView rowview = (DataRowView)userBindingSource.Current;
        // The typed UserRow lets the Password column be set directly, since no editor is bound to
        // it.
        ConfigDataSet.UserRow user = (ConfigDataSet.UserRow)rowview.Row;
        user.Password = form.Password;

        // update command connection
        SessionState.AppState.ServerLink.Connection.Password = form.Password;

        // and notify data grid view of changes
        userBindingSource.EndEdit();

        // offer to save password
        string message = "Do you want to save the password on this computer?\n\n" + AdminConnection.ConnectForm.SaveWarningText;
        // Yes sets SaveAdminPassword to true and No sets it to false. This handler only assigns
        // the setting and does not call Save.
        if(MessageBox.Show(this, message, "Password", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
          EnterpriseDT.Net.FtpServer.Properties.Settings.Default.SaveAdminPassword = true;
        }
        else {
          EnterpriseDT.Net.FtpServer.Properties.Settings.Default.SaveAdminPassword = false;
        }
      }
    }

    /// <summary>
    /// Toggle advanced settings visibility
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void showAdvanced_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
      advancedPanel.Visible = !advancedPanel.Visible;
      // Swaps the verb in the link text. For example, "Show advanced administrator connection
      // settings" becomes "Hide advanced administrator connection settings" once the panel is
      // visible, and the reverse when it is hidden.
      showAdvanced.Text = advancedPanel.Visible? showAdvanced.Text.Replace("Show", "Hide") : showAdvanced.Text.Replace("Hide", "Show");

      // The notice appears only when the panel opens, not when it closes.
      if(advancedPanel.Visible) {
        // show message popup
        EnterpriseDT.Util.MsgBox msgBox = new EnterpriseDT.Util.MsgBox();
        msgBox.Title = "Administrator Connection Settings";
        msgBox.Text = "These setting apply only to administrator log-ins.\nThey do not apply to other logins.";
        msgBox.Icon = MessageBoxIcon.Information;
        msgBox.ShowDialog(this);
      }

      // update layout
      siteConfig.SelectedIDs = new Guid[] {SessionState.AppState.ServerLink.GetConfig().SystemSite.SiteID};
    }

    /// <summary>
    /// Set help topic
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void adminUserName_Enter(object sender, System.EventArgs e) {
      // Focusing the username editor, or hovering over either link, points the shared help browser
      // at the matching topic.
      helpBrowser.Topic = "Admin.UserName";
    }

    /// <summary>
    /// Set help topic
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void showAdvanced_MouseHover(object sender, System.EventArgs e) {
      helpBrowser.Topic = "Admin.AdvancedSettings";
    }

    /// <summary>
    /// Set help topic
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void changeAdminPassword_MouseHover(object sender, System.EventArgs e) {
      helpBrowser.Topic = "Admin.Password";
    }

    /// <summary>
    /// Show or hide help browser as needed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AdminView_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e) {
      // hide advanced settings link if not advanced edition
      showAdvanced.Visible = (int)e.Edition >= (int)EnterpriseDT.Util.License.Edition.Professional;

      // hide or show help browser
      advancedPanel.Panel2Collapsed = !e.ShowHelpBrowser;
    }

    /// <summary>
    /// Update connection
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void response_Validating(object sender, System.EventArgs e) {
      // This handler is attached to the Leave event of all three editors. Only the username is
      // copied to the connection, and only when it differs. Email and full name reach the row
      // through binding alone.
      if(SessionState.AppState.ServerLink.Connection.UserName != adminUserName.Text) {
        SessionState.AppState.ServerLink.Connection.UserName = adminUserName.Text;
      }
      // Commits the pending edit of the current row into the data table.
      userBindingSource.EndEdit();
    }

    #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The components container owns the binding source, so it is disposed only on an
			// explicit Dispose and not during finalization.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.advancedPanel = new System.Windows.Forms.SplitContainer();
      this.siteConfig = new SiteConfigPanels.SiteConfigControl();
      this.label1 = new System.Windows.Forms.Label();
      this.helpBrowser = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
      this.adminEmail = new DevExpress.XtraEditors.TextEdit();
      this.userBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.adminFullName = new DevExpress.XtraEditors.TextEdit();
      this.showAdvanced = new System.Windows.Forms.LinkLabel();
      this.adminUserName = new DevExpress.XtraEditors.TextEdit();
      this.changeAdminPassword = new System.Windows.Forms.LinkLabel();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      this.advancedPanel.Panel1.SuspendLayout();
      this.advancedPanel.Panel2.SuspendLayout();
      this.advancedPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.adminEmail.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.adminFullName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.adminUserName.Properties)).BeginInit();
      this.SuspendLayout();
      //
      // panelControl1
      //
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.advancedPanel);
      this.panelControl1.Controls.Add(this.adminEmail);
      this.panelControl1.Controls.Add(this.adminFullName);
      this.panelControl1.Controls.Add(this.showAdvanced);
      this.panelControl1.Controls.Add(this.adminUserName);
      this.panelControl1.Controls.Add(this.changeAdminPassword);
      this.panelControl1.Controls.Add(this.labelControl4);
      this.panelControl1.Controls.Add(this.labelControl3);
      this.panelControl1.Controls.Add(this.labelControl1);
      this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl1.Location = new System.Drawing.Point(0, 0);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(754, 550);
      this.panelControl1.TabIndex = 0;
      //
      // advancedPanel
      //
      this.advancedPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)));
      this.advancedPanel.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.advancedPanel.Location = new System.Drawing.Point(6, 107);
      this.advancedPanel.Name = "advancedPanel";
      this.advancedPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
      //
      // advancedPanel.Panel1
      //
      this.advancedPanel.Panel1.Controls.Add(this.siteConfig);
      this.advancedPanel.Panel1.Controls.Add(this.label1);
      //
      // advancedPanel.Panel2
      //
      this.advancedPanel.Panel2.Controls.Add(this.helpBrowser);
      this.advancedPanel.Size = new System.Drawing.Size(401, 440);
      this.advancedPanel.SplitterDistance = 340;
      this.advancedPanel.TabIndex = 14;
      this.advancedPanel.Visible = false;
      //
      // siteConfig
      //
      this.siteConfig.CompactMode = false;
      this.siteConfig.Dock = System.Windows.Forms.DockStyle.Fill;
      this.siteConfig.ShowDetails = true;
      this.siteConfig.IsSubView = false;
      this.siteConfig.Location = new System.Drawing.Point(0, 13);
      this.siteConfig.Name = "siteConfig";
      this.siteConfig.Size = new System.Drawing.Size(401, 327);
      this.siteConfig.TabIndex = 0;
      //
      // label1
      //
      this.label1.AutoSize = true;
      this.label1.Dock = System.Windows.Forms.DockStyle.Top;
      this.label1.Location = new System.Drawing.Point(0, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(220, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "Advanced Administrator Connection Settings:";
      //
      // helpBrowser
      //
      this.helpBrowser.CloseVisible = true;
      this.helpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
      this.helpBrowser.Location = new System.Drawing.Point(0, 0);
      this.helpBrowser.Name = "helpBrowser1";
      this.helpBrowser.Size = new System.Drawing.Size(401, 96);
      this.helpBrowser.TabIndex = 9;
      this.helpBrowser.Topic = null;
      //
      // adminEmail
      //
      this.adminEmail.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userBindingSource, "Email", true));
      this.adminEmail.Location = new System.Drawing.Point(6, 62);
      this.adminEmail.Name = "adminEmail";
      this.adminEmail.Size = new System.Drawing.Size(175, 20);
      this.adminEmail.TabIndex = 3;
      this.adminEmail.Leave += new System.EventHandler(this.response_Validating);
      //
      // userBindingSource
      //
      this.userBindingSource.DataMember = "User";
      this.userBindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
      //
      // adminFullName
      //
      this.adminFullName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userBindingSource, "FullName", true));
      this.adminFullName.Location = new System.Drawing.Point(187, 62);
      this.adminFullName.Name = "adminFullName";
      this.adminFullName.Size = new System.Drawing.Size(152, 20);
      this.adminFullName.TabIndex = 4;
      this.adminFullName.Leave += new System.EventHandler(this.response_Validating);
      //
      // showAdvanced
      //
      this.showAdvanced.AutoSize = true;
      this.showAdvanced.Location = new System.Drawing.Point(4, 91);
      this.showAdvanced.Name = "showAdvanced";
      this.showAdvanced.Size = new System.Drawing.Size(242, 13);
      this.showAdvanced.TabIndex = 6;
      this.showAdvanced.TabStop = true;
      this.showAdvanced.Text = "Show advanced administrator connection settings";
      this.showAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.showAdvanced_LinkClicked);
      this.showAdvanced.MouseHover += new System.EventHandler(this.showAdvanced_MouseHover);
      //
      // adminUserName
      //
      this.adminUserName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.userBindingSource, "UserName", true));
      this.adminUserName.Location = new System.Drawing.Point(6, 21);
      this.adminUserName.Name = "adminUserName";
      this.adminUserName.Size = new System.Drawing.Size(115, 20);
      this.adminUserName.TabIndex = 1;
      this.adminUserName.Enter += new System.EventHandler(this.adminUserName_Enter);
      this.adminUserName.Leave += new System.EventHandler(this.response_Validating);
      //
      // changeAdminPassword
      //
      this.changeAdminPassword.AutoSize = true;
      this.changeAdminPassword.Location = new System.Drawing.Point(143, 24);
      this.changeAdminPassword.Name = "changeAdminPassword";
      this.changeAdminPassword.Size = new System.Drawing.Size(154, 13);
      this.changeAdminPassword.TabIndex = 2;
      this.changeAdminPassword.TabStop = true;
      this.changeAdminPassword.Text = "Change administrator password";
      this.changeAdminPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.changeAdminPassword_LinkClicked);
      this.changeAdminPassword.MouseHover += new System.EventHandler(this.changeAdminPassword_MouseHover);
      //
      // labelControl4
      //
      this.labelControl4.Location = new System.Drawing.Point(7, 48);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(132, 13);
      this.labelControl4.TabIndex = 13;
      this.labelControl4.Text = "Administrator email address";
      //
      // labelControl3
      //
      this.labelControl3.Location = new System.Drawing.Point(188, 48);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(110, 13);
      this.labelControl3.TabIndex = 11;
      this.labelControl3.Text = "Administrator full name";
      //
      // labelControl1
      //
      this.labelControl1.Location = new System.Drawing.Point(7, 7);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(114, 13);
      this.labelControl1.TabIndex = 5;
      this.labelControl1.Text = "Administrator username";
      //
      // AdminView
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelControl1);
      this.HelpBrowser = this.helpBrowser;
      this.Name = "AdminView";
      this.Size = new System.Drawing.Size(754, 550);
      this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.AdminView_ViewOpening);
      this.InterfaceSwitched += new EnterpriseDT.Net.FtpServer.Manager.View.InterfaceSwitchedEventHandler(this.AdminView_InterfaceSwitched);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      this.advancedPanel.Panel1.ResumeLayout(false);
      this.advancedPanel.Panel1.PerformLayout();
      this.advancedPanel.Panel2.ResumeLayout(false);
      this.advancedPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.adminEmail.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.adminFullName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.adminUserName.Properties)).EndInit();
      this.ResumeLayout(false);

    }
		#endregion
	}
}
