using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Config;
using FileSystemHost;
using SessionState;

namespace HomeFolderUi
{
	internal partial class UserHomeControl : System.Windows.Forms.UserControl
	{
		private Logger log=Logger.GetLogger("UserHomeControl");

		private string userName;
		private EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.SiteRow siteRow;
		private EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.NodeRow defaultHomeRow;
		private int rightMargin;
		private int bottomMargin;
		
		public UserHomeControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Margins are taken right after layout so later resizing can keep the tree's distance
			// from the right and bottom edges.
			rightMargin = Width - nodeTree1.Right;
			bottomMargin = Height - nodeTree1.Bottom;
		}

		[DefaultValue(true)]
		public bool TreeDocked
		{
			// True means the tree is not filling the control, and at load this selects the
			// default-folder radio button.
			get { return nodeTree1.Dock != DockStyle.Fill; }
			set { nodeTree1.Dock = value ? DockStyle.None : DockStyle.Fill; }
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FolderNode SelectedFolder
		{
			get { return nodeTree1.SelectedNode; }
			set { nodeTree1.SelectedNode = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string UserName
		{
			set
			{
				userName = value;
				UpdateDefaultHomeDisplay();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseDefaultHomeFolder { get { return defaultHomeDir.Checked; } }

		/// <summary>
		/// Whether a home folder is chosen: the default one, or a folder of the tree.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsNodeValid { get { return UseDefaultHomeFolder || SelectedFolder != null; } }

		private bool HomeFolderExists()
		{
			// Single quotes are doubled so a user name containing an apostrophe stays inside the
			// DataTable filter literal.
			string escapedName=(userName ?? "").Replace("'", "''");
			string filter=string.Format("ParentNodeID='{0}' AND Name='{1}'",defaultHomeRow.NodeID, escapedName);
			EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.NodeRow[] rows= (EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.NodeRow[])AppState.ServerLink.GetConfig().Node.Select(filter);
			return rows.Length > 0;
		}

		private void UserHomeControl_Load(object sender, System.EventArgs e)
		{
			if (DesignMode) return;
			try
			{
				// Only the first non-system site's default home folder is used; any failure here
				// drops to the non-default choice in the catch.
				defaultHomeRow = AppState.ServerLink.GetConfig().NonSystemSites[0].DefaultHomeDirRow;
			
				nodeTree1.BringToFront();
			
				// Preselecting changes the tree selection, which raises SelectionChanged and
				// checks the non-default button, so the TreeDocked branch below must run
				// afterwards.
				if (nodeTree1.SelectedNode == null)
				{
					// Preselect the default home folder in the node tree
					nodeTree1.SelectedNode = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, defaultHomeRow.NodeID);
				}

				UpdateDefaultHomeDisplay();

				if (TreeDocked)
					defaultHomeDir.Checked=true;
				else
					nonDefaultHomeDir.Checked=true;
			}
			catch(Exception ex)
			{
				log.Error(ex);
				nonDefaultHomeDir.Checked=true;
			}
		}

		private void defaultHomeDir_CheckedChanged(object sender, System.EventArgs e)
		{
			// Handles both radio buttons, since this fires whenever defaultHomeDir gains or loses
			// its check.
			nodeTree1.Enabled = nonDefaultHomeDir.Checked;
			if (defaultHomeDir.Checked)
			{
				// Without a default home row or a user name there is no path to build, so the
				// choice is reverted to non-default.
				if (defaultHomeRow == null ||
					userName == null)
				{
					nonDefaultHomeDir.Checked = true;
					MsgBox.Show(this, 
						"Default home folders are not available due to a configuration error.\n\nPlease contact EnterpriseDT support.", 
						"Configuration Error", 
						MessageBoxIcon.Error);
				}
			}
		}

		private void nodeTree1_SelectionChanged(object sender, System.EventArgs e)
		{
			nonDefaultHomeDir.Checked=true;
		}

		private void nodeTree1_Click(object sender, System.EventArgs e)
		{
			// A click on the disabled tree is taken as choosing a non-default folder.
			if (!nodeTree1.Enabled)
			{
				// Clicking the disabled tree switches to the non-default home folder
				nonDefaultHomeDir.Checked=true;
				
				// Re-enable the tree, so that user doesn't need to click twice in tree:
				// First click to regain tree-focus, second to actually make a selection
				nodeTree1.Enabled=true;
			}
		}

		private void DetectKeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Forward the keyup event as if it was sent by us
			OnKeyUp(e);
		}

		/// <summary>
		/// Checks if there is already a virtual folder with the to-be-used home-folder name.
		/// If this is the case, asks user whether the folder should be really used.
		/// </summary>
		/// <returns>true: ok, create home-folder. false: the user declined to reuse the folder</returns>
		public bool ConfirmHomeFolder()
		{
			// No prompt is needed for a non-default folder or when no child of the default home
			// has the user's name.
			if (!defaultHomeDir.Checked || !HomeFolderExists()) return true;

			return MsgBox.Ask(this, 
				"This folder already exists.  Are you sure " +
				"you want to set this as the home-folder for " + userName + "?",
				"Reusing Home-Folder");
		}

		private void UpdateDefaultHomeDisplay()
		{
			// Skipped until both the load step and the UserName setter have supplied their values;
			// whichever runs last fills the box.
			if (defaultHomeRow == null || userName == null) return;
			string defaultUserHome = GetHomeFolderPath(defaultHomeRow, userName);
			defaultHomeDirPath.Text = defaultUserHome;
			toolTip1.SetToolTip(defaultHomeDirPath,defaultUserHome);
		}

		public static string GetHomeFolderPath(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.NodeRow defaultHomeRow,string userName)
		{
			EnterpriseDT.Net.FtpServer.Core.ISession session = AppState.ServerLink.Session;
			FolderNode defaultHome = AppState.ServerLink.GetFileSystem().GetNode(session,defaultHomeRow.NodeID);
			string virtualPath=PathUtil.Combine(defaultHome.GetPath(session), userName);
			return AppState.ServerLink.GetFileSystem().GetNodeByPath(session, virtualPath).GetVirtualPath(session);
		}
	}
}
