/*
 * Lets the manager edit which groups and users may use each extension, as rows of the
 * GroupPlugInPermission and UserPlugInPermission tables in the server configuration. The
 * constructor rebinds every binding source to the configuration from AppState.ServerLink, so both
 * grids and their lookup lists work on one dataset. A checkbox bound to a saved setting drives
 * FilterUsers, which runs on open and on each toggle. Add links append a row, remove links go
 * through PromptAndDelete, and hovering a control or grid column sets the help topic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Util;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension
{
	/// <summary>
	/// WebApp user/extension permission maintenance user interface
	/// </summary>
	public partial class SiteCmdPermView : ViewBase
	{
		/// <summary>
		/// Initialise component
		/// </summary>
		public SiteCmdPermView()
		{
			InitializeComponent();
			// The sources get the configuration and their tables again, then the sort: Mono drops
			// a member named against the designer's type and refuses a sort before the columns
			// exist.
			foreach (KeyValuePair<BindingSource, string> source in new Dictionary<BindingSource, string> {
				{ groupPlugInPermissionBindingSource, "GroupPlugInPermission" }, { userPlugInPermissionBindingSource, "UserPlugInPermission" },
				{ plugInBindingSource, "PlugIn" }, { groupBindingSource, "Group" }, { userBindingSource, "User" } })
			{
				source.Key.DataSource = null;
				source.Key.DataMember = source.Value;
				source.Key.DataSource = AppState.ServerLink.GetConfig();
			}
			// Set again because the source was rebound; both extension lookups share this source,
			// so one filter and sort serves both grids.
			plugInBindingSource.Filter = "PlugInTypeID=1 OR PlugInTypeID=4";
			plugInBindingSource.Sort = "Name";
		}

		void View_ViewOpening(object sender, CancelEventArgs e)
		{
			// Applies the saved checkbox state to both grids, since the designer always starts
			// them with "NOT System".
			FilterUsers();
		}

		void SiteCmdPermView_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e)
		{
			splitContainer2.Panel2Collapsed = !e.ShowHelpBrowser;
		}

		private void GroupGridView_FocusedRowChanged(object sender, EventArgs e)
		{
			// Wired to the binding source's CurrentChanged, so removal is possible only while a
			// row is current.
			removeGroupPerm.Enabled = groupPlugInPermissionBindingSource.Current != null;
		}

		private void UserGridView_FocusedRowChanged(object sender, EventArgs e)
		{
			removeUserPerm.Enabled = userPlugInPermissionBindingSource.Current != null;
		}

		private void addGroupPerm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			groupGridView.AddNewRow();
			// Opens the editor in the focused cell of the new row, so the user can pick a value at
			// once.
			groupGridView.ShowEditor();
		}

		private void removeGroupPerm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PromptAndDelete(groupPlugInPermissionBindingSource, "permission");
		}

		private void addUserPerm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			userGridView.AddNewRow();
			userGridView.ShowEditor();
		}

		private void removeUserPerm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PromptAndDelete(userPlugInPermissionBindingSource, "permission");
		}

		private void showSystem_CheckedChanged(object sender, EventArgs e)
		{
			FilterUsers();
		}

        private void FilterUsers()
        {
            // An empty filter shows every row; "NOT System" hides rows whose System column is
            // true.
            groupPlugInPermissionBindingSource.Filter = showSystem.Checked ? "" : "NOT System";
            userPlugInPermissionBindingSource.Filter = showSystem.Checked ? "" : "NOT System";
        }

		private void ControlMouseOver(object sender, EventArgs e)
		{
			SetHelpTopic(sender);
		}

        private void groupGrid_MouseMove(object sender, MouseEventArgs e)
        {
            // Column is null when the pointer is not over a column.
            GridHitInfo info = groupGridView.CalcHitInfo(e.Location);
            SetHelpTopic(info.Column);
        }

        private void userGrid_MouseMove(object sender, MouseEventArgs e)
        {
            GridHitInfo info = userGridView.CalcHitInfo(e.Location);
            SetHelpTopic(info.Column);
        }

        private void groupGridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            if (MsgBox.Show(this, "Please select both an extension and a group", "Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK)
            {
                // OK keeps the invalid row focused so the user can correct it.
                e.ExceptionMode = ExceptionMode.NoAction;
            }
            else
            {
                // Cancel discards the row's changes instead.
                e.ExceptionMode = ExceptionMode.Ignore;
            }
        }

        private void userGridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            if (MsgBox.Show(this, "Please select both an extension and a user", "Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK)
            {
                e.ExceptionMode = ExceptionMode.NoAction;
            }
            else
            {
                e.ExceptionMode = ExceptionMode.Ignore;
            }
        }

	}
}
