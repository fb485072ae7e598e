/*
 * Binds a file list to a connection's events. When the connection connects, the list asks for a
 * listing; each DirectoryListed event refills the list view and the path box, and
 * ServerDirectoryChanged updates the path box. Folders and typed paths start a background
 * directory change followed by a new listing. Opened files are downloaded to the connection's
 * local directory, and dropped local files and folders are uploaded. Rename, delete and
 * create-folder call the connection directly. The handlers of connection events touch controls
 * only through RunGUI.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// A file list of the connection's working directory on the server: filled whenever the
	/// connection lists it; opening a folder changes into it, and the list can download,
	/// rename, delete and create folders unless it is read-only.
	/// </summary>
	public class FTPRemoteFileList : FTPFileList
	{
		private readonly Label directoryLabel = new Label();
		private readonly TextBox directoryTextBox = new TextBox();
		private bool readOnly;

		public FTPRemoteFileList()
		{
			dirPanel.Name = "DirectoryPanel";
			// Builds the directory bar: a fixed-width label on the left and the path box filling
			// the rest.
			directoryLabel.Dock = DockStyle.Left;
			directoryLabel.Name = "DirectoryLabel";
			directoryLabel.Size = new System.Drawing.Size(97, 20);
			directoryLabel.Text = "Remote Directory:";
			directoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			directoryTextBox.Dock = DockStyle.Fill;
			directoryTextBox.Name = "DirectoryTextBox";
			// Enter in the path box changes to the typed directory; on success, the listing that
			// follows overwrites the box with the path the server reports.
			directoryTextBox.KeyUp += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
					ChangeDirectory(directoryTextBox.Text);
			};
			// The text box is added before the label: with docking, the control added last is laid
			// out first, so the label takes the left edge and the box fills what is left.
			dirPanel.Controls.Add(directoryTextBox);
			dirPanel.Controls.Add(directoryLabel);
			fileListView.DragEnter += OnDragEnter;
			fileListView.DragDrop += OnDragDrop;
			// The list has no upload entry in its menu; uploads come from drops.
			itemMenu.MenuItems.Remove(uploadMenuItem);
		}

		[Category("Components")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Panel DirectoryPanel
		{
			get { return dirPanel; }
		}

		[Category("Components")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Label DirectoryLabel
		{
			get { return directoryLabel; }
		}

		[Category("Components")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TextBox DirectoryTextBox
		{
			get { return directoryTextBox; }
		}

		/// <summary>
		/// When set, nothing on the server can be changed from the list.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}

		/// <summary>
		/// The directory shown; setting it changes the connection's working directory.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(null)]
		public string CurrentDirectory
		{
			// The directory is not stored here; it is read from the connection, so it is null
			// without one.
			get { return Connection != null ? Connection.ServerDirectory : null; }
			set
			{
				// A null value, or a set made before connecting, is ignored. The change runs in
				// the background, so the getter can still return the old directory right after the
				// set.
				if (value != null && Connection != null && Connection.IsConnected)
					ChangeDirectory(value);
			}
		}

		public override ExFTPConnection Connection
		{
			get { return base.Connection; }
			set
			{
				// Returning early on the same connection keeps the handlers from being attached
				// twice.
				if (Connection == value)
					return;
				// In the designer no events are hooked, so nothing is listed there.
				if (!DesignMode)
				{
					if (Connection != null)
					{
						Connection.DirectoryListed -= OnDirectoryListed;
						Connection.ServerDirectoryChanged -= OnServerDirectoryChanged;
						Connection.Connected -= OnConnected;
					}
					if (value != null)
					{
						value.DirectoryListed += OnDirectoryListed;
						value.ServerDirectoryChanged += OnServerDirectoryChanged;
						value.Connected += OnConnected;
					}
				}
				base.Connection = value;
			}
		}

		/// <summary>
		/// Changes the connection's working directory and lists it, in the background.
		/// </summary>
		public void ChangeDirectory(string directory)
		{
			// Only the directory change runs as a task; the listing is requested from its
			// callback, after the server has accepted the directory.
			Connection.BeginChangeWorkingDirectory(directory, delegate(IAsyncResult result)
			{
				try
				{
					Connection.EndChangeWorkingDirectory(result);
				}
				catch (FTPException)
				{
					// A refused directory change is dropped: the list and the path box keep
					// showing the old directory.
					return;
				}
				RefreshFileList();
			}, null);
		}

		public override void RefreshFileList()
		{
			// The result isn't collected here; the rows arrive through the DirectoryListed event
			// that the listing raises.
			if (Connection != null && Connection.IsConnected)
				Connection.BeginGetFileInfos(null, null);
		}

		private void OnConnected(object sender, FTPConnectionEventArgs e)
		{
			RefreshFileList();
		}

		private void OnServerDirectoryChanged(object sender, FTPDirectoryEventArgs e)
		{
			RunGUI(delegate { directoryTextBox.Text = e.NewDirectory; });
		}

		private void OnDirectoryListed(object sender, FTPDirectoryListEventArgs e)
		{
			// An event that carries no FTPFile entries leaves the view unchanged.
			if (e.FileInfos == null)
				return;
			RunGUI(delegate
			{
				directoryTextBox.Text = e.DirectoryPath;
				// BeginUpdate stops the view redrawing for each added row; the finally block keeps
				// EndUpdate running even when adding fails.
				fileListView.BeginUpdate();
				try
				{
					fileListView.Items.Clear();
					// At the root "/" there is no parent to open, so no ".." row is added; the
					// ".." row has size 0 and the earliest date.
					if (showParentDir && e.DirectoryPath != "/")
						fileListView.Items.Add(CreateListViewItem("..", true, 0, DateTime.MinValue));
					// Folders are filtered only by ShowDirectories; each file is checked by
					// ShowFile.
					foreach (FTPFile file in e.FileInfos)
						if ((file.Dir && ShowDirectories) || (!file.Dir && ShowFile(file)))
							fileListView.Items.Add(CreateListViewItem(file));
					fileListView.Sort();
				}
				finally
				{
					fileListView.EndUpdate();
				}
			});
		}

		protected override void OnShowMenu(System.Drawing.Point point)
		{
			if (AllowContextMenu)
				itemMenu.Show(fileListView, point);
		}

		protected override void OnSelectItem(FTPFileListItem selectedItem, bool forceTransfer)
		{
			FTPFile file = selectedItem.FileInfo;
			// A folder is entered by its name, relative to the current directory. A file is
			// downloaded under the same name into the connection's local directory, and nothing
			// happens when that directory is unset.
			if (file.Dir)
				ChangeDirectory(file.Name);
			else if (AllowDownload && Connection.LocalDirectory != null)
				Connection.BeginDownloadFile(Path.Combine(Connection.LocalDirectory, file.Name), file.Name, null, null);
		}

		/// <summary>
		/// The selected entries for a drop on the local file list: "F name" for a file and
		/// "D name" for a folder, separated by ';'.
		/// </summary>
		protected override IDataObject GetDragData(FTPFileListItem[] items)
		{
			if (!AllowDownload)
				return null;
			string[] entries = new string[items.Length];
			for (int i = 0; i < items.Length; i++)
				entries[i] = (items[i].FileInfo.Dir ? "D " : "F ") + items[i].FileInfo.Name;
			return new DataObject(DataFormats.Text, string.Join(";", entries));
		}

		private void OnDragEnter(object sender, DragEventArgs e)
		{
			// Only file drops are accepted, and only when uploading is allowed and the list isn't
			// read-only; anything else shows the no-drop cursor.
			e.Effect = AllowUpload && !readOnly && e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		/// <summary>
		/// Uploads the files and folders dropped from the local file list into the directory shown.
		/// </summary>
		private void OnDragDrop(object sender, DragEventArgs e)
		{
			if (Connection == null || !AllowUpload || readOnly)
				return;
			foreach (string path in (string[])e.Data.GetData(DataFormats.FileDrop))
			{
				// A dropped folder is uploaded under its own name with the "*" pattern; a dropped
				// file is uploaded under its name into the directory shown.
				if (Directory.Exists(path))
					Connection.BeginUploadMultiple(path, Path.GetFileName(path), "*", true, null, null);
				else
					Connection.BeginUploadFile(path, Path.GetFileName(path), null, null);
			}
			// The listing is queued behind the uploads on the connection's task thread, so it
			// shows them once they have run.
			RefreshFileList();
		}

		protected override bool OnNameChange(FTPFileListItem selectedItem, string newName)
		{
			if (readOnly)
				return false;
			// The rename runs synchronously on the GUI thread; in read-only mode false is returned
			// and nothing is sent.
			Connection.RenameFile(selectedItem.FileInfo.Name, newName);
			return true;
		}

		protected override void OnDeleteItem(FTPFileListItem fileItem)
		{
			if (readOnly)
				return;
			// The entry's Dir flag chooses between the folder and file commands. The row is
			// removed only after the call returns, so a delete that throws leaves the row in
			// place.
			if (fileItem.FileInfo.Dir)
				Connection.DeleteDirectory(fileItem.FileInfo.Name);
			else
				Connection.DeleteFile(fileItem.FileInfo.Name);
			fileListView.Items.Remove(fileItem);
		}

		protected override void OnCreateDirectory(string name)
		{
			if (readOnly)
				return;
			Connection.CreateDirectory(name);
			// A fresh listing is requested so the new folder appears.
			RefreshFileList();
		}
	}
}
