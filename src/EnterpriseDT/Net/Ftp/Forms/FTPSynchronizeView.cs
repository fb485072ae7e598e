using System;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing.Design;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Net.Ftp.Forms 
{

	/// <summary>
	/// Delegate used to handle <c>CompareFiles</c> event.
	/// </summary>
	/// <param name="sender">The object sending the event.</param>
	/// <param name="e">Arguments supporting the event.</param>
	[Obsolete("This component is no longer supported.")]
	public delegate void FTPCompareEventHandler(object sender, FTPCompareEventArgs e);

	/// <summary>
	/// Delegate used to handle <c>ItemClick</c> event.
	/// </summary>
	/// <param name="sender">The object sending the event.</param>
	/// <param name="e">Arguments supporting the event.</param>
	[Obsolete("This component is no longer supported.")]
	public delegate void FTPSyncItemClickEventHandler(object sender, FTPSyncItemClickEventArgs e);

	/// <summary>
	/// FTPSynchronizeView is a control which lists the files of the local and remote directories
	/// side by side, together with a direction button and a button triggering synchronization
	/// between the remote and local directories.
	/// </summary>
	/// <remarks>
	/// <p>
	/// For each file the default action is determined by comparing sizes and/or last-modified dates.
	/// This action will be Upload, Download, Delete or None.  Files may be filtered by file-name using
	/// wildcards or regular expressions separated by semi-colons or commas.
	/// </p>
	/// <p>
	/// The Synchronized event can be used to determine when synchronization is complete.  The
	/// ItemClick event can be used to handle user interaction in the synchronization list.
	/// The CompareFiles event can be used to customize the file-differencing algorithm.
	/// </p>
	/// <p>
	/// All strings visible to the user can be modified by changing the UserMessages property.
	/// </p>
	/// </remarks>
	[Obsolete("This component is no longer supported.")]
	public class FTPSynchronizeView : FTPControl 
	{
		private static Logger log = Logger.GetLogger("FTPFileList");

		#region Constructor/Destructor

		public FTPSynchronizeView()
		{
			InitializeComponent();
			// The direction button's two images are missing: blank placeholders in their place.
			this.buttonImages.Images.AddStrip(new Bitmap(24, 12));

			// OnColumnClick casts the sorter to SyncItemComparer, so this sorter type must stay
			// installed.
			this.syncList.ListViewItemSorter = new SyncItemComparer();
			this.syncList.MouseUp += new MouseEventHandler(this.OnListMouseUp);

			this.directionButton.ImageIndex = this.direction==TransferDirection.UPLOAD? 1: 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (this.components != null) {
					this.components.Dispose();
				}
				// Going through the Connection setter detaches this control's handlers from the
				// connection.
				if (this.Connection != null) {
					this.Connection = null;
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FTPSynchronizeView));
			this.fileSystemWatcher = new System.IO.FileSystemWatcher();
			this.columnFileName = new System.Windows.Forms.ColumnHeader();
			this.columnLocalSize = new System.Windows.Forms.ColumnHeader();
			this.columnRemoteSize = new System.Windows.Forms.ColumnHeader();
			this.columnLocalDate = new System.Windows.Forms.ColumnHeader();
			this.columnRemoteDate = new System.Windows.Forms.ColumnHeader();
			this.columnMatch = new System.Windows.Forms.ColumnHeader();
			this.columnAction = new System.Windows.Forms.ColumnHeader();
			this.syncList = new System.Windows.Forms.ListView();
			this.controlPanel = new System.Windows.Forms.Panel();
			this.sync = new System.Windows.Forms.Button();
			this.dirPanel = new System.Windows.Forms.Panel();
			this.remoteDirPanel = new System.Windows.Forms.Panel();
			this.remoteDir = new System.Windows.Forms.TextBox();
			this.remoteDirLabel = new System.Windows.Forms.Label();
			this.directionButton = new System.Windows.Forms.Button();
			this.buttonImages = new System.Windows.Forms.ImageList(this.components);
			this.localDirPanel = new System.Windows.Forms.Panel();
			this.localDir = new System.Windows.Forms.TextBox();
			this.localDirLabel = new System.Windows.Forms.Label();
			this.warningLabel = new System.Windows.Forms.Label();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.controlPanel.SuspendLayout();
			this.dirPanel.SuspendLayout();
			this.remoteDirPanel.SuspendLayout();
			this.localDirPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
			this.SuspendLayout();
			// 
			// fileSystemWatcher
			// 
			this.fileSystemWatcher.EnableRaisingEvents = true;
			this.fileSystemWatcher.NotifyFilter = System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.DirectoryName | System.IO.NotifyFilters.Size | System.IO.NotifyFilters.LastWrite;
			this.fileSystemWatcher.SynchronizingObject = this;
			this.fileSystemWatcher.Changed += new System.IO.FileSystemEventHandler(this.OnChanged);
			this.fileSystemWatcher.Created += new System.IO.FileSystemEventHandler(this.OnCreated);
			this.fileSystemWatcher.Deleted += new System.IO.FileSystemEventHandler(this.OnDeleted);
			this.fileSystemWatcher.Renamed += new System.IO.RenamedEventHandler(this.OnRenamed);
			// 
			// columnFileName
			// 
			this.columnFileName.Text = "Filename";
			this.columnFileName.Width = 111;
			// 
			// columnLocalSize
			// 
			this.columnLocalSize.Text = "Local Size";
			this.columnLocalSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnLocalSize.Width = 77;
			// 
			// columnRemoteSize
			// 
			this.columnRemoteSize.Text = "Remote Size";
			this.columnRemoteSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnRemoteSize.Width = 77;
			// 
			// columnLocalDate
			// 
			this.columnLocalDate.Text = "Local Date";
			this.columnLocalDate.Width = 125;
			// 
			// columnRemoteDate
			// 
			this.columnRemoteDate.Text = "Remote Date";
			this.columnRemoteDate.Width = 125;
			// 
			// columnMatch
			// 
			this.columnMatch.Text = "Match";
			this.columnMatch.Width = 87;
			// 
			// columnAction
			// 
			this.columnAction.Text = "Action";
			this.columnAction.Width = 66;
			// 
			// syncList
			// 
			this.syncList.CheckBoxes = true;
			this.syncList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnFileName,
																					   this.columnMatch,
																					   this.columnAction,
																					   this.columnLocalDate,
																					   this.columnRemoteDate,
																					   this.columnLocalSize,
																					   this.columnRemoteSize});
			this.syncList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.syncList.Enabled = false;
			this.syncList.FullRowSelect = true;
			this.syncList.Location = new System.Drawing.Point(0, 42);
			this.syncList.Name = "syncList";
			this.syncList.Size = new System.Drawing.Size(697, 166);
			this.syncList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.syncList.TabIndex = 0;
			this.syncList.View = System.Windows.Forms.View.Details;
			this.syncList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
			this.syncList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnItemCheck);
			this.syncList.Resize += new System.EventHandler(this.OnResize);
			// 
			// controlPanel
			// 
			this.controlPanel.BackColor = System.Drawing.SystemColors.Control;
			this.controlPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.controlPanel.Controls.Add(this.sync);
			this.controlPanel.Controls.Add(this.dirPanel);
			this.controlPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.controlPanel.Location = new System.Drawing.Point(0, 16);
			this.controlPanel.Name = "controlPanel";
			this.controlPanel.Size = new System.Drawing.Size(697, 26);
			this.controlPanel.TabIndex = 1;
			this.controlPanel.Resize += new System.EventHandler(this.OnControlPanelResize);
			// 
			// sync
			// 
			this.sync.Dock = System.Windows.Forms.DockStyle.Right;
			this.sync.Enabled = false;
			this.sync.Location = new System.Drawing.Point(614, 0);
			this.sync.Name = "sync";
			this.sync.Size = new System.Drawing.Size(79, 22);
			this.sync.TabIndex = 7;
			this.sync.Text = "Synchronize";
			this.sync.Click += new System.EventHandler(this.OnSynchronizeClick);
			// 
			// dirPanel
			// 
			this.dirPanel.BackColor = System.Drawing.SystemColors.Control;
			this.dirPanel.Controls.Add(this.remoteDirPanel);
			this.dirPanel.Controls.Add(this.directionButton);
			this.dirPanel.Controls.Add(this.localDirPanel);
			this.dirPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dirPanel.Location = new System.Drawing.Point(0, 0);
			this.dirPanel.Name = "dirPanel";
			this.dirPanel.Size = new System.Drawing.Size(693, 22);
			this.dirPanel.TabIndex = 9;
			// 
			// remoteDirPanel
			// 
			this.remoteDirPanel.BackColor = System.Drawing.SystemColors.Control;
			this.remoteDirPanel.Controls.Add(this.remoteDir);
			this.remoteDirPanel.Controls.Add(this.remoteDirLabel);
			this.remoteDirPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.remoteDirPanel.DockPadding.Top = 4;
			this.remoteDirPanel.Location = new System.Drawing.Point(326, 0);
			this.remoteDirPanel.Name = "remoteDirPanel";
			this.remoteDirPanel.Size = new System.Drawing.Size(367, 22);
			this.remoteDirPanel.TabIndex = 5;
			// 
			// remoteDir
			// 
			this.remoteDir.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.remoteDir.Dock = System.Windows.Forms.DockStyle.Fill;
			this.remoteDir.Location = new System.Drawing.Point(95, 4);
			this.remoteDir.Name = "remoteDir";
			this.remoteDir.ReadOnly = true;
			this.remoteDir.Size = new System.Drawing.Size(272, 13);
			this.remoteDir.TabIndex = 3;
			this.remoteDir.Text = "";
			this.remoteDir.TabStop = false;
			// 
			// remoteDirLabel
			// 
			this.remoteDirLabel.AutoSize = true;
			this.remoteDirLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.remoteDirLabel.Location = new System.Drawing.Point(0, 4);
			this.remoteDirLabel.Name = "remoteDirLabel";
			this.remoteDirLabel.Size = new System.Drawing.Size(95, 16);
			this.remoteDirLabel.TabIndex = 2;
			this.remoteDirLabel.Text = "Remote Directory:";
			this.remoteDirLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// directionButton
			// 
			this.directionButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.directionButton.ImageIndex = 0;
			this.directionButton.ImageList = this.buttonImages;
			this.directionButton.Location = new System.Drawing.Point(304, 0);
			this.directionButton.Name = "directionButton";
			this.directionButton.Size = new System.Drawing.Size(22, 22);
			this.directionButton.TabIndex = 9;
			this.directionButton.Click += new System.EventHandler(this.OnDirectionClick);
			// 
			// buttonImages
			// 
			this.buttonImages.ImageSize = new System.Drawing.Size(12, 12);
			this.buttonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImages.ImageStream")));
			this.buttonImages.TransparentColor = System.Drawing.Color.White;
			// 
			// localDirPanel
			// 
			this.localDirPanel.BackColor = System.Drawing.SystemColors.Control;
			this.localDirPanel.Controls.Add(this.localDir);
			this.localDirPanel.Controls.Add(this.localDirLabel);
			this.localDirPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.localDirPanel.DockPadding.Top = 4;
			this.localDirPanel.Location = new System.Drawing.Point(0, 0);
			this.localDirPanel.Name = "localDirPanel";
			this.localDirPanel.Size = new System.Drawing.Size(304, 22);
			this.localDirPanel.TabIndex = 4;
			// 
			// localDir
			// 
			this.localDir.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.localDir.Dock = System.Windows.Forms.DockStyle.Fill;
			this.localDir.Location = new System.Drawing.Point(83, 4);
			this.localDir.Name = "localDir";
			this.localDir.ReadOnly = true;
			this.localDir.Size = new System.Drawing.Size(221, 13);
			this.localDir.TabIndex = 1;
			this.localDir.Text = "";
			this.localDir.TabStop = false;
			// 
			// localDirLabel
			// 
			this.localDirLabel.AutoSize = true;
			this.localDirLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.localDirLabel.Location = new System.Drawing.Point(0, 4);
			this.localDirLabel.Name = "localDirLabel";
			this.localDirLabel.Size = new System.Drawing.Size(83, 16);
			this.localDirLabel.TabIndex = 0;
			this.localDirLabel.Text = "Local Directory:";
			this.localDirLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// warningLabel
			// 
			this.warningLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.warningLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.warningLabel.ForeColor = System.Drawing.Color.Red;
			this.warningLabel.Location = new System.Drawing.Point(0, 0);
			this.warningLabel.Name = "warningLabel";
			this.warningLabel.Size = new System.Drawing.Size(697, 16);
			this.warningLabel.TabIndex = 8;
			this.warningLabel.Text = "FTP Connection property not set";
			this.warningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.warningLabel.Visible = false;
			// 
			// timer
			// 
			this.timer.Interval = 200;
			this.timer.Tick += new System.EventHandler(this.OnTimerTick);
			// 
			// FTPSynchronizeView
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.syncList);
			this.Controls.Add(this.controlPanel);
			this.Controls.Add(this.warningLabel);
			this.Name = "FTPSynchronizeView";
			this.Size = new System.Drawing.Size(697, 208);
			this.Load += new System.EventHandler(this.OnLoad);
			this.controlPanel.ResumeLayout(false);
			this.dirPanel.ResumeLayout(false);
			this.remoteDirPanel.ResumeLayout(false);
			this.localDirPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Properties

		/// <summary>
		/// This property is not used by this component.
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override Image BackgroundImage 
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		/// <summary>
		/// Determines whether or not check-boxes are displayed.
		/// </summary>
		[
		Category("Appearance"),
		Description("Determines whether or not check-boxes are displayed."),
		DefaultValue(true),
		]
		public bool CheckBoxes 
		{
			get { return syncList.CheckBoxes; }
			set { syncList.CheckBoxes = value; }
		}

		/// <summary>
		/// Format of all dates displayed.
		/// </summary>
		[
		Category("Appearance"),
		Description("Format of all dates displayed."),
		DefaultValue("g"),
		]
		public string DateFormat 
		{
			get { return this.dateFormat; }
			set { this.dateFormat=value; }
		}

		/// <summary>
		/// Determines whether full rows are selectable (true) or just the file-name (false).
		/// </summary>
		[
		Category("Appearance"),
		Description("Determines whether full rows are selectable (true) or just the file-name (false)."),
		DefaultValue(false),
		]
		public bool FullRowSelect 
		{
			get { return syncList.FullRowSelect; }
			set { syncList.FullRowSelect = value; }
		}

		/// <summary>
		/// Displays lines around items when View=Details.
		/// </summary>
		[
		Category("Appearance"),
		Description("Displays lines around items when View=Details."),
		DefaultValue(false),
		]
		public bool GridLines 
		{
			get { return syncList.GridLines; }
			set { syncList.GridLines = value; }
		}

		/// <summary>
		/// Background color of the file-list.
		/// </summary>
		[
		Category("Appearance"),
		Description("Background color of the file-list."),
		]
		public Color ListBackColor 
		{
			get { return syncList.BackColor; }
			set { syncList.BackColor = value; }
		}

		/// <summary>
		/// The text of the control and of its file-list.
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override string Text 
		{
			get { return base.Text; }
			set 
			{ 
				base.Text = value;
				syncList.Text = value;
			}
		}

		/// <summary>
		/// Determines the user-action required to select a file.
		/// </summary>
		[
		Category("Behavior"),
		Description("Determines the user-action required to select a file."),
		DefaultValue(ItemActivation.Standard),
		]
		public ItemActivation Activation 
		{
			get { return syncList.Activation; }
			set { syncList.Activation = value; }
		}

		/// <summary>
		/// Determines whether or not the user is allowed to reorder columns.
		/// </summary>
		[
		Category("Behavior"),
		Description("Determines whether or not the user is allowed to reorder columns."),
		DefaultValue(false),
		]
		public bool AllowColumnReorder 
		{
			get { return syncList.AllowColumnReorder ; }
			set { syncList.AllowColumnReorder  = value; }
		}

		/// <summary>
		/// This component does not support drag and drop.
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override bool AllowDrop 
		{
			// Drag and drop is always off, and the setter ignores its value.
			get { return false; }
			set {}
		}

		/// <summary>
		/// FTP connection to use for FTP operations.
		/// </summary>
		[
		Category("Behavior"),
		Description("FTP connection to use for FTP operations."),
		Editor(typeof (ConnectionEditor2), typeof (UITypeEditor)),
		DefaultValue(null)
		]
		public override ExFTPConnection Connection 
		{
			get { return base.Connection; }
			set { 
				// Reassigning the same connection does nothing, so handlers are never attached
				// twice.
				if (this.Connection == value) return;

				// In the designer no connection events are hooked.
				if (!this.DesignMode) {
					// Handlers are detached from the old connection before base.Connection
					// changes, because RemoveEventHandlers reads this.Connection.
					if (this.Connection != null) {
						this.RemoveEventHandlers();
					}

					if (value != null) {
						this.AttachEventHandlers(value);
					}
				}

				base.Connection = value;

				if (this.DesignMode) {
					this.warningLabel.Visible = this.Connection == null;
					this.warningLabel.BringToFront();
				}

				if (this.Connection != null) {
					this.Connection.ParentControl = this;
					// A null local directory is shown as an empty box.
					this.localDir.Text = this.Connection.LocalDirectory!=null? this.Connection.LocalDirectory: "";
				}
			}
		}

		/// <summary>
		/// Style of headers used when View=Details.
		/// </summary>
		[
		Category("Behavior"),
		Description("Style of headers used when View=Details."),
		DefaultValue(ColumnHeaderStyle.Clickable),
		]
		public ColumnHeaderStyle HeaderStyle 
		{
			get { return syncList.HeaderStyle; }
			set { syncList.HeaderStyle = value; }
		}

		/// <summary>
		/// Determines whether highlighting is removed when the control loses focus.
		/// </summary>
		[
		Category("Behavior"),
		Description("Determines whether highlighting is removed when the control loses focus."),
		DefaultValue(true),
		]
		public bool HideSelection 
		{
			get { return syncList.HideSelection; }
			set { syncList.HideSelection = value; }
		}

		/// <summary>
		/// Determines whether or not files may be selected by hovering over them with the mouse.
		/// </summary>
		[
		Category("Behavior"),
		Description("Determines whether or not files may be selected by hovering over them with the mouse."),
		DefaultValue(false),
		]
		public bool HoverSelection 
		{
			get { return syncList.HoverSelection; }
			set { syncList.HoverSelection = value; }
		}

		/// <summary>
		/// Determines whether or not multiple files may be selected.
		/// </summary>
		[
		Category("Behavior"),
		Description("Determines whether or not multiple files may be selected."),
		DefaultValue(true),
		]
		public bool MultiSelect 
		{
			get { return syncList.MultiSelect; }
			set { syncList.MultiSelect = value; }
		}

		/// <summary>
		/// Determines whether or not scroll-bars will be displayed.
		/// </summary>
		[
		Category("Behavior"),
		Description("Determines whether or not scroll-bars will be displayed."),
		DefaultValue(true),
		]
		public bool Scrollable 
		{
			get { return syncList.Scrollable; }
			set { syncList.Scrollable = value; }
		}

		/// <summary>
		/// A collection containing the indexes of the selected items in ListView.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public ListView.SelectedIndexCollection SelectedIndices 
		{
			get { return syncList.SelectedIndices; }
		}

		/// <summary>
		/// Should controls be shown.
		/// </summary>
		[
		Category("Behavior"),
		Description("Should controls be shown."),
		DefaultValue(true),
		]
		public bool ShowControlPanel 
		{
			get { return controlPanel.Visible; }
			set { controlPanel.Visible = value; }
		}

		/// <summary>
		/// Controls visibility of the direction button.
		/// </summary>
		[
		Category("Behavior"),
		Description("Controls visibility of the direction button."),
		DefaultValue(true),
		]
		public bool ShowDirectionButton 
		{
			get { return directionButton.Visible; }
			set { directionButton.Visible = value; }
		}

		/// <summary>
		/// Controls visibility of the synchronize button.
		/// </summary>
		[
		Category("Behavior"),
		Description("Controls visibility of the synchronize button."),
		DefaultValue(true),
		]
		public bool ShowSynchronizeButton 
		{
			get { return sync.Visible; }
			set { sync.Visible = value; }
		}

		/// <summary>
		/// Order in which files should be sorted.
		/// </summary>
		[
		Category("Behavior"),
		Description("Order in which files should be sorted."),
		DefaultValue(SortOrder.Ascending),
		]
		public SortOrder Sorting 
		{
			get { return syncList.Sorting; }
			set { syncList.Sorting = value; }
		}

		/// <summary>
		/// Messages displayed to users.
		/// </summary>
		[
		Category("Behavior"),
		Description("Messages displayed to users."),
		TypeConverter(typeof (ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public Messages UserMessages 
		{
			get { return this.messages; }
		}


		private FTPFile[] fileInfos;

		private TransferDirection direction = TransferDirection.UPLOAD;
		/// <summary>
		/// Controls the direction of synchronization.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Controls the direction of synchronization."),
		DefaultValue(TransferDirection.UPLOAD),
		]
		public TransferDirection Direction 
		{
			get { return this.direction ; }
			set {
				if (direction!=value) { 
					this.direction=value; 
					// Direction changes the proposed actions, so the rows are rebuilt. Image 1
					// marks UPLOAD and image 0 marks DOWNLOAD, as in the constructor.
					if (this.realTimeUpdate) {
						Populate();
					}

					this.directionButton.ImageIndex = 
						value==TransferDirection.UPLOAD? 1: 0;
					}
			}
		}

		private bool ignoreCase = true;
		/// <summary>
		/// Determines whether or not case is ignored when matching file-names.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Determines whether or not case is ignored when matching file-names."),
		DefaultValue(true),
		]
		public bool IgnoreCase 
		{
			get { return this.ignoreCase; }
			set { 
				if (this.ignoreCase!=value) {
					// The expressions are rebuilt only when a filter exists. The new value is
					// passed explicitly because the field is not yet updated.
					if (this.filterRegexes!=null) {
						this.filterRegexes = CreateFilterExpressions(this.filter, this.filterType, value);
					}

					this.ignoreCase=value;

					if (this.realTimeUpdate) {
						Populate();
					}
				}
			}
		}

		private bool excludeFilesInFilter = false;
		/// <summary>
		/// Controls whether the filter is an inclusion-filter or an exclusion-filter.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Controls whether the filter is an inclusion-filter or an exclusion-filter."),
		DefaultValue(false)
		]
		public bool ExcludeFilesInFilter 
		{
			get { return this.excludeFilesInFilter ; }
			set {
				if (this.excludeFilesInFilter!=value) {
					this.excludeFilesInFilter = value;
					if (this.realTimeUpdate) {
						Populate();
					}
				}
			}
		}

		private FTPFilterType filterType = FTPFilterType.Wildcard;
		/// <summary>
		/// Controls whether the FileNameFilter should be interpreted as a wildcard string or a regular expression.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Controls whether the FileNameFilter should be interpreted as a wildcard string or a regular expression."),
		DefaultValue(FTPFilterType.Wildcard),
		]
		public FTPFilterType FilterType 
		{
			get { return filterType; }
			set { 
				if (this.filterType!=value) {
					if (this.filterRegexes!=null) {
						this.filterRegexes = CreateFilterExpressions(this.filter, value, this.ignoreCase);
					}

					this.filterType=value;

					if (this.realTimeUpdate) {
						Populate();
					}
				}
			}
		}

		private string filter = null;
		/// <summary>
		/// Comma-separated list of wildcard or regular expressions determining which files are displayed.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Comma-separated list of wildcard or regular expressions determining which files are displayed."),
		DefaultValue(null)
		]
		public string FileNameFilter 
		{
			get { return this.filter; }
			set { 
				if (this.filter!=value) {
					// A null or whitespace-only filter clears the expressions, so every name
					// passes.
					if(value!=null && value.Trim() != "") {
						this.filterRegexes = CreateFilterExpressions(value, this.filterType, this.ignoreCase);
					} else {
						this.filterRegexes = null;
					}

					this.filter=value;

					if (this.realTimeUpdate) {
						Populate();
					}
				}
			}
		}

		private bool ignoreDate = false;
		/// <summary>
		/// Controls whether or not dates are taken into consideration when performing file comparisons.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Controls whether or not dates are taken into consideration when performing file comparisons."),
		DefaultValue(false)
		]
		public bool IgnoreDate 
		{
			get { return this.ignoreDate; }
			set { 
				if (this.ignoreDate != value) {
					this.ignoreDate = value; 
					if (this.realTimeUpdate) {
						Populate();
					}
				}
			}
		}

		private bool transferNewOnly = false;
		/// <summary>
		/// If TransferNewOnly is set then only files that do not exist on the target file-system will be considered.
		/// </summary>
		[
		Category("Synchronization"),
		Description("If TransferNewOnly is set then only files that do not exist on the target file-system will be considered."),
		DefaultValue(false)
		]
		public bool TransferNewOnly 
		{
			get { return this.transferNewOnly ; }
			set {
				if (this.transferNewOnly!=value) {
					this.transferNewOnly = value; 
					if (this.realTimeUpdate) {
						Populate();
					}
				}
			}
		}

		private bool transferMatchingOnly = false;
		/// <summary>
		/// If TransferMatchingOnly is set then only files that exist both on the source and target file-systems will be considered.
		/// </summary>
		[
		Category("Synchronization"),
		Description("If TransferMatchingOnly is set then only files that exist both on the source and target file-systems will be considered."),
		DefaultValue(false)
		]
		public bool TransferMatchingOnly 
		{
			get { return this.transferMatchingOnly ; }
			set {
				if (this.transferMatchingOnly!=value) {
					this.transferMatchingOnly = value; 
					if (this.realTimeUpdate) {
						Populate();
					}
				}
			}
		}

		private bool deleteIfSourceAbsent = false;
		/// <summary>
		/// When set, this flag will advise that if a file exists on the target but not on the source then that file should be deleted.
		/// </summary>
		[
		Category("Synchronization"),
		Description("When set, this flag will advise that if a file exists on the target but not on the source then that file should be deleted."),
		DefaultValue(false)
		]
		public bool DeleteIfSourceAbsent 
		{
			get { return this.deleteIfSourceAbsent; }
			set { 
				if  (this.deleteIfSourceAbsent != value) {
					this.deleteIfSourceAbsent = value; 
					if (this.realTimeUpdate) {
						Populate();
					}
				}
			}
		}

		private bool realTimeUpdate = true;
		/// <summary>
		/// Causes FTPSynchronizeView to be updated automatically when its FTP connection notified of changes.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Causes FTPSynchronizeView to be updated automatically when its FTP connection notified of changes."),
		DefaultValue(true),
		]
		public bool RealTimeUpdate 
		{
			get { return this.realTimeUpdate; }
			set { 
				if (this.realTimeUpdate != value) {
					this.realTimeUpdate = value;
				}
			}
		}

		private bool hideNoAction = false;
		/// <summary>
		/// Causes files which need no action to be excluded from the list.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Prevents files which are up-to-date to be excluded from the list."),
		DefaultValue(false),
		]
		public bool HideNoAction 
		{
			get { return this.hideNoAction; }
			set { 
				if (this.hideNoAction != value) {
					this.hideNoAction  = value; 
					if (this.realTimeUpdate) {
						Populate();
					}
				}
			}
		}

		private bool syncLocalDateAfterDownload = false;
		/// <summary>
		/// Causes the local date to be set to that of the remote file after download.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Causes the local date to be set to that of the remote file after download."),
		DefaultValue(false),
		]
		public bool SyncLocalDateAfterDownload	
		{
			get { return syncLocalDateAfterDownload; }
			set { syncLocalDateAfterDownload = value; }
		}

		/// <summary>
		/// File-name column.
		/// </summary>
		[
		Category("Components"),
		Description("File-name column."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public ColumnHeader ColumnFileName 
		{
			get { return this.columnFileName; }
		}

		/// <summary>
		/// Match column.
		/// </summary>
		[
		Category("Components"),
		Description("Match column."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public ColumnHeader ColumnMatch 
		{
			get { return this.columnMatch; }
		}

		/// <summary>
		/// Action column.
		/// </summary>
		[
		Category("Components"),
		Description("Action column."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public ColumnHeader ColumnAction 
		{
			get { return this.columnAction; }
		}

		/// <summary>
		/// Local date column.
		/// </summary>
		[
		Category("Components"),
		Description("Local date column."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public ColumnHeader ColumnLocalDate 
		{
			get { return this.columnLocalDate ; }
		}

		/// <summary>
		/// Remote date column.
		/// </summary>
		[
		Category("Components"),
		Description("Remote date column."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public ColumnHeader ColumnRemoteDate 
		{
			get { return this.columnRemoteDate ; }
		}

		/// <summary>
		/// Local size column.
		/// </summary>
		[
		Category("Components"),
		Description("Local size column."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public ColumnHeader ColumnLocalSize 
		{
			get { return this.columnLocalSize; }
		}

		/// <summary>
		/// Remote size column.
		/// </summary>
		[
		Category("Components"),
		Description("Remote size column."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public ColumnHeader ColumnRemoteSize 
		{
			get { return this.columnRemoteSize; }
		}

		/// <summary>
		/// Label next to the local directory.
		/// </summary>
		[
		Category("Components"),
		Description("Label next to the local directory."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public System.Windows.Forms.Label LocalDirLabel 
		{
			get { return this.localDirLabel; }
		}

		/// <summary>
		/// Text-box which displays the local directory.
		/// </summary>
		[
		Category("Components"),
		Description("Text-box which displays the local directory."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public System.Windows.Forms.TextBox LocalDirTextBox 
		{
			get { return this.localDir; }
		}

		/// <summary>
		/// Label next to the remote directory.
		/// </summary>
		[
		Category("Components"),
		Description("Label next to the remote directory."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public System.Windows.Forms.Label RemoteDirLabel 
		{
			get { return this.remoteDirLabel; }
		}

		/// <summary>
		/// Text-box which displays the remote directory.
		/// </summary>
		[
		Category("Components"),
		Description("Text-box which displays the remote directory."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public System.Windows.Forms.TextBox RemoteDirTextBox 
		{
			get { return this.remoteDir; }
		}

		/// <summary>
		/// Button which controls the direction.
		/// </summary>
		[
		Category("Components"),
		Description("Button which controls the direction."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public System.Windows.Forms.Button DirectionButton 
		{
			get { return this.directionButton ; }
		}

		/// <summary>
		/// Button which triggers synchronization.
		/// </summary>
		[
		Category("Components"),
		Description("Button which triggers synchronization."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content) 
		]
		public System.Windows.Forms.Button SynchronizeButton 
		{
			get { return this.sync; }
		}

		/// <summary>
		/// A collection containing all of the checked items in ListView.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ListView.CheckedIndexCollection CheckedIndices 
		{
			get { return syncList.CheckedIndices; }
		}

		/// <summary>
		/// A collection that contains all the items currently checked in the ListView.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ListView.CheckedListViewItemCollection CheckedItems 
		{
			get { return syncList.CheckedItems; }
		}

		/// <summary>
		/// Collection of ColumnHeader objects representing the column headers in the ListView.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public System.Windows.Forms.ListView.ColumnHeaderCollection Columns 
		{
			get { return syncList.Columns; }
		}

		/// <summary>
		/// Collection of ListViewItem objects representing the items in the ListView.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public System.Windows.Forms.ListView.ListViewItemCollection Items 
		{
			get { return syncList.Items; }
		}

		/// <summary>
		/// Determines the sorting behavior to use on the Items collection.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public System.Collections.IComparer ListViewItemSorter 
		{
			// A sorter of another type makes header clicks throw InvalidCastException in
			// OnColumnClick.
			get { return syncList.ListViewItemSorter; }
			set { syncList.ListViewItemSorter = value; }
		}

		/// <summary>
		/// Retrieves the currently topmost item in the control.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ListViewItem TopItem 
		{
			get { return syncList.TopItem; }
		}

		#endregion

		#region Public Events

		/// <summary>
		/// Called when two files need to be compared.  Allows developer to override the default file-comparison algorithm.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Called when two files need to be compared.  Allows developer to override the default file-comparison algorithm.")
		]
		public event FTPCompareEventHandler CompareFiles;

		/// <summary>
		/// Occurs immediately before synchronization is about to begin.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Occurs immediately before synchronization is about to begin.")
		]
		public event System.ComponentModel.CancelEventHandler Synchronizing;

		/// <summary>
		/// Occurs when synchronization is complete.
		/// </summary>
		[
		Category("Synchronization"),
		Description("Occurs when synchronization is complete.")
		]
		public event System.EventHandler Synchronized;

		/// <summary>
		/// Occurs when an item in the list is clicked.
		/// </summary>
		[
		Category("Action"),
		Description("Occurs when an item in the list is clicked.")
		]
		public event FTPSyncItemClickEventHandler ItemClick;

		/// <summary>
		/// Occurs when the selected index has been changed.
		/// </summary>
		[
		Category("Behavior"),
		Description("Occurs when the selected index has been changed.")
		]
		public event System.EventHandler SelectedIndexChanged
		{
			add { syncList.SelectedIndexChanged += value; }
			remove { syncList.SelectedIndexChanged -= value; }
		}

		/// <summary>
		/// Occurs when the check state of an item changes.
		/// </summary>
		[
		Category("Behavior"),
		Description("Occurs when the check state of an item changes.")
		]
		public event System.Windows.Forms.ItemCheckEventHandler ItemCheck
		{
			add { syncList.ItemCheck += value; }
			remove { syncList.ItemCheck -= value; }
		}

		/// <summary>
		/// Occurs when the checked state of an item changes.
		/// </summary>
		[
		Category("Behavior"),
		Description("Occurs when the checked state of an item changes.")
		]
		public event System.Windows.Forms.ItemCheckedEventHandler ItemChecked
		{
			add { syncList.ItemChecked += value; }
			remove { syncList.ItemChecked -= value; }
		}

		#endregion

		#region Private Event Handlers
		private void OnListMouseUp(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			if (this.ItemClick != null) {
				// The click point is converted from list coordinates to this control's
				// coordinates. The item is null when nothing is under the pointer.
				Point location = this.PointToClient(this.syncList.PointToScreen(new Point(e.X, e.Y)));
				FTPSynchronizeViewItem item = (FTPSynchronizeViewItem) this.syncList.GetItemAt(e.X, e.Y);
				this.ItemClick(this, new FTPSyncItemClickEventArgs(location, e.Button, e.Clicks, item));
			}
		}

		private void OnLoad(object sender, System.EventArgs e) {
			if (this.DesignMode) {
				// In the designer, the first ExFTPConnection on the same container is linked
				// automatically.
				if (this.Container!=null && this.Connection == null) {
					foreach (object o in this.Container.Components) {
						if (o is ExFTPConnection) {
							this.Connection = (ExFTPConnection)o;
							break;
						}
					}
				}

				this.warningLabel.Visible = this.Connection == null;
				this.warningLabel.BringToFront();
			} else {
				// At run time a connection must already be set. The list is usable only while it
				// is connected.
				this.syncList.Enabled = this.Connection.IsConnected;
			}
		}

		private void OnControlPanelResize(object sender, System.EventArgs e) {
			// The local directory panel gets half of the width left beside the direction button,
			// and beside the sync button when it is visible. For example, (697 - 22 - 79) / 2 =
			// 298, using integer division.
			int d = this.controlPanel.Width - this.directionButton.Width;
			if (this.sync.Visible) d -= this.sync.Width;

			this.localDirPanel.Width = d/2;
		}

		/// <summary>
		/// ItemCheck fires before the check state changes, so CheckedItems is not read here.
		/// Restarting the 200 ms timer defers the Synchronize-button update until the new state is
		/// in place, and collapses a burst of checks into one update.
		/// </summary>
		private void OnItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e) {
			timer.Stop();
			timer.Start();
		}

		private void OnResize(object sender, System.EventArgs e) {
			int otherColumnsWidths = 0;
			
			for (int i=1; i<this.syncList.Columns.Count; i++) {
				otherColumnsWidths += this.syncList.Columns[i].Width;
			}

			if (this.syncList.Columns.Count>0) {
				// The first column takes the width left over after the other columns, less a fixed
				// 17 pixels. For example, 697 - (87+66+125+125+77+77) - 17 = 123.
				this.syncList.Columns[0].Width = this.syncList.ClientRectangle.Width-otherColumnsWidths-17;
			}
		}

		private void OnTimerTick(object sender, System.EventArgs e) {
			// The timer is stopped so each restart gives exactly one update.
			this.timer.Stop();
			this.sync.Enabled = this.syncList.CheckedItems.Count>0;
		}

		private void OnSynchronizeClick(object sender, System.EventArgs e) 
		{
			Synchronize();
		}

		private void OnDirectionClick(object sender, System.EventArgs e) 
		{
			if (this.Direction == TransferDirection.DOWNLOAD) {
				this.Direction = TransferDirection.UPLOAD;
			} else {
				this.Direction = TransferDirection.DOWNLOAD;
			}
 		}

		/// <summary>
		/// The header index is cast straight to SyncItemComparer.Column, so that enum must list its
		/// members in the same order the columns are added to syncList in InitializeComponent:
		/// FileName, Match, Action, LocalDate, RemoteDate, LocalSize, RemoteSize. Reordering either
		/// list makes a click sort by the wrong column.
		/// </summary>
		private void OnColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) 
		{
			((SyncItemComparer) this.syncList.ListViewItemSorter).SetSortColumn(
				(SyncItemComparer.Column)e.Column);

			this.syncList.Sort();
		}

		private void OnConnected(object sender, FTPConnectionEventArgs e) 
		{
			this.syncList.Enabled = e.IsConnected;
		}

		private void OnClosed(object sender, FTPConnectionEventArgs e) 
		{
			this.syncList.Enabled = e.IsConnected;
			// Rows are dropped on close because they no longer describe a live connection.
			this.syncList.Items.Clear();
		}

		private void OnLocalDirectoryChanged(object sender, FTPDirectoryEventArgs e) 
		{
			if (this.realTimeUpdate) {
				this.localDir.Text = e.NewDirectory!=null? e.NewDirectory: "";
				Populate();
			}
		}

		private void OnServerDirectoryChanged(object sender, FTPDirectoryEventArgs e) 
		{
			if (this.realTimeUpdate) {
				// A server directory change only updates the text. The rows are rebuilt when
				// DirectoryListed delivers the new listing.
				this.remoteDir.Text = e.NewDirectory!=null? e.NewDirectory: "";
			}
		}

		private void OnLocalDirectoryChanging(object sender, FTPDirectoryEventArgs e) 
		{
			if (this.realTimeUpdate) {
				this.localDir.Text = e.NewDirectory!=null? e.NewDirectory: "";
				// The rows refer to the old directory, so they are cleared until a new listing or
				// local read rebuilds them.
				this.syncList.Items.Clear();
			}
		}

		private void OnServerDirectoryChanging(object sender, FTPDirectoryEventArgs e) 
		{
			if (this.realTimeUpdate) {
				this.remoteDir.Text = e.NewDirectory!=null? e.NewDirectory: "";
				this.syncList.Items.Clear();
			}
		}

		private void OnDirectoryListed(object sender, FTPDirectoryListEventArgs e) 
		{
			if (this.realTimeUpdate) {
				this.fileInfos = e.FileInfos;
				Populate();
			}
		}

		private void OnUploaded(object sender, FTPFileTransferEventArgs e) 
		{
			if (this.realTimeUpdate) {
				// A trailing '/' is added to both sides so that "/pub" and "/pub/" compare equal.
				string serverDirectory = this.Connection.ServerDirectory + (!this.Connection.ServerDirectory.EndsWith("/")? "/": "");
				string remoteDirectory = e.RemoteDirectory + (!e.RemoteDirectory.EndsWith("/")? "/": "");

				if (serverDirectory == remoteDirectory) {	 
					// Only uploads into the directory being shown refresh a date. The remote path
					// travels as the async state.
					this.Connection.BeginGetLastWriteTime(e.RemotePath, new AsyncCallback(this.OnGetLastWriteTime), e.RemotePath);
				}
			}
		}

		private void OnDownloaded(object sender, FTPFileTransferEventArgs e) 
		{
			if (this.realTimeUpdate) {
				if (this.fileInfos != null && this.syncLocalDateAfterDownload) {
					foreach (FTPFile file in this.fileInfos) {
						if (file.Name == e.LocalFile) {
							FileInfo localInfo = new FileInfo(e.LocalPath);
							// Copying the remote time to the downloaded file lets the next
							// comparison see equal dates.
							localInfo.LastWriteTime = file.LastModified;
							break;
						}
					}
				}

				Populate();	
			}
		}

		private void OnFileDeleted(object sender, FTPFileTransferEventArgs e) 
		{
			if (this.realTimeUpdate) {
				if (this.fileInfos != null) {
					foreach (FTPFile file in this.fileInfos) {
						if (file.Name == e.RemoteFile) {
							// The cached listing is rebuilt without the deleted entry, and only
							// the first name match is removed.
							ArrayList updatedList = new ArrayList(this.fileInfos);
							updatedList.Remove(file);
							
							this.fileInfos = (FTPFile[]) updatedList.ToArray(typeof(FTPFile));

							Populate();
							break;
						}
					}
				}
			}
		}

		private void OnFileRenamed(object sender, FTPFileRenameEventArgs e) 
		{
			if (this.realTimeUpdate) {
				if (this.fileInfos != null && !e.Cancel) {
					foreach (FTPFile file in this.fileInfos) {
						if (file.Name == e.OldFileName) {
							// The cached entry is renamed in place, so no new listing is needed.
							file.Name = e.NewFileName;
							Populate();
							break;
						}
					}
				}
			}
		}

		private void OnChanged(object sender, System.IO.FileSystemEventArgs e) 
		{
			// These handlers run on the UI thread through SynchronizingObject. Errors are logged,
			// not rethrown, and nothing happens before the first remote listing.
			try {
				if (this.realTimeUpdate) {
					if (this.fileInfos != null) {
						Populate();
					}
				}
			} catch (Exception ex) {
				log.Error(ex);
			}
		}

		private void OnCreated(object sender, System.IO.FileSystemEventArgs e) 
		{
			try {
				if (this.realTimeUpdate) {
					if (this.fileInfos != null) {
						Populate();
					}
				}
			} catch (Exception ex) {
				log.Error(ex);
			}
		}

		private void OnDeleted(object sender, System.IO.FileSystemEventArgs e) 
		{
			try {
				if (this.realTimeUpdate) {
					if (this.fileInfos != null) {
						Populate();
					}
				}
			} catch (Exception ex) {
				log.Error(ex);
			}
		}

		private void OnRenamed(object sender, System.IO.RenamedEventArgs e) 
		{
			try {
				if (this.realTimeUpdate) {
					if (this.fileInfos != null) {
						Populate();
					}
				}
			} catch (Exception ex) {
				log.Error(ex);
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Retrieves the list item from the specified location.
		/// </summary>
		/// <param name="x">The x coordinate of the location to search for an item (expressed in client coordinates).</param>
		/// <param name="y">The y coordinate of the location to search for an item (expressed in client coordinates).</param>
		/// <returns>Null if there is no item at the location; otherwise the item at the specified location.</returns>
		public FTPSynchronizeViewItem GetItemAt(int x, int y) 
		{
			// The point is given in this control's coordinates and mapped into the list's before
			// the lookup.
			Point p = this.syncList.PointToClient(this.PointToScreen(new Point(x, y)));
			return (FTPSynchronizeViewItem) this.syncList.GetItemAt(p.X, p.Y);
		}

		/// <summary>
		/// Retrieves the rectangle representing a specific item's bounds.
		/// </summary>
		/// <param name="index">The zero-based index of the item in the ListView whose rectangle you want to retrieve.</param>
		/// <returns>The rectangle of the specified item.</returns>
		public Rectangle GetItemRect(int index) 
		{
			if (index<0 || index>=this.syncList.Items.Count)
				throw new IndexOutOfRangeException();

			Rectangle r = this.syncList.GetItemRect(index);
			Point p = this.syncList.PointToScreen(r.Location);
			// The returned bounds are in this control's coordinates, not the list's.
			return new Rectangle(this.PointToClient(p), r.Size);
		}

		/// <summary>
		/// Refreshes the list of files to synchronize.
		/// </summary>
		/// <remarks>
		/// The remote file-list is requested asynchronously and the view is repopulated when it arrives.
		/// </remarks>
		public void RefreshList() 
		{
			this.Connection.BeginGetFileInfos(new AsyncCallback(this.OnFileInfos), null);
		}

		/// <summary>
		/// Performs the actions of all checked items.
		/// </summary>
		public void Synchronize() 
		{
			// Handlers can cancel before any state is touched. The list and button are left as
			// they were.
			if (this.Synchronizing != null) {
				CancelEventArgs e = new CancelEventArgs();
				this.Synchronizing(this, e);

				if (e.Cancel) {
					return;
				}
			}

			// These stay disabled until OnTransfered sees the last queued operation finish, or
			// until the loop below ends without queuing any asynchronous operation. While
			// the list is disabled, Populate returns at once, so transfer events do not rebuild
			// the list during the run.
			this.syncList.Enabled = false;
			this.sync.Enabled = false;

			// lastQueuedPair ends up holding the pair of the last asynchronous operation queued in this
			// loop. OnTransfered treats completion of that pair as the end of the whole run.
			this.lastQueuedPair = null;

			foreach (FTPSynchronizeViewItem listItem in this.syncList.CheckedItems) {
				FTPFileSyncPair pair = listItem.SyncPair;

				string localPath = Path.Combine(this.Connection.LocalDirectory, pair.Name);
				string serverPath = this.Connection.ServerDirectory + (!this.Connection.ServerDirectory.EndsWith("/")? "/": "") + pair.Name;

				// The action run is the one recorded in rowActions when the row was built, after
				// any CompareFiles override. It is looked up by the pair, so a row whose pair is
				// not in rowActions would throw on the unboxing cast.
				switch((FTPSyncAction) rowActions[pair]) {
					case FTPSyncAction.Delete:
						// A Delete is proposed only when the source side is missing. A null local
						// file therefore means the upload direction, where the remote copy is the
						// one to delete. Otherwise it is a download-direction delete of the local
						// copy, which is done at once and synchronously.
						if (pair.LocalFile==null) {
							this.Connection.BeginDeleteFile(serverPath, new AsyncCallback(this.OnTransfered), pair);
							lastQueuedPair = pair;
						} else {
							File.Delete(localPath);
						}
						break;
					case FTPSyncAction.Download:					
						this.Connection.BeginDownloadFile(localPath, serverPath, new AsyncCallback(this.OnTransfered), pair);
						lastQueuedPair = pair;
						break;
					case FTPSyncAction.Upload:
						this.Connection.BeginUploadFile(localPath, serverPath, new AsyncCallback(this.OnTransfered), pair);
						lastQueuedPair = pair;
						break;
				}
			}

			if (this.lastQueuedPair == null) {
				if (this.Synchronized != null) {
					this.Synchronized(this, new EventArgs());
				}
				this.syncList.Enabled = true;
				this.sync.Enabled = true;
			}
		}

		/// <summary>
		/// Links this component to the given FTP connection.
		/// </summary>
		/// <param name="component">Component to link to.</param>
		public override void LinkComponent(IFTPComponent component) 
		{
			if (component is ExFTPConnection) {
				this.Connection = (ExFTPConnection) component;
			}
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Adds list items to the view.
		/// </summary>
		/// <param name="syncPairs">The file pairs for which list items should be added.</param>
		protected virtual void AddItems(FTPFileSyncPair[] syncPairs) {
			// This is cleared so that rowActions holds only the pairs of the current rebuild.
			this.rowActions.Clear();

			foreach (FTPFileSyncPair syncPair in syncPairs) {
				AddItem(syncPair);
			}
		}

		/// <summary>
		/// Adds a single list item
		/// </summary>
		/// <param name="syncPair">A pair of files for which a list item should be added.</param>
		protected virtual void AddItem(FTPFileSyncPair syncPair) {

			string defaultMatch = GetDefaultMatch(syncPair.LocalFile, syncPair.RemoteFile);
			FTPSyncAction defaultAction = GetDefaultAction(syncPair.LocalFile, syncPair.RemoteFile);

			// Hiding is decided on the default action before CompareFiles runs. A handler
			// therefore cannot bring back a hidden row, and a row it turns into None stays
			// visible.
			if (this.hideNoAction && defaultAction==FTPSyncAction.None) {
				return;
			}

			FTPCompareEventArgs args;
			if (this.CompareFiles!=null) {
				args = new FTPCompareEventArgs(syncPair, defaultAction, defaultMatch);
				CompareFiles(this, args);
				defaultAction = args.Action;
				defaultMatch = args.Match;
			}

			FTPSynchronizeViewItem item = new FTPSynchronizeViewItem();
			item.SetDateFormat(dateFormat);
			item.SetMessages(messages);
			item.SyncPair = syncPair;
			// A row starts checked exactly when its action is not None.
			item.Checked = defaultAction!=FTPSyncAction.None;

			item.Match = defaultMatch;
			item.Action = defaultAction;

			this.syncList.Items.Add(item);

			// Synchronize reads the action from here, not from the item.
			rowActions[syncPair] = defaultAction;
		}

		/// <summary>
		/// Gets the default action for synchronizing a file-pair.
		/// </summary>
		/// <param name="localFile"></param>
		/// <param name="remoteFile"></param>
		/// <returns>The default action for synchronizing the supplied file-pair.</returns>
		protected virtual FTPSyncAction GetDefaultAction(FTPFile localFile, FTPFile remoteFile) 
		{
			// The source and target depend on Direction. For UPLOAD the source is the local file
			// and the target is the remote one; for DOWNLOAD they swap.
			FTPFile source = this.direction==TransferDirection.UPLOAD? localFile: remoteFile;
			FTPFile target = this.direction==TransferDirection.DOWNLOAD? localFile: remoteFile;

			bool missingSource = source==null;
			bool missingTarget = target==null;

			// These three flags are false whenever either side is missing, so they only matter
			// once both files exist.
			bool sourceNewer = !missingSource && !missingTarget && CompareDates(source.LastModified, target.LastModified) > 0;
			bool sameDate  = !missingSource && !missingTarget && CompareDates(source.LastModified, target.LastModified) == 0;
			bool differentSize = !missingSource && !missingTarget && source.Size!=target.Size;

			FTPSyncAction otherwise = this.direction==TransferDirection.UPLOAD? FTPSyncAction.Upload: FTPSyncAction.Download;

			// The rules apply in this order. A missing source gives Delete or None. A missing
			// target gives a transfer unless TransferMatchingOnly is set. With both present,
			// TransferNewOnly gives None. IgnoreDate compares size only. Otherwise a newer source,
			// or an equal date with a different size, gives a transfer. A newer target gives None.
			if (missingSource && !missingTarget) {
				if (this.deleteIfSourceAbsent) {
					return FTPSyncAction.Delete;
				}
				return FTPSyncAction.None;
			}
			
			if (!missingSource && missingTarget) {
				if (this.transferMatchingOnly) {
					return FTPSyncAction.None;
				}
				return otherwise;
			}
			
			if (this.transferNewOnly) {
				return FTPSyncAction.None;
			}

			if (this.ignoreDate) {
				if (differentSize) {
					return otherwise;
				} else {
					return FTPSyncAction.None;
				}
			}

			// For example, uploading a local file dated 10:05 with 1200 bytes against a remote
			// 10:05 file of 1000 bytes gives Upload through the same-date branch. A local 10:00
			// file against a remote 10:05 file gives None whatever the sizes.
			if (sourceNewer) {
				return otherwise;
			} 
			
			if (sameDate) {
				if (differentSize) {
					return otherwise;
				} else {
					return FTPSyncAction.None;
				}
			}

			return FTPSyncAction.None;
		}

		/// <summary>
		/// A string describing the relationship between the source and target for the given file pair.
		/// </summary>
		/// <param name="localFile"></param>
		/// <param name="remoteFile"></param>
		/// <returns></returns>
		protected virtual string GetDefaultMatch(FTPFile localFile, FTPFile remoteFile) 
		{
			// The missing-file cases come first, so the date and size checks below never touch a
			// null file.
			if (localFile==null) {
				return this.messages.TextLocalMissing;
			} 

			if (remoteFile==null) {
				return this.messages.TextRemoteMissing;
			} 

			if (!this.ignoreDate) {
				if (CompareDates(localFile.LastModified, remoteFile.LastModified) < 0) {
					return this.messages.TextRemoteNewer;
				} 
				if (CompareDates(localFile.LastModified, remoteFile.LastModified) > 0) {
					return this.messages.TextLocalNewer;
				}
			}

			// This is reached with equal dates, or with dates ignored. For example, local 2048
			// bytes against remote 1024 bytes gives TextLocalBigger.
			if (localFile.Size > remoteFile.Size) {
				return this.messages.TextLocalBigger;
			} 
			if (localFile.Size < remoteFile.Size) {
				return this.messages.TextRemoteBigger;
			} 

			return this.messages.TextSameSizeDate;
		}

		#endregion

		#region Asynchronous Call-Back Methods

		private void OnFileInfos(IAsyncResult ar) {
			try {
				// Any exception is swallowed, so a failed listing leaves the view unchanged and
				// unreported.
				this.fileInfos = Connection.EndGetFileInfos(ar);
				Populate();
			} catch (Exception) {
			}
		}

		private void OnGetLastWriteTime(IAsyncResult ar) {
			try {
				string remoteFile = (string) ar.AsyncState;
				DateTime dateModified = Connection.EndGetLastWriteTime(ar);

				if (this.fileInfos!=null) {
					foreach (FTPFile file in this.fileInfos) {
						if (file.Name == remoteFile) {
							// The cached entry is updated with the fetched time, then the view is
							// rebuilt.
							file.AdjustDateTime(dateModified, Connection.TimeDifference);
							Populate();
							break;
						}
					}
				}
			} catch (Exception) {
			}
		}

		private void OnTransfered(IAsyncResult ar) {
			// The operation's End method passes on its error, which is logged, as the other
			// handlers here do.
			try {
				MethodIdentifier method = ((FTPTask) ar).MethodIdentifier;
				if (method == MethodIdentifier.DeleteFile) {
					Connection.EndDeleteFile(ar);
				} else if (method == MethodIdentifier.DownloadFile) {
					Connection.EndDownloadFile(ar);
				} else {
					Connection.EndUploadFile(ar);
				}
			} catch (Exception ex) {
				log.Error(ex);
			}
			// completion of the last queued operation ends the synchronization
			if (ar.AsyncState == lastQueuedPair) {
				this.lastQueuedPair = null;
				if (this.Synchronized != null) {
					this.Synchronized(this, new EventArgs());
				}
				this.syncList.Enabled = true;
				this.sync.Enabled = true;
			}
		}

		#endregion

		#region Private Methods

		private void AttachEventHandlers(ExFTPConnection connection) 
		{
			log.Debug("Adding event-handlers to {1}.{2} for connection {0}", connection.ToString(), ((this.ParentForm!=null)? this.ParentForm.Name : "?"), this.Name);

			connection.Connected += new FTPConnectionEventHandler(OnConnected);
			connection.Closed += new FTPConnectionEventHandler(this.OnClosed);
			connection.LocalDirectoryChanged += new FTPDirectoryEventHandler(this.OnLocalDirectoryChanged);
			connection.ServerDirectoryChanged += new FTPDirectoryEventHandler(this.OnServerDirectoryChanged);
			connection.LocalDirectoryChanging  +=new FTPDirectoryEventHandler(OnLocalDirectoryChanging);
			connection.ServerDirectoryChanging  +=new FTPDirectoryEventHandler(OnServerDirectoryChanging);
			connection.DirectoryListed += new FTPDirectoryListEventHandler(this.OnDirectoryListed);

			connection.Uploaded += new FTPFileTransferEventHandler(this.OnUploaded);
			connection.Downloaded += new FTPFileTransferEventHandler(this.OnDownloaded);

			connection.Deleted += new FTPFileTransferEventHandler(this.OnFileDeleted);
			connection.RenamedFile += new FTPFileRenameEventHandler(this.OnFileRenamed);
		}

		private void RemoveEventHandlers() 
		{
			log.Debug("Removing event-handlers from {1}.{2} for connection {0}", Connection.ToString(), ((this.ParentForm!=null)? this.ParentForm.Name : "?"), this.Name);

			// Removal with new delegate instances works because delegates compare equal by target
			// and method.
			Connection.Connected -= new FTPConnectionEventHandler(OnConnected);
			Connection.Closed -= new FTPConnectionEventHandler(this.OnClosed);
			Connection.LocalDirectoryChanged  -=new FTPDirectoryEventHandler(OnLocalDirectoryChanged);
			Connection.ServerDirectoryChanged  -=new FTPDirectoryEventHandler(OnServerDirectoryChanged);
			Connection.LocalDirectoryChanging  -=new FTPDirectoryEventHandler(OnLocalDirectoryChanging);
			Connection.ServerDirectoryChanging  -=new FTPDirectoryEventHandler(OnServerDirectoryChanging);
			Connection.DirectoryListed -= new FTPDirectoryListEventHandler(this.OnDirectoryListed);

			Connection.Uploaded -= new FTPFileTransferEventHandler(this.OnUploaded);
			Connection.Downloaded -= new FTPFileTransferEventHandler(this.OnDownloaded);

			Connection.Deleted -= new FTPFileTransferEventHandler(this.OnFileDeleted);
			Connection.RenamedFile -= new FTPFileRenameEventHandler(this.OnFileRenamed);
		}

		/// <summary>
		/// Nothing is built until the list is enabled and a remote listing has arrived. The list is
		/// enabled only while connected.
		/// </summary>
		private void Populate() {
			if (!syncList.Enabled || this.fileInfos==null)
				return;

			// The watcher follows the connection's current local directory on every rebuild, so
			// local changes there trigger a repopulate.
			fileSystemWatcher.Path = this.Connection.LocalDirectory;
			fileSystemWatcher.EnableRaisingEvents = true;

			Hashtable remoteFiles = new Hashtable();

			foreach (FTPFile remoteFile in this.fileInfos) {
				if (!remoteFile.Dir && PassesFilter(remoteFile.Name)) {
					// With IgnoreCase, names are keyed in upper case, so "A.txt" and "a.txt" pair
					// up. A second name with the same key overwrites the first.
					remoteFiles[this.ignoreCase? remoteFile.Name.ToUpper(): remoteFile.Name] = remoteFile;
				}
			}
			
			Hashtable localFiles = new Hashtable();

			DirectoryInfo dir = new DirectoryInfo(this.Connection.LocalDirectory);
			foreach (FileInfo file in dir.GetFiles()) {
				if (file.Exists && PassesFilter(file.Name)) {
					FTPFile localFile = new FTPFile(file.Name, file.Length, false, file.LastWriteTime);
					localFiles[this.ignoreCase? file.Name.ToUpper(): file.Name] = localFile;
				}
			}
			
			ArrayList pairs = new ArrayList();

			foreach(string key in localFiles.Keys) {
				FTPFile localFile = (FTPFile) localFiles[key];

				if(remoteFiles.ContainsKey(key)) {
					FTPFile remoteFile = (FTPFile) remoteFiles[key];
					// Matched remote entries are removed, so the loop below sees only files
					// missing locally.
					remoteFiles.Remove(key);

					// The pair name is the lookup key with a leading '/', so it is upper-cased
					// when IgnoreCase is set.
					pairs.Add(new FTPFileSyncPair("/" + key, localFile, remoteFile));
				} else {
					pairs.Add(new FTPFileSyncPair("/" + key, localFile, null));
				}
			}

			foreach (FTPFile remoteFile in remoteFiles.Values) {
				// Remote-only pairs use the remote name as listed, not the key.
				pairs.Add(new FTPFileSyncPair("/" + remoteFile.Name, null, remoteFile));
			}

			this.syncList.Items.Clear();
			
			this.syncPairs = (FTPFileSyncPair[]) pairs.ToArray(typeof(FTPFileSyncPair));
			this.AddItems(this.syncPairs);

			this.syncList.Sort();

			// This starts the debounce timer, which enables Synchronize only when some row is
			// checked.
			this.timer.Start();
		}

		/// <summary>
		/// Builds regular expressions from a filter string whose expressions are separated by semi-colons or commas.
		/// </summary>
		/// <param name="filter">Expression used to filter the file-list.</param>
		/// <param name="filterType">Type of expressions (wildcard or regular expression).</param>
		/// <param name="ignoreCase">Determines whether case is significant.</param>
		/// <returns></returns>
		private Regex[] CreateFilterExpressions(string filter, FTPFilterType filterType, bool ignoreCase) {
			// Both ';' and ',' separate patterns. An empty segment, such as after a trailing ';',
			// gives an empty pattern, which matches every name.
			string[] expressions = filter.Split(new Char[] { ';', ',' });

			Regex[] regexes = new Regex[expressions.Length];
			for (int i=0; i<expressions.Length; i++) {
				string expression = expressions[i];

				if (filterType == FTPFilterType.Wildcard) {
					// Regex metacharacters are escaped before '*' and '?' are rewritten, so the
					// inserted ".*" and "." are not escaped in turn. For example, "a+b*.txt"
					// becomes "a\+b.*\.txt".
					foreach (char c in RegularExpressionCharacters) {
						expression = expression.Replace(c.ToString(), @"\" + c);
					}
					expression = expression.Replace("*", ".*").Replace("?", ".");
				}

				// Patterns are not anchored, so IsMatch succeeds on a match anywhere in the name.
				// For example, "*.txt" becomes ".*\.txt", which also matches "a.txt.bak".
				regexes[i] = new Regex(expression, (ignoreCase? RegexOptions.IgnoreCase: RegexOptions.None));
			}

			return regexes;
		}

		/// <summary>
		/// Determines whether or not a string should be displayed to the user.
		/// </summary>
		/// <param name="value">String to test</param>
		/// <returns></returns>
		private bool PassesFilter(string value) {
			if (this.filterRegexes == null)
				return true;
			
			foreach (Regex exp in this.filterRegexes) {
				// With ExcludeFilesInFilter clear, any matching pattern keeps the name. With it
				// set, any matching pattern drops it. For example, with "*.txt;*.log" and the
				// flag set, "a.txt" is dropped.
				if (exp.IsMatch(value)) {
					return !this.excludeFilesInFilter;
				}
			}
			
			return this.excludeFilesInFilter;
		}

		/// <summary>
		/// Compares two dates, ignoring seconds if the server's times don't include them.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		private int CompareDates(DateTime x, DateTime y) {
			// When server times carry no seconds, both sides are cut to the minute, which also
			// drops milliseconds. For example, 10:05:59 and 10:05:01 compare as equal, so only
			// size decides.
			if (!this.Connection.TimeIncludesSeconds) {
				x = new DateTime(x.Year, x.Month, x.Day, x.Hour, x.Minute, 0);
				y = new DateTime(y.Year, y.Month, y.Day, y.Hour, y.Minute, 0);

				return x.Equals(y)? 0: x.CompareTo(y);
			}
			return x.CompareTo(y);
		}

		#endregion

		#region Private Class SyncItemComparer
		private class SyncItemComparer: System.Collections.IComparer {
			private Column column = Column.Action;

			public Column GetSortColumn() 
			{
				return this.column;
			}

			/// <summary>
			/// Clicking a new column sorts it ascending. Clicking the same column again reverses
			/// the order.
			/// </summary>
			public void SetSortColumn(Column value) 
			{
				if (column != value) {
					column = value;
					ascending = true;
				} else {
					this.ascending = !this.ascending;
				} 
			}

			internal enum Column {
				FileName,
				Match,
				Action,
				LocalDate,
				RemoteDate,
				LocalSize,
				RemoteSize
			}

			/// <summary>
			/// The default sort is by Action, ascending.
			/// </summary>
			public SyncItemComparer(): base() 
			{
				this.column = Column.Action;
				ascending = true;
			}

			public virtual int Compare (object x, object y) {
				FTPSynchronizeViewItem thisItem = (FTPSynchronizeViewItem) x;
				FTPSynchronizeViewItem otherItem = (FTPSynchronizeViewItem) y;

				object thisValue = GetComparisonValue(thisItem, this.column);
				object otherValue = GetComparisonValue(otherItem, this.column);
			
				Type type = thisValue.GetType();

				// File names compare ignoring case.
				int filenameCompare = String.Compare(thisItem.Text, otherItem.Text, true);
				int	matchCompare	= String.Compare(thisItem.Match, otherItem.Match, true);
				int	otherCompare	= matchCompare==0?filenameCompare: matchCompare;

				int comparison;

				if (this.column == Column.FileName) {
					comparison = filenameCompare;
				} else if (this.column == Column.Match) {
					comparison = matchCompare;
				} else if (type == typeof (DateTime)) {
					comparison = thisValue==otherValue?otherCompare:DateTime.Compare((DateTime)thisValue, (DateTime)otherValue);
				} else if (type == typeof (FTPSyncAction)) {
					// Delete rows sort first and None rows last. Upload and Download rank equally,
					// with ties broken by Match text and then by file name.
					if (thisItem.Action==otherItem.Action) {
						comparison = otherCompare;
					} else if (thisItem.Action==FTPSyncAction.None) {
						comparison = 1;
					} else if (thisItem.Action==FTPSyncAction.Delete) {
						comparison = -1;
					} else if (otherItem.Action==FTPSyncAction.None) {
						comparison = -1;
					} else if (otherItem.Action==FTPSyncAction.Delete) {
						comparison = 1;
					} else {
						comparison = otherCompare;
					}
				} else if (type == typeof(long)) {
					long thisLong = (long) thisValue;
					long otherLong = (long) otherValue;
					// Size ties fall back to the file name. A missing file counts as -1, so it
					// sorts before an empty file.
					comparison = thisLong<otherLong? -1: (thisLong>otherLong? 1: filenameCompare);
				} else {
					comparison = otherCompare;
				}

				// Descending order negates the whole result, tie-breaks included.
				return comparison * (this.ascending? 1: -1);
			}

			private object GetComparisonValue(FTPSynchronizeViewItem item, Column column) {
				FTPFileSyncPair pair = item.SyncPair;
				switch (column) {
					case Column.FileName:
						return pair.Name;
					case Column.Match:
						return item.Match;
					case Column.Action:
						return item.Action;
					case Column.LocalDate:
						// A missing side sorts as DateTime.MinValue, before any real date when
						// ascending.
						return pair.LocalFile!=null? pair.LocalFile.LastModified: DateTime.MinValue;
					case Column.RemoteDate:
						return pair.RemoteFile!=null? pair.RemoteFile.LastModified: DateTime.MinValue;
					case Column.LocalSize:
						return pair.LocalFile!=null? pair.LocalFile.Size: -1L;
					case Column.RemoteSize:
						return pair.RemoteFile!=null? pair.RemoteFile.Size: -1L;
					default:
						return null;
				}
			}

			/// <summary>
			/// The constructor overrides this initial value with true.
			/// </summary>
			private bool ascending = false;
		}
		#endregion

		#region Public Class Messages
		/// <summary>
		/// A class containing all of the messages that this component displays to users.
		/// </summary>
		public class Messages {
			#region Public Constructors
			/// <summary>
			/// Constructor
			/// </summary>
			public Messages() 
			{
			}
			#endregion

			#region Public Properties
			/// <summary>
			/// Text indicating that there is no local file with the same name as the remote file.
			/// </summary>
			[
			Localizable(true),
			Category("Text"),
			DefaultValue("Local missing"),
			Description("Text indicating that there is no local file with the same name as the remote file."),
			]
			public string TextLocalMissing 
			{
				get { return this.strLocalMissing; }
				set { this.strLocalMissing = value; }
			}

			/// <summary>
			/// Text indicating that there is no remote file with the same name as the local file.
			/// </summary>
			[
			Localizable(true),
			Category("Text"),
			DefaultValue("Remote missing"),
			Description("Text indicating that there is no remote file with the same name as the local file."),
			]
			public string TextRemoteMissing 
			{
				get { return this.strRemoteMissing; }
				set { this.strRemoteMissing = value; }
			}

			/// <summary>
			/// Text indicating that the remote file with the same name is was modified more recently than the local file.
			/// </summary>
			[
			Localizable(true),
			Category("Text"),
			DefaultValue("Remote newer"),
			Description("Text indicating that the remote file with the same name is was modified more recently than the local file."),
			]
			public string TextRemoteNewer 
			{
				get { return this.strRemoteNewer; }
				set { this.strRemoteNewer = value; }
			}

			/// <summary>
			/// Text indicating that the local file with the same name is was modified more recently than the remote file.
			/// </summary>
			[
			Localizable(true),
			Category("Text"),
			DefaultValue("Local newer"),
			Description("Text indicating that the local file with the same name is was modified more recently than the remote file."),
			]
			public string TextLocalNewer 
			{
				get { return this.strLocalNewer; }
				set { this.strLocalNewer = value; }
			}

			/// <summary>
			/// Text indicating that the local file with the same name is bigger than the remote file.
			/// </summary>
			[
			Localizable(true),
			Category("Text"),
			DefaultValue("Local bigger"),
			Description("Text indicating that the local file with the same name is bigger than the remote file."),
			]
			public string TextLocalBigger 
			{
				get { return this.strLocalBigger; }
				set { this.strLocalBigger = value; }
			}

			/// <summary>
			/// Text indicating that the remote file with the same name is bigger than the local file.
			/// </summary>
			[
			Localizable(true),
			Category("Text"),
			DefaultValue("Remote bigger"),
			Description("Text indicating that the remote file with the same name is bigger than the local file."),
			]
			public string TextRemoteBigger 
			{
				get { return this.strRemoteBigger; }
				set { this.strRemoteBigger = value; }
			}

			/// <summary>
			/// Text indicating that the remote file with the same name has the same size and date as the local file.
			/// </summary>
			[
			Localizable(true),
			Category("Text"),
			DefaultValue("Same date/size"),
			Description("Text indicating that the remote file with the same name has the same size and date as the local file."),
			]
			public string TextSameSizeDate 
			{
				get { return this.strSameSizeDate; }
				set { this.strSameSizeDate = value; }
			}

			/// <summary>
			/// Text indicating that no action is required to synchronize a given file-pair.
			/// </summary>
			[
			Localizable(true),
			Category("Text"),
			DefaultValue("None"),
			Description("Text indicating that no action is required to synchronize a given file-pair."),
			]
			public string TextActionNone 
			{
				get { return this.strActionNone; }
				set { this.strActionNone = value; }
			}

			/// <summary>
			/// Text indicating that the remote file should be download in order for a file-pair to be synchronized.
			/// </summary>
			[
			Localizable(true),
			Category("Text"),
			DefaultValue("Download"),
			Description("Text indicating that the remote file should be download in order for a file-pair to be synchronized."),
			]
			public string TextActionDownload 
			{
				get { return this.strActionDownload; }
				set { this.strActionDownload = value; }
			}

			/// <summary>
			/// Text indicating that the local file should be uploaded in order for a file-pair to be synchronized.
			/// </summary>
			[
			Localizable(true),
			Category("Text"),
			DefaultValue("Upload"),
			Description("Text indicating that the local file should be uploaded in order for a file-pair to be synchronized."),
			]
			public string TextActionUpload 
			{
				get { return this.strActionUpload; }
				set { this.strActionUpload = value; }
			}
			
			/// <summary>
			/// Text indicating that the target file should be deleted in order for a file-pair to be synchronized.
			/// </summary>
			[
			Localizable(true),
			Category("Text"),
			DefaultValue("Delete"),
			Description("Text indicating that the target file should be deleted in order for a file-pair to be synchronized."),
			]
			public string TextActionDelete 
			{
				get { return this.strActionDelete; }
				set { this.strActionDelete = value; }
			}
			#endregion

			#region Internal Methods
			internal string GetActionText(FTPSyncAction action) {
				switch(action) {
					case FTPSyncAction.Delete:
						return this.strActionDelete;
					case FTPSyncAction.Download:
						return this.strActionDownload;
					case FTPSyncAction.Upload:
						return this.strActionUpload;
					default:
						// Any action outside the three listed is shown as the None text.
						return this.strActionNone;
				}
			}
			#endregion

			#region Private Fields
			private string strLocalMissing = "Local missing";
			private string strRemoteMissing = "Remote missing";
			private string strRemoteNewer = "Remote newer";
			private string strLocalNewer = "Local newer";
			private string strLocalBigger = "Local bigger";
			private string strRemoteBigger = "Remote bigger";
			private string strSameSizeDate = "Same date/size";
			private string strActionNone = "None";
			private string strActionDownload = "Download";
			private string strActionUpload = "Upload";
			private string strActionDelete = "Delete";
			#endregion
		}
		#endregion

		#region Private Constants
		/// <summary>
		/// The backslash comes first so that backslashes added for later characters are not escaped
		/// again. '*' and '?' are absent because they are translated rather than escaped.
		/// </summary>
		private static readonly string RegularExpressionCharacters = "\\+.{}[]^$()";
		#endregion

		#region Private Fields

		private string dateFormat = "g";

		private FTPSynchronizeView.Messages	messages = new FTPSynchronizeView.Messages();

		private FileSystemWatcher fileSystemWatcher;

		private FTPFileSyncPair[] syncPairs;
		private Hashtable rowActions = new Hashtable();

		private Regex[] filterRegexes = null;

		private FTPFileSyncPair lastQueuedPair = null;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView syncList;
		private System.Windows.Forms.ColumnHeader columnFileName;
		private System.Windows.Forms.ColumnHeader columnMatch;
		private System.Windows.Forms.ColumnHeader columnAction;
		private System.Windows.Forms.TextBox localDir;
		private System.Windows.Forms.Label localDirLabel;
		private System.Windows.Forms.TextBox remoteDir;
		private System.Windows.Forms.Label remoteDirLabel;
		private System.Windows.Forms.ColumnHeader columnLocalDate;
		private System.Windows.Forms.ColumnHeader columnRemoteDate;
		private System.Windows.Forms.ColumnHeader columnLocalSize;
		private System.Windows.Forms.Label warningLabel;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Panel controlPanel;
		private System.Windows.Forms.Panel localDirPanel;
		private System.Windows.Forms.Panel remoteDirPanel;
		private System.Windows.Forms.Button directionButton;
		private System.Windows.Forms.ImageList buttonImages;
		private System.Windows.Forms.Button sync;
		private System.Windows.Forms.Panel dirPanel;
		private System.Windows.Forms.ColumnHeader columnRemoteSize;
		#endregion
	}
}
