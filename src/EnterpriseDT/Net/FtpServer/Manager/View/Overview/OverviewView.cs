using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using ServerSetup;
using SessionState;
using ManagerSettings = EnterpriseDT.Net.FtpServer.Properties.Settings;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Overview
{
	/// <summary>
	/// The dashboard: the servers, sites, users and folders of the configuration in one tree,
	/// the selected row's settings in a property panel beside it, and buttons to add a user,
	/// remove the selected user and add a site.
	/// </summary>
	public class OverviewView : ViewBase
	{
		private const int DefaultSplitterDistance = 300;

		private Logger log = Logger.GetLogger("OverviewView");

		private SplitContainer splitContainer;
		private TreeView tree;
		private ListView propertyList;
		private ColumnHeader nameColumn;
		private ColumnHeader valueColumn;
		private FlowLayoutPanel buttonPanel;
		private Button addUserButton;
		private Button removeUserButton;
		private Button addSiteButton;
		private bool isBuilt;
		private bool isLayingOut;
		private bool rebuildQueued;

		public OverviewView()
		{
			InitializeComponent();
			ViewRefreshing += new EventHandler(OnViewRefreshing);
		}

		/// <summary>
		/// Whether Build has filled the tree.
		/// </summary>
		public bool IsBuilt
		{
			get { return isBuilt; }
		}

		/// <summary>
		/// Fills the tree from the configuration and follows its changes from then on; the main
		/// window calls it when it is first idle.
		/// </summary>
		public void Build()
		{
			if (isBuilt)
				return;
			ConfigDataSet config = AppState.ServerLink.GetConfig();
			foreach (DataTable table in new DataTable[] { config.Server, config.Site, config.User, config.Node })
			{
				table.RowChanged += new DataRowChangeEventHandler(OnConfigRowChanged);
				table.RowDeleted += new DataRowChangeEventHandler(OnConfigRowChanged);
			}
			config.ChangesUndone += new EventHandler(OnConfigChangesUndone);
			FillTree();
			isBuilt = true;
		}

		/// <summary>
		/// Puts the splitter back where it started and shows the property panel.
		/// </summary>
		public void ResetLayout()
		{
			isLayingOut = true;
			try
			{
				splitContainer.Panel2Collapsed = false;
				splitContainer.SplitterDistance = Math.Min(DefaultSplitterDistance, Math.Max(splitContainer.Width - 100, 50));
			}
			finally
			{
				isLayingOut = false;
			}
			ManagerSettings.Default.OverviewCustomized = false;
			if (MainForm.Instance != null)
				MainForm.Instance.UpdateLinkVisibility();
		}

		/// <summary>
		/// Shows or hides the property panel.
		/// </summary>
		public void ShowPropertyPanel(bool show)
		{
			splitContainer.Panel2Collapsed = !show;
		}

		/// <summary>
		/// The overview's own sub-view of the given type. The overview hosts none, so callers
		/// find their views on the main window instead.
		/// </summary>
		public T GetView<T>() where T : IView
		{
			return default(T);
		}

		/// <summary>
		/// Brings one of the overview's sub-views to the front; the overview hosts none.
		/// </summary>
		public void ActivateView(IView view)
		{
		}

		private void OnViewRefreshing(object sender, EventArgs e)
		{
			FillTree();
		}

		private void OnConfigChangesUndone(object sender, EventArgs e)
		{
			QueueRebuild();
		}

		private void OnConfigRowChanged(object sender, DataRowChangeEventArgs e)
		{
			// Added, deleted, changed (names) and rolled-back rows change what the tree lists.
			if (e.Action == DataRowAction.Add || e.Action == DataRowAction.Delete
				|| e.Action == DataRowAction.Rollback || e.Action == DataRowAction.Change)
				QueueRebuild();
		}

		// Several rows change at once (an import, a merge), so the tree is rebuilt once afterwards.
		private void QueueRebuild()
		{
			if (rebuildQueued || !IsHandleCreated)
				return;
			rebuildQueued = true;
			BeginInvoke(new MethodInvoker(delegate
			{
				rebuildQueued = false;
				FillTree();
			}));
		}

		private void FillTree()
		{
			ConfigDataSet config = AppState.ServerLink.GetConfig();
			string selected = tree.SelectedNode != null ? tree.SelectedNode.FullPath : null;

			tree.BeginUpdate();
			try
			{
				tree.Nodes.Clear();
				TreeNode servers = tree.Nodes.Add("Servers");
				foreach (ConfigDataSet.ServerRow row in config.Server.Select("", "Name"))
					AddRowNode(servers, row.Name, row);
				TreeNode sites = tree.Nodes.Add("Sites");
				foreach (ConfigDataSet.SiteRow row in config.Site.Select("", "Name"))
					AddRowNode(sites, row.Name, row);
				TreeNode users = tree.Nodes.Add("Users");
				// The add-user wizard's row has no name until the wizard gives it one.
				foreach (ConfigDataSet.UserRow row in config.User.Select("", "UserName"))
					AddRowNode(users, row.IsNull("UserName") ? "" : row.UserName, row);
				TreeNode folders = tree.Nodes.Add("Folders");
				foreach (ConfigDataSet.NodeRow row in config.Node.Select("", "Name"))
					AddRowNode(folders, row.Name, row);
				tree.ExpandAll();

				if (selected != null)
				{
					TreeNode node = FindNode(tree.Nodes, selected);
					if (node != null)
						tree.SelectedNode = node;
				}
			}
			finally
			{
				tree.EndUpdate();
			}
			ShowProperties(tree.SelectedNode != null ? tree.SelectedNode.Tag as DataRow : null);
		}

		private static void AddRowNode(TreeNode parent, string text, DataRow row)
		{
			TreeNode node = parent.Nodes.Add(text);
			node.Tag = row;
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, string fullPath)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.FullPath == fullPath)
					return node;
				TreeNode child = FindNode(node.Nodes, fullPath);
				if (child != null)
					return child;
			}
			return null;
		}

		private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
		{
			ShowProperties(e.Node.Tag as DataRow);
		}

		// Lists the row's columns and values, without the ID columns.
		private void ShowProperties(DataRow row)
		{
			propertyList.BeginUpdate();
			try
			{
				propertyList.Items.Clear();
				if (row != null && row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
				{
					foreach (DataColumn column in row.Table.Columns)
					{
						if (column.DataType == typeof(Guid) || column.DataType == typeof(byte[]))
							continue;
						object value = row[column];
						ListViewItem item = new ListViewItem(column.ColumnName);
						item.SubItems.Add(value == DBNull.Value ? "" : Convert.ToString(value));
						propertyList.Items.Add(item);
					}
				}
			}
			finally
			{
				propertyList.EndUpdate();
			}
			removeUserButton.Enabled = row is ConfigDataSet.UserRow;
		}

		private void OnAddUserClick(object sender, EventArgs e)
		{
			ConfigBuilder.SelectNewUser(FindForm());
		}

		private void OnRemoveUserClick(object sender, EventArgs e)
		{
			ConfigDataSet.UserRow row = tree.SelectedNode != null ? tree.SelectedNode.Tag as ConfigDataSet.UserRow : null;
			if (row == null)
				return;
			if (row.System)
			{
				MsgBox.Show(this, "System users cannot be removed.", "Remove User", MessageBoxIcon.Warning);
				return;
			}
			try
			{
				PromptAndDelete(row);
			}
			catch (Exception ex)
			{
				MsgBox.ShowAndLog(this, ex, log);
			}
		}

		private void OnAddSiteClick(object sender, EventArgs e)
		{
			ConfigBuilder.AddSite(FindForm(), null);
		}

		private void OnSplitterMoved(object sender, SplitterEventArgs e)
		{
			// A splitter the user moved counts as a customised overview, which offers the reset
			// link.
			if (isLayingOut || !isBuilt)
				return;
			ManagerSettings.Default.OverviewCustomized = true;
			if (MainForm.Instance != null)
				MainForm.Instance.UpdateLinkVisibility();
		}

		private void InitializeComponent()
		{
			this.splitContainer = new SplitContainer();
			this.tree = new TreeView();
			this.propertyList = new ListView();
			this.nameColumn = new ColumnHeader();
			this.valueColumn = new ColumnHeader();
			this.buttonPanel = new FlowLayoutPanel();
			this.addUserButton = new Button();
			this.removeUserButton = new Button();
			this.addSiteButton = new Button();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// splitContainer
			//
			this.splitContainer.Dock = DockStyle.Fill;
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.Controls.Add(this.tree);
			this.splitContainer.Panel2.Controls.Add(this.propertyList);
			this.splitContainer.Size = new Size(805, 330);
			this.splitContainer.SplitterDistance = DefaultSplitterDistance;
			this.splitContainer.SplitterMoved += new SplitterEventHandler(this.OnSplitterMoved);
			//
			// tree
			//
			this.tree.AccessibleName = "Overview tree";
			this.tree.Dock = DockStyle.Fill;
			this.tree.HideSelection = false;
			this.tree.Name = "tree";
			this.tree.AfterSelect += new TreeViewEventHandler(this.OnTreeAfterSelect);
			//
			// propertyList
			//
			this.propertyList.AccessibleName = "Properties";
			this.propertyList.Columns.AddRange(new ColumnHeader[] { this.nameColumn, this.valueColumn });
			this.propertyList.Dock = DockStyle.Fill;
			this.propertyList.FullRowSelect = true;
			this.propertyList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.propertyList.Name = "propertyList";
			this.propertyList.View = System.Windows.Forms.View.Details;
			this.nameColumn.Text = "Property";
			this.nameColumn.Width = 160;
			this.valueColumn.Text = "Value";
			this.valueColumn.Width = 300;
			//
			// buttonPanel
			//
			this.buttonPanel.AutoSize = true;
			this.buttonPanel.Controls.Add(this.addUserButton);
			this.buttonPanel.Controls.Add(this.removeUserButton);
			this.buttonPanel.Controls.Add(this.addSiteButton);
			this.buttonPanel.Dock = DockStyle.Top;
			this.buttonPanel.Name = "buttonPanel";
			//
			// addUserButton
			//
			this.addUserButton.AutoSize = true;
			this.addUserButton.Name = "addUserButton";
			this.addUserButton.Text = "Add user";
			this.addUserButton.Click += new EventHandler(this.OnAddUserClick);
			//
			// removeUserButton
			//
			this.removeUserButton.AutoSize = true;
			this.removeUserButton.Enabled = false;
			this.removeUserButton.Name = "removeUserButton";
			this.removeUserButton.Text = "Remove user";
			this.removeUserButton.Click += new EventHandler(this.OnRemoveUserClick);
			//
			// addSiteButton
			//
			this.addSiteButton.AutoSize = true;
			this.addSiteButton.Name = "addSiteButton";
			this.addSiteButton.Text = "Add site";
			this.addSiteButton.Click += new EventHandler(this.OnAddSiteClick);
			//
			// OverviewView
			//
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.buttonPanel);
			this.Name = "OverviewView";
			this.Size = new Size(805, 365);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.buttonPanel.ResumeLayout(false);
			this.buttonPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
