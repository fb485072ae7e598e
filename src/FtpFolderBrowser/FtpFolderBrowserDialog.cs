/*
 * Shows a modal dialog for picking a folder or file on a remote server through IRemoteAccess,
 * filling its tree one folder at a time as folders are opened. Each listing runs on a
 * BackgroundWorker. FetchFolderContents disables the form, starts a one-second timer that raises
 * the wait panel, and starts the worker. DoWork fetches the entries and returns them with their
 * target node, or returns the exception. RunWorkerCompleted then adds the nodes on the UI thread
 * and enables the form again. A folder whose contents are not yet listed holds one child with no
 * values as a placeholder, and expanding it triggers a listing. The static ScheduleInitialPath can
 * make the next dialog open at a given path and press OK by itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net.FtpServer.Admin;

namespace FtpFolderBrowser
{
    internal class FtpFolderBrowserDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Receives listing errors from the completion handler.
        /// </summary>
        private Logger log = Logger.GetLogger("ServerFolderBrowser");
        /// <summary>
        /// Gives directory listings and creates folders. The worker thread calls it for listings,
        /// and newFolder_Click calls it on the UI thread.
        /// </summary>
        private IRemoteAccess remoteAccess;
        /// <summary>
        /// Path the first listing opens and focuses. GetSelectedPath also returns it while no node
        /// is focused.
        /// </summary>
        private string selectedPath;
        /// <summary>
        /// In save mode the file-name panel is shown, and the typed name becomes part of the
        /// returned path.
        /// </summary>
        private bool saveMode = false;
        /// <summary>
        /// Controls whether listings request files as well as folders, and whether validation asks
        /// for a file or a folder.
        /// </summary>
        private bool showFiles = false;
        /// <summary>
        /// True while the completion handler adds nodes. It stops expansions made during that time
        /// from starting another listing.
        /// </summary>
        private bool loadingContents = false;
        private bool confirmOverwrite;
        /// <summary>
        /// Set when a folder is created under a folder not yet listed. AddNodes focuses the entry
        /// with this path when the listing arrives.
        /// </summary>
        private string newFolderPath;
        /// <summary>
        /// Static, so the next dialog to load uses it. Load takes its value and then clears it.
        /// </summary>
        private static string initialPath;
        /// <summary>
        /// Static timer created by ScheduleInitialPath. Each completed listing starts it, and its
        /// tick clicks OK.
        /// </summary>
        private static System.Windows.Forms.Timer autoSelectTimer;
        /// <summary>
        /// Entries must be lowercase and have no dot, because file extensions are compared in that
        /// form. An empty array hides and rejects every file. Null allows every file.
        /// </summary>
        private string[] allowedExtensions = new string[0];
        #region Class Data
        System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList folderTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colLastWriteTime;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colType;
        System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton cancel;
        private DevExpress.XtraEditors.SimpleButton ok;
        private DevExpress.XtraEditors.PanelControl wait;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Timer waitTimer;
        private DevExpress.XtraEditors.SimpleButton newFolder;
        private DevExpress.XtraEditors.TextEdit fileName;
        private System.Windows.Forms.Panel fileNamePanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        #endregion

        public FtpFolderBrowserDialog(IRemoteAccess remoteAccess)
        {
            InitializeComponent();
            this.remoteAccess = remoteAccess;
        }
	
        public bool GetNewFolderVisible()
        {
            return newFolder.Visible;
        }

        public void SetNewFolderVisible(bool visible)
        {
            newFolder.Visible = visible;
        }

        public bool GetSaveMode()
        {
            return saveMode;
        }

        public void SetSaveMode(bool value)
        {
            saveMode = value;
        }

        /// <summary>
        /// Indicates whether the user is asked before an existing file is replaced.
        /// </summary>
        public bool GetConfirmOverwrite()
        {
            return confirmOverwrite;
        }	
		
        public void SetConfirmOverwrite(bool value)
        {
            confirmOverwrite = value;
        }

        public bool GetShowFiles()
        {
            return showFiles;
        }

        public void SetShowFiles(bool value)
        {
            showFiles = value;
        }

        public string[] GetAllowedExtensions()
        {
            return allowedExtensions;
        }

        public void SetAllowedExtensions(string[] extensions)
        {
            allowedExtensions = extensions;
        }

        /// <summary>
        /// Gives the chosen path. Outside save mode it is the focused entry's path. In save mode, a
        /// focused folder is combined with the typed name. A focused file whose name differs from
        /// the typed name is replaced by the typed name in the same directory: with "a.txt" focused
        /// and "b.txt" typed, the result is "b.txt" beside it.
        /// </summary>
        public string GetSelectedPath()
        {
            // No node is focused before the first listing or when the tree is empty.
            if (folderTree.FocusedNode == null)
                return selectedPath;

            FileSystemEntry entry = (FileSystemEntry)folderTree.FocusedNode.Tag;

            if (!saveMode)
                return entry.FullName;

            if (entry.Type == "File")
                if (entry.Name != fileName.Text)
                    return System.IO.Path.Combine(
                        System.IO.Path.GetDirectoryName(entry.FullName), fileName.Text);
                else
                    return entry.FullName;

            return System.IO.Path.Combine(entry.FullName, fileName.Text);
        }

        public void SetSelectedPath(string path)
        {
            selectedPath = path;
        }

        private void ServerFolderBrowser_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;

            // The scheduled path is used once, so later dialogs open without it.
            if (initialPath != null)
            {
                selectedPath = initialPath;
                initialPath = null;
            }

            FetchFolderContents(null);

            folderTree.FocusedNode = folderTree.Nodes.FirstNode;

            // Walks down one tree level at a time. At each level it focuses and expands the node
            // on the way to selectedPath. It stops at the node whose path equals selectedPath, or
            // at a level where no node is on the way.
            if (selectedPath != null)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNodes nodes = folderTree.Nodes;
                bool searching = true;
                while (searching)
                {
                    searching = false;
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
                    {
                        if (IsOnSelectedPath(((FileSystemEntry)node.Tag).FullName))
                        {
                            // This is the node for the folder!
                            folderTree.FocusedNode = node;
                            node.Expanded = true;

                            if (selectedPath == ((FileSystemEntry)node.Tag).FullName)
                                break;

                            FetchFolderContents(node);
                            nodes = node.Nodes;
                            searching = true;
                            break;
                        }
                    }
                }
            }

            // Show the save-as panel?
            fileNamePanel.Visible = saveMode;
        }

        /// <summary>
        /// A placeholder is exactly one child whose first column is null. It is added by AddNodes.
        /// </summary>
        private void folderTree_BeforeExpand(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
        {
            // Check if it needs to fetch a folder's contents... but don't do this when we're retrieving contents...
            if (!loadingContents && 
				e.Node.Nodes.Count == 1 &&
                e.Node.Nodes[0].GetValue(0) == null)
                FetchFolderContents(e.Node);
        }

        private void folderTree_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            folderTree.BestFitColumns();
        }

        private void FetchFolderContents(TreeListNode node)
        {
            // The placeholder is removed first so the listed entries take its place under the
            // folder.
            if (node != null &&
                node.Nodes.Count == 1 &&
                node.Nodes[0].GetValue(0) == null)
                // Remove previous "Dummy" node...
                node.Nodes.Clear();

            // Disable the form as it can be already in use. This will originate FTP commands
            // that will get a one after the other to find out the content information.
            // Disabling the form will not allow to make new changes in the directories.
            this.Enabled = false;

            // Start countdown timer to make sure the "wait" panel ("curtain") goes up after
            // a second in the background...
            waitTimer.Start();

            // Ask for background information while the UI displays a "Please wait" message...
            backgroundWorker.RunWorkerAsync(node);
        }

        /// <summary>
        /// Runs on the worker thread. It reads only fields and node tags and does not touch
        /// controls. The node is passed back in the result so the completion handler knows where to
        /// attach the entries; null means the top level.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                TreeListNode node = (TreeListNode)e.Argument;
                FileSystemEntry[] entries;

                if (node == null)
                {
                    // With showFiles the attribute mask covers files as well as folders. Otherwise
                    // it asks for folders only.
                    FileSystemEntry[] children = remoteAccess.GetFileSystemEntries(null,
                        showFiles ? System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.System | System.IO.FileAttributes.Directory |
                                    System.IO.FileAttributes.Archive | System.IO.FileAttributes.Normal | System.IO.FileAttributes.Compressed |
                                    System.IO.FileAttributes.Encrypted :
                                    System.IO.FileAttributes.Directory, 0);

                    entries = children;
                    FileSystemEntry ancestor;

                    // Pre-fetches the folders leading to selectedPath so the first load can show
                    // it opened. For "/a/b/c", the top listing yields "/a", whose children are
                    // fetched. They include "/a/b", whose children are fetched and include
                    // "/a/b/c". That path equals selectedPath, so it is not fetched. The loop also
                    // ends when no entry lies on the path.
                    while (selectedPath != null &&
                        (ancestor = FindAncestorEntry(children)) != null &&
                        selectedPath != ancestor.FullName)
                    {
                        children = remoteAccess.GetFileSystemEntries(ancestor.FullName,
                            showFiles ? System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.System | System.IO.FileAttributes.Directory |
                                        System.IO.FileAttributes.Archive | System.IO.FileAttributes.Normal | System.IO.FileAttributes.Compressed |
                                        System.IO.FileAttributes.Encrypted :
                                        System.IO.FileAttributes.Directory, 0);
                        ancestor.Children = children;
                    }
                }
                else
                    entries = remoteAccess.GetFileSystemEntries(((FileSystemEntry)node.Tag).FullName,
                        showFiles ? System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.System | System.IO.FileAttributes.Directory |
                                    System.IO.FileAttributes.Archive | System.IO.FileAttributes.Normal | System.IO.FileAttributes.Compressed |
                                    System.IO.FileAttributes.Encrypted :
                                    System.IO.FileAttributes.Directory, 0);

                e.Result = new Pairs.Pair<TreeListNode, FileSystemEntry[]>(node, entries);
            }
            catch (Exception ex)
            {
                // The exception is returned as the result, so the completion handler shows it on
                // the UI thread.
                e.Result = ex;
            }
        }

        /// <summary>
        /// Returns the first entry that is selectedPath or one of its parents, or null.
        /// </summary>
        private FileSystemEntry FindAncestorEntry(FileSystemEntry[] entries)
        {
            foreach (FileSystemEntry entry in entries)
                if (IsOnSelectedPath(entry.FullName))
                    return entry;

            return null;
        }

        // True when the selected path is the given path or lies below it: "/ab" is not on the way
        // to "/abc/x". A root such as "/" or "C:\" already ends with its separator.
        private bool IsOnSelectedPath(string path)
        {
            // Callers check selectedPath for null first. Matching is case-sensitive. With path
            // "/ab" and selected "/ab/x", the character after the prefix is "/", so this gives
            // true.
            return selectedPath.StartsWith(path) && (selectedPath.Length == path.Length ||
                path.EndsWith("/") || path.EndsWith("\\") || "/\\".IndexOf(selectedPath[path.Length]) >= 0);
        }

        /// <summary>
        /// If the listing finishes within the interval, the completion handler stops this timer
        /// before it ticks, and the panel never appears.
        /// </summary>
        private void waitTimer_Tick(object sender, EventArgs e)
        {
            // Show the wait panel after a second...
            wait.Visible = true;
            // Stop this timer
            waitTimer.Stop();
        }

        /// <summary>
        /// Runs on the UI thread after DoWork.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                loadingContents = true;

                // Stop this timer
                waitTimer.Stop();

                if (!(e.Result is Exception))
                {
                    folderTree.BeginUnboundLoad();
                    try
                    {
                        // An empty tree means this is the first listing. Only that listing focuses
                        // the entries on the way to selectedPath.
                        bool isRoot = folderTree.Nodes.Count == 0;
                        Pairs.Pair<TreeListNode, FileSystemEntry[]> listing = (Pairs.Pair<TreeListNode, FileSystemEntry[]>)e.Result;

                        AddNodes(listing.GetFirst(), listing.GetSecond(), isRoot);
                    }
                    finally
                    {
                        folderTree.EndUnboundLoad();
                    }

                    // AfterExpand fitted the columns before this listing filled the folder.
                    folderTree.BestFitColumns();
                }
                else
                {
                    // On failure the tree is left unchanged. The wait panel is still hidden and
                    // the form enabled below.
                    Exception ex = (Exception)e.Result;
                    MessageBox.Show(this, ex.Message, "Error while getting listing",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    log.Error("Error while getting listing", ex);
                }

                wait.Visible = false;
                this.Enabled = true;
            }
            finally
            {
                loadingContents = false;
                // Each completed listing restarts the scheduled timer, so it fires its delay after
                // the latest listing, with this dialog in its Tag.
                if (autoSelectTimer != null)
                {
                    autoSelectTimer.Tag = this;
                    autoSelectTimer.Start();
                }
            }
        }

        /// <summary>
        /// Adds entries under parent, or at the top level when parent is null. Each node's tag is
        /// its entry, and its values follow the column order Name, Date, Type.
        /// </summary>
        private void AddNodes(TreeListNode parent, FileSystemEntry[] entries, bool focusSelected)
        {
            foreach (FileSystemEntry entry in entries)
            {
                // Filter to the extensions needed...
                if (entry.Type != "File" ||
                    allowedExtensions == null ||
                    Array.IndexOf<string>(allowedExtensions, System.IO.Path.GetExtension(entry.Name).Replace(".", "").ToLower()) >= 0)
                {
                    object[] values = new object[] {
                        entry.Name,
                        entry.LastWriteTime,
                        entry.Type
                        };

                    TreeListNode parentNode =
                        (parent != null ?
                        folderTree.FindNodeByID(parent.Id) : null);

                    TreeListNode node = folderTree.AppendNode(values, parentNode, entry);

                    // Each entry on the way to selectedPath takes the focus in turn. The deepest
                    // one listed keeps it.
                    if (focusSelected &&
                        selectedPath != null &&
                        IsOnSelectedPath(entry.FullName))
                        folderTree.FocusedNode = node;

                    // A new folder made under a folder not listed yet is selected as it arrives.
                    if (entry.FullName == newFolderPath)
                        folderTree.FocusedNode = node;

                    // Pre-fetched children are added and opened at once. A folder without fetched
                    // children, or whose listing came back empty, gets a null-valued placeholder
                    // and is listed when it is expanded.
                    if (entry.Children != null &&
                        entry.Children.Length > 0)
                    {
                        AddNodes(node, entry.Children, focusSelected);
                        node.Expanded = true;
                    }
                    else if (entry.Type != "File")
                        folderTree.AppendNode(null, node.Id);
                }
            }
        }

        private void folderTree_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            FileSystemEntry entry = (FileSystemEntry)folderTree.FocusedNode.Tag;

            // A focused folder keeps the typed name, which GetSelectedPath adds to its path.
            if (entry.Type == "File")
                fileName.Text = entry.Name;
        }

        /// <summary>
        /// A double-click validates without error messages.
        /// </summary>
        private void folderTree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!ValidateSelection(false))
                return;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (!ValidateSelection(true))
                return;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Returns whether the focused entry can be returned. With files shown outside save mode, a
        /// folder is rejected. With files hidden, a file is rejected. When files are shown, the
        /// chosen name must have an allowed extension.
        /// </summary>
        private bool ValidateSelection(bool showMessages)
        {
            // Nothing is focused when the first listing failed and the tree stayed empty.
            if (folderTree.FocusedNode == null)
                return false;

            FileSystemEntry entry = (FileSystemEntry)folderTree.FocusedNode.Tag;

            if (entry.Type == "Directory" &&
                GetShowFiles() &&
                !GetSaveMode())
            {
                if (showMessages)
                    MsgBox.Show(this, "Please select a file.", "File Selection Only", MessageBoxIcon.Error);

                return false;
            }
            else if (entry.Type == "File" &&
                    !GetShowFiles())
            {
                if (showMessages)
                    MsgBox.Show(this, "Please select a folder.", "Folder Selection Only", MessageBoxIcon.Error);

                return false;
            }

            string name = System.IO.Path.GetFileName(GetSelectedPath());

            if (GetShowFiles() &&
                !HasAllowedExtension(name))
            {
                if (showMessages)
                    MsgBox.Show(this, "Invalid file-name extension.  The extension must be " + CommaSeparatedList
                        .ToString<string>(GetAllowedExtensions(), " or ", "."), "Invalid file-name", MessageBoxIcon.Error);

                return false;
            }

            // Asks only when the focused file's own name is the chosen name. This question appears
            // even when showMessages is false.
            if (GetShowFiles() &&
                entry.Type == "File" &&
                GetConfirmOverwrite() &&
                entry.Name == name &&
                !MsgBox.Ask(this, name + " already exists.  Do you want to replace it?", "Overwrite File?"))
                return false;

            return true;
        }

        /// <summary>
        /// "Data.CSV" gives ".CSV", then "csv" after trimming and lowering, and that value is
        /// looked up in the list. An empty list rejects every name.
        /// </summary>
        private bool HasAllowedExtension(string name)
        {
            // No list of extensions allows every file, as in AddNodes.
            return GetAllowedExtensions() == null || Array.IndexOf<string>(GetAllowedExtensions(),
                System.IO.Path.GetExtension(name).Trim(new char[] { '.' }).ToLower()) >= 0;
        }

        /// <summary>
        /// Creates the folder on the server, on the UI thread. It then shows the new folder either
        /// by listing its parent or by adding a node directly. If the prompt returns null, nothing
        /// is created.
        /// </summary>
        private void newFolder_Click(object sender, EventArgs e)
        {
            if (folderTree.FocusedNode == null)
            {
                MsgBox.Show(this, "Please select the folder under which the new folder will be created", "New Folder", MessageBoxIcon.Error);
                return;
            }

            string folderName = Prompts.InputPrompt.Prompt(this, "Enter name of new folder", "New Folder", "New Folder");

            if (folderName != null)
            {
                try
                {
                    // The focused folder's own path: in save mode GetSelectedPath adds the file name.
                    string path = System.IO.Path.Combine(((FileSystemEntry)folderTree.FocusedNode.Tag).FullName, folderName);

                    remoteAccess.CreateDirectory(path);

                    object[] values = new object[] {
                        folderName,
                        DateTime.Now,
                        "Directory"
                        };

                    TreeListNode parent = folderTree.FocusedNode;

                    // A folder not listed yet (only its placeholder below it) is listed now, as
                    // when it is expanded, and shows the new folder among the others, selected.
                    if (parent != null &&
                        parent.Nodes.Count == 1 &&
                        parent.Nodes[0].GetValue(0) == null)
                    {
                        newFolderPath = path;
                        parent.Expanded = true;
                    }
                    else
                        folderTree.FocusedNode = folderTree.AppendNode(values, parent, new FileSystemEntry(path, "Directory"));
                }
                catch (Exception ex)
                {
                    // If creation or node handling fails, the tree is not changed.
                    MsgBox.Show(this, "Could not create folder: " + ex.Message, "Error creating folder", MessageBoxIcon.Error);
                }
            }
        }
		
		/// <summary>
		/// Has effect only for the next dialog that loads. The timer stays stopped until a listing
		/// completes, and then ticks after delay milliseconds.
		/// </summary>
		public static void ScheduleInitialPath(string path, int delay)
        {
            initialPath = path;

            autoSelectTimer = new System.Windows.Forms.Timer();

            autoSelectTimer.Enabled = false;
            autoSelectTimer.Interval = delay;
            autoSelectTimer.Tick += new System.EventHandler(autoSelectTimer_Tick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
		/// <summary>
		/// The wait panel sits directly on the form above the main panel and starts hidden. Enter
		/// and Escape press the OK and Cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.folderTree = new DevExpress.XtraTreeList.TreeList();
			this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colLastWriteTime = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.fileNamePanel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.fileName = new DevExpress.XtraEditors.TextEdit();
			this.newFolder = new DevExpress.XtraEditors.SimpleButton();
			this.cancel = new DevExpress.XtraEditors.SimpleButton();
			this.ok = new DevExpress.XtraEditors.SimpleButton();
			this.wait = new DevExpress.XtraEditors.PanelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.waitTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.folderTree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.fileNamePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wait)).BeginInit();
			this.wait.SuspendLayout();
			this.SuspendLayout();
            this.folderTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colLastWriteTime,
            this.colType});
            this.folderTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderTree.Location = new System.Drawing.Point(0, 0);
            this.folderTree.Name = "folderTree";
            this.folderTree.OptionsBehavior.Editable = false;
            this.folderTree.OptionsView.ShowIndicator = false;
            this.folderTree.Size = new System.Drawing.Size(405, 341);
            this.folderTree.TabIndex = 0;
            this.folderTree.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.folderTree_BeforeExpand);
            this.folderTree.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.folderTree_AfterExpand);
            this.folderTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.folderTree_FocusedNodeChanged);
            this.folderTree.MouseDoubleClick += new MouseEventHandler(this.folderTree_MouseDoubleClick);
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 176;
            this.colLastWriteTime.Caption = "Date";
            this.colLastWriteTime.FieldName = "Date";
            this.colLastWriteTime.Format.FormatString = "d";
            this.colLastWriteTime.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colLastWriteTime.Name = "colLastWriteTime";
            this.colLastWriteTime.OptionsColumn.ReadOnly = true;
            this.colLastWriteTime.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.DateTime;
            this.colLastWriteTime.Visible = true;
            this.colLastWriteTime.VisibleIndex = 1;
            this.colLastWriteTime.Width = 67;
            this.colType.Caption = "Type";
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.OptionsColumn.ReadOnly = true;
            this.colType.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.colType.Visible = true;
            this.colType.VisibleIndex = 2;
            this.colType.Width = 141;
            this.panelControl1.Controls.Add(this.panel1);
            this.panelControl1.Controls.Add(this.newFolder);
            this.panelControl1.Controls.Add(this.cancel);
            this.panelControl1.Controls.Add(this.ok);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(429, 420);
            this.panelControl1.TabIndex = 1;
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.folderTree);
            this.panel1.Controls.Add(this.fileNamePanel);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(405, 367);
            this.panel1.TabIndex = 6;
            this.fileNamePanel.Controls.Add(this.label1);
            this.fileNamePanel.Controls.Add(this.fileName);
            this.fileNamePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fileNamePanel.Location = new System.Drawing.Point(0, 341);
            this.fileNamePanel.Name = "fileNamePanel";
            this.fileNamePanel.Size = new System.Drawing.Size(405, 26);
            this.fileNamePanel.TabIndex = 5;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "File name:";
            this.fileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileName.Location = new System.Drawing.Point(60, 3);
            this.fileName.Name = "fileName";
            this.fileName.Size = new System.Drawing.Size(342, 20);
            this.fileName.TabIndex = 4;
            this.newFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.newFolder.Location = new System.Drawing.Point(12, 385);
            this.newFolder.Name = "newFolder";
            this.newFolder.Size = new System.Drawing.Size(86, 23);
            this.newFolder.TabIndex = 3;
            this.newFolder.Text = "New Folder";
            this.newFolder.Click += new EventHandler(this.newFolder_Click);
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(342, 385);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 2;
            this.cancel.Text = "Cancel";
            this.cancel.Click += new EventHandler(this.cancel_Click);
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ok.Location = new System.Drawing.Point(261, 385);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 1;
            this.ok.Text = "OK";
            this.ok.Click += new EventHandler(this.ok_Click);
            this.wait.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.wait.Controls.Add(this.labelControl2);
            this.wait.Controls.Add(this.progressBar1);
            this.wait.Location = new System.Drawing.Point(50, 164);
            this.wait.Name = "wait";
            this.wait.Size = new System.Drawing.Size(329, 93);
            this.wait.TabIndex = 7;
            this.wait.Visible = false;
            this.labelControl2.Location = new System.Drawing.Point(34, 25);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(151, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Fetching list of files from server";
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(34, 42);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(261, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 4;
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.waitTimer.Interval = 1000;
            this.waitTimer.Tick += new EventHandler(this.waitTimer_Tick);
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(429, 420);
            this.Controls.Add(this.wait);
            this.Controls.Add(this.panelControl1);
            this.MinimizeBox = false;
            this.Name = "ServerFolderBrowser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a folder";
            this.Load += new EventHandler(this.ServerFolderBrowser_Load);
            ((System.ComponentModel.ISupportInitialize)(this.folderTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.fileNamePanel.ResumeLayout(false);
            this.fileNamePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wait)).EndInit();
            this.wait.ResumeLayout(false);
            this.wait.PerformLayout();
            this.ResumeLayout(false);
		}
		
        /// <summary>
        /// Clicking OK runs ValidateSelection with messages, so the dialog stays open if the
        /// selection is rejected. Clearing the static timer stops later listings from restarting
        /// it.
        /// </summary>
        private static void autoSelectTimer_Tick(object sender, System.EventArgs e)
        {
            autoSelectTimer.Stop();
            FtpFolderBrowserDialog dialog = (FtpFolderBrowserDialog)autoSelectTimer.Tag;
            dialog.ok.PerformClick();
            autoSelectTimer = null;
        }
	}
}
