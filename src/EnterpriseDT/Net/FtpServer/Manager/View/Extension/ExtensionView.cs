/*
 * Puts three extension views, for plug-ins, web applications and site-command permissions, on
 * pages of one tab view, with the extensions page selected first. GetView passes a view type on to
 * the tab view's SelectViewOfType, so callers reach a page by its view's type rather than through
 * the fields.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraTab;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension
{
	/// <summary>
	/// This view is for administrating server extensions: the plug-ins, the web applications
	/// and the SITE-command permissions.
	/// </summary>
	public class ExtensionView : ViewBase {
		#region Windows Designer generated code
		private System.ComponentModel.IContainer components;
		#endregion

		private PlugInView plugInView;
		private WebAppView webAppView;
		private SiteCmdPermView siteCmdPermView;

		private XtraTabPage plugInTab;
		private XtraTabPage webAppTab;
		private XtraTabPage siteCmdPermTab;

		private TabView tabView1;

		/// <summary>
		/// The constructor creates the sub views.
		/// </summary>
		public ExtensionView() {
			InitializeComponent();

			// The tab view is registered as a sub view so the three views inside it take part in
			// this view's lifecycle.
			AddSubView(tabView1);
		}

		internal T GetView<T>() where T : IView {
			return tabView1.SelectViewOfType<T>();
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// components is disposed only on an explicit Dispose, not from a finalizer.
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.plugInTab = new DevExpress.XtraTab.XtraTabPage();
			this.plugInView = new EnterpriseDT.Net.FtpServer.Manager.View.Extension.PlugInView();
			this.webAppTab = new DevExpress.XtraTab.XtraTabPage();
			this.webAppView = new EnterpriseDT.Net.FtpServer.Manager.View.Extension.WebAppView();
			this.siteCmdPermTab = new DevExpress.XtraTab.XtraTabPage();
			this.siteCmdPermView = new EnterpriseDT.Net.FtpServer.Manager.View.Extension.SiteCmdPermView();
			this.tabView1 = new EnterpriseDT.Net.FtpServer.Manager.View.TabView();
			this.plugInTab.SuspendLayout();
			this.webAppTab.SuspendLayout();
			this.siteCmdPermTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabView1)).BeginInit();
			this.tabView1.SuspendLayout();
			this.SuspendLayout();
			// 
			// plugInTab
			// 
			this.plugInTab.Controls.Add(this.plugInView);
			this.plugInTab.Name = "plugInTab";
			this.plugInTab.Size = new System.Drawing.Size(688, 506);
			this.plugInTab.Text = "Extensions";
			// 
			// plugInView
			// 
			this.plugInView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plugInView.Location = new System.Drawing.Point(0, 0);
			this.plugInView.Name = "plugInView";
			this.plugInView.Size = new System.Drawing.Size(688, 506);
			this.plugInView.TabIndex = 0;
			// 
			// webAppTab
			// 
			this.webAppTab.Controls.Add(this.webAppView);
			this.webAppTab.Name = "webAppTab";
			this.webAppTab.Size = new System.Drawing.Size(688, 506);
			this.webAppTab.Text = "Web Applications";
			// 
			// webAppView
			// 
			this.webAppView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webAppView.Location = new System.Drawing.Point(0, 0);
			this.webAppView.Name = "webAppView";
			this.webAppView.Size = new System.Drawing.Size(688, 506);
			this.webAppView.TabIndex = 0;
			// 
			// siteCmdPermTab
			// 
			this.siteCmdPermTab.Controls.Add(this.siteCmdPermView);
			this.siteCmdPermTab.Name = "siteCmdPermTab";
			this.siteCmdPermTab.Size = new System.Drawing.Size(688, 506);
			this.siteCmdPermTab.Text = "Site-Command Permissions";
			// 
			// siteCmdPermView
			// 
			this.siteCmdPermView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.siteCmdPermView.Location = new System.Drawing.Point(0, 0);
			this.siteCmdPermView.Name = "siteCmdPermView";
			this.siteCmdPermView.Size = new System.Drawing.Size(688, 506);
			this.siteCmdPermView.TabIndex = 0;
			// 
			// tabView1
			// 
			this.tabView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabView1.Location = new System.Drawing.Point(0, 0);
			this.tabView1.Name = "tabView1";
			this.tabView1.SelectedTabPage = this.plugInTab;
			this.tabView1.Size = new System.Drawing.Size(697, 539);
			this.tabView1.TabIndex = 0;
			this.tabView1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.plugInTab,
            this.webAppTab,
            this.siteCmdPermTab});
			this.tabView1.Text = "tabView1";
			// 
			// ExtensionView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabView1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ExtensionView";
			this.Size = new System.Drawing.Size(697, 539);
			this.plugInTab.ResumeLayout(false);
			this.webAppTab.ResumeLayout(false);
			this.siteCmdPermTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabView1)).EndInit();
			this.tabView1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
