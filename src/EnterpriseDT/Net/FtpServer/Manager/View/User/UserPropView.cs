/*
 * Hosts a single-user and a multi-user property editor for user rows on two tabs of one tab view,
 * and exposes whichever editor sits on the selected tab as the current one. Setting SelectedIDs
 * picks the tab from the ID count. Binding, editor closing, the grid and the selected row are then
 * forwarded to that editor. The help browser is shared with both editors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraTab;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
    /// <summary>
    /// Switches between the single-user and multi-user editors by selecting a tab. Calls that are
    /// forwarded go only to the editor on the selected tab.
    /// </summary>
    public class UserPropView : UserPropViewBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds both tab pages; its SelectedTabPage is the only stored state for the mode.
        /// </summary>
        private TabView tabView1;
        private XtraTabPage singleUserPropTab;
        private XtraTabPage multiUserPropTab;
        private SingleUserPropView singleUserPropView;
        private MultiUserPropView multiUserPropView;

        public UserPropView()
        {
            // Must run before AddSubView, because tabView1 is created inside InitializeComponent
            // and is null until then.
            InitializeComponent();

            AddSubView(tabView1);
            // With headers visible the user can switch tabs directly, which changes SingleUserMode
            // and CurrentView without SelectedIDs being set.
            tabView1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
        }

        /// <summary>
        /// The mode is stored as the selected tab, so it always matches what is shown.
        /// </summary>
        public bool SingleUserMode
        {
            get { return tabView1.SelectedTabPage == singleUserPropTab; }
            set
            {
                if (value)
                    tabView1.SelectedTabPage = singleUserPropTab;
                else
                    tabView1.SelectedTabPage = multiUserPropTab;
            }
        }

        /// <summary>
        /// Provides the view for the currently selected tab (i.e. either
        /// single-user or multi-user view)
        /// </summary>
        PropertyViewBase<ConfigDataSet.UserRow> CurrentView
        {
            get
            {
                // For example, after SelectedIDs receives three IDs the multi-user tab is
                // selected, so the multi-user editor is returned.
                if (SingleUserMode)
                    return singleUserPropView;

                return multiUserPropView;
            }
        }

        #region IConfigView methods and properties

        public override void SuspendBinding()
        {
            // Only the current editor is suspended. Keep the mode unchanged until ResumeBinding is
            // called, or a different editor will be resumed.
            CurrentView.SuspendBinding();
        }

        public override void ResumeBinding()
        {
            // Resumes whichever editor is current at the time of this call.
            CurrentView.ResumeBinding();
        }

        public override void CloseEditor()
        {
            CurrentView.CloseEditor();
        }

        /// <summary>
        /// The setter reads value.Count, so the list must not be null.
        /// </summary>
        public override IList<Guid> SelectedIDs
        {
            set
            {
                // Exactly one ID selects the single-user editor. An empty list or several IDs
                // select the multi-user editor. The mode is set first, so CurrentView already
                // points at the editor that receives the IDs.
                if (value.Count == 1)
                {
                    SingleUserMode = true;
                    singleUserPropView.SelectedIDs = value;
                }
                else
                {
                    SingleUserMode = false;
                    multiUserPropView.SelectedIDs = value;
                }
            }
        }

        public override DevExpress.XtraVerticalGrid.VGridControl GridControl
        {
            // Looked up on each read, so after a tab change it returns the other editor's grid.
            get { return CurrentView.GridControl; }
        }

        public override ConfigDataSet.UserRow SelectedRow
        {
            // Comes from the editor on the selected tab at the time of the read.
            get { return CurrentView.SelectedRow; }
        }

        public override HelpBrowser HelpBrowser
        {
            get
            {
                return base.HelpBrowser;
            }
            set
            {
                // Both editors get the help browser, so whichever tab is shown can use it.
                base.HelpBrowser =
                    multiUserPropView.HelpBrowser =
                        singleUserPropView.HelpBrowser = value;
            }
        }

        #endregion

        #region Component Designer generated code
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Selects the single-user tab at load, so SingleUserMode starts as true before any IDs are
        /// set.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabView1 = new EnterpriseDT.Net.FtpServer.Manager.View.TabView();
            this.singleUserPropTab = new DevExpress.XtraTab.XtraTabPage();
            this.multiUserPropTab = new DevExpress.XtraTab.XtraTabPage();
            this.singleUserPropView = new EnterpriseDT.Net.FtpServer.Manager.View.User.SingleUserPropView();
            this.multiUserPropView = new EnterpriseDT.Net.FtpServer.Manager.View.User.MultiUserPropView();
            ((System.ComponentModel.ISupportInitialize)(this.tabView1)).BeginInit();
            this.tabView1.SuspendLayout();
            this.singleUserPropTab.SuspendLayout();
            this.multiUserPropTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabView1
            // 
            this.tabView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabView1.HelpBrowser = null;
            this.tabView1.IsSubView = false;
            this.tabView1.Location = new System.Drawing.Point(0, 0);
            this.tabView1.Name = "tabView1";
            this.tabView1.SelectedTabPage = this.singleUserPropTab;
            this.tabView1.Size = new System.Drawing.Size(347, 325);
            this.tabView1.TabIndex = 0;
            this.tabView1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.singleUserPropTab,
            this.multiUserPropTab});
            this.tabView1.ToolStrip = null;
            // 
            // singleUserPropTab
            // 
            this.singleUserPropTab.Controls.Add(this.singleUserPropView);
            this.singleUserPropTab.Name = "singleUserPropTab";
            this.singleUserPropTab.Size = new System.Drawing.Size(341, 299);
            this.singleUserPropTab.Text = "Single-user";
            // 
            // multiUserPropTab
            // 
            this.multiUserPropTab.Controls.Add(this.multiUserPropView);
            this.multiUserPropTab.Name = "multiUserPropTab";
            this.multiUserPropTab.Size = new System.Drawing.Size(341, 299);
            this.multiUserPropTab.Text = "Multi-user";
            // 
            // singleUserPropView
            // 
            this.singleUserPropView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleUserPropView.IsSubView = false;
            this.singleUserPropView.Location = new System.Drawing.Point(0, 0);
            this.singleUserPropView.Name = "singleUserPropView";
            this.singleUserPropView.Size = new System.Drawing.Size(341, 299);
            this.singleUserPropView.TabIndex = 0;
            // 
            // multiUserPropView
            // 
            this.multiUserPropView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiUserPropView.IsSubView = false;
            this.multiUserPropView.Location = new System.Drawing.Point(0, 0);
            this.multiUserPropView.Name = "multiUserPropView";
            this.multiUserPropView.Size = new System.Drawing.Size(341, 299);
            this.multiUserPropView.TabIndex = 0;
            // 
            // UserPropView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabView1);
            this.Name = "UserPropView";
            this.Size = new System.Drawing.Size(347, 325);
            ((System.ComponentModel.ISupportInitialize)(this.tabView1)).EndInit();
            this.tabView1.ResumeLayout(false);
            this.singleUserPropTab.ResumeLayout(false);
            this.multiUserPropTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
