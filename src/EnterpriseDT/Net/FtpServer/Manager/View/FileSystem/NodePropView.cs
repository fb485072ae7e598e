/*
 * Shows and edits the properties of one folder node in a DevExpress vertical grid bound to the
 * Node table of a ConfigDataSet. The properties are name, type, path configuration, hidden flag,
 * Unix-style owner, group and permissions, Windows effective permissions and timestamps. A caller
 * picks the node through SelectedIDs, which moves nodeBindingSource. Its CurrentChanged handler
 * then enables the grid, enables the Path row and switches the Windows section on or off according
 * to the node's plug-in editor. Display-text handlers fetch the live FolderNode from the server
 * link each time and read its applied permissions, adding " (inherited)" when those come from
 * another node. The permission popup fills its checkboxes from the applied bits, QueryResultValue
 * turns the checks back into a permission code, and CloseUp writes that code to the row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.FileSystem;
using EnterpriseDT.Net.FtpServer.FileSystem.Windows;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.License;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using System.ComponentModel;
using System.Data;
using System.IO;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraEditors.Repository;

using Prompts;
using SessionState;

using ListBoxItem = EnterpriseDT.Net.FtpServer.Manager.Utility.ListBoxItem;
using FolderNode = FileSystemHost.FolderNode;
using PlugInEditor = PluginConfig.PlugInEditor;
using Placeholder = Controls2.Placeholder;

namespace EnterpriseDT.Net.FtpServer.Manager.View.FileSystem {
    /// <summary>
    /// Property view for a single folder node of the virtual file system.
    /// </summary>
    public class NodePropView : NodePropViewBase {
        // The name part used to describe the source of inherited permissions, 
        // eg "[user] (inherited)"
        private static readonly string INHERITED_SUFFIX = " (inherited)";

        /**
		 * Maps permission bit to permission string used by CompleteFTP Manager
		 */
        private static Dictionary<PermissionBits, string> PERM_STR_MAP = new Dictionary<PermissionBits, string>();

        /// <summary>
        /// Every key here becomes one checkbox item in each of the owner, group and all-users
        /// lists, with the bit as the item's Tag, so adding an entry here adds it to all three
        /// tabs.
        /// </summary>
        static NodePropView() {
            PERM_STR_MAP[PermissionBits.FileRead] = "download files";
            PERM_STR_MAP[PermissionBits.FileWrite] = "upload files";
            PERM_STR_MAP[PermissionBits.FileRename] = "rename files";
            PERM_STR_MAP[PermissionBits.FileDelete] = "delete files";

            PERM_STR_MAP[PermissionBits.DirList] = "list folder contents";
            PERM_STR_MAP[PermissionBits.DirChange] = "change into folder";
            PERM_STR_MAP[PermissionBits.DirCreate] = "create subfolders";
            PERM_STR_MAP[PermissionBits.DirRename] = "rename subfolders";
            PERM_STR_MAP[PermissionBits.DirDelete] = "delete subfolders";

            // IgnoreFilters is offered as a checkbox like the file and folder bits, so it is read
            // and written through the same owner/group/world masks.
            PERM_STR_MAP[PermissionBits.IgnoreFilters] = "ignore filters";
        }

        /// <summary>
        /// The logger
        /// </summary>
        private Logger log = Logger.GetLogger("NodePropView");

        /// <summary>
        /// Stays null until ViewInitializing runs; a plug-in lookup made before then throws inside
        /// GetNodeUIPlugIn and returns the fallback editor.
        /// </summary>
        private PlugInLoader plugInRegistry;

        private System.ComponentModel.IContainer components;
        private BindingSource nodeTypeBindingSource;
        private BindingSource nodeBindingSource;
        private PanelControl panelControl1;
        private BindingSource groupBindingSource;
        private BindingSource userBindingSource;
        private VGridControl folderProperties;
        private EditorRow rowNodeTypeID;
        private EditorRow rowName;
        private EditorRow rowConfiguration;
        private EditorRow rowCreatedTime;
        private EditorRow rowModifiedTime;
        private RepositoryItemLookUpEdit typeLookup;
        private RepositoryItemPopupContainerEdit pathEditor;
        private RepositoryItemLookUpEdit ownerEditor;
        private RepositoryItemLookUpEdit groupEditor;
        private EditorRow rowPermStd;
        private EditorRow rowOwner;
        private EditorRow rowGroup;
        private RepositoryItemRadioGroup permStdEditor;
        private RepositoryItemPopupContainerEdit permProEditor;
        private EditorRow rowPermPro;
        private Label label4;
        private PopupContainerControl permProPopUp;
        private TabControl tabControl1;
        private TabPage permTabOwner;
        private Label label5;
        private CheckedListBox permListOwner;
        private TabPage permTabGroup;
        private TabPage permTabAll;
        private Label label6;
        private Label label7;
        private CheckedListBox permListGroup;
        private CheckedListBox permListWorld;
        private CategoryRow catAccessNonWin;
        private CategoryRow catAccessWin;
        private EditorRow rowWinPerms;
        private RepositoryItemPopupContainerEdit winPermsEditor;
        private PopupContainerControl winPermPopup;
        private ListView winPermPermList;
        private ColumnHeader colPermission;
        private ColumnHeader colAllow;
        private ColumnHeader colDeny;
        private Label winPermLabel2;
        private ListBox winPermUserList;
        private Label winPermLabel1;
        private CategoryRow catTimestamp;
        private Panel panel1;
        private RepositoryItemButtonEdit nameEditor;
        private EditorRow rowHidden;

        public NodePropView() {
            InitializeComponent();
            // InitializeComponent docks this panel to the left; switching it to Fill afterwards
            // makes the grid panel take the whole view, not the designer's 304-pixel strip.
            this.panelControl1.Dock = DockStyle.Fill;
            PrepareVGridControl( folderProperties );
        }

        /// <summary>
        /// Handles the initialization of this view when it is first created.
        /// Note that is separate from the constructor, but is guaranteed to 
        /// be executed before the data has been bound.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NodePropView_ViewInitializing(object sender, EventArgs e) {
            // Built from the server's current configuration; every plug-in lookup in this view
            // goes through it.
            plugInRegistry = new PlugInLoader(null, AppState.ServerLink.GetConfig(), null);

            // The three lists are filled in the same loop, so item i refers to the same bit in
            // each of them, although the popup handlers match items by Tag rather than by index.
            foreach (PermissionBits bits in PERM_STR_MAP.Keys) {
                permListOwner.Items.Add(new ListBoxItem(PERM_STR_MAP[bits], bits));
                permListGroup.Items.Add(new ListBoxItem(PERM_STR_MAP[bits], bits));
                permListWorld.Items.Add(new ListBoxItem(PERM_STR_MAP[bits], bits));
            }

            // Adds six fixed rows, each tagged with its PermissionType;
            // WinPermUserList_SelectedIndexChanged reads these tags to fill the Allow and Deny
            // columns.
            InitWinPermList("Full Control", WindowsEffectivePermissions.PermissionType.FullControl);
            InitWinPermList("Modify", WindowsEffectivePermissions.PermissionType.Modify);
            InitWinPermList("Read & Execute", WindowsEffectivePermissions.PermissionType.ReadAndExecute);
            InitWinPermList("List Folder Contents", WindowsEffectivePermissions.PermissionType.ListDirectory);
            InitWinPermList("Read", WindowsEffectivePermissions.PermissionType.Read);
            InitWinPermList("Write", WindowsEffectivePermissions.PermissionType.Write);
        }

        /// <summary>
        /// Handles the interface switched event, which is intercepted
        /// in order to toggle the availability of advanced features.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NodePropView_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e) {
            // Show the simple permissions list only in lower editions; otherwise show the group and advanced permissions
            rowPermStd.Visible = (e.Edition < Edition.Professional);
            // rowPermStd and rowPermPro both bind to the Permissions field, so exactly one of them
            // is visible at a time; the Group row only appears alongside the advanced editor.
            rowPermPro.Visible = rowGroup.Visible = (e.Edition >= Edition.Professional);

            // Toggle visibility of unix/win
            ShowWindowsSettings( e.Edition >= Edition.Professional );
        }

        /// <summary>
        /// Returns the current row in the <c>nodeBindingSource</c> binder as
        /// an instance of <see cref="FolderNode"/>.
        /// </summary>
        private FolderNode CurrentWindowsNode {
            get {
                // Returns null when the binding source has no current row, and the handlers below
                // treat that as "no node selected".
                if (SelectedRow == null) {
                    return null;
                } else {
                    // Each read of this property repeats the lookup on the server, so a handler
                    // that reads it twice makes two calls and may see two separate node objects.
                    return AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, SelectedRow.NodeID);
                }
            }
        }


        /// <summary>
        /// Retrieves the plug-in that manages the type represented by the current node.
        /// </summary>
        /// <returns>The plug-in that manages the current node.</returns>
        private PlugInEditor GetNodeUIPlugIn(FolderNode node) {
            try {
                // Any failure here, including a null node or a plug-in that is not a PlugInEditor
                // (which makes the cast below throw), ends in the catch and yields the default
                // editor.
                IPlugIn plug = plugInRegistry.GetPlugIn(
                    AppState.ServerLink.Session,
                    node.NodeType.PlugInName,
                    true);

                // A null plug-in result casts to null, which is why callers still check the
                // returned editor for null.
                return (PlugInEditor) plug;
            } catch ( Exception ex ) {
                log.Warn(ex.Message);
                // Catch all errors and return a default, so that it 
                // doesn't appear broken in the UI
                return new FileSystemAdapterEditor();
            }
        }

        /// <summary>
        /// Gets the cell display text for the path property, ie. the path of
        /// the node.
        /// </summary>
        private void RepositoryItemConfiguration_CustomDisplayText( object sender, CustomDisplayTextEventArgs e ) {
            // Don't do anything of this object is being disposed
            if ( Disposing ) {
                return;
            }
            try {
                // Asks the node's plug-in editor to describe its configuration for the Path cell;
                // with no node the cell is blank, and any exception is shown in the cell as
                // "Error: " plus its message.
                e.DisplayText = CurrentWindowsNode != null ? GetNodeConfigDescription( CurrentWindowsNode ) : "";
            } catch ( Exception ex ) {
                e.DisplayText = "Error: " + ex.Message;
            }
        }

        private string GetNodeConfigDescription( FolderNode node ) {
            try {
                PlugInEditor fse = GetNodeUIPlugIn(node);
                // The description comes entirely from the plug-in editor; this view has no
                // knowledge of node-type-specific configuration.
                return fse != null ? fse.GetNodeConfigDescription(node) : "";
            } catch (Exception ex) {
                log.Error( ex );
                return "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Event handler for the configuration dialog of the various node types
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RepositoryItemConfiguration_ButtonClick(Object sender, ButtonPressedEventArgs e) {
            PlugInEditor fse = GetNodeUIPlugIn(this.CurrentWindowsNode);
            // The dialog is only opened for plug-ins that report themselves as user-configurable,
            // matching the Enabled state set on rowConfiguration when the selection changes.
            if (fse != null && fse.IsUserConfigurable) {
                try {
                    this.Cursor = Cursors.WaitCursor;
                    fse.ShowConfigDialog(this, this.CurrentWindowsNode);
                    // Closing the active editor after the dialog returns makes the grid redraw the
                    // Path cell, so it shows the description of whatever the dialog changed.
                    folderProperties.CloseEditor();
                } finally {
                    // The cursor is restored in finally so a failing dialog does not leave the
                    // wait cursor showing.
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Enables the grid and its rows to suit the currently selected node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nodeBindingSource_CurrentChanged(object sender, System.EventArgs e) {
            // Don't do anything of this object is being disposed
            if (Disposing) {
                return;
            }
            try {
                // The grid is disabled with no current row, so none of the handlers that use
                // SelectedRow can be reached from it.
                ConfigDataSet.NodeRow currentNode = GetCurrentRow<ConfigDataSet.NodeRow>( nodeBindingSource );

                // Disable the entire view if there is no selected node
                folderProperties.Enabled = (currentNode != null);
                // Deleted rows are skipped because reading a field such as NodeID from a deleted
                // DataRow throws in ADO.NET.
                if (currentNode != null && currentNode.RowState != DataRowState.Deleted) {
                    FolderNode wNode = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, currentNode.NodeID);
                    // The configuration dialog may be read-only for this user
                    PlugInEditor fse = GetNodeUIPlugIn(wNode);
                    // The Path row is enabled or disabled on every selection change, so moving
                    // between nodes of different types updates it.
                    rowConfiguration.Enabled = (fse != null && fse.IsUserConfigurable);

                    // Toggle visibility of unix/win
                    ShowWindowsSettings(AppState.MainForm.GetEdition() >= Edition.Professional
                        && fse.GetType().Namespace == "EnterpriseDT.Net.FtpServer.FileSystem.Windows");
                }
            } catch (Exception ex) {
                // Errors are only logged, so a failed lookup leaves the rows in whatever state the
                // previous selection set.
                log.Error(ex);
            }
        }

        /// <summary>
        /// Updates the UI to suit Windows or other platform nodes.
        /// </summary>
        private void ShowWindowsSettings( bool show ) {
            if( show ) {
                // Both captions say which kind of user they apply to, because both categories are
                // visible in this branch.
                catAccessNonWin.Properties.Caption = "Access (non-Windows users)";
                catAccessWin.Properties.Caption = "Access (Windows users)";
                catAccessWin.Visible = true;
            } else {
                catAccessNonWin.Properties.Caption = "Access";
                catAccessWin.Visible = false;
            }
        }

        private void folderProperties_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            if( HelpBrowser != null ) {
                // The help topic is the runtime class name plus the row name, for example
                // "NodePropView.rowOwner" when the owner row gains focus.
                HelpBrowser.Topic = this.GetType().Name + "." + e.Row.Name;
            }
        }

        #region Permissions

        #region Lookup for standard permissions

        private void RepositoryPermStd_CustomDisplayText(Object sender, CustomDisplayTextEventArgs e) {
            // Don't do anything of this object is being disposed
            if (Disposing) {
                return;
            }
            // Only string values are converted; a null or DBNull cell keeps the editor's own text,
            // and a code that Permissions cannot parse shows "(error)".
            if (e.Value is string) {
                try {
                    e.DisplayText = new Permissions((string)e.Value).PermissionCode;
                } catch (System.Exception) {
                    e.DisplayText = "(error)";
                }
            }
        }
        #endregion

        // Clean up owner, group and permissions when ownerEditor editor's 'clear' button is clicked
        private void RepositoryItemOwner_ButtonClick(Object sender, ButtonPressedEventArgs e) {
            // Owner, group and permissions are cleared together inside one BeginEdit/EndEdit, so
            // the node drops back to its inherited settings as a single row change rather than in
            // a half-cleared state.
            if (e.Button.Kind == ButtonPredefines.Delete) {
                SelectedRow.BeginEdit();
                SelectedRow.SetOwnerIDNull();
                SelectedRow.SetGroupIDNull();
                SelectedRow.SetPermissionsNull();
                SelectedRow.EndEdit();

                // Closing the editor makes the grid re-query the display handlers, which then show
                // the inherited values with the suffix.
                folderProperties.CloseEditor();
            }
        }

        // Close the editor when the owner popup has been closed normally
        private void ownerEditorPopup_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e) {
            // Only a normal close commits through CloseEditor; a cancelled popup leaves the editor
            // open with its earlier value.
            if (e.CloseMode == PopupCloseMode.Normal) {
                folderProperties.CloseEditor();
            }
        }

        // Clean up owner, group and permissions when groupEditor editor's 'clear' button is clicked
        private void RepositoryItemGroup_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Same rule as the owner's clear button: the three access fields are always nulled
            // together.
            if (e.Button.Kind == ButtonPredefines.Delete) {
                SelectedRow.BeginEdit();
                SelectedRow.SetOwnerIDNull();
                SelectedRow.SetGroupIDNull();
                SelectedRow.SetPermissionsNull();
                SelectedRow.EndEdit();

                folderProperties.CloseEditor();
            }
        }

        // Close the editor when the group popup has been closed normally
        private void groupEditorPopup_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e) {
            // Only a normal close commits; a cancelled popup leaves the editor as it was.
            if (e.CloseMode == PopupCloseMode.Normal) {
                folderProperties.CloseEditor();
            }
        }

        // Inherit owner/group/permissions from the parent folder
        private void RepositoryPermPro_ButtonClick(object sender, ButtonPressedEventArgs e) {
            if (e.Button.Kind == ButtonPredefines.Delete) {
                CurrentWindowsNode.GetAppliedPermissions(AppState.ServerLink.Session);

                // Nulling the three fields returns the node to inheriting; the permissions cell
                // then shows the editor's NullText, "(inherited)".
                SelectedRow.SetOwnerIDNull();
                SelectedRow.SetGroupIDNull();
                SelectedRow.SetPermissionsNull();

                folderProperties.CloseEditor();
            }

        }

        private void RepositoryItemPermissionProperties_Popup(object sender, EventArgs e) {
            // The checks show the applied permissions, which may come from an ancestor node, not
            // just the row's own Permissions field.
            NodePermissions appliedPermissions = CurrentWindowsNode.GetAppliedPermissions(AppState.ServerLink.Session);
            // An item is checked when its bit is set in the mask; if the owner mask holds only
            // FileRead and DirList, just "download files" and "list folder contents" are checked
            // on the Owner tab.
            for (int i = 0; i < permListOwner.Items.Count; i++) {
                PermissionBits b = (PermissionBits)((ListBoxItem)permListOwner.Items[i]).Tag;
                permListOwner.SetItemChecked(i, ((appliedPermissions.OwnerPermissionBits & b) != 0));
            }
            for (int i = 0; i < permListGroup.Items.Count; i++) {
                PermissionBits b = (PermissionBits)((ListBoxItem)permListGroup.Items[i]).Tag;
                permListGroup.SetItemChecked(i, ((appliedPermissions.GroupPermissionBits & b) != 0));
            }
            for (int i = 0; i < permListWorld.Items.Count; i++) {
                PermissionBits b = (PermissionBits)((ListBoxItem)permListWorld.Items[i]).Tag;
                permListWorld.SetItemChecked(i, ((appliedPermissions.WorldPermissionBits & b) != 0));
            }
        }

        // Called when the value has been chosen - update the DataSet
        private void RepositoryItemPermissionProperties_QueryResultValue(object sender, QueryResultValueEventArgs e) {

            // Changes are measured against the applied permissions, the same values the popup was
            // filled from, so opening and closing it untouched leaves e.Value as the editor passed
            // it and writes no new code.
            NodePermissions appliedPermissions = CurrentWindowsNode.GetAppliedPermissions(AppState.ServerLink.Session);
            // Any single differing checkbox on any of the three tabs counts as a change; the ||
            // stops at the first list that differs.
            bool hasChanged = (
                CheckedListBoxHasChanged(permListOwner, appliedPermissions.OwnerPermissionBits) ||
                CheckedListBoxHasChanged(permListGroup, appliedPermissions.GroupPermissionBits) ||
                CheckedListBoxHasChanged(permListWorld, appliedPermissions.WorldPermissionBits));

            if (hasChanged) {
                PermissionBits ownerBits = this.BitsFromCheckedListBox(permListOwner);
                PermissionBits groupBits = this.BitsFromCheckedListBox(permListGroup);
                PermissionBits worldBits = this.BitsFromCheckedListBox(permListWorld);

                // The three masks are combined into one permission code, which becomes the
                // editor's result; RepositoryPermPro_Closeup then stores it in the row.
                Permissions perms = new Permissions(ownerBits, groupBits, worldBits);
                e.Value = perms.PermissionCode;

                // When the applied permissions come from another node, that node's owner and group
                // are copied too, so this node gets a complete set of its own access settings, not
                // just a code.
                if (SelectedRow.NodeID != appliedPermissions.NodeID) {
                    SelectedRow.OwnerID = appliedPermissions.OwnerID;
                    SelectedRow.GroupID = appliedPermissions.GroupID;
                }
            }
        }

        /**
         * Returns true if the given CheckedListBox's value have been changed relative to the UNIX permission bits given
         */
        private bool CheckedListBoxHasChanged(CheckedListBox list, PermissionBits bits) {
            // Walks every item and returns true at the first one whose checked state disagrees
            // with its bit; with FileRead set in the mask but "download files" unchecked, the
            // result is true.
            foreach (ListBoxItem li in list.Items) {
                PermissionBits thisBit = (PermissionBits)li.Tag;
                bool isBitOn = (bits & thisBit) != 0;
                bool isNodeOn = list.CheckedItems.Contains(li);
                if (isBitOn != isNodeOn) {
                    // Value has changed
                    return true;
                }
            }
            return false;
        }

        private PermissionBits BitsFromCheckedListBox(CheckedListBox list) {
            // A fully checked list returns PermissionBits.All directly instead of OR-ing the tags;
            // a list with no items also passes this test.
            if (list.CheckedItems.Count == list.Items.Count) {
                return PermissionBits.All;
            }
            // Otherwise the result starts from None and ORs in the tag of each checked item, so an
            // unchecked list gives None.
            PermissionBits bits = PermissionBits.None;
            foreach (ListBoxItem li in list.CheckedItems) {
                bits |= (PermissionBits)li.Tag;
            }
            return bits;
        }


        #endregion

        #region Permissions editor

        /**
         * Handle commital of the permissions editor's value
         */
        void RepositoryPermPro_Closeup(object sender, CloseUpEventArgs e) {
            // The value is always accepted; a null or DBNull result clears the Permissions field
            // so the node inherits, and any other value is stored as its string form.
            e.AcceptValue = true;
            if (e.Value != null && !(e.Value is System.DBNull)) {
                SelectedRow.Permissions = e.Value.ToString();
            } else {
                SelectedRow.SetPermissionsNull();
            }
        }

        #endregion

        #region Owner/Group

        /**
         * Handle commital of the group editor's value - set the owner and permissions to the inherited values
         */
        void editGroup_EditValueChanging(object sender, ChangingEventArgs e) {
            // Only the move from inherited (DBNull) to a real group triggers this; the owner and
            // permissions are then filled from the applied values so the node does not hold a
            // group with a null owner or permissions.
            if (e.OldValue is System.DBNull && !(e.NewValue is System.DBNull)) {
                NodePermissions appliedPermissions = CurrentWindowsNode.GetAppliedPermissions(AppState.ServerLink.Session);
                SelectedRow.OwnerID = appliedPermissions.OwnerID;
                SelectedRow.Permissions = appliedPermissions.PermissionCode;
            }
        }

        /**
         * Handle commital of the owner editor's value - set the group and permissions to the inherited values
         */
        void editOwner_EditValueChanging(object sender, ChangingEventArgs e) {
            // Mirror of the group case: choosing a first owner also copies the applied group and
            // permission code into the row.
            if (e.OldValue is System.DBNull && !(e.NewValue is System.DBNull)) {
                NodePermissions appliedPermissions = CurrentWindowsNode.GetAppliedPermissions(AppState.ServerLink.Session);
                SelectedRow.GroupID = appliedPermissions.GroupID;
                SelectedRow.Permissions = appliedPermissions.PermissionCode;
            }
        }
        #endregion

        #region Inheritance hinting

        #region Lookup for Owner
        private void RepositoryOwner_CustomDisplayText(Object sender, CustomDisplayTextEventArgs e) {
            // Don't do anything of this object is being disposed
            if (Disposing) {
                return;
            }
            try {
                // No selected node gives an empty cell rather than an error.
                if (CurrentWindowsNode != null) {
                    FolderNode node = CurrentWindowsNode;
                    NodePermissions perms = node.GetAppliedPermissions(AppState.ServerLink.Session);
                    // The owner's user name is looked up by the applied OwnerID in the config's
                    // User table; an ID missing from that table throws and is only logged.
                    e.DisplayText = AppState.ServerLink.GetConfig().User[perms.OwnerID].UserName;
                    // When the applied permissions belong to another node, the name is marked as
                    // inherited, for example "ftpuser (inherited)".
                    if (perms.NodeID != node.Identifier) {
                        e.DisplayText += INHERITED_SUFFIX;
                    }
                } else {
                    e.DisplayText = "";
                }
            } catch (System.Exception ex) {
                log.Error(ex);
            }
        }
        #endregion

        #region Lookup for Group
        private void RepositoryGroup_CustomDisplayText(Object sender, CustomDisplayTextEventArgs e) {
            // Don't do anything of this object is being disposed
            if (Disposing) {
                return;
            }
            try {
                if (CurrentWindowsNode != null) {
                    FolderNode node = CurrentWindowsNode;
                    NodePermissions perms = node.GetAppliedPermissions(AppState.ServerLink.Session);
                    // The group name comes from the config's Group table using the applied
                    // GroupID; a missing ID ends in the catch and is only logged.
                    e.DisplayText = AppState.ServerLink.GetConfig().Group[perms.GroupID].Name;
                    // The suffix is added under the same rule as the owner: the applied
                    // permissions' NodeID differs from this node's Identifier.
                    if (perms.NodeID != node.Identifier) {
                        e.DisplayText += INHERITED_SUFFIX;
                    }
                } else {
                    e.DisplayText = "";
                }
            } catch (System.Exception ex) {
                log.Error(ex);
            }

        }
        #endregion

        #region Lookup for Permissions (Unix)

        /**
         * Handle hinting of which permissions have been inherited when the permissions editor is shown
         */
        private void RepositoryPermPro_CustomDisplayText(Object sender, CustomDisplayTextEventArgs e) {
            // Don't do anything of this object is being disposed
            if (Disposing) {
                return;
            }
            try {
                if (CurrentWindowsNode != null) {
                    FolderNode node = CurrentWindowsNode;
                    NodePermissions perms = node.GetAppliedPermissions(AppState.ServerLink.Session);
                    // The cell never shows the code itself; the actual bits are only visible in
                    // the popup.
                    e.DisplayText = "Click to view";
                    // The suffix is added when the permissions shown in the popup come from an
                    // ancestor rather than this node.
                    if (perms.NodeID != node.Identifier) {
                        e.DisplayText += INHERITED_SUFFIX;
                    }
                } else {
                    e.DisplayText = "";
                }
            } catch (System.Exception ex) {
                log.Error(ex);
            }
        }
        #endregion

        #endregion

        #region Help

        /// <summary>
        /// Sets the current help topic to <c>[control_class_name].[control_name]</c>.
        /// </summary>
        private void FolderProperties_Enter( object sender, EventArgs e ) {
            if ( HelpBrowser != null ) {
                // The topic uses the name of the control that raised Enter, so this handler can be
                // shared by several controls.
                HelpBrowser.Topic = this.GetType().Name + "." + ((Control)sender).Name;
            }
        }

        private void views_FocusedRowChanged( object sender, EventArgs e ) {
            // Without a help browser there is nothing to update.
            if ( HelpBrowser == null ) {
                return;
            }
            // Set the Help Topic to be the current row's name
            if ( this.folderProperties.FocusedRow != null ) {
                // Falls back to just the class name when no grid row has focus.
                HelpBrowser.Topic = this.GetType().Name + "." + this.folderProperties.FocusedRow.Name;
            } else {
                HelpBrowser.Topic = this.GetType().Name;
            }
        }

        private void InitWinPermList(string permDescr, WindowsEffectivePermissions.PermissionType permType) {
            ListViewItem i = new ListViewItem(permDescr);
            i.Tag = permType;
            // Two empty sub-items hold the Allow and Deny columns, which the selection handler
            // addresses as SubItems[1] and SubItems[2].
            i.SubItems.Add("");
            i.SubItems.Add("");
            winPermPermList.Items.Add(i);
        }

        #endregion

        private void RepositoryItemWinPerms_CustomDisplayText(Object sender, CustomDisplayTextEventArgs e) {
            // Don't do anything of this object is being disposed
            if (Disposing) {
                return;
            }
            try {
                if (CurrentWindowsNode != null) {
                    // The Windows permissions are loaded only when the popup opens, so the cell
                    // itself shows a fixed prompt.
                    e.DisplayText = "Click to view";
                } else {
                    e.DisplayText = "";
                }
            } catch (System.Exception ex) {
                log.Error(ex);
            }
        }

        private void winPermPopup_Popup(object sender, EventArgs e) {
        }

        private void winPermPermList_Click(object sender, EventArgs e) {
            // The list is for viewing only; any click on it shows this message and changes
            // nothing.
            MsgBox.Show( this, "CompleteFTP does not support editing of Windows permissions.  Please use Windows Explorer.", "Editing Not Supported", MessageBoxIcon.Hand );
        }

        private void RepositoryItemWinPerms_QueryPopUp( object sender, System.ComponentModel.CancelEventArgs e ) {
            if( this.Disposing ) {
                return;
            }

            // Check that the viewing of Windows OS permissions is possible
            object nodeUI = GetNodeUIPlugIn( CurrentWindowsNode );
            // Folders whose Windows permissions depend on the logged-in user cannot be shown, so
            // the popup is cancelled before any server call.
            if( nodeUI is IWindowsAdaptorEditor && ((IWindowsAdaptorEditor) nodeUI).IsUserDependent( CurrentWindowsNode ) ) {
                MsgBox.Show( this, "The permissions of this folder are dependent on which user is logged in and therefore cannot be viewed inside CompleteFTP Manager", "User-Dependent Folder Permissions", MessageBoxIcon.Hand );
                e.Cancel = true;
                return;
            }

            try {

                // The user list is rebuilt on every opening, so it reflects the permissions at the
                // time of the click.
                winPermUserList.Items.Clear();
                // The effective permissions are requested for the node's Configuration value, one
                // entry per user or group, each stored as the Tag of its list item.
                WindowsEffectivePermissions[] permsArray = AppState.ServerLink.GetWindowsPermissions( CurrentWindowsNode.Configuration );
                foreach( WindowsEffectivePermissions perms in permsArray ) {
                    winPermUserList.Items.Add(new ListBoxItem(perms.Name, perms));
                }
                // winPermUserList is sorted, so the first entry selected here is the first name
                // alphabetically; the selection handler is then called directly to fill the
                // columns for it.
                if( winPermUserList.Items.Count > 0 ) {
                    winPermUserList.SelectedIndex = 0;
                    WinPermUserList_SelectedIndexChanged( sender, e );
                }
            } catch( DirectoryNotFoundException ex ) {
                // A missing or unreadable directory gets its own message title; any other
                // exception cancels the popup and is shown and logged.
                MsgBox.Show( this, ex.Message, "Directory Not Found or Inaccessible", MessageBoxIcon.Hand );
                e.Cancel = true;
            } catch( Exception ex ) {
                // Cancel because there's a network error
                e.Cancel = true;
                MsgBox.ShowAndLog( this, "Cannot show permissions for this folder.\n" + ex.Message, ex, log );
            }
        }

        /**
         * Handle the user selection being changed, and update the checkbox list
         * to reflect the selected user's NTFS permissions
         */
        private void WinPermUserList_SelectedIndexChanged(object sender, EventArgs e) {
            // Don't do anything of this object is being disposed
            if (this.Disposing) {
                return;
            }
            // For the selected user each permission row shows "yes" under Allow and/or Deny; for
            // example GetAllow(Read) true and GetDeny(Read) false gives "yes" in Allow and a blank
            // Deny on the Read row.
            if (winPermUserList.SelectedItem != null) {
                ListBoxItem i = (ListBoxItem)winPermUserList.SelectedItem;
                WindowsEffectivePermissions p = (WindowsEffectivePermissions)i.Tag;
                winPermLabel2.Text = "Permissions for " + p.Name + ":";

                foreach (ListViewItem li in winPermPermList.Items) {
                    WindowsEffectivePermissions.PermissionType permType = (WindowsEffectivePermissions.PermissionType)li.Tag;
                    li.SubItems[1].Text = (p.GetAllow(permType) ? "yes" : "");
                    li.SubItems[2].Text = (p.GetDeny(permType) ? "yes" : "");
                }
            } else {
                // With no selection both columns are blanked so no stale values from an earlier
                // user remain.
                foreach (ListViewItem li in winPermPermList.Items) {
                    li.SubItems[1].Text = "";
                    li.SubItems[2].Text = "";
                }
            }
        }

        public override void SuspendBinding() {
            // Detaching the data source stops the grid from following the binding source;
            // ResumeBinding reattaches the same nodeBindingSource.
            folderProperties.DataSource = null;
        }

        public override void ResumeBinding() {
            folderProperties.DataSource = nodeBindingSource;
        }

        public override void CloseEditor() {
            folderProperties.CloseEditor();
        }

        public override IList<Guid> SelectedIDs {
            set {
                // Only one node can be edited at a time; an empty list clears the position to -1.
                if( value.Count > 1 ) {
                    throw new ArgumentException("NodePropView does not support multi-node editing");
                }
                // Find returns -1 when the ID is not in the bound list, which is then used as the
                // position in the same way as an empty selection.
                nodeBindingSource.Position = value.Count == 1 ? nodeBindingSource.Find( "NodeID", value[0] ) : -1;
            }
        }

        public override VGridControl GridControl {
            get {
                return folderProperties;
            }
        }

        public override ConfigDataSet.NodeRow SelectedRow {
            get {
                // Many handlers use this without a null check and rely on the grid being disabled
                // when there is no current row.
                return GetCurrentRow<ConfigDataSet.NodeRow>( nodeBindingSource );
            }
        }

        /// <summary>
        /// Event handler for the rename dialog.
        /// </summary>
        private void RepositoryNameEditor_ButtonClick(Object sender, ButtonPressedEventArgs e) {
            // These placeholder tokens are offered in the rename prompt, so a folder name may
            // contain them.
            Placeholder[] placeholders = new Placeholder[] {
                EventLogPlaceholders.PlaceholderTokens.UserName,
                EventLogPlaceholders.PlaceholderTokens.HomeFolder,
                EventLogPlaceholders.PlaceholderTokens.DomainName,
                EventLogPlaceholders.PlaceholderTokens.SiteName,
                EventLogPlaceholders.PlaceholderTokens.Date,
                EventLogPlaceholders.PlaceholderTokens.DateAndTime,
                EventLogPlaceholders.PlaceholderTokens.Time,
                EventLogPlaceholders.PlaceholderTokens.Timestamp,
                EventLogPlaceholders.PlaceholderTokens.ClientIP };
			string result = InputPrompt.PromptValidated( this, "Folder-name", "Folder-Name", SelectedRow.Name, PromptValidator, placeholders );

			// A null result leaves the name unchanged; any other value is written straight to the
			// row.
			if ( result != null ) {
				SelectedRow.Name = result;
			}
            GridControl.CloseEditor();
        }

        private static string PromptValidator( string value ) {
            // Returns null for every value.
            return null;
        }

        // Folder names containing forward-slash or back-slash characters are rejected
        private void EditName_ValidatingEditor(Object sender, BaseContainerValidateEditorEventArgs e) {
            // Runs for every grid editor, not only Name, so any string value entered in the grid
            // is checked; non-string values skip the check.
            if (!(e.Value is string)) {
                return;
            }
            // We have a String
            folderProperties.SetRowError(folderProperties.FocusedRow.Properties, null);
            // A value such as "a/b" or "a\b" is rejected, and the error text is both returned to
            // the grid and set on the row.
            if (e.Value.ToString().IndexOfAny(new char[] { '/', '\\' }) >= 0) {
                e.ErrorText = "Folder names may not contain forward-slash or back-slash characters.";
                e.Valid = false;
                folderProperties.SetRowError(folderProperties.FocusedRow.Properties, e.ErrorText);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // The binding sources were created with this components container, so disposing it
            // disposes them as well.
            if( disposing ) {
                if( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the grid, its editors and popups and wires every handler above; the four binding
        /// sources get their Sort only after EndInit, so sorting is applied once each source has
        /// finished initializing.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.nodeBindingSource = new BindingSource(this.components);
            this.nodeTypeBindingSource = new BindingSource(this.components);
            this.userBindingSource = new BindingSource(this.components);
            this.groupBindingSource = new BindingSource(this.components);
            this.panelControl1 = new PanelControl();
            this.panel1 = new Panel();
            this.folderProperties = new VGridControl();
            this.typeLookup = new RepositoryItemLookUpEdit();
            this.pathEditor = new RepositoryItemPopupContainerEdit();
            this.ownerEditor = new RepositoryItemLookUpEdit();
            this.groupEditor = new RepositoryItemLookUpEdit();
            this.permStdEditor = new RepositoryItemRadioGroup();
            this.permProEditor = new RepositoryItemPopupContainerEdit();
            this.permProPopUp = new PopupContainerControl();
            this.tabControl1 = new TabControl();
            this.permTabOwner = new TabPage();
            this.label5 = new Label();
            this.permListOwner = new CheckedListBox();
            this.permTabGroup = new TabPage();
            this.permListGroup = new CheckedListBox();
            this.label6 = new Label();
            this.permTabAll = new TabPage();
            this.permListWorld = new CheckedListBox();
            this.label7 = new Label();
            this.winPermsEditor = new RepositoryItemPopupContainerEdit();
            this.winPermPopup = new PopupContainerControl();
            this.winPermLabel1 = new Label();
            this.winPermPermList = new ListView();
            this.colPermission = new ColumnHeader();
            this.colAllow = new ColumnHeader();
            this.colDeny = new ColumnHeader();
            this.winPermLabel2 = new Label();
            this.winPermUserList = new ListBox();
            this.nameEditor = new RepositoryItemButtonEdit();
            this.rowName = new EditorRow();
            this.rowNodeTypeID = new EditorRow();
            this.rowConfiguration = new EditorRow();
            this.rowHidden = new EditorRow();
            this.catAccessNonWin = new CategoryRow();
            this.rowOwner = new EditorRow();
            this.rowGroup = new EditorRow();
            this.rowPermStd = new EditorRow();
            this.rowPermPro = new EditorRow();
            this.catAccessWin = new CategoryRow();
            this.rowWinPerms = new EditorRow();
            this.catTimestamp = new CategoryRow();
            this.rowCreatedTime = new EditorRow();
            this.rowModifiedTime = new EditorRow();
            this.label4 = new Label();
            ((ISupportInitialize)(this.nodeBindingSource)).BeginInit();
            ((ISupportInitialize)(this.nodeTypeBindingSource)).BeginInit();
            ((ISupportInitialize)(this.userBindingSource)).BeginInit();
            ((ISupportInitialize)(this.groupBindingSource)).BeginInit();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.folderProperties)).BeginInit();
            ((ISupportInitialize)(this.typeLookup)).BeginInit();
            ((ISupportInitialize)(this.pathEditor)).BeginInit();
            ((ISupportInitialize)(this.ownerEditor)).BeginInit();
            ((ISupportInitialize)(this.groupEditor)).BeginInit();
            ((ISupportInitialize)(this.permStdEditor)).BeginInit();
            ((ISupportInitialize)(this.permProEditor)).BeginInit();
            ((ISupportInitialize)(this.permProPopUp)).BeginInit();
            this.permProPopUp.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.permTabOwner.SuspendLayout();
            this.permTabGroup.SuspendLayout();
            this.permTabAll.SuspendLayout();
            ((ISupportInitialize)(this.winPermsEditor)).BeginInit();
            ((ISupportInitialize)(this.winPermPopup)).BeginInit();
            this.winPermPopup.SuspendLayout();
            ((ISupportInitialize)(this.nameEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // nodeBindingSource
            // 
            this.nodeBindingSource.DataMember = "Node";
            this.nodeBindingSource.DataSource = new ConfigDataSet();
            this.nodeBindingSource.CurrentChanged += new EventHandler(this.nodeBindingSource_CurrentChanged);
            // 
            // nodeTypeBindingSource
            // 
            this.nodeTypeBindingSource.DataMember = "NodeType";
            this.nodeTypeBindingSource.DataSource = new ConfigDataSet();
            this.nodeTypeBindingSource.Filter = "Visible";
            // 
            // userBindingSource
            // 
            this.userBindingSource.DataMember = "User";
            this.userBindingSource.DataSource = new ConfigDataSet();
            // 
            // groupBindingSource
            // 
            this.groupBindingSource.DataMember = "Group";
            this.groupBindingSource.DataSource = new ConfigDataSet();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panel1);
            this.panelControl1.Dock = DockStyle.Left;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(304, 428);
            this.panelControl1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.folderProperties);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(304, 428);
            this.panel1.TabIndex = 5;
            // 
            // folderProperties
            // 
            this.folderProperties.DataSource = this.nodeBindingSource;
            this.folderProperties.Dock = DockStyle.Fill;
            this.folderProperties.LayoutStyle = LayoutViewStyle.SingleRecordView;
            this.folderProperties.Location = new Point(0, 22);
            this.folderProperties.Name = "folderProperties";
            this.folderProperties.RepositoryItems.AddRange(new RepositoryItem[] {
                this.typeLookup,
                this.pathEditor,
                this.ownerEditor,
                this.groupEditor,
                this.permStdEditor,
                this.permProEditor,
                this.winPermsEditor,
                this.nameEditor});
            this.folderProperties.Rows.AddRange(new BaseRow[] {
                this.rowName,
                this.rowNodeTypeID,
                this.rowConfiguration,
                this.rowHidden,
                this.catAccessNonWin,
                this.catAccessWin,
                this.catTimestamp});
            this.folderProperties.ScrollVisibility = ScrollVisibility.Never;
            this.folderProperties.Size = new Size(304, 406);
            this.folderProperties.TabIndex = 0;
            this.folderProperties.FocusedRowChanged += new FocusedRowChangedEventHandler(this.folderProperties_FocusedRowChanged);
            this.folderProperties.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.EditName_ValidatingEditor);
            this.folderProperties.Enter += new EventHandler(this.views_FocusedRowChanged);
            // 
            // typeLookup
            // 
            this.typeLookup.AutoHeight = false;
            this.typeLookup.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.typeLookup.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Name", "Name", 33, FormatType.None, "", true, HorzAlignment.Near)});
            this.typeLookup.DataSource = this.nodeTypeBindingSource;
            this.typeLookup.DisplayMember = "Name";
            this.typeLookup.Name = "typeLookup";
            this.typeLookup.NullText = "[Not set]";
            this.typeLookup.ReadOnly = true;
            this.typeLookup.ValueMember = "NodeTypeID";
            // 
            // pathEditor
            // 
            this.pathEditor.AutoHeight = false;
            this.pathEditor.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.pathEditor.Name = "pathEditor";
            this.pathEditor.ButtonClick += new ButtonPressedEventHandler(this.RepositoryItemConfiguration_ButtonClick);
            this.pathEditor.CustomDisplayText += new CustomDisplayTextEventHandler(this.RepositoryItemConfiguration_CustomDisplayText);
            // 
            // ownerEditor
            // 
            this.ownerEditor.AutoHeight = false;
            this.ownerEditor.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Delete)});
            this.ownerEditor.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("UserName", "Username", 30, FormatType.None, "", true, HorzAlignment.Near),
                new LookUpColumnInfo("FullName", "Full Name", 49, FormatType.None, "", true, HorzAlignment.Near),
                new LookUpColumnInfo("Description", "Description", 59, FormatType.None, "", false, HorzAlignment.Near),
                new LookUpColumnInfo("Enabled", "Enabled", 44, FormatType.None, "", false, HorzAlignment.Near),
                new LookUpColumnInfo("System", "System", 41, FormatType.None, "", false, HorzAlignment.Near)});
            this.ownerEditor.DataSource = this.userBindingSource;
            this.ownerEditor.DisplayMember = "UserName";
            this.ownerEditor.Name = "ownerEditor";
            this.ownerEditor.NullText = "";
            this.ownerEditor.ValueMember = "UserID";
            this.ownerEditor.Closed += new ClosedEventHandler(this.ownerEditorPopup_Closed);
            this.ownerEditor.ButtonClick += new ButtonPressedEventHandler(this.RepositoryItemOwner_ButtonClick);
            this.ownerEditor.EditValueChanging += new ChangingEventHandler(this.editOwner_EditValueChanging);
            this.ownerEditor.CustomDisplayText += new CustomDisplayTextEventHandler(this.RepositoryOwner_CustomDisplayText);
            // 
            // groupEditor
            // 
            this.groupEditor.AutoHeight = false;
            this.groupEditor.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Delete)});
            this.groupEditor.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("Name", "Name", 33, FormatType.None, "", true, HorzAlignment.Near)});
            this.groupEditor.DataSource = this.groupBindingSource;
            this.groupEditor.DisplayMember = "Name";
            this.groupEditor.Name = "groupEditor";
            this.groupEditor.NullText = "";
            this.groupEditor.ValueMember = "GroupID";
            this.groupEditor.Closed += new ClosedEventHandler(this.groupEditorPopup_Closed);
            this.groupEditor.ButtonClick += new ButtonPressedEventHandler(this.RepositoryItemGroup_ButtonClick);
            this.groupEditor.EditValueChanging += new ChangingEventHandler(this.editGroup_EditValueChanging);
            this.groupEditor.CustomDisplayText += new CustomDisplayTextEventHandler(this.RepositoryGroup_CustomDisplayText);
            // 
            // permStdEditor
            // 
            this.permStdEditor.Columns = 1;
            this.permStdEditor.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem("700", "Owner (full)"),
                new RadioGroupItem("750", "All users (read)"),
                new RadioGroupItem("770", "All users (full)")});
            this.permStdEditor.Name = "permStdEditor";
            // 
            // permProEditor
            // 
            this.permProEditor.AutoHeight = false;
            this.permProEditor.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Delete)});
            this.permProEditor.Name = "permProEditor";
            this.permProEditor.NullText = "(inherited)";
            this.permProEditor.PopupControl = this.permProPopUp;
            this.permProEditor.PopupSizeable = false;
            this.permProEditor.ShowPopupCloseButton = false;
            this.permProEditor.QueryResultValue += new QueryResultValueEventHandler(this.RepositoryItemPermissionProperties_QueryResultValue);
            this.permProEditor.CloseUp += new CloseUpEventHandler(this.RepositoryPermPro_Closeup);
            this.permProEditor.Popup += new EventHandler(this.RepositoryItemPermissionProperties_Popup);
            this.permProEditor.ButtonClick += new ButtonPressedEventHandler(this.RepositoryPermPro_ButtonClick);
            this.permProEditor.CustomDisplayText += new CustomDisplayTextEventHandler(this.RepositoryPermPro_CustomDisplayText);
            // 
            // permProPopUp
            // 
            this.permProPopUp.Controls.Add(this.tabControl1);
            this.permProPopUp.Location = new Point(365, 17);
            this.permProPopUp.Name = "permProPopUp";
            this.permProPopUp.Size = new Size(173, 206);
            this.permProPopUp.TabIndex = 3;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.permTabOwner);
            this.tabControl1.Controls.Add(this.permTabGroup);
            this.tabControl1.Controls.Add(this.permTabAll);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(173, 206);
            this.tabControl1.TabIndex = 0;
            // 
            // permTabOwner
            // 
            this.permTabOwner.Controls.Add(this.label5);
            this.permTabOwner.Controls.Add(this.permListOwner);
            this.permTabOwner.Location = new Point(4, 22);
            this.permTabOwner.Name = "permTabOwner";
            this.permTabOwner.Padding = new Padding(3);
            this.permTabOwner.Size = new Size(165, 180);
            this.permTabOwner.TabIndex = 0;
            this.permTabOwner.Text = "Owner";
            this.permTabOwner.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(3, 3);
            this.label5.Name = "label5";
            this.label5.Size = new Size(68, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Owner can...";
            // 
            // permListOwner
            // 
            this.permListOwner.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.permListOwner.CheckOnClick = true;
            this.permListOwner.FormattingEnabled = true;
            this.permListOwner.IntegralHeight = false;
            this.permListOwner.Location = new Point(6, 17);
            this.permListOwner.Name = "permListOwner";
            this.permListOwner.Size = new Size(153, 157);
            this.permListOwner.TabIndex = 0;
            // 
            // permTabGroup
            // 
            this.permTabGroup.Controls.Add(this.permListGroup);
            this.permTabGroup.Controls.Add(this.label6);
            this.permTabGroup.Location = new Point(4, 22);
            this.permTabGroup.Name = "permTabGroup";
            this.permTabGroup.Padding = new Padding(3);
            this.permTabGroup.Size = new Size(165, 180);
            this.permTabGroup.TabIndex = 1;
            this.permTabGroup.Text = "Group";
            this.permTabGroup.UseVisualStyleBackColor = true;
            // 
            // permListGroup
            // 
            this.permListGroup.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.permListGroup.CheckOnClick = true;
            this.permListGroup.FormattingEnabled = true;
            this.permListGroup.IntegralHeight = false;
            this.permListGroup.Location = new Point(6, 17);
            this.permListGroup.Name = "permListGroup";
            this.permListGroup.Size = new Size(153, 157);
            this.permListGroup.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new Size(122, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Members of group can...";
            // 
            // permTabAll
            // 
            this.permTabAll.Controls.Add(this.permListWorld);
            this.permTabAll.Controls.Add(this.label7);
            this.permTabAll.Location = new Point(4, 22);
            this.permTabAll.Name = "permTabAll";
            this.permTabAll.Padding = new Padding(3);
            this.permTabAll.Size = new Size(165, 180);
            this.permTabAll.TabIndex = 2;
            this.permTabAll.Text = "All users";
            this.permTabAll.UseVisualStyleBackColor = true;
            // 
            // permListWorld
            // 
            this.permListWorld.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.permListWorld.CheckOnClick = true;
            this.permListWorld.FormattingEnabled = true;
            this.permListWorld.IntegralHeight = false;
            this.permListWorld.Location = new Point(6, 17);
            this.permListWorld.Name = "permListWorld";
            this.permListWorld.Size = new Size(153, 157);
            this.permListWorld.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(3, 3);
            this.label7.Name = "label7";
            this.label7.Size = new Size(76, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "All users can...";
            // 
            // winPermsEditor
            // 
            this.winPermsEditor.AutoHeight = false;
            this.winPermsEditor.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.winPermsEditor.Name = "winPermsEditor";
            this.winPermsEditor.PopupControl = this.winPermPopup;
            this.winPermsEditor.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.RepositoryItemWinPerms_QueryPopUp);
            this.winPermsEditor.Popup += new EventHandler(this.winPermPopup_Popup);
            this.winPermsEditor.CustomDisplayText += new CustomDisplayTextEventHandler(this.RepositoryItemWinPerms_CustomDisplayText);
            // 
            // winPermPopup
            // 
            this.winPermPopup.Controls.Add(this.winPermLabel1);
            this.winPermPopup.Controls.Add(this.winPermPermList);
            this.winPermPopup.Controls.Add(this.winPermLabel2);
            this.winPermPopup.Controls.Add(this.winPermUserList);
            this.winPermPopup.Location = new Point(310, 128);
            this.winPermPopup.Name = "winPermPopup";
            this.winPermPopup.Size = new Size(228, 254);
            this.winPermPopup.TabIndex = 4;
            // 
            // winPermLabel1
            // 
            this.winPermLabel1.AutoSize = true;
            this.winPermLabel1.Location = new Point(4, 4);
            this.winPermLabel1.Name = "winPermLabel1";
            this.winPermLabel1.Size = new Size(108, 13);
            this.winPermLabel1.TabIndex = 0;
            this.winPermLabel1.Text = "Group or user names:";
            // 
            // winPermPermList
            // 
            this.winPermPermList.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.winPermPermList.Columns.AddRange(new ColumnHeader[] {
                this.colPermission,
                this.colAllow,
                this.colDeny});
            this.winPermPermList.FullRowSelect = true;
            this.winPermPermList.Location = new Point(7, 112);
            this.winPermPermList.MultiSelect = false;
            this.winPermPermList.Name = "winPermPermList";
            this.winPermPermList.Size = new Size(214, 134);
            this.winPermPermList.TabIndex = 3;
            this.winPermPermList.UseCompatibleStateImageBehavior = false;
            this.winPermPermList.View = System.Windows.Forms.View.Details;
            this.winPermPermList.Click += new EventHandler(this.winPermPermList_Click);
            // 
            // colPermission
            // 
            this.colPermission.Text = "Permission";
            this.colPermission.Width = 113;
            // 
            // colAllow
            // 
            this.colAllow.Text = "Allow";
            this.colAllow.TextAlign = HorizontalAlignment.Center;
            this.colAllow.Width = 48;
            // 
            // colDeny
            // 
            this.colDeny.Text = "Deny";
            this.colDeny.TextAlign = HorizontalAlignment.Center;
            this.colDeny.Width = 47;
            // 
            // winPermLabel2
            // 
            this.winPermLabel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.winPermLabel2.AutoSize = true;
            this.winPermLabel2.Location = new Point(4, 98);
            this.winPermLabel2.Name = "winPermLabel2";
            this.winPermLabel2.Size = new Size(143, 13);
            this.winPermLabel2.TabIndex = 2;
            this.winPermLabel2.Text = "Permissions for Administrator:";
            // 
            // winPermUserList
            // 
            this.winPermUserList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.winPermUserList.FormattingEnabled = true;
            this.winPermUserList.IntegralHeight = false;
            this.winPermUserList.Location = new Point(7, 18);
            this.winPermUserList.Name = "winPermUserList";
            this.winPermUserList.Size = new Size(214, 77);
            this.winPermUserList.Sorted = true;
            this.winPermUserList.TabIndex = 1;
            this.winPermUserList.SelectedIndexChanged += new EventHandler(this.WinPermUserList_SelectedIndexChanged);
            // 
            // nameEditor
            // 
            this.nameEditor.AutoHeight = false;
            this.nameEditor.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.nameEditor.Name = "nameEditor";
            this.nameEditor.ButtonClick += new ButtonPressedEventHandler(this.RepositoryNameEditor_ButtonClick);
            // 
            // rowName
            // 
            this.rowName.Name = "rowName";
            this.rowName.Properties.Caption = "Name";
            this.rowName.Properties.FieldName = "Name";
            this.rowName.Properties.RowEdit = this.nameEditor;
            // 
            // rowNodeTypeID
            // 
            this.rowNodeTypeID.Name = "rowNodeTypeID";
            this.rowNodeTypeID.Properties.Caption = "Type";
            this.rowNodeTypeID.Properties.FieldName = "NodeTypeID";
            this.rowNodeTypeID.Properties.RowEdit = this.typeLookup;
            // 
            // rowConfiguration
            // 
            this.rowConfiguration.Height = 19;
            this.rowConfiguration.Name = "rowConfiguration";
            this.rowConfiguration.Properties.Caption = "Path";
            this.rowConfiguration.Properties.FieldName = "Configuration";
            this.rowConfiguration.Properties.RowEdit = this.pathEditor;
            // 
            // rowHidden
            // 
            this.rowHidden.Name = "rowHidden";
            this.rowHidden.Properties.Caption = "Hidden";
            this.rowHidden.Properties.FieldName = "Hidden";
            // 
            // catAccessNonWin
            // 
            this.catAccessNonWin.ChildRows.AddRange(new BaseRow[] {
                this.rowOwner,
                this.rowGroup,
                this.rowPermStd,
                this.rowPermPro});
            this.catAccessNonWin.Name = "catAccessNonWin";
            this.catAccessNonWin.Properties.Caption = "Access (non-Windows users)";
            // 
            // rowOwner
            // 
            this.rowOwner.Height = 19;
            this.rowOwner.Name = "rowOwner";
            this.rowOwner.Properties.Caption = "Owner";
            this.rowOwner.Properties.FieldName = "OwnerID";
            this.rowOwner.Properties.RowEdit = this.ownerEditor;
            // 
            // rowGroup
            // 
            this.rowGroup.Name = "rowGroup";
            this.rowGroup.Properties.Caption = "Group";
            this.rowGroup.Properties.FieldName = "GroupID";
            this.rowGroup.Properties.RowEdit = this.groupEditor;
            // 
            // rowPermStd
            // 
            this.rowPermStd.Height = 50;
            this.rowPermStd.Name = "rowPermStd";
            this.rowPermStd.Properties.Caption = "Permissions";
            this.rowPermStd.Properties.FieldName = "Permissions";
            this.rowPermStd.Properties.RowEdit = this.permStdEditor;
            // 
            // rowPermPro
            // 
            this.rowPermPro.Name = "rowPermPro";
            this.rowPermPro.Properties.Caption = "Permissions";
            this.rowPermPro.Properties.FieldName = "Permissions";
            this.rowPermPro.Properties.RowEdit = this.permProEditor;
            // 
            // catAccessWin
            // 
            this.catAccessWin.ChildRows.AddRange(new BaseRow[] {
                this.rowWinPerms});
            this.catAccessWin.Name = "catAccessWin";
            this.catAccessWin.Properties.Caption = "Access (Windows users)";
            // 
            // rowWinPerms
            // 
            this.rowWinPerms.Name = "rowWinPerms";
            this.rowWinPerms.Properties.Caption = "Permissions";
            this.rowWinPerms.Properties.FieldName = "Name";
            this.rowWinPerms.Properties.RowEdit = this.winPermsEditor;
            // 
            // catTimestamp
            // 
            this.catTimestamp.ChildRows.AddRange(new BaseRow[] {
                this.rowCreatedTime,
                this.rowModifiedTime});
            this.catTimestamp.Expanded = false;
            this.catTimestamp.Name = "catTimestamp";
            this.catTimestamp.Properties.Caption = "Timestamps";
            // 
            // rowCreatedTime
            // 
            this.rowCreatedTime.Name = "rowCreatedTime";
            this.rowCreatedTime.Properties.Caption = "Created";
            this.rowCreatedTime.Properties.FieldName = "CreatedTime";
            this.rowCreatedTime.Properties.Format.FormatString = "G";
            this.rowCreatedTime.Properties.Format.FormatType = FormatType.DateTime;
            this.rowCreatedTime.Properties.ReadOnly = true;
            // 
            // rowModifiedTime
            // 
            this.rowModifiedTime.Name = "rowModifiedTime";
            this.rowModifiedTime.Properties.Caption = "Modified";
            this.rowModifiedTime.Properties.FieldName = "ModifiedTime";
            this.rowModifiedTime.Properties.Format.FormatString = "G";
            this.rowModifiedTime.Properties.Format.FormatType = FormatType.DateTime;
            this.rowModifiedTime.Properties.ReadOnly = true;
            // 
            // label4
            // 
            this.label4.Dock = DockStyle.Top;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Padding = new Padding(0, 0, 0, 1);
            this.label4.Size = new Size(304, 22);
            this.label4.TabIndex = 1;
            this.label4.Text = "Folder Properties:";
            this.label4.TextAlign = ContentAlignment.BottomLeft;
            // 
            // NodePropView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.permProPopUp);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.winPermPopup);
            this.Name = "NodePropView";
            this.Size = new Size(550, 428);
            this.ViewInitializing += new EventHandler(this.NodePropView_ViewInitializing);
            this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.NodePropView_InterfaceSwitched);
            ((ISupportInitialize)(this.nodeBindingSource)).EndInit();
            this.nodeBindingSource.Sort = "Name";
            ((ISupportInitialize)(this.nodeTypeBindingSource)).EndInit();
            this.nodeTypeBindingSource.Sort = "Name";
            ((ISupportInitialize)(this.userBindingSource)).EndInit();
            this.userBindingSource.Sort = "UserName";
            ((ISupportInitialize)(this.groupBindingSource)).EndInit();
            this.groupBindingSource.Sort = "Name";
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.folderProperties)).EndInit();
            ((ISupportInitialize)(this.typeLookup)).EndInit();
            ((ISupportInitialize)(this.pathEditor)).EndInit();
            ((ISupportInitialize)(this.ownerEditor)).EndInit();
            ((ISupportInitialize)(this.groupEditor)).EndInit();
            ((ISupportInitialize)(this.permStdEditor)).EndInit();
            ((ISupportInitialize)(this.permProEditor)).EndInit();
            ((ISupportInitialize)(this.permProPopUp)).EndInit();
            this.permProPopUp.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.permTabOwner.ResumeLayout(false);
            this.permTabOwner.PerformLayout();
            this.permTabGroup.ResumeLayout(false);
            this.permTabGroup.PerformLayout();
            this.permTabAll.ResumeLayout(false);
            this.permTabAll.PerformLayout();
            ((ISupportInitialize)(this.winPermsEditor)).EndInit();
            ((ISupportInitialize)(this.winPermPopup)).EndInit();
            this.winPermPopup.ResumeLayout(false);
            this.winPermPopup.PerformLayout();
            ((ISupportInitialize)(this.nameEditor)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
