using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Util;
using EnterpriseDT.Util.License;

using ManagerViews;
using ServerSetup;
using SessionState;
using ViewGroups;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
	/// <summary>
	/// View that shows the user list.
	/// </summary>
	/// <remarks>
	/// 	<para>
	/// View class that shows a list of users together with add, remove
	/// and general settings tools. The selected users are edited in the
	/// property view.
	/// </para>
	/// </remarks>
	public class UserListView : ViewBase, IPropertiesManagerView, IView, ICompactible
	{
		// width of the link panel below which the add caption is hidden
		int collapsedThreshold = -1;

		// width of the link panel below which the remove caption is hidden
		int removeCollapsedThreshold = -1;

		// compact mode flag
		bool compactMode;

		private IContainer components;
		private BindingSource userListSource;
		private GridControl userGrid;
		private GridView userView;
		private GridColumn colUserName;
		private GridColumn colFullName;
		private ImageLink removeLink;
		private ImageLink addLink;
		private ImageLink settingsLink;
		private FlowLayoutPanel linkPanel;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem addUserMenuItem;
		private ToolStripMenuItem removeUserMenuItem;
		private ToolStripMenuItem settingsMenuItem;

		/// <summary>
		/// Property view that is notified of the selected users
		/// </summary>
		public IPropertyView PropertyView { get; set; }

		/// <summary>
		/// Supported property view types
		/// </summary>
		public Type PropertyViewType { get { return typeof(UserPropView); } }

		/// <summary>
		/// Initialize new instance
		/// </summary>
		public UserListView()
		{
			InitializeComponent();

			// The grid view is created in InitializeComponent, so it must run before this.
			PrepareGridView(userView);
		}

		/// <summary>
		/// System users are listed in the editions where the user editor shows them too.
		/// </summary>
		private void onInterfaceSwitched(object sender, InterfaceSwitchedEventArgs e)
		{
			userListSource.Filter = e.Edition >= Edition.Professional ? "" : "NOT System";
		}

		/// <summary>
		/// Move to the user in the list with the given ID
		/// </summary>
		/// <param name="userID">ID of the user</param>
		public void SelectUser(Guid userID)
		{
			userView.ClearSelection();
			userListSource.Position = userListSource.Find("UserID", userID);
			userView.SelectRow(userView.FocusedRowHandle);
		}

		/// <summary>
		/// Add a new user through the wizard
		/// </summary>
		public void AddUser()
		{
			ConfigDataSet.UserRow userRow = ConfigBuilder.SelectNewUser(this);
			if (userRow != null)
			{
				userGrid.RefreshDataSource();
				SelectUser(userRow.UserID);
			}
		}

		/// <summary>
		/// Remove the selected users
		/// </summary>
		private void RemoveUsers()
		{
			List<ConfigDataSet.UserRow> users = SelectedUsers;
			if (users.Count == 0)
				return;

			foreach (ConfigDataSet.UserRow userRow in users)
			{
				if (userRow.System)
				{
					MsgBox.Show(this, "System users cannot be deleted", "Cannot Delete User", MessageBoxIcon.Stop);
					return;
				}
			}

			if (!ConfirmDelete("user", "users", users.Count))
				return;

			foreach (ConfigDataSet.UserRow userRow in users)
			{
				DeleteUserRow(userRow);
			}
		}

		/// <summary>
		/// Deletes the user, with its site, group and authenticator rows. Folders the user owns
		/// are set to inherit their owner from their parent folders, so that they stay.
		/// </summary>
		/// <param name="userRow">user to delete</param>
		public static void DeleteUserRow(ConfigDataSet.UserRow userRow)
		{
			foreach (ConfigDataSet.NodeRow nodeRow in userRow.GetChildRows("FK_User_Node"))
			{
				nodeRow.SetOwnerIDNull();
			}
			userRow.Delete();
		}

		/// <summary>
		/// Shows the settings that apply to all users: authenticators, anonymous and extension
		/// users and the password policy.
		/// </summary>
		public void OpenGeneralUserSettings()
		{
			using (GenUserSettingsForm form = new GenUserSettingsForm())
			{
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// The users selected in the list.
		/// </summary>
		private List<ConfigDataSet.UserRow> SelectedUsers
		{
			get
			{
				List<ConfigDataSet.UserRow> users = new List<ConfigDataSet.UserRow>();
				foreach (int rowHandle in userView.GetSelectedRows())
				{
					ConfigDataSet.UserRow userRow = userView.GetDataRow(rowHandle) as ConfigDataSet.UserRow;
					if (userRow != null)
						users.Add(userRow);
				}
				if (users.Count == 0 && userListSource.Current != null)
					users.Add(GetCurrentRow<ConfigDataSet.UserRow>(userListSource));
				return users;
			}
		}

		/// <summary>
		/// Hands the selection on to the property view
		/// </summary>
		private void onSelectionChanged(object sender, EventArgs e)
		{
			List<ConfigDataSet.UserRow> users = SelectedUsers;

			removeLink.Enabled = removeUserMenuItem.Enabled = users.Count > 0;

			if (PropertyView != null)
			{
				List<Guid> ids = new List<Guid>();
				foreach (ConfigDataSet.UserRow userRow in users)
					ids.Add(userRow.UserID);
				PropertyView.SelectedIDs = ids;
			}
		}

		void onClickAddLink(object sender, EventArgs e)
		{
			AddUser();
		}

		void onClickRemoveLink(object sender, EventArgs e)
		{
			RemoveUsers();
		}

		void onClickSettingsLink(object sender, EventArgs e)
		{
			OpenGeneralUserSettings();
		}

		/// <summary>
		/// Show help for the control under the mouse
		/// </summary>
		private void onMouseHoverHelp(object sender, EventArgs e)
		{
			SetHelpTopic(sender);
		}

		/// <summary>
		/// Show help for the grid column under the mouse
		/// </summary>
		private void onMouseMoveUserView(object sender, MouseEventArgs e)
		{
			// Column headers are hidden in compact mode, so the help covers the whole grid.
			if (CompactMode)
			{
				SetHelpTopic(sender);
				return;
			}
			SetHelpTopic(userView.CalcHitInfo(e.Location).Column);
		}

		/// <summary>
		/// Hide the link captions when the link panel is too narrow to show them.
		/// </summary>
		private void onLayout(object sender, LayoutEventArgs e)
		{
			if (collapsedThreshold < 0)
			{
				collapsedThreshold = addLink.Right;
			}
			if (removeCollapsedThreshold < 0)
			{
				removeCollapsedThreshold = removeLink.Right;
			}
			addLink.CaptionVisible = linkPanel.Width > collapsedThreshold;
			removeLink.CaptionVisible = linkPanel.Width > removeCollapsedThreshold;
		}

		/// <summary>
		/// Show context menu for grid (compact mode only)
		/// </summary>
		private void onMouseUpGridControl(object sender, MouseEventArgs e)
		{
			if (!CompactMode || e.Button != MouseButtons.Right) return;
			contextMenu.Show(userGrid.PointToScreen(new Point(e.X, e.Y)));
		}

		/// <summary>
		/// Get or set compact mode
		/// </summary>
		public bool CompactMode
		{
			get
			{
				return compactMode;
			}
			set
			{
				compactMode = value;

				// if in compact mode, the header and the extra columns are removed to save space
				userView.OptionsView.ShowColumnHeaders = !compactMode;
				colFullName.Visible = !compactMode;
			}
		}

		/// <summary>
		/// Test adding a user through the wizard
		/// </summary>
		/// <returns>list of actions to run async</returns>
		public IEnumerable<RunInfo> TestAddNonWindowsUser(string userName, string password)
		{
			yield return RunInfo.Trace("Adding user {0}", userName);
			yield return RunInfo.Run(ConfigBuilder.BuildAddUserSteps(this, userName, password));
			yield return RunInfo.Run(TestSelectUser(userName));
			yield return RunInfo.Run(Tester.ApplyChanges("Added user " + userName));
		}

		/// <summary>
		/// Test adding a Windows user
		/// </summary>
		/// <returns>list of actions to run async</returns>
		public IEnumerable<RunInfo> TestAddWindowsUser(string userName)
		{
			yield return RunInfo.Trace("Adding Windows user {0}", userName);
			yield return RunInfo.Run(ConfigBuilder.BuildAddWindowsUserSteps(this, userName));
			yield return RunInfo.Run(Tester.ApplyChanges("Added Windows user " + userName));
		}

		/// <summary>
		/// Test removing a user
		/// </summary>
		/// <param name="userName">name of user</param>
		/// <returns>list of actions to run async</returns>
		public IEnumerable<RunInfo> TestRemoveUser(string userName)
		{
			yield return RunInfo.Trace("Removing user {0}", userName);

			yield return RunInfo.Run(TestSelectUser(userName));

			try
			{
				// flag to suppress yes/no dialog
				CompositeView.SetSilentMode(true);

				removeLink.PerformClick();
			}
			finally
			{
				CompositeView.SetSilentMode(false);
			}

			yield return RunInfo.Run(Tester.ApplyChanges("Removed test user"));
		}

		/// <summary>
		/// Test selecting a user
		/// </summary>
		/// <param name="userName">name of user to select</param>
		/// <returns>list of actions to run async</returns>
		public IEnumerable<RunInfo> TestSelectUser(string userName)
		{
			yield return RunInfo.Trace("Select user {0}", userName);

			int position = userListSource.Find("UserName", userName);
			if (position < 0)
			{
				throw new TestException("Could not select user {0}", userName);
			}
			userView.ClearSelection();
			userListSource.Position = position;
			userView.SelectRow(userView.FocusedRowHandle);
		}

		#region Component Designer generated code

		/// <summary>
		/// The binding source starts with the filter "NOT System", so the system users are hidden
		/// below the editions that edit them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.userListSource = new BindingSource(this.components);
			this.removeLink = new ImageLink();
			this.addLink = new ImageLink();
			this.settingsLink = new ImageLink();
			this.userGrid = new GridControl();
			this.userView = new GridView();
			this.colUserName = new GridColumn();
			this.colFullName = new GridColumn();
			this.linkPanel = new FlowLayoutPanel();
			this.contextMenu = new ContextMenuStrip(this.components);
			this.addUserMenuItem = new ToolStripMenuItem();
			this.removeUserMenuItem = new ToolStripMenuItem();
			this.settingsMenuItem = new ToolStripMenuItem();
			((ISupportInitialize)(this.userListSource)).BeginInit();
			((ISupportInitialize)(this.userGrid)).BeginInit();
			((ISupportInitialize)(this.userView)).BeginInit();
			this.linkPanel.SuspendLayout();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// userListSource
			// 
			this.userListSource.DataMember = "User";
			this.userListSource.DataSource = new ConfigDataSet();
			this.userListSource.Filter = "NOT System";
			this.userListSource.CurrentChanged += new EventHandler(this.onSelectionChanged);
			// 
			// removeLink
			// 
			this.removeLink.AccessibleDescription = "Remove user button";
			this.removeLink.AccessibleName = "Remove user button";
			this.removeLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.removeLink.Caption = "Remove";
			this.removeLink.Enabled = false;
			this.removeLink.Image = null;
			this.removeLink.Location = new Point(70, 3);
			this.removeLink.Name = "remove";
			this.removeLink.Size = new Size(63, 16);
			this.removeLink.TabIndex = 3;
			this.removeLink.Click += new EventHandler(this.onClickRemoveLink);
			this.removeLink.MouseHover += new EventHandler(this.onMouseHoverHelp);
			// 
			// addLink
			// 
			this.addLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.addLink.Caption = "Add user";
			this.addLink.Image = null;
			this.addLink.Location = new Point(3, 3);
			this.addLink.Name = "add";
			this.addLink.Size = new Size(61, 16);
			this.addLink.TabIndex = 2;
			this.addLink.Click += new EventHandler(this.onClickAddLink);
			this.addLink.MouseHover += new EventHandler(this.onMouseHoverHelp);
			// 
			// settingsLink
			// 
			this.settingsLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.settingsLink.Caption = "General settings";
			this.settingsLink.Image = null;
			this.settingsLink.Location = new Point(139, 3);
			this.settingsLink.Name = "settings";
			this.settingsLink.Size = new Size(110, 16);
			this.settingsLink.TabIndex = 4;
			this.settingsLink.Click += new EventHandler(this.onClickSettingsLink);
			this.settingsLink.MouseHover += new EventHandler(this.onMouseHoverHelp);
			// 
			// userGrid
			// 
			this.userGrid.DataSource = this.userListSource;
			this.userGrid.Dock = DockStyle.Fill;
			this.userGrid.Location = new Point(0, 0);
			this.userGrid.MainView = this.userView;
			this.userGrid.Name = "userGrid";
			this.userGrid.Size = new Size(446, 429);
			this.userGrid.TabIndex = 0;
			this.userGrid.ViewCollection.AddRange(new BaseView[] { this.userView });
			this.userGrid.MouseUp += new MouseEventHandler(this.onMouseUpGridControl);
			// 
			// userView
			// 
			this.userView.Columns.AddRange(new GridColumn[] { this.colUserName, this.colFullName });
			this.userView.GridControl = this.userGrid;
			this.userView.Name = "userView";
			this.userView.OptionsBehavior.Editable = false;
			this.userView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.userView.OptionsSelection.MultiSelect = true;
			this.userView.OptionsView.ShowDetailButtons = false;
			this.userView.OptionsView.ShowGroupPanel = false;
			this.userView.OptionsView.ShowHorzLines = false;
			this.userView.OptionsView.ShowIndicator = false;
			this.userView.OptionsView.ShowVertLines = false;
			this.userView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.onSelectionChanged);
			this.userView.MouseMove += new MouseEventHandler(this.onMouseMoveUserView);
			// 
			// colUserName
			// 
			this.colUserName.Caption = "User";
			this.colUserName.FieldName = "UserName";
			this.colUserName.Name = "colUserName";
			this.colUserName.Visible = true;
			this.colUserName.VisibleIndex = 0;
			// 
			// colFullName
			// 
			this.colFullName.Caption = "Full name";
			this.colFullName.FieldName = "FullName";
			this.colFullName.Name = "colFullName";
			this.colFullName.Visible = true;
			this.colFullName.VisibleIndex = 1;
			// 
			// linkPanel
			// 
			this.linkPanel.AutoSize = true;
			this.linkPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.linkPanel.Controls.Add(this.addLink);
			this.linkPanel.Controls.Add(this.removeLink);
			this.linkPanel.Controls.Add(this.settingsLink);
			this.linkPanel.Dock = DockStyle.Bottom;
			this.linkPanel.Location = new Point(0, 429);
			this.linkPanel.Name = "linkPanel";
			this.linkPanel.Size = new Size(446, 22);
			this.linkPanel.TabIndex = 1;
			this.linkPanel.Layout += new LayoutEventHandler(this.onLayout);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new ToolStripItem[] {
				this.addUserMenuItem,
				this.removeUserMenuItem,
				this.settingsMenuItem});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.ShowImageMargin = false;
			// 
			// addUserMenuItem
			// 
			this.addUserMenuItem.Name = "addUserMenuItem";
			this.addUserMenuItem.Text = "&Add user";
			this.addUserMenuItem.Click += new EventHandler(this.onClickAddLink);
			// 
			// removeUserMenuItem
			// 
			this.removeUserMenuItem.Name = "removeUserMenuItem";
			this.removeUserMenuItem.Text = "&Remove user";
			this.removeUserMenuItem.Enabled = false;
			this.removeUserMenuItem.Click += new EventHandler(this.onClickRemoveLink);
			// 
			// settingsMenuItem
			// 
			this.settingsMenuItem.Name = "settingsMenuItem";
			this.settingsMenuItem.Text = "&General settings";
			this.settingsMenuItem.Click += new EventHandler(this.onClickSettingsLink);
			// 
			// UserListView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.userGrid);
			this.Controls.Add(this.linkPanel);
			this.Name = "UserListView";
			this.Size = new Size(446, 451);
			this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.onInterfaceSwitched);
			((ISupportInitialize)(this.userListSource)).EndInit();
			this.userListSource.Sort = "UserName";
			((ISupportInitialize)(this.userGrid)).EndInit();
			((ISupportInitialize)(this.userView)).EndInit();
			this.linkPanel.ResumeLayout(false);
			this.linkPanel.PerformLayout();
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
