/*
 * Lets the user edit the web-app rows of the config data set in a grid: naming each one, picking
 * its extension from a filtered plug-in list, and optionally tying it to a folder chosen from a
 * node-tree popup. Adding a row hooks Table_RowChanged. When the new row is added to its table,
 * that handler gives the row a path under every site and a permission row for the users group,
 * then unhooks itself. The folder column stores a node ID and displays it as the server-side
 * folder path. A check box widens the row filter to include system web-apps while keeping the
 * current row selected.
 */
using System;
using System.Drawing.Design;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.IO;
using System.Security;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using DevExpress.Utils;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension {
    public partial class WebAppView : EnterpriseDT.Net.FtpServer.Manager.View.ViewBase  {
        
        public WebAppView() {
            InitializeComponent();
            // Sorted once the source lists the table: Mono refuses a sort during initialization.
            this.plugInBindingSource.Sort = "Name";
        }


        /// <summary>
        /// The current selected row
        /// </summary>
        public ConfigDataSet.WebAppRow SelectedRow {
            get {
                // The binding source's current row, cast to a typed web-app row.
                return GetCurrentRow<ConfigDataSet.WebAppRow>(viewsBindingSource);
            }
        }

        private void WebAppView_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e) {
            // The help panel is collapsed whenever the interface switches to hide the help
            // browser.
            splitContainer1.Panel2Collapsed = !e.ShowHelpBrowser;
        }


        /// <summary>
        /// Add button clicked
        /// </summary>
        private void add_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            webAppGridView.AddNewRow();
            // The new row's key, as the other views give theirs.
            SelectedRow.WebAppID = Guid.NewGuid();
            webAppGridView.ShowEditor();

            // This is hooked after the key and editor are set. Because the handler unhooks in its
            // finally block, it runs for one table event only, whatever that event's action.
            SelectedRow.Table.RowChanged += new DataRowChangeEventHandler(Table_RowChanged);
        }

        void Table_RowChanged(object sender, DataRowChangeEventArgs e) {
            try {
                if (e.Action != DataRowAction.Add)
                    return;

                ConfigDataSet.WebAppRow row = (ConfigDataSet.WebAppRow)e.Row;
                ConfigDataSet configDataSet = AppState.ServerLink.GetConfig();

                // Spaces are dropped and a slash is prefixed, so a web-app named "My App" gets
                // "/MyApp".
                String webAppPath = "/" + row.Name.Replace(" ", "");

                foreach (ConfigDataSet.SiteRow site in configDataSet.Site) {
                    String newPath = ConfigDataSet.GetNewName(
                        configDataSet.SiteWebApp, "Path", webAppPath, "SiteID='" + site.SiteID + "'");

                    // When GetNewName returns the path with "1" appended, the bare path is kept
                    // instead: "/MyApp1" becomes "/MyApp".
                    if (newPath == webAppPath + "1") {
                        newPath = webAppPath;
                    }

                    configDataSet.SiteWebApp.AddSiteWebAppRow(
                        site, row, newPath, true, 100);
                }


                {
                    ConfigDataSet.GroupRow group;

                    try {
                        group = configDataSet.Group.FindByGroupID(SystemGuids.UsersGroup);

                        // A permission row is added only when none exists for this plug-in and
                        // group, and a ConstraintException raised here is swallowed.
                        if (configDataSet.GroupPlugInPermission.FindByPlugInIDGroupID(
                            row.PlugInID, group.GroupID) == null) {

                            configDataSet.GroupPlugInPermission.AddGroupPlugInPermissionRow(
                                row.PlugInRow, group, false, null, DateTime.Now, DateTime.Now);

                        }
                    } catch (ConstraintException) {
                        // Ignore
                    }
                }
            } finally {
                // This runs on every call, including the early return for non-Add actions, so the
                // handler is detached after its first event.
                SelectedRow.Table.RowChanged -= new DataRowChangeEventHandler(Table_RowChanged);
            }
        }


        private void remove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            PromptAndDelete(viewsBindingSource, "WebApp");
        }


        private void viewsBindingSource_CurrentChanged(object sender, EventArgs e) {
            // Remove is enabled only while the binding source has a current row.
            remove.Enabled = (viewsBindingSource.Current != null);
        }


        private void showHelpTopic(object sender, EventArgs e) {
            SetHelpTopic(sender);
        }

        private void webAppGrid_MouseMove(object sender, MouseEventArgs e) {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = webAppGridView.CalcHitInfo(e.Location);
            // The help topic follows the grid column under the pointer.
            SetHelpTopic(info.Column);
        }

        private void nodeTree_SelectedNodeChanged(object sender, EventArgs e) {
            // This is wired to the tree's double-click. A null selection clears the folder;
            // otherwise the node ID is written only when it differs from the stored one.
            FileSystemHost.FolderNode node = nodeTree.SelectedNode;

            if (node == null) {
                if (!SelectedRow.IsNodeIDNull()) {
                    SelectedRow.SetNodeIDNull();
                }
            } else {
                if (SelectedRow.IsNodeIDNull() || node.GetNodeRow().NodeID != SelectedRow.NodeID) {
                    SelectedRow.NodeID = node.GetNodeRow().NodeID;
                }
            }

            // Closing the editor and ending the edit commit the chosen folder to the row.
            webAppGridView.CloseEditor();
            viewsBindingSource.EndEdit();
        }

        private void folderEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
            // Only the Delete button acts here. It clears the folder and commits, and does nothing
            // when no folder is set.
            if (e.Button.Kind == ButtonPredefines.Delete) {
                if (!SelectedRow.IsNodeIDNull()) {
                    SelectedRow.SetNodeIDNull();
                    webAppGridView.CloseEditor();
                    viewsBindingSource.EndEdit();
                }
            }
        }

        private void folderEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e) {
            // Values that are not a Guid, or are Guid.Empty, display as blank. Other values are
            // resolved to a folder path through the server's file system for the current session.
            if (!(e.Value is Guid) || Guid.Empty.Equals((Guid)e.Value)) {
                e.DisplayText = "";
                return;
            }
            
            FileSystemHost.FolderNode node;
            node = AppState.ServerLink.GetFileSystem().GetNode(
                AppState.ServerLink.Session, (Guid)e.Value);

            e.DisplayText = node.GetPath(AppState.ServerLink.Session);
        }

        private void showSystem_CheckedChanged(object sender, EventArgs e) {
            // The current row is read before the filter changes, then found again by WebAppID so
            // the selection stays on it.
            ConfigDataSet.WebAppRow currentRow = GetCurrentRow<ConfigDataSet.WebAppRow>(viewsBindingSource);
            viewsBindingSource.Filter = showSystem.Checked ? "" : "NOT SYSTEM";
            
            if (currentRow != null) {
                viewsBindingSource.Position = viewsBindingSource.Find("WebAppID", currentRow.WebAppID);
            }
        }
    }
}
