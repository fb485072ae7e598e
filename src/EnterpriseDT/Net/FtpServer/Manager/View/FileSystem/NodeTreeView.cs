/*
 * Shows the server's folder nodes from the config data set's Node table as a DevExpress tree,
 * built from NodeID and ParentNodeID through a BindingSource. Users add folders of a plug-in node
 * type (at the root or under a folder), open a plug-in's configuration dialog, and delete selected
 * folders once no user home or site default folder lies inside them. The menu handlers set hitNode
 * and addRootFolder, and newFolderMenu_Click reads them when it creates the row. Every rebind goes
 * through the BeginUpdate/EndUpdate pair, which saves the expanded state of each node by NodeID
 * and restores it afterwards. A row filter hides system folders depending on the edition and the
 * "Show system folders" check box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.FileSystem;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Properties;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.License;

using FtpFolderBrowser;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.FileSystem
{
	/// <summary>
	/// Provides a treeview of the file system nodes (folders) present on the FTP server.
	/// </summary>
	[DefaultEvent("UserSelected")]
	public class NodeTreeView : ViewBase, ICompactible, ManagerViews.IPropertiesManagerView, IView
	{
		/// <summary>
		/// Appended to an owner or group name in the tree when the applied permissions come from a
		/// node other than the one displayed.
		/// </summary>
		static string inheritedFlag = " (inherited)";

		/// <summary>
		/// Receives errors from the display-value callback, from plug-in lookups and from folder
		/// creation.
		/// </summary>
		Logger log = Logger.GetLogger("NodeTreeView");

		/// <summary>
		/// True if a new folder should be created at the root rather than under <see cref="hitNode"/>.
		/// </summary>
		bool addRootFolder = false;

		/// <summary>
		/// The node underneath the mouse.
		/// </summary>
		TreeListNode hitNode;

		/// <summary>
		/// Created in NodeTreeView_ViewInitializing from the server config, and used by
		/// GetResponder to find each node type's editor.
		/// </summary>
		PlugInLoader plugInLoader;

		/// <summary>
		/// Storage to track the expanded state of nodes when refreshing the tree...
		/// </summary>
		Dictionary<Guid, bool> nodeExpansionStates = new Dictionary<Guid, bool>();

		/// <summary>
		/// Flags whether a refresh of the tree should occur.
		/// </summary>
		bool refresh;

		/// <summary>
		/// The associated property view.
		/// </summary>
		IPropertyView propView;

		/// <summary>
		/// The current settings of the grid columns for the tree.
		/// </summary>
		Dictionary<TreeListColumn, bool> gridColumnSettings = new Dictionary<TreeListColumn, bool>();

		/// <summary>
		/// True if the desired root node should get selected.
		/// </summary>
		bool selectRootNode = true;

		/// <summary>
		/// Backing field for CompactMode.
		/// </summary>
		bool compactMode;

		/// <summary>
		/// True if the delete action should bypass asking the user for confirmation.
		/// </summary>
		bool deleteWithoutConfirm;

		/// <summary>
		/// Constructs a NodeTreeView.
		/// </summary>
		public NodeTreeView()
		{
			// The columns only exist after InitializeComponent has run, so the snapshot below has
			// to come after it.
			InitializeComponent();

			// Records the visibility each column has in the designer, so CompactMode can restore
			// it when compact mode is switched off.
			for (int n = 0; n < fileTree.Columns.Count; n++)
			{
				// In the designer only Name, Type, Owner and Group are visible, so those four are
				// stored as true.
				gridColumnSettings[fileTree.Columns[n]] = fileTree.Columns[n].Visible;
			}
		}

		/// <summary>
		/// Gets/sets that the associated properties view, <see cref="NodePropView" />, should be
		/// displayed when a treeview item is selected.
		/// </summary>
		[Category("View")]
		public IPropertyView PropertyView 
		{ 
			// The stored view is cast to NodePropView, the type named by PropertyViewType.
			get { return (NodePropView)propView; } 
			set 
			{
				propView = value;
				// A view attached while a folder already has focus is given that folder at once.
				// Otherwise it gets its first ID from nodeBindingSource_PositionChanged.
				if (GetFocusedRow() != null)
				{
					propView.SelectedIDs = new Guid[] { GetFocusedRow().NodeID };
				}
			}
		}

		/// <summary>
		/// Returns the type of properties page that can handle this view.
		/// </summary>
		public Type PropertyViewType
		{
			get { return typeof(NodePropView); }
		}

		/// <summary>
		/// Sets or returns how the 'Add folder' . 'Remove' links are docked within the NodeTreeView.
		/// </summary>
		[Category("View")]
		public DockStyle LinkPanelPlacement 
		{
			get { return linkPanel.Dock; } 
			set { linkPanel.Dock = value; }
		}

		/// <summary>
		/// Gets/sets whether the 'Add folder' . 'Remove' links are shown.
		/// </summary>
		[Category("View")]
		public bool LinkPanelVisible
		{
			get { return linkPanel.Visible; }
			set { linkPanel.Visible = value; }
		}

		/// <summary>
		/// Gets/sets whether the view is shown in its compact form.
		/// </summary>
		[Category("View"), DefaultValue(false)]
		public bool CompactMode 
		{
			get { return compactMode; }
			set 
			{
				// Compact mode keeps a single "Add folder" link that opens the two-level
				// root/sub-folder menu. It hides the separate links, the column headers and the
				// delete button of the name editor, turns off name editing, and adds Properties to
				// the context menu.
				compactMode = value;

				newFolder.Visible = value;

				newRootFolder.Visible
					= newSubfolder.Visible
					= fileTree.OptionsView.ShowColumns 
					= nameEdit.Buttons[0].Visible
					= colName.OptionsColumn.AllowEdit 
					= !value;

				propertiesMenuItem.Visible = value;

				// The Name column always stays visible. Every other column is hidden in compact
				// mode and otherwise takes its designer visibility; for example, Owner returns to
				// true and Hidden stays false.
				foreach (TreeListColumn c in fileTree.Columns)
				{
					if (c != colName) c.Visible = !value && gridColumnSettings[c];
				}
			}
		}

		/// <summary>
		/// Gets/sets whether system folders are shown.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowSystem 
		{ 
			get { return showSystem.Checked; }
			set 
			{
				// An unchanged value is never assigned, so showSystem_CheckedChanged (which saves
				// the setting and rebuilds the filter) runs only on a real change.
				if (showSystem.Checked != value)
					showSystem.Checked = value;
			}
		}

		/// <summary>
		/// Returns the node associated with the focused treeview node.
		/// </summary>
		/// <returns>The folder node, or null if no node is focused.</returns>
		FileSystemHost.FolderNode GetFocusedNode() { return GetNodeAccess(fileTree.FocusedNode); }

		/// <summary>
		/// Returns the node represented in the treeview.
		/// </summary>
		/// <returns>A <see cref="ConfigDataSet.NodeRow" /> instance.</returns>
		ConfigDataSet.NodeRow GetFocusedRow() 
		{
			// The tree is bound through a BindingSource over a DataTable, so each data record is a
			// DataRowView that wraps the typed row.
			if (fileTree.FocusedNode == null) return null;
			DataRowView drv = (DataRowView)fileTree.GetDataRecordByNode(fileTree.FocusedNode);
			return (ConfigDataSet.NodeRow)drv.Row;
		}

		/// <summary>
		/// View wants the associated properties view displayed (collection views only).
		/// </summary>
		[Category("View"), Description("View wants the associated properties view displayed (collection views only).")]
		public event EventHandler PropertiesRequested;

		#region ViewBase members

		void NodeTreeView_ViewInitializing(object sender, EventArgs e)
		{
			// GetResponder depends on this loader, so this step must run before any plug-in
			// lookup.
			plugInLoader = new PlugInLoader(null, AppState.ServerLink.GetConfig(), null);

			// Rows added from anywhere, including newFolderMenu_Click, reach Node_RowChanged,
			// which selects the new row and marks the tree for a refresh.
			AppState.ServerLink.GetConfig().Node.RowChanged += new DataRowChangeEventHandler(Node_RowChanged);
		}

		void NodeTreeView_ViewOpening(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			// Runs only on the first opening, placing the tree on the default home folder; the
			// flag is cleared so later openings keep the user's position.
			if (selectRootNode)
			{
				nodeBindingSource.Position = nodeBindingSource.Find("NodeID", ServerSetup.ConfigBuilder.DefaultHomeDirID);
				selectRootNode = false; 
			}

			panelControl1.Dock = DockStyle.Fill;
			// Applies the saved preference; the ShowSystem setter only changes the check box when
			// the value differs.
			ShowSystem = Settings.Default.ShowSystemFolders;

			// A row added while the view was closed set the refresh flag, and an empty
			// BeginUpdate/EndUpdate pair rebinds the tree and keeps the expanded folders.
			if (refresh)
			{
				BeginUpdate();
				EndUpdate();
			}
		}

		void MainForm_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e)
		{
			// The Group column appears only outside compact mode and from the Professional edition
			// up; the system-folder check box needs Standard or higher.
			colGroup.Visible = !CompactMode && e.Edition >= Edition.Professional;
			bottomPanel.Visible = e.Edition >= Edition.Standard;
			UpdateFilter(e.Edition, ShowSystem);

			// Create new folder menu...
			newMenuItem.DropDownItems.Clear();
			// Both menus are cleared before they are refilled, so repeated interface switches
			// don't stack duplicate entries.
			newFolderMenu.Items.Clear();

			foreach (ConfigDataSet.NodeTypeRow row in AppState.ServerLink.GetConfig().NodeType)
			{
				// A node type is offered when its plug-in sets no minimum edition or the running
				// edition meets it, and only if the type is marked visible.
				if (row.PlugInRow.IsMinimumEditionNull() || (int)MainForm.Instance.GetEdition() >= row.PlugInRow.MinimumEdition)
				{
					if (row.Visible)
					{
						// The same type row goes into the context menu's "Add folder" sub-menu and
						// into newFolderMenu. The Tag carries the row to newFolderMenu_Click, and
						// FindNewNodeMenuItem searches those tags.
						ToolStripItem item = newMenuItem.DropDownItems.Add(row.Name);
						item.Click += new EventHandler(newFolderMenu_Click);
						item.Tag = row;
						item = newFolderMenu.Items.Add(row.Name);
						item.Click += new EventHandler(newFolderMenu_Click);
						item.Tag = row;
					}
				}
			}
		}

		/// <summary>
		/// Updates the filter to reflect a change to the edition/system folders shown.
		/// </summary>
		/// <param name="edition">Current edition.</param>
		/// <param name="showSystem">Whether to show system folders.</param>
		void UpdateFilter(Edition edition, bool showSystem)
		{
			string newFilter = BuildNodeFilter(edition, showSystem);

			// Nothing is rebound when the filter text is unchanged.
			if (newFilter != nodeBindingSource.Filter)
			{
				// Attempt to re-select the current node if possible...
				Guid currentID = Guid.Empty;
				// The focused node's ID is kept so the same node can be found again after the
				// filter changes the row indexes.
				if (nodeBindingSource.Count > 0)
					currentID = GetCurrentRow<ConfigDataSet.NodeRow>(nodeBindingSource).NodeID;

				BeginUpdate();
				nodeBindingSource.Filter = newFilter;
				EndUpdate();

				// Reselect previous node...
				if (currentID != Guid.Empty)
				{
					// Find gives -1 when the old node is now filtered out, and the position then
					// falls back to the first row.
					int pos = nodeBindingSource.Find("NodeID", currentID);
					nodeBindingSource.Position = -1;
					nodeBindingSource.Position = pos >= 0 ? pos : 0;
				}
				else
				{
					nodeBindingSource.Position = 0;
				}
			}
		}

		/// <summary>
		/// Returns the node filter for a particular edition and setting for showSystem.
		/// </summary>
		/// <param name="edition">The software edition.</param>
		/// <param name="showSystem">Whether to show system folders.</param>
		/// <returns>The filter.</returns>
		static internal string BuildNodeFilter(Edition edition, bool showSystem)
		{
			// Each of the three conditions is true whenever showSystem is false, so all seven
			// system folders are then hidden whatever the edition.
			List<Guid> hidden = new List<Guid>();

			// Worked example: showSystem true with the Professional edition hides only the admin
			// and extension folders, since only this condition holds.
			if (!showSystem || edition < Edition.Enterprise) {
				hidden.Add(SystemGuids.AdminFolder);
				hidden.Add(SystemGuids.ExtensionFolder);
			}
			if (!showSystem || edition < Edition.Professional)
			{
				hidden.Add(SystemGuids.DatabaseUserHomeNode);
				hidden.Add(SystemGuids.FileManagerFolder);
				hidden.Add(SystemGuids.ShareFolder);
				hidden.Add(SystemGuids.LoginFolder);
			}
			if (!showSystem || edition < Edition.Standard)
			{
				hidden.Add(SystemGuids.WindowsSpecialFolder);
			}

			// Construct filter...
			string newFilter = "";
			// With showSystem true on Enterprise, no condition holds and the empty filter shows
			// every row.
			if (hidden.Count > 0) 
			{
				// The parameters wrap each ID as Convert('id', 'System.Guid') so the row filter
				// compares it with the Guid NodeID column; the result reads NodeID NOT IN
				// (Convert(...),Convert(...)).
				string strIDs = CommaSeparatedList.ToString(hidden, ",", "Convert('", "', 'System.Guid')");
				newFilter = "NodeID NOT IN (" + strIDs + ")";
			}

			return newFilter;
		}

		/// <summary>
		/// Shows the menu for choosing between a root folder and a sub-folder.
		/// </summary>
		void newFolder_Click(object sender, EventArgs e)
		{
			// Used by the compact "Add folder" link. The root and sub-folder items share one
			// drop-down, and whichever of them opens sets addRootFolder through its DropDownOpened
			// handler.
			hitNode = fileTree.FocusedNode;
			rootFolderToolStripMenuItem.DropDown = newFolderMenu;
			subfolderToolStripMenuItem.DropDown = newFolderMenu;
			addFolderMenu.Show(Control.MousePosition);
		}

		void subfolderToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
		{
			addRootFolder = false;
		}

		void rootFolderToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
		{
			addRootFolder = true;
		}

		/// <summary>
		/// Shows the folder type menu for a new root folder.
		/// </summary>
		void newRootFolder_Click(object sender, EventArgs e)
		{
			// Sets the target before the menu appears, because newFolderMenu_Click reads
			// addRootFolder when a type is chosen.
			addRootFolder = true;
			// The drop-down is detached here, from its owner item's side (Mono refuses a null
			// drop-down). newFolder_Click attaches it again before showing the two-level menu.
			newFolderMenu.OwnerItem = null;
			newFolderMenu.Show(Control.MousePosition);
		}

		/// <summary>
		/// Shows the folder type menu for a new sub-folder of the focused folder.
		/// </summary>
		void newSubfolder_Click(object sender, EventArgs e)
		{
			addRootFolder = false;
			// Needs a focused parent; newFolderMenu_Click creates the row under hitNode.
			if (fileTree.FocusedNode == null)
			{
				MessageBox.Show(this, "Please select a parent folder first.", "Creating sub-folder");
				return;
			}
			hitNode = fileTree.FocusedNode;
			newFolderMenu.OwnerItem = null;
			newFolderMenu.Show(Control.MousePosition);
		}

		void deleteFolder_Click(object sender, EventArgs e)
		{
			DeleteSelectedNodes();
		}

		void deleteMenuItem_Click(object sender, EventArgs e)
		{
			DeleteSelectedNodes();
		}

		void propertiesMenuItem_Click(object sender, EventArgs e)
		{
			if (PropertiesRequested != null)
				PropertiesRequested(this, new EventArgs());
		}

		/// <summary>
		/// Shows the context menu on a right-click, or clears the focus when clicking an empty area.
		/// </summary>
		/// <param name="e">Mouse event arguments.</param>
		void fileTree_MouseUp(object sender, MouseEventArgs e)
		{
			Point mouse = new Point(e.X, e.Y);
			if (e.Button == MouseButtons.Right)
			{
				// Adding a folder needs one clear parent, so it is disabled when two or more
				// folders are selected.
				newMenuItem.Enabled = fileTree.Selection.Count < 2;
				contextMenu.Show(fileTree.PointToScreen(mouse));
				// A right-click on empty space leaves hitNode null, so the new folder is created
				// at the root.
				hitNode = fileTree.CalcHitInfo(mouse).Node;
				addRootFolder = hitNode == null;

				fileTree.FocusedNode = hitNode;
				deleteMenuItem.Enabled = fileTree.Selection.Count > 0;
			}
			else
			{
				// Deselect current node if clicked on empty treeview hole...
				if (fileTree.CalcHitInfo(mouse).Node == null)
					fileTree.FocusedNode = null;
			}
		}

		/// <summary>
		/// Creates a new node for the selected type.
		/// </summary>
		void newFolderMenu_Click(object sender, EventArgs e)
		{
			ConfigDataSet.NodeRow newRow = null;
			try
			{
				// The sender is one of the items built in MainForm_InterfaceSwitched, and its Tag
				// holds the node type row.
				ToolStripItem item = (ToolStripItem)sender;
				ConfigDataSet.NodeTypeRow typeRow = (ConfigDataSet.NodeTypeRow)item.Tag;

				// Create a new node row.
				newRow = AppState.ServerLink.GetConfig().Node.NewNodeRow();
				newRow.NodeID = Guid.NewGuid();
				newRow.NodeTypeRow = typeRow;
				newRow.Hidden = false;

				// If creating a child node...
				if (!addRootFolder && hitNode != null)
				{
					// Get the parent of the new subfolder...
					FileSystemHost.FolderNode pnode = GetNodeAccess(hitNode);
					// Stops before AddNodeRow, so no row has been added and nothing needs
					// removing.
					if (!pnode.NodeType.CanHaveChildren) 
					{
						MsgBox.Show(this, "The selected folder can't have sub-folders.", "Cannot create sub-folder", MessageBoxIcon.Hand);
						return;
					}

					// Set parent stuff
					newRow.ParentNodeID = pnode.Identifier;
					// The name is the type name plus a space, passed to the parent's
					// GetNextUniqueNodeName so it doesn't clash with names already used there.
					newRow.Name = pnode.GetNextUniqueNodeName(AppState.ServerLink.Session, typeRow.Name + " ");
				}
				else
				{
					// Name new node...
					FileSystemHost.FolderNode pnode = AppState.ServerLink.GetFileSystem().GetRootNode();
					newRow.Name = pnode.GetNextUniqueNodeName(AppState.ServerLink.Session, typeRow.Name + " ");

					// Set admin/users as owner/group...
					newRow.Permissions = "770";
					newRow.OwnerID = SystemGuids.AdminUser;
					newRow.GroupID = SystemGuids.UsersGroup;
				}

				// If the configuration dialog is cancelled, focus goes back to the folder that was
				// focused before.
				Guid id = GetFocusedNode() != null ? GetFocusedNode().Identifier : Guid.Empty;
				try
				{
					BeginUpdate();
					// Adding the row raises Node_RowChanged, which clears the selection, moves the
					// binding position and sets the refresh flag.
					AppState.ServerLink.GetConfig().Node.AddNodeRow(newRow);

					// Initialize node, if config needed show config dialog...
					FileSystemHost.FolderNode na = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, newRow.NodeID);
					PluginConfig.PlugInEditor plugIn = GetResponder(na);
					if (plugIn != null && plugIn.IsUserConfigurable)
					{
						// A cancelled configuration dialog deletes the new row, so no folder is
						// left without configuration.
						if (!plugIn.ShowConfigDialog(this, na))
						{
							newRow.Delete();
						}
						else
						{
							id = newRow.NodeID;
						}
					}
					else
					{
						id = newRow.NodeID;
					}

				}
				finally
				{
					EndUpdate();
					// EndUpdate runs first to rebind the tree, so FindNodeByKeyID can also find
					// the new node.
					fileTree.SetFocusedNode(fileTree.FindNodeByKeyID(id));
				}
			}
			catch (DuplicateNameException dupEx)
			{
				// On a duplicate name the half-made row is deleted; a missing plug-in assembly
				// only reports and does not delete it.
				MsgBox.ShowAndLog(this, dupEx.Message, dupEx, log);
				if (newRow != null) newRow.Delete();
			}
			catch (FileNotFoundException fnfEx)
			{
				MsgBox.ShowAndLog(this, "The assembly containing the plug-in could not be found:\n" + fnfEx.FileName, fnfEx, log);
			}
			catch (Exception ex)
			{
				MsgBox.ShowAndLog(this, "There was an error creating this folder", ex, log);
				if (newRow != null) newRow.Delete();
			}
		}
		#endregion

		/// <summary>
		/// Supplies the display values of the path, type, owner and group columns.
		/// </summary>
		void fileTree_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
		{
			try
			{
				// Skipped while disposing, since the lookups below use the server link and config
				// data.
				if (Disposing) return;

				if (e.Column == colPath)
				{
					// Path has no data field and shows the plug-in editor's configuration
					// description.
					e.Value = GetNodePath(GetNodeAccess(e.Node));
				}
				else if (e.Column == colNodeTypeID)
				{
					// The type column shows the type name, not the NodeTypeID stored in the field.
					ConfigDataSet.NodeRow nodeRow = GetRow<ConfigDataSet.NodeRow>(nodeBindingSource, e.Node.Id);
					e.Value = nodeRow.NodeTypeRow.Name;
				}
				else if (e.Column == colOwner)
				{
					FileSystemHost.FolderNode node = GetNodeAccess(e.Node);
					// The applied permissions can belong to another node; when they do, the name
					// is marked as inherited.
					NodePermissions perms = node.GetAppliedPermissions(AppState.ServerLink.Session);
					string name = AppState.ServerLink.GetConfig().User[perms.OwnerID].UserName;
					if (perms.NodeID != node.Identifier) name += inheritedFlag;
					e.Value = name;
				}
				else if (e.Column == colGroup)
				{
					FileSystemHost.FolderNode node = GetNodeAccess(e.Node);
					NodePermissions perms = node.GetAppliedPermissions(AppState.ServerLink.Session);
					string name = AppState.ServerLink.GetConfig().Group[perms.GroupID].Name;
					if (perms.NodeID != node.Identifier) name += inheritedFlag;
					e.Value = name;
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and not thrown, since this callback runs during painting.
				log.Error(ex);
			}
		}

		/// <summary>
		/// Shows the configuration dialog of the plug-in for the focused folder.
		/// </summary>
		void treeConfigEditor_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Handles the button of the Path column's editor for the focused folder.
			PluginConfig.PlugInEditor plugIn = GetResponder(GetFocusedNode());
			if (plugIn != null && plugIn.IsUserConfigurable)
			{
				try
				{
					Cursor = Cursors.WaitCursor;
					plugIn.ShowConfigDialog(this, GetFocusedNode());
					if (propView != null)
					{
						// The open editor in the property view is closed, since the dialog may
						// have changed the folder.
						propView.CloseEditor();
					}
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Deletes the selected folders.
		/// </summary>
		void nameEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			DeleteSelectedNodes();
		}

		/// <summary>
		/// Keeps the previously focused node focused when the focus would otherwise be lost.
		/// </summary>
		void fileTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			if (Disposing) return;
			// If focus would become null while a node was focused, the old node gets focus back,
			// so the tree keeps a focused folder.
			if (e.Node == null && e.OldNode != null)
			{
				fileTree.FocusedNode = e.OldNode;
			}
		}

		/// <summary>
		/// Sets the node details on the property view.
		/// </summary>
		void nodeBindingSource_PositionChanged(object sender, EventArgs e)
		{
			if (propView != null) 
			{ 
				// The property view always receives a single ID, or Guid.Empty when there is no
				// current row.
				propView.SelectedIDs = new Guid[] 
				{ 
					nodeBindingSource.Position >= 0 
						? GetCurrentRow<ConfigDataSet.NodeRow>(nodeBindingSource).NodeID
						: Guid.Empty
				};
			}

			// The sub-folder and remove links need a current row.
			newSubfolder.Enabled 
				= deleteFolder.Enabled 
				= nodeBindingSource.Position >= 0;
		}

		/// <summary>
		/// Returns the folder node for a tree node, caching it in the tree node's tag.
		/// </summary>
		/// <param name="node">The tree node.</param>
		/// <returns>The folder node, or null if no tree node is given.</returns>
		FileSystemHost.FolderNode GetNodeAccess(TreeListNode node)
		{
			if (node == null) return null;

			ConfigDataSet.NodeRow row = GetRow<ConfigDataSet.NodeRow>(nodeBindingSource, node.Id);

			// The folder node is looked up once per tree node and cached in its Tag; later calls
			// return the cached object.
			if (node.Tag == null)
				node.Tag = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, row.NodeID);

			return (FileSystemHost.FolderNode)node.Tag;
		}

		/// <summary>
		/// Deletes a collection of selected nodes, prompting the user for confirmation.
		/// </summary>
		void DeleteSelectedNodes()
		{
			try
			{
				// The selection may come from the context menu, the links, the name editor button
				// or a test.
				if (fileTree.Selection.Count == 0)
					return;

				List<IFileSystemNode> nodes = new List<IFileSystemNode>();

				// Skip nodes that already have a parent in the selection
				foreach (TreeListNode node in fileTree.Selection)
				{
					FileSystemHost.FolderNode na = GetNodeAccess(node);

					bool exists = false;
					// A folder that lies under one already collected is skipped, because deleting
					// the parent also deletes its children.
					foreach (IFileSystemNode x in nodes)
					{
						if (na.IsSubNodeOf(AppState.ServerLink.Session, x))
						{
							exists = true;
							break;
						}
					}

					if (!exists)
					{
						// If any folder fails the check, the whole delete stops and nothing is
						// removed.
						if (CanConfirmDelete(na))
							nodes.Add(na);
						else
							return;
					}
				}

				StringBuilder strConfirm = new StringBuilder("Are you sure you want to delete ");
				string strTitle = "Deleting Folder";

				// The message counts the full selection, skipped sub-folders included; with three
				// selected it reads "the 3 selected folders?" and the title becomes "Deleting
				// Folders".
				if (fileTree.Selection.Count == 1)
				{
					FileSystemHost.FolderNode na = GetNodeAccess(fileTree.Selection[0]);
					strConfirm.AppendFormat("the folder, {0}", na.Name);
					if (na.GetChildNodes(AppState.ServerLink.Session).Count > 0)
						strConfirm.Append(", and its sub-folders");
					strConfirm.Append("?");
				}
				else
				{
					strConfirm.AppendFormat("the {0} selected folders?", fileTree.Selection.Count);
					strTitle += "s";
				}

				if (deleteWithoutConfirm || Confirm(strConfirm.ToString(), strTitle))
				{
					try
					{
						BeginUpdate();
						// Binding in the property view is suspended while rows are deleted under
						// it.
						if (propView != null)
						{
							propView.SuspendBinding();
						}

						DeleteNodesInList(nodes);

						if (propView != null)
						{
							propView.ResumeBinding();
						}
					}
					finally
					{
						EndUpdate();
					}
				}
			}
			catch (Exception ex)
			{
				MsgBox.ShowAndLog(this, ex, log);
			}
		}

		/// <summary>
		/// Deletes the nodes in a list and their children.
		/// </summary>
		/// <param name="list">Nodes and their children to delete.</param>
		void DeleteNodesInList(List<IFileSystemNode> list)
		{
			foreach (FileSystemHost.FolderNode node in list)
			{
				// Children are deleted before their parent, depth first, so no child row is left
				// pointing at a deleted parent.
				DeleteNodesInList(node.GetChildNodes(AppState.ServerLink.Session));
				node.Delete(AppState.ServerLink.Session);
			}
		}

		/// <summary>
		/// Notifies the user that the node and its children cannot be deleted because they are in use.
		/// </summary>
		/// <param name="node">The node about to be deleted.</param>
		/// <returns>True if the node and its children may be deleted.</returns>
		bool CanConfirmDelete(FileSystemHost.FolderNode node)
		{
			// Check children first...
			foreach (IFileSystemNode n in node.GetChildNodes(AppState.ServerLink.Session))
			{
				// Children are checked first, so the dialog names the first blocking descendant,
				// and the check stops there.
				if (!CanConfirmDelete((FileSystemHost.FolderNode)n))
				{
					return false;
				}
			}

			ConfigDataSet.SiteUserRow[] suRows = node.GetNodeRow().GetRelatedSiteUserRows(true);
			ConfigDataSet.SiteRow[] sRows = node.GetNodeRow().GetRelatedSiteRows(true);

			// A folder cannot be deleted while a user's home folder or a site's default home
			// folder is set to it. If both apply, only the users are listed.
			if (suRows.Length > 0 || sRows.Length > 0)
			{
				MsgBox dlg = new MsgBox();

				StringBuilder strMessage = new StringBuilder();
				string strError;

				if (suRows.Length > 0)
				{
					strError = "home for one or more users";

					foreach (ConfigDataSet.SiteUserRow suRow in suRows)
					{
						FileSystemHost.FolderNode n = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, suRow.NodeID);
						strMessage.Append(n.GetPath(AppState.ServerLink.Session)).Append(" is the home folder for the user, ")
							.Append(suRow.UserRow.UserName);
						// Site names only appear in Enterprise, the edition that has several
						// sites.
						if (MainForm.Instance.GetEdition() >= Edition.Enterprise)
							strMessage.Append(",  on the site, ").Append(suRow.SiteRow.Name);
						strMessage.AppendLine(".");
					}
				}
				else
				{
					strError = "users root folder of one or more sites";

					foreach (ConfigDataSet.SiteRow sRow in sRows)
					{
						FileSystemHost.FolderNode n = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, sRow.DefaultHomeDirID);
						strMessage.Append(n.GetPath(AppState.ServerLink.Session)).Append(" is the default home folder for the site, ")
							.AppendLine(sRow.Name).AppendLine();
					}
				}

				dlg.Text = 
					string.Format(
						"The folder, {0}, cannot be deleted because it or one of its sub-folders is the {1}."
						, node.Name, strError);
				dlg.Detail = strMessage.ToString();
				dlg.Icon = MessageBoxIcon.Hand;
				dlg.ShowDialog(this);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Retrieves the plug-in editor responsible for the underlying file system node.
		/// </summary>
		/// <param name="node">The node accessor to use.</param>
		/// <returns>The plug-in instance.</returns>
		PluginConfig.PlugInEditor GetResponder(FileSystemHost.FolderNode node)
		{
			try
			{
				// Any failure, including an object that is not a PlugInEditor, gives a warning and
				// the default file-system editor, so callers still get an editor.
				IPlugIn plugin = plugInLoader.GetPlugIn(AppState.ServerLink.Session, node.NodeType.PlugInName, true);
				return (PluginConfig.PlugInEditor)plugin;
			}
			catch (Exception ex)
			{
				log.Warn(ex.Message);
				return new FileSystemAdapterEditor();
			}
		}

		string GetNodePath(FileSystemHost.FolderNode node)
		{
			try
			{
				PluginConfig.PlugInEditor r = GetResponder(node);
				// The result is shown in the Path cell, so errors become cell text and are not
				// thrown.
				return r != null ? r.GetNodeConfigDescription(node) : "";
			}
			catch (Exception ex)
			{
				log.Error(ex);
				return "Error: " + ex.Message;
			}
		}

		void Control_MouseHover(object sender, EventArgs e)
		{
			SetHelpTopic(sender);
		}

		void fileTree_MouseMove(object sender, MouseEventArgs e)
		{
			TreeListHitInfo hitInfo = fileTree.CalcHitInfo(e.Location);
			// Outside compact mode, hovering over a column shows that column's help topic;
			// otherwise the tree's topic is shown.
			if (!CompactMode && hitInfo.Column != null)
			{
				SetHelpTopic(hitInfo.Column);
				return;
			}
			SetHelpTopic(fileTree);
		}

		/// <summary>
		/// Selects a newly added node and flags the tree for a refresh.
		/// </summary>
		void Node_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			// Only added rows matter here. Moving the binding position focuses the new folder, and
			// the refresh flag makes the next ViewOpening rebind.
			if (e.Action == DataRowAction.Add)
			{
				refresh = true;
				fileTree.Selection.Clear();
				nodeBindingSource.Position = nodeBindingSource.Find("NodeID", ((ConfigDataSet.NodeRow)e.Row).NodeID);
			}
		}

		/// <summary>
		/// Suspends tree updates and remembers the expanded state of the nodes.
		/// </summary>
		void BeginUpdate()
		{
			// Must be paired with EndUpdate. The stored expansion states are cleared and taken
			// again on each call.
			fileTree.BeginUpdate();
			nodeExpansionStates.Clear();
			SaveExpansionStates(fileTree.Nodes);
		}

		/// <summary>
		/// Rebinds the tree, restores the expanded state of the nodes and resumes updates.
		/// </summary>
		void EndUpdate()
		{
			// Setting the data source to null and then back makes the tree rebuild its nodes from
			// the binding source.
			fileTree.DataSource = null;
			fileTree.DataSource = nodeBindingSource;
			RestoreExpansionStates(fileTree.Nodes);
			fileTree.EndUpdate();
			// Clears the refresh flag set by Node_RowChanged, since the tree has now been rebound.
			refresh = false;
		}

		void SaveExpansionStates(TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				// States are keyed by NodeID because the tree nodes are rebuilt when the tree is
				// rebound.
				nodeExpansionStates[GetNodeID(node)] = node.Expanded;
				SaveExpansionStates(node.Nodes);
			}
		}

		void RestoreExpansionStates(TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				Guid id = GetNodeID(node);
				// A node with no stored state, such as a new one, keeps its default state, and its
				// children are not visited.
				if (nodeExpansionStates.ContainsKey(id))
				{
					node.Expanded = nodeExpansionStates[id];
					RestoreExpansionStates(node.Nodes);
				}
			}
		}

		ConfigDataSet.NodeRow GetNodeRow(TreeListNode node)
		{
			DataRowView drv = (DataRowView)fileTree.GetDataRecordByNode(node);
			return (ConfigDataSet.NodeRow)drv.Row;
		}

		Guid GetNodeID(TreeListNode node)
		{
			return GetNodeRow(node).NodeID;
		}

		void linkPanel_Layout(object sender, LayoutEventArgs e)
		{
			// The "Remove" caption is shown only while the link ends inside the panel's right
			// edge; otherwise only its image shows.
			deleteFolder.CaptionVisible = linkPanel.Right > deleteFolder.Right;
		}

		void showSystem_CheckedChanged(object sender, EventArgs e)
		{
			// Saved first so the next ViewOpening restores the same choice.
			Settings.Default.ShowSystemFolders = ShowSystem;
			UpdateFilter(MainForm.Instance.GetEdition(), ShowSystem);
		}

		void fileTree_AfterExpand(object sender, NodeEventArgs e)
		{
			// Moving focus to the expanded folder also moves the binding position and so updates
			// the property view.
			fileTree.FocusedNode = e.Node;
		}

		void fileTree_InvalidNodeException(object sender, InvalidNodeExceptionEventArgs e)
		{
			MsgBox.Show(this, e.Exception.Message, "Error", MessageBoxIcon.Hand);
			// The error has already been shown in the message box, so the tree is told to ignore
			// it.
			e.ExceptionMode = ExceptionMode.Ignore;
		}

		/// <summary>
		/// Allows for the programmatic selection of a tree node.
		/// </summary>
		/// <param name="nodeID">The ID of the node to select.</param>
		/// <param name="expand">True if the node should be expanded.</param>
		public void SelectFolder(Guid nodeID, bool expand)
		{
			fileTree.Selection.Clear();

			// KeyFieldName is NodeID, so the lookup is by folder ID; if it isn't found, the
			// selection is left empty and focus doesn't move.
			TreeListNode node = fileTree.FindNodeByKeyID(nodeID);
			if (node != null) 
			{
				fileTree.FocusedNode = node;
				node.Selected = true;
				// Auto-expand?
				if (node.HasChildren)
				{
					if (expand) node.Expanded = true;
				}
			}
		}
		#region Test methods

		/// <summary>
		/// [Testing] Generates a folder with the name and path specified, starting from the MFM root (/).
		/// Updates the GUI between steps.
		/// </summary>
		/// <param name="folderName">The name of the folder to create.</param>
		/// <param name="windowsPath">The Windows path that will reference the new folder.</param>
		/// <param name="updateGuiDelay">The time to wait when updating the GUI.</param>
		public IEnumerable<RunInfo> TestAddWindowsFolder(string folderName, string windowsPath, int updateGuiDelay) 
		{
			// The body is an iterator, so nothing runs until the caller enumerates it; each yield
			// hands one step back to the test runner.
			yield return RunInfo.Trace("Adding folder {0}/{1} -> {2}", new object[] { CurrentPath, folderName, windowsPath });

			hitNode = fileTree.FocusedNode;
			// Scheduled before the click, because the click runs newFolderMenu_Click, which opens
			// the plug-in's configuration dialog straight away.
			FtpFolderBrowserDialog.ScheduleInitialPath(windowsPath, updateGuiDelay);
			ToolStripItem w = FindNewNodeMenuItem(SystemGuids.WindowsFolder);
			w.PerformClick();

			// Gives the new folder its name through the property view after the dialog has closed.
			yield return RunInfo.Run(PropertyView.TestSetProperty("Name", folderName));
		}

		/// <summary>
		/// [Testing] Removes the currently selected directory and all its children.
		/// </summary>
		public IEnumerable<RunInfo> TestRemoveSelectedFolder()
		{
			yield return RunInfo.Trace("Removing folder {0}", new object[] { CurrentPath });

			try
			{
				// The flag skips only the confirmation prompt; CanConfirmDelete may still refuse
				// and show its dialog. The finally block resets it even if the delete throws.
				deleteWithoutConfirm = true;
				DeleteSelectedNodes();
			}
			finally
			{
				deleteWithoutConfirm = false;
			}
			yield return RunInfo.Finish();
		}
		#endregion

		/// <summary>
		/// Helps unit testing...
		/// </summary>
		string CurrentPath
		{
			// Uses the focused folder's path for the trace messages of the test methods.
			get { return GetNodeAccess(fileTree.FocusedNode).GetPath(AppState.ServerLink.Session); }
		}

		/// <summary>
		/// Returns the new folder menu item that corresponds to the node type given.
		/// </summary>
		/// <param name="nodeTypeID">The ID of the node type.</param>
		/// <returns>The menu item, or null if there is none.</returns>
		ToolStripItem FindNewNodeMenuItem(Guid nodeTypeID)
		{
			ToolStripItem w = null;
			// Searches only newFolderMenu, which MainForm_InterfaceSwitched fills; the first item
			// whose node type ID matches is returned.
			foreach (ToolStripItem i in newFolderMenu.Items)
			{
				ConfigDataSet.NodeTypeRow n = (ConfigDataSet.NodeTypeRow)i.Tag;
				if (n.NodeTypeID == nodeTypeID)
				{
					w = i;
					break;
				}
			}
			return w;
		}

		void fileTree_QueryAccessibilityHelp(object sender, QueryAccessibilityHelpEventArgs e)
		{
			// Gives accessibility tools the text of the focused cell.
			e.HelpString = fileTree.FocusedNode.GetDisplayText(fileTree.FocusedColumn);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// The tree builds its hierarchy from KeyFieldName NodeID and ParentFieldName ParentNodeID,
		/// and RootValue null makes rows without a parent into roots. MultiSelect lets Selection
		/// hold several folders, and the visibility of each column here is what the constructor
		/// stores in gridColumnSettings.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodeTreeView));
			this.fileTree = new DevExpress.XtraTreeList.TreeList();
			this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.nameEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colNodeTypeID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colHidden = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colReadOnly = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colCreatedTime = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colModifiedTime = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colPath = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeConfigEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colOwner = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.nodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.bottomPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.showSystem = new DevExpress.XtraEditors.CheckEdit();
			this.linkPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.newFolder = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.newRootFolder = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.newSubfolder = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.deleteFolder = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.newFolderMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.rootFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.subfolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nodeImageList = new System.Windows.Forms.ImageList(this.components);
			this.addFolderMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.fileTree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeConfigEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nodeBindingSource)).BeginInit();
			this.contextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.showSystem.Properties)).BeginInit();
			this.linkPanel.SuspendLayout();
			this.addFolderMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// fileTree
			// 
			this.fileTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.colName,
				this.colNodeTypeID,
				this.colHidden,
				this.colReadOnly,
				this.colCreatedTime,
				this.colModifiedTime,
				this.colPath,
				this.colOwner,
				this.colGroup});
			this.fileTree.DataSource = this.nodeBindingSource;
			this.fileTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileTree.KeyFieldName = "NodeID";
			this.fileTree.Location = new System.Drawing.Point(0, 22);
			this.fileTree.Name = "fileTree";
			this.fileTree.OptionsBehavior.AutoFocusNewNode = true;
			this.fileTree.OptionsBehavior.DragNodes = true;
			this.fileTree.OptionsBehavior.ImmediateEditor = false;
			this.fileTree.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.fileTree.OptionsSelection.MultiSelect = true;
			this.fileTree.OptionsSelection.UseIndicatorForSelection = true;
			this.fileTree.OptionsView.ShowHorzLines = false;
			this.fileTree.OptionsView.ShowIndicator = false;
			this.fileTree.OptionsView.ShowVertLines = false;
			this.fileTree.ParentFieldName = "ParentNodeID";
			this.fileTree.PreviewFieldName = "Name";
			this.fileTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.treeConfigEditor,
				this.nameEdit});
			this.fileTree.RootValue = null;
			this.fileTree.Size = new System.Drawing.Size(460, 192);
			this.fileTree.TabIndex = 0;
			this.fileTree.GetNodeDisplayValue += new DevExpress.XtraTreeList.GetNodeDisplayValueEventHandler(this.fileTree_GetNodeDisplayValue);
			this.fileTree.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.fileTree_AfterExpand);
			this.fileTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.fileTree_FocusedNodeChanged);
			this.fileTree.InvalidNodeException += new DevExpress.XtraTreeList.InvalidNodeExceptionEventHandler(this.fileTree_InvalidNodeException);
			this.fileTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fileTree_MouseMove);
			this.fileTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fileTree_MouseUp);
			// 
			// colName
			// 
			this.colName.Caption = "Name";
			this.colName.ColumnEdit = this.nameEdit;
			this.colName.FieldName = "Name";
			this.colName.MinWidth = 64;
			this.colName.Name = "colName";
			this.colName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			this.colName.Width = 117;
			// 
			// nameEdit
			// 
			this.nameEdit.AutoHeight = false;
			this.nameEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right)});
			this.nameEdit.Name = "nameEdit";
			this.nameEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.nameEdit_ButtonClick);
			// 
			// colNodeTypeID
			// 
			this.colNodeTypeID.Caption = "Type";
			this.colNodeTypeID.FieldName = "NodeTypeID";
			this.colNodeTypeID.MinWidth = 28;
			this.colNodeTypeID.Name = "colNodeTypeID";
			this.colNodeTypeID.OptionsColumn.AllowEdit = false;
			this.colNodeTypeID.Visible = true;
			this.colNodeTypeID.VisibleIndex = 1;
			this.colNodeTypeID.Width = 104;
			// 
			// colHidden
			// 
			this.colHidden.Caption = "Hidden";
			this.colHidden.FieldName = "Hidden";
			this.colHidden.Name = "colHidden";
			this.colHidden.Width = 77;
			// 
			// colReadOnly
			// 
			this.colReadOnly.Caption = "Read-Only";
			this.colReadOnly.FieldName = "ReadOnly";
			this.colReadOnly.Name = "colReadOnly";
			this.colReadOnly.Width = 90;
			// 
			// colCreatedTime
			// 
			this.colCreatedTime.Caption = "Created";
			this.colCreatedTime.FieldName = "CreatedTime";
			this.colCreatedTime.Format.FormatString = "d";
			this.colCreatedTime.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colCreatedTime.Name = "colCreatedTime";
			this.colCreatedTime.Width = 89;
			// 
			// colModifiedTime
			// 
			this.colModifiedTime.Caption = "Modified";
			this.colModifiedTime.FieldName = "ModifiedTime";
			this.colModifiedTime.Format.FormatString = "g";
			this.colModifiedTime.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colModifiedTime.Name = "colModifiedTime";
			this.colModifiedTime.Width = 116;
			// 
			// colPath
			// 
			this.colPath.Caption = "Path";
			this.colPath.ColumnEdit = this.treeConfigEditor;
			this.colPath.Name = "colPath";
			this.colPath.Width = 154;
			// 
			// treeConfigEditor
			// 
			this.treeConfigEditor.AutoHeight = false;
			this.treeConfigEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.treeConfigEditor.Name = "treeConfigEditor";
			this.treeConfigEditor.ReadOnly = true;
			this.treeConfigEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.treeConfigEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.treeConfigEditor_ButtonClick);
			// 
			// colOwner
			// 
			this.colOwner.Caption = "Owner";
			this.colOwner.FieldName = "OwnerID";
			this.colOwner.Name = "colOwner";
			this.colOwner.OptionsColumn.AllowEdit = false;
			this.colOwner.Visible = true;
			this.colOwner.VisibleIndex = 2;
			this.colOwner.Width = 91;
			// 
			// colGroup
			// 
			this.colGroup.Caption = "Group";
			this.colGroup.FieldName = "GroupID";
			this.colGroup.Name = "colGroup";
			this.colGroup.OptionsColumn.AllowEdit = false;
			this.colGroup.Visible = true;
			this.colGroup.VisibleIndex = 3;
			this.colGroup.Width = 88;
			// 
			// nodeBindingSource
			// 
			this.nodeBindingSource.DataMember = "Node";
			this.nodeBindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
			this.nodeBindingSource.PositionChanged += new System.EventHandler(this.nodeBindingSource_PositionChanged);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newMenuItem,
				this.deleteMenuItem,
				this.propertiesMenuItem});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.ShowImageMargin = false;
			this.contextMenu.Size = new System.Drawing.Size(106, 70);
			// 
			// newMenuItem
			// 
			this.newMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newMenuItem.Image")));
			this.newMenuItem.Name = "newMenuItem";
			this.newMenuItem.Size = new System.Drawing.Size(105, 22);
			this.newMenuItem.Text = "Add folder";
			this.newMenuItem.MouseHover += new System.EventHandler(this.Control_MouseHover);
			// 
			// deleteMenuItem
			// 
			this.deleteMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteMenuItem.Image")));
			this.deleteMenuItem.Name = "deleteMenuItem";
			this.deleteMenuItem.Size = new System.Drawing.Size(105, 22);
			this.deleteMenuItem.Text = "Remove...";
			this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
			this.deleteMenuItem.MouseHover += new System.EventHandler(this.Control_MouseHover);
			// 
			// propertiesMenuItem
			// 
			this.propertiesMenuItem.Name = "propertiesMenuItem";
			this.propertiesMenuItem.Size = new System.Drawing.Size(105, 22);
			this.propertiesMenuItem.Text = "&Properties";
			this.propertiesMenuItem.Click += new System.EventHandler(this.propertiesMenuItem_Click);
			this.propertiesMenuItem.MouseHover += new System.EventHandler(this.Control_MouseHover);
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.fileTree);
			this.panelControl1.Controls.Add(this.bottomPanel);
			this.panelControl1.Controls.Add(this.linkPanel);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(460, 236);
			this.panelControl1.TabIndex = 1;
			// 
			// bottomPanel
			// 
			this.bottomPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.bottomPanel.Controls.Add(this.showSystem);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 214);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(460, 22);
			this.bottomPanel.TabIndex = 5;
			// 
			// showSystem
			// 
			this.showSystem.Location = new System.Drawing.Point(0, 0);
			this.showSystem.Margin = new System.Windows.Forms.Padding(0);
			this.showSystem.Name = "showSystem";
			this.showSystem.Properties.Caption = "Show system folders";
			this.showSystem.Size = new System.Drawing.Size(128, 19);
			this.showSystem.TabIndex = 3;
			this.showSystem.CheckedChanged += new System.EventHandler(this.showSystem_CheckedChanged);
			this.showSystem.MouseHover += new System.EventHandler(this.Control_MouseHover);
			// 
			// linkPanel
			// 
			this.linkPanel.Controls.Add(this.newFolder);
			this.linkPanel.Controls.Add(this.newRootFolder);
			this.linkPanel.Controls.Add(this.newSubfolder);
			this.linkPanel.Controls.Add(this.deleteFolder);
			this.linkPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.linkPanel.Location = new System.Drawing.Point(0, 0);
			this.linkPanel.Name = "linkPanel";
			this.linkPanel.Size = new System.Drawing.Size(460, 22);
			this.linkPanel.TabIndex = 4;
			this.linkPanel.WrapContents = false;
			this.linkPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.linkPanel_Layout);
			// 
			// newFolder
			// 
			this.newFolder.Caption = "Add folder";
			this.newFolder.Image = ((System.Drawing.Image)(resources.GetObject("newFolder.Image")));
			this.newFolder.Location = new System.Drawing.Point(3, 3);
			this.newFolder.Name = "newFolder";
			this.newFolder.Size = new System.Drawing.Size(71, 16);
			this.newFolder.TabIndex = 4;
			this.newFolder.Visible = false;
			this.newFolder.Click += new System.EventHandler(this.newFolder_Click);
			this.newFolder.MouseHover += new System.EventHandler(this.Control_MouseHover);
			// 
			// newRootFolder
			// 
			this.newRootFolder.Caption = "Add root folder";
			this.newRootFolder.Image = ((System.Drawing.Image)(resources.GetObject("newRootFolder.Image")));
			this.newRootFolder.Location = new System.Drawing.Point(80, 3);
			this.newRootFolder.Name = "newRootFolder";
			this.newRootFolder.Size = new System.Drawing.Size(92, 16);
			this.newRootFolder.TabIndex = 1;
			this.newRootFolder.Click += new System.EventHandler(this.newRootFolder_Click);
			this.newRootFolder.MouseHover += new System.EventHandler(this.Control_MouseHover);
			// 
			// newSubfolder
			// 
			this.newSubfolder.Caption = "Add sub-folder";
			this.newSubfolder.Enabled = false;
			this.newSubfolder.Image = ((System.Drawing.Image)(resources.GetObject("newSubfolder.Image")));
			this.newSubfolder.Location = new System.Drawing.Point(178, 3);
			this.newSubfolder.Name = "newSubfolder";
			this.newSubfolder.Size = new System.Drawing.Size(91, 16);
			this.newSubfolder.TabIndex = 2;
			this.newSubfolder.Click += new System.EventHandler(this.newSubfolder_Click);
			this.newSubfolder.MouseHover += new System.EventHandler(this.Control_MouseHover);
			// 
			// deleteFolder
			// 
			this.deleteFolder.AutoSize = false;
			this.deleteFolder.Caption = "Remove";
			this.deleteFolder.Enabled = false;
			this.deleteFolder.Image = ((System.Drawing.Image)(resources.GetObject("deleteFolder.Image")));
			this.deleteFolder.Location = new System.Drawing.Point(275, 3);
			this.deleteFolder.Name = "deleteFolder";
			this.deleteFolder.Size = new System.Drawing.Size(96, 18);
			this.deleteFolder.TabIndex = 3;
			this.deleteFolder.Click += new System.EventHandler(this.deleteFolder_Click);
			this.deleteFolder.MouseHover += new System.EventHandler(this.Control_MouseHover);
			// 
			// newFolderMenu
			// 
			this.newFolderMenu.Name = "newFolderMenu";
			this.newFolderMenu.ShowImageMargin = false;
			this.newFolderMenu.Size = new System.Drawing.Size(36, 4);
			// 
			// rootFolderToolStripMenuItem
			// 
			this.rootFolderToolStripMenuItem.Name = "rootFolderToolStripMenuItem";
			this.rootFolderToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
			this.rootFolderToolStripMenuItem.Text = "Root folder";
			this.rootFolderToolStripMenuItem.DropDownOpened += new System.EventHandler(this.rootFolderToolStripMenuItem_DropDownOpened);
			// 
			// subfolderToolStripMenuItem
			// 
			this.subfolderToolStripMenuItem.Name = "subfolderToolStripMenuItem";
			this.subfolderToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
			this.subfolderToolStripMenuItem.Text = "Sub-folder";
			this.subfolderToolStripMenuItem.DropDownOpened += new System.EventHandler(this.subfolderToolStripMenuItem_DropDownOpened);
			// 
			// nodeImageList
			// 
			this.nodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("nodeImageList.ImageStream")));
			this.nodeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// addFolderMenu
			// 
			this.addFolderMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.rootFolderToolStripMenuItem,
				this.subfolderToolStripMenuItem});
			this.addFolderMenu.Name = "newFolderMenu";
			this.addFolderMenu.ShowImageMargin = false;
			this.addFolderMenu.Size = new System.Drawing.Size(109, 48);
			// 
			// NodeTreeView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl1);
			this.Name = "NodeTreeView";
			this.Size = new System.Drawing.Size(460, 236);
			this.ViewInitializing += new System.EventHandler(this.NodeTreeView_ViewInitializing);
			this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.NodeTreeView_ViewOpening);
			this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.MainForm_InterfaceSwitched);
			((System.ComponentModel.ISupportInitialize)(this.fileTree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeConfigEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nodeBindingSource)).EndInit();
			this.contextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.showSystem.Properties)).EndInit();
			this.linkPanel.ResumeLayout(false);
			this.linkPanel.PerformLayout();
			this.addFolderMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Bound to nodeBindingSource and rebound by EndUpdate; each node's Tag caches its folder
		/// node.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList fileTree;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colNodeTypeID;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colHidden;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colReadOnly;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colCreatedTime;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colModifiedTime;
		/// <summary>
		/// Carries the folder filter and the current position, which drives the property view and
		/// the link states.
		/// </summary>
		private System.Windows.Forms.BindingSource nodeBindingSource;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem newMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		/// <summary>
		/// An unbound column; fileTree_GetNodeDisplayValue supplies its text.
		/// </summary>
		private DevExpress.XtraTreeList.Columns.TreeListColumn colPath;
		/// <summary>
		/// A read-only button editor with its text hidden; its button opens the plug-in
		/// configuration dialog.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit treeConfigEditor;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink newSubfolder;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink newRootFolder;
		/// <summary>
		/// Lists the creatable node types, shown on its own or as the drop-down of the root and
		/// sub-folder items.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip newFolderMenu;
		private System.Windows.Forms.ImageList nodeImageList;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink deleteFolder;
		/// <summary>
		/// Its right button deletes the selected folders; CompactMode hides it.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit nameEdit;
		private System.Windows.Forms.FlowLayoutPanel linkPanel;
		/// <summary>
		/// Bound to OwnerID, but shows the user name of the applied owner.
		/// </summary>
		private DevExpress.XtraTreeList.Columns.TreeListColumn colOwner;
		private DevExpress.XtraTreeList.Columns.TreeListColumn colGroup;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink newFolder;
		/// <summary>
		/// The two-level menu opened by the compact "Add folder" link.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip addFolderMenu;
		private System.Windows.Forms.ToolStripMenuItem rootFolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem subfolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem propertiesMenuItem;
		private System.Windows.Forms.FlowLayoutPanel bottomPanel;
		/// <summary>
		/// Visible only from the Standard edition up; its state is saved to the settings.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit showSystem;
	}
}
