using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Threading;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Util;

using ManagerViews;
using ServerSetup;
using SessionState;
using SiteConfigPanels;
using ViewGroups;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site
{
	/// <summary>
	/// View that shows the site list.
	/// </summary>
	/// <remarks>
	/// 	<para>
	/// View class that shows a list of sites together with add and
	/// remove tools.
	/// </para>
	/// </remarks>
	public class SiteListView : ViewBase, IPropertiesManagerView, IView, ICompactible
	{
		// set once the admin site change warning has been shown
		bool siteModified;

		// width of the link panel below which the add caption is hidden
		int collapsedThreshold = -1;

		// width of the link panel below which the remove caption is hidden
		int removeCollapsedThreshold = -1;

		// compact mode flag
		bool compactMode;

		// site row created by the last add
		ConfigDataSet.SiteRow addedSiteRow;

		// called when an add has completed
		Runner addHandle;

		private IContainer components;
		private BindingSource siteListSource;
		private GridControl siteGrid;
		private GridView siteView;
		private GridColumn colName;
		private ImageLink removeLink;
		private ImageLink addLink;
		private FlowLayoutPanel linkPanel;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem propertiesMenuItem;
		private ToolStripMenuItem addSiteMenuItem;
		private ToolStripMenuItem removeSiteMenuItem;
		private CheckEdit showAdmin;

		/// <summary>
		/// Property view that is notified of the selected site
		/// </summary>
		public IPropertyView PropertyView { get; set; }

		/// <summary>
		/// Supported property view types
		/// </summary>
		public Type PropertyViewType { get { return typeof(SiteConfigControl); } }
		
		/// <summary>
		/// Initialize new instance
		/// </summary>
		public SiteListView()
		{
			// NB: InitializeComponent() first so we get localised resources...
			InitializeComponent();

			// if the server is running, watch for changes to the admin site
			if (AppState.ServerLink.IsServerRunning) 
			{
				// register event on row changed so we can warn the
				// user when they are updating the admin site
				AppState.ServerLink.GetConfig().Site.RowChanged += OnModifiedSite;

				// reset the flag after every send
				AppState.ServerLink.ConfigChanged += OnConfigChanged;
			}

			// The grid view is created in InitializeComponent, so it must run before this.
			PrepareGridView(siteView);
		}

		/// <summary>
		/// View is opening
		/// </summary>
		/// <param name="sender">view</param>
		/// <param name="e">arguments</param>
		private void onViewOpening(object sender, CancelEventArgs e)
		{
		}

		/// <summary>
		/// Move to the site in the list with the given ID
		/// </summary>
		/// <param name="siteID">ID of the site</param>
		public void SelectSite(Guid siteID) 
		{
			// cannot alter siteID field, so do it the other way round
			// to find the true index, then set current position in the 
			// list accordingly
			siteListSource.Position = siteListSource.Find("SiteID", siteID);
		}

		/// <summary>
		/// Add a new site
		/// </summary>
		public void AddSite()
		{
			// disable add while we do the add
			addLink.Enabled = addSiteMenuItem.Enabled = false;

			// create the site and get called back when done
			addedSiteRow = ConfigBuilder.AddSite(this, OnSiteAddCompleted);			
		}

		/// <summary>
		/// Remove the currently selected site
		/// </summary>
		private void RemoveSite()
		{
			ConfigDataSet.SiteRow siteRow = GetCurrentRow<ConfigDataSet.SiteRow>(siteListSource);

			// verify we can delete the row
			string message;
			// CanDelete fills in the message that explains why the row cannot be removed.
			if (!siteRow.CanDelete(out message)) 
			{
				MsgBox.Show(this, message, "Cannot delete site",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// execute the delete
			PromptAndDelete(siteRow);
		}

		/// <summary>
		/// Interface switched
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">arguments</param>
		private void onInterfaceSwitched(object sender, InterfaceSwitchedEventArgs e)
		{
		}

		/// <summary>
		/// Add site link clicked
		/// </summary>
		/// <param name="sender">button</param>
		/// <param name="e">arguments</param>
		void onClickAddLink(object sender, EventArgs e)
		{
			AddSite();
		}

		/// <summary>
		/// Add site menu item clicked
		/// </summary>
		/// <param name="sender">menu item</param>
		/// <param name="e">arguments</param>
		void onClickAddSiteMenuItem(object sender, EventArgs e)
		{
			AddSite();
		}
			
		/// <summary>
		/// Remove link clicked
		/// </summary>
		/// <param name="sender">button</param>
		/// <param name="e">arguments</param>
		void onClickRemoveLink(object sender, EventArgs e)
		{
			RemoveSite();
		}

		/// <summary>
		/// Remove site menu item clicked
		/// </summary>
		/// <param name="sender">menu item</param>
		/// <param name="e">arguments</param>
		void onClickRemoveSiteMenuItem(object sender, EventArgs e)
		{
			RemoveSite();
		}

		/// <summary>
		/// Changed to another site
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">arguments</param>
		void siteListSource_Change(object sender, EventArgs e)
		{
			// Remove and properties need a current site; when no row is current, for example when
			// every site is filtered out, they are disabled.
			removeLink.Enabled = removeSiteMenuItem.Enabled = propertiesMenuItem.Enabled = (siteListSource.Current != null);

			// notify the properties view of the site
			if (PropertyView != null && siteListSource.Current != null) 
			{
				PropertyView.SelectedIDs = new Guid[] { GetCurrentRow<ConfigDataSet.SiteRow>(siteListSource).SiteID };
			}
		}

		/// <summary>
		/// Show or hide the admin site
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">arguments</param>
		void onCheckedShowAdmin(object sender, EventArgs e)
		{
			// Taken before the filter changes, because the current position can move once rows are
			// shown or hidden.
			ConfigDataSet.SiteRow currentSite = GetCurrentRow<ConfigDataSet.SiteRow>(siteListSource);

			if (showAdmin.Checked)
			{
				// An empty filter shows every site, including system sites.
				siteListSource.Filter = "";
			}
			else
			{
				// Hides system rows; this matches the designer default, where the check box starts
				// unchecked.
				siteListSource.Filter = "NOT SYSTEM";
			}

			// keep the same editing site!
			if (currentSite != null)
				siteListSource.Position = siteListSource.Find("SiteID", currentSite.SiteID);
		}

		/// <summary>
		/// After a site row has been changed (via the properties
		/// tab), check to see if the admin site was changed
		/// </summary>
		/// <param name="sender">site table</param>
		/// <param name="e">arguments</param>
		void OnModifiedSite(object sender, DataRowChangeEventArgs e)
		{
			// No admin site warning is given while the link is offline.
			if (AppState.ServerLink.OfflineState) return;

			// must be modified, system site and not already signalled
			if (e.Row.RowState == DataRowState.Modified &&
				((ConfigDataSet.SiteRow)e.Row).System && !siteModified)
			{
				// signal so we don't get multiple messages
				siteModified = true;

				// warn about this site and give the user a chance to undo the modification
				if (!MsgBox.Ask(this, "You are making a change to the admin site.  Are you sure you want to do that?", "Admin Site Change"))
				{
					// cancelling changes the flag to say not modified, so it will keep
					// nagging the user with each click on the list box
					e.Row.RejectChanges();

					// reset so we check again next time
					siteModified = false;

					MsgBox.Show(this, "Changes undone", "Admin Site Changes", MessageBoxIcon.Information);
				}
			}
		}
		
		/// <summary>
		/// Config changed, so reset flag
		/// </summary>
		/// <param name="sender">server link</param>
		/// <param name="e">arguments</param>
		void OnConfigChanged(object sender, EventArgs e)
		{
			// Once the config has been sent, the next change to the admin site warns again.
			siteModified = false;
		}

		/// <summary>
		/// Show help for the control under the mouse
		/// </summary>
		/// <param name="sender">control</param>
		/// <param name="e">arguments</param>
		private void onMouseHoverHelp(object sender, EventArgs e)
		{
			SetHelpTopic(sender);
		}

		/// <summary>
		/// Show help for the grid column under the mouse
		/// </summary>
		/// <param name="sender">grid view</param>
		/// <param name="e">arguments</param>
		private void onMouseMoveSiteView(object sender, MouseEventArgs e)
		{
			// Column headers are hidden in compact mode, so the help covers the whole grid.
			if (CompactMode)
			{
				SetHelpTopic(sender);
				return;
			}

			// The column is null when the pointer is not over a column.
			SetHelpTopic(siteView.CalcHitInfo(e.Location).Column);
		}

		/// <summary>
		/// Raised when site properties are requested
		/// </summary>
		public event EventHandler PropertiesRequested;
		
		/// <summary>
		/// Hide the link captions when the link panel is too narrow to show them.
		/// </summary>
		/// <param name="sender">Control</param>
		/// <param name="e">arguments</param>
		private void onLayout(object sender, LayoutEventArgs e)
		{
			// A threshold of -1 means not yet measured. It is taken once, on the first layout,
			// from where each link ends with its caption showing. With the designer layout the add
			// link ends at 3 + 61 = 64 and the remove link at 70 + 63 = 133, so the captions hide
			// below those panel widths.
			if (collapsedThreshold < 0) 
			{
				collapsedThreshold = addLink.Right;
			}
			if (removeCollapsedThreshold < 0) 
			{
				removeCollapsedThreshold = removeLink.Right;
			}

			// show captions only while the panel is wide enough
			addLink.CaptionVisible    = linkPanel.Width > collapsedThreshold;
			removeLink.CaptionVisible = linkPanel.Width > removeCollapsedThreshold;
		}

		/// <summary>
		/// Show context menu for grid
		/// </summary>
		/// <param name="sender">grid</param>
		/// <param name="e">arguments</param>
		private void onMouseUpGridControl(object sender, MouseEventArgs e)
		{
			// get the mouse position and convert to screen
			Point clickPt = new Point(e.X, e.Y);

			// ignore other than right clicks and only supported in compact mode
			if (!CompactMode ||  e.Button != MouseButtons.Right) return;

			// The mouse point is relative to the grid, so it is converted to screen coordinates
			// for the menu.
			contextMenu.Show(siteGrid.PointToScreen(clickPt));
		}

		/// <summary>
		/// Get or set compact mode
		/// </summary>
		public bool CompactMode
		{
			get 
			{
				return compactMode;
			}
			set 
			{
				// Store the flag first; the getter is read elsewhere when deciding on the context
				// menu and help.
				compactMode = value;

				// if in compact mode, the header is removed to save space
				siteView.OptionsView.ShowColumnHeaders = !compactMode;
			}
		}

		/// <summary>
		/// Show site properties
		/// </summary>
		/// <param name="sender">item</param>
		/// <param name="e">arguments</param>
		private void onClickSiteProperties(object sender, EventArgs e)
		{
			// Raised only when there is a listener.
			if (PropertiesRequested != null)
			{
				PropertiesRequested(this, e);
			}
		}

		/// <summary>
		/// Get the site row that has been added
		/// </summary>
		public ConfigDataSet.SiteRow AddedSiteRow 
		{
			get 
			{
				return addedSiteRow;
			}
		}
		
		/// <summary>
		/// Test adding a site
		/// </summary>
		/// <returns>list of actions to run async</returns>
		public IEnumerable<RunInfo> TestAddSite() 
		{
			yield return RunInfo.Trace("Click add");

			// Starts unsignalled; the test runner waits on it until the add callback has run.
			AutoResetEvent signal = new AutoResetEvent(false);
			Runner completeDel = delegate {
				signal.Set(); 
				addHandle = null;
			};
			// Set before the click so that OnSiteAddCompleted finds the handle and signals the
			// test; the handle clears itself, so later adds from the UI signal nothing.
			addHandle = completeDel;

			// show the site properties view
			addLink.PerformClick();

			// The add completes through a callback, so the test must wait here before any
			// following step uses the new site.
			yield return RunInfo.WaitFor(signal);
		}
		
		/// <summary>
		/// Test removing a site
		/// </summary>
		/// <param name="siteName">name of site</param>
		/// <returns>list of actions to run async</returns>
		public IEnumerable<RunInfo> TestRemoveSite(string siteName) 
		{
			yield return RunInfo.Trace("Removing site {0}", siteName);

			yield return RunInfo.Run(TestSelectSite(siteName));

			// The finally block turns silent mode off even if the click throws, so later dialogs
			// still ask.
			try 
			{
				// flag to suppress yes/no dialog
				CompositeView.SetSilentMode(true);

				removeLink.PerformClick();
			} 
			finally 
			{
				// reenable dialog
				CompositeView.SetSilentMode(false);
			}

			// save
			yield return RunInfo.Run(Tester.ApplyChanges("Removed test site"));
		}
		
		/// <summary>
		/// Test selecting a site
		/// </summary>
		/// <param name="siteName">name of site to select</param>
		/// <returns>list of actions to run async</returns>
		public IEnumerable<RunInfo> TestSelectSite(string siteName) 
		{
			yield return RunInfo.Trace("Select site {0}", siteName);

			// find position in list
			siteListSource.Position = siteListSource.Find("Name", siteName);
			if (siteListSource.Position < 0) 
			{
				throw new TestException("Could not select site {0}", siteName);
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// The binding source starts with the filter "NOT System", so the admin site is hidden
		/// until showAdmin is checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SiteListView));
			this.siteListSource = new BindingSource(this.components);
			this.removeLink = new ImageLink();
			this.addLink = new ImageLink();
			this.siteGrid = new GridControl();
			this.siteView = new GridView();
			this.colName = new GridColumn();
			this.linkPanel = new FlowLayoutPanel();
			this.showAdmin = new CheckEdit();
			this.contextMenu = new ContextMenuStrip(this.components);
			this.addSiteMenuItem = new ToolStripMenuItem();
			this.removeSiteMenuItem = new ToolStripMenuItem();
			this.propertiesMenuItem = new ToolStripMenuItem();
			((ISupportInitialize)(this.siteListSource)).BeginInit();
			((ISupportInitialize)(this.siteGrid)).BeginInit();
			((ISupportInitialize)(this.siteView)).BeginInit();
			this.linkPanel.SuspendLayout();
			((ISupportInitialize)(this.showAdmin.Properties)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// siteListSource
			// 
			this.siteListSource.DataMember = "Site";
			this.siteListSource.DataSource = new ConfigDataSet();
			this.siteListSource.Filter = "NOT System";
			this.siteListSource.CurrentChanged += new EventHandler(this.siteListSource_Change);
			// 
			// removeLink
			// 
			this.removeLink.AccessibleDescription = "Remove site button";
			this.removeLink.AccessibleName = "Remove site button";
			this.removeLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.removeLink.Caption = "Remove";
			this.removeLink.Enabled = false;
			this.removeLink.Image = (Image)resources.GetObject("remove.Image");
			this.removeLink.Location = new Point(70, 3);
			this.removeLink.Name = "remove";
			this.removeLink.Size = new Size(63, 16);
			this.removeLink.TabIndex = 3;
			this.removeLink.Click += new EventHandler(this.onClickRemoveLink);
			this.removeLink.MouseHover += new EventHandler(this.onMouseHoverHelp);
			// 
			// addLink
			// 
			this.addLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.addLink.Caption = "Add site";
			this.addLink.Image = (Image)resources.GetObject("add.Image");
			this.addLink.Location = new Point(3, 3);
			this.addLink.Name = "add";
			this.addLink.Size = new Size(61, 16);
			this.addLink.TabIndex = 2;
			this.addLink.Click += new EventHandler(this.onClickAddLink);
			this.addLink.MouseHover += new EventHandler(this.onMouseHoverHelp);
			// 
			// siteGrid
			// 
			this.siteGrid.DataSource = this.siteListSource;
			this.siteGrid.Dock = DockStyle.Fill;
			this.siteGrid.Location = new Point(0, 0);
			this.siteGrid.MainView = this.siteView;
			this.siteGrid.Name = "siteGrid";
			this.siteGrid.Size = new Size(535, 184);
			this.siteGrid.TabIndex = 0;
			this.siteGrid.ViewCollection.AddRange(new BaseView[] { this.siteView });
			this.siteGrid.MouseUp += new MouseEventHandler(this.onMouseUpGridControl);
			// 
			// siteView
			// 
			this.siteView.Columns.AddRange(new GridColumn[] { this.colName });
			this.siteView.GridControl = this.siteGrid;
			this.siteView.Name = "siteView";
			this.siteView.OptionsBehavior.Editable = false;
			this.siteView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.siteView.OptionsView.ShowDetailButtons = false;
			this.siteView.OptionsView.ShowGroupPanel = false;
			this.siteView.OptionsView.ShowHorzLines = false;
			this.siteView.OptionsView.ShowIndicator = false;
			this.siteView.OptionsView.ShowVertLines = false;
			this.siteView.MouseMove += new MouseEventHandler(this.onMouseMoveSiteView);
			// 
			// colName
			// 
			this.colName.Caption = "Site";
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			// 
			// linkPanel
			// 
			this.linkPanel.AutoSize = true;
			this.linkPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.linkPanel.Controls.Add(this.addLink);
			this.linkPanel.Controls.Add(this.removeLink);
			this.linkPanel.Controls.Add(this.showAdmin);
			this.linkPanel.Dock = DockStyle.Bottom;
			this.linkPanel.Location = new Point(0, 184);
			this.linkPanel.Name = "linkPanel";
			this.linkPanel.Size = new Size(535, 22);
			this.linkPanel.TabIndex = 1;
			this.linkPanel.Layout += new LayoutEventHandler(this.onLayout);
			// 
			// showAdmin
			// 
			this.showAdmin.Location = new Point(136, 0);
			this.showAdmin.Margin = new Padding(0);
			this.showAdmin.Name = "showAdmin";
			this.showAdmin.Properties.AccessibleName = "Show the admin site";
			this.showAdmin.Properties.AccessibleRole = AccessibleRole.CheckButton;
			this.showAdmin.Properties.Caption = "Show admin site";
			this.showAdmin.Size = new Size(125, 19);
			this.showAdmin.TabIndex = 4;
			this.showAdmin.CheckedChanged += new EventHandler(this.onCheckedShowAdmin);
			this.showAdmin.MouseHover += new EventHandler(this.onMouseHoverHelp);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new ToolStripItem[] {
				this.addSiteMenuItem,
				this.removeSiteMenuItem,
				this.propertiesMenuItem});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.ShowImageMargin = false;
			this.contextMenu.Size = new Size(114, 70);
			// 
			// addSiteMenuItem
			// 
			this.addSiteMenuItem.Name = "addSiteMenuItem";
			this.addSiteMenuItem.Size = new Size(113, 22);
			this.addSiteMenuItem.Text = "&Add site";
			this.addSiteMenuItem.Click += new EventHandler(this.onClickAddSiteMenuItem);
			this.addSiteMenuItem.MouseHover += new EventHandler(this.onMouseHoverHelp);
			// 
			// removeSiteMenuItem
			// 
			this.removeSiteMenuItem.Name = "removeSiteMenuItem";
			this.removeSiteMenuItem.Size = new Size(113, 22);
			this.removeSiteMenuItem.Text = "&Remove site";
			this.removeSiteMenuItem.Click += new EventHandler(this.onClickRemoveSiteMenuItem);
			this.removeSiteMenuItem.MouseHover += new EventHandler(this.onMouseHoverHelp);
			// 
			// propertiesMenuItem
			// 
			this.propertiesMenuItem.Name = "propertiesMenuItem";
			this.propertiesMenuItem.Size = new Size(113, 22);
			this.propertiesMenuItem.Text = "&Properties";
			this.propertiesMenuItem.Click += new EventHandler(this.onClickSiteProperties);
			this.propertiesMenuItem.MouseHover += new EventHandler(this.onMouseHoverHelp);
			// 
			// SiteListView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.siteGrid);
			this.Controls.Add(this.linkPanel);
			this.Name = "SiteListView";
			this.Size = new Size(535, 206);
			this.ViewOpening += new CancelEventHandler(this.onViewOpening);
			this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.onInterfaceSwitched);
			((ISupportInitialize)(this.siteListSource)).EndInit();
			this.siteListSource.Sort = "Name";
			((ISupportInitialize)(this.siteGrid)).EndInit();
			((ISupportInitialize)(this.siteView)).EndInit();
			this.linkPanel.ResumeLayout(false);
			this.linkPanel.PerformLayout();
			((ISupportInitialize)(this.showAdmin.Properties)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Site add has completed, so select the new site
		/// </summary>
		private void OnSiteAddCompleted()
		{
			// Refresh before selecting so the grid shows the new row when the position moves to
			// it.
			siteGrid.RefreshDataSource();
			SelectSite(addedSiteRow.SiteID);

			// reenable add
			addLink.Enabled = addSiteMenuItem.Enabled = true;

			// Only TestAddSite sets this handle, so for a normal add it is null and nothing more
			// happens.
			if (addHandle != null)
			{
				addHandle();
			}
		}
	} 
}
