/*
 * Shows three trigger editors for auditing, email notifications and process triggers, each docked
 * on its own tab page inside one tab view. The constructor registers that tab view as a sub view
 * and subscribes to the configuration's ChangesUndone event, which calls OpenView again. GetView
 * passes a type to the tab view's SelectViewOfType and returns what it gives back.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraTab;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger
{
	/// <summary>
	/// This view is for administrating FTP server triggers.
	/// </summary>
	public class TriggerView : ViewBase {
		#region Windows Designer generated code
		private System.ComponentModel.IContainer components;
		#endregion

		private AuditTriggerView auditView;
		private EmailTriggerView emailView;
		private ProcessTriggerView processView;

		private XtraTabPage auditTab;
		private XtraTabPage emailTab;
		private XtraTabPage processTab;

		private TabView tabView1;

		/// <summary>
		/// The constructor creates the sub views.
		/// </summary>
		public TriggerView() {
			// This call is required by the Windows Designer.
            InitializeComponent();

			// The tab view is registered as a sub view so the three trigger views inside it take
			// part in this view's lifecycle.
			AddSubView (tabView1);

			// After changes to the server configuration are undone, the view is opened again so
			// the tabs show the restored settings.
			SessionState.AppState.ServerLink.GetConfig().ChangesUndone += new System.EventHandler(ServerLink_ChangesUndone);
		}

		private void ServerLink_ChangesUndone(object sender, System.EventArgs e) {
			OpenView ();
		}

		/// <summary>
		/// Returns whatever the tab view's SelectViewOfType gives for T.
		/// </summary>
		internal T GetView<T>() where T : IView {
			return  tabView1.SelectViewOfType<T>();
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				components?.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The tab pages are added in the order process, email, audit, and the process page starts
		/// out selected.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerView));
			this.auditTab = new DevExpress.XtraTab.XtraTabPage();
			this.auditView = new EnterpriseDT.Net.FtpServer.Manager.View.Trigger.AuditTriggerView();
			this.emailTab = new DevExpress.XtraTab.XtraTabPage();
			this.emailView = new EnterpriseDT.Net.FtpServer.Manager.View.Trigger.EmailTriggerView();
			this.processTab = new DevExpress.XtraTab.XtraTabPage();
			this.processView = new EnterpriseDT.Net.FtpServer.Manager.View.Trigger.ProcessTriggerView();
			this.tabView1 = new EnterpriseDT.Net.FtpServer.Manager.View.TabView();
			this.auditTab.SuspendLayout();
			this.emailTab.SuspendLayout();
			this.processTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabView1)).BeginInit();
			this.tabView1.SuspendLayout();
			this.SuspendLayout();
			// 
			// auditTab
			// 
			this.auditTab.Controls.Add(this.auditView);
			this.auditTab.Image = ((System.Drawing.Image)(resources.GetObject("auditTab.Image")));
			this.auditTab.Name = "auditTab";
			this.auditTab.Size = new System.Drawing.Size(688, 506);
			this.auditTab.Text = "Auditing";
			// 
			// auditTriggerView1
			// 
			this.auditView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.auditView.Location = new System.Drawing.Point(0, 0);
			this.auditView.Name = "auditTriggerView1";
			this.auditView.Size = new System.Drawing.Size(688, 506);
			this.auditView.TabIndex = 0;
			// 
			// emailTab
			// 
			this.emailTab.Controls.Add(this.emailView);
			this.emailTab.Image = ((System.Drawing.Image)(resources.GetObject("emailTab.Image")));
			this.emailTab.Margin = new System.Windows.Forms.Padding(0);
			this.emailTab.Name = "emailTab";
			this.emailTab.Size = new System.Drawing.Size(688, 506);
			this.emailTab.Text = "Email Notifications";
			// 
			// emailTriggerView1
			// 
			this.emailView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.emailView.Location = new System.Drawing.Point(0, 0);
			this.emailView.Margin = new System.Windows.Forms.Padding(0);
			this.emailView.Name = "emailTriggerView1";
			this.emailView.Size = new System.Drawing.Size(688, 506);
			this.emailView.TabIndex = 0;
			// 
			// processTab
			// 
			this.processTab.Controls.Add(this.processView);
			this.processTab.Image = ((System.Drawing.Image)(resources.GetObject("processTab.Image")));
			this.processTab.Name = "processTab";
			this.processTab.Size = new System.Drawing.Size(688, 506);
			this.processTab.Text = "Process Triggers";
			// 
			// processTriggerView1
			// 
			this.processView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.processView.Location = new System.Drawing.Point(0, 0);
			this.processView.Name = "processTriggerView1";
			this.processView.Size = new System.Drawing.Size(688, 506);
			this.processView.TabIndex = 0;
			// 
			// tabView1
			// 
			this.tabView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabView1.Location = new System.Drawing.Point(0, 0);
			this.tabView1.Name = "tabView1";
			this.tabView1.SelectedTabPage = this.processTab;
			this.tabView1.Size = new System.Drawing.Size(697, 539);
			this.tabView1.TabIndex = 0;
			this.tabView1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.processTab,
            this.emailTab,
            this.auditTab});
			this.tabView1.Text = "tabView1";
			// 
			// TriggerView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabView1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "TriggerView";
			this.Size = new System.Drawing.Size(697, 539);
			this.auditTab.ResumeLayout(false);
			this.emailTab.ResumeLayout(false);
			this.processTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabView1)).EndInit();
			this.tabView1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
