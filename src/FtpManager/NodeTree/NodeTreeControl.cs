/*
 * Shows the server's folder configuration as a tree bound to the Node table of the live config
 * data set, with NodeID as the key and ParentNodeID giving the nesting. Once the server link's
 * config is initialized, the Load handler binds the tree and fills two "add" menus with one entry
 * per allowed node type. To add a folder, a right-click or a link click first records the parent
 * in parentNode, and then a menu entry runs AddHandler to create the row and possibly open its
 * plug-in dialog. Setting SelectedNode before any rows are bound stores the id and polls with
 * selectTimer. Hosts are told about user-driven focus changes through SelectionChanged and about
 * double clicks through NodeDoubleClicked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using FileSystemHost;
using PluginConfig;
using SessionState;

namespace FtpManager.NodeTree
{
    /// <summary>
    /// A user control holding a read-only TreeList docked above a strip of link labels that add
    /// sub-folders, add root folders and remove folders.
    /// </summary>
    internal class NodeTreeControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Parent used by AddHandler for the next new folder; null means a root folder. It is set
        /// by a right-click, by newSubfolder_LinkClicked and, to null, by newRoot_LinkClicked.
        /// </summary>
        TreeListNode parentNode;
        private static Logger _log = Logger.GetLogger("NodeTree");
        /// <summary>
        /// Created in NodeTree_Load against the live config; GetEditor loads plug-in editors
        /// through it.
        /// </summary>
        PlugInLoader plugInLoader;
        /// <summary>
        /// Identifier waiting to be focused once the tree has rows. While it is non-null,
        /// fileTree_FocusedNodeChanged does not raise SelectionChanged, so a selection made in code
        /// does not raise the event.
        /// </summary>
        object pendingNodeId;
        /// <summary>
        /// Set on the first mouse move over the tree and not reset in this class. SelectionChanged
        /// waits for it, so focus changes that happen during binding, before any user input, stay
        /// silent.
        /// </summary>
        bool mouseMoved;

        private System.ComponentModel.IContainer components;
        private BindingSource nodeBindingSource;
        private TreeList fileTree;
        private TreeListColumn colName;
        private TreeListColumn colNodeTypeID;
        private TreeListColumn colConfiguration;
        private TreeListColumn colCreatedTime;
        private TreeListColumn colModifiedTime;
        private TreeListColumn colOwner;
        private BindingSource userBindingSource;
        private RepositoryItemTextEdit ownerEdit;
        private RepositoryItemLookUpEdit ownerLookup;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem newRootFolderMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private BindingSource nodeTypeBindingSource;
        private PanelControl panelControl1;
        private LinkLabel newSubfolder;
        private LinkLabel newRootFolder;
        private ContextMenuStrip newFolderMenu;
        private LinkLabel deleteFolder;
        private System.Windows.Forms.Timer selectTimer;
        private PanelControl panelControl2;

        public NodeTreeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns early when there is no link or its config is not ready, which leaves the
        /// designer's empty ConfigDataSet sources in place.
        /// </summary>
        private void NodeTree_Load(object sender, System.EventArgs e)
        {
            if (AppState.ServerLink == null || !AppState.ServerLink.IsConfigInitialized())
                return;

            nodeBindingSource.Filter = EnterpriseDT.Net.FtpServer.Manager.View.FileSystem.NodeTreeView.BuildNodeFilter(MainForm.Instance.GetEdition(), false);
            nodeBindingSource.DataSource = AppState.ServerLink.GetConfig();
            nodeTypeBindingSource.DataSource = AppState.ServerLink.GetConfig();

            plugInLoader = new PlugInLoader(null, AppState.ServerLink.GetConfig(), null);

            // Clearing both menus first keeps entries from being added twice if this runs again.
            this.newRootFolderMenuItem.DropDownItems.Clear();
            this.newFolderMenu.Items.Clear();

            // Each node type that passes both checks gets two entries, one in the context menu's
            // Add submenu and one in newFolderMenu, each tagged with its NodeTypeRow for
            // AddHandler. For example, an edition value of 2 skips a type whose MinimumEdition is
            // 3, while a null MinimumEdition sets no limit.
            foreach (DataRowView rowView in nodeTypeBindingSource)
            {
                ConfigDataSet.NodeTypeRow nodeType = (ConfigDataSet.NodeTypeRow)rowView.Row;
                if (!nodeType.PlugInRow.IsMinimumEditionNull() && (int)MainForm.Instance.GetEdition() < nodeType.PlugInRow.MinimumEdition)
                    continue;
                if (!nodeType.Visible)
                    continue;

                ToolStripItem menuItem = newRootFolderMenuItem.DropDownItems.Add(nodeType.Name);
                menuItem.Click += new System.EventHandler(AddHandler);
                menuItem.Tag = nodeType;

                menuItem = newFolderMenu.Items.Add(nodeType.Name);
                menuItem.Click += new System.EventHandler(AddHandler);
                menuItem.Tag = nodeType;
            }

        }

        /// <summary>
        /// Whether the folders show check boxes. The tree has no check-box mode, so the only
        /// setting used, false, is what it shows.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowCheckBox { get; set; }

        /// <summary>
        /// Gets/sets the currently selected node.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FolderNode SelectedNode
        {
            get
            {
                // Each get builds a fresh FolderNode from the file system by the focused row's
                // NodeID; it is not cached.
                if (DesignMode) return null;
                if (fileTree.FocusedNode == null) return null;
                DataRowView rv = (DataRowView)fileTree.GetDataRecordByNode(fileTree.FocusedNode);
                ConfigDataSet.NodeRow nodeRow = (ConfigDataSet.NodeRow)rv.Row;
                return AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, nodeRow.NodeID);
            }
            set
            {
                if (DesignMode)
                    return;


                if (value == null)
                    return;

                // When rows are already bound, focus moves at once. If no node has that key, a
                // null focus reaches fileTree_FocusedNodeChanged, which restores the previous
                // node.
                if (nodeBindingSource.Count > 0)
                {
                    fileTree.FocusedNode = fileTree.FindNodeByKeyID(value.Identifier);
                    return;
                }
                // Need to allow nodes to be bind in. Use a timer to check it was done
                pendingNodeId = value.Identifier;
                // Only the last id set before the rows appear is kept, because each set overwrites
                // pendingNodeId.
                selectTimer.Start();
            }
        }

        /// <summary>
        /// Gets/sets the visibility of the delete folder link
        /// </summary>
        public bool DeleteFolderLinkVisible
        {
            get { return deleteFolder.Visible; }
            set { deleteFolder.Visible = value; }
        }

        #region Events
        public event EventHandler SelectionChanged;
        public event EventHandler NodeDoubleClicked;

        /// <summary>
        /// Polls every 300 ms. If the binding is still empty, it restarts and returns; otherwise it
        /// focuses the pending node and stops, so a selection made before Load binds the data takes
        /// effect after binding.
        /// </summary>
        void selectTimer_Tick(object sender, System.EventArgs e)
        {

            if (nodeBindingSource.Count == 0)
            {
                selectTimer.Start();
                return;
            }

            if (pendingNodeId != null)
            {
                fileTree.FocusedNode = fileTree.FindNodeByKeyID(pendingNodeId);
                // The focus change on the previous line ran while pendingNodeId was still set, so
                // it raised no SelectionChanged; the id is cleared only afterwards.
                pendingNodeId = null;
            }
            this.selectTimer.Stop();
        }

        /// <summary>
        /// Expects a focused node and maps it back to the typed NodeRow behind its DataRowView.
        /// </summary>
        private ConfigDataSet.NodeRow GetFocusedNodeRow()
        {
            DataRowView rv = (DataRowView)fileTree.GetDataRecordByNode(fileTree.FocusedNode);
            return (ConfigDataSet.NodeRow)rv.Row;
        }

        #endregion

        #region Owner Column Functions

        /// <summary>
        /// Gets/Sets the visibility of the Owner column.
        /// </summary>
        public bool OwnerColumnVisible
        {
            get { return colOwner.Visible; }
            set { colOwner.Visible = value; }
        }

        /// <summary>
        /// A Guid owner id is shown as that user's name; any other value, such as a database null,
        /// is shown as "(none)".
        /// </summary>
        private void ownerEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = e.Value is Guid ? GetUserName((Guid)e.Value) : "(none)";
        }

        private string GetUserName(Guid userId)
        {
            return AppState.ServerLink.GetConfig().User.FindByUserID(userId).UserName;
        }

        #endregion

        #region Tree View Functions

        /// <summary>
        /// A right-click shows the menu, then focuses the node under the pointer, or none when the
        /// click is on empty space, and records it as parentNode. Add therefore makes either a
        /// child of the clicked node or a root folder. Any other button on empty space sets focus
        /// to null, and the focus-changed handler then puts back the previous node.
        /// </summary>
        private void fileTree_MouseUp(object sender, MouseEventArgs e)
        {
            System.Drawing.Point pt = new Point(e.X, e.Y);

            if (e.Button == MouseButtons.Right)
            {
                contextMenu.Show(fileTree.PointToScreen(pt));

                // select node under mouse
                parentNode = fileTree.CalcHitInfo(pt).Node;
                fileTree.FocusedNode = parentNode;
                deleteToolStripMenuItem.Enabled = parentNode != null;
            }
            else if (fileTree.CalcHitInfo(pt).Node == null)
            {
                fileTree.FocusedNode = null;
            }
        }

        /// <summary>
        /// Builds a Node row for the node type tagged on the clicked item. The name is the type
        /// name plus a space, passed to GetNextUniqueNodeName (for a type "Folder", the prefix is
        /// "Folder "), which returns a name unique among the chosen parent's or the root's
        /// children.
        /// </summary>
        private void AddHandler(object sender, System.EventArgs e)
        {
            ToolStripItem mi = (ToolStripItem)sender;
            ConfigDataSet.NodeTypeRow nodeType = (ConfigDataSet.NodeTypeRow)mi.Tag;
            ConfigDataSet.NodeRow newNode = AppState.ServerLink.GetConfig().Node.NewNodeRow();
            newNode.NodeID = Guid.NewGuid();
            newNode.NodeTypeRow = nodeType;
            newNode.Hidden = false;
            if (parentNode != null)
            {
                FolderNode parentFolder = GetFolderNode(parentNode);
                newNode.Name = parentFolder.GetNextUniqueNodeName(AppState.ServerLink.Session, nodeType.Name + " ");
                // If the parent's type cannot have children, ParentNodeID is left unset here.
                if (parentFolder.NodeType.CanHaveChildren)
                {
                    newNode.ParentNodeID = parentFolder.Identifier;
                }
            }
            else
            {
                FolderNode rootNode = AppState.ServerLink.GetFileSystem().GetRootNode();
                newNode.Name = rootNode.GetNextUniqueNodeName(AppState.ServerLink.Session, nodeType.Name + " ");
                // Only root folders get the permission string, the admin owner and the users group
                // set explicitly; a child row gets none of these here.
                newNode.Permissions = "770";
                newNode.OwnerID = SystemGuids.AdminUser;
                newNode.GroupID = SystemGuids.UsersGroup;
            }

            // Adding the row to the live Node table makes it appear in the bound tree and lets the
            // file system look it up by NodeID below.
            AppState.ServerLink.GetConfig().Node.AddNodeRow(newNode);
            if (parentNode != null)
            {
                parentNode.Expanded = true;
            }

            FolderNode newFolder = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, newNode.NodeID);
            PlugInEditor fileSystemAdapterEditor = GetEditor(newFolder);

            if (fileSystemAdapterEditor != null && fileSystemAdapterEditor.IsUserConfigurable)
            {
                // When the plug-in's configuration dialog returns false, the new row is deleted
                // again, so no unconfigured folder stays behind and focus is not moved.
                if (fileSystemAdapterEditor.ShowConfigDialog(this, newFolder) == false)
                {
                    newNode.Delete();
                    return;
                }
            }

            fileTree.FocusedNode = fileTree.FindNodeByKeyID(newNode.NodeID);
        }

        /// <summary>
        /// Caches the FolderNode in the tree node's Tag so later calls skip the lookup. The lookup
        /// reads the NodeID from the focused row.
        /// </summary>
        private FolderNode GetFolderNode(TreeListNode node)
        {
            if (node == null) return null;

            if (node.Tag == null)
            {
                node.Tag = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, GetFocusedNodeRow().NodeID);
            }
            return (FolderNode)node.Tag;
        }
        /// <summary>
        /// Any exception while loading or casting the node type's plug-in editor is logged as a
        /// warning and replaced by a default FileSystemAdapterEditor.
        /// </summary>
        private PlugInEditor GetEditor(FolderNode folder)
        {
            try
            {
                return (PlugInEditor)plugInLoader.LoadPlugIn(AppState.ServerLink.Session, folder.NodeType.PlugInName, true);
            }
            catch (Exception ex)
            {
                _log.Warn(ex.Message);
                return new EnterpriseDT.Net.FtpServer.FileSystem.FileSystemAdapterEditor();
            }
        }

        /// <summary>
        /// Opens newFolderMenu at the link's right edge, halfway down. With Right 75, Top 1 and
        /// Height 13, the point is (75, 1 + 13/2) = (75, 7) in panel coordinates.
        /// </summary>
        private void newRoot_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            parentNode = null;
            newFolderMenu.Show(panelControl1.PointToScreen(new Point(newRootFolder.Right, newRootFolder.Top + newRootFolder.Height / 2)));
        }

        /// <summary>
        /// Needs a focused node to serve as the parent, then shows the same menu beside this link.
        /// </summary>
        private void newSubfolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (fileTree.FocusedNode == null)
            {
                MessageBox.Show(this, "Please select a parent folder first.", "Creating sub-folder");
                return;
            }
            parentNode = fileTree.FocusedNode;
            newFolderMenu.Show(panelControl1.PointToScreen(new Point(newSubfolder.Right, newSubfolder.Top + newSubfolder.Height / 2)));
        }

        private void deleteFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DeleteNodes(fileTree.FocusedNode);
        }

        /// <summary>
        /// Asks for confirmation, adding " and all its children" when the folder has child nodes,
        /// for example "Are you sure you want to delete Docs and all its children?". The folder is
        /// deleted only if no site-user rows and no site rows are related to it; otherwise a dialog
        /// lists what blocks the deletion.
        /// </summary>
        private void DeleteNodes(TreeListNode node)
        {
            FolderNode item = GetFolderNode(node);
            string confirmationMessage = string.Format("Are you sure you want to delete {0}", item.Name);
            if (item.GetChildNodes(AppState.ServerLink.Session).Count > 0)
                confirmationMessage += " and all its children";

            if (MessageBox.Show(this, confirmationMessage + "?", "Deleting File/Folder",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ConfigDataSet.SiteUserRow[] sites =
                    item.GetNodeRow().GetRelatedSiteUserRows(true);
                ConfigDataSet.SiteRow[] userSites =
                    item.GetNodeRow().GetRelatedSiteRows(true);

                if (sites.Length == 0 && userSites.Length == 0)
                {
                    item.Delete(AppState.ServerLink.Session);
                    return;
                }

                MsgBox msg = new MsgBox();
                StringBuilder sb = new StringBuilder();

                if (sites.Length > 0)
                {
                    msg.Text = "This folder cannot be deleted because it or one of its sub-folders is the home for one or more users.";
                    foreach (ConfigDataSet.SiteUserRow siteUser in sites)
                    {
                        FolderNode homeFolder = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, siteUser.NodeID);
                        sb.Append(homeFolder.GetPath(AppState.ServerLink.Session)).Append(" is the home folder for the user, ").Append(siteUser.UserRow.UserName);
                        // The site name is added only when the edition value is at least 3.
                        if ((int)MainForm.Instance.GetEdition() >= 3)
                        {
                            sb.Append(",  on the site, ").Append(siteUser.SiteRow.Name);
                        }
                        sb.AppendLine(".");
                    }
                }
                else if (userSites.Length > 0)
                {
                    msg.Text = "This folder cannot be deleted because it or one of its sub-folders is the users root folder of one or more sites.";
                    foreach (ConfigDataSet.SiteRow site in userSites)
                    {
                        FolderNode homeFolder = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, site.DefaultHomeDirID);
                        // The second AppendLine leaves a blank line between site entries.
                        sb.Append(homeFolder.GetPath(AppState.ServerLink.Session)).Append(" is the default home folder for the site, ").AppendLine(site.Name).AppendLine();
                    }
                }
                msg.Detail = sb.ToString();
                msg.Icon = MessageBoxIcon.Error;
                msg.ShowDialog(this);
            }
        }

        #endregion

        /// <summary>
        /// When focus moves to nothing while a node had it, the old node is focused again, so once
        /// a folder is focused the tree keeps one focused. Both folder links are enabled only while
        /// a node is focused.
        /// </summary>
        private void fileTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node == null && e.OldNode != null)
            {
                fileTree.FocusedNode = e.OldNode;
            }

            deleteFolder.Enabled = newSubfolder.Enabled = e.Node != null;
            if (mouseMoved && pendingNodeId == null)
                if (this.SelectionChanged != null)
                    this.SelectionChanged(this, new EventArgs());
        }

        private void fileTree_MouseMove(object sender, MouseEventArgs e)
        {
            mouseMoved = true;
        }

        /// <summary>
        /// The clicked node is focused before NodeDoubleClicked fires, so a handler reading
        /// SelectedNode gets that node; a double-click on empty space does nothing.
        /// </summary>
        void fileTree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeListHitInfo treeHitInfo = fileTree.CalcHitInfo(new Point(e.X, e.Y));
            if (treeHitInfo.Node != null)
            {
                if (fileTree.FocusedNode != treeHitInfo.Node)
                    fileTree.FocusedNode = treeHitInfo.Node;
                if (this.NodeDoubleClicked != null)
                    this.NodeDoubleClicked(this, new EventArgs());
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
        /// Designer setup. KeyFieldName NodeID, ParentFieldName ParentNodeID and RootValue null
        /// build the hierarchy, and the binding sources start on empty ConfigDataSet instances
        /// until NodeTree_Load binds the live config. The Name sort on nodeTypeBindingSource puts
        /// the add-menu entries in alphabetical order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NodeTreeControl));
            this.ownerLookup = new RepositoryItemLookUpEdit();
            this.userBindingSource = new BindingSource(this.components);
            this.nodeBindingSource = new BindingSource(this.components);
            this.fileTree = new TreeList();
            this.colName = new TreeListColumn();
            this.colOwner = new TreeListColumn();
            this.ownerEdit = new RepositoryItemTextEdit();
            this.colNodeTypeID = new TreeListColumn();
            this.colConfiguration = new TreeListColumn();
            this.colCreatedTime = new TreeListColumn();
            this.colModifiedTime = new TreeListColumn();
            this.contextMenu = new ContextMenuStrip(this.components);
            this.newRootFolderMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.nodeTypeBindingSource = new BindingSource(this.components);
            this.panelControl1 = new PanelControl();
            this.deleteFolder = new LinkLabel();
            this.newSubfolder = new LinkLabel();
            this.newRootFolder = new LinkLabel();
            this.newFolderMenu = new ContextMenuStrip(this.components);
            this.selectTimer = new System.Windows.Forms.Timer(this.components);
            this.panelControl2 = new PanelControl();
            ((ISupportInitialize)(this.ownerLookup)).BeginInit();
            ((ISupportInitialize)(this.userBindingSource)).BeginInit();
            ((ISupportInitialize)(this.nodeBindingSource)).BeginInit();
            ((ISupportInitialize)(this.fileTree)).BeginInit();
            ((ISupportInitialize)(this.ownerEdit)).BeginInit();
            this.contextMenu.SuspendLayout();
            ((ISupportInitialize)(this.nodeTypeBindingSource)).BeginInit();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ownerLookup
            // 
            this.ownerLookup.AutoHeight = false;
            this.ownerLookup.DataSource = this.userBindingSource;
            this.ownerLookup.DisplayMember = "UserName";
            this.ownerLookup.Name = "ownerLookup";
            this.ownerLookup.NullText = "(none)";
            this.ownerLookup.ValueMember = "UserID";
            // 
            // userBindingSource
            // 
            this.userBindingSource.DataMember = "User";
            this.userBindingSource.DataSource = new ConfigDataSet();
            // 
            // nodeBindingSource
            // 
            this.nodeBindingSource.DataMember = "Node";
            this.nodeBindingSource.DataSource = new ConfigDataSet();
            // 
            // fileTree
            // 
            this.fileTree.Columns.AddRange(new TreeListColumn[] {
            this.colName,
            this.colOwner,
            this.colNodeTypeID,
            this.colConfiguration,
            this.colCreatedTime,
            this.colModifiedTime});
            this.fileTree.DataSource = this.nodeBindingSource;
            this.fileTree.Dock = DockStyle.Fill;
            this.fileTree.KeyFieldName = "NodeID";
            this.fileTree.Location = new Point(2, 2);
            this.fileTree.Name = "fileTree";
            this.fileTree.OptionsBehavior.Editable = false;
            this.fileTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.fileTree.OptionsSelection.UseIndicatorForSelection = true;
            this.fileTree.OptionsView.ShowColumns = false;
            this.fileTree.OptionsView.ShowHorzLines = false;
            this.fileTree.OptionsView.ShowIndicator = false;
            this.fileTree.OptionsView.ShowVertLines = false;
            this.fileTree.ParentFieldName = "ParentNodeID";
            this.fileTree.RepositoryItems.AddRange(new RepositoryItem[] {
            this.ownerEdit});
            this.fileTree.RootValue = null;
            this.fileTree.Size = new Size(325, 221);
            this.fileTree.TabIndex = 1;
            this.fileTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.fileTree_FocusedNodeChanged);
            this.fileTree.MouseDoubleClick += new MouseEventHandler(this.fileTree_MouseDoubleClick);
            this.fileTree.MouseMove += new MouseEventHandler(this.fileTree_MouseMove);
            this.fileTree.MouseUp += new MouseEventHandler(this.fileTree_MouseUp);
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 261;
            // 
            // colOwner
            // 
            this.colOwner.Caption = "Owner";
            this.colOwner.ColumnEdit = this.ownerEdit;
            this.colOwner.FieldName = "OwnerID";
            this.colOwner.Name = "colOwner";
            this.colOwner.OptionsColumn.ReadOnly = true;
            this.colOwner.Width = 91;
            // 
            // ownerEdit
            // 
            this.ownerEdit.AutoHeight = false;
            this.ownerEdit.Name = "ownerEdit";
            this.ownerEdit.CustomDisplayText += new CustomDisplayTextEventHandler(this.ownerEdit_CustomDisplayText);
            // 
            // colNodeTypeID
            // 
            this.colNodeTypeID.Caption = "NodeTypeID";
            this.colNodeTypeID.FieldName = "NodeTypeID";
            this.colNodeTypeID.Name = "colNodeTypeID";
            this.colNodeTypeID.Width = 38;
            // 
            // colConfiguration
            // 
            this.colConfiguration.Caption = "Configuration";
            this.colConfiguration.FieldName = "Configuration";
            this.colConfiguration.Name = "colConfiguration";
            this.colConfiguration.Width = 38;
            // 
            // colCreatedTime
            // 
            this.colCreatedTime.Caption = "CreatedTime";
            this.colCreatedTime.FieldName = "CreatedTime";
            this.colCreatedTime.Format.FormatString = "d";
            this.colCreatedTime.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colCreatedTime.Name = "colCreatedTime";
            this.colCreatedTime.Width = 38;
            // 
            // colModifiedTime
            // 
            this.colModifiedTime.Caption = "ModifiedTime";
            this.colModifiedTime.FieldName = "ModifiedTime";
            this.colModifiedTime.Format.FormatString = "d";
            this.colModifiedTime.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colModifiedTime.Name = "colModifiedTime";
            this.colModifiedTime.Width = 38;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
            this.newRootFolderMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.ShowImageMargin = false;
            this.contextMenu.Size = new Size(102, 48);
            // 
            // newRootFolderMenuItem
            // 
            this.newRootFolderMenuItem.Image = ((Image)(resources.GetObject("newToolStripMenuItem.Image")));
            this.newRootFolderMenuItem.Name = "newToolStripMenuItem";
            this.newRootFolderMenuItem.Size = new Size(101, 22);
            this.newRootFolderMenuItem.Text = "Add";
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = ((Image)(resources.GetObject("deleteToolStripMenuItem.Image")));
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new Size(101, 22);
            this.deleteToolStripMenuItem.Text = "Remove...";
            this.deleteToolStripMenuItem.Visible = false;
            // 
            // nodeTypeBindingSource
            // 
            this.nodeTypeBindingSource.DataMember = "NodeType";
            this.nodeTypeBindingSource.DataSource = new ConfigDataSet();
            this.nodeTypeBindingSource.Filter = "Visible";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.deleteFolder);
            this.panelControl1.Controls.Add(this.newSubfolder);
            this.panelControl1.Controls.Add(this.newRootFolder);
            this.panelControl1.Dock = DockStyle.Bottom;
            this.panelControl1.Location = new Point(2, 223);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(325, 17);
            this.panelControl1.TabIndex = 2;
            // 
            // deleteFolder
            // 
            this.deleteFolder.AutoSize = true;
            this.deleteFolder.Enabled = false;
            this.deleteFolder.Location = new Point(162, 1);
            this.deleteFolder.Name = "deleteFolder";
            this.deleteFolder.Size = new Size(47, 13);
            this.deleteFolder.TabIndex = 5;
            this.deleteFolder.TabStop = true;
            this.deleteFolder.Text = "Remove";
            this.deleteFolder.Visible = false;
            this.deleteFolder.LinkClicked += new LinkLabelLinkClickedEventHandler(this.deleteFolder_LinkClicked);
            // 
            // newSubfolder
            // 
            this.newSubfolder.AutoSize = true;
            this.newSubfolder.Enabled = false;
            this.newSubfolder.Location = new Point(81, 1);
            this.newSubfolder.Name = "newSubfolder";
            this.newSubfolder.Size = new Size(75, 13);
            this.newSubfolder.TabIndex = 4;
            this.newSubfolder.TabStop = true;
            this.newSubfolder.Text = "Add sub-folder";
            this.newSubfolder.LinkClicked += new LinkLabelLinkClickedEventHandler(this.newSubfolder_LinkClicked);
            // 
            // newRootFolder
            // 
            this.newRootFolder.AutoSize = true;
            this.newRootFolder.Location = new Point(-1, 1);
            this.newRootFolder.Name = "newRootFolder";
            this.newRootFolder.Size = new Size(76, 13);
            this.newRootFolder.TabIndex = 3;
            this.newRootFolder.TabStop = true;
            this.newRootFolder.Text = "Add root folder";
            this.newRootFolder.LinkClicked += new LinkLabelLinkClickedEventHandler(this.newRoot_LinkClicked);
            // 
            // newFolderMenu
            // 
            this.newFolderMenu.Name = "newFolderMenu";
            this.newFolderMenu.ShowImageMargin = false;
            this.newFolderMenu.Size = new Size(36, 4);
            // 
            // selectTimer
            // 
            this.selectTimer.Interval = 300;
            this.selectTimer.Tick += new System.EventHandler(this.selectTimer_Tick);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.fileTree);
            this.panelControl2.Controls.Add(this.panelControl1);
            this.panelControl2.Dock = DockStyle.Fill;
            this.panelControl2.Location = new Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(329, 242);
            this.panelControl2.TabIndex = 3;
            // 
            // NodeTreeControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Name = "NodeTree";
            this.Size = new Size(329, 242);
            this.Load += new System.EventHandler(this.NodeTree_Load);
            ((ISupportInitialize)(this.ownerLookup)).EndInit();
            ((ISupportInitialize)(this.userBindingSource)).EndInit();
            this.userBindingSource.Sort = "UserName";
            ((ISupportInitialize)(this.nodeBindingSource)).EndInit();
            ((ISupportInitialize)(this.fileTree)).EndInit();
            ((ISupportInitialize)(this.ownerEdit)).EndInit();
            this.contextMenu.ResumeLayout(false);
            ((ISupportInitialize)(this.nodeTypeBindingSource)).EndInit();
            this.nodeTypeBindingSource.Sort = "Name";
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
