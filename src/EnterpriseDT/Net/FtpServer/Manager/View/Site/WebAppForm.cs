/*
 * Lists every web application in the site's configuration with a checkbox and a path, prefilled
 * from the site's SiteWebApp rows. On OK it writes back the changes: a new row for each newly
 * enabled application, and an update wherever the enabled state or path differs. An application
 * left unchecked that has no row is not given one.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site
{
	/// <summary>
	/// Assigns the web applications to a site: each one enabled or not, and the path it is served
	/// under. OK writes the choices to the site's SiteWebApp rows.
	/// </summary>
	public class WebAppForm : Form
	{
		private DataGridView grid;

		public WebAppForm()
		{
			Text = "Web Applications";
			ClientSize = new Size(420, 260);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			grid = new DataGridView { Name = "webApps", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
			grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", HeaderText = "Web application", ReadOnly = true });
			grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Enabled", HeaderText = "Enabled" });
			grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Path", HeaderText = "Path" });
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			Button cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
			Button ok = new Button { Name = "ok", Text = "OK" };
			ok.Click += new EventHandler(ok_Click);
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			Controls.Add(grid);
			Controls.Add(buttons);
			CancelButton = cancel;
		}

		/// <summary>
		/// The site whose web applications are assigned.
		/// </summary>
		public ConfigDataSet.SiteRow SiteRow { get; set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// SiteRow must be set before the form loads, because the web applications are read
			// from the same data set as the site.
			ConfigDataSet config = (ConfigDataSet)SiteRow.Table.DataSet;
			foreach (ConfigDataSet.WebAppRow webApp in config.WebApp)
			{
				// A deleted DataRow's current values can't be read, so deleted applications get no
				// grid row.
				if (webApp.RowState == DataRowState.Deleted)
					continue;
				ConfigDataSet.SiteWebAppRow assigned = Find(webApp);
				// An unassigned application starts unchecked, with a path built from its name:
				// Reports gives /Reports/. The row's Tag keeps the WebAppRow so ok_Click can match
				// the grid row back to it.
				int i = grid.Rows.Add(webApp.Name, assigned != null && assigned.Enabled,
					assigned != null ? assigned.Path : "/" + webApp.Name + "/");
				grid.Rows[i].Tag = webApp;
			}
		}

		private ConfigDataSet.SiteWebAppRow Find(ConfigDataSet.WebAppRow webApp)
		{
			// Returns the first of this site's SiteWebApp rows with the same WebAppID, or null
			// when there is none.
			foreach (ConfigDataSet.SiteWebAppRow row in SiteRow.GetSiteWebAppRows())
				if (row.WebAppID == webApp.WebAppID)
					return row;
			return null;
		}

		private void ok_Click(object sender, EventArgs e)
		{
			// Commits the cell being edited, so a checkbox or path changed just before OK is read
			// below.
			grid.EndEdit();
			ConfigDataSet config = (ConfigDataSet)SiteRow.Table.DataSet;
			foreach (DataGridViewRow gridRow in grid.Rows)
			{
				bool enabled = (bool)gridRow.Cells["Enabled"].Value;
				string path = Convert.ToString(gridRow.Cells["Path"].Value).Trim();
				// An enabled application needs a non-blank path after trimming. When it has none,
				// the loop stops at this row and the dialog stays open.
				if (enabled && path.Length == 0)
				{
					EnterpriseDT.Util.MsgBox.Show(this, "Please enter the path of " + gridRow.Cells["Name"].Value + ".", "Invalid Field", MessageBoxIcon.Error);
					return;
				}
				ConfigDataSet.WebAppRow webApp = (ConfigDataSet.WebAppRow)gridRow.Tag;
				ConfigDataSet.SiteWebAppRow assigned = Find(webApp);
				// A new row takes the grid row's index as its last argument.
				if (assigned == null && enabled)
					config.SiteWebApp.AddSiteWebAppRow(SiteRow, webApp, path, true, gridRow.Index);
				else if (assigned != null && (assigned.Enabled != enabled || assigned.Path != path))
				{
					assigned.Enabled = enabled;
					assigned.Path = path;
				}
			}
			// Setting DialogResult closes the dialog, and this line is reached only when no row
			// was refused.
			DialogResult = DialogResult.OK;
		}
	}
}
