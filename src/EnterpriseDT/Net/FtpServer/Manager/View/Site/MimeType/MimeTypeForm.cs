/*
 * Hosts a MimeTypeControl in a dialog. The caller passes the site in through SetSiteID, and the
 * Close button shuts the dialog only if the control's ValidateAll returns without throwing;
 * otherwise an error box is shown and the dialog stays open.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.MimeType
{
	/// <summary>
	/// Dialog for editing the custom MIME-type mappings of a site.
	/// </summary>
	public class MimeTypeForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MimeTypeControl mimeTypeControl1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton close;
		/// <summary>
		/// Constructor for MimeTypeForm.
		/// </summary>
		public MimeTypeForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the SiteID for this MimeTypeForm.
		/// </summary>
		public void SetSiteID(System.Guid siteID)
		{
			// Replaces the SiteID value that InitializeComponent assigns, so call this after
			// construction.
			this.mimeTypeControl1.SiteID = siteID;
		}

		#region Events

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception from ValidateAll skips Close, and the bare catch reports every
				// such failure with the same message.
				this.mimeTypeControl1.ValidateAll();
				this.Close();
			}
			catch
			{
				EnterpriseDT.Util.MsgBox.Show(this, 
					"Please ensure that every MIME-type mapping has an extension and that no extension appears twice.",
					"Invalid Field", MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.close = new DevExpress.XtraEditors.SimpleButton();
			this.mimeTypeControl1 = new EnterpriseDT.Net.FtpServer.Manager.View.Site.MimeType.MimeTypeControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.close);
			this.panelControl1.Controls.Add(this.mimeTypeControl1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(418, 425);
			this.panelControl1.TabIndex = 1;
			// 
			// close
			// 
			this.close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.close.Location = new System.Drawing.Point(333, 393);
			this.close.Name = "close";
			this.close.Size = new System.Drawing.Size(75, 23);
			this.close.TabIndex = 2;
			this.close.Text = "Close";
			this.close.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// mimeTypeControl1
			// 
			this.mimeTypeControl1.Location = new System.Drawing.Point(3, 3);
			this.mimeTypeControl1.Name = "mimeTypeControl1";
			this.mimeTypeControl1.SiteID = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.mimeTypeControl1.Size = new System.Drawing.Size(410, 391);
			this.mimeTypeControl1.TabIndex = 0;
			// 
			// MimeTypeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(418, 425);
			this.Controls.Add(this.panelControl1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MimeTypeForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Custom MIME Types";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
