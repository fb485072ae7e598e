/*
 * Lays out the user management screen. The user list fills the left pane, and the right pane
 * stacks the property view above a help browser, with the browser's height held fixed. The list is
 * linked to that property view, and both use the same help browser.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
    public class UserManView : ViewBase
    {
        private Logger log = Logger.GetLogger("UserManView");
        
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer horizSplit;
        private PanelControl panelControl2;
        private UserListView userListView1;
        private UserPropView userPropView1;
        private HelpBrowser helpBrowser1;
        private System.Windows.Forms.SplitContainer splitContainer1;

        public UserManView()
        {
            InitializeComponent();

            // This must come after InitializeComponent, because that is where both sub-views are
            // created; before it, these fields are still null.
            AddSubView(userListView1);
            AddSubView(userPropView1);
        }

		private void manView1_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e)
		{
            // Collapsing Panel2 hides the help browser and gives its space to the property view;
            // an event with ShowHelpBrowser true restores it.
            splitContainer1.Panel2Collapsed = !e.ShowHelpBrowser;
        }

        public void OpenGeneralUserSettings()
        {
            // Passed straight on to the list view; this view adds nothing of its own.
            userListView1.OpenGeneralUserSettings();
        }

        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.horizSplit = new System.Windows.Forms.SplitContainer();
            this.userListView1 = new EnterpriseDT.Net.FtpServer.Manager.View.User.UserListView();
            this.userPropView1 = new EnterpriseDT.Net.FtpServer.Manager.View.User.UserPropView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.helpBrowser1 = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.horizSplit.Panel1.SuspendLayout();
            this.horizSplit.Panel2.SuspendLayout();
            this.horizSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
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
            this.horizSplit.Panel1.Controls.Add(this.userListView1);
            this.horizSplit.Panel1MinSize = 395;
            // 
            // horizSplit.Panel2
            // 
            this.horizSplit.Panel2.Controls.Add(this.splitContainer1);
            this.horizSplit.Size = new System.Drawing.Size(693, 451);
            this.horizSplit.SplitterDistance = 446;
            this.horizSplit.TabIndex = 1;
            // 
            // userListView1
            // 
            this.userListView1.CompactMode = false;
            this.userListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userListView1.HelpBrowser = this.helpBrowser1;
            this.userListView1.IsSubView = false;
            this.userListView1.Location = new System.Drawing.Point(0, 0);
            this.userListView1.Name = "userListView1";
            this.userListView1.PropertyView = this.userPropView1;
            this.userListView1.Size = new System.Drawing.Size(446, 451);
            this.userListView1.TabIndex = 0;
            // 
            // userPropView1
            // 
            this.userPropView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userPropView1.HelpBrowser = this.helpBrowser1;
            this.userPropView1.IsSubView = false;
            this.userPropView1.Location = new System.Drawing.Point(0, 0);
            this.userPropView1.Name = "userPropView1";
            this.userPropView1.Size = new System.Drawing.Size(243, 350);
            this.userPropView1.TabIndex = 0;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.horizSplit);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(693, 451);
            this.panelControl2.TabIndex = 2;
            // 
            // helpBrowser1
            // 
            this.helpBrowser1.CloseVisible = true;
            this.helpBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpBrowser1.Location = new System.Drawing.Point(0, 0);
            this.helpBrowser1.Name = "helpBrowser1";
            this.helpBrowser1.Size = new System.Drawing.Size(243, 97);
            this.helpBrowser1.TabIndex = 1;
            this.helpBrowser1.Topic = null;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.userPropView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.helpBrowser1);
            this.splitContainer1.Size = new System.Drawing.Size(243, 451);
            this.splitContainer1.SplitterDistance = 350;
            this.splitContainer1.TabIndex = 2;
            // 
            // UserManView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Name = "UserManView";
            this.Size = new System.Drawing.Size(693, 451);
            this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.manView1_InterfaceSwitched);
            this.horizSplit.Panel1.ResumeLayout(false);
            this.horizSplit.Panel2.ResumeLayout(false);
            this.horizSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
