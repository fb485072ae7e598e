/*
 * Shows the contents of a local folder in a list view inherited from FTPFileList, keeps that list
 * current with a FileSystemWatcher, and turns user actions into local file operations or transfers
 * on the bound connection. When a connection is set, the current folder lives on the connection;
 * otherwise it lives in a private field. Either way, a change reaches OnLocalDirectoryChanged,
 * which updates the text box, rebuilds the list through RefreshFileList and raises
 * DirectoryChanged. RefreshFileList also points the watcher at the folder, and the watcher's
 * Created, Deleted, Changed and Renamed events then patch single items instead of rebuilding the
 * list. Selecting or dragging items starts asynchronous uploads, text dropped onto the list starts
 * downloads, and a lone backslash stands for a pseudo-folder that lists the logical drives.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Xml.Serialization;
using System.Resources;

using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net.Ftp;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Displays a list of local files on your computer and allows
	/// you to easily upload one or more files.
    /// 
    /// This component is DEPRECATED.
	/// </summary>
	[DefaultProperty("Connection")]
	[ToolboxBitmap(typeof(FTPLocalFileList))]
    [Obsolete("This component is no longer supported.")]
	public class FTPLocalFileList : FTPFileList
	{
		/// <summary>
		/// One logger shared by every instance; almost all handlers below catch their exceptions
		/// and log them here, so failures do not reach the UI thread's message loop.
		/// </summary>
		private static readonly Logger log = Logger.GetLogger("FTPLocalFileList");
		private IContainer components;
		private Label directoryLabel;
        private System.Windows.Forms.Button directoryButton;
        private System.Windows.Forms.TextBox directoryTextBox;
        private System.Windows.Forms.FolderBrowserDialog fileBrowserDialog;
        private FileSystemWatcher fileSystemWatcher;
        /// <summary>
        /// Holds the text box colour from before it was turned red, so a later key press can
        /// restore it. It stays Color.Empty until the first rejected entry.
        /// </summary>
        private Color textBoxBackColor = Color.Empty;
        /// <summary>
        /// Marks a typed path that is not rooted or does not exist. The key-press handler also
        /// compares the text box colour with it to tell whether the error state is currently
        /// showing.
        /// </summary>
        private static Color textErrorColor = Color.Red;
        /// <summary>
        /// Current folder used only while no connection is bound. The LocalDirectory getter fills
        /// it lazily with the process working directory.
        /// </summary>
        private string localWorkingDirectory;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FTPLocalFileList()
        {
            textBoxBackColor = Color.Empty;
		
			// InitializeComponent configures fileListView and dirPanel, which come from
			// FTPFileList, so they must already exist when this runs. It also wires the watcher
			// and the directory controls.
			InitializeComponent();

            // Remove auto download
            itemMenu.MenuItems.Remove( downloadMenuItem );
		}

		/// <summary>
        /// Dispose it!
        /// </summary>
        /// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Managed members are released only on an explicit Dispose; the finalizer path goes
			// straight to the base.
			if (disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (Connection != null)
				{
					// Assigning null goes through the overriding Connection setter, which detaches
					// OnConnected and OnLocalDirectoryChanged, so the connection no longer holds
					// references to this control.
					Connection = null;
				}
                // Watcher events are switched off before disposal so no further callbacks are
                // marshalled onto a control that is being torn down.
                fileSystemWatcher.EnableRaisingEvents = false;
                fileSystemWatcher.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FTPLocalFileList));
            this.directoryLabel = new System.Windows.Forms.Label();
            this.directoryButton = new System.Windows.Forms.Button();
            this.directoryTextBox = new System.Windows.Forms.TextBox();
            this.fileBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.fileSystemWatcher = new System.IO.FileSystemWatcher();
            this.dirPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // fileListView
            // 
            this.fileListView.Location = new System.Drawing.Point(0, 20);
            this.fileListView.Name = "fileListView";
            this.fileListView.Size = new System.Drawing.Size(321, 80);
            this.fileListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.fileListView_DragDrop);
            this.fileListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.fileListView_DragEnter);
            // 
            // dirPanel
            // 
            this.dirPanel.Controls.Add(this.directoryTextBox);
            this.dirPanel.Controls.Add(this.directoryButton);
            this.dirPanel.Controls.Add(this.directoryLabel);
            this.dirPanel.Location = new System.Drawing.Point(0, 0);
            this.dirPanel.Name = "DirectoryPanel";
            // 
            // directoryLabel
            // 
            this.directoryLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.directoryLabel.Location = new System.Drawing.Point(0, 0);
            this.directoryLabel.Name = "DirectoryLabel";
            this.directoryLabel.Size = new System.Drawing.Size(88, 20);
            this.directoryLabel.TabIndex = 0;
            this.directoryLabel.Text = "Local Directory:";
            this.directoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.directoryLabel.TextChanged += new System.EventHandler(this.directoryLabel_TextChanged);
            // 
            // directoryButton
            // 
            this.directoryButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.directoryButton.Location = new System.Drawing.Point(265, 0);
            this.directoryButton.Name = "DirectoryButton";
            this.directoryButton.Size = new System.Drawing.Size(56, 20);
            this.directoryButton.TabIndex = 1;
            this.directoryButton.Text = "Browse";
            this.directoryButton.Click += new System.EventHandler(this.directoryButton_Click);
            // 
            // directoryTextBox
            // 
            this.directoryTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.directoryTextBox.Location = new System.Drawing.Point(88, 0);
            this.directoryTextBox.Name = "DirectoryTextBox";
            this.directoryTextBox.Size = new System.Drawing.Size(177, 20);
            this.directoryTextBox.TabIndex = 2;
            this.directoryTextBox.Text = "";
            this.directoryTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.directoryTextBox_KeyPress);
            this.directoryTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.directoryTextBox_KeyUp);
            // 
            // fileSystemWatcher
            // 
            this.fileSystemWatcher.NotifyFilter = ((System.IO.NotifyFilters)((((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.DirectoryName)
                        | System.IO.NotifyFilters.Size)
                        | System.IO.NotifyFilters.LastWrite)));
            this.fileSystemWatcher.SynchronizingObject = this;
            this.fileSystemWatcher.Renamed += new System.IO.RenamedEventHandler(this.OnFileRenamed);
            this.fileSystemWatcher.Deleted += new System.IO.FileSystemEventHandler(this.OnFileDeleted);
            this.fileSystemWatcher.Created += new System.IO.FileSystemEventHandler(this.OnFileCreated);
            this.fileSystemWatcher.Changed += new System.IO.FileSystemEventHandler(this.OnFileChanged);
            // 
            // FTPLocalFileList
            // 
            this.Name = "FTPLocalFileList";
            this.ParentChanged += new System.EventHandler(this.FTPLocalFileList_ParentChanged);
            this.Load += new System.EventHandler(this.FTPLocalFileList_Load);
            this.dirPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Set background color on controls.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Controls that have no BackColor of their own take their parent's. The button's
                // current colour is captured first and written back explicitly at the end, so the
                // panel, label and control take the new colour while the button keeps its look.
                Color b = directoryButton.BackColor;

                dirPanel.BackColor = value;
                directoryLabel.BackColor = value;
                base.BackColor = value;

                directoryButton.BackColor = b;
            }
        }

        /// <summary>
        /// Indicates whether or not downloading of files is permitted.
        /// </summary>
        [Category("Behavior")]
        [Description("Indicates whether or not downloading of files is permitted.")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.All)]
        public override bool AllowDownload
        {
            get
            {
                return base.AllowDownload;
            }
            set
            {
                base.AllowDownload = value;
                // Dropping text onto the list starts downloads (see fileListView_DragDrop), so
                // accepting drops is tied to downloading being allowed.
                AllowDrop = value;
            }
        }

        /// <summary>
        /// Controls whether files can be renamed, deleted or downloaded.
        /// </summary>
        [Category("Behavior")]
        [Description("Controls whether files can be renamed, deleted or downloaded.")]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        public bool ReadOnly
        {
            get
            {
                // ReadOnly is not stored. It reads true only when delete, rename, download and
                // drop are all off. Setting it writes all four at once, so setting false turns
                // every one of them on, even ones that were off before.
                return  !AllowDelete &&
                        !AllowRename &&
                        !AllowDownload &&
                        !AllowDrop;
            }

            set
            {
                AllowDelete = AllowRename = AllowDownload = AllowDrop =
                            !value;
            }
        }

        private string LocalDirectory
        {
            get
            {
                // While a connection is bound, its LocalDirectory is the single source of truth
                // and localWorkingDirectory is ignored.
                if (Connection != null) return Connection.LocalDirectory;
                if (localWorkingDirectory == null) localWorkingDirectory = Directory.GetCurrentDirectory();
                return localWorkingDirectory;
            }

            set
            {
                if (Connection != null)
                {
                    // No local notification is sent in this branch. A change is reported only if
                    // the connection raises LocalDirectoryChanged, which reaches
                    // OnLocalDirectoryChanged through the handler attached in the Connection
                    // setter.
                    Connection.LocalDirectory = value;
                    return;
                }

                // simulate directory-changed event
                string oldDirectory = localWorkingDirectory;
                // Without a connection there is no event source, so the change handler is called
                // directly. oldDirectory is null if the getter had never filled the field.
                localWorkingDirectory = value;
                OnLocalDirectoryChanged(this,
                    new FTPDirectoryEventArgs(false, oldDirectory, localWorkingDirectory,
                        null));
            }
        }
        
        /// <summary>
        /// The connection property binds an FTP connection to
        /// this UI component.
        /// </summary>
        [Category("Behavior")]
        public override ExFTPConnection Connection
        {
            get
            {
                return base.Connection;
            }
            set
            {
                // Assigning the connection that is already bound returns early, so handlers are
                // never attached twice to the same connection.
                if (Connection == value) return;

                // Handlers are neither attached nor removed at design time, so the two sides stay
                // balanced as long as DesignMode does not change between assignments.
                if (!DesignMode)
                {
                    if (base.Connection != null)
                    {
                        // Handlers come off the old connection before base.Connection is replaced,
                        // because RemoveDirectoryEventHandlers reads Connection, which still
                        // returns the old one at this point.
                        RemoveDirectoryEventHandlers();
                    }
                    
                    if (value != null)
                    {
                        AddDirectoryEventHandlers( value );
                    }
                }

                base.Connection = value;                
            }       
        }

        /// <summary>
        /// Local directory.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use FTPConnection.LocalDirectory")]
        public string LocalWorkingDirectory
        {
            get
            {
                return LocalDirectory;
            }
            set
            {
                LocalDirectory = value;
            }
        }

        /// <summary>
        /// Panel used to display dirctory information
        /// </summary>
        [Category("Components")]
        [Description("Panel in which directory information is displayed.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel DirectoryPanel
        {
            get
            {
                return dirPanel;
            }
        }

        /// <summary>
        /// Label used to indicate the current directory.
        /// </summary>
        [Category("Components")]
        [Description("Label of directory panel.")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public System.Windows.Forms.Label DirectoryLabel
        {
            get
            {
                return directoryLabel;
            }
        }

        /// <summary>
        /// TextBox used to display the current local directory.
        /// </summary>
        [Category("Components")]
        [Description("TextBox showing directory.")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public System.Windows.Forms.TextBox DirectoryTextBox
        {
            get{ return directoryTextBox; }
        }

        /// <summary>
        /// Button used to browse for directories.
        /// </summary>
        [Category("Components")]
        [Description("Directory browse button.")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public System.Windows.Forms.Button DirectoryButton
        {
            get
            {
                return directoryButton;
            }
        }

        #region Events
        /// <summary>
        /// This event is raised when the current local directory has changed.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use FTPConnection.LocalDirectoryChanged.")]
        public virtual event FTPDirectoryEventHandler DirectoryChanged;

        /// <summary>
        /// This event is raised when a drop event occurs.
        /// </summary>
        [Category("Drag Drop")]
        [Description("Occurs when a drag-and-drop operation is completed (overrides default DragDrop behavior.")]
        public new event DragEventHandler DragDrop;
        #endregion

        #region Event handling

        /// <summary>
        /// Handler for parent changing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FTPLocalFileList_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                // The label is resized to its text when the control is placed, and the directory
                // panel takes the hosting form's colour if there is one.
                AutoResizeLabel( directoryLabel );        
                if (ParentForm != null)
                {
                    dirPanel.BackColor = ParentForm.BackColor;
                }
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }

        /// <summary>
        /// Handler for component load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FTPLocalFileList_Load(object sender, System.EventArgs e)
        {
            // At design time the designer neither lists the local disk nor writes a directory into
            // the connection.
            if (DesignMode)
            {
                return;
            }

            try
            {
                // A connection without a valid folder gets the process working directory.
                // RefreshFileList is not called in that branch, so the list fills only if the
                // connection reports the change through LocalDirectoryChanged. With no connection,
                // or a valid folder, the list is built straight away.
                if (Connection != null && 
                    (Connection.LocalDirectory == null ||
                    !Directory.Exists( Connection.LocalDirectory ))
                    )
                {
                    // set our default local directory
                    Connection.LocalDirectory = Directory.GetCurrentDirectory();
                }
                else
                {
                    RefreshFileList();
                }
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }

        /// <summary>
        /// Handler for connection being made.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ce"></param>
        private void OnConnected(object sender, FTPConnectionEventArgs ce)
        {
            try
            {
                // A newly connected session may carry a different LocalDirectory, so the list is
                // rebuilt from the current value.
                RefreshFileList();
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }

        /// <summary>
        /// Event fired when local directory changed; shows
        /// new directory.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="de"></param>
        private void OnLocalDirectoryChanged(object sender, FTPDirectoryEventArgs de)
        {
            try
            {
                // The text box is set before refreshing so it shows the new path even if
                // RefreshFileList throws for a missing folder. In that case DirectoryChanged is
                // not raised, because the exception jumps to the catch.
                directoryTextBox.Text = de.NewDirectory;
                RefreshFileList();            

                if (DirectoryChanged != null)
                {
                    DirectoryChanged( this, de );
                }
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }

        /// <summary>
        /// Indicates whether this control is accepting drag events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="dragEventArgs"></param>
        private void fileListView_DragEnter(object sender, System.Windows.Forms.DragEventArgs dragEventArgs)
        {
            // Only text payloads are accepted, matching the semicolon-separated format parsed on
            // drop. The FileDrop data this control produces in GetDragData is therefore refused
            // here.
            if (dragEventArgs.Data.GetDataPresent(DataFormats.Text))
            {
                dragEventArgs.Effect = DragDropEffects.Copy;
            }
            else
            {
                dragEventArgs.Effect = DragDropEffects.None;
            }            
        }

        /// <summary>
        /// Handles drag-and-drop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="dragEventArgs"></param>
        private void fileListView_DragDrop(object sender, System.Windows.Forms.DragEventArgs dragEventArgs)
        {
            // Downloads need a connection, so a drop without one is only logged.
            if (Connection == null)
            {
                log.Warn("Files dropped, but connection not set.");
                return;
            }

            try
            {
                if (AllowDownload && 
                    dragEventArgs.Data.GetDataPresent(DataFormats.Text))
                {
                    // Any subscriber to this control's DragDrop event replaces the built-in
                    // download handling entirely.
                    if (DragDrop != null)
                    {
                        DragDrop( sender, dragEventArgs );
                    }
                    else
                    {
                        dragEventArgs.Data.GetData( typeof(string) );
                        // The payload is a ';'-separated list in which each entry is a
                        // two-character prefix followed by a relative path, and "F " marks a file
                        // while any other prefix means a directory. For example, "F a.txt;D docs"
                        // downloads a.txt to LocalDirectory\a.txt and fetches docs with mask "*"
                        // and the recursive flag into LocalDirectory\docs.
                        string data = (string)dragEventArgs.Data.GetData( typeof(string) );                    

                        if (data != null && data.Length > 0)
                        {
                            foreach (string dragFile in data.Split( ';' ))
                            {
                                // Entries shorter than three characters have no name after the
                                // prefix and are skipped.
                                if (dragFile.Length >= 3)
                                {
                                    bool isFile = dragFile.StartsWith( "F " );                    
                                    // The same relative name serves as the path under
                                    // LocalDirectory and as the remote path passed to the
                                    // connection.
                                    string relativeLocalFile = dragFile.Substring( 2 );
                                    string localFileToDownload = Path.Combine( LocalDirectory, relativeLocalFile );

                                    if (isFile)
                                    {
                                        // Asynchronous transfer with no callback or state.
                                        // Completion is not tracked here; the new local file
                                        // appears in the list through the watcher's Created event.
                                        Connection.BeginDownloadFile( localFileToDownload,
                                            relativeLocalFile, null, null );                                    
                                    }
                                    else
                                    {
                                        Connection.BeginDownloadMultiple( localFileToDownload,
                                            relativeLocalFile, "*",
                                            true, null, null );                                    
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }
        #endregion

        /// <summary>
        /// Handler for directory browse.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void directoryButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog opens at the current folder. Cancelling leaves LocalDirectory
                // unchanged.
                fileBrowserDialog.SelectedPath = LocalDirectory;
                DialogResult result = fileBrowserDialog.ShowDialog(ParentForm);

                if (result == DialogResult.OK)
                {
                    try
                    {
                        // The folder change has its own try, so a failure while switching (for
                        // example, a refresh error) is logged separately from a failure showing
                        // the dialog.
                        LocalDirectory = fileBrowserDialog.SelectedPath;
                    }
                    catch (Exception ex)
                    {
                        log.Error( ex );
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }

        /// <summary>
        /// Handler for directory text box key presses.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void directoryTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Enter commits the typed path, and Handled stops the carriage return from being
                // processed further by the text box. Any other key only clears a red error
                // background, if one is showing.
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;

                    // A bare drive such as "C:" means the current directory on that drive, so a
                    // backslash is appended to turn it into the drive root "C:\".
                    if (directoryTextBox.Text.Length == 2 && directoryTextBox.Text[1] == ':')
                    {
                        // root of drive, ensure we append slash
                        directoryTextBox.Text += "\\";
                    }

                    // try to set the directory
                    if (Path.IsPathRooted(directoryTextBox.Text) &&
                        Directory.Exists(directoryTextBox.Text))
                    {
                        // Going through the LocalDirectory setter either updates the connection or
                        // calls the change handler directly, and either path refreshes the list.
                        LocalDirectory = directoryTextBox.Text;
                    }
                    else
                    {
                        // refuse to take it - show red background
                        if (directoryTextBox.BackColor != textErrorColor)
                            textBoxBackColor = directoryTextBox.BackColor;
                        // The original colour is saved only when the box is not already red, so
                        // repeated bad entries do not overwrite the saved colour with red.
                        directoryTextBox.BackColor = textErrorColor;
                    }
                }
                else if (directoryTextBox.BackColor == textErrorColor)
                {
                    // remove background
                    directoryTextBox.BackColor = textBoxBackColor;
                }
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }

        /// <summary>
        /// Handle shortcuts
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="keyEventArgs"></param>
        private void directoryTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs keyEventArgs)
        {
            // The key is marked handled when ProcessShortcuts reports that it acted on it.
            keyEventArgs.Handled = ProcessShortcuts( directoryTextBox,
                    keyEventArgs );
        }            

        /// <summary>
        /// Handler for text changing on directory label - automatically
        /// resize label.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void directoryLabel_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Keeping the label sized to its text lets the text box, docked Fill, take the
                // rest of the panel width.
                AutoResizeLabel( directoryLabel );
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }
        
        /// <summary>
        /// Called when file changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFileChanged(object sender, FileSystemEventArgs e)
        {
            try
            {
                // The watcher does not set IncludeSubdirectories, so e.Name is a plain entry name
                // that can match a list item directly. SynchronizingObject is this control, so the
                // handler runs on the UI thread and may touch the list view.
                FTPFileListItem item = FindFileListItem( e.Name );
                if (item != null)
                {
                    // Changed can report either a file or a directory. Directories only get a new
                    // modified time; if the path no longer exists, the item is left as it is.
                    if (File.Exists( e.FullPath ))
                    {
                        FileInfo info = new FileInfo( e.FullPath );
                        item.Size = info.Length;
                        item.ModifiedTime = info.LastWriteTime;
                    }
                    else if (Directory.Exists( e.FullPath ))
                    {
                        DirectoryInfo info = new DirectoryInfo( e.FullPath );
                        item.ModifiedTime = info.LastWriteTime;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }

        /// <summary>
        /// Called when file created.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFileCreated(object sender, FileSystemEventArgs e)
        {
            try
            {
                // The entry is added without re-sorting or rebuilding, so the list picks up
                // external creations one item at a time.
                if (File.Exists( e.FullPath ))
                {            
                    FileInfo info = new FileInfo( e.FullPath );
                    
                    fileListView.Items.Add( CreateListViewItem( info.Name,
                        false, info.Length, info.LastWriteTime ) );
                }
                else if (Directory.Exists( e.FullPath ))
                {
                    DirectoryInfo info = new DirectoryInfo( e.FullPath );
                    ListViewItem lvi = fileListView.Items.Add( CreateListViewItem( info.Name,
                        true, 0, info.LastWriteTime ) );

                    // newFolder is set by OnCreateDirectory. When the watcher reports that same
                    // folder, it is selected alone and put into label edit so the user can name it
                    // at once. DoEvents lets the selection be processed before BeginEdit, and
                    // clearing newFolder stops later folders from matching.
                    if (newFolder != null && info.FullName == newFolder.FullName)
                    {
                        fileListView.SelectedItems.Clear();
                        lvi.Selected = true;
                        Application.DoEvents();
                        lvi.BeginEdit();
                        newFolder = null;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }
        
        /// <summary>
        /// Called when file deleted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFileDeleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                FTPFileListItem item = FindFileListItem( e.Name );
                if (item != null)
                {
                    // The item is removed by reference. A deletion with no matching entry is
                    // ignored.
                    fileListView.Items.Remove( item );
                }
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }

        /// <summary>
        /// Called when file renamed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFileRenamed(object sender, RenamedEventArgs e)
        {
            try
            {
                // The item is found by its old name and only its name changes; size and time are
                // left as they were.
                FTPFileListItem item = FindFileListItem( e.OldName );
                if (item != null)
                {
                    item.FileName = e.Name;
                }
            }
            catch (Exception ex)
            {
                log.Error( ex );
            }
        }

        #region File-system overrides

        /// <summary>
        /// Renames a local file or directory.
        /// </summary>
        /// <param name="selectedItem"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        protected override bool OnNameChange( 
            FTPFileListItem selectedItem, string newName)
        {
            try
            {
                // Both paths are built under the current folder, so a rename never moves an entry
                // to another folder. The list text is updated by the watcher's Renamed event, not
                // here.
                string fullPath = Path.Combine( LocalDirectory,
                    selectedItem.FileInfo.Name );
                string newFullPath = Path.Combine( LocalDirectory,
                    newName );

                if (!selectedItem.FileInfo.Dir)
                {
                    File.Move( fullPath, newFullPath );
                }
                else
                {
                    Directory.Move( fullPath, newFullPath );
                }
                return true;
            }
            catch (Exception ex)
            {
                // Failure is logged and reported as false to the caller, with no message shown to
                // the user.
                log.Error( ex );
                return false;
            }
        }

        protected override void OnShowMenu(Point point)
        {
            if (AllowContextMenu)
            {
                // Upload is offered only while the connection is bound and connected; the other
                // menu items keep whatever state they already have.
                uploadMenuItem.Enabled = Connection != null &&
                    Connection.IsConnected;
                itemMenu.Show( fileListView, point );
            }
        }

        /// <summary>
        /// Refresh the directory list.
        /// </summary>
        public override void RefreshFileList()
        {
            if (!DesignMode)
            {
                directoryTextBox.Text = LocalDirectory;
                // A lone backslash is the drives pseudo-folder, so no DirectoryInfo is made and
                // the drives branch below is used.
                DirectoryInfo root = LocalDirectory == @"\" ? null : new DirectoryInfo( LocalDirectory );

                fileListView.Items.Clear();

                if (root != null)
                {
                    if (root.Exists)
                    {
                        // turn off sorting while we build list
                        IComparer sorter = ListViewItemSorter;
                        try
                        {
                            // The sorter is detached so each Add does not trigger a re-sort. The
                            // finally block restores it and sorts once, even when enumerating the
                            // folder throws.
                            ListViewItemSorter = null;
                        
                            if (ShowDirectories)
                            {
                                DirectoryInfo parentDir = root.Parent;
                                // ".." is always added when directories are shown, even at a drive
                                // root where Parent is null and DateTime.MinValue is used.
                                // Selecting it there leads to the drives list through
                                // OnSelectItem.
                                DateTime lastWriteTime = parentDir == null ? 
                                    DateTime.MinValue : parentDir.LastWriteTime;
                                fileListView.Items.Add( CreateListViewItem("..", true, 0, lastWriteTime) );
                                foreach (DirectoryInfo subDir in root.GetDirectories())
                                {
                                    fileListView.Items.Add( CreateListViewItem(
                                        subDir.Name, 
                                        true, 
                                        0,
                                        subDir.LastWriteTime ) );
                                }
                            }

                            foreach (FileInfo fileInfo in root.GetFiles())
                            {
                                // Only files pass through the ShowFile filter; directories are
                                // always listed.
                                if (ShowFile( fileInfo.Name, fileInfo.Length, fileInfo.LastWriteTime ))
                                {
                                    fileListView.Items.Add( CreateListViewItem(
                                        fileInfo.Name, 
                                        false, 
                                        fileInfo.Length,
                                        fileInfo.LastWriteTime ) );
                                }
                            }
                        }
                        finally
                        {
                            ListViewItemSorter = sorter;                        
                            log.Debug("Sorting list");
                            fileListView.Sort();
                        }
                    }
                    else
                    {
                        // The list has already been cleared, so a missing folder leaves it empty.
                        // Callers such as OnLocalDirectoryChanged log the exception, and the
                        // watcher keeps its previous path.
                        throw new IOException("No such directory: " + LocalDirectory);
                    }
                }
                else
                {
                    // list local drives
                    foreach (string drive in Directory.GetLogicalDrives())
                    {
                        DirectoryInfo driveRoot = new DirectoryInfo(drive);
                        fileListView.Items.Add( CreateListViewItem(
                            driveRoot.Name, 
                            true, 
                            0,
                            driveRoot.LastWriteTime ) );
                    }
                }

                // The watcher follows the listed folder. It is switched off in the drives view
                // because a lone backslash is not a folder it can watch.
                if (LocalDirectory != @"\")
                {
                    fileSystemWatcher.Path = LocalDirectory;
                    fileSystemWatcher.EnableRaisingEvents = true;
                }
                else
                {
                    fileSystemWatcher.EnableRaisingEvents = false;
                }
            }
        }

        /// <summary>
        /// Handles select of item - uploads file or navigates
        /// to directory.
        /// </summary>
        /// <param name="fileItem"></param>
        /// <param name="forceTransfer"></param>
        protected override void OnSelectItem(FTPFileListItem fileItem,
            bool forceTransfer)
        {
            FTPFile file = fileItem.FileInfo;

            // Path.Combine returns the second argument when it is rooted. In the drives view, "\"
            // combined with "C:\" gives "C:\", so selecting a drive moves into it.
            string localFile = Path.Combine( LocalDirectory, file.Name );

            // For ".", the combined path is normalised by DirectoryInfo.FullName; for example,
            // C:\a\b plus ".." becomes C:\a. At C:\, GetPathRoot of C:\.. is C:\, which matches
            // the current folder, so the drives list is shown instead.
            if (file.Dir)
            {
                if (Directory.Exists( localFile ))
                {
                    // A forced transfer of a directory uploads it recursively with mask "*" under
                    // the same name instead of navigating into it.
                    if (forceTransfer && Connection != null)
                    {
                        Connection.BeginUploadMultiple( localFile, 
                            file.Name, "*", true, null, null );
                    }
                    else if (LocalDirectory == Path.GetPathRoot( localFile )
                        && file.Name == "..")
                    {
                        LocalDirectory = @"\";
                    }
                    else
                    {
                        LocalDirectory = new DirectoryInfo( localFile ).FullName;
                    }
                }
                else
                {
                    // A directory entry that no longer exists on disk sends the view back to the
                    // drives list.
                    LocalDirectory = @"\";
                }
            }
            else
            {
                if ( 
                    Connection != null &&
                    !file.Dir && 
                    File.Exists( localFile ) &&
                    AllowUpload )
                {
                    // The file is uploaded asynchronously under its own name, only when uploads
                    // are allowed and the file still exists.
                    Connection.BeginUploadFile( localFile, 
                        Path.GetFileName(localFile), null, null );
                }
            }
        }
        
        /// <summary>
        /// Handles delete of an item.
        /// </summary>
        /// <param name="fileItem"></param>
        protected override void OnDeleteItem(FTPFileListItem fileItem)
        {
            // delete file
            if (!fileItem.FileInfo.Dir)
            {
                // Directories are deleted recursively with their contents. Nothing here catches
                // exceptions, so a failed delete reaches the caller before the item is removed.
                File.Delete(  
                    Path.Combine(LocalDirectory, fileItem.FileInfo.Name ));
            }
            else
            {
                Directory.Delete(
                    Path.Combine(LocalDirectory, fileItem.FileInfo.Name),
                    true );
            }
            fileListView.Items.Remove( fileItem );
        }

        /// <summary>
        /// Hands the folder just created by OnCreateDirectory to OnFileCreated, which selects it
        /// for renaming when the watcher reports it.
        /// </summary>
        DirectoryInfo newFolder;

        /// <summary>
        /// Called when creating directory.
        /// </summary>
        /// <param name="name"></param>
        protected override void OnCreateDirectory(string name)
        {
            try
            {
                string dir = Path.Combine( LocalDirectory, name );
                // No list entry is added here; the watcher's Created event adds it and starts the
                // rename edit.
                newFolder = Directory.CreateDirectory( dir );
            }            
            catch (Exception ex)
            {
                // Unlike most handlers in this control, a failure here is shown to the user
                // instead of only being logged.
                MessageBox.Show(this, ex.Message,
                    "Cannot create folder", MessageBoxButtons.OK, 
                    MessageBoxIcon.Error );
            }
        }

        protected override System.Windows.Forms.IDataObject GetDragData(FTPFileListItem[] items)
        {
            try
            {
                // Returning null when uploads are off means no drag data is offered. Otherwise
                // absolute local paths are packed in FileDrop format so drop targets receive full
                // paths.
                if (!AllowUpload) return null;
                
                ArrayList fileNames = new ArrayList();
                foreach (FTPFileListItem item in items)
                {
                    fileNames.Add( Path.Combine( LocalDirectory, item.FileInfo.Name ) );
                }
            
                return new DataObject( DataFormats.FileDrop, 
                    fileNames.ToArray( typeof(string) ) );
            }
            catch (Exception ex)
            {
                log.Error( ex );
                return null;
            }
        }
        #endregion

        #region Private methods
        private void AddDirectoryEventHandlers(ExFTPConnection value)
        {
            // The placeholders are filled out of order: {0} is the connection hash, {1} the form
            // name or "?", and {2} this control's name.
            log.Debug( "Adding event-handlers to {1}.{2} for connection {0}", 
                value.ConnectionHashCode, 
                ParentForm != null ? ParentForm.Name : "?",
                Name );

            // Every handler attached here must be removed in RemoveDirectoryEventHandlers, or the
            // connection keeps this control alive and keeps updating it.
            value.Connected += new FTPConnectionEventHandler( OnConnected );
            value.LocalDirectoryChanged += new FTPDirectoryEventHandler( OnLocalDirectoryChanged );
        }

        private void RemoveDirectoryEventHandlers()
        {
            log.Debug( "Removing event-handlers from {1}.{2} for connection {0}", 
                Connection.ConnectionHashCode, 
                ParentForm != null ? ParentForm.Name : "?",
                Name );

            // Removing with a new delegate instance works because delegate equality compares
            // target and method, not the instance.
            Connection.Connected -= new FTPConnectionEventHandler( OnConnected );
            Connection.LocalDirectoryChanged -= new FTPDirectoryEventHandler( OnLocalDirectoryChanged );
        }
        #endregion
    }
}
