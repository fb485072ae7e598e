/*
 * Fills a grid with one row per authenticator of the site. Each row names its extension and offers
 * every configured user in a combo box. On OK, the chosen user IDs are written back into the
 * authenticator rows of the configuration data set, which each grid row keeps in its Tag.
 */
using System;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Config;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension
{
	/// <summary>
	/// Chooses, for each authentication extension of a site, the user whose settings the users
	/// it logs in take.
	/// </summary>
	public class ExtUserConfigForm : Form
	{
		public ExtUserConfigForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The site whose authentication extensions are shown.
		/// </summary>
		public Guid SiteID { get; set; }

		private void ExtUserConfigForm_Load(object sender, EventArgs e)
		{
			ConfigDataSet config = AppState.ServerLink.GetConfig();
			userColumn.DataSource = config.User;
			userColumn.DisplayMember = "UserName";
			userColumn.ValueMember = "UserID";
			foreach (ConfigDataSet.AuthenticatorRow auth in config.Authenticator.Select("SiteID='" + SiteID + "'"))
			{
				// A DBNull UserID is shown as an empty combo cell, since the cell takes null for
				// no value.
				int index = grid.Rows.Add(auth.PlugInRow.Name, auth.IsNull("UserID") ? null : auth["UserID"]);
				grid.Rows[index].Tag = auth;
			}
		}

		private void ok_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in grid.Rows)
			{
				ConfigDataSet.AuthenticatorRow auth = (ConfigDataSet.AuthenticatorRow)row.Tag;
				// An empty cell is written back as DBNull, and only rows whose user differs from
				// the stored one are assigned.
				object user = row.Cells[1].Value ?? DBNull.Value;
				if (!auth["UserID"].Equals(user))
				{
					auth["UserID"] = user;
				}
			}
		}

		#region Windows Form Designer generated code
		private DataGridView grid;
		private DataGridViewTextBoxColumn extensionColumn;
		private DataGridViewComboBoxColumn userColumn;
		private Button ok;
		private Button cancel;

		private void InitializeComponent()
		{
			this.grid = new DataGridView();
			this.extensionColumn = new DataGridViewTextBoxColumn();
			this.userColumn = new DataGridViewComboBoxColumn();
			this.ok = new Button();
			this.cancel = new Button();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grid.Columns.AddRange(new DataGridViewColumn[] { this.extensionColumn, this.userColumn });
			this.grid.Location = new System.Drawing.Point(12, 12);
			this.grid.Name = "grid";
			this.grid.RowHeadersVisible = false;
			this.grid.Size = new System.Drawing.Size(360, 200);
			this.grid.TabIndex = 0;
			// 
			// extensionColumn
			// 
			this.extensionColumn.HeaderText = "Extension";
			this.extensionColumn.ReadOnly = true;
			this.extensionColumn.Width = 170;
			// 
			// userColumn
			// 
			this.userColumn.HeaderText = "Settings of user";
			this.userColumn.Width = 170;
			// 
			// ok
			// 
			this.ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.ok.DialogResult = DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(216, 222);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 1;
			this.ok.Text = "OK";
			this.ok.Click += new EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancel.DialogResult = DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(297, 222);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 2;
			this.cancel.Text = "Cancel";
			// 
			// ExtUserConfigForm
			// 
			this.AcceptButton = this.ok;
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(384, 257);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.cancel);
			this.MinimizeBox = false;
			this.Name = "ExtUserConfigForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Extension Users";
			this.Load += new EventHandler(this.ExtUserConfigForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
