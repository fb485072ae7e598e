using System.Drawing;
using System.Windows.Forms;
using FileSystemHost;
using FtpManager.NodeTree;

namespace HomeFolderSelection
{
	/// <summary>
	/// Shows a user's home folder in the folder tree and lets another folder be chosen.
	/// </summary>
	internal class HomeFolderForm : Form
	{
		private readonly NodeTreeControl nodeTree = new NodeTreeControl();
		private readonly Button ok = new Button();

		public HomeFolderForm()
		{
			Text = "Home Folder";
			ShowInTaskbar = false;
			MinimizeBox = MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 360);
			nodeTree.SetBounds(8, 8, 344, 312);
			nodeTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			nodeTree.DeleteFolderLinkVisible = false;
			nodeTree.NodeDoubleClicked += delegate
			{
				if (nodeTree.SelectedNode != null)
					DialogResult = DialogResult.OK;
			};
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(196, 328, 75, 23);
			ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			cancel.SetBounds(277, 328, 75, 23);
			Controls.AddRange(new Control[] { nodeTree, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// Whether the tree offers its folder editing (deleting the selected folder) beside the
		/// choice of a folder; both callers take the chosen folder after OK either way.
		/// </summary>
		public bool IsSelectionEnabled
		{
			get { return nodeTree.DeleteFolderLinkVisible; }
			set { nodeTree.DeleteFolderLinkVisible = value; }
		}

		/// <summary>
		/// The folder shown selected; the one chosen after OK.
		/// </summary>
		public FolderNode SelectedNode
		{
			get { return nodeTree.SelectedNode; }
			set { nodeTree.SelectedNode = value; }
		}

		/// <summary>
		/// The user whose home folder this is, shown in the title.
		/// </summary>
		public string UserName
		{
			set { Text = "Home Folder of " + value; }
		}
	}
}
