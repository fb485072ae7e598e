namespace EnterpriseDT.Net.FtpServer.Manager.View.Monitoring
{
	using System.Drawing;
	using System.ComponentModel;

	/// <summary>
	/// A form for editing an AuditTrigger
	/// </summary>
	public class AuditConfigForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private EnterpriseDT.Net.FtpServer.Manager.View.Trigger.AuditTriggerView auditTriggerView1;

		/// <summary>
		/// Initializes a new instance of the AuditConfigForm class.
		/// </summary>
		public AuditConfigForm()
		{
			// Leaves the trigger view unopened and its help topic unset.
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the AuditConfigForm class.
		/// </summary>
		/// <param name="parent">The parent</param>
		public AuditConfigForm(ViewBase parent)
		{
			InitializeComponent();

			// Opens the view after InitializeComponent has created it and before its help topic is
			// set.
			this.auditTriggerView1.OpenView();
			// The topic is the view's type name, here "AuditTriggerView".
			this.auditTriggerView1.HelpBrowser.Topic = this.auditTriggerView1.GetType().Name;
		}

		/// <summary>
		/// Releases the unmanaged resources used and, optionally, releases the managed resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.auditTriggerView1 = new EnterpriseDT.Net.FtpServer.Manager.View.Trigger.AuditTriggerView();
            this.SuspendLayout();
            // 
            // auditTriggerView1
            // 
            this.auditTriggerView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.auditTriggerView1.Location = new System.Drawing.Point(0, 0);
            this.auditTriggerView1.Name = "auditTriggerView1";
            this.auditTriggerView1.Size = new System.Drawing.Size(340, 313);
            this.auditTriggerView1.TabIndex = 0;
            // 
            // AuditConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 313);
            this.Controls.Add(this.auditTriggerView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuditConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Auditing";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
