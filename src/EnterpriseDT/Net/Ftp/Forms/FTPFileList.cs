using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Provides a standard implementation of a file-list.
	/// </summary>
	[Obsolete("This component is no longer supported.")]
	public abstract class FTPFileList : FTPControl
	{
		//========================================================================================
		#region Class data
		private static Logger	logger = Logger.GetLogger("FTPFileList");

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// True if parent-dir ('..') option is to be shown.
		/// </summary>
		protected internal bool showParentDir = true;
		/// <summary>
		/// True if item icons are to be shown.
		/// </summary>
		protected internal bool showItemIcons = true;
		/// <summary>
		/// List of icons for files.
		/// </summary>
		protected internal System.Windows.Forms.ImageList	fileIconList;
		/// <summary>
		/// ListView used to display files.
		/// </summary>
		protected internal System.Windows.Forms.ListView fileListView;
		/// <summary>
		/// Name column.
		/// </summary>
		protected internal FTPColumnHeader nameColumn;
		/// <summary>
		/// Size column.
		/// </summary>
		protected internal FTPColumnHeader sizeColumn;
		/// <summary>
		/// Date colum.
		/// </summary>
		protected internal FTPDateColumnHeader dateColumn;
		/// <summary>
		/// Context-menu for files.
		/// </summary>
		protected internal System.Windows.Forms.ContextMenu itemMenu;
		/// <summary>
		/// Menu-item for selection of file.
		/// </summary>
		protected internal System.Windows.Forms.MenuItem	uploadMenuItem;
		/// <summary>
		/// Menu-item for selection of download.
		/// </summary>
		protected internal System.Windows.Forms.MenuItem	downloadMenuItem;
		/// <summary>
		/// Menu-item for deletion of file.
		/// </summary>
		protected internal System.Windows.Forms.MenuItem	deleteMenuItem;
		/// <summary>
		/// Menu-item for renaming of file.
		/// </summary>
		protected internal System.Windows.Forms.MenuItem	renameMenuItem;
		/// <summary>
		/// Menu-item for creation of directory.
		/// </summary>
		protected internal System.Windows.Forms.MenuItem	createDirMenuItem;
		/// <summary>
		/// Panel for directory shown at top of control.
		/// </summary>
		protected internal System.Windows.Forms.Panel		dirPanel;
		/// <summary>
		/// True if context menu is allowed.
		/// </summary>
		private bool										allowContextMenu = true;
		/// <summary>
		/// True if delete allowed.
		/// </summary>
		private bool										allowDeletes = true;
		/// <summary>
		/// True if creation of directories allowed.
		/// </summary>
		private bool										allowCreateDirs = true;
		/// <summary>
		/// True if prompt user on delete.
		/// </summary>
		private bool										promptOnDelete = true;
		/// <summary>
		/// True if downloads allowed.
		/// </summary>
		private bool										allowDownloads = true;
		/// <summary>
		/// True if uploads allowed.
		/// </summary>
		private bool										allowUploads = true;
		/// <summary>
		/// True if directories are to be shown.
		/// </summary>
		private bool										showDirs = true;
		/// <summary>
		/// Filter used to select files based on a wildcard.
		/// </summary>
		private WildcardFilter								filenameFilter = new WildcardFilter("*");
		/// <summary>
		/// Custom filter.
		/// </summary>
		private FileFilter									customFilter = null;
		/// <summary>
		/// Messages used in text shown to user.
		/// </summary>
		private Messages									messages = new Messages();
		/// <summary>
		/// Label indicating warning message.
		/// </summary>
		private System.Windows.Forms.Label warningLabel;
		/// <summary>
		/// Map of extension-to-icon image.
		/// </summary>
		private Hashtable iconMap = new Hashtable();
		/// <summary>
		/// Raised for delete that is about to take place.
		/// </summary>
		private System.ComponentModel.CancelEventHandler DeletingFileE = null;
		/// <summary>
		/// Raised after a item label is edited.
		/// </summary>
		private System.Windows.Forms.LabelEditEventHandler AfterLabelEditE = null;
		#endregion
		//========================================================================================
		#region Constructor-related
		/// <summary>
		/// Create a new file-list.
		/// </summary>
		public FTPFileList() : base()
		{
			// Required designer variable
			InitializeComponent();

			// Intialize columns
			nameColumn = new FTPColumnHeader(fileListView, FTPColumnHeader.ColumnType.Name);
			// Columns are added as Name, Size, Date. The resize handler stretches index 0, so Name
			// must stay first.
			nameColumn.Text = "Name";
			nameColumn.Width = 120;
			fileListView.Columns.Add(nameColumn);

			sizeColumn = new FTPColumnHeader(fileListView, FTPColumnHeader.ColumnType.Size);
			sizeColumn.Text = "Size";
			sizeColumn.TextAlign = HorizontalAlignment.Right;
			sizeColumn.Width = 60;
			fileListView.Columns.Add(sizeColumn);

			dateColumn = new FTPDateColumnHeader(fileListView, FTPColumnHeader.ColumnType.Date);
			dateColumn.Text = "Date";
			dateColumn.Width = 120;
			fileListView.Columns.Add(dateColumn);

			// Install default sorter
			fileListView.ListViewItemSorter = new FTPFileListSorter(nameColumn);
		}

		/// <summary>
		/// Clean-up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// components owns fileIconList, so this also disposes the icon images.
					components.Dispose();
				}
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
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FTPFileList));
			this.dirPanel = new System.Windows.Forms.Panel();
			this.fileIconList = new System.Windows.Forms.ImageList(this.components);
			this.fileListView = new System.Windows.Forms.ListView();
			this.warningLabel = new System.Windows.Forms.Label();
			this.itemMenu = new System.Windows.Forms.ContextMenu();
			this.uploadMenuItem = new System.Windows.Forms.MenuItem();
			this.downloadMenuItem = new System.Windows.Forms.MenuItem();
			this.renameMenuItem = new System.Windows.Forms.MenuItem();
			this.deleteMenuItem = new System.Windows.Forms.MenuItem();
			this.createDirMenuItem = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// dirPanel
			// 
			this.dirPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.dirPanel.Location = new System.Drawing.Point(0, 16);
			this.dirPanel.Name = "dirPanel";
			this.dirPanel.Size = new System.Drawing.Size(321, 20);
			this.dirPanel.TabIndex = 7;
			// 
			// fileListView
			// 
			this.fileListView.AllowDrop = true;
			this.fileListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileListView.LabelEdit = true;
			this.fileListView.Location = new System.Drawing.Point(0, 41);
			this.fileListView.Name = "fileListView";
			this.fileListView.OwnerDraw = true;
			this.fileListView.Size = new System.Drawing.Size(321, 59);
			this.fileListView.SmallImageList = this.fileIconList;
			this.fileListView.TabIndex = 6;
			this.fileListView.View = System.Windows.Forms.View.Details;
			this.fileListView.DoubleClick += new System.EventHandler(this.fileListView_DoubleClick);
			this.fileListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fileListView_MouseUp);
			this.fileListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.fileListView_KeyUp);
			this.fileListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.fileListView_AfterLabelEdit);
			this.fileListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.fileListView_ColumnClick);
			this.fileListView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.fileListView_DrawColumnHeader);
			this.fileListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.fileListView_DrawItem);
			this.fileListView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.fileListView_DrawSubItem);
			this.fileListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.fileListView_ItemDrag);
			// 
			// warningLabel
			// 
			this.warningLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.warningLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.warningLabel.ForeColor = System.Drawing.Color.Red;
			this.warningLabel.Location = new System.Drawing.Point(0, 0);
			this.warningLabel.Name = "warningLabel";
			this.warningLabel.Size = new System.Drawing.Size(321, 16);
			this.warningLabel.TabIndex = 7;
			this.warningLabel.Text = "FTP Connection property not set";
			this.warningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.warningLabel.Visible = false;
			// 
			// itemMenu
			// 
			this.itemMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.uploadMenuItem,
																					 this.downloadMenuItem,
																					 this.renameMenuItem,
																					 this.deleteMenuItem,
																					 this.createDirMenuItem});
			// 
			// uploadMenuItem
			// 
			this.uploadMenuItem.Index = 0;
			this.uploadMenuItem.Text = "Upload";
			this.uploadMenuItem.Click += new System.EventHandler(this.uploadMenuItem_Click);
			// 
			// downloadMenuItem
			// 
			this.downloadMenuItem.Index = 1;
			this.downloadMenuItem.Text = "Download";
			this.downloadMenuItem.Click += new System.EventHandler(this.downloadMenuItem_Click);
			// 
			// renameMenuItem
			// 
			this.renameMenuItem.Index = 2;
			this.renameMenuItem.Text = "Rename";
			this.renameMenuItem.Click += new System.EventHandler(this.renameMenuItem_Click);
			// 
			// deleteMenuItem
			// 
			this.deleteMenuItem.Index = 3;
			this.deleteMenuItem.Text = "Delete";
			this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
			// 
			// createDirMenuItem
			// 
			this.createDirMenuItem.Index = 4;
			this.createDirMenuItem.Text = "New Folder";
			this.createDirMenuItem.Click += new System.EventHandler(this.createDirMenuItem_Click);
			// 
			// fileIconList
			// 
			this.fileIconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.fileIconList.ImageSize = new System.Drawing.Size(16, 16);
			this.fileIconList.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("fileIconList.ImageStream")));
			this.fileIconList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// FTPFileList
			// 
			this.AllowDrop = true;
			this.Controls.Add(this.fileListView);
			this.Controls.Add(this.dirPanel);
			this.Controls.Add(this.warningLabel);
			this.Name = "FTPFileList";
			this.Size = new System.Drawing.Size(321, 100);
			this.Resize += new System.EventHandler(this.FileListControl_Resize);
			this.Load += new System.EventHandler(this.FTPFileList_Load);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		//========================================================================================
		#region Properties
		/// <summary>
		/// Background image.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		/// <summary>
		/// Empty 'Text' property.
		/// </summary>
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Note: Empty setter is required for attribute use
				// otherwise property browser for file-list will not show value.
				base.Text = value;
				// The text is passed on to the inner list view as well.
				fileListView.Text = value;
			}
		}
		#region File-list
		/// <summary>
		/// Determines whether or not check-boxes are displayed.
		/// </summary>
		[Description("Determines whether or not check-boxes are displayed.")]
		[Category("Appearance")]
		[DefaultValue(false)]
		public bool CheckBoxes
		{
			get
			{
				return fileListView.CheckBoxes;
			}
			set
			{
				fileListView.CheckBoxes = value;
			}
		}

		/// <summary>
		/// Controls appearance of name-column.
		/// </summary>
		[Category("Appearance"), Description("Controls appearance of name-column.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FTPColumnHeader ColumnName
		{
			get
			{
				return nameColumn;
			}
		}

		/// <summary>
		/// Controls appearance of size-column.
		/// </summary>
		[Category("Appearance"), Description("Controls appearance of size-column.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FTPColumnHeader ColumnSize
		{
			get
			{
				return sizeColumn;
			}
		}

		/// <summary>
		/// Controls appearance of date-column.
		/// </summary>
		[Category("Appearance"), Description("Controls appearance of date-column.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FTPDateColumnHeader ColumnDate
		{
			get
			{
				return dateColumn;
			}
		}

		/// <summary>
		/// Determines whether or not the directory panel is visible.
		/// </summary>
		[Category("Appearance"), Description("Determines whether or not the directory panel is visible.")]
		public bool DirectoryPanelVisible
		{
			get
			{
				return dirPanel.Visible;
			}
			set
			{
				dirPanel.Visible = value;
			}
		}

		/// <summary>
		/// Determines whether full rows are selectable (true) or just the file-name (false).
		/// </summary>
		[Category("Appearance"), Description("Determines whether full rows are selectable (true) or just the file-name (false).")]
		[DefaultValue(false)]
		public bool FullRowSelect
		{
			get
			{
				return fileListView.FullRowSelect;
			}
			set
			{
				fileListView.FullRowSelect = value;
			}
		}

		/// <summary>
		/// Displays lines around items when View=Details.
		/// </summary>
		[Category("Appearance"), Description("Displays lines around items when View=Details.")]
		[DefaultValue(false)]
		public bool GridLines
		{
			get
			{
				return fileListView.GridLines;
			}
			set
			{
				fileListView.GridLines = value;
			}
		}

		/// <summary>
		/// Background color of the file-list.
		/// </summary>
		[Category("Appearance"), Description("Background color of the file-list.")]
		public Color ListBackColor
		{
			get
			{
				return fileListView.BackColor;
			}
			set
			{
				fileListView.BackColor = value;
			}
		}

		/// <summary>
		/// Determines whether or not icons are displayed.
		/// </summary>
		[Description("Determines whether or not icons are displayed.")]
		[Category("Appearance")]
		[DefaultValue(true)]
		public bool ShowIcons
		{
			get
			{
				return showItemIcons;
			}
			set
			{
				showItemIcons = value;
			}
		}

		/// <summary>
		/// Selects the style in which the file-list is displayed.
		/// </summary>
		[Category("Appearance"), Description("Selects the style in which the file-list is displayed.")]
		[DefaultValue(System.Windows.Forms.View.Details)]
		public View View
		{
			get
			{
				return fileListView.View;
			}
			set
			{
				fileListView.View = value;
			}
		}
		#endregion
		#region File-list behaviour

		/// <summary>
		/// Determines the user-action required to select a file.
		/// </summary>
		[Category("Behavior"), Description("Determines the user-action required to select a file.")]
		[DefaultValue(System.Windows.Forms.ItemActivation.Standard)]
		public ItemActivation Activation
		{
			get
			{
				return fileListView.Activation;
			}
			set
			{
				fileListView.Activation = value;
			}
		}

		/// <summary>
		/// Determines whether or not the user is allowed to reorder columns.
		/// </summary>
		[Category("Behavior"), Description("Determines whether or not the user is allowed to reorder columns.")]
		[DefaultValue(false)]
		public bool AllowColumnReorder
		{
			get
			{
				return fileListView.AllowColumnReorder;
			}
			set
			{
				fileListView.AllowColumnReorder = value;
			}
		}

		/// <summary>
		/// Allow context menu on right-click.
		/// </summary>
		[Category("Behavior"), Description("Allow context menu on right-click.")]
		[DefaultValue(true)]
		public bool AllowContextMenu
		{
			get
			{
				return allowContextMenu;
			}
			set
			{
				allowContextMenu = value;
			}
		}

		/// <summary>
		/// Allow deletion of files via the delete key.
		/// </summary>
		[Category("Behavior"), Description("Allow deletion of files via the delete key.")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.All)]
		public virtual bool AllowDelete
		{
			get
			{
				return allowDeletes;
			}
			set
			{
				allowDeletes = value;
			}
		}

		/// <summary>
		/// Indicates whether or not downloading of files is permitted.
		/// </summary>
		[Category("Behavior"), Description("Indicates whether or not downloading of files is permitted.")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.All)]
		public virtual bool AllowDownload
		{
			get
			{
				return allowDownloads;
			}
			set
			{
				allowDownloads = value;
			}
		}

		/// <summary>
		/// Indicates whether or not uploading of files is permitted.
		/// </summary>
		[Category("Behavior"), Description("Indicates whether or not uploading of files is permitted.")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.All)]
		public virtual bool AllowUpload
		{
			get
			{
				return allowUploads;
			}
			set
			{
				allowUploads = value;
			}
		}

		/// <summary>
		/// Allow creation of directories.
		/// </summary>
		[Category("Behavior"), Description("Allow creation of directories.")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.All)]
		public virtual bool AllowCreateDirectory
		{
			get
			{
				return allowCreateDirs;
			}
			set
			{
				allowCreateDirs = value;
			}
		}

		/// <summary>
		/// Allow drag and drop between a local source/target and an FTP source/target.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool AllowDrop
		{
			get
			{
				return fileListView.AllowDrop;
			}
			set
			{
				fileListView.AllowDrop = value;
			}
		}
		
		/// <summary>
		/// Allow renaming of files via label editing.
		/// </summary>
		[Category("Behavior"), Description("Allow renaming of files via label editing.")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.All)]
		public virtual bool AllowRename
		{
			get
			{
				return fileListView.LabelEdit;
			}
			set
			{
				fileListView.LabelEdit = value;
			}
		}

		/// <summary>
		/// FTP connection to use for FTP operations.
		/// </summary>
		[Category("Behavior"), Description("FTP connection to use for FTP operations.")]
		[DefaultValue(null)]
		public override ExFTPConnection Connection
		{
			get
			{
				return base.Connection;
			}
			set
			{
				base.Connection = value;
				// The missing-connection warning is shown only at design time.
				if (base.DesignMode)
				{
					warningLabel.Visible = (Connection == null);
					warningLabel.BringToFront();
				}
				// Gives any non-null connection a back-reference to this control.
				if (Connection != null)
					Connection.ParentControl = this;
			}
		}

		/// <summary>
		/// Sytle of headers used when View=Details.
		/// </summary>
		[Category("Behavior"), Description("Style of headers used when View=Details.")]
		[DefaultValue(ColumnHeaderStyle.Clickable)]
		public ColumnHeaderStyle HeaderStyle
		{
			get
			{
				return fileListView.HeaderStyle;
			}
			set
			{
				fileListView.HeaderStyle = value;
			}
		}

		/// <summary>
		/// Determines whether highlighting is removed when the control loses focus.
		/// </summary>
		[Category("Behavior"), Description("Determines whether highlighting is removed when the control loses focus.")]
		[DefaultValue(true)]
		public bool HideSelection
		{
			get
			{
				return fileListView.HideSelection;
			}
			set
			{
				fileListView.HideSelection = value;
			}
		}

		/// <summary>
		/// Determines whether or not files may be selected by hovering over them with the mouse.
		/// </summary>
		[Category("Behavior"), Description("Determines whether or not files may be selected by hovering over them with the mouse.")]
		[DefaultValue(false)]
		public bool HoverSelection
		{
			get
			{
				return fileListView.HoverSelection;
			}
			set
			{
				fileListView.HoverSelection = value;
			}
		}

		/// <summary>
		/// Determines whether or not text can wrap to a new line.
		/// </summary>
		[Category("Behavior"), Description("Determines whether or not text can wrap to a new line.")]
		[DefaultValue(true)]
		[Localizable(true)]
		public bool LabelWrap
		{
			get
			{
				return fileListView.LabelWrap;
			}
			set
			{
				fileListView.LabelWrap = value;
			}
		}

		/// <summary>
		/// Images used when View=Icon
		/// </summary>
		[Category("Behavior"), Description("Images used when View=Icon")]
		[DefaultValue(null)]
		public ImageList LargeImageList
		{
			get
			{
				return fileListView.LargeImageList;
			}
			set
			{
				fileListView.LargeImageList = value;
			}
		}
		
		/// <summary>
		/// Determines whether or not multiple files may be selected.
		/// </summary>
		[Category("Behavior"), Description("Determines whether or not multiple files may be selected.")]
		[DefaultValue(true)]
		public bool MultiSelect
		{
			get
			{
				return fileListView.MultiSelect;
			}
			set
			{
				fileListView.MultiSelect = value;
			}
		}

		/// <summary>
		/// Determines whether or not the user is prompted before a file is deleted.
		/// </summary>
		[Category("Behavior"), Description("Determines whether or not the user is prompted before a file is deleted.")]
		public bool PromptOnDelete
		{
			get
			{
				return promptOnDelete;
			}
			set
			{
				promptOnDelete = value;
			}
		}

		/// <summary>
		/// Determines whether or not scroll-bars will be displayed.
		/// </summary>
		[Category("Behavior"), Description("Determines whether or not scroll-bars will be displayed.")]
		[DefaultValue(true)]
		public bool Scrollable
		{
			get
			{
				return fileListView.Scrollable;
			}
			set
			{
				fileListView.Scrollable = value;
			}
		}

		/// <summary>
		/// Contains the index of each file that has been selected (cannot be bound in the designer)
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.ListView.SelectedIndexCollection SelectedIndices
		{
			get
			{
				return fileListView.SelectedIndices;
			}
		}

		/// <summary>
		/// Determines whether or not directories are displayed.
		/// </summary>
		[Category("Behavior"), Description("Determines whether or not directories are displayed.")]
		[DefaultValue(true)]
		public bool ShowDirectories
		{
			get
			{
				return showDirs;
			}
			set
			{
				showDirs = value;
			}
		}

		/// <summary>
		/// Determines whether or not an entry for the parent directory ('..') is displayed.
		/// </summary>
		[Category("Behavior"), Description("Determines whether or not an entry for the parent directory ('..') is displayed.")]
		[DefaultValue(true)]
		public bool ShowParentDirEllipsis
		{
			get
			{
				return showParentDir;
			}
			set
			{
				showParentDir = value;
			}
		}

		/// <summary>
		/// Images used when View is Details, List or SmallIcon.
		/// </summary>
		[Category("Behavior"), Description("Images used when View is Details, List or SmallIcon.")]
		[DefaultValue(null)]
		public ImageList SmallImageList
		{
			get
			{
				return fileListView.SmallImageList;
			}
			set
			{
				fileListView.SmallImageList = value;
			}
		}

		/// <summary>
		/// Order in which files should be sorted.
		/// </summary>
		[Category("Behavior"), Description("Order in which files should be sorted.")]
		[DefaultValue(System.Windows.Forms.SortOrder.Ascending)]
		public SortOrder Sorting
		{
			get
			{
				// Casts without a type check, so it throws unless the sorter is an
				// FTPFileListSorter. In the setter, any value but Descending, including None,
				// means ascending.
				return ((FTPFileListSorter)fileListView.ListViewItemSorter).Ascending ? SortOrder.Ascending : SortOrder.Descending;
			}
			set
			{
				((FTPFileListSorter)fileListView.ListViewItemSorter).Ascending = 
					( value != SortOrder.Descending );
			}
		}

		/// <summary>
		/// Text messages displayed to user.
		/// </summary>
		[Category("Behavior"), Description("Text messages displayed to user.")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Messages UserMessages
		{
			get
			{
				return messages;
			}
		}

		/// <summary>
		/// Used to filter the files being displayed. '?' matches any single character and '*' matches zero or more characters.
		/// </summary>
		[Category("Behavior"), Description("Used to filter the files being displayed. '?' matches any single character and '*' matches zero or more characters.")]
		[DefaultValue("*")]
		public string WildcardFilter
		{
			get
			{
				return filenameFilter.Wildcard;
			}
			set
			{
				filenameFilter = new WildcardFilter(value);
			}
		}

		/// <summary>
		/// Column to use for sorting.
		/// </summary>
		[Category("Behavior"), Description("Column to use for sorting.")]
		[DefaultValue(FTPColumnHeader.ColumnType.Name)]
		public FTPColumnHeader.ColumnType SortColumn
		{
			get
			{
				if (!(fileListView.ListViewItemSorter is FTPFileListSorter))
					throw new ApplicationException("SortColumn may only be accessed if ListViewItemSorter is of type FTPFileListSorter");
				return ((FTPFileListSorter)fileListView.ListViewItemSorter).SortColumn.Type;
			}

			set
			{
				if (!(fileListView.ListViewItemSorter is FTPFileListSorter))
					throw new ApplicationException("SortColumn may only be accessed if ListViewItemSorter is of type FTPFileListSorter");
				// Only updates the sorter; the list is not re-sorted until Sort runs, for example
				// on a header click.
				switch (value)
				{
					case FTPColumnHeader.ColumnType.Name:
						((FTPFileListSorter)fileListView.ListViewItemSorter).SortColumn = ColumnName;
						break;
					case FTPColumnHeader.ColumnType.Date:
						((FTPFileListSorter)fileListView.ListViewItemSorter).SortColumn = ColumnDate;
						break;
					case FTPColumnHeader.ColumnType.Size:
						((FTPFileListSorter)fileListView.ListViewItemSorter).SortColumn = ColumnSize;
						break;
				}
			}
		}

		/// <summary>
		/// Direction in which the column will be sorted.
		/// </summary>
		[Category("Behavior"), Description("Direction in which the column will be sorted.")]
		[DefaultValue(true)]
		public bool SortAscending
		{
			get
			{
				if (!(fileListView.ListViewItemSorter is FTPFileListSorter))
					throw new ApplicationException("SortAscending may only be accessed if ListViewItemSorter is of type FTPFileListSorter");
				return ((FTPFileListSorter)fileListView.ListViewItemSorter).Ascending;
			}
			set
			{
				if (!(fileListView.ListViewItemSorter is FTPFileListSorter))
					throw new ApplicationException("SortAscending may only be accessed if ListViewItemSorter is of type FTPFileListSorter");
				((FTPFileListSorter)fileListView.ListViewItemSorter).Ascending = value;
			}
		}

		/// <summary>
		/// Should directories be shown before files?
		/// </summary>
		[Category("Behavior"), Description("Should directories be shown before files?")]
		[DefaultValue(true)]
		public bool SortDirsPrecedeFiles
		{
			get
			{
				if (!(fileListView.ListViewItemSorter is FTPFileListSorter))
					throw new ApplicationException("SortAscending may only be accessed if ListViewItemSorter is of type FTPFileListSorter");
				return ((FTPFileListSorter)fileListView.ListViewItemSorter).DirsPrecedeFiles;
			}
			set
			{
				if (!(fileListView.ListViewItemSorter is FTPFileListSorter))
					throw new ApplicationException("SortAscending may only be accessed if ListViewItemSorter is of type FTPFileListSorter");
				((FTPFileListSorter)fileListView.ListViewItemSorter).DirsPrecedeFiles = value;
			}
		}
		#endregion
		#region File-list design
		/// <summary>
		/// Context menu shown on right-click.
		/// </summary>
		[Category("Components"), Description("Context menu shown on right-click.")]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContextMenu Menu
		{
			get
			{
				return itemMenu;
			}
		}

		/// <summary>
		/// Menu-item representing uploads.
		/// </summary>
		[Category("Components"), Description("Menu-item representing uploads.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuItem MenuItemUpload
		{
			get
			{
				return uploadMenuItem;
			}
		}

		/// <summary>
		/// Menu-item representing downloads.
		/// </summary>
		[Category("Components"), Description("Menu-item representing downloads.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuItem MenuItemDownload
		{
			get
			{
				return downloadMenuItem;
			}
		}

		/// <summary>
		/// Menu-item representing renaming.
		/// </summary>
		[Category("Components"), Description("Menu-item representing renaming.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuItem MenuItemRename
		{
			get
			{
				return renameMenuItem;
			}
		}

		/// <summary>
		/// Menu-item representing directory creation.
		/// </summary>
		[Category("Components"), Description("Menu-item representing directory creation.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuItem MenuItemCreateDirectory
		{
			get
			{
				return createDirMenuItem;
			}
		}

		/// <summary>
		/// Menu-item representing deleting.
		/// </summary>
		[Category("Components"), Description("Menu-item representing deleting.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuItem MenuItemDelete
		{
			get
			{
				return deleteMenuItem;
			}
		}
		#endregion
		#region Derived ListView properties
		/// <summary>
		/// List of check-files if CheckBoxes is true
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.ListView.CheckedIndexCollection CheckedIndices
		{
			get
			{
				return fileListView.CheckedIndices;
			}
		}

		/// <summary>
		/// List of files that have been checked.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.ListView.CheckedListViewItemCollection CheckedItems
		{
			get
			{
				return fileListView.CheckedItems;
			}
		}

		/// <summary>
		/// List of column-headers.  Column headers shown only be shown if View=Details.
		/// </summary>
		[Browsable(false), MergableProperty(false)]
		public ListView.ColumnHeaderCollection Columns
		{
			get
			{
				return fileListView.Columns;
			}
		}

		/// <summary>
		/// Filter used to determine which files to show (overrides WildcardFilter).
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		public FileFilter CustomFilter
		{
			get
			{
				return customFilter;
			}
			set
			{
				customFilter = value;
			}
		}

		/// <summary>
		/// List of FTP file list items.
		/// </summary>
		[Browsable(false), MergableProperty(false)]
		public FTPFileListItem[] FileItems
		{
			get
			{
				// Every entry in Items must be an FTPFileListItem, or this conversion throws; the
				// typed foreach loops elsewhere have the same need. Returns a new array in Items
				// order on each call.
				return (FTPFileListItem[]) (new ArrayList(fileListView.Items)).ToArray(typeof(FTPFileListItem));
			}
		}

		/// <summary>
		/// File list item with the focus.
		/// </summary>
		[Browsable(false), MergableProperty(false)]
		public FTPFileListItem FocusedFile
		{
			get
			{
				// Null when no item has the focus.
				return (FTPFileListItem) fileListView.FocusedItem;
			}
		}

		/// <summary>
		/// Sorter used to sort a ListView control.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Collections.IComparer ListViewItemSorter
		{
			get
			{
				return fileListView.ListViewItemSorter;
			}
			set
			{
				fileListView.ListViewItemSorter = value;
			}
		}

		/// <summary>
		/// Selected FTP file list items.
		/// </summary>
		[Browsable(false), MergableProperty(false)]
		public FTPFileListItem[] SelectedFileItems
		{
			get
			{
				ArrayList selected = new ArrayList();
				foreach (FTPFileListItem item in fileListView.SelectedItems)
				{
					// "." and ".." are never returned, so rename, delete, transfer and drag
					// through this list cannot act on them. A new array is built on every read.
					if ( !(item.FileInfo.Name == "." || item.FileInfo.Name == "..") )
						selected.Add(item);
				}
				return (FTPFileListItem[]) selected.ToArray(typeof(FTPFileListItem));
			}
		}

		/// <summary>
		/// First visible item.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.ListViewItem TopItem
		{
			get
			{
				return fileListView.TopItem;
			}
		}
		#endregion
		#region Derived ListView Events
		/// <summary>
		/// Occurs before a file is deleted.  Use SelectedFiles to see which files will be deleted.
		/// </summary>
		[Category("Behavior"), Description("Occurs before a file is deleted.  Use SelectedFiles to see which files will be deleted.")]
		public event System.ComponentModel.CancelEventHandler DeletingFile
		{
			add
			{
				DeletingFileE += value;
			}
			remove
			{
				DeletingFileE -= value;
			}
		}

		/// <summary>
		/// Occurs after a label has been edited but before the corresponding file is renamed.
		/// </summary>
		[Category("Behavior"), Description("Occurs after a label has been edited but before the corresponding file is renamed.")]
		public event System.Windows.Forms.LabelEditEventHandler AfterLabelEdit
		{
			add
			{
				AfterLabelEditE += value;
			}
			remove
			{
				AfterLabelEditE -= value;
			}
		}

		/// <summary>
		/// Occurs when the selected index has been changed.
		/// </summary>
		[Category("Behavior"), Description("Occurs when the selected index has been changed.")]
		public event System.EventHandler SelectedIndexChanged
		{
			add
			{
				fileListView.SelectedIndexChanged += value;
			}
			remove
			{
				fileListView.SelectedIndexChanged -= value;
			}
		}

		/// <summary>
		/// Occurs when the check state of an item changes.
		/// </summary>
		[Category("Behavior"), Description("Occurs when the check state of an item changes.")]
		public event System.Windows.Forms.ItemCheckEventHandler ItemCheck
		{
			add
			{
				fileListView.ItemCheck += value;
			}
			remove
			{
				fileListView.ItemCheck -= value;
			}
		}

		/// <summary>
		/// Occurs when the checked state of an item changes.
		/// </summary>
		[Category("Behavior"), Description("Occurs when the checked state of an item changes.")]
		public event System.Windows.Forms.ItemCheckedEventHandler ItemChecked
		{
			add
			{
				fileListView.ItemChecked += value;
			}
			remove
			{
				fileListView.ItemChecked -= value;
			}
		}
		#endregion
		#endregion
		//========================================================================================
		#region Control handlers
		private void FTPFileList_Load(object sender, System.EventArgs e)
		{
			if (DesignMode)
			{
				// In the designer, determines ExFTPConnection to be used.
				// ExFTPConnection associated with the control is set by reverse-assignment (in ExFTPConnection)
				if (Container != null)
				if (Connection == null)
				{
					foreach (object obj in Container.Components)
					{
						if (obj is ExFTPConnection)
						{
							// In the designer, the first ExFTPConnection found in the container is
							// linked, and only when none is set yet.
							Connection = (ExFTPConnection)obj;
							break;
						}
					}
				}
				warningLabel.Visible = (Connection == null);
				warningLabel.BringToFront();

				// These sample rows preview the columns and icons in the designer only.
				fileListView.Items.Add(CreateListViewItem("Directory", true, 0, DateTime.Now));
				fileListView.Items.Add(CreateListViewItem("File", false, 1024, DateTime.Now));
			}
			else
			{
				// Menu items are enabled once at load from the Allow properties. Those setters
				// only store a value, so later changes do not reach the menu. The delete and
				// rename handlers check their property again when clicked.
				uploadMenuItem.Enabled = AllowUpload;
				downloadMenuItem.Enabled = AllowDownload;
				deleteMenuItem.Enabled = AllowDelete;
				renameMenuItem.Enabled = AllowRename;
				createDirMenuItem.Enabled = AllowCreateDirectory;
			}
		}

		private void FileListControl_Resize(object sender, System.EventArgs e)
		{
			// Meed to resize name-column to fit width of control because default
			// behaviour of list-view is to extend right column when all columns
			// cannot fit in width.
			int otherColumnWidths = 0;
			// Column 0 is the one being resized, so only the others are summed. Example: other
			// columns of 60 and 120 in a client width of 321 give the name column 321 - 180 - 17 =
			// 124.
			for (int i=1; i<fileListView.Columns.Count; ++i)
				otherColumnWidths += fileListView.Columns[i].Width;
			if (fileListView.Columns.Count > 0)
				fileListView.Columns[0].Width = fileListView.ClientRectangle.Width - otherColumnWidths - 17;	// 17 is vertical scrollbar width
		}

		/// <summary>
		/// Handle change of column-sorting
		/// </summary>
		protected virtual void fileListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if (fileListView.ListViewItemSorter is FTPFileListSorter)
			{
				FTPFileListSorter sorter = (FTPFileListSorter) fileListView.ListViewItemSorter;
				// Clicking the current sort column flips the direction; any other column becomes
				// the sort column, ascending. The cast below requires every column to be an
				// FTPColumnHeader.
				int index = fileListView.Columns.IndexOf(sorter.SortColumn);
				// Update FTPFileListSorter
				if (e.Column == index)
					sorter.Ascending = !sorter.Ascending;
				else
				{
					sorter.Ascending = true;
					sorter.SortColumn = (FTPColumnHeader)fileListView.Columns[e.Column];
				}
				// Re-sort
				fileListView.Sort();
				// Repaints the owner-drawn headers so the arrow follows the new sort column and
				// direction.
				fileListView.Refresh();
			}
		}
		#endregion
		//========================================================================================
		#region File-list Handlers
		/// <summary>
		/// Renders the column-headers.
		/// </summary>
		private void fileListView_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
		{
			// Draw background
			e.DrawBackground();
			// Draw text
			e.DrawText(TextFormatFlags.VerticalCenter);

			// Check if column is sort column
			FTPFileListSorter sorter = (FTPFileListSorter) fileListView.ListViewItemSorter;
			// The sorter must be null or an FTPFileListSorter. Null only skips the arrow; any
			// other IComparer makes the cast above throw during painting.
			if (sorter == null) return;
			int index = fileListView.Columns.IndexOf(sorter.SortColumn);
			if (e.ColumnIndex == index)
			{
				// Get column right-most X position
				int columnRightX = 0;
				// Adds the widths of the columns to the left, then this column's own width, giving
				// the header's right edge. With a 120-wide name column, the 60-wide size column
				// ends at 180, so the arrow centre is (170, half the header height).
				for (int i=0; i<(e.ColumnIndex); ++i)
					columnRightX += this.Columns[i].Width;
				columnRightX += e.Bounds.Width;
				// Calculate triangle center
				Point center = new Point(columnRightX-10, e.Bounds.Height/2);
				// Calculate direction multiplier
				int dm = Sorting == SortOrder.Ascending ? 1 : -1;
				// Build triangle
				Point[] triangle = new Point[] {
					new Point(center.X - dm*3, center.Y - dm*3), 
					new Point(center.X + dm*3, center.Y - dm*3), 
					new Point(center.X, center.Y + dm*3)
				};
				// Ascending (dm = 1) gives a flat top edge with the apex 3 px below the centre, so
				// the arrow points down; descending flips it. For centre (170, 12), ascending
				// gives (167,9), (173,9), (170,15).
				e.Graphics.FillPolygon(Brushes.DarkGray, triangle, FillMode.Alternate);
			}
		}

		/// <summary>
		/// Render an item in the list-view.
		/// </summary>
		private void fileListView_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
		{
			// Only the headers are custom painted. DrawDefault hands items and sub-items back to
			// the system, which would otherwise leave them unpainted with OwnerDraw on.
			e.DrawDefault = true;
		}

		/// <summary>
		/// Render an item/sub-item in the list-view.
		/// </summary>
		private void fileListView_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
		{
			e.DrawDefault = true;
		}

		/// <summary>
		/// Handles double-click.
		/// </summary>
		protected virtual void fileListView_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// Runs only when exactly one item is selected. Unlike the menu path, this reads
				// SelectedItems, so ".." does reach OnSelectItem here, with forceTransfer false.
				this.Cursor = Cursors.WaitCursor;
				// Only view first item if multiple items are selected
				if (fileListView.SelectedItems.Count == 1)
					OnSelectItem((FTPFileListItem) fileListView.SelectedItems[0], false);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Handles right-clicks.
		/// </summary>
		protected virtual void fileListView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Show menu on right-click
			if (e.Button == MouseButtons.Right)
				OnShowMenu(new Point(e.X, e.Y));
		}

		/// <summary>
		/// Handles label editing (for renaming files).
		/// </summary>
		protected virtual void fileListView_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// A null Label means the edit ended without a new name, so nothing is checked or
			// renamed.
			if (e.Label != null)
			{
				// Raise event
				if (AfterLabelEditE != null)
				{
					// Subscribers get their own args object. Setting CancelEdit on it cancels the
					// edit and skips the duplicate check and the rename below.
					LabelEditEventArgs re = new LabelEditEventArgs(e.Item, e.Label);
					AfterLabelEditE(this, re);
					if (re.CancelEdit)
					{
						e.CancelEdit = true;
						return;
					}
				}
				// Check for duplicate name
				bool duplicateName = false;
				foreach (ListViewItem item in fileListView.Items)
				{
					// Compares case-sensitively against the text of every item, including the one
					// being edited.
					if (item.Text == e.Label)
					{
						duplicateName = true;
						break;
					}
				}
				if (duplicateName)
				{
					// Inform user of problem
					MessageBox.Show(this, messages.NameExistsMessage, messages.NameExistsTitle,
									MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Cancel edit
					e.CancelEdit = true;
				}
				else
				{
					// Raise rename event
					e.CancelEdit = !OnNameChange(FileItems[e.Item], e.Label);
					// e.Item indexes Items, and FileItems is built in the same order, so both
					// refer to one entry. The base OnNameChange returns false, so without an
					// override every rename is cancelled. FileName changes only on success.
					if (!e.CancelEdit)
						FileItems[e.Item].FileName = e.Label;
				}
			}
		}

		/// <summary>
		/// Handles keystrokes.
		/// </summary>
		protected virtual void fileListView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Delete:
					// Delete acts only when deletes are allowed. F5 calls RefreshFileList, which
					// does nothing unless overridden.
					if (allowDeletes)
						DeleteSelectedItems();
					break;
				case Keys.F5:
					RefreshFileList();
					break;
			}
		}
		#endregion
		//========================================================================================
		#region Protected interface
		/// <summary>
		/// Caller wants to drag files from this list so query derived class
		/// for a data-object with details of the selected file and to start
		/// a drag operation.
		/// </summary>
		protected virtual void fileListView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Create drag-data containing instructions to download the selected files
			IDataObject data = GetDragData(SelectedFileItems);
			// Check for null result
			if (data == null)
				return;
			// Invoke DoDragDrop function.
			this.DoDragDrop(data, DragDropEffects.Copy);
		}

		private void deleteMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AllowDelete)
				DeleteSelectedItems();
		}

		private void createDirMenuItem_Click(object sender, System.EventArgs e)
		{
			CreateDirectory();
		}

		private void renameMenuItem_Click(object sender, System.EventArgs e)
		{
			if (AllowRename)
				RenameSelectedItem();
		}

		private void downloadMenuItem_Click(object sender, System.EventArgs e)
		{
			TransferSelectedItems();
		}

		private void uploadMenuItem_Click(object sender, System.EventArgs e)
		{
			TransferSelectedItems();
		}

		/// <summary>
		/// Create a new sub-directory named "New Folder".
		/// </summary>
		public void CreateDirectory()
		{
			try
			{
				string name;
				// Loop until folder name is found that does not already exist
				int folderNameCount = 1;
				while (true)
				{
					// Create a name for new directory
					name = createDirMenuItem.Text;
					// The base name is the menu item's text, so changing that text changes the
					// folder name. Names are tried as "New Folder", then "New Folder (2)", "New
					// Folder (3)" and so on, each matched exactly and case-sensitively against
					// existing names.
					if (folderNameCount>1)
						name += " (" + folderNameCount + ")";
					bool foundDuplicate = false;
					foreach (FTPFileListItem item in this.FileItems)
						if (item.FileInfo.Name == name)
						{
							foundDuplicate = true;
							break;
						}
					// If name not found, we're done...
					if (!foundDuplicate)
						break;
					// If name found, increment count and loop again
					folderNameCount++;
				}

				// Create the directory
				OnCreateDirectory(name);
			}
			catch (Exception ex)
			{
				// Errors from the name search and from OnCreateDirectory are logged and not
				// rethrown.
				logger.Error(ex.Message, ex);
			}
		}

		/// <summary>
		/// Begin editing the label of the selected item.
		/// </summary>
		public void RenameSelectedItem()
		{
			// Check file is selected
			if (SelectedFileItems.Length == 1)
				SelectedFileItems[0].BeginEdit();
		}

		/// <summary>
		/// Upload/download all currently selected file-list items.
		/// </summary>
		public void TransferSelectedItems()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Upload and download both arrive here. forceTransfer true leaves the direction to
				// the OnSelectItem override. An exception stops the remaining items; the finally
				// block only restores the cursor.
				foreach (FTPFileListItem item in SelectedFileItems)
					OnSelectItem(item, true);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Delete all currently selected files.  Prompts user based on UI settings.
		/// </summary>
		public void DeleteSelectedItems()
		{
			// SelectedFileItems drops "." and "..", so a selection of only those deletes nothing
			// and raises no event.
			if (this.SelectedFileItems.Length > 0)
			{
				// Raise 'deleting' event
				CancelEventArgs e = new CancelEventArgs(false);
				// DeletingFile subscribers can cancel before the user is asked anything.
				if (DeletingFileE != null) DeletingFileE(this, e);
				
				// Cancel event-checking
				if (!e.Cancel)
				{
					// Prompt user of multiple deletes
					bool deleteAll = false;
					// With two or more files and prompting on, one prompt covers them all. With
					// one file, the loop asks per item. With prompting off, nothing is asked.
					if (this.SelectedFileItems.Length > 1 && promptOnDelete)
					{
						// Ask user once before deleting multiple files
						if (!AskUserMultiple())
							return;
						// OK to delete all selected files
						deleteAll = true;
					}
					// Take a copy of the selected items because you cannot modify the collection enumerated over
					FTPFileListItem[] selectedFiles = this.SelectedFileItems;
					// Delete all selected files
					foreach (FTPFileListItem item in selectedFiles)
					{
						// Each item is deleted in its own try block. A failure is logged and the
						// remaining items are still processed. This includes a FormatException
						// from a custom DeletePrompt with stray braces.
						try
						{
							// Selectively delete item
							if (deleteAll || !promptOnDelete || AskUserSingle(item.FileInfo.Name))
								OnDeleteItem(item);
						}
						catch (Exception ex)
						{
							logger.Error(ex.Message, ex);
						}
					}
				}
			}
		}

		/// <summary>
		/// Find a list-item using the passed file-name
		/// </summary>
		public FTPFileListItem FindFileListItem(string fileName, bool ignoreCase)
		{
			// The first match wins, and null means none. With ignoreCase, matching uses
			// string.Compare's culture-sensitive rules.
			foreach (FTPFileListItem item in this.fileListView.Items)
				if (string.Compare(fileName, item.FileInfo.Name, ignoreCase) == 0)
					return item;
			return null;
		}

		/// <summary>
		/// Find a list-item using the passed file-name
		/// </summary>
		public FTPFileListItem FindFileListItem(string fileName)
		{
			// The same search, always case-sensitive.
			foreach (FTPFileListItem item in this.fileListView.Items)
				if (string.Compare(fileName, item.FileInfo.Name, false) == 0)
					return item;
			return null;
		}

		/// <summary>
		/// Links the passed component to this control if it is an FTP connection.
		/// </summary>
		public override void LinkComponent(IFTPComponent component)
		{
			// Components other than ExFTPConnection are ignored.
			if (component is ExFTPConnection)
				Connection = (ExFTPConnection)component;
		}
		#endregion
		//========================================================================================
		#region Protected Event Raisers
		/// <summary>
		/// Raised when user right-clicks on the control to show context-menu.
		/// </summary>
		/// <param name="point">Where mouse was clicked.</param>
		protected virtual void OnShowMenu(System.Drawing.Point point)
		{
		}

		/// <summary>
		/// Raised when item is activated in file-list.
		/// Update selectedFile property.
		/// </summary>
		/// <param name="selectedItem"></param>
		protected virtual void OnSelectItem(FTPFileListItem selectedItem, bool forceTransfer)
		{
		}

		/// <summary>
		/// Raised when an item has just been renamed.
		/// </summary>
		/// <param name="selectedItem">The item that is to be renamed</param>
		/// <param name="newName">The new name to be given to the item</param>
		/// <returns>Returns true if file successfully renamed</returns>
		protected virtual bool OnNameChange(FTPFileListItem selectedItem, string newName)
		{
			// The base refuses every rename; an override returns true once the file has been
			// renamed.
			return false;
		}

		/// <summary>
		/// Raised when file is to be deleted.
		/// </summary>
		/// <param name="fileItem"></param>
		protected virtual void OnDeleteItem(FTPFileListItem fileItem)
		{
		}

		/// <summary>
		/// Raised when a directory is to be created.
		/// </summary>
		protected virtual void OnCreateDirectory(string name)
		{
		}

		/// <summary>
		/// Raised when user attempts to drag selected items from list.
		/// Should return a data object with information about the items to be transferred.
		/// </summary>
		protected virtual IDataObject GetDragData(FTPFileListItem[] items)
		{
			// Returning null means no drag starts.
			return null;
		}

		/// <summary>
		/// Refresh file-list with current contents of control's directory.
		/// </summary>
		public virtual void RefreshFileList()
		{
		}
		#endregion
		//========================================================================================
		#region Private methods
		private bool AskUserMultiple()
		{
			// Button2 (No) is the default, so pressing Enter declines the delete.
			DialogResult result = MessageBox.Show(this, this.messages.DeleteMultiplePrompt,
				this.messages.DeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2);
			return result == DialogResult.Yes;
		}

		private bool AskUserSingle(string name)
		{
			// DeletePrompt goes through String.Format. '{0}' takes the name, and any other brace
			// must be doubled.
			string msg = String.Format(messages.DeletePrompt, name);
			DialogResult result = MessageBox.Show(this,	msg,
				this.messages.DeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2);
			return result == DialogResult.Yes;
		}
		#endregion
		//========================================================================================
		#region Helper methods
		/// <summary>
		/// Creates a list-view item from the passed data.  If file is new, ImageIndex property
		/// of returned item is assigned the correct image index to use.
		/// </summary>
		protected virtual FTPFileListItem CreateListViewItem(FTPFile file)
		{
			// Links always get image 2 with no shell lookup. Image 1 is used for a file with no
			// extension and for any extension whose icon lookup failed.
			int imageIndex;
			if (file.Link)
				imageIndex = 2;
			else
			{
				// Get extension
				string extension = "";
				// All directories share the one cache key "<DIR>". For files the key starts after
				// the first dot: "report.pdf" gives "pdf", "archive.tar.gz" gives "tar.gz",
				// ".profile" gives "profile", and "notes." gives "" and so image 1.
				if (file.Dir)
					extension = "<DIR>";
				else if (file.Name.LastIndexOf(".") >= 0)
					extension = file.Name.Substring(file.Name.IndexOf(".")+1);

				// For a file with no extension use the default image index
				if (extension == "")
					imageIndex = 1;
				// For new extensions retrieve the relevant icon
				else
				{
					// Each new key appends one image, so its index is Count-1 right after the add.
					// Keys are compared as exact strings, so "TXT" and "txt" are looked up and
					// stored separately. A failed lookup caches 1, so that key is not retried.
					if (!iconMap.ContainsKey(extension))
					{
						try
						{
							System.Drawing.Icon icon = GetIconFromExtension(extension);
							fileIconList.Images.Add(icon);
							iconMap[extension] = fileIconList.Images.Count-1;
						}
						catch (Exception ex)
						{
							logger.Error("Error getting icon for {0}", ex, extension);
							iconMap[extension] = 1;
						}
					}
					// Only ints are ever stored in iconMap, so this cast holds.
					imageIndex = (int) iconMap[extension];
				}
			}
			return new FTPFileListItem(file, this.fileListView.Columns, imageIndex);
		}

		/// <summary>
		/// Create a list-item from the passed values. The created item will have 
		/// the field "imageIndex" set appropriately.
		/// </summary>
		protected virtual FTPFileListItem CreateListViewItem(string name, bool isDir,
			long size, System.DateTime modifiedDate)
		{
			return CreateListViewItem(new FTPFile(name, size, isDir, modifiedDate));
		}

		/// <summary>
		/// Indicates whether or not the passed file should be shown or not.
		/// </summary>
		protected bool ShowFile(FTPFile file)
		{
			// A custom filter replaces the wildcard filter entirely; the wildcard is not applied
			// as well.
			if (customFilter != null)
				return customFilter(file);
			return filenameFilter.Accept(file);
		}

		/// <summary>
		/// Indicates whether or not the passed file should be shown or not.
		/// This method creates an FTPFile object to encapsulate the passed argument.
		/// </summary>
		protected bool ShowFile(string name, long size, System.DateTime lastModifiedTime)
		{
			// The file is always built as a non-directory, so filters see Dir as false.
			return ShowFile(new FTPFile(name, size, false, lastModifiedTime));
		}

		/// <summary>
		/// Find file-list-item from the given FTP file.
		/// </summary>
		protected FTPFileListItem FindItem(FTPFile file)
		{
			foreach (FTPFileListItem item in FileItems)
				if (item.FileInfo == file)
					return item;
			return null;
		}

		/// <summary>
		/// Resize the header labels to fit their content area.
		/// </summary>
		protected void AutoResizeLabel(Label label)
		{
			// Remember that we're passing the label "by reference"
			// and thus it'll be adjusted after this call.
			using (Graphics g = label.CreateGraphics())
			{
				int stringWidth = (int)g.MeasureString(label.Text, label.Font).Width;
				label.Width = stringWidth + 3;  // Include risk-free margin for error
			}
		}

		/// <summary>
		/// Provides keyboard shortcuts for common functions: cut, copy, paste, undo, etc. on the passed
		/// text-box.
		/// </summary>
		protected bool ProcessShortcuts(TextBox textBox, KeyEventArgs e)
		{
			// Returns true only for Ctrl with A, C, X, V or Z, so the caller can mark the key as
			// handled. Any other key returns false.
			if (e.Control)
				switch(e.KeyCode)
				{
					case Keys.A:
						textBox.SelectAll();
						return true;
					case Keys.C:
						textBox.Copy();
						return true;
					case Keys.X:
						textBox.Cut();
						return true;
					case Keys.V:
						textBox.Paste();
						return true;
					case Keys.Z:
						textBox.Undo();
						return true;
				}
			return false;
		}
		#endregion
		//========================================================================================
		#region Static resources
		private static System.Drawing.Icon	folderIcon = null;
		/// <summary>
		/// The icon, used to represent a directory, that is shown by Windows.
		/// </summary>
		public static System.Drawing.Icon DefaultFolderIcon
		{
			get
			{
				// Looked up once on first access and shared by every instance.
				if (folderIcon == null)
					folderIcon = FTPFileList.GetIconFromExtension(null);
				return folderIcon;
			}
		}

		private static System.Drawing.Image	folderImage = null;
		/// <summary>
		/// The icon, used to represent a directory, that is shown by Windows.
		/// </summary>
		public static System.Drawing.Image DefaultFolderImage
		{
			get
			{
				// Built once from DefaultFolderIcon and reused.
				if (folderImage == null)
					folderImage = FTPFileList.DefaultFolderIcon.ToBitmap();
				return folderImage;
			}
		}

		/// <summary>
		/// Field order and the fixed lengths 260 and 80 decide Marshal.SizeOf, which is passed to
		/// the native call as the buffer size. Reordering or resizing fields changes what the call
		/// writes into.
		/// </summary>
		private struct ShellFileInfo
		{
			public IntPtr IconHandle;
			public IntPtr IconIndex;
			public uint Attributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
			public string DisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
			public string TypeName;
		};

		[DllImport("shell32.dll")]
		private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
			ref ShellFileInfo psfi, uint cbFileInfo, uint uFlags);

		/// <summary>
		/// Gets the icon for the passed file-extension.
		/// </summary>
		/// <param name="extension">The extension.  This should be three letters, not
		/// including the '.', for example: "txt", "pdf".</param>
		/// <returns>An icon object.</returns>
		/// <remarks>The icon is loaded from the registry by Windows so reflects what the
		/// user has installed onto their computer.  Please either display the icon and
		/// text, or display neither icon or text.</remarks>
		public static Icon GetIconFromExtension(string extension)
		{
			ShellFileInfo psfi = new ShellFileInfo();
			// Null and "<DIR>" both yield the folder icon from an empty path. A value whose second
			// character is ':' or whose first is '\\', such as "c:", is passed as a path itself.
			// Anything else is queried as "file." plus the extension. The length check keeps both
			// index reads in range.
			if (extension == "<DIR>" || extension == null)
				FTPFileList.SHGetFileInfo("", (uint) 0x80, ref psfi, (uint)Marshal.SizeOf(psfi), (uint) (0x00004000 | 0x00000100 | 0x000001));
			else
				// Foolishness to work around sporadic IOException on XP reported when path is a drive: ie GetIconFromExtension("c:")
				if (extension.Length >= 2 && (extension[1] == ':' || extension[0] == '\\'))
					FTPFileList.SHGetFileInfo(extension, (uint) 0x80, ref psfi, (uint)Marshal.SizeOf(psfi), (uint) (0x00004000 | 0x00000100 | 0x000001));
				else
					FTPFileList.SHGetFileInfo("file." + extension, (uint) 0x80, ref psfi, (uint)Marshal.SizeOf(psfi), (uint) (0x00000100 | 0x000001 | 0x000010));
			// If the shell call fills in nothing, IconHandle stays zero and Icon.FromHandle
			// throws. CreateListViewItem catches that and falls back to image 1.
			return Icon.FromHandle(psfi.IconHandle);
		}
		#endregion
		//========================================================================================
		#region Messages class
		/// <summary>
		/// Non-resource messages shown to user.
		/// </summary>
		public class Messages
		{
			private string deleteTitle = "Deleting File(s)";
			private string deletePrompt = "Are you sure you want to delete '{0}'?";
			private string deleteMultiplePrompt = "Are you sure you want to delete the selected files?";
			private string nameExistsTitle = "Invalid Name";
			private string nameExistsMessage = "A file/folder with this name already exists.";

			/// <summary>
			/// Title of message-box shown when an attempt is made to rename a file or folder to a 
			/// name that is already used by another file or folder.
			/// </summary>
			[DefaultValue("Invalid Name")]
			[Localizable(true)]
			[Category("Text"), Description("Title of message-box shown when an attempt is made to rename a file or folder to a name that is already used by another file or folder.")]
			public string NameExistsTitle
			{
				get
				{
					return nameExistsTitle;
				}
				set
				{
					nameExistsTitle = value;
				}
			}

			/// <summary>
			/// Message shown when an attempt is made to rename a file or folder to a name already
			/// used by another file or folder.
			/// </summary>
			[DefaultValue("A file/folder with this name already exists.")]
			[Localizable(true)]
			[Category("Text"), Description("Message shown when an attempt is made to rename a file or folder to a name already used by another file or folder.")]
			public string NameExistsMessage
			{
				get
				{
					return nameExistsMessage;
				}
				set
				{
					nameExistsMessage = value;
				}
			}
		
			/// <summary>
			/// Title of message-box displayed when a file is being deleted.
			/// </summary>
			[DefaultValue("Deleting File(s)")]
			[Localizable(true)]
			[Category("Text"), Description("Title of message-box displayed when a file is being deleted.")]
			public string DeleteTitle
			{
				get
				{
					return deleteTitle;
				}
				set
				{
					deleteTitle = value;
				}
			}

			/// <summary>
			/// Prompt shown to user when a file is being deleted.  The file-name is substituted for '{0}'.
			/// </summary>
			[DefaultValue("Are you sure you want to delete '{0}'?")]
			[Localizable(true)]
			[Category("Text"), Description("Prompt shown to user when a file is being deleted.  The file-name is substituted for '{0}'.")]
			public string DeletePrompt
			{
				get
				{
					return deletePrompt;
				}
				set
				{
					deletePrompt = value;
				}
			}

			/// <summary>
			/// Prompt shown to user when two or more files are being deleted.
			/// </summary>
			[DefaultValue("Are you sure you want to delete the selected files?")]
			[Localizable(true)]
			[Category("Text"), Description("Prompt shown to user when two or more files are being deleted.")]
			public string DeleteMultiplePrompt
			{
				get
				{
					return deleteMultiplePrompt;
				}
				set
				{
					deleteMultiplePrompt = value;
				}
			}
		}
		#endregion
	}
}
