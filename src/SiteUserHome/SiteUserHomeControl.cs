/*
 * A WinForms user control that edits, for one or more user rows, which sites each user is enabled
 * on and which file-system folder is each site's home. On Load it merges the users' site-user rows
 * into one SiteNodeInfo entry per site, with the enabled state or folder left undetermined where
 * users differ. Both grids bind to that one list through siteUserEnableBindingSource. The
 * shared-home layout shows a site list beside userHomeControl; the per-site layout lets each row
 * pick its folder in HomeFolderForm, and the checkbox switches between the two. UserRows must be
 * set before Load, and ApplyToUsers validates first and then writes enabled states and folders
 * back to every user row.
 */
using System;
using EnterpriseDT.Net.FtpServer.Config;
using System.Collections.Generic;

using System.Windows.Forms;
using System.ComponentModel;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Manager;
using ServerSetup;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using SiteNodeAccess;
using HomeFolderSelection;
using FileSystemHost;
using HomeFolderUi;
using SessionState;
namespace SiteUserHome
{
	/// <summary>
	/// Provides the ability to edit a site-user's site and file-system associations.
	/// </summary>
	internal class SiteUserHomeControl : UserControl
	{
		Logger logger;

		/// <summary>
		/// Set in OnLoad to the single user's name or "Multiple users"; it is passed to
		/// userHomeControl when visibility changes and to HomeFolderForm.
		/// </summary>
		string userName;

		/// <summary>
		/// The name of the edited user, or "Multiple users" if several users are edited.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string UserName
		{
			get { return userName; }
		}

		/// <summary>
		/// Whether editing is allowed.
		/// </summary>
		private bool okToEdit;

		/// <summary>
		/// Becomes true only at the end of a completed OnLoad. Until then OnSameHomeCheck ignores
		/// checkbox changes, including those made by OnLoad itself through SameHomeFolder and the
		/// Show methods.
		/// </summary>
		bool loaded;

