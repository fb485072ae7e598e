/*
 * Edits several configured users at once in a vertical property grid. Setting SelectedIDs looks
 * the IDs up in the server's configuration and keeps the matching rows. The grid's flag rows are
 * unbound, so each value is read and written in the CustomUnboundData handler. That handler merges
 * the users' values on read and writes to all of the users on change. Home folders are not edited
 * in the grid but in a separate dialog, and a focused row selects a help topic.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using EnterpriseDT.Net.FtpServer.Config;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
    /// <summary>
    /// Editor for several users at once: the settings they share, each shown blank where the
    /// users differ; a change is made on every selected user.
    /// </summary>
    public class MultiUserPropView : UserPropViewBase
    {
        // the users edited
        private List<ConfigDataSet.UserRow> selectedUsers = new List<ConfigDataSet.UserRow>();
        /// <summary>
        /// The designer's title holds the "%Count%" placeholder; keeping the original lets each new
        /// selection replace it again.
        /// </summary>
        private string titleLabelText;

        // designer fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSource;
        private DevExpress.XtraVerticalGrid.VGridControl propertyGrid;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editHomeDir;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catProtocol;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editFTPEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editFTPSEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editSFTPEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editSCPEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editSSHTerminalEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editHTTPEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editHTTPSEnabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit dirEdit;
        private System.Windows.Forms.Label title;

        public MultiUserPropView()
        {
            InitializeComponent();
            // This must be read before any selection changes the title text.
            titleLabelText = title.Text;
        }

        public override IList<Guid> SelectedIDs
        {
            set
            {
                // IDs with no user in the configuration are dropped, so Count can be lower than
                // the number of IDs given.
                selectedUsers.Clear();
                ConfigDataSet config = AppState.ServerLink.GetConfig();
                foreach (Guid userID in value)
                {
                    ConfigDataSet.UserRow user = config.User.FindByUserID(userID);
                    if (user != null)
                        selectedUsers.Add(user);
                }
                title.Text = titleLabelText.Replace("%Count%", selectedUsers.Count.ToString());
                propertyGrid.Enabled = selectedUsers.Count > 0;
                // Resetting the binding and refreshing the grid make it read every row again
                // through CustomUnboundData, now for the new users.
                bindingSource.ResetBindings(false);
                propertyGrid.RefreshDataSource();
            }
        }

        public override DevExpress.XtraVerticalGrid.VGridControl GridControl
        {
            get { return propertyGrid; }
        }

        /// <summary>
        /// No single row is shown.
        /// </summary>
        public override ConfigDataSet.UserRow SelectedRow
        {
            get { return null; }
        }

        /// <summary>
        /// The grid's record is the first selected user, so that it has one while users are
        /// selected. A row's value is the users' common value of its column, or null if they differ. A new
        /// value is set on every user but the system users, whose settings the single-user
        /// editor doesn't let change either.
        /// </summary>
        private void propertyGrid_CustomUnboundData(object sender, CustomDataEventArgs e)
        {
            // The home folder row has no field; its text comes from dirEdit_CustomDisplayText and
            // its edits from the dialog.
            if (e.Row == editHomeDir)
                return;
            // FieldName is the ConfigDataSet column name set by NewFlagRow, such as "FTPEnabled".
            string column = e.Row.Properties.FieldName;
            if (e.IsGetData)
            {
                // For example, with Enabled values of true, true and false, the loop returns at
                // the third user and sets no value. With no users the common value stays null.
                object common = null;
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    object value = selectedUsers[i][column];
                    if (i == 0)
                        common = value;
                    else if (!object.Equals(common, value))
                        return;
                }
                e.Value = common is DBNull ? null : common;
            }
            else if (e.Value is bool)
            {
                foreach (ConfigDataSet.UserRow user in selectedUsers)
                    if (!user.System && !object.Equals(user[column], e.Value))
                        user[column] = e.Value;
            }
        }

        private void dirEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (selectedUsers.Count == 0)
                return;
            // The dialog gets every selected user, so home folders are set per site for all of
            // them together.
            new EnterpriseDT.Net.FtpServer.Manager.View.FileSystem.SiteUserHomeForm() {
                UserRows = selectedUsers.ToArray(),
                ShowDefaultDirControls = false
            }.ShowDialog(this);
        }

        private void dirEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // The row holds no value, so this fixed text is always shown in its place.
            e.DisplayText = "(per site)";
        }

        private void propertyGrid_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (HelpBrowser != null && e.Row != null)
            {
                // Row names come from NewFlagRow, so focusing the SFTP row gives the topic
                // "User.editSFTPEnabled".
                HelpBrowser.Topic = "User." + e.Row.Name;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an unbound Boolean row whose name is "edit" plus the column and whose FieldName
        /// is the column, which CustomUnboundData and the help topics depend on.
        /// </summary>
        private EditorRow NewFlagRow(string column, string caption)
        {
            EditorRow row = new EditorRow();
            row.Name = "edit" + column;
            row.Properties.Caption = caption;
            row.Properties.FieldName = column;
            row.Properties.UnboundType = UnboundColumnType.Boolean;
            return row;
        }

        /// <summary>
        /// The grid is bound to the list of selected users through bindingSource, which gives it a
        /// record while any user is selected. The rows appear in this order: Enabled, home folders,
        /// then the protocol flags grouped under one category.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.propertyGrid = new DevExpress.XtraVerticalGrid.VGridControl();
            this.dirEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.title = new System.Windows.Forms.Label();
            this.editEnabled = NewFlagRow("Enabled", "Enabled");
            this.editHomeDir = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catProtocol = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.editFTPEnabled = NewFlagRow("FTPEnabled", "FTP");
            this.editFTPSEnabled = NewFlagRow("FTPSEnabled", "FTPS");
            this.editSFTPEnabled = NewFlagRow("SFTPEnabled", "SFTP");
            this.editSCPEnabled = NewFlagRow("SCPEnabled", "SCP");
            this.editSSHTerminalEnabled = NewFlagRow("SSHTerminalEnabled", "SSH terminal");
            this.editHTTPEnabled = NewFlagRow("HTTPEnabled", "HTTP");
            this.editHTTPSEnabled = NewFlagRow("HTTPSEnabled", "HTTPS");
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = this.selectedUsers;
            // 
            // title
            // 
            this.title.Dock = System.Windows.Forms.DockStyle.Top;
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(341, 20);
            this.title.Text = "Users: %Count% selected";
            this.title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dirEdit
            // 
            this.dirEdit.AutoHeight = false;
            this.dirEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dirEdit.Name = "dirEdit";
            this.dirEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dirEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.dirEdit_ButtonClick);
            this.dirEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.dirEdit_CustomDisplayText);
            // 
            // editHomeDir
            // 
            this.editHomeDir.Name = "editHomeDir";
            this.editHomeDir.Properties.Caption = "Sites & home folders";
            this.editHomeDir.Properties.RowEdit = this.dirEdit;
            this.editHomeDir.Properties.UnboundType = UnboundColumnType.String;
            // 
            // catProtocol
            // 
            this.catProtocol.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.editFTPEnabled,
            this.editFTPSEnabled,
            this.editSFTPEnabled,
            this.editSCPEnabled,
            this.editSSHTerminalEnabled,
            this.editHTTPEnabled,
            this.editHTTPSEnabled});
            this.catProtocol.Name = "catProtocol";
            this.catProtocol.Properties.Caption = "Allowed Protocols";
            // 
            // propertyGrid
            // 
            this.propertyGrid.DataSource = this.bindingSource;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dirEdit});
            this.propertyGrid.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.editEnabled,
            this.editHomeDir,
            this.catProtocol});
            this.propertyGrid.Size = new System.Drawing.Size(341, 279);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.CustomUnboundData += new DevExpress.XtraVerticalGrid.Events.CustomDataEventHandler(this.propertyGrid_CustomUnboundData);
            this.propertyGrid.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.propertyGrid_FocusedRowChanged);
            // 
            // MultiUserPropView
            // 
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.title);
            this.Name = "MultiUserPropView";
            this.Size = new System.Drawing.Size(341, 299);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
