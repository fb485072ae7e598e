/*
 * Builds the server management screen from two split containers: the server list fills the left
 * pane, and the right pane stacks the config control above a help browser. The list uses the
 * config control as its property view, both controls share the help browser, and both are
 * registered as sub-views. An interface switch shows or hides the help pane.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.Server
{
	public class ServerManView : ViewBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer horizSplit;
		private System.Windows.Forms.SplitContainer vertSplit;
		private EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser helpBrowser1;
		private ServerListView serverListView1;
		private ServerConfigControl serverConfigControl1;

		public ServerManView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must run after InitializeComponent, which creates these fields.
			AddSubView( serverListView1 );
			AddSubView( serverConfigControl1 );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.horizSplit = new System.Windows.Forms.SplitContainer();
			this.serverListView1 = new EnterpriseDT.Net.FtpServer.Manager.View.Server.ServerListView();
			this.helpBrowser1 = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
			this.serverConfigControl1 = new EnterpriseDT.Net.FtpServer.Manager.View.Server.ServerConfigControl();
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
			this.horizSplit.Location = new System.Drawing.Point(0, 0);
			this.horizSplit.Name = "horizSplit";
			// 
			// horizSplit.Panel1
			// 
			this.horizSplit.Panel1.Controls.Add(this.serverListView1);
			// 
			// horizSplit.Panel2
			// 
			this.horizSplit.Panel2.Controls.Add(this.vertSplit);
			this.horizSplit.Size = new System.Drawing.Size(693, 451);
			this.horizSplit.SplitterDistance = 446;
			this.horizSplit.TabIndex = 0;
			// 
			// serverListView1
			// 
			this.serverListView1.CompactMode = false;
			this.serverListView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.serverListView1.HelpBrowser = this.helpBrowser1;
			this.serverListView1.IsSubView = false;
			this.serverListView1.Location = new System.Drawing.Point(0, 0);
			this.serverListView1.Name = "serverListView1";
			this.serverListView1.PropertyView = this.serverConfigControl1;
			this.serverListView1.Size = new System.Drawing.Size(446, 451);
			this.serverListView1.TabIndex = 0;
			// 
			// helpBrowser1
			// 
			this.helpBrowser1.CloseVisible = true;
			this.helpBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpBrowser1.Location = new System.Drawing.Point(0, 0);
			this.helpBrowser1.Name = "helpBrowser1";
			this.helpBrowser1.Size = new System.Drawing.Size(243, 97);
			this.helpBrowser1.TabIndex = 0;
			this.helpBrowser1.Topic = null;
			// 
			// serverConfigControl1
			// 
			this.serverConfigControl1.CompactMode = false;
			this.serverConfigControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.serverConfigControl1.HelpBrowser = this.helpBrowser1;
			this.serverConfigControl1.IsSubView = false;
			this.serverConfigControl1.Location = new System.Drawing.Point(0, 0);
			this.serverConfigControl1.Name = "serverConfigControl1";
			this.serverConfigControl1.Size = new System.Drawing.Size(243, 350);
			this.serverConfigControl1.TabIndex = 0;
			// 
			// vertSplit
			// 
			this.vertSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vertSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.vertSplit.Location = new System.Drawing.Point(0, 0);
			this.vertSplit.Name = "vertSplit";
			this.vertSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// vertSplit.Panel1
			// 
			this.vertSplit.Panel1.Controls.Add(this.serverConfigControl1);
			// 
			// vertSplit.Panel2
			// 
			this.vertSplit.Panel2.Controls.Add(this.helpBrowser1);
			this.vertSplit.Size = new System.Drawing.Size(243, 451);
			this.vertSplit.SplitterDistance = 350;
			this.vertSplit.TabIndex = 0;
			// 
			// ServerManView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.horizSplit );
			this.Name = "ServerManView";
			this.Size = new System.Drawing.Size(693, 451);
			this.InterfaceSwitched += new InterfaceSwitchedEventHandler(ServerManView_InterfaceSwitched);
			this.horizSplit.Panel1.ResumeLayout(false);
			this.horizSplit.Panel2.ResumeLayout(false);
			this.horizSplit.ResumeLayout(false);
			this.vertSplit.Panel1.ResumeLayout(false);
			this.vertSplit.Panel2.ResumeLayout(false);
			this.vertSplit.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		private void ServerManView_InterfaceSwitched( object sender, InterfaceSwitchedEventArgs e )
		{
			// Collapsing Panel2 gives the config control the whole right-hand height.
			vertSplit.Panel2Collapsed = !e.ShowHelpBrowser;
		}
    }
}
