using System;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Config;
using SiteUserHome;

namespace EnterpriseDT.Net.FtpServer.Manager.View.FileSystem
{
	/// <summary>
	/// Dialog that edits the sites and home folders of one or more users; the changes are made
	/// on the users' rows when OK is clicked and the home folders are valid.
	/// </summary>
	public class SiteUserHomeForm : Form
	{
		private SiteUserHomeControl siteUserHomeControl;
		private Panel buttonPanel;
		private Button okButton;
		private Button cancelButton;

		public SiteUserHomeForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The users edited.
		/// </summary>
		public ConfigDataSet.UserRow[] UserRows
		{
			set { siteUserHomeControl.UserRows = value; }
		}

		/// <summary>
		/// Whether the home folder part offers the site's default home folder beside the folder
		/// tree; without it the tree fills the part.
		/// </summary>
		public bool ShowDefaultDirControls
		{
			set { siteUserHomeControl.SetAllowEditing(value); }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// An invalid selection has been reported by the control; the dialog stays open.
			if (siteUserHomeControl.ApplyToUsers())
			{
				DialogResult = DialogResult.OK;
			}
		}

		private void InitializeComponent()
		{
			this.siteUserHomeControl = new SiteUserHomeControl();
			this.buttonPanel = new Panel();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// siteUserHomeControl
			// 
			this.siteUserHomeControl.Dock = DockStyle.Fill;
			this.siteUserHomeControl.Name = "siteUserHomeControl";
			this.siteUserHomeControl.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.okButton.Location = new System.Drawing.Point(336, 8);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(417, 8);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.okButton);
			this.buttonPanel.Controls.Add(this.cancelButton);
			this.buttonPanel.Dock = DockStyle.Bottom;
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(500, 40);
			this.buttonPanel.TabIndex = 1;
			// 
			// SiteUserHomeForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(500, 420);
			this.Controls.Add(this.siteUserHomeControl);
			this.Controls.Add(this.buttonPanel);
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.Name = "SiteUserHomeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Sites and Home Folders";
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
