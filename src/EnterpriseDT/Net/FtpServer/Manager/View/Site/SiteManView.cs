/*
 * Lays out the Sites tab: the site list fills the left pane, and the right pane holds the settings
 * control with the help browser beneath it. The list's PropertyView is set to the settings
 * control, both controls share one help browser, and the constructor registers both as sub-views.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.Site
{
	/// <summary>
	/// The Sites tab: the site list on the left, the selected site's settings on the right with
	/// the help pane below them.
	/// </summary>
	public class SiteManView : ViewBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer horizSplit;
		private System.Windows.Forms.SplitContainer vertSplit;
		private EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser helpBrowser1;
		private SiteListView siteListView1;
		private SiteConfigPanels.SiteConfigControl siteConfigControl1;

		public SiteManView()
		{
			InitializeComponent();

			// Must follow InitializeComponent, since both sub-views are still null before it runs.
			// The settings are bound to the configuration first, so the site the list selects when
			// it is bound is found there.
			AddSubView( siteConfigControl1 );
			AddSubView( siteListView1 );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.horizSplit = new System.Windows.Forms.SplitContainer();
			this.siteListView1 = new SiteListView();
			this.helpBrowser1 = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
			this.siteConfigControl1 = new SiteConfigPanels.SiteConfigControl();
			this.vertSplit = new System.Windows.Forms.SplitContainer();
			this.horizSplit.Panel1.SuspendLayout();
			this.horizSplit.Panel2.SuspendLayout();
			this.horizSplit.SuspendLayout();
			this.vertSplit.Panel1.SuspendLayout();
			this.vertSplit.Panel2.SuspendLayout();
			this.vertSplit.SuspendLayout();
			this.SuspendLayout();
			// 
			// horizSplit
			// 
			this.horizSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.horizSplit.Name = "horizSplit";
			this.horizSplit.Panel1.Controls.Add(this.siteListView1);
			this.horizSplit.Panel2.Controls.Add(this.vertSplit);
			this.horizSplit.Size = new System.Drawing.Size(693, 451);
			this.horizSplit.SplitterDistance = 300;
			this.horizSplit.TabIndex = 0;
			// 
			// siteListView1
			// 
			this.siteListView1.CompactMode = false;
			this.siteListView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.siteListView1.HelpBrowser = this.helpBrowser1;
			this.siteListView1.IsSubView = false;
			this.siteListView1.Name = "siteListView1";
			this.siteListView1.PropertyView = this.siteConfigControl1;
			this.siteListView1.TabIndex = 0;
			// 
			// helpBrowser1
			// 
			this.helpBrowser1.CloseVisible = true;
			this.helpBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpBrowser1.Name = "helpBrowser1";
			this.helpBrowser1.TabIndex = 0;
			this.helpBrowser1.Topic = null;
			// 
			// siteConfigControl1
			// 
			this.siteConfigControl1.CompactMode = false;
			this.siteConfigControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.siteConfigControl1.HelpBrowser = this.helpBrowser1;
			this.siteConfigControl1.IsSubView = false;
			this.siteConfigControl1.Name = "siteConfigControl1";
			this.siteConfigControl1.TabIndex = 0;
			// 
			// vertSplit
			// 
			this.vertSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vertSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.vertSplit.Name = "vertSplit";
			this.vertSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.vertSplit.Panel1.Controls.Add(this.siteConfigControl1);
			this.vertSplit.Panel2.Controls.Add(this.helpBrowser1);
			this.vertSplit.Size = new System.Drawing.Size(389, 451);
			this.vertSplit.SplitterDistance = 350;
			this.vertSplit.TabIndex = 0;
			// 
			// SiteManView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.horizSplit );
			this.Name = "SiteManView";
			this.Size = new System.Drawing.Size(693, 451);
			this.InterfaceSwitched += new InterfaceSwitchedEventHandler(SiteManView_InterfaceSwitched);
			this.horizSplit.Panel1.ResumeLayout(false);
			this.horizSplit.Panel2.ResumeLayout(false);
			this.horizSplit.ResumeLayout(false);
			this.vertSplit.Panel1.ResumeLayout(false);
			this.vertSplit.Panel2.ResumeLayout(false);
			this.vertSplit.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Wired in InitializeComponent, so it runs for every interface switch after construction.
		/// The settings control takes the whole right pane while help is hidden.
		/// </summary>
		private void SiteManView_InterfaceSwitched( object sender, InterfaceSwitchedEventArgs e )
		{
			// Collapsing Panel2 hides only the help pane.
			vertSplit.Panel2Collapsed = !e.ShowHelpBrowser;
		}
	}
}