		/// <summary>
		/// Must be assigned before Load: OnLoad throws if it is null, and
		/// InitializeSiteUserEnableBindingSource throws if it is empty.
		/// </summary>
		IList<ConfigDataSet.UserRow> userRows;
		/// <summary>
		/// Get or set the user rows that are edited by this control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IList<ConfigDataSet.UserRow> UserRows
		{
			get { return userRows; }
			set { userRows = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private bool SingleSiteApp
		{
			get
			{
				// True when there is exactly one non-system site or when the edition value is
				// below 3. In either case only the shared-home layout is offered.
				return AppState.ServerLink.GetConfig().NonSystemSites.Length == 1 ||
					((int)MainForm.Instance.GetEdition() < 3);
			}
		}

		/// <summary>
		/// Get whether or not all sites use the same home displayed.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SameHomeFolder
		{
			get { return sameHomeCheckBox.Checked; }
			set { sameHomeCheckBox.Checked = value; }
		}

		/// <summary>
		/// Returns whether the control's site and/or file system associations are
		/// valid
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsHomeSelectionValid
		{
			// Outside shared mode this is always false, so TryGetHomeFolderError goes on to check
			// each site.
			get { return SameHomeFolder && userHomeControl.IsNodeValid; }
		}

		/// <summary>
		/// Whether the default home folder is chosen for the users rather than a folder of the
		/// tree.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseDefaultHomeFolder
		{
			get { return userHomeControl.UseDefaultHomeFolder; }
		}

		/// <summary>
		/// Returns the displayed file system's node if valid
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FolderNode SelectedHomeFolder
		{
			get { return userHomeControl.SelectedFolder; }
		}

		/// <summary>
		/// Returns whether editing is allowed.
		/// </summary>
		public bool GetAllowEditing()
		{
			return okToEdit;
		}

		/// <summary>
		/// Sets whether editing is allowed.
		/// </summary>
		public void SetAllowEditing(bool allowEditing)
		{
			okToEdit = allowEditing;
		}

		/// <summary>
		/// Returns whether all enabled sites share the same home-folder.
		/// </summary>
		private bool AreNodesValid()
		{
			// Entries with Enabled false are skipped, and a mixed (null) state counts as enabled.
			// The first counted entry with a folder sets the reference, and any later counted
			// entry with a different folder gives false. For example, A enabled on X with B mixed
			// on Y gives false, while B disabled on Y gives true. With zero or one site the result
			// is true.
			if (SiteUserEnables.Count <= 1)
			{
				return true;
			}
			Guid? nodeID = null;
			foreach (SiteNodeInfo siteUserEnable in SiteUserEnables)
			{
				if (siteUserEnable.Enabled == null || (bool)siteUserEnable.Enabled)
				{
					bool enabled = siteUserEnable.Enabled == null || (bool)siteUserEnable.Enabled;
					if (!nodeID.HasValue && !siteUserEnable.HasNoNodeId() && enabled)
					{
						nodeID = siteUserEnable.NodeID;
					}
					else if (nodeID.HasValue)
					{
						if (enabled && !siteUserEnable.HasNoNodeId() && siteUserEnable.NodeID != nodeID)
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The site entries shown in the grids.
		/// </summary>
		private IList<SiteNodeInfo> SiteUserEnables
		{
			// The cast works because the constructor replaces the designer's type-only DataSource
			// with a List.
			get { return (IList<SiteNodeInfo>)siteUserEnableBindingSource.DataSource; }
		}

		/// <summary>
		/// Default constructor. Initializes controls.
		/// </summary>
		public SiteUserHomeControl()
		{
			logger = Logger.GetLogger("SiteUserHomeControl");
			okToEdit = true;
			// InitializeComponent sets the binding source's DataSource to the SiteNodeInfo type,
			// so the list assignment below has to come after it.
			InitializeComponent();
			//Intialize to empty list so that it is properly sorted when rows are added. 
			siteUserEnableBindingSource.DataSource = new List<SiteNodeInfo>();
		}

		#region Control Events
		private void OnLoad(object sender, EventArgs e)
		{
			// If a server link exists but its config is not initialized, Load returns early. In
			// that case loaded stays false and userName stays null.
			if (AppState.ServerLink != null &&
			   !AppState.ServerLink.IsConfigInitialized())
			{
				return;
			}
			if (userRows == null)
			{
				throw new System.ApplicationException("User data not initialized.");
			}
			//Ignore layout events to improve performance. We'll perform a single
			//layout operation at the end.
			SuspendLayout();
			// This must run before CalculateSameNode and the layout choice, because both read
			// SiteUserEnables.
			InitializeSiteUserEnableBindingSource();
			if (userRows.Count == 1)
			{
				userName = userRows[0].UserName;
			}
			else
			{
				userName = "Multiple users";
			}
			// The live config feeds siteNameLookup, which the designer sorts by Name.
			sitesBindingSource.DataSource = AppState.ServerLink.GetConfig();
			userHomeControl.TreeDocked = okToEdit;
			// Preselects the shared folder when every site whose enabled state is determined as
			// true has the same folder; otherwise the selection is cleared.
			CalculateSameNode();

			// With one site the checkbox is hidden and forced on. The site list panel is
			// collapsed, leaving only the folder picker.
			if (SingleSiteApp)
			{
				homeLabel.Text = "Home folder:";
				sameHomeCheckBox.Visible = false;
				SameHomeFolder = true;
				multipleSitesSameHomeControlGroup.Panel1Collapsed = true;
				ShowSingleHome();
			}
			else
			{
				homeLabel.Text = "Sites and home folders:";
				// The checkbox is checked by default in the designer. The shared view is kept only
				// if the enabled sites agree on one folder; otherwise ShowMultiHome opens the
				// per-site grid and unchecks the box.
				if (sameHomeCheckBox.Checked && AreNodesValid())
				{
					ShowSingleHome();
				}
				else
				{
					ShowMultiHome();
				}
			}
			ResumeLayout();
			loaded = true;
		}

		private void OnVisibleChange(object sender, EventArgs e)
		{
			// Pushes the name computed in OnLoad to userHomeControl each time visibility changes.
			userHomeControl.UserName = UserName;
		}

		private void OnAddEditHomeCustom(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			AddEditHomeCustom();
		}

		private void OnAddEditHomeCustom(object sender, EventArgs e)
		{
			AddEditHomeCustom();
		}

		private void AddEditHomeCustom()
		{
			// The focused row handle is mapped to a data-source index because the grid's sorted
			// order may differ from the list order. On OK with a selection, the entry gets the new
			// folder and is marked enabled, which also resolves a mixed state. CloseEditor then
			// ends the button editor so the row shows the new path.
			int index = multiSiteDiffHomeView.ViewRowHandleToDataSourceIndex(multiSiteDiffHomeView.FocusedRowHandle);
			SiteNodeInfo siteUserEnable = SiteUserEnables[index];
			HomeFolderForm form = new HomeFolderForm();
			form.IsSelectionEnabled = okToEdit;
			if (!siteUserEnable.HasNoNodeId())
			{
				form.SelectedNode = AppState.ServerLink.GetFileSystem().GetNode(
							AppState.ServerLink.Session, siteUserEnable.NodeID);
			}
			form.UserName = UserName;
			if (form.ShowDialog(this) == DialogResult.OK && form.SelectedNode != null)
			{
				siteUserEnable.NodeID = form.SelectedNode.Identifier;
				siteUserEnable.Enabled = true;
			}
			multiSiteDiffHomeView.CloseEditor();
		}

		private void OnSameHomeCheck(object sender, EventArgs e)
		{
			if (loaded == false)
			{
				return;
			}
			try
			{
				// Switching layouts can fail, for example in ShowSingleHome's file-system lookup.
				// The error is then shown and logged, and the checkbox is reverted. The revert
				// raises CheckedChanged again, which runs the opposite Show method.
				if (sameHomeCheckBox.Checked)
				{
					ShowSingleHome();
				}
				else
				{
					ShowMultiHome();
				}
			}
			catch (Exception ex)
			{
				MsgBox.ShowAndLog(this, ex, logger);
				sameHomeCheckBox.Checked = !sameHomeCheckBox.Checked;
			}
		}

		private void OnSiteColumnCustomSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
		{
			SiteNodeInfo u1 = (SiteNodeInfo)siteUserEnableBindingSource[e.ListSourceRowIndex1];
			SiteNodeInfo u2 = (SiteNodeInfo)siteUserEnableBindingSource[e.ListSourceRowIndex2];
			// The site column has no FieldName, so its ordering comes from this handler and its
			// text from the display-text handlers. The comparison is a culture-sensitive
			// string.Compare of SiteName.
			e.Result = string.Compare(u1.SiteName, u2.SiteName);
		}
		/// <summary>
		/// This routine generate visual representation for the Site Name and NodeRow in the multiSiteDiffHome
		/// grid control.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs"/> instance containing the event data.</param>
		private void OnDiffColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
		{
			//Site name
			if (e.Column == colSiteMulti)
			{
				e.DisplayText = SiteUserEnables[e.ListSourceRowIndex].SiteName;
				return;
			}
			//NodeRow name
			if (e.Column == colNodeMulti)
			{
				// The folder column also has no FieldName; its text is the entry's node path.
				e.DisplayText = SiteUserEnables[e.ListSourceRowIndex].GetNodePath();
			}
		}

		/// <summary>
		/// This routine generate visual representation for the Site Name in the siteGridControl
		/// grid control.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs"/> instance containing the event data.</param>
		private void OnSiteColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == colSiteSingle)
			{
				e.DisplayText = SiteUserEnables[e.ListSourceRowIndex].SiteName;
			}
		}

		private void OnKeyUp(object sender, KeyEventArgs e)
		{
			//Override the parent control so that the whole form can intercept key
			//events when OK is pressed without anything forcing the grid in edit mode.
			this.OnKeyUp(e);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Used to submit the site-user loginspace changes to their row.
		/// </summary>
		/// <returns>Whether the operation completed successfully. Usually just checks 
		/// if the homes are valid</returns>
		public bool ApplyToUsers()
		{
			// ValidateHomeFolders shows its own message box when it fails, so callers only need to
			// check the return value.
			if (!ValidateHomeFolders())
			{
				return false;
			}
			foreach (ConfigDataSet.UserRow userRow in userRows)
			{
				foreach (SiteNodeInfo siteUserEnable in SiteUserEnables)
				{
					// The enabled state is written only where the entry is determined and differs
					// from the row. A mixed entry leaves each user's own state unchanged.
					ConfigDataSet.SiteUserRow siteUserRow = userRow[siteUserEnable.GetSite()];
					if (siteUserEnable.Enabled != null &&
						 siteUserRow.Enabled != (bool)siteUserEnable.Enabled)
						siteUserRow.Enabled = (bool)siteUserEnable.Enabled;
				}
				if (SameHomeFolder)
				{
					// With exactly one non-system site, the shared-home path always enables it.
					// ConfigBuilder then applies the selected folder; validation has already
					// ensured that SelectedFolder is not null in this mode.
					if (AppState.ServerLink.GetConfig().NonSystemSites.Length == 1)
					{
						userRow[AppState.ServerLink.GetConfig().NonSystemSites[0]].Enabled = true;
					}
					ConfigBuilder.ApplyHomeDirToSiteUsers(userRow, SameHomeFolder,
																		 userHomeControl.SelectedFolder.GetNodeRow(),
																		 this);
				}
				else
				{
					foreach (SiteNodeInfo siteUserEnable in SiteUserEnables)
					{
						ConfigDataSet.SiteUserRow siteUserRow = userRow[siteUserEnable.GetSite()];
						// Only entries that hold a folder are written. Cleared entries, whose
						// users differed, keep each user's existing folder.
						if (!siteUserEnable.HasNoNodeId())
						{
							if (siteUserRow.IsNodeIDNull() ||
								siteUserRow.NodeID != siteUserEnable.NodeID)
							{
								siteUserRow.NodeID = siteUserEnable.NodeID;
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Builds one entry per site from the user rows. Where the users differ,
		/// the enabled state is left undetermined and the home-folder is cleared.
		/// </summary>
		private void InitializeSiteUserEnableBindingSource()
		{
			// A single user row is accepted; only an empty list throws.
			if (userRows.Count < 1)
			{
				throw new ArgumentException("Multiple user-rows expected.");
			}
			Dictionary<ConfigDataSet.SiteRow, SiteNodeInfo> siteDict = new Dictionary<ConfigDataSet.SiteRow, SiteNodeInfo>();
			//Initialize the dictionary using the first user row.
			foreach (ConfigDataSet.SiteUserRow siteUserRow in userRows[0].GetSiteUserRows())
			{
				// The first user seeds one entry per site with that user's enabled state and node.
				siteDict[siteUserRow.SiteRow] = new SiteNodeInfo(siteUserRow.SiteRow, siteUserRow.Enabled, siteUserRow.NodeRow);
			}
			for (int i = 1; i < userRows.Count; i++)
			{
				foreach (ConfigDataSet.SiteUserRow siteUserRow in userRows[i].GetSiteUserRows())
				{
					// This lookup expects each later user to have site-user rows only for sites
					// the first user has.
					SiteNodeInfo siteUserEnable = siteDict[siteUserRow.SiteRow];
					// A difference sets Enabled to null, meaning mixed, and it stays null. For
					// example, user 1 enabled on A with folder X and user 2 disabled on A with
					// folder X give Enabled null with folder X kept.
					if (siteUserEnable.Enabled != null &&
						 siteUserRow.Enabled != (bool)siteUserEnable.Enabled)
						siteUserEnable.Enabled = null;
					if (!siteUserEnable.HasNoNodeId())
					{
						if (siteUserRow.IsNodeIDNull() ||
							siteUserEnable.NodeID != siteUserRow.NodeID)
						{
							// A different or missing folder clears the entry's node for good, so
							// later users cannot restore it.
							siteUserEnable.ClearNodeId();
						}
					}
				}
			}
			foreach (SiteNodeInfo site in siteDict.Values)
			{
				SiteUserEnables.Add(site);
			}
		}

		/// <summary>
		/// Display the grid with a home-folder per site.
		/// </summary>
		private void ShowMultiHome()
		{
			// The Dock check returns early when the per-site grid is already shown.
			if (multiSiteDiffHome.Dock == DockStyle.Fill)
			{
				return;
			}
			//Ignore layout events to improve performance
			SuspendLayout();
			if (sameHomeCheckBox.Checked)
			{
				sameHomeCheckBox.Checked = false;
			}

			// Both panels are hidden, the other one is undocked, and this one fills the panel and
			// is brought to the front before only it is shown again.
			multipleSitesSameHomeControlGroup.Visible = multiSiteDiffHome.Visible = false;
			multipleSitesSameHomeControlGroup.Dock = DockStyle.None;
			multiSiteDiffHome.Dock = DockStyle.Fill;
			multiSiteDiffHome.BringToFront();
			multiSiteDiffHome.Visible = true;
			ResumeLayout();
		}
		/// <summary>
		/// Display the site list with a single shared home-folder.
		/// </summary>
		private void ShowSingleHome()
		{
			// The Dock check returns early when the shared layout is already shown.
			if (multipleSitesSameHomeControlGroup.Dock == DockStyle.Fill)
			{
				return;
			}
			SuspendLayout();
			if (!sameHomeCheckBox.Checked)
			{
				sameHomeCheckBox.Checked = true;
			}
			multipleSitesSameHomeControlGroup.Visible = multiSiteDiffHome.Visible = false;
			multiSiteDiffHome.Dock = DockStyle.None;
			multipleSitesSameHomeControlGroup.Dock = DockStyle.Fill;
			multipleSitesSameHomeControlGroup.BringToFront();
			multipleSitesSameHomeControlGroup.Visible = true;
			//Populate the home information with information from the first valid user row.
			Guid? enabledNode = null;
			foreach (ConfigDataSet.UserRow userRow in userRows)
			{
				foreach (ConfigDataSet.SiteUserRow siteUserRow in userRow.GetSiteUserRows())
				{
					if (siteUserRow.Enabled && !siteUserRow.IsNodeIDNull())
					{
						enabledNode = siteUserRow.NodeID;
						break;
					}
				}
				if (enabledNode.HasValue)
				{
					break;
				}
			}
			if (enabledNode.HasValue)
			{
				userHomeControl.SelectedFolder = AppState.ServerLink.GetFileSystem().GetNode(AppState.ServerLink.Session, enabledNode.Value);
			}
			ResumeLayout();
		}
		#endregion

		/// <summary>
		/// This function should be called to verify that the control is in a valid state.
		/// </summary>
		/// <returns>
		/// True if the control is in a valid state; false otherwise.
		/// </returns>
		public bool ValidateHomeFolders()
		{
			string invalidMessage;
			// TryGetHomeFolderError returns true when the selection is valid. Only on false is
			// invalidMessage set and shown.
			if (TryGetHomeFolderError(out invalidMessage))
			{
				return true;
			}
			MsgBox.Show(this, invalidMessage, "Missing Home Folder(s)", MessageBoxIcon.Error);
			return false;
		}

		/// <summary>
		/// This function should be called to verify that the control is in a valid state.
		/// </summary>
		/// <param name="invalidMessage">An error message if the control is in an
		/// invalid state.</param>
		/// <returns>
		/// True if the control is in a valid state; false otherwise.
		/// </returns>
		public bool TryGetHomeFolderError(out string invalidMessage)
		{
			invalidMessage = null;
			if (IsHomeSelectionValid)
			{
				return true;
			}
			// In shared mode only a chosen folder is required, because the node validity was
			// already tested by IsHomeSelectionValid.
			if (SameHomeFolder)
			{
				if (userHomeControl.SelectedFolder == null)
				{
					invalidMessage = "Please select a home-folder.";
					return false;
				}
				return true;
			}
			foreach (ConfigDataSet.UserRow userRow in userRows)
			{
				foreach (SiteNodeInfo siteUserEnable in SiteUserEnables)
				{
					ConfigDataSet.SiteUserRow siteUserRow = userRow[siteUserEnable.GetSite()];
					// A mixed entry falls back to each user's own enabled flag, and a cleared
					// folder counts as valid if that user's row has one. For example, a mixed site
					// where user 2 is enabled with no folder of its own gives an error.
					bool enabled = (siteUserEnable.Enabled == null && siteUserRow.Enabled) ||
						(siteUserEnable.Enabled != null && (bool)siteUserEnable.Enabled);
					bool validNode = siteUserEnable.HasNoNodeId() == false ||
						(siteUserEnable.HasNoNodeId() && !siteUserRow.IsNodeIDNull());
					if (enabled && !validNode)
					{
						invalidMessage = "Please make sure every enabled site has a home-folder defined.";
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Calculate whether all sites that are enabled amongst users
		/// have the same home-folder
		/// </summary>
		private void CalculateSameNode()
		{
			Guid? nodeID = null;
			foreach (SiteNodeInfo siteUserEnable in SiteUserEnables)
			{
				// Unlike AreNodesValid, only entries whose enabled state is determined as true
				// count here; mixed ones are ignored. For example, A on X and B on X select X,
				// while B on Y selects nothing.
				if (siteUserEnable.Enabled != null && (bool)siteUserEnable.Enabled && !siteUserEnable.HasNoNodeId())
				{
					if (!nodeID.HasValue)
					{
						nodeID = siteUserEnable.NodeID;
					}
					else if (nodeID != siteUserEnable.NodeID)
					{
						nodeID = null;
						break;
					}
				}
			}
			//Null if no enabled site has a home-folder or the enabled sites differ.
			if (nodeID != null)
			{
				userHomeControl.SelectedFolder = AppState.ServerLink.GetFileSystem().GetNode(
					AppState.ServerLink.Session, nodeID.Value);
			}
			else
			{
				userHomeControl.SelectedFolder = null;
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

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.BindingSource sitesBindingSource;
		private System.Windows.Forms.CheckBox sameHomeCheckBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.SplitContainer multipleSitesSameHomeControlGroup;
		private DevExpress.XtraGrid.GridControl siteGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView siteGridView;
		private DevExpress.XtraGrid.Columns.GridColumn colEnabledSingle;
		private DevExpress.XtraGrid.Columns.GridColumn colSiteSingle;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit siteNameLookup;
		private UserHomeControl userHomeControl;
		private System.Windows.Forms.Label homeLabel;
		private System.Windows.Forms.Panel panel2;
		private DevExpress.XtraGrid.GridControl multiSiteDiffHome;
		private DevExpress.XtraGrid.Views.Grid.GridView multiSiteDiffHomeView;
		private DevExpress.XtraGrid.Columns.GridColumn colEnabledMulti;
		private DevExpress.XtraGrid.Columns.GridColumn colSiteMulti;
		private DevExpress.XtraGrid.Columns.GridColumn colNodeMulti;
		private System.Windows.Forms.BindingSource siteUserEnableBindingSource;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit siteEnabledEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit editEnabledMulti;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit nodeEdit;

		/// <summary>
		/// Designer layout. Both grids bind to siteUserEnableBindingSource, and every child's KeyUp
		/// is routed to OnKeyUp.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.homeLabel = new System.Windows.Forms.Label();
			this.sameHomeCheckBox = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.multiSiteDiffHome = new DevExpress.XtraGrid.GridControl();
			this.siteUserEnableBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.multiSiteDiffHomeView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colEnabledMulti = new DevExpress.XtraGrid.Columns.GridColumn();
			this.editEnabledMulti = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colSiteMulti = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNodeMulti = new DevExpress.XtraGrid.Columns.GridColumn();
			this.nodeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.multipleSitesSameHomeControlGroup = new System.Windows.Forms.SplitContainer();
			this.siteGridControl = new DevExpress.XtraGrid.GridControl();
			this.siteGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colEnabledSingle = new DevExpress.XtraGrid.Columns.GridColumn();
			this.siteEnabledEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colSiteSingle = new DevExpress.XtraGrid.Columns.GridColumn();
			this.siteNameLookup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.sitesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.userHomeControl = new UserHomeControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.multiSiteDiffHome)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.siteUserEnableBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.multiSiteDiffHomeView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editEnabledMulti)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nodeEdit)).BeginInit();
			this.multipleSitesSameHomeControlGroup.Panel1.SuspendLayout();
			this.multipleSitesSameHomeControlGroup.Panel2.SuspendLayout();
			this.multipleSitesSameHomeControlGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.siteGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.siteGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.siteEnabledEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.siteNameLookup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sitesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// homeLabel
			// 
			this.homeLabel.AutoSize = true;
			this.homeLabel.Location = new System.Drawing.Point(1, 0);
			this.homeLabel.Name = "homeLabel";
			this.homeLabel.Size = new System.Drawing.Size(117, 13);
			this.homeLabel.TabIndex = 6;
			this.homeLabel.Text = "Sites and home folders:";
			// 
			// sameHomeCheckBox
			// 
			this.sameHomeCheckBox.AutoSize = true;
			this.sameHomeCheckBox.Checked = true;
			this.sameHomeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.sameHomeCheckBox.Location = new System.Drawing.Point(140, -1);
			this.sameHomeCheckBox.Name = "sameHomeCheckBox";
			this.sameHomeCheckBox.Size = new System.Drawing.Size(201, 17);
			this.sameHomeCheckBox.TabIndex = 7;
			this.sameHomeCheckBox.Text = "Use the same home folder for all sites";
			this.sameHomeCheckBox.UseVisualStyleBackColor = true;
			this.sameHomeCheckBox.CheckedChanged += new System.EventHandler(this.OnSameHomeCheck);
			this.sameHomeCheckBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.multiSiteDiffHome);
			this.panel1.Controls.Add(this.multipleSitesSameHomeControlGroup);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 14);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(358, 271);
			this.panel1.TabIndex = 5;
			// 
			// multiSiteDiffHome
			// 
			this.multiSiteDiffHome.DataSource = this.siteUserEnableBindingSource;
			this.multiSiteDiffHome.Location = new System.Drawing.Point(8, 8);
			this.multiSiteDiffHome.MainView = this.multiSiteDiffHomeView;
			this.multiSiteDiffHome.Name = "multiSiteDiffHome";
			this.multiSiteDiffHome.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.editEnabledMulti,
			this.nodeEdit});
			this.multiSiteDiffHome.Size = new System.Drawing.Size(272, 133);
			this.multiSiteDiffHome.TabIndex = 3;
			this.multiSiteDiffHome.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.multiSiteDiffHomeView});
			this.multiSiteDiffHome.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// siteUserEnableBindingSource
			// 
			this.siteUserEnableBindingSource.DataSource = typeof(SiteNodeInfo);
			// 
			// multiSiteDiffHomeView
			// 
			this.multiSiteDiffHomeView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colEnabledMulti,
			this.colSiteMulti,
			this.colNodeMulti});
			this.multiSiteDiffHomeView.GridControl = this.multiSiteDiffHome;
			this.multiSiteDiffHomeView.Name = "multiSiteDiffHomeView";
			this.multiSiteDiffHomeView.OptionsView.ShowGroupPanel = false;
			this.multiSiteDiffHomeView.OptionsView.ShowIndicator = false;
			this.multiSiteDiffHomeView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.OnSiteColumnCustomSort);
			this.multiSiteDiffHomeView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnDiffColumnDisplayText);
			this.multiSiteDiffHomeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// colEnabledMulti
			// 
			this.colEnabledMulti.Caption = "Enabled";
			this.colEnabledMulti.ColumnEdit = this.editEnabledMulti;
			this.colEnabledMulti.FieldName = "Enabled";
			this.colEnabledMulti.Name = "colEnabledMulti";
			this.colEnabledMulti.OptionsColumn.FixedWidth = true;
			this.colEnabledMulti.OptionsColumn.ShowCaption = false;
			this.colEnabledMulti.Visible = true;
			this.colEnabledMulti.VisibleIndex = 0;
			this.colEnabledMulti.Width = 24;
			// 
			// editEnabledMulti
			// 
			this.editEnabledMulti.AutoHeight = false;
			this.editEnabledMulti.Name = "editEnabledMulti";
			this.editEnabledMulti.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// colSiteMulti
			// 
			this.colSiteMulti.Caption = "Site";
			this.colSiteMulti.Name = "colSiteMulti";
			this.colSiteMulti.OptionsColumn.AllowEdit = false;
			this.colSiteMulti.OptionsColumn.FixedWidth = true;
			this.colSiteMulti.Visible = true;
			this.colSiteMulti.VisibleIndex = 1;
			this.colSiteMulti.Width = 85;
			// 
			// colNodeMulti
			// 
			this.colNodeMulti.Caption = "Home-folder";
			this.colNodeMulti.ColumnEdit = this.nodeEdit;
			this.colNodeMulti.Name = "colNodeMulti";
			this.colNodeMulti.Visible = true;
			this.colNodeMulti.VisibleIndex = 2;
			this.colNodeMulti.Width = 290;
			// 
			// nodeEdit
			// 
			this.nodeEdit.AutoHeight = false;
			this.nodeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.nodeEdit.Name = "nodeEdit";
			this.nodeEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.nodeEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnAddEditHomeCustom);
			this.nodeEdit.Click += new System.EventHandler(this.OnAddEditHomeCustom);
			this.nodeEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// multipleSitesSameHomeControlGroup
			// 
			this.multipleSitesSameHomeControlGroup.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.multipleSitesSameHomeControlGroup.Location = new System.Drawing.Point(25, 77);
			this.multipleSitesSameHomeControlGroup.Name = "multiSiteSameHome";
			// 
			// multipleSitesSameHomeControlGroup.Panel1
			// 
			this.multipleSitesSameHomeControlGroup.Panel1.Controls.Add(this.siteGridControl);
			// 
			// multipleSitesSameHomeControlGroup.Panel2
			// 
			this.multipleSitesSameHomeControlGroup.Panel2.Controls.Add(this.userHomeControl);
			this.multipleSitesSameHomeControlGroup.Size = new System.Drawing.Size(318, 158);
			this.multipleSitesSameHomeControlGroup.SplitterDistance = 106;
			this.multipleSitesSameHomeControlGroup.TabIndex = 2;
			// 
			// siteGridControl
			// 
			this.siteGridControl.DataSource = this.siteUserEnableBindingSource;
			this.siteGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.siteGridControl.Location = new System.Drawing.Point(0, 0);
			this.siteGridControl.MainView = this.siteGridView;
			this.siteGridControl.Name = "siteGridControl";
			this.siteGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.siteNameLookup,
			this.siteEnabledEdit});
			this.siteGridControl.Size = new System.Drawing.Size(106, 158);
			this.siteGridControl.TabIndex = 0;
			this.siteGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.siteGridView});
			this.siteGridControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// siteGridView
			// 
			this.siteGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colEnabledSingle,
			this.colSiteSingle});
			this.siteGridView.GridControl = this.siteGridControl;
			this.siteGridView.Name = "siteGridView";
			this.siteGridView.OptionsView.ShowColumnHeaders = false;
			this.siteGridView.OptionsView.ShowGroupPanel = false;
			this.siteGridView.OptionsView.ShowHorzLines = false;
			this.siteGridView.OptionsView.ShowIndicator = false;
			this.siteGridView.OptionsView.ShowVertLines = false;
			this.siteGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnSiteColumnDisplayText);
			this.siteGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// colEnabledSingle
			// 
			this.colEnabledSingle.Caption = "Enabled";
			this.colEnabledSingle.ColumnEdit = this.siteEnabledEdit;
			this.colEnabledSingle.FieldName = "Enabled";
			this.colEnabledSingle.Name = "colEnabledSingle";
			this.colEnabledSingle.OptionsColumn.ShowCaption = false;
			this.colEnabledSingle.Visible = true;
			this.colEnabledSingle.VisibleIndex = 0;
			this.colEnabledSingle.Width = 25;
			// 
			// siteEnabledEdit
			// 
			this.siteEnabledEdit.AutoHeight = false;
			this.siteEnabledEdit.Name = "siteEnabledEdit";
			this.siteEnabledEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// colSiteSingle
			// 
			this.colSiteSingle.Caption = "SiteID";
			this.colSiteSingle.Name = "colSiteSingle";
			this.colSiteSingle.OptionsColumn.AllowEdit = false;
			this.colSiteSingle.Visible = true;
			this.colSiteSingle.VisibleIndex = 1;
			this.colSiteSingle.Width = 77;
			// 
			// siteNameLookup
			// 
			this.siteNameLookup.AutoHeight = false;
			this.siteNameLookup.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 33, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
			this.siteNameLookup.DataSource = this.sitesBindingSource;
			this.siteNameLookup.DisplayMember = "Name";
			this.siteNameLookup.Name = "siteNameLookup";
			this.siteNameLookup.ReadOnly = true;
			this.siteNameLookup.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.siteNameLookup.ValueMember = "SiteID";
			this.siteNameLookup.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// sitesBindingSource
			// 
			this.sitesBindingSource.DataMember = "Site";
			this.sitesBindingSource.DataSource = new ConfigDataSet();
			// 
			// userHomeControl
			// 
			this.userHomeControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userHomeControl.Location = new System.Drawing.Point(0, 0);
			this.userHomeControl.Name = "userHomeControl";
			this.userHomeControl.Size = new System.Drawing.Size(208, 158);
			this.userHomeControl.TabIndex = 1;
			this.userHomeControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.panel1);
			this.panelControl1.Controls.Add(this.panel2);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(358, 285);
			this.panelControl1.TabIndex = 2;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.homeLabel);
			this.panel2.Controls.Add(this.sameHomeCheckBox);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(358, 14);
			this.panel2.TabIndex = 8;
			// 
			// SiteUserHomeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl1);
			this.Name = "SiteUserHomeControl";
			this.Size = new System.Drawing.Size(358, 285);
			this.Load += new System.EventHandler(this.OnLoad);
			this.VisibleChanged += new System.EventHandler(this.OnVisibleChange);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.multiSiteDiffHome)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.siteUserEnableBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.multiSiteDiffHomeView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editEnabledMulti)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nodeEdit)).EndInit();
			this.multipleSitesSameHomeControlGroup.Panel1.ResumeLayout(false);
			this.multipleSitesSameHomeControlGroup.Panel2.ResumeLayout(false);
			this.multipleSitesSameHomeControlGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.siteGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.siteGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.siteEnabledEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.siteNameLookup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sitesBindingSource)).EndInit();
			this.sitesBindingSource.Sort = "Name";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
