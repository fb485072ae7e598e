/*
 * Edits the server's user groups and their memberships with three grids: a group list, a members
 * grid bound to the current group through the FK_Group_Membership relation, and an available list
 * drawn from a local ConfigDataSet copy of users who are not yet members. Each change of current
 * group rebuilds that copy through LoadMemberships and resets the selection links and the add and
 * remove buttons. Adding and removing move rows between the copy and the Membership table of the
 * config returned by AppState.ServerLink.GetConfig(), and a deleted membership for the same pair
 * is revived rather than duplicated. The static DeleteGroup and ValidateGroups are also reachable
 * from other code in the assembly.
 */
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Util;
using EnterpriseDT.Util.License;
using EnterpriseDT.Net.FtpServer.Manager;
using SessionState;
using ViewGroups;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User {
	/// <summary>
	/// Summary description for GroupManView.
	/// </summary>
	public class GroupManView : ViewBase {
		/// <summary>
		/// Owns the binding sources created in InitializeComponent and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Drives the group grid; its Current row decides what the members grid and the available
		/// list show.
		/// </summary>
		private BindingSource bindingSource;
		private DevExpress.XtraGrid.GridControl groupGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView groupView;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.GridControl memberGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView memberView;
		private DevExpress.XtraGrid.Columns.GridColumn colUserNameMembers;
		private DevExpress.XtraGrid.Columns.GridColumn colFullNameMembers;
		private DevExpress.XtraEditors.PanelControl editPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button remove;
		private System.Windows.Forms.Button add;
		private System.Windows.Forms.LinkLabel addRemove;
		/// <summary>
		/// Child source over the FK_Group_Membership relation of bindingSource, so it lists only
		/// the current group's membership rows.
		/// </summary>
		private System.Windows.Forms.BindingSource membershipBS;
		/// <summary>
		/// Shows membership rows' UserID values as user names through
		/// UsernameEdit_CustomDisplayText.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit usernameEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit fullNameEdit;
		private DevExpress.XtraGrid.GridControl availableGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView availableView;
		private DevExpress.XtraGrid.Columns.GridColumn colUserNameAvailable;
		private DevExpress.XtraGrid.Columns.GridColumn colFullNameAvailable;
		/// <summary>
		/// Feeds the available grid from the User table of configDataSet, not from the live config.
		/// </summary>
		private System.Windows.Forms.BindingSource usersBS;
		/// <summary>
		/// Scratch copy rebuilt by LoadMemberships; the designer turns its constraints off.
		/// </summary>
		private EnterpriseDT.Net.FtpServer.Config.ConfigDataSet configDataSet;
		private System.Windows.Forms.LinkLabel availableInvert;
		private System.Windows.Forms.LinkLabel membersInvert;
		private System.Windows.Forms.LinkLabel membersSelectNone;
		private System.Windows.Forms.LinkLabel membersSelectAll;
		private System.Windows.Forms.LinkLabel availableSelectNone;
		private System.Windows.Forms.LinkLabel availableSelectAll;
		private System.Windows.Forms.LinkLabel removeGroup;
		private System.Windows.Forms.LinkLabel addGroup;
		private EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser helpBrowser;
		private System.Windows.Forms.SplitContainer helpSplit;
		private System.Windows.Forms.SplitContainer memberSplit;
		private System.Windows.Forms.SplitContainer topSplit;
		private System.Windows.Forms.SplitContainer availableHSplit;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.FlowLayoutPanel bottomLeft;
		private System.Windows.Forms.FlowLayoutPanel topLeft;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
		private System.Windows.Forms.SplitContainer availableVSplit;

		public GroupManView() {
			// Must run first, because every following line uses controls it creates.
			InitializeComponent();
			// Under Mono the designer's binding source as DataSource cleared the relation member, so
			// the members grid listed groups (no UserID): set again once the groups are bound.
			ViewOpening += delegate { membershipBS.DataMember = "FK_Group_Membership"; };
			if(!AlwaysShowAvailable)ShowAvailable(false);
			PrepareGridView(groupView);
			PrepareGridView(memberView);
			PrepareGridView(availableView);
			// Registers usersBS with the base class's NonConfigDatasources list.
			NonConfigDatasources.Add(usersBS);
			usersBS.DataSource = configDataSet;
			// Undo is hooked only when a connected server link exists. Undoing changes then
			// rebuilds the available list.
			if(AppState.ServerLink != null && AppState.ServerLink.IsConnected()) {
				// Only the subscription is made here; the handler is never detached in this class.
				AppState.ServerLink.GetConfig().ChangesUndone += new EventHandler(Instance_ChangesUndone);
			}
		}
		/// <summary>
		/// When true, the available list is always shown and the toggle link is hidden.
		/// </summary>
		public bool AlwaysShowAvailable {
			// The toggle link is visible exactly when the available list is not forced open.
			get { return ! (addRemove.Visible); }
			set {
				availableHSplit.Panel1Collapsed = ! (value);
				addRemove.Visible = ! (value);
				availableHSplit.Panel2Collapsed = value;
			}
		}
		/// <summary>
		/// Undone changes can restore or remove memberships, so the available copy is rebuilt from
		/// the live config.
		/// </summary>
		void Instance_ChangesUndone(object sender, EventArgs e) {
			LoadMemberships();
		}
		void Access_EditionChanged(object sender, InterfaceSwitchedEventArgs e) {
			// Below the Pro edition the admins group is filtered out of the group list.
			bindingSource.Filter = e.Edition < Edition.Professional ? "GroupID<>'" + SystemGuids.AdminsGroup + "'" : "";
			ShowHelp = e.ShowHelpBrowser;
		}
		public bool ShowHelp {
			get { return ! (helpSplit.Panel2Collapsed); }
			set { 
				// The help panel and the lower part of the available side collapse together so
				// both columns keep the same height.
				helpSplit.Panel2Collapsed = availableVSplit.Panel2Collapsed = !value;
			}
		}
		void helpBrowser_CloseClicked(object sender, EventArgs e) {
			ShowHelp = false;
		}

		void addRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// Shows the list when it is collapsed and hides it otherwise.
			ShowAvailable(availableHSplit.Panel1Collapsed);
		}
		/// <summary>
		/// When show is true the available list is shown.
		/// </summary>
		private void ShowAvailable(bool show) {
			availableHSplit.Panel1Collapsed = ! (show);
			if(show) {
				addRemove.Text = "Hide available list";
			} else {
				addRemove.Text = "Add/remove users";
			}
		}

		/// <summary>
		/// Member columns are bound to UserID, and the name is looked up in the live config. An
		/// unknown ID keeps the default text.
		/// </summary>
		private void UsernameEdit_CustomDisplayText(Object sender, CustomDisplayTextEventArgs e) {
			// The live config is fetched on every cell paint, so the name tracks renames made
			// elsewhere.
			ConfigDataSet.UserRow row = AppState.ServerLink.GetConfig().User.FindByUserID((Guid) e.Value);
			if(row == null) {
				return;
			}
			e.DisplayText = row.UserName;
		}
		private void FullNameEdit_CustomDisplayText(Object sender, CustomDisplayTextEventArgs e) {
			ConfigDataSet.UserRow row = AppState.ServerLink.GetConfig().User.FindByUserID((Guid) e.Value);
			if(row == null) {
				return;
			}
			// A null full name shows as empty text.
			e.DisplayText = (! (row.IsFullNameNull())) ? row.FullName : "";
		}

		/// <summary>
		/// Selections were just cleared, so "select none", add and remove start disabled until
		/// something is selected.
		/// </summary>
		private void bindingSource_CurrentChanged(Object sender, EventArgs e) {
			// LoadMemberships clears the copy even without a group, but selections are cleared
			// only when a group is current.
			if(bindingSource.Current != null) {
				LoadMemberships();
				availableView.ClearSelection();
				memberView.ClearSelection();
			}
			// Deleting a group needs a current row, which removeGroup_LinkClicked relies on when
			// it casts Current.
			removeGroup.Enabled = bindingSource.Current != null;
			// Select all and invert are offered only when the list has rows, for example three
			// members enables both.
			membersSelectAll.Enabled = membershipBS.Count > 0;
			membersSelectNone.Enabled = false;
			membersInvert.Enabled = membershipBS.Count > 0;
			remove.Enabled = false;
			availableSelectAll.Enabled = usersBS.Count > 0;
			availableSelectNone.Enabled = false;
			availableInvert.Enabled = usersBS.Count > 0;
			add.Enabled = false;
		}

		/// <summary>
		/// Any exception from ValidateGroup is turned into the grid's row error, so the row stays
		/// in edit until corrected.
		/// </summary>
		private void groupView_ValidateRow(Object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e) {
			ConfigDataSet.GroupRow groupRow = (ConfigDataSet.GroupRow) ((DataRowView) e.Row).Row;
			try {
				ValidateGroup(groupRow);
			} catch(Exception ex) {
				e.Valid = false;
				e.ErrorText = ex.Message;
			}
		}
		private void ValidateGroup(ConfigDataSet.GroupRow groupRow) {
			// Checked before Name is read, because the typed Name property throws on a null
			// column.
			if(groupRow.IsNull("Name")) {
				throw new ApplicationException("Every group must have a name.  ");
			}
			// Apostrophes are doubled for the Select expression, so O'Brien becomes O''Brien. The
			// row's own GroupID is excluded so a group never clashes with itself.
			if(AppState.ServerLink.GetConfig().Group.Select("Name='" + groupRow.Name.Replace("'", "''") + "' AND GroupID<>'" + groupRow.GroupID + "'").Length > 0) {
				throw new ApplicationException("A group with the name, " + groupRow.Name + ", already exists.  ");
			}
		}

		/// <summary>
		/// Rebuilds the available list as a local copy of all users minus the current group's
		/// members and the admin user. With no current group the copy stays empty.
		/// </summary>
		void LoadMemberships() {
			// Cleared first so users of the previously selected group never linger in the list.
			configDataSet.Clear();
			if(bindingSource.Current == null) {
				return;
			}
			// Copies every user row of the live config into the local copy.
			configDataSet.Merge(AppState.ServerLink.GetConfig().User);
			ConfigDataSet.GroupRow groupRow = (ConfigDataSet.GroupRow) ((DataRowView) bindingSource.Current).Row;
            foreach (ConfigDataSet.MembershipRow m in groupRow.GetMembershipRows()) {
                // Each member's user is marked deleted in the copy, which hides it from usersBS.
                configDataSet.User.FindByUserID(m.UserID).Delete();
            }
            ConfigDataSet.UserRow adminUser = configDataSet.User.FindByUserID(SystemGuids.AdminUser);
            if (adminUser != null) {
                adminUser.Delete();
            }
            // Commits the deletions so the copy holds only non-members and carries no pending
            // changes.
            configDataSet.AcceptChanges();
        }

		void selectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			memberView.SelectAll();
		}

		void selectNone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			memberView.ClearSelection();
		}

		void invert_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// Toggles rows 0 to RowCount-1 one by one, so with rows 0 and 2 selected out of 3 only
			// row 1 ends up selected.
			for(int i = 0; i < memberView.RowCount; i++) {
				memberView.InvertRowSelection(i);
			}
		}

		void availableView_SelectionChanged(Object sender, SelectionChangedEventArgs e) {
			// "Select all" is enabled only while some row is still unselected.
			availableSelectAll.Enabled = availableView.SelectedRowsCount < availableView.RowCount && availableView.RowCount > 0;
			availableSelectNone.Enabled = availableView.SelectedRowsCount > 0;
			availableInvert.Enabled = availableView.RowCount > 0;
			add.Enabled = availableView.SelectedRowsCount > 0;
		}

		private void availableSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			availableView.SelectAll();
		}

		private void availableSelectNone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			availableView.ClearSelection();
		}

		private void availableInvert_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			for(int i = 0; i < availableView.RowCount; i++) {
				availableView.InvertRowSelection(i);
			}
		}

		void memberView_SelectionChanged(Object sender, SelectionChangedEventArgs e) {
			// Same enabling rules as availableView_SelectionChanged, applied to the members grid.
			membersSelectAll.Enabled = memberView.SelectedRowsCount < memberView.RowCount && memberView.RowCount > 0;
			membersSelectNone.Enabled = memberView.SelectedRowsCount > 0;
			membersInvert.Enabled = memberView.RowCount > 0;
			remove.Enabled = memberView.SelectedRowsCount > 0;
		}

		private void add_Click(Object sender, EventArgs e) {
			// add is enabled only after rows are selected in the available list, which is filled
			// only while a group is current.
			ConfigDataSet.GroupRow row = (ConfigDataSet.GroupRow) ((DataRowView) bindingSource.Current).Row;
			List<ConfigDataSet.UserRow> list = new List<ConfigDataSet.UserRow>();
			// Selected rows are collected first because deleting rows while walking the view would
			// shift the row indices.
			for(int i = 0; i < availableView.RowCount; i++) {
				if(availableView.IsRowSelected(i)) {
					list.Add((ConfigDataSet.UserRow) ((DataRowView) availableView.GetRow(i)).Row);
				}
			}
			foreach(ConfigDataSet.UserRow user in list) {
				// The selected row belongs to the local copy, so the membership must reference the
				// matching row in the live config.
				ConfigDataSet.UserRow realUser = AppState.ServerLink.GetConfig().User.FindByUserID(user.UserID);
				if(! (RowAlreadyExists(row, realUser))) {
					// Both date arguments get the same current time, and the last argument is
					// passed as null.
					AppState.ServerLink.GetConfig().Membership.AddMembershipRow(realUser, row, DateTime.Now, DateTime.Now, null);
				}
				// Deleting the local row drops the user from the available list; the copy keeps
				// this pending deletion until the next LoadMemberships.
				user.Delete();
			}
		}

		/// <summary>
		/// Only deleted membership rows are checked. When the same user and group were removed
		/// earlier, that row is revived instead of a duplicate being added. Deleted rows expose
		/// only their Original version, hence the versioned reads.
		/// </summary>
		private static bool RowAlreadyExists(ConfigDataSet.GroupRow groupRow, ConfigDataSet.UserRow userRow) {
			// Scans the whole Membership table, so the cost grows with its size and not with the
			// group's. Example: user U is removed from group G and then added again; the deleted
			// (U, G) row is restored and true is returned, so add_Click adds no new row.
			foreach(ConfigDataSet.MembershipRow r in AppState.ServerLink.GetConfig().Membership.Rows) {
				if(r.RowState == DataRowState.Deleted && userRow.UserID == (Guid) r["UserID", DataRowVersion.Original] && groupRow.GroupID == (Guid) r["GroupID", DataRowVersion.Original]) {
					// Restores the row, so this check changes the data as well as answering.
					r.RejectChanges();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Selected rows are collected first, as in add_Click, because deletions would change the
		/// row indices.
		/// </summary>
		private void remove_Click(Object sender, EventArgs e) {
			List<ConfigDataSet.MembershipRow> list = new List<ConfigDataSet.MembershipRow>();
			for(int i = 0; i < memberView.RowCount; i++) {
				if(memberView.IsRowSelected(i)) {
					ConfigDataSet.MembershipRow row = (ConfigDataSet.MembershipRow) ((DataRowView) memberView.GetRow(i)).Row;
					// The admin user always stays in the admins group. Other selected rows are
					// still removed.
					if(row.UserID == SystemGuids.AdminUser && row.GroupID == SystemGuids.AdminsGroup) {
						MsgBox.Show(this, "The admin user can't be removed from the admins group.", "Removal Disallowed", MessageBoxIcon.Asterisk);
						continue;
					}
					list.Add(row);
				}
			}
			// The user row is merged back before the membership is deleted, so the user reappears
			// in the available list. A deleted row's current values can no longer be read.
			foreach(ConfigDataSet.MembershipRow row in list) {
				configDataSet.Merge(new DataRow[] {row.UserRow});
				row.Delete();
			}
		}

		private void addGroup_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e) {
			// Starts a new group row and opens its Name cell; groupView_ValidateRow then rejects
			// an empty or duplicate name.
			groupView.AddNewRow();
			groupView.ShowEditor();
		}

		void removeGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Current is non-null here, because removeGroup is disabled whenever there is no
            // current group.
            ConfigDataSet.GroupRow row = (ConfigDataSet.GroupRow) ((DataRowView) bindingSource.Current).Row;
			DeleteGroup(this, row);
		}

		/// <summary>
		/// See if this group is referenced by any nodes in the file system.  If it is, ask the user before deleting
		/// it.  If they still want to zap it, we'll set those node references to null which means 'inherit'.
		/// </summary>
		internal static void DeleteGroup(IWin32Window owner, ConfigDataSet.GroupRow g) {
			// The Users group can never be deleted.
			if (g.GroupID == SystemGuids.UsersGroup) {
				MsgBox.Show(owner, "Cannot delete "+g.Name+" group.", "Cannot Delete Group", MessageBoxIcon.Hand);
				return;
			}
			// Nodes linked to this group through its node relation; their count chooses between a
			// plain confirm and the detailed dialog.
			ConfigDataSet.NodeRow[] referringNodes = g.GetNodeRows();
			if (referringNodes.Length == 0) {
				// Without referring nodes the plain delete confirmation is enough.
				if (CompositeView.ConfirmDelete("Group")) {
					g.Delete();
				}
			} else {
				// generate a confirmation mesage
				MsgBox dlg = new MsgBox();
				dlg.Icon = MessageBoxIcon.Asterisk;
				dlg.Title = "Deleting Group";
				dlg.Text = "This group is set as the permission group for ";
				// A single folder is named in the message. Several folders are counted, and their
				// names go into the details text, one per line.
				if (referringNodes.Length == 1) {
					// The folder name comes from the file system by NodeID, since the node row
					// itself is not used for the name.
					dlg.Text += AppState.ServerLink.GetFileSystem().GetNode(
						AppState.ServerLink.Session, referringNodes[0].NodeID).Name;
					dlg.Text +=
						".  If you proceed then this folder will be set to inherit permissions from its "+
						"parent folder.";
				} else {
					// This branch has at least two nodes, so the count reads as, for example, "3
					// folders".
					dlg.Text += referringNodes.Length + " folder" + (referringNodes.Length > 1 ? "s" : "") +
						" (click 'Details' to see a list).  If you proceed then these folders will be set to "+
						"inherit permissions from their parent folders.";
					// Folder names are joined with "\n", one per line in the details text.
					dlg.Detail = CommaSeparatedList.ToString<ConfigDataSet.NodeRow>(referringNodes, "\n",
						delegate(ConfigDataSet.NodeRow n) {
							return AppState.ServerLink.GetFileSystem().GetNode(
								AppState.ServerLink.Session, n.NodeID).Name;
						});
				}
				dlg.Buttons = MessageBoxButtons.OKCancel;
				// Cancel leaves the nodes and the group untouched.
				if (dlg.ShowDialog(owner) == DialogResult.OK) {
					// References are cleared only after OK, and before the group row is deleted.
					foreach (ConfigDataSet.NodeRow r in referringNodes) {
						// A null GroupID is what the summary above calls inherit.
						r.SetGroupIDNull();
					}
					g.Delete();
				}
			}
		}

		/// <summary>
		/// Pending editor text and binding edits are committed first so the row being typed is
		/// validated too. Throws ApplicationException on the first invalid group.
		/// </summary>
		internal void ValidateGroups() {
			groupView.CloseEditor();
			bindingSource.EndEdit();
			// Walks bindingSource, so it honours its filter; below the Pro edition the
			// filtered-out admins group is not checked.
			for(int i = 0; i < bindingSource.Count; i++) {
				ConfigDataSet.GroupRow groupRow = CompositeView.GetRow<ConfigDataSet.GroupRow>(bindingSource, i);
				ValidateGroup(groupRow);
			}
		}

		private void helpBrowser_MouseEnter(object sender, EventArgs e) {
			// The topic is the view type plus the control name, for example
			// "GroupManView.addGroup".
			helpBrowser.Topic = GetType().Name + "." + ((Control) sender).Name;
		}

		/// <summary>
		/// Releases the designer components before the base class disposes the control.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.groupGrid = new DevExpress.XtraGrid.GridControl();
			this.groupView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.helpSplit = new System.Windows.Forms.SplitContainer();
			this.memberSplit = new System.Windows.Forms.SplitContainer();
			this.topLeft = new System.Windows.Forms.FlowLayoutPanel();
			this.addGroup = new System.Windows.Forms.LinkLabel();
			this.removeGroup = new System.Windows.Forms.LinkLabel();
			this.bottomLeft = new System.Windows.Forms.FlowLayoutPanel();
			this.memberGrid = new DevExpress.XtraGrid.GridControl();
			this.membershipBS = new System.Windows.Forms.BindingSource(this.components);
			this.memberView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colUserNameMembers = new DevExpress.XtraGrid.Columns.GridColumn();
			this.usernameEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colFullNameMembers = new DevExpress.XtraGrid.Columns.GridColumn();
			this.fullNameEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.addRemove = new System.Windows.Forms.LinkLabel();
			this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
			this.membersSelectAll = new System.Windows.Forms.LinkLabel();
			this.membersInvert = new System.Windows.Forms.LinkLabel();
			this.membersSelectNone = new System.Windows.Forms.LinkLabel();
			this.helpBrowser = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
			this.editPanel = new DevExpress.XtraEditors.PanelControl();
			this.availableVSplit = new System.Windows.Forms.SplitContainer();
			this.panel2 = new System.Windows.Forms.Panel();
			this.availableInvert = new System.Windows.Forms.LinkLabel();
			this.availableGrid = new DevExpress.XtraGrid.GridControl();
			this.usersBS = new System.Windows.Forms.BindingSource(this.components);
			this.configDataSet = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
			this.availableView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colUserNameAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFullNameAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
			this.remove = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.add = new System.Windows.Forms.Button();
			this.availableSelectNone = new System.Windows.Forms.LinkLabel();
			this.availableSelectAll = new System.Windows.Forms.LinkLabel();
			this.availableHSplit = new System.Windows.Forms.SplitContainer();
			this.topSplit = new System.Windows.Forms.SplitContainer();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupView)).BeginInit();
			this.helpSplit.Panel1.SuspendLayout();
			this.helpSplit.Panel2.SuspendLayout();
			this.helpSplit.SuspendLayout();
			this.memberSplit.Panel1.SuspendLayout();
			this.memberSplit.Panel2.SuspendLayout();
			this.memberSplit.SuspendLayout();
			this.topLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memberGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.membershipBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memberView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.usernameEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fullNameEdit)).BeginInit();
			this.panel3.SuspendLayout();
			this.flowLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editPanel)).BeginInit();
			this.editPanel.SuspendLayout();
			this.availableVSplit.Panel1.SuspendLayout();
			this.availableVSplit.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.availableGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.usersBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.configDataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.availableView)).BeginInit();
			this.availableHSplit.Panel1.SuspendLayout();
			this.availableHSplit.SuspendLayout();
			this.topSplit.Panel1.SuspendLayout();
			this.topSplit.Panel2.SuspendLayout();
			this.topSplit.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindingSource
			// 
			this.bindingSource.DataMember = "Group";
			this.bindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
			this.bindingSource.Sort = "";
			this.bindingSource.CurrentChanged += new System.EventHandler(this.bindingSource_CurrentChanged);
			// 
			// groupGrid
			// 
			this.groupGrid.DataSource = this.bindingSource;
			this.groupGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupGrid.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this.groupGrid.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.groupGrid.EmbeddedNavigator.Buttons.Edit.Enabled = false;
			this.groupGrid.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.groupGrid.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
			this.groupGrid.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.groupGrid.EmbeddedNavigator.Buttons.First.Enabled = false;
			this.groupGrid.EmbeddedNavigator.Buttons.First.Visible = false;
			this.groupGrid.EmbeddedNavigator.Buttons.Last.Enabled = false;
			this.groupGrid.EmbeddedNavigator.Buttons.Last.Visible = false;
			this.groupGrid.EmbeddedNavigator.Buttons.Next.Enabled = false;
			this.groupGrid.EmbeddedNavigator.Buttons.Next.Visible = false;
			this.groupGrid.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
			this.groupGrid.EmbeddedNavigator.Buttons.NextPage.Visible = false;
			this.groupGrid.EmbeddedNavigator.Buttons.Prev.Enabled = false;
			this.groupGrid.EmbeddedNavigator.Buttons.Prev.Visible = false;
			this.groupGrid.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
			this.groupGrid.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
			this.groupGrid.Location = new System.Drawing.Point(0, 15);
			this.groupGrid.MainView = this.groupView;
			this.groupGrid.Name = "groupGrid";
			this.groupGrid.Size = new System.Drawing.Size(222, 327);
			this.groupGrid.TabIndex = 0;
			this.groupGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.groupView});
			this.groupGrid.Enter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// groupView
			// 
			this.groupView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName});
			this.groupView.GridControl = this.groupGrid;
			this.groupView.Name = "groupView";
			this.groupView.OptionsView.ShowDetailButtons = false;
			this.groupView.OptionsView.ShowGroupPanel = false;
			this.groupView.OptionsView.ShowHorzLines = false;
			this.groupView.OptionsView.ShowIndicator = false;
			this.groupView.OptionsView.ShowVertLines = false;
			this.groupView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colName, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.groupView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.groupView_ValidateRow);
			// 
			// colName
			// 
			this.colName.Caption = "Group";
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			// 
			// helpSplit
			// 
			this.helpSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.helpSplit.Location = new System.Drawing.Point(0, 0);
			this.helpSplit.Name = "helpSplit";
			this.helpSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// helpSplit.Panel1
			// 
			this.helpSplit.Panel1.Controls.Add(this.memberSplit);
			// 
			// helpSplit.Panel2
			// 
			this.helpSplit.Panel2.Controls.Add(this.helpBrowser);
			this.helpSplit.Panel2.Padding = new System.Windows.Forms.Padding(5, 0, 0, 2);
			this.helpSplit.Size = new System.Drawing.Size(442, 456);
			this.helpSplit.SplitterDistance = 360;
			this.helpSplit.TabIndex = 11;
			// 
			// memberSplit
			// 
			this.memberSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memberSplit.Location = new System.Drawing.Point(0, 0);
			this.memberSplit.Name = "memberSplit";
			// 
			// memberSplit.Panel1
			// 
			this.memberSplit.Panel1.Controls.Add(this.groupGrid);
			this.memberSplit.Panel1.Controls.Add(this.topLeft);
			this.memberSplit.Panel1.Controls.Add(this.bottomLeft);
			// 
			// memberSplit.Panel2
			// 
			this.memberSplit.Panel2.Controls.Add(this.memberGrid);
			this.memberSplit.Panel2.Controls.Add(this.panel3);
			this.memberSplit.Panel2.Controls.Add(this.flowLayoutPanel3);
			this.memberSplit.Size = new System.Drawing.Size(442, 360);
			this.memberSplit.SplitterDistance = 222;
			this.memberSplit.SplitterWidth = 8;
			this.memberSplit.TabIndex = 0;
			// 
			// topLeft
			// 
			this.topLeft.Controls.Add(this.addGroup);
			this.topLeft.Controls.Add(this.removeGroup);
			this.topLeft.Dock = System.Windows.Forms.DockStyle.Top;
			this.topLeft.Location = new System.Drawing.Point(0, 0);
			this.topLeft.Name = "flowLayoutPanel1";
			this.topLeft.Size = new System.Drawing.Size(222, 15);
			this.topLeft.TabIndex = 0;
			// 
			// addGroup
			// 
			this.addGroup.AutoSize = true;
			this.addGroup.Location = new System.Drawing.Point(3, 0);
			this.addGroup.Name = "addGroup";
			this.addGroup.Size = new System.Drawing.Size(56, 13);
			this.addGroup.TabIndex = 8;
			this.addGroup.TabStop = true;
			this.addGroup.Text = "Add group";
			this.addGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.addGroup_LinkClicked);
			this.addGroup.MouseEnter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// removeGroup
			// 
			this.removeGroup.AutoSize = true;
			this.removeGroup.Enabled = false;
			this.removeGroup.Location = new System.Drawing.Point(65, 0);
			this.removeGroup.Name = "removeGroup";
			this.removeGroup.Size = new System.Drawing.Size(77, 13);
			this.removeGroup.TabIndex = 9;
			this.removeGroup.TabStop = true;
			this.removeGroup.Text = "Remove group";
			this.removeGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.removeGroup_LinkClicked);
			this.removeGroup.MouseEnter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// bottomLeft
			// 
			this.bottomLeft.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomLeft.Location = new System.Drawing.Point(0, 342);
			this.bottomLeft.Name = "flowLayoutPanel2";
			this.bottomLeft.Size = new System.Drawing.Size(222, 18);
			this.bottomLeft.TabIndex = 1;
			// 
			// memberGrid
			// 
			this.memberGrid.DataSource = this.membershipBS;
			this.memberGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memberGrid.Location = new System.Drawing.Point(0, 15);
			this.memberGrid.MainView = this.memberView;
			this.memberGrid.Name = "memberGrid";
			this.memberGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.usernameEdit,
            this.fullNameEdit});
			this.memberGrid.Size = new System.Drawing.Size(212, 327);
			this.memberGrid.TabIndex = 2;
			this.memberGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.memberView});
			this.memberGrid.Enter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// membershipBS
			// 
			this.membershipBS.DataMember = "FK_Group_Membership";
			this.membershipBS.DataSource = this.bindingSource;
			this.membershipBS.Sort = "";
			// 
			// memberView
			// 
			this.memberView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUserNameMembers,
            this.colFullNameMembers});
			this.memberView.GridControl = this.memberGrid;
			this.memberView.Name = "memberView";
			this.memberView.OptionsBehavior.Editable = false;
			this.memberView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.memberView.OptionsSelection.MultiSelect = true;
			this.memberView.OptionsView.ShowDetailButtons = false;
			this.memberView.OptionsView.ShowGroupPanel = false;
			this.memberView.OptionsView.ShowHorzLines = false;
			this.memberView.OptionsView.ShowIndicator = false;
			this.memberView.OptionsView.ShowVertLines = false;
			this.memberView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colUserNameMembers, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.memberView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.memberView_SelectionChanged);
			// 
			// colUserNameMembers
			// 
			this.colUserNameMembers.Caption = "Username";
			this.colUserNameMembers.ColumnEdit = this.usernameEdit;
			this.colUserNameMembers.FieldName = "UserID";
			this.colUserNameMembers.Name = "colUserNameMembers";
			this.colUserNameMembers.OptionsColumn.AllowEdit = false;
			this.colUserNameMembers.OptionsColumn.ReadOnly = true;
			this.colUserNameMembers.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			this.colUserNameMembers.Visible = true;
			this.colUserNameMembers.VisibleIndex = 0;
			this.colUserNameMembers.Width = 88;
			// 
			// usernameEdit
			// 
			this.usernameEdit.AutoHeight = false;
			this.usernameEdit.Name = "usernameEdit";
			this.usernameEdit.ReadOnly = true;
			this.usernameEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.UsernameEdit_CustomDisplayText);
			// 
			// colFullNameMembers
			// 
			this.colFullNameMembers.Caption = "Full Name";
			this.colFullNameMembers.ColumnEdit = this.fullNameEdit;
			this.colFullNameMembers.FieldName = "UserID";
			this.colFullNameMembers.Name = "colFullNameMembers";
			this.colFullNameMembers.OptionsColumn.AllowEdit = false;
			this.colFullNameMembers.OptionsColumn.ReadOnly = true;
			this.colFullNameMembers.Visible = true;
			this.colFullNameMembers.VisibleIndex = 1;
			this.colFullNameMembers.Width = 77;
			// 
			// fullNameEdit
			// 
			this.fullNameEdit.AutoHeight = false;
			this.fullNameEdit.Name = "fullNameEdit";
			this.fullNameEdit.ReadOnly = true;
			this.fullNameEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.FullNameEdit_CustomDisplayText);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.addRemove);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(212, 15);
			this.panel3.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(-3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Members:";
			// 
			// addRemove
			// 
			this.addRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addRemove.Location = new System.Drawing.Point(91, 0);
			this.addRemove.Name = "addRemove";
			this.addRemove.Size = new System.Drawing.Size(119, 23);
			this.addRemove.TabIndex = 4;
			this.addRemove.TabStop = true;
			this.addRemove.Text = "Add/remove users";
			this.addRemove.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.addRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.addRemove_LinkClicked);
			this.addRemove.MouseEnter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// flowLayoutPanel3
			// 
			this.flowLayoutPanel3.Controls.Add(this.membersSelectAll);
			this.flowLayoutPanel3.Controls.Add(this.membersInvert);
			this.flowLayoutPanel3.Controls.Add(this.membersSelectNone);
			this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 342);
			this.flowLayoutPanel3.Name = "flowLayoutPanel3";
			this.flowLayoutPanel3.Size = new System.Drawing.Size(212, 18);
			this.flowLayoutPanel3.TabIndex = 2;
			// 
			// membersSelectAll
			// 
			this.membersSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.membersSelectAll.AutoSize = true;
			this.membersSelectAll.Location = new System.Drawing.Point(3, 0);
			this.membersSelectAll.Name = "membersSelectAll";
			this.membersSelectAll.Size = new System.Drawing.Size(50, 13);
			this.membersSelectAll.TabIndex = 5;
			this.membersSelectAll.TabStop = true;
			this.membersSelectAll.Text = "Select all";
			this.membersSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAll_LinkClicked);
			this.membersSelectAll.MouseEnter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// membersInvert
			// 
			this.membersInvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.membersInvert.AutoSize = true;
			this.membersInvert.Location = new System.Drawing.Point(59, 0);
			this.membersInvert.Name = "membersInvert";
			this.membersInvert.Size = new System.Drawing.Size(34, 13);
			this.membersInvert.TabIndex = 7;
			this.membersInvert.TabStop = true;
			this.membersInvert.Text = "Invert";
			this.membersInvert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.invert_LinkClicked);
			this.membersInvert.MouseEnter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// membersSelectNone
			// 
			this.membersSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.membersSelectNone.AutoSize = true;
			this.membersSelectNone.Location = new System.Drawing.Point(99, 0);
			this.membersSelectNone.Name = "membersSelectNone";
			this.membersSelectNone.Size = new System.Drawing.Size(64, 13);
			this.membersSelectNone.TabIndex = 6;
			this.membersSelectNone.TabStop = true;
			this.membersSelectNone.Text = "Select none";
			this.membersSelectNone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectNone_LinkClicked);
			this.membersSelectNone.MouseEnter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// helpBrowser
			// 
			this.helpBrowser.CloseVisible = true;
			this.helpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpBrowser.Location = new System.Drawing.Point(5, 0);
			this.helpBrowser.Name = "helpBrowser1";
			this.helpBrowser.Size = new System.Drawing.Size(437, 90);
			this.helpBrowser.TabIndex = 10;
			this.helpBrowser.Topic = null;
			this.helpBrowser.CloseClicked += new System.EventHandler(this.helpBrowser_CloseClicked);
			// 
			// editPanel
			// 
			this.editPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.editPanel.Controls.Add(this.availableVSplit);
			this.editPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editPanel.Location = new System.Drawing.Point(0, 0);
			this.editPanel.Name = "editPanel";
			this.editPanel.Size = new System.Drawing.Size(231, 456);
			this.editPanel.TabIndex = 1;
			// 
			// availableVSplit
			// 
			this.availableVSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.availableVSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.availableVSplit.Location = new System.Drawing.Point(0, 0);
			this.availableVSplit.Name = "availableVSplit";
			this.availableVSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// availableVSplit.Panel1
			// 
			this.availableVSplit.Panel1.Controls.Add(this.panel2);
			this.availableVSplit.Size = new System.Drawing.Size(231, 456);
			this.availableVSplit.SplitterDistance = 360;
			this.availableVSplit.TabIndex = 8;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.availableInvert);
			this.panel2.Controls.Add(this.availableGrid);
			this.panel2.Controls.Add(this.remove);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.add);
			this.panel2.Controls.Add(this.availableSelectNone);
			this.panel2.Controls.Add(this.availableSelectAll);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(231, 360);
			this.panel2.TabIndex = 7;
			// 
			// availableInvert
			// 
			this.availableInvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.availableInvert.AutoSize = true;
			this.availableInvert.Location = new System.Drawing.Point(164, 342);
			this.availableInvert.Name = "availableInvert";
			this.availableInvert.Size = new System.Drawing.Size(34, 13);
			this.availableInvert.TabIndex = 9;
			this.availableInvert.TabStop = true;
			this.availableInvert.Text = "Invert";
			this.availableInvert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.availableInvert_LinkClicked);
			this.availableInvert.MouseEnter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// availableGrid
			// 
			this.availableGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.availableGrid.DataSource = this.usersBS;
			this.availableGrid.Location = new System.Drawing.Point(42, 15);
			this.availableGrid.MainView = this.availableView;
			this.availableGrid.Name = "availableGrid";
			this.availableGrid.Size = new System.Drawing.Size(188, 327);
			this.availableGrid.TabIndex = 6;
			this.availableGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.availableView});
			// 
			// usersBS
			// 
			this.usersBS.DataMember = "User";
			this.usersBS.DataSource = this.configDataSet;
			this.usersBS.Sort = "";
			// 
			// configDataSet
			// 
			this.configDataSet.DataSetName = "ConfigDataSet";
			this.configDataSet.EnforceConstraints = false;
			this.configDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			this.configDataSet.TimestampingEnabled = false;
			// 
			// availableView
			// 
			this.availableView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUserNameAvailable,
            this.colFullNameAvailable});
			this.availableView.GridControl = this.availableGrid;
			this.availableView.Name = "availableView";
			this.availableView.OptionsBehavior.Editable = false;
			this.availableView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.availableView.OptionsSelection.MultiSelect = true;
			this.availableView.OptionsView.ShowDetailButtons = false;
			this.availableView.OptionsView.ShowGroupPanel = false;
			this.availableView.OptionsView.ShowHorzLines = false;
			this.availableView.OptionsView.ShowIndicator = false;
			this.availableView.OptionsView.ShowVertLines = false;
			this.availableView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colUserNameAvailable, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.availableView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.availableView_SelectionChanged);
			// 
			// colUserNameAvailable
			// 
			this.colUserNameAvailable.Caption = "Username";
			this.colUserNameAvailable.FieldName = "UserName";
			this.colUserNameAvailable.Name = "colUserNameAvailable";
			this.colUserNameAvailable.OptionsColumn.AllowEdit = false;
			this.colUserNameAvailable.OptionsColumn.ReadOnly = true;
			this.colUserNameAvailable.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			this.colUserNameAvailable.Visible = true;
			this.colUserNameAvailable.VisibleIndex = 0;
			this.colUserNameAvailable.Width = 88;
			// 
			// colFullNameAvailable
			// 
			this.colFullNameAvailable.Caption = "Full Name";
			this.colFullNameAvailable.FieldName = "FullName";
			this.colFullNameAvailable.Name = "colFullNameAvailable";
			this.colFullNameAvailable.OptionsColumn.AllowEdit = false;
			this.colFullNameAvailable.OptionsColumn.ReadOnly = true;
			this.colFullNameAvailable.Visible = true;
			this.colFullNameAvailable.VisibleIndex = 1;
			this.colFullNameAvailable.Width = 83;
			// 
			// remove
			// 
			this.remove.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.remove.Location = new System.Drawing.Point(0, 135);
			this.remove.Name = "remove";
			this.remove.Size = new System.Drawing.Size(34, 23);
			this.remove.TabIndex = 1;
			this.remove.Text = ">>";
			this.remove.UseVisualStyleBackColor = true;
			this.remove.Click += new System.EventHandler(this.remove_Click);
			this.remove.MouseEnter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(37, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Available:";
			// 
			// add
			// 
			this.add.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.add.Location = new System.Drawing.Point(0, 106);
			this.add.Name = "add";
			this.add.Size = new System.Drawing.Size(34, 23);
			this.add.TabIndex = 0;
			this.add.Text = "<<";
			this.add.UseVisualStyleBackColor = true;
			this.add.Click += new System.EventHandler(this.add_Click);
			this.add.MouseEnter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// availableSelectNone
			// 
			this.availableSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.availableSelectNone.AutoSize = true;
			this.availableSelectNone.Location = new System.Drawing.Point(94, 342);
			this.availableSelectNone.Name = "availableSelectNone";
			this.availableSelectNone.Size = new System.Drawing.Size(64, 13);
			this.availableSelectNone.TabIndex = 8;
			this.availableSelectNone.TabStop = true;
			this.availableSelectNone.Text = "Select none";
			this.availableSelectNone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.availableSelectNone_LinkClicked);
			this.availableSelectNone.MouseEnter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// availableSelectAll
			// 
			this.availableSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.availableSelectAll.AutoSize = true;
			this.availableSelectAll.Location = new System.Drawing.Point(38, 342);
			this.availableSelectAll.Name = "availableSelectAll";
			this.availableSelectAll.Size = new System.Drawing.Size(50, 13);
			this.availableSelectAll.TabIndex = 7;
			this.availableSelectAll.TabStop = true;
			this.availableSelectAll.Text = "Select all";
			this.availableSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.availableSelectAll_LinkClicked);
			this.availableSelectAll.MouseEnter += new System.EventHandler(this.helpBrowser_MouseEnter);
			// 
			// availableHSplit
			// 
			this.availableHSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.availableHSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.availableHSplit.Location = new System.Drawing.Point(0, 0);
			this.availableHSplit.Name = "availableHSplit";
			// 
			// availableHSplit.Panel1
			// 
			this.availableHSplit.Panel1.Controls.Add(this.editPanel);
			this.availableHSplit.Size = new System.Drawing.Size(337, 456);
			this.availableHSplit.SplitterDistance = 231;
			this.availableHSplit.SplitterWidth = 8;
			this.availableHSplit.TabIndex = 2;
			// 
			// topSplit
			// 
			this.topSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topSplit.Location = new System.Drawing.Point(0, 0);
			this.topSplit.Name = "topSplit";
			// 
			// topSplit.Panel1
			// 
			this.topSplit.Panel1.Controls.Add(this.helpSplit);
			// 
			// topSplit.Panel2
			// 
			this.topSplit.Panel2.Controls.Add(this.availableHSplit);
			this.topSplit.Size = new System.Drawing.Size(787, 456);
			this.topSplit.SplitterDistance = 442;
			this.topSplit.SplitterWidth = 8;
			this.topSplit.TabIndex = 0;
			// 
			// GroupManView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.topSplit);
			this.HelpBrowser = this.helpBrowser;
			this.Name = "GroupManView";
			this.Size = new System.Drawing.Size(787, 456);
			this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.GroupManView_ViewOpening);
			this.InterfaceSwitched += new EnterpriseDT.Net.FtpServer.Manager.View.InterfaceSwitchedEventHandler(this.Access_EditionChanged);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupView)).EndInit();
			this.helpSplit.Panel1.ResumeLayout(false);
			this.helpSplit.Panel2.ResumeLayout(false);
			this.helpSplit.ResumeLayout(false);
			this.memberSplit.Panel1.ResumeLayout(false);
			this.memberSplit.Panel2.ResumeLayout(false);
			this.memberSplit.ResumeLayout(false);
			this.topLeft.ResumeLayout(false);
			this.topLeft.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.memberGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.membershipBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memberView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.usernameEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fullNameEdit)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.flowLayoutPanel3.ResumeLayout(false);
			this.flowLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.editPanel)).EndInit();
			this.editPanel.ResumeLayout(false);
			this.availableVSplit.Panel1.ResumeLayout(false);
			this.availableVSplit.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.availableGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.usersBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.configDataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.availableView)).EndInit();
			this.availableHSplit.Panel1.ResumeLayout(false);
			this.availableHSplit.ResumeLayout(false);
			this.topSplit.Panel1.ResumeLayout(false);
			this.topSplit.Panel2.ResumeLayout(false);
			this.topSplit.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Calls the CurrentChanged handler directly, passing the CancelEventArgs on as plain
		/// EventArgs.
		/// </summary>
		private void GroupManView_ViewOpening(object sender, CancelEventArgs e){
			// Sets the initial enabled state of the links and buttons when the view opens.
			bindingSource_CurrentChanged(sender, e);
		}
	}
}
