/*
 * Edits one server user in a vertical property grid bound to the "User" table of a config dataset,
 * through the BindingSource whose current row is SelectedRow. Most rows read and write columns
 * directly by FieldName. A few unbound rows are served by propertyGrid_CustomUnboundData, which
 * converts byte quotas to MB and kB/s, maps type IDs to names, and turns the user's IP filter
 * rules into one editable list. Moving the binding position raises CurrentChanged, which calls
 * SetVersionSpecificState to show and enable rows by edition and by whether the user is a system
 * or anonymous user. Button editors open password, public-key, home-folder and site dialogs, and
 * most of these write back to SelectedRow only when the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using EnterpriseDT.Util.License;
using DevExpress.XtraVerticalGrid.Rows;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.FileSystem;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager.View.FileSystem;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using DevExpress.XtraVerticalGrid.Events;
using EnterpriseDT.Net.Ssh;
using EnterpriseDT.Net.Ftp.Ssh;
using SessionState;
using FlagsEditor;
using FileSystemHost;
using HomeFolderSelection;
using AuthorizationTypes;
using ServerSetup;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User {
    /// <summary>
    /// Editor for a single user.
    /// </summary>
    public class SingleUserPropView : SingleUserPropViewBase {

        /// <summary>
        /// Used only when reading the stored password fails in passwordEdit_Click.
        /// </summary>
        private Logger logger = Logger.GetLogger("SingleUserPropView");

        // popup editor for the SSH authentication methods
        private FlagsPopupEditor sshAuthTypesEditor;

        // fields
        private Config.ConfigDataSet.SiteRow currentSiteRow;
        /// <summary>
        /// Set in the ViewInitializing handler from the first non-system site's DefaultHomeDirID.
        /// </summary>
        private FolderNode defaultHomeFolder;
        private string titleLabelText;

        // designer fields
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bound to the "Node" table of its own dataset. SetVersionSpecificState gives it the same
        /// System filter as the user list.
        /// </summary>
        private System.Windows.Forms.BindingSource nodeBindingSource;
        /// <summary>
        /// Feeds the grid with the "User" table, sorted by UserName. Its Position decides which
        /// user SelectedRow returns, and every position change re-runs SetVersionSpecificState.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource;
        /// <summary>
        /// The single-record grid that holds every row. The GridControl property returns this same
        /// instance.
        /// </summary>
        private DevExpress.XtraVerticalGrid.VGridControl propertyGrid;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editUserName;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editFullName;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editDescription;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editAuthenticationType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit languageLookUp;
        private System.Windows.Forms.BindingSource languageBindingSource;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editLanguage;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editPassword;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit passwordEdit;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editHomeDir;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit descriptionEdit;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit publicKeyEdit;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editPublicKey;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editEmail;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catProtocol;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editFTPEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editFTPSEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editSFTPEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editSCPEnabled;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catAuthentication;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catIdentification;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catQuota;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editQuotaStorage;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editQuotaSpeedDownload;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editQuotaSpeedUpload;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit quotaEdit;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editSSHTerminalEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editHTTPEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editHTTPSEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editReadOnly;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit dirEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit siteEdit;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editSites;
        private System.Windows.Forms.Label title;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catTimestamps;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editCreatedTime;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editModifiedTime;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editExpiryDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit expiryDateEdit;
        /// <summary>
        /// Read-only text editor, so the User type row shows its name but cannot be typed into.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit authenticationTypeEdit;
        /// <summary>
        /// The combo's items are added in the constructor, and CustomUnbound_AuthorizationType maps
        /// the chosen text back to an ID.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox authorizationTypeEdit;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editAuthorizationType;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catAuthorization;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editSSHForwardingEnabled;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catJSS;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editJSSEnabled;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catFileSharing;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editSharingEnabled;
        /// <summary>
        /// Opens enumPopup as its dropdown, so the SSH methods row is edited as a checked list
        /// rather than as text.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit authMethodPopupEdit;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editSSHAuthTypes;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editAllowedIPs;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit allowedIPAddressesEdit;
        /// <summary>
        /// Shared by the SSH methods editor. It holds the checked list and the "Select defaults"
        /// link.
        /// </summary>
        private DevExpress.XtraEditors.PopupContainerControl enumPopup;
        private DevExpress.XtraEditors.CheckedListBoxControl enumCheckedList;
        private System.Windows.Forms.Panel defaultPanel;
        private System.Windows.Forms.LinkLabel selectDefaults;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editSSHTerminalShell;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox sshTerminalShellEdit;

        /// <summary>
        /// Constructs the view.
        /// </summary>
        public SingleUserPropView() {
            // Runs first because every statement below uses the controls it creates.
            InitializeComponent();
            this.PrepareVGridControl(propertyGrid);
            // The designer text keeps the "%UserName%" placeholder. It is saved here so that each
            // selection replaces it in the original text, not in an earlier result.
            titleLabelText = title.Text;

            // The setter compares against these exact names, so the items must stay in step with
            // it.
            authorizationTypeEdit.Items.Add(AuthorizationType.SERVER.Name);
            // Any name added here that is not the server name is saved as Windows by
            // CustomUnbound_AuthorizationType.
            authorizationTypeEdit.Items.Add(AuthorizationType.WINDOWS.Name);

            // These two handlers are attached here, not in InitializeComponent. They reach the
            // flags editor through enumPopup.Tag rather than through the sshAuthTypesEditor field.
            enumCheckedList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(enumCheckedList_ItemCheck);
            selectDefaults.Click += new System.EventHandler(selectDefaults_Click);

            // Binds the SSHAuthTypes column to the popup, the checked list and the grid.
            // SSHAuthenticationType.All is passed both as a value and inside the int array.
            sshAuthTypesEditor = new FlagsPopupEditor(bindingSource, "SSHAuthTypes",
                enumPopup, enumCheckedList, authMethodPopupEdit, propertyGrid, typeof(SSHAuthenticationType),
                SSHAuthenticationType.All, "SFTP/SCP/SSH", "authentication method", new int[] {(int)SSHAuthenticationType.All});

            this.PrepareVGridControl(GridControl);
        }

        /// <summary>
        /// Runs on Load, after InitializeComponent has placed the grid at a fixed location and
        /// size.
        /// </summary>
        private void SingleUserPropView_Load(object sender, EventArgs e) {
            // BringToFront puts the grid first in z-order, and WinForms docks that control last.
            // The fill therefore takes only the space the top-docked title leaves.
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.BringToFront();
        }

        #region Overrides

        private void SingleUserPropView_ViewInitializing(object sender, EventArgs e) {
            // This assumes at least one non-system site exists, because indexing an empty array
            // throws.
            currentSiteRow = AppState.ServerLink.GetConfig().NonSystemSites[0];
            // The node lookup uses the session held by the server link, as every node lookup in
            // this view does.
            defaultHomeFolder = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, currentSiteRow.DefaultHomeDirID);
            // Changes to site memberships made elsewhere must repaint the Sites row, which this
            // row has no binding to notice.
            AppState.ServerLink.GetConfig().SiteUser.RowChanged += new DataRowChangeEventHandler(SiteUser_RowChanged);
        }

        /// <summary>
        /// Selects the specified user ID.
        /// </summary>
        /// <param name="userID"></param>
        public void SelectUser(Guid userID) {
            // Find returns the row index for the given UserID. Unlike the SelectedIDs setter, this
            // path leaves the title label unchanged.
            bindingSource.Position = bindingSource.Find("UserID", userID);
        }

        /// <summary>
        /// Switching edition at run time re-applies the same show and enable rules as a change of
        /// user.
        /// </summary>
        private void MainForm_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e) {
            SetVersionSpecificState(e.Edition);
        }

        /// <summary>
        /// Shows, hides, enables and disables the rows according to the
        /// edition and the selected user.
        /// </summary>
        /// <param name="edition">New edition type</param>
        private void SetVersionSpecificState(Edition edition) {
            // These flags rely on the Edition values being ordered, so each higher edition
            // includes the rows of the lower ones.
            bool started = edition >= Edition.Standard;
            bool trial = edition >= Edition.Trial;
            bool adv = edition >= Edition.Professional;
            // With no user selected both flags are false, so every row that edition shows is also
            // enabled.
            bool isSystemUser = SelectedRow != null && SelectedRow.System;
            bool isAnonymousUser = SelectedRow != null && SelectedRow.IsAnonymousUser;

            // The chained assignment gives all five rows the value of started.
            catProtocol.Visible = catAuthorization.Visible = 
                editPublicKey.Visible = editExpiryDate.Visible = 
                editAuthenticationType.Visible = started;

            editSCPEnabled.Visible = 
                editSSHTerminalEnabled.Visible = 
                editSSHForwardingEnabled.Visible = 
                editHTTPEnabled.Visible = 
                editHTTPSEnabled.Visible = 
                catJSS.Visible = 
                catFileSharing.Visible = 
                catQuota.Visible = 
                editAllowedIPs.Visible = trial;

            // Only the advanced edition shows the SSH method flags.
            editSSHAuthTypes.Visible = adv;
            // Exactly one of the Sites row and the Home folder row is visible, because both use
            // the same test with opposite sense.
            editSites.Visible = !LocateHomeDirRowIfPossible();
            editHomeDir.Visible = LocateHomeDirRowIfPossible();
            // Below the advanced edition, system users and system nodes are filtered out of both
            // binding sources.
            bindingSource.Filter = nodeBindingSource.Filter = adv ? "" : "NOT System";

            // Only editor rows inside the three categories are disabled. The categories themselves
            // still expand.
            SetRowsState(catProtocol, !isSystemUser);
            SetRowsState(catQuota, !isSystemUser);
            SetRowsState(catJSS, !isSystemUser);

            // System users cannot have Enabled changed here. Anonymous users cannot change their
            // name, SSH terminal or SSH forwarding.
            editEnabled.Enabled = editReadOnly.Enabled = !isSystemUser;
            // editReadOnly.Enabled is set on both of these statements. This later assignment is
            // the one that stays, so for that row only the anonymous test decides.
            editReadOnly.Enabled = editUserName.Enabled = editSSHTerminalEnabled.Enabled =
                editSSHForwardingEnabled.Enabled = !isAnonymousUser;
        }

        /// <summary>
        /// Recurses through nested categories. Only editor rows are enabled or disabled, and
        /// category rows stay usable so they can still be expanded.
        /// </summary>
        private void SetRowsState(CategoryRow categoryRow, bool enabled) {
            // ChildRows holds both editor rows and nested categories. Other row kinds are skipped.
            foreach (BaseRow childRow in categoryRow.ChildRows) {
                if (childRow is EditorRow) {
                    ((EditorRow)childRow).Enabled = enabled;
                } else if (childRow is CategoryRow) {
                    SetRowsState((CategoryRow)childRow, enabled);
                }
            }
        }

        /// <summary>
        /// Wired to the Click of the password editor. Its text editor is disabled, so the dialog is
        /// the only way to change the password.
        /// </summary>
        private void passwordEdit_Click(object sender, EventArgs e) {
            // Only server-authenticated users have a password. Other types are told so and the
            // dialog is not shown.
            if (SelectedRow.AuthenticationTypeID != AuthorizationType.SERVER.ID) {
                MessageBox.Show(this, "No password is required for the selected type of authentication", "No password required",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            PasswordForm passwordForm = new PasswordForm();
            // Reading the stored password can throw when it cannot be decrypted. The dialog then
            // opens empty, and the failure is logged instead of blocking the edit.
            try {
                passwordForm.Password = SelectedRow.Password;
            } catch (Exception ex) {
                passwordForm.Password = "";
                logger.Warn("Failed to decrypt password: {0}", ex);
            }

            // The grid is the dialog's owner. Cancel leaves the row as it was.
            if (passwordForm.ShowDialog(this.propertyGrid) == DialogResult.OK) {
                // The new value goes through the row's Password property, while the grid row
                // itself shows the PasswordHash column masked with '*'.
                passwordEdit.BeginUpdate();
                SelectedRow.Password = passwordForm.Password;
                passwordEdit.EndUpdate();
            }
        }

        #endregion

        #region Grid events

        /// <summary>
        /// Reads the node ID from the user's membership row for the first non-system site, then
        /// resolves it to a path.
        /// </summary>
        private void repositoryItemDir_QueryDisplayText(object sender, DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs e) {
            try {
                if (SelectedRow != null) {
                    // The home folder shown is the user's entry for the first non-system site. Any
                    // lookup failure shows "[error]" so that painting the grid does not throw.
                    Guid nodeId = SelectedRow[ConfigBuilder.GetFirstNonSystemSite()].NodeID;
                    FolderNode node = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, nodeId);
                    e.DisplayText = node.GetPath(AppState.ServerLink.Session);
                }
            } catch (Exception) {
                e.DisplayText = "[error]";
            }
        }

        /// <summary>
        /// Attached in InitializeComponent. It runs on every change of current row, including the
        /// first one after the data is loaded.
        /// </summary>
        private void bindingSource_CurrentChanged(object sender, EventArgs e) {
            SetVersionSpecificState(AppState.MainForm.GetEdition());
        }

        /// <summary>
        /// Opens the public-key dialog for the selected user. RSA and DSA keys are loaded into one
        /// dialog and read back separately by type.
        /// </summary>
        private void btn_ButtonClick(object sender, ButtonPressedEventArgs e) {
            PublicKeyForm pkForm = new PublicKeyForm();
            PublicKeyFactory factory = new PublicKeyFactory();
            // Both originals stay null when the column is null, so BytesEqual can tell "no keys
            // before" from an empty result.
            byte[] originalDsaKey = null, originalRsaKey = null;

            if (!SelectedRow.IsSSHPublicKeyDSANull()) {
                originalDsaKey = SelectedRow.SSHPublicKeyDSA;
                pkForm.AddKeys(factory.LoadPublicKeys(SelectedRow.SSHPublicKeyDSA));
            }
            if (!SelectedRow.IsSSHPublicKeyRSANull()) {
                originalRsaKey = SelectedRow.SSHPublicKeyRSA;
                pkForm.AddKeys(factory.LoadPublicKeys(SelectedRow.SSHPublicKeyRSA));
            }

            if (pkForm.ShowDialog(this) == DialogResult.OK) {
                // The key lists are turned back into byte blobs, one per type.
                byte[] newDsaKey = factory.GetKeysAsBytes(pkForm.GetDsaKeys());
                byte[] newRsaKey = factory.GetKeysAsBytes(pkForm.GetRsaKeys());
                // Columns are written only when the bytes differ, so confirming the dialog without
                // changes leaves the row untouched. A null key and an empty array count as
                // different.
                if(!BytesEqual(newDsaKey, originalDsaKey)) {
                    SelectedRow.SSHPublicKeyDSA = newDsaKey;
                }
                if (!BytesEqual(newRsaKey, originalRsaKey)) {
                    SelectedRow.SSHPublicKeyRSA = newRsaKey;
                }
                // Closing the editor makes the grid redraw the row with the new key counts.
                propertyGrid.CloseEditor();
            }
        }

        /// <summary>
        /// Null equals only null. Otherwise the arrays must match in length and in every byte, so
        /// {1,2} equals {1,2} but not {1,2,0}.
        /// </summary>
        private bool BytesEqual(byte[] b1, byte[] b2) {
            if (b1 == null && b2 == null) {
                return true;
            }
            if (b1 == null) {
                return false;
            }
            if (b2 == null) {
                return false;
            }
            if (b1.Length != b2.Length) {
                return false;
            }
            for(int i = 0; i < b1.Length; i++) {
                if (b1[i] != b2[i]) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each blob is parsed to count its keys. For example, two RSA keys and no DSA keys show as
        /// "RSA: 2, DSA: 0", and both null columns show "No keys".
        /// </summary>
        private void btnPublicKeys_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e) {
            if (SelectedRow == null) {
                return;
            }
            try {
                PublicKeyFactory factory = new PublicKeyFactory();
                // A key blob that fails to parse shows "(error)" instead of a count.
                int rsaKeyCount = SelectedRow.IsSSHPublicKeyRSANull() ? 0 : factory.LoadPublicKeys(SelectedRow.SSHPublicKeyRSA).Length;
                int dsaKeyCount = SelectedRow.IsSSHPublicKeyDSANull() ? 0 : factory.LoadPublicKeys(SelectedRow.SSHPublicKeyDSA).Length;
                if (rsaKeyCount == 0 && dsaKeyCount == 0) {
                    e.DisplayText = "No keys";
                } else {
                    e.DisplayText = "RSA: " + rsaKeyCount + ", DSA: " + dsaKeyCount;
                }
            } catch (Exception) {
                e.DisplayText = "(error)";
            }
        }

        #endregion

        /// <summary>
        /// Only the rows listed here are unbound and served by code. Every other row reads its
        /// column through FieldName.
        /// </summary>
        private void propertyGrid_CustomUnboundData(object sender, DevExpress.XtraVerticalGrid.Events.CustomDataEventArgs e) {
            // Rows are matched by reference. An unbound row not listed here gets no value from
            // this handler.
            if (e.Row == editReadOnly) {
                CustomUnbound_Permissions(e);
            } else if (e.Row == editQuotaStorage) {
                CustomUnbound_QuotaStorage(e);
            } else if (e.Row == editQuotaSpeedDownload) {
                CustomUnbound_QuotaSpeedDownload(e);
            } else if (e.Row == editQuotaSpeedUpload) {
                CustomUnbound_QuotaSpeedUpload(e);
            } else if (e.Row == editAuthorizationType) {
                CustomUnbound_AuthorizationType(e);
            } else if(e.Row == editAuthenticationType) {
                CustomUnbound_AuthenticationType(e);
            } else if(e.Row == editAllowedIPs) {
                CustomUnbound_AllowedIPAddresses(e);
            }
        }

        private void CustomUnbound_Permissions(DevExpress.XtraVerticalGrid.Events.CustomDataEventArgs e) {
            // Read-only is stored as one specific permission code. Only an exact match shows as
            // checked, so any other stored code shows as unchecked. Unchecking sets Permissions to
            // null rather than to another code.
            string permissionCode = new UserPermissions(PermissionBits.ReadOnly).PermissionCode;

            if (e.IsGetData) {
                // A null Permissions column shows as unchecked.
                e.Value = !SelectedRow.IsPermissionsNull() && SelectedRow.Permissions == permissionCode;
            } else if (e.IsSetData) {
                // Any value that is not a true bool is treated as unchecked and clears the column.
                if (e.Value is bool && (bool)e.Value) {
                    SelectedRow.Permissions = permissionCode;
                } else {
                    SelectedRow.SetPermissionsNull();
                }
            }
        }

        private void CustomUnbound_QuotaStorage(DevExpress.XtraVerticalGrid.Events.CustomDataEventArgs e) {
            if (e.IsGetData) {
                if (!SelectedRow.IsQuotaStorageNull()) {
                    // The quota is stored in bytes and shown in whole MB, truncated. For example,
                    // 5,242,880 bytes shows as 5 and 5,000,000 shows as 4. The setter multiplies
                    // in long, so 3000 MB becomes 3,145,728,000 bytes with no int overflow.
                    e.Value = (int)(SelectedRow.QuotaStorage / (1024L * 1024L));
                } else {
                    e.Value = null;
                }
            } else if (e.IsSetData) {
                // A negative value clears the quota to null, shown as "Unlimited". Zero is stored
                // as a real limit of 0.
                if ((int)e.Value >= 0) {
                    // For example, 10 MB is stored as 10 × 1,048,576 = 10,485,760 bytes.
                    SelectedRow.QuotaStorage = ((int)e.Value) * 1024L * 1024L;
                } else {
                    SelectedRow.SetQuotaStorageNull();
                }
            }
        }

        private void CustomUnbound_QuotaSpeedDownload(DevExpress.XtraVerticalGrid.Events.CustomDataEventArgs e) {
            if (e.IsGetData) {
                if (!SelectedRow.IsQuotaSpeedDownloadNull()) {
                    // The speed is stored in bytes per second and shown in kB/s. For example,
                    // 102,400 shows as 100 and 1,500 shows as 1.
                    e.Value = (int)SelectedRow.QuotaSpeedDownload / 1024;
                } else {
                    e.Value = null;
                }
            } else if (e.IsSetData) {
                // As with storage, a negative value clears the limit and zero is kept. 100 kB/s is
                // stored as 102,400.
                if ((int)e.Value >= 0) {
                    SelectedRow.QuotaSpeedDownload = ((int)e.Value) * 1024L;
                } else {
                    SelectedRow.SetQuotaSpeedDownloadNull();
                }
            }
        }

        private void CustomUnbound_QuotaSpeedUpload(DevExpress.XtraVerticalGrid.Events.CustomDataEventArgs e) {
            if (e.IsGetData) {
                if (!SelectedRow.IsQuotaSpeedUploadNull()) {
                    // This uses the same conversion as the download row. For example, 204,800
                    // bytes per second shows as 200.
                    e.Value = (int)SelectedRow.QuotaSpeedUpload / 1024;
                } else {
                    e.Value = null;
                }
            } else if (e.IsSetData) {
                // A negative value clears the upload limit and zero is kept. For example, 50 kB/s
                // is stored as 51,200.
                if ((int)e.Value >= 0) {
                    SelectedRow.QuotaSpeedUpload = ((int)e.Value) * 1024L;
                } else {
                    SelectedRow.SetQuotaSpeedUploadNull();
                }
            }
        }

        private void CustomUnbound_AuthorizationType(CustomDataEventArgs e) {
            if (e.IsGetData) {
                // Only the two names added in the constructor can be chosen. Any name other than
                // the server one is stored as Windows.
                e.Value = AuthorizationType.FromId(SelectedRow.AuthorizationTypeID).Name;
            } else if (e.IsSetData) {
                if (e.Value.ToString() == AuthorizationType.SERVER.Name) {
                    SelectedRow.AuthorizationTypeID = AuthorizationType.SERVER.ID;
                } else {
                    SelectedRow.AuthorizationTypeID = AuthorizationType.WINDOWS.ID;
                }
            }
        }

        private void CustomUnbound_AuthenticationType(CustomDataEventArgs e) {
            if (e.IsGetData) {
                // The ID is mapped to its name with the same lookup as the access control row, so
                // both rows show names from AuthorizationType.
                e.Value = AuthorizationType.FromId(SelectedRow.AuthenticationTypeID).Name;
            } else if (e.IsSetData) {
                // This row's editor is read-only. On a set, any name other than the server one
                // maps to Windows.
                if (e.Value.ToString() == AuthorizationType.SERVER.Name) {
                    SelectedRow.AuthenticationTypeID = AuthorizationType.SERVER.ID;
                } else {
                    SelectedRow.AuthenticationTypeID = AuthorizationType.WINDOWS.ID;
                }
            }
        }

        private void CustomUnbound_AllowedIPAddresses(CustomDataEventArgs e) {
            if (e.IsGetData) {
                // The text comes from the user's IP filter rules, not from a column on the user
                // row.
                e.Value = GetAllowedIPsText(SelectedRow);
            } else if (e.IsSetData) {
                // SetAllowedIPs takes a sequence of users, and here it gets just the selected one.
                // It throws on an invalid entry, which ValidateIPs normally rejects before the
                // value is set.
                SetAllowedIPs(new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.UserRow[] { SelectedRow }, e.Value.ToString());
            }
        }

        /// <summary>
        /// Attached to the grid's ValidatingEditor, so it runs before an edited value is committed.
        /// </summary>
        private void propertyGrid_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e) {
            // Address validation runs only while the allowed-IP row has focus.
            if (GridControl.FocusedRow == editAllowedIPs) {
                ValidateIPs(e);
            }
        }

        private void ValidateIPs(DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e) {
            if (!(e.Value is string)) {
                return;
            }
            // Any earlier error is cleared first, so a corrected value no longer shows it.
            GridControl.SetRowError(GridControl.FocusedRow.Properties, null);
            char[] separatorChars = new char[] { ',', ' ', ';', '\t' };
            string[] maskStrings = e.Value.ToString().Split(separatorChars);
            string mask;

            for (int i = 0; i < maskStrings.Length; i++) {
                mask = maskStrings[i].Trim(separatorChars);
                // Stops at the first invalid entry, and the error text names that entry.
                if (IpFilters.IpFilterEvaluator.ClassifyMask(mask) == IPFilterMaskType.Invalid) {
                    e.ErrorText = "Invalid IP address/host-name: " + mask;
                    e.Valid = false;
                    // The error is also set on the row, so the grid marks the row as well as
                    // rejecting the edit.
                    GridControl.SetRowError(GridControl.FocusedRow.Properties, e.ErrorText);
                    break;
                }
            }
        }

        /// <summary>
        /// SetAllowedIPs can give one address a rule for every site, so masks are de-duplicated
        /// here to list each address once. With no rules the result is "", which the editor shows
        /// as "All".
        /// </summary>
        internal static string GetAllowedIPsText(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.UserRow row) {
            // Masks are kept in the order first seen. For example, rules for "a", "b" and "a" give
            // the two masks "a" and "b".
            List<string> addrList = new List<string>();
            foreach (EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.IPFilterRuleRow ruleRow in row.GetIPFilterRuleRows()) {
                if (!addrList.Contains(ruleRow.Mask)) {
                    addrList.Add(ruleRow.Mask);
                }
            }
            return addrList.Count > 0 ? EnterpriseDT.Util.CommaSeparatedList.ToString(addrList, ", ") : "";
        }

        internal static void SetAllowedIPs(IEnumerable<EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.UserRow> rows, string ipList) {
            // A null or empty list removes every existing rule, so all addresses are allowed.
            if (string.IsNullOrEmpty(ipList)) {
                foreach (EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.UserRow user in rows) {
                    foreach (EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.IPFilterRuleRow filterRow in user.GetIPFilterRuleRows()) {
                        filterRow.Delete();
                    }
                }
                return;
            }
            // Holds the trimmed, distinct masks in the order they were typed.
            List<string> newIPs = new List<string>();
            char[] separatorChars = new char[] { ',', ' ', ';', '\t' };
            string[] maskStrings = ipList.Split(separatorChars);
            string mask;

            // Every entry is checked before any rule is touched, so an invalid address throws
            // while all existing rules are still unchanged. Entries are trimmed and de-duplicated,
            // and "a, b" splits into "a", "" and "b", so blank pieces are dropped from the list.
            for (int i = 0; i < maskStrings.Length; i++) {
                mask = maskStrings[i].Trim(separatorChars);
                if (mask.Length > 0 && !newIPs.Contains(mask)) {
                    newIPs.Add(mask);
                }
                if (IpFilters.IpFilterEvaluator.ClassifyMask(mask) == IPFilterMaskType.Invalid) {
                    throw new ApplicationException("Invalid IP address/host-name: " + mask);
                }
            }

            string newMask;
            // For example, with existing rules "a" and "c" and the new text "a, b", rule "a" is
            // kept, rule "c" is deleted, and "b" is added.
            foreach (EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.UserRow user in rows) {
                // Each user gets its own copy of the new list. An existing rule whose trimmed mask
                // is still wanted is kept, and that mask is struck off the copy. Any other rule is
                // deleted.
                List<string> missingIPs = new List<string>(newIPs);
                foreach (EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.IPFilterRuleRow filterRow in user.GetIPFilterRuleRows()) {
                    newMask = filterRow.Mask.Trim(separatorChars);
                    if (missingIPs.Contains(newMask)) {
                        missingIPs.Remove(newMask);
                    } else {
                        filterRow.Delete();
                    }
                }

                // add the unallocated new hosts
                foreach (string newIP in missingIPs) {
                    // A mask left over gets one new rule for each enabled site membership,
                    // attached to that site's IP filter. A user with no enabled memberships gets
                    // no rule for it.
                    foreach (EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.SiteUserRow siteUserRow in user.GetSiteUserRows()) {
                        if (siteUserRow.Enabled) {
                            // Each new rule is an Allow rule with a fresh Guid and the current
                            // time for both date arguments. It is linked to the user and to the
                            // membership site's IP filter.
                            AppState.ServerLink.GetConfig().IPFilterRule.AddIPFilterRuleRow(System.Guid.NewGuid(),
                                siteUserRow.SiteRow.IPFilterRow, newIP, System.DateTime.Now, System.DateTime.Now, 
                                null, (int)IPFilterAction.Allow, user, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the three quota rows. It covers values that the editor's own NullText does
        /// not.
        /// </summary>
        private void repositoryIntEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e) {
            // Null, -1 and blank text all display as "Unlimited".
            if (e.Value == null || (e.Value is int && (int)e.Value == -1) || (e.Value is string && e.Value.ToString().Trim() == "")) {
                e.DisplayText = "Unlimited";
            }
        }

        private void repositoryIntEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // The Delete button clears whichever quota row has focus back to null. Closing the
            // editor makes the grid read back the new value.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) {
                quotaEdit.BeginUpdate();
                // The three quota rows share quotaEdit, so the focused row decides which column is
                // cleared.
                if (propertyGrid.FocusedRow == editQuotaStorage) {
                    SelectedRow.SetQuotaStorageNull();
                } else if (propertyGrid.FocusedRow == editQuotaSpeedDownload) {
                    SelectedRow.SetQuotaSpeedDownloadNull();
                } else if (propertyGrid.FocusedRow == editQuotaSpeedUpload) {
                    SelectedRow.SetQuotaSpeedUploadNull();
                }
                quotaEdit.EndUpdate();
                // Closing the editor makes the grid read the cleared value back and show
                // "Unlimited".
                propertyGrid.CloseEditor();
            }
        }

        /// <summary>
        /// Both the Click and the ButtonClick of dirEdit open the same home-folder dialog.
        /// </summary>
        private void homeDirBrowse_Clicked(object sender, System.EventArgs e) {
            HomeDirBrowseRoot();
        }

        private void repHomeDir_ButtonClick(object sender, ButtonPressedEventArgs e) {
            HomeDirBrowseRoot();
        }

        /// <summary>
        /// Edits the home folder of the user's membership in the first non-system site. This is the
        /// editor shown when LocateHomeDirRowIfPossible is true.
        /// </summary>
        private void HomeDirBrowseRoot() {
            HomeFolderForm homeFolderForm = new HomeFolderForm();
            // IsSelectionEnabled is set to false before the current node and user name are passed
            // in.
            homeFolderForm.IsSelectionEnabled = false;
            Config.ConfigDataSet.SiteUserRow user = SelectedRow[ConfigBuilder.GetFirstNonSystemSite()];

            if (!user.IsNodeIDNull()) {
                homeFolderForm.SelectedNode = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, user.NodeID);
            }

            homeFolderForm.UserName = SelectedRow.UserName;
            if (homeFolderForm.ShowDialog(this) == DialogResult.OK) {
                // The chosen folder is stored only when the dialog returns OK.
                user.NodeID = homeFolderForm.SelectedNode.Identifier;
            }
        }

        /// <summary>
        /// The Home folder row is bound to UserID, so a Guid value means a user row is present. The
        /// path shown is the one for the first non-system site, and a missing membership or node
        /// shows empty text.
        /// </summary>
        private void Users_Site_CustomDisplayText(object sender, CustomDisplayTextEventArgs e) {
            if (e.Value is Guid) {
                Config.ConfigDataSet.SiteUserRow user = SelectedRow[ConfigBuilder.GetFirstNonSystemSite()];
                if (user != null && !user.IsNodeIDNull()) {
                    FolderNode node = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, user.NodeID);
                    e.DisplayText = node.GetPath(AppState.ServerLink.Session);
                } else {
                    e.DisplayText = "";
                }
            }
        }

        /// <summary>
        /// Both the Click and the ButtonClick of siteEdit open the per-site home-folder dialog.
        /// </summary>
        private void repHomeDir_Click(object sender, EventArgs e) {
            HomeDirBrowsePerUser();
        }

        private void repositoryItemButtonEdit2_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            HomeDirBrowsePerUser();
        }

        /// <summary>
        /// Passes the selected user as a one-element array. The form is shown without its
        /// default-folder controls, and its result is not read here.
        /// </summary>
        private void HomeDirBrowsePerUser() {
            new EnterpriseDT.Net.FtpServer.Manager.View.FileSystem.SiteUserHomeForm() {
                UserRows = new Config.ConfigDataSet.UserRow[] { SelectedRow },
                ShowDefaultDirControls = false
            }.ShowDialog(this);
        }

        /// <summary>
        /// The Sites text comes from a lookup, not from a bound column, so it is invalidated by
        /// hand.
        /// </summary>
        private void SiteUser_RowChanged(object sender, DataRowChangeEventArgs e) {
            // Only the Sites row is repainted, and only while a user is selected.
            if (SelectedRow != null) {
                propertyGrid.InvalidateRow(editSites);
            }
        }

        private void repSite_CustomDisplayText(object sender, CustomDisplayTextEventArgs e) {
            if (e.Value is Guid) {
                EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.UserRow user = AppState.ServerLink.GetConfig().User.FindByUserID((Guid)e.Value);
                // The Sites row is bound to UserID, so the text is looked up from that user. An
                // unknown ID shows nothing.
                e.DisplayText = user != null ? user.Sites : "";
            }
        }

        /// <summary>
        /// e.NewValue is cast to bool, so this handler expects the Enabled checkbox row.
        /// </summary>
        private void Enabled_ChangedByUser(object sender, ChangingEventArgs e) {
            // Only disabling a system user is refused. Enabling one is still allowed.
            if (SelectedRow.System && (bool)e.NewValue == false) {
                MsgBox.Show(this, "System users cannot be disabled", "Cannot Disable User", MessageBoxIcon.Stop);
                e.Cancel = true;
            }
        }

        private void Focused_Control(object sender, System.EventArgs e) {
            if (HelpBrowser != null) {
                // The topic is the class name plus the control name, for example
                // "SingleUserPropView.propertyGrid".
                HelpBrowser.Topic = this.GetType().Name + "." + ((Control)sender).Name;
            }
        }

        /// <summary>
        /// Help topics are keyed by row name, so renaming a row changes which topic it opens.
        /// </summary>
        private void propertyGrid_FocusedRowChanged(object sender, DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventArgs e) {
            if (HelpBrowser != null) {
                // For example, focusing the password row sets the topic "User.editPassword".
                HelpBrowser.Topic = "User." + e.Row.Name;
            }
        }

        private void gridView1_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
            if (HelpBrowser != null) {
                // The topic is built from the class name and the focused column's name.
                HelpBrowser.Topic = this.GetType().Name + "." + e.FocusedColumn.Name;
            }
        }

        /// <summary>
        /// Attached to the grid's Enter event. It gives the row that already has focus the same
        /// topic that a focus change would.
        /// </summary>
        private void propertyGrid_GotFocus(object sender, System.EventArgs e) {
            if (HelpBrowser != null) {
                HelpBrowser.Topic = "User." + propertyGrid.FocusedRow.Name;
            }
        }

        /// <summary>
        /// Detaching the data source stops the grid from reacting to data changes until
        /// ResumeBinding attaches it again.
        /// </summary>
        public override void SuspendBinding() {
            propertyGrid.DataSource = null;
        }

        /// <summary>
        /// Reattaching the source makes the grid read the current user's values again.
        /// </summary>
        public override void ResumeBinding() {
            propertyGrid.DataSource = bindingSource;
        }

        /// <summary>
        /// Ends any in-place edit in the property grid. The same call is made after each dialog in
        /// this view.
        /// </summary>
        public override void CloseEditor() {
            propertyGrid.CloseEditor();
        }

        public override IList<Guid> SelectedIDs {
            set {
                // Only zero or one ID is accepted. An empty list selects no row.
                if (value.Count > 1) {
                    throw new ArgumentException("SingleUserPropView does not support multi-site editing");
                }
                // Find gives the matching row index. An empty list moves to position -1, and the
                // title then reads "none selected".
                bindingSource.Position = value.Count == 1 ? bindingSource.Find("UserID", value[0]) : -1;
                string userNameText;
                if (SelectedRow != null) {
                    // Names longer than 13 characters show "..." and their last 10 characters. For
                    // example, "averyveryverylongname" shows as "...rylongname", still 13
                    // characters.
                    userNameText = SelectedRow.UserName.Length <= 13 ? SelectedRow.UserName : "..." + SelectedRow.UserName.Substring(SelectedRow.UserName.Length - 10);
                } else {
                    userNameText = "none selected";
                }
                // Replacing in the saved designer text gives, for example, "User Properties
                // (bob):".
                title.Text = titleLabelText.Replace("%UserName%", userNameText);
            }
        }

        /// <summary>
        /// The base class and ValidateIPs work with the grid through this property.
        /// </summary>
        public override DevExpress.XtraVerticalGrid.VGridControl GridControl {
            get {
                return propertyGrid;
            }
        }

        /// <summary>
        /// Every handler that reads or writes user data goes through this property, so each follows
        /// bindingSource's current position.
        /// </summary>
        public override EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.UserRow SelectedRow {
            get {
                return ViewBase.GetCurrentRow<Config.ConfigDataSet.UserRow>(bindingSource);
            }
        }

        private void repExpiryDate_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // Clearing the expiry date leaves it null, which the editor shows as "[Never]".
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) {
                if (!SelectedRow.IsExpiryDateNull()) {
                    SelectedRow.SetExpiryDateNull();
                }
                // The editor is closed even when the date was already null, so the grid redraws
                // "[Never]".
                propertyGrid.CloseEditor();
            }
        }

        private void repAuthType_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e) {
            // For server-authenticated users, access control stays fixed, so the dropdown is
            // cancelled before it opens.
            if (SelectedRow.AuthenticationTypeID == AuthorizationType.SERVER.ID) {
                string messageText = editAuthorizationType.Properties.Caption;
                // With the caption "Access control", the message reads "Access control can't be
                // changed for non-Windows users." and the title reads "Access Control Fixed".
                MsgBox.Show(this, messageText + " can't be changed for non-Windows users.", System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(messageText) + " Fixed", MessageBoxButtons.OK);
                e.Cancel = true;
            }
        }

        private void allowedIP_CustomDisplayText(object sender, CustomDisplayTextEventArgs e) {
            // An empty string is what GetAllowedIPsText returns when the user has no filter rules.
            if (e.Value is string && e.Value.ToString() == "") {
                e.DisplayText = "All";
            }
        }

        /// <summary>
        /// components holds the three binding sources, which are disposed with it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the editors, rows and categories and wires most of the events. Each BindingSource
        /// gets its own new ConfigDataSet. The order in propertyGrid.Rows.AddRange is the order the
        /// rows appear in. Rows whose FieldName is not a real column carry an UnboundType, and that
        /// is what sends them to propertyGrid_CustomUnboundData. The user list's Sort is set after
        /// its EndInit.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.nodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.propertyGrid = new DevExpress.XtraVerticalGrid.VGridControl();
            this.languageLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.languageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.passwordEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.descriptionEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.publicKeyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.quotaEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.dirEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.siteEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.expiryDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.authenticationTypeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.authorizationTypeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.authMethodPopupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.enumPopup = new DevExpress.XtraEditors.PopupContainerControl();
            this.enumCheckedList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.defaultPanel = new System.Windows.Forms.Panel();
            this.selectDefaults = new System.Windows.Forms.LinkLabel();
            this.allowedIPAddressesEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.sshTerminalShellEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.editUserName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editAuthenticationType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editSites = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editHomeDir = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editExpiryDate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catAuthentication = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.editSSHAuthTypes = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editPassword = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editPublicKey = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editAllowedIPs = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catAuthorization = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.editAuthorizationType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editReadOnly = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catProtocol = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.editFTPEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editFTPSEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editSFTPEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editSCPEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editSSHTerminalEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editSSHForwardingEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editHTTPEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editHTTPSEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catFileSharing = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.editSharingEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catQuota = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.editQuotaStorage = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editQuotaSpeedDownload = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editQuotaSpeedUpload = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catJSS = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.editJSSEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editSSHTerminalShell = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catIdentification = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.editEmail = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editFullName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editDescription = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editLanguage = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catTimestamps = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.editCreatedTime = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editModifiedTime = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.title = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.publicKeyEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quotaEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expiryDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expiryDateEdit.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationTypeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authorizationTypeEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authMethodPopupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumPopup)).BeginInit();
            this.enumPopup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enumCheckedList)).BeginInit();
            this.defaultPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allowedIPAddressesEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sshTerminalShellEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSource
            // 
            this.bindingSource.DataMember = "User";
            this.bindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
            this.bindingSource.CurrentChanged += new System.EventHandler(this.bindingSource_CurrentChanged);
            // 
            // nodeBindingSource
            // 
            this.nodeBindingSource.DataMember = "Node";
            this.nodeBindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
            // 
            // propertyGrid
            // 
            this.propertyGrid.DataSource = this.bindingSource;
            this.propertyGrid.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.propertyGrid.Location = new System.Drawing.Point(0, 22);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.RecordWidth = 93;
            this.propertyGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.languageLookUp,
                this.passwordEdit,
                this.descriptionEdit,
                this.publicKeyEdit,
                this.quotaEdit,
                this.dirEdit,
                this.siteEdit,
                this.expiryDateEdit,
                this.authenticationTypeEdit,
                this.authorizationTypeEdit,
                this.authMethodPopupEdit,
                this.allowedIPAddressesEdit,
                this.sshTerminalShellEdit});
            this.propertyGrid.RowHeaderWidth = 107;
            this.propertyGrid.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.editUserName,
                this.editAuthenticationType,
                this.editSites,
                this.editHomeDir,
                this.editEnabled,
                this.editExpiryDate,
                this.catAuthentication,
                this.catAuthorization,
                this.catProtocol,
                this.catFileSharing,
                this.catQuota,
                this.catJSS,
                this.catIdentification,
                this.catTimestamps});
            this.propertyGrid.ScrollVisibility = DevExpress.XtraVerticalGrid.ScrollVisibility.Auto;
            this.propertyGrid.Size = new System.Drawing.Size(285, 394);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.CustomUnboundData += new DevExpress.XtraVerticalGrid.Events.CustomDataEventHandler(this.propertyGrid_CustomUnboundData);
            this.propertyGrid.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.propertyGrid_FocusedRowChanged);
            this.propertyGrid.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.propertyGrid_ValidatingEditor);
            this.propertyGrid.Enter += new System.EventHandler(this.propertyGrid_GotFocus);
            // 
            // languageLookUp
            // 
            this.languageLookUp.AutoHeight = false;
            this.languageLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.languageLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 33, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.languageLookUp.DataSource = this.languageBindingSource;
            this.languageLookUp.DisplayMember = "Name";
            this.languageLookUp.Name = "languageLookUp";
            this.languageLookUp.NullText = "[Default]";
            this.languageLookUp.ValueMember = "LanguageID";
            // 
            // languageBindingSource
            // 
            this.languageBindingSource.DataMember = "Language";
            this.languageBindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
            // 
            // passwordEdit
            // 
            this.passwordEdit.AutoHeight = false;
            this.passwordEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.passwordEdit.Name = "passwordEdit";
            this.passwordEdit.NullText = "[Not set]";
            this.passwordEdit.PasswordChar = '*';
            this.passwordEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.passwordEdit.Click += new System.EventHandler(this.passwordEdit_Click);
            // 
            // descriptionEdit
            // 
            this.descriptionEdit.Name = "descriptionEdit";
            // 
            // publicKeyEdit
            // 
            this.publicKeyEdit.AutoHeight = false;
            this.publicKeyEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "Manage user's RSA public key", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
            this.publicKeyEdit.Name = "publicKeyEdit";
            this.publicKeyEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.publicKeyEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btn_ButtonClick);
            this.publicKeyEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.btnPublicKeys_CustomDisplayText);
            // 
            // quotaEdit
            // 
            this.quotaEdit.AutoHeight = false;
            this.quotaEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.quotaEdit.DisplayFormat.FormatString = "###,###,##0";
            this.quotaEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.quotaEdit.Mask.EditMask = "N00";
            this.quotaEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.quotaEdit.Name = "quotaEdit";
            this.quotaEdit.NullText = "Unlimited";
            this.quotaEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryIntEdit_ButtonClick);
            this.quotaEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryIntEdit_CustomDisplayText);
            // 
            // dirEdit
            // 
            this.dirEdit.AutoHeight = false;
            this.dirEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dirEdit.Name = "dirEdit";
            this.dirEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dirEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repHomeDir_ButtonClick);
            this.dirEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.Users_Site_CustomDisplayText);
            this.dirEdit.Click += new System.EventHandler(this.homeDirBrowse_Clicked);
            // 
            // siteEdit
            // 
            this.siteEdit.AutoHeight = false;
            this.siteEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.siteEdit.Name = "siteEdit";
            this.siteEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.siteEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit2_ButtonClick);
            this.siteEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repSite_CustomDisplayText);
            this.siteEdit.Click += new System.EventHandler(this.repHomeDir_Click);
            // 
            // expiryDateEdit
            // 
            this.expiryDateEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.expiryDateEdit.AutoHeight = false;
            this.expiryDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.expiryDateEdit.HighlightHolidays = false;
            this.expiryDateEdit.Mask.UseMaskAsDisplayFormat = true;
            this.expiryDateEdit.Name = "expiryDateEdit";
            this.expiryDateEdit.NullText = "[Never]";
            this.expiryDateEdit.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            this.expiryDateEdit.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.expiryDateEdit.VistaTimeProperties.Mask.EditMask = "d";
            this.expiryDateEdit.VistaTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.expiryDateEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repExpiryDate_ButtonClick);
            // 
            // authenticationTypeEdit
            // 
            this.authenticationTypeEdit.AutoHeight = false;
            this.authenticationTypeEdit.Name = "authenticationTypeEdit";
            this.authenticationTypeEdit.ReadOnly = true;
            // 
            // authorizationTypeEdit
            // 
            this.authorizationTypeEdit.AutoHeight = false;
            this.authorizationTypeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.authorizationTypeEdit.Name = "authorizationTypeEdit";
            this.authorizationTypeEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.authorizationTypeEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repAuthType_QueryPopUp);
            // 
            // authMethodPopupEdit
            // 
            this.authMethodPopupEdit.AutoHeight = false;
            this.authMethodPopupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.authMethodPopupEdit.Name = "authMethodPopupEdit";
            this.authMethodPopupEdit.PopupControl = this.enumPopup;
            // 
            // enumPopup
            // 
            this.enumPopup.Controls.Add(this.enumCheckedList);
            this.enumPopup.Controls.Add(this.defaultPanel);
            this.enumPopup.Location = new System.Drawing.Point(343, 102);
            this.enumPopup.Name = "enumPopup";
            this.enumPopup.Size = new System.Drawing.Size(197, 186);
            this.enumPopup.TabIndex = 4;
            // 
            // enumCheckedList
            // 
            this.enumCheckedList.CheckOnClick = true;
            this.enumCheckedList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enumCheckedList.Location = new System.Drawing.Point(0, 0);
            this.enumCheckedList.Name = "enumCheckedList";
            this.enumCheckedList.Size = new System.Drawing.Size(197, 166);
            this.enumCheckedList.TabIndex = 0;
            // 
            // defaultPanel
            // 
            this.defaultPanel.Controls.Add(this.selectDefaults);
            this.defaultPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.defaultPanel.Location = new System.Drawing.Point(0, 166);
            this.defaultPanel.Name = "defaultPanel";
            this.defaultPanel.Size = new System.Drawing.Size(197, 20);
            this.defaultPanel.TabIndex = 1;
            // 
            // selectDefaults
            // 
            this.selectDefaults.AutoSize = true;
            this.selectDefaults.Location = new System.Drawing.Point(3, 3);
            this.selectDefaults.Name = "selectDefaults";
            this.selectDefaults.Size = new System.Drawing.Size(77, 13);
            this.selectDefaults.TabIndex = 0;
            this.selectDefaults.TabStop = true;
            this.selectDefaults.Text = "Select defaults";
            // 
            // allowedIPAddressesEdit
            // 
            this.allowedIPAddressesEdit.AutoHeight = false;
            this.allowedIPAddressesEdit.Name = "allowedIPAddressesEdit";
            this.allowedIPAddressesEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.allowedIP_CustomDisplayText);
            // 
            // sshTerminalShellEdit
            // 
            this.sshTerminalShellEdit.AutoHeight = false;
            this.sshTerminalShellEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sshTerminalShellEdit.Items.AddRange(new object[] {
                "UNIX",
                "JSS"});
            this.sshTerminalShellEdit.Name = "sshTerminalShellEdit";
            this.sshTerminalShellEdit.NullText = "UNIX";
            this.sshTerminalShellEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // editUserName
            // 
            this.editUserName.Name = "editUserName";
            this.editUserName.Properties.Caption = "Username";
            this.editUserName.Properties.FieldName = "UserName";
            // 
            // editAuthenticationType
            // 
            this.editAuthenticationType.Name = "editAuthenticationType";
            this.editAuthenticationType.Properties.Caption = "User type";
            this.editAuthenticationType.Properties.FieldName = "editAuthenticationType0";
            this.editAuthenticationType.Properties.RowEdit = this.authenticationTypeEdit;
            this.editAuthenticationType.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // editSites
            // 
            this.editSites.Name = "editSites";
            this.editSites.Properties.Caption = "Sites & home folders";
            this.editSites.Properties.FieldName = "UserID";
            this.editSites.Properties.RowEdit = this.siteEdit;
            // 
            // editHomeDir
            // 
            this.editHomeDir.Height = 19;
            this.editHomeDir.Name = "editHomeDir";
            this.editHomeDir.Properties.Caption = "Home folder";
            this.editHomeDir.Properties.FieldName = "UserID";
            this.editHomeDir.Properties.RowEdit = this.dirEdit;
            // 
            // editEnabled
            // 
            this.editEnabled.Height = 15;
            this.editEnabled.Name = "editEnabled";
            this.editEnabled.Properties.Caption = "Enabled";
            this.editEnabled.Properties.FieldName = "Enabled";
            // 
            // editExpiryDate
            // 
            this.editExpiryDate.Name = "editExpiryDate";
            this.editExpiryDate.Properties.Caption = "Expires";
            this.editExpiryDate.Properties.FieldName = "ExpiryDate";
            this.editExpiryDate.Properties.RowEdit = this.expiryDateEdit;
            // 
            // catAuthentication
            // 
            this.catAuthentication.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.editSSHAuthTypes,
                this.editPassword,
                this.editPublicKey,
                this.editAllowedIPs});
            this.catAuthentication.Name = "catAuthentication";
            this.catAuthentication.Properties.Caption = "Authentication";
            // 
            // editSSHAuthTypes
            // 
            this.editSSHAuthTypes.Name = "editSSHAuthTypes";
            this.editSSHAuthTypes.Properties.Caption = "Methods (SSH)";
            this.editSSHAuthTypes.Properties.FieldName = "SSHAuthTypes";
            this.editSSHAuthTypes.Properties.RowEdit = this.authMethodPopupEdit;
            // 
            // editPassword
            // 
            this.editPassword.Name = "editPassword";
            this.editPassword.Properties.Caption = "Password";
            this.editPassword.Properties.FieldName = "PasswordHash";
            this.editPassword.Properties.RowEdit = this.passwordEdit;
            // 
            // editPublicKey
            // 
            this.editPublicKey.Name = "editPublicKey";
            this.editPublicKey.Properties.Caption = "Public keys";
            this.editPublicKey.Properties.FieldName = "UserID";
            this.editPublicKey.Properties.RowEdit = this.publicKeyEdit;
            // 
            // editAllowedIPs
            // 
            this.editAllowedIPs.Name = "editAllowedIPs";
            this.editAllowedIPs.Properties.Caption = "Allowed IP addresses";
            this.editAllowedIPs.Properties.FieldName = "rowAllowedIPs0";
            this.editAllowedIPs.Properties.RowEdit = this.allowedIPAddressesEdit;
            this.editAllowedIPs.Properties.ToolTip = "Use commas to separate multiple addresses.";
            this.editAllowedIPs.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // catAuthorization
            // 
            this.catAuthorization.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.editAuthorizationType,
                this.editReadOnly});
            this.catAuthorization.Name = "catAuthorization";
            this.catAuthorization.Properties.Caption = "File-System Access";
            // 
            // editAuthorizationType
            // 
            this.editAuthorizationType.Name = "editAuthorizationType";
            this.editAuthorizationType.Properties.Caption = "Access control";
            this.editAuthorizationType.Properties.FieldName = "editAuthorizationType0";
            this.editAuthorizationType.Properties.RowEdit = this.authorizationTypeEdit;
            this.editAuthorizationType.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // editReadOnly
            // 
            this.editReadOnly.Name = "editReadOnly";
            this.editReadOnly.Properties.Caption = "Read-only";
            this.editReadOnly.Properties.FieldName = "editReadOnly0";
            this.editReadOnly.Properties.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // catProtocol
            // 
            this.catProtocol.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.editFTPEnabled,
                this.editFTPSEnabled,
                this.editSFTPEnabled,
                this.editSCPEnabled,
                this.editSSHTerminalEnabled,
                this.editSSHForwardingEnabled,
                this.editHTTPEnabled,
                this.editHTTPSEnabled});
            this.catProtocol.Name = "catProtocol";
            this.catProtocol.Properties.Caption = "Allowed Protocols";
            // 
            // editFTPEnabled
            // 
            this.editFTPEnabled.Name = "editFTPEnabled";
            this.editFTPEnabled.Properties.Caption = "FTP";
            this.editFTPEnabled.Properties.FieldName = "FTPEnabled";
            // 
            // editFTPSEnabled
            // 
            this.editFTPSEnabled.Name = "editFTPSEnabled";
            this.editFTPSEnabled.Properties.Caption = "FTPS";
            this.editFTPSEnabled.Properties.FieldName = "FTPSEnabled";
            // 
            // editSFTPEnabled
            // 
            this.editSFTPEnabled.Name = "editSFTPEnabled";
            this.editSFTPEnabled.Properties.Caption = "SFTP";
            this.editSFTPEnabled.Properties.FieldName = "SFTPEnabled";
            // 
            // editSCPEnabled
            // 
            this.editSCPEnabled.Name = "editSCPEnabled";
            this.editSCPEnabled.Properties.Caption = "SCP";
            this.editSCPEnabled.Properties.FieldName = "SCPEnabled";
            // 
            // editSSHTerminalEnabled
            // 
            this.editSSHTerminalEnabled.Name = "editSSHTerminalEnabled";
            this.editSSHTerminalEnabled.Properties.Caption = "SSH terminal";
            this.editSSHTerminalEnabled.Properties.FieldName = "SSHTerminalEnabled";
            // 
            // editSSHForwardingEnabled
            // 
            this.editSSHForwardingEnabled.Name = "editSSHForwardingEnabled";
            this.editSSHForwardingEnabled.Properties.Caption = "SSH forwarding";
            this.editSSHForwardingEnabled.Properties.FieldName = "SSHForwardingEnabled";
            // 
            // editHTTPEnabled
            // 
            this.editHTTPEnabled.Name = "editHTTPEnabled";
            this.editHTTPEnabled.Properties.Caption = "HTTP";
            this.editHTTPEnabled.Properties.FieldName = "HTTPEnabled";
            // 
            // editHTTPSEnabled
            // 
            this.editHTTPSEnabled.Name = "editHTTPSEnabled";
            this.editHTTPSEnabled.Properties.Caption = "HTTPS";
            this.editHTTPSEnabled.Properties.FieldName = "HTTPSEnabled";
            // 
            // catFileSharing
            // 
            this.catFileSharing.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.editSharingEnabled});
            this.catFileSharing.Name = "catFileSharing";
            this.catFileSharing.Properties.Caption = "File-Sharing";
            // 
            // editSharingEnabled
            // 
            this.editSharingEnabled.Name = "editSharingEnabled";
            this.editSharingEnabled.Properties.Caption = "Enabled";
            this.editSharingEnabled.Properties.FieldName = "SharingEnabled";
            // 
            // catQuota
            // 
            this.catQuota.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.editQuotaStorage,
                this.editQuotaSpeedDownload,
                this.editQuotaSpeedUpload});
            this.catQuota.Expanded = false;
            this.catQuota.Height = 15;
            this.catQuota.Name = "catQuota";
            this.catQuota.Properties.Caption = "Quotas and Limits";
            // 
            // editQuotaStorage
            // 
            this.editQuotaStorage.Name = "editQuotaStorage";
            this.editQuotaStorage.Properties.Caption = "Disk usage (MB)";
            this.editQuotaStorage.Properties.FieldName = "editQuotaStorage0";
            this.editQuotaStorage.Properties.RowEdit = this.quotaEdit;
            this.editQuotaStorage.Properties.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // editQuotaSpeedDownload
            // 
            this.editQuotaSpeedDownload.Name = "editQuotaSpeedDownload";
            this.editQuotaSpeedDownload.Properties.Caption = "Download (kB/s)";
            this.editQuotaSpeedDownload.Properties.FieldName = "editQuotaSpeedDownload0";
            this.editQuotaSpeedDownload.Properties.RowEdit = this.quotaEdit;
            this.editQuotaSpeedDownload.Properties.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // editQuotaSpeedUpload
            // 
            this.editQuotaSpeedUpload.Name = "editQuotaSpeedUpload";
            this.editQuotaSpeedUpload.Properties.Caption = "Upload (kB/s)";
            this.editQuotaSpeedUpload.Properties.FieldName = "editQuotaSpeedUpload0";
            this.editQuotaSpeedUpload.Properties.RowEdit = this.quotaEdit;
            this.editQuotaSpeedUpload.Properties.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // catJSS
            // 
            this.catJSS.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.editJSSEnabled,
                this.editSSHTerminalShell});
            this.catJSS.Expanded = false;
            this.catJSS.Name = "catJSS";
            this.catJSS.Properties.Caption = "Scripting and Shells";
            // 
            // editJSSEnabled
            // 
            this.editJSSEnabled.Name = "editJSSEnabled";
            this.editJSSEnabled.Properties.Caption = "JSS (Server-Side Javascript)";
            this.editJSSEnabled.Properties.FieldName = "JSSEnabled";
            // 
            // editSSHTerminalShell
            // 
            this.editSSHTerminalShell.Name = "editSSHTerminalShell";
            this.editSSHTerminalShell.Properties.Caption = "SSH terminal shell";
            this.editSSHTerminalShell.Properties.FieldName = "SSHTerminalShell";
            this.editSSHTerminalShell.Properties.RowEdit = this.sshTerminalShellEdit;
            // 
            // catIdentification
            // 
            this.catIdentification.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.editEmail,
                this.editFullName,
                this.editDescription,
                this.editLanguage});
            this.catIdentification.Expanded = false;
            this.catIdentification.Name = "catIdentification";
            this.catIdentification.Properties.Caption = "Personal Details";
            // 
            // editEmail
            // 
            this.editEmail.Name = "editEmail";
            this.editEmail.Properties.Caption = "Email Address";
            this.editEmail.Properties.FieldName = "Email";
            // 
            // editFullName
            // 
            this.editFullName.Name = "editFullName";
            this.editFullName.Properties.Caption = "Full name";
            this.editFullName.Properties.FieldName = "FullName";
            // 
            // editDescription
            // 
            this.editDescription.Height = 32;
            this.editDescription.Name = "editDescription";
            this.editDescription.Properties.Caption = "Description";
            this.editDescription.Properties.FieldName = "Description";
            this.editDescription.Properties.RowEdit = this.descriptionEdit;
            // 
            // editLanguage
            // 
            this.editLanguage.Height = 20;
            this.editLanguage.Name = "editLanguage";
            this.editLanguage.Properties.Caption = "Language";
            this.editLanguage.Properties.FieldName = "LanguageID";
            this.editLanguage.Properties.RowEdit = this.languageLookUp;
            this.editLanguage.Visible = false;
            // 
            // catTimestamps
            // 
            this.catTimestamps.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
                this.editCreatedTime,
                this.editModifiedTime});
            this.catTimestamps.Expanded = false;
            this.catTimestamps.Name = "catTimestamps";
            this.catTimestamps.Properties.Caption = "Timestamps";
            // 
            // editCreatedTime
            // 
            this.editCreatedTime.Name = "editCreatedTime";
            this.editCreatedTime.Properties.Caption = "Created";
            this.editCreatedTime.Properties.FieldName = "CreatedTime";
            this.editCreatedTime.Properties.Format.FormatString = "G";
            this.editCreatedTime.Properties.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.editCreatedTime.Properties.ReadOnly = true;
            // 
            // editModifiedTime
            // 
            this.editModifiedTime.Name = "editModifiedTime";
            this.editModifiedTime.Properties.Caption = "Modified";
            this.editModifiedTime.Properties.FieldName = "ModifiedTime";
            this.editModifiedTime.Properties.Format.FormatString = "G";
            this.editModifiedTime.Properties.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.editModifiedTime.Properties.ReadOnly = true;
            // 
            // title
            // 
            this.title.Dock = System.Windows.Forms.DockStyle.Top;
            this.title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title.Location = new System.Drawing.Point(0, 0);
            this.title.Name = "title";
            this.title.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.title.Size = new System.Drawing.Size(604, 22);
            this.title.TabIndex = 1;
            this.title.Text = "User Properties (%UserName%):";
            this.title.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.enumPopup);
            this.panelControl2.Controls.Add(this.propertyGrid);
            this.panelControl2.Controls.Add(this.title);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(604, 416);
            this.panelControl2.TabIndex = 2;
            // 
            // SingleUserPropView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Name = "SingleUserPropView";
            this.Size = new System.Drawing.Size(604, 416);
            this.ViewInitializing += new System.EventHandler(this.SingleUserPropView_ViewInitializing);
            this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.MainForm_InterfaceSwitched);
            this.Load += new System.EventHandler(this.SingleUserPropView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.bindingSource.Sort = "UserName";
            ((System.ComponentModel.ISupportInitialize)(this.nodeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.publicKeyEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quotaEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expiryDateEdit.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expiryDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationTypeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authorizationTypeEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authMethodPopupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enumPopup)).EndInit();
            this.enumPopup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.enumCheckedList)).EndInit();
            this.defaultPanel.ResumeLayout(false);
            this.defaultPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allowedIPAddressesEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sshTerminalShellEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each check change is committed at once, passing whether the selected user is a Windows
        /// user.
        /// </summary>
        private void enumCheckedList_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
            // The cast relies on the popup's Tag holding the FlagsPopupEditor that owns it.
            FlagsPopupEditor flagsPopupEditor = (FlagsPopupEditor)enumPopup.Tag;
            flagsPopupEditor.CommitValue(SelectedRow.IsWindowsUser);
        }

        /// <summary>
        /// Checks the items that match the default set given to the flags editor in the
        /// constructor, then commits with true.
        /// </summary>
        private void selectDefaults_Click(object sender, EventArgs e) {
            FlagsPopupEditor flagsPopupEditor = (FlagsPopupEditor)enumPopup.Tag;
            flagsPopupEditor.CheckMatchingItems();
            flagsPopupEditor.CommitValue(true);
        }

        /// <summary>
        /// SetVersionSpecificState uses this to show either the single Home folder row or the Sites
        /// row. For example, with two non-system sites in the Professional edition it returns
        /// false, so the Sites row is shown.
        /// </summary>
        private bool LocateHomeDirRowIfPossible() {
            // A single home folder row is enough when there is only one non-system site or when
            // the edition is below advanced.
            if (AppState.ServerLink.GetConfig().NonSystemSites.Length == 1 || MainForm.Instance.GetEdition() < Edition.Professional) {
                return true;
            }
            return false;
        }
    }
}
