/*
 * Builds a file-system management panel with a node tree on the left and, on the right, a property
 * view stacked above a help browser. The tree is given the property view, all three views share
 * one help browser, and each interface switch shows or collapses the help pane.
 */
using System.Drawing;
using System.Windows.Forms;

using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;

namespace EnterpriseDT.Net.FtpServer.Manager.View.FileSystem
{
    public class FileSysManView : ViewBase
    {
        public FileSysManView()
        {
            // InitializeComponent must run first, because it creates the child views and sets the
            // property view's help browser, which the chained assignment below copies to the tree
            // and to this view.
            InitializeComponent();

            this.AddSubView(m_NodeTreeView);
            this.AddSubView(m_NodePropView);

            // we need to wire this up to the help browser status
            this.HelpBrowser =
                m_NodeTreeView.HelpBrowser =
                m_NodePropView.HelpBrowser;
        }

        /// <summary>
        /// Panel2 of the help split holds the help browser, so collapsing it leaves the property
        /// view filling the right side.
        /// </summary>
        private void SwitchedViewHandler(object sender, 
            InterfaceSwitchedEventArgs args)
        {
            // only display if asked to show it... 
            this.m_HelpPanel.Panel2Collapsed = 
                !args.ShowHelpBrowser;
        }


		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

        private System.Windows.Forms.SplitContainer m_MainSplit;
        private NodeTreeView m_NodeTreeView;
        private NodePropView m_NodePropView;
        private HelpBrowser m_HelpBrowser;
        private System.Windows.Forms.SplitContainer m_HelpPanel;

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_MainSplit = new System.Windows.Forms.SplitContainer();
            this.m_NodeTreeView = new EnterpriseDT.Net.FtpServer.Manager.View.FileSystem.NodeTreeView();
            this.m_NodePropView = new EnterpriseDT.Net.FtpServer.Manager.View.FileSystem.NodePropView();
            this.m_HelpPanel = new System.Windows.Forms.SplitContainer();
            this.m_HelpBrowser = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
            this.m_MainSplit.Panel1.SuspendLayout();
            this.m_MainSplit.Panel2.SuspendLayout();
            this.m_MainSplit.SuspendLayout();
            this.m_HelpPanel.Panel1.SuspendLayout();
            this.m_HelpPanel.Panel2.SuspendLayout();
            this.m_HelpPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_MainSplit
            // 
            this.m_MainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_MainSplit.Location = new System.Drawing.Point(0, 0);
            this.m_MainSplit.Name = "splitContainer1";
            // 
            // m_MainSplit.Panel1
            // 
            this.m_MainSplit.Panel1.Controls.Add(this.m_NodeTreeView);
            // 
            // m_MainSplit.Panel2
            // 
            this.m_MainSplit.Panel2.Controls.Add(this.m_HelpPanel);
            this.m_MainSplit.Size = new System.Drawing.Size(693, 451);
            this.m_MainSplit.SplitterDistance = 446;
            this.m_MainSplit.TabIndex = 0;
            // 
            // m_NodeTreeView
            // 
            this.m_NodeTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_NodeTreeView.HelpBrowser = this.m_HelpBrowser;
            this.m_NodeTreeView.IsSubView = false;
            this.m_NodeTreeView.LinkPanelPlacement = System.Windows.Forms.DockStyle.Top;
            this.m_NodeTreeView.LinkPanelVisible = true;
            this.m_NodeTreeView.Location = new System.Drawing.Point(0, 0);
            this.m_NodeTreeView.Name = "nodeTreeView1";
            this.m_NodeTreeView.PropertyView = this.m_NodePropView;
            this.m_NodeTreeView.Size = new System.Drawing.Size(446, 451);
            this.m_NodeTreeView.TabIndex = 0;
            // 
            // m_NodePropView
            // 
            this.m_NodePropView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_NodePropView.HelpBrowser = this.m_HelpBrowser;
            this.m_NodePropView.IsSubView = false;
            this.m_NodePropView.Location = new System.Drawing.Point(0, 0);
            this.m_NodePropView.Name = "nodePropView1";
            this.m_NodePropView.Size = new System.Drawing.Size(243, 342);
            this.m_NodePropView.TabIndex = 0;
            // 
            // m_HelpPanel
            // 
            this.m_HelpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_HelpPanel.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.m_HelpPanel.Location = new System.Drawing.Point(0, 0);
            this.m_HelpPanel.Name = "splitContainer2";
            this.m_HelpPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // m_HelpPanel.Panel1
            // 
            this.m_HelpPanel.Panel1.Controls.Add(this.m_NodePropView);
            // 
            // m_HelpPanel.Panel2
            // 
            this.m_HelpPanel.Panel2.Controls.Add(this.m_HelpBrowser);
            this.m_HelpPanel.Size = new System.Drawing.Size(243, 451);
            this.m_HelpPanel.SplitterDistance = 342;
            this.m_HelpPanel.TabIndex = 1;
            // 
            // m_HelpBrowser
            // 
            this.m_HelpBrowser.CloseVisible = true;
            this.m_HelpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_HelpBrowser.Location = new System.Drawing.Point(0, 0);
            this.m_HelpBrowser.Name = "helpBrowser1";
            this.m_HelpBrowser.Size = new System.Drawing.Size(243, 105);
            this.m_HelpBrowser.TabIndex = 0;
            this.m_HelpBrowser.Topic = null;
            // 
            // FileSysManView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_MainSplit);
            this.Name = "FileSysManView";
            this.Size = new System.Drawing.Size(693, 451);
            this.InterfaceSwitched += new EnterpriseDT.Net.FtpServer.Manager.View.InterfaceSwitchedEventHandler(this.SwitchedViewHandler);
            this.m_MainSplit.Panel1.ResumeLayout(false);
            this.m_MainSplit.Panel2.ResumeLayout(false);
            this.m_MainSplit.ResumeLayout(false);
            this.m_HelpPanel.Panel1.ResumeLayout(false);
            this.m_HelpPanel.Panel2.ResumeLayout(false);
            this.m_HelpPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
