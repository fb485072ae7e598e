/*
 * A monitoring panel that hosts six tabs of sub-views inside one TabView, which is registered as
 * this view's subview. Four tabs (connections, performance, auto-bans, TCP ports) each have a
 * Refresh link that calls RefreshView on that tab's view. Each also has an auto-refresh checkbox
 * that sets that view's AutoRefresh. All four checkboxes are two-way bound to the one
 * ActivityViewAutoRefresh setting, updating on each property change, so toggling one writes the
 * shared setting. On opening, the checkbox states are copied into the views. An edition switch
 * shows or hides the Performance tab.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.Monitoring
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.XtraBars;
	using DevExpress.XtraTab;
	using EnterpriseDT.Util.Debug;
	using EnterpriseDT.Util.License;
	using EnterpriseDT.Net.FtpServer.Manager.View.Trigger;

	/// <summary>
	/// View showing server activity: real-time logging, log files, connections, performance, auto-bans and TCP port usage.
	/// </summary>
	public class ActivityView : ViewBase
	{
		private Logger logger;

		/// <summary>
		/// Container that owns the tooltip. It is created first in InitializeComponent and released
		/// in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.ToolTip toolTip;
		private XtraTabPage connectionTab;
		private XtraTabPage performanceTab;
		private XtraTabPage autoBanTab;
		/// <summary>
		/// Holds all six tab pages. Its page order (Real-Time Logging, Log Files, Connections,
		/// Performance, Auto-bans, TCP Port Usage) sets the indexes that the constructor's
		/// selection relies on.
		/// </summary>
		private TabView tabView1;
		private PerformanceView performanceView;
		private ConnectionView connectionView;
		private AutoBanView autoBanView;
		private XtraTabPage messageTab;
		private MessageView messageView;
		private XtraTabPage diagnosticsTab;
		private DiagnosticView diagnosticView;
		/// <summary>
		/// Each checkbox field pairs with the LinkLabel declared after it. Both drive only the view
		/// on the same tab.
		/// </summary>
		private CheckBox connectionsAutoRefresh;
		private LinkLabel connectionsRefresh;
		private CheckBox performanceAutoRefresh;
		private LinkLabel performanceRefresh;
		private CheckBox autoBansAutoRefresh;
		private LinkLabel autoBansRefresh;
		private XtraTabPage tcpTab;
		private TcpPortView tcpPortView;
		private CheckBox tcpPortAutoRefresh;
		private LinkLabel tcpPortRefresh;

		/// <summary>
		/// Initializes a new instance of the ActivityView class.
		/// </summary>
		public ActivityView()
		{
			this.logger = Logger.GetLogger("ActivityView");

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Must follow InitializeComponent, because tabView1 is null until it is created there.
			AddSubView(tabView1);
			// Overrides the designer's choice of the Connections tab. Index 0 follows the TabPages
			// order, so the view opens on Real-Time Logging.
			tabView1.SelectedTabPageIndex = 0;
		}

		/// <summary>
		/// Runs each time the view opens. All four checkboxes are bound to the one
		/// ActivityViewAutoRefresh setting, so their Checked values are copied into the views here
		/// to start them in step with that setting.
		/// </summary>
		private void ConfigAuditorView_ViewOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
            this.connectionView.AutoRefresh = this.connectionsAutoRefresh.Checked;
            this.performanceView.AutoRefresh = this.performanceAutoRefresh.Checked;
            this.autoBanView.AutoRefresh = this.autoBansAutoRefresh.Checked;
            this.tcpPortView.AutoRefresh = this.tcpPortAutoRefresh.Checked;
		}
		
		private void ActivityView_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e)
		{
	        // Relies on Edition values being ordered. The Performance tab is shown only for
	        // Professional and higher editions and hidden otherwise.
	        this.performanceTab.PageVisible = e.Edition >= Edition.Professional;
		}
		/// <summary>
		/// Gets the a subview of a specific type.
		/// </summary>
		/// <typeparam name="V">The requested type</typeparam>
		/// <returns>The subview</returns>
		internal V GetView<V>() where V : IView
		{
			// Delegates the lookup by type to the tab container, for example
			// GetView<ConnectionView>() for the Connections tab's view. What comes back when no
			// tab holds a V is decided by SelectViewOfType.
			return tabView1.SelectViewOfType<V>();
		}
		/// <summary>
		/// Each Refresh link and checkbox below drives only the view on its own tab.
		/// </summary>
		private void refresh_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.connectionView.RefreshView();
		}

        /// <summary>
        /// CheckedChanged fires for user clicks and also for changes pushed through the data
        /// binding. In either case the view follows the checkbox's current state.
        /// </summary>
        private void connectionView_CheckChanged(object sender, EventArgs e)
        {
			this.connectionView.AutoRefresh = this.connectionsAutoRefresh.Checked;
        }
		private void performanceRefresh_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.performanceView.RefreshView();
		}

		private void performanceView_CheckChanged(object sender, EventArgs e)
		{
			this.performanceView.AutoRefresh = this.performanceAutoRefresh.Checked;
		}
		private void autoBansRefresh_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.autoBanView.RefreshView();
		}

        private void autoBansAutoRefresh_CheckedChanged(object sender, EventArgs e)
		{
			this.autoBanView.AutoRefresh = this.autoBansAutoRefresh.Checked;
		}

		private void tcpPortRefresh_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.tcpPortView.RefreshView();
		}

		private void tcpPortAutoRefresh_CheckedChanged(object sender, EventArgs e)
		{
			this.tcpPortView.AutoRefresh = this.tcpPortAutoRefresh.Checked;
		}
		#region Component Designer generated code

		/// <summary>
		/// Releases the unmanaged resources used and, optionally, releases the managed resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// The designer container owns the tooltip. It is disposed only on an explicit Dispose,
			// never from a finalizer.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// Base cleanup runs whether or not the managed components were disposed above.
			base.Dispose( disposing );
		}
		/// <summary>
		/// Creates every control, then fills and adds the tabs between SuspendLayout/ResumeLayout
		/// and BeginInit/EndInit pairs, so layout runs once at the end. Each checkbox's Checked is
		/// first seeded from the setting and then bound to it. The ViewOpening and
		/// InterfaceSwitched handlers are also attached here, so they exist only after this call.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.tabView1 = new EnterpriseDT.Net.FtpServer.Manager.View.TabView();
            this.connectionTab = new DevExpress.XtraTab.XtraTabPage();
            this.connectionsAutoRefresh = new System.Windows.Forms.CheckBox();
            this.connectionsRefresh = new System.Windows.Forms.LinkLabel();
            this.connectionView = new EnterpriseDT.Net.FtpServer.Manager.View.Monitoring.ConnectionView();
            this.messageTab = new DevExpress.XtraTab.XtraTabPage();
            this.messageView = new EnterpriseDT.Net.FtpServer.Manager.View.Monitoring.MessageView();
            this.diagnosticsTab = new DevExpress.XtraTab.XtraTabPage();
            this.diagnosticView = new EnterpriseDT.Net.FtpServer.Manager.View.Monitoring.DiagnosticView();
            this.performanceTab = new DevExpress.XtraTab.XtraTabPage();
            this.performanceAutoRefresh = new System.Windows.Forms.CheckBox();
            this.performanceRefresh = new System.Windows.Forms.LinkLabel();
            this.performanceView = new EnterpriseDT.Net.FtpServer.Manager.View.Monitoring.PerformanceView();
            this.autoBanTab = new DevExpress.XtraTab.XtraTabPage();
            this.autoBansAutoRefresh = new System.Windows.Forms.CheckBox();
            this.autoBansRefresh = new System.Windows.Forms.LinkLabel();
            this.autoBanView = new EnterpriseDT.Net.FtpServer.Manager.View.Monitoring.AutoBanView();
            this.tcpTab = new DevExpress.XtraTab.XtraTabPage();
            this.tcpPortAutoRefresh = new System.Windows.Forms.CheckBox();
            this.tcpPortRefresh = new System.Windows.Forms.LinkLabel();
            this.tcpPortView = new EnterpriseDT.Net.FtpServer.Manager.View.Monitoring.TcpPortView();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabView1)).BeginInit();
            this.tabView1.SuspendLayout();
            this.connectionTab.SuspendLayout();
            this.messageTab.SuspendLayout();
            this.diagnosticsTab.SuspendLayout();
            this.performanceTab.SuspendLayout();
            this.autoBanTab.SuspendLayout();
            this.tcpTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabView1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(818, 420);
            this.panelControl1.TabIndex = 0;
            // 
            // tabView1
            // 
            this.tabView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabView1.HelpBrowser = null;
            this.tabView1.IsSubView = false;
            this.tabView1.Location = new System.Drawing.Point(0, 0);
            this.tabView1.Name = "tabView1";
            this.tabView1.SelectedTabPage = this.connectionTab;
            this.tabView1.Size = new System.Drawing.Size(818, 420);
            this.tabView1.TabIndex = 5;
            this.tabView1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.messageTab,
            this.diagnosticsTab,
            this.connectionTab,
            this.performanceTab,
            this.autoBanTab,
            this.tcpTab});
            this.tabView1.ToolStrip = null;
            // 
            // connectionTab
            // 
            this.connectionTab.Controls.Add(this.connectionsAutoRefresh);
            this.connectionTab.Controls.Add(this.connectionsRefresh);
            this.connectionTab.Controls.Add(this.connectionView);
            this.connectionTab.Name = "connectionTab";
            this.connectionTab.Size = new System.Drawing.Size(812, 394);
            this.connectionTab.Text = "Connections";
            // 
            // connectionsAutoRefresh
            // 
            this.connectionsAutoRefresh.AutoSize = true;
            this.connectionsAutoRefresh.Checked = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.ActivityViewAutoRefresh;
            this.connectionsAutoRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.connectionsAutoRefresh.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "ActivityViewAutoRefresh", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.connectionsAutoRefresh.Location = new System.Drawing.Point(53, 3);
            this.connectionsAutoRefresh.Name = "connectionsAutoRefresh";
            this.connectionsAutoRefresh.Size = new System.Drawing.Size(127, 17);
            this.connectionsAutoRefresh.TabIndex = 6;
            this.connectionsAutoRefresh.Text = "Refresh automatically";
            this.toolTip.SetToolTip(this.connectionsAutoRefresh, "Select to have view refresh automatically every 3 seconds.");
            this.connectionsAutoRefresh.UseVisualStyleBackColor = true;
            this.connectionsAutoRefresh.CheckedChanged += new System.EventHandler(this.connectionView_CheckChanged);
            // 
            // connectionsRefresh
            // 
            this.connectionsRefresh.AutoSize = true;
            this.connectionsRefresh.Location = new System.Drawing.Point(3, 3);
            this.connectionsRefresh.Name = "connectionsRefresh";
            this.connectionsRefresh.Size = new System.Drawing.Size(44, 13);
            this.connectionsRefresh.TabIndex = 5;
            this.connectionsRefresh.TabStop = true;
            this.connectionsRefresh.Text = "Refresh";
            this.toolTip.SetToolTip(this.connectionsRefresh, "Refresh data");
            this.connectionsRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.refresh_Clicked);
            // 
            // connectionView
            // 
            this.connectionView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.connectionView.IsSubView = false;
            this.connectionView.Location = new System.Drawing.Point(3, 19);
            this.connectionView.Name = "connectionView";
            this.connectionView.Size = new System.Drawing.Size(652, 372);
            this.connectionView.TabIndex = 0;
            // 
            // messageTab
            // 
            this.messageTab.Controls.Add(this.messageView);
            this.messageTab.Name = "messageTab";
            this.messageTab.Size = new System.Drawing.Size(812, 394);
            this.messageTab.Text = "Real-Time Logging";
            // 
            // messageView
            // 
            this.messageView.AutoRefresh = true;
            this.messageView.AutoRefreshInterval = 60000;
            this.messageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageView.Filter = "";
            this.messageView.IsShowLogWindowButtonVisible = false;
            this.messageView.IsSubView = false;
            this.messageView.Location = new System.Drawing.Point(0, 0);
            this.messageView.Name = "messageView";
            this.messageView.Size = new System.Drawing.Size(812, 394);
            this.messageView.TabIndex = 0;
            // 
            // diagnosticsTab
            // 
            this.diagnosticsTab.Controls.Add(this.diagnosticView);
            this.diagnosticsTab.Name = "diagnosticsTab";
            this.diagnosticsTab.Size = new System.Drawing.Size(812, 394);
            this.diagnosticsTab.Text = "Log Files";
            // 
            // diagnosticView
            // 
            this.diagnosticView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagnosticView.IsSubView = false;
            this.diagnosticView.Location = new System.Drawing.Point(0, 0);
            this.diagnosticView.Name = "diagnosticView";
            this.diagnosticView.Size = new System.Drawing.Size(812, 394);
            this.diagnosticView.TabIndex = 0;
            // 
            // performanceTab
            // 
            this.performanceTab.Controls.Add(this.performanceAutoRefresh);
            this.performanceTab.Controls.Add(this.performanceRefresh);
            this.performanceTab.Controls.Add(this.performanceView);
            this.performanceTab.Name = "performanceTab";
            this.performanceTab.Size = new System.Drawing.Size(812, 394);
            this.performanceTab.Text = "Performance";
            // 
            // performanceAutoRefresh
            // 
            this.performanceAutoRefresh.AutoSize = true;
            this.performanceAutoRefresh.Checked = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.ActivityViewAutoRefresh;
            this.performanceAutoRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.performanceAutoRefresh.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "ActivityViewAutoRefresh", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.performanceAutoRefresh.Location = new System.Drawing.Point(53, 3);
            this.performanceAutoRefresh.Name = "performanceAutoRefresh";
            this.performanceAutoRefresh.Size = new System.Drawing.Size(127, 17);
            this.performanceAutoRefresh.TabIndex = 6;
            this.performanceAutoRefresh.Text = "Refresh automatically";
            this.toolTip.SetToolTip(this.performanceAutoRefresh, "Select to have view refresh automatically every 3 seconds.");
            this.performanceAutoRefresh.UseVisualStyleBackColor = true;
            this.performanceAutoRefresh.CheckedChanged += new System.EventHandler(this.performanceView_CheckChanged);
            // 
            // performanceRefresh
            // 
            this.performanceRefresh.AutoSize = true;
            this.performanceRefresh.Location = new System.Drawing.Point(3, 3);
            this.performanceRefresh.Name = "performanceRefresh";
            this.performanceRefresh.Size = new System.Drawing.Size(44, 13);
            this.performanceRefresh.TabIndex = 5;
            this.performanceRefresh.TabStop = true;
            this.performanceRefresh.Text = "Refresh";
            this.toolTip.SetToolTip(this.performanceRefresh, "Refresh data");
            this.performanceRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.performanceRefresh_Clicked);
            // 
            // performanceView
            // 
            this.performanceView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.performanceView.IsSubView = false;
            this.performanceView.Location = new System.Drawing.Point(3, 19);
            this.performanceView.Name = "performanceView";
            this.performanceView.Size = new System.Drawing.Size(806, 369);
            this.performanceView.TabIndex = 0;
            // 
            // autoBanTab
            // 
            this.autoBanTab.Controls.Add(this.autoBansAutoRefresh);
            this.autoBanTab.Controls.Add(this.autoBansRefresh);
            this.autoBanTab.Controls.Add(this.autoBanView);
            this.autoBanTab.Name = "autoBanTab";
            this.autoBanTab.Size = new System.Drawing.Size(812, 394);
            this.autoBanTab.Text = "Auto-bans";
            // 
            // autoBansAutoRefresh
            // 
            this.autoBansAutoRefresh.AutoSize = true;
            this.autoBansAutoRefresh.Checked = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.ActivityViewAutoRefresh;
            this.autoBansAutoRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoBansAutoRefresh.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "ActivityViewAutoRefresh", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.autoBansAutoRefresh.Location = new System.Drawing.Point(53, 3);
            this.autoBansAutoRefresh.Name = "autoBansAutoRefresh";
            this.autoBansAutoRefresh.Size = new System.Drawing.Size(127, 17);
            this.autoBansAutoRefresh.TabIndex = 6;
            this.autoBansAutoRefresh.Text = "Refresh automatically";
            this.toolTip.SetToolTip(this.autoBansAutoRefresh, "Select to have view refresh automatically every 3 seconds.");
            this.autoBansAutoRefresh.UseVisualStyleBackColor = true;
            this.autoBansAutoRefresh.CheckedChanged += new System.EventHandler(this.autoBansAutoRefresh_CheckedChanged);
            // 
            // autoBansRefresh
            // 
            this.autoBansRefresh.AutoSize = true;
            this.autoBansRefresh.Location = new System.Drawing.Point(3, 3);
            this.autoBansRefresh.Name = "autoBansRefresh";
            this.autoBansRefresh.Size = new System.Drawing.Size(44, 13);
            this.autoBansRefresh.TabIndex = 5;
            this.autoBansRefresh.TabStop = true;
            this.autoBansRefresh.Text = "Refresh";
            this.toolTip.SetToolTip(this.autoBansRefresh, "Refresh data");
            this.autoBansRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.autoBansRefresh_Clicked);
            // 
            // autoBanView
            // 
            this.autoBanView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.autoBanView.IsSubView = false;
            this.autoBanView.Location = new System.Drawing.Point(3, 19);
            this.autoBanView.Name = "autoBanView";
            this.autoBanView.Size = new System.Drawing.Size(592, 372);
            this.autoBanView.TabIndex = 0;
            // 
            // tcpTab
            // 
            this.tcpTab.Controls.Add(this.tcpPortAutoRefresh);
            this.tcpTab.Controls.Add(this.tcpPortRefresh);
            this.tcpTab.Controls.Add(this.tcpPortView);
            this.tcpTab.Name = "tcpTab";
            this.tcpTab.Size = new System.Drawing.Size(812, 394);
            this.tcpTab.Text = "TCP Port Usage";
            // 
            // tcpPortAutoRefresh
            // 
            this.tcpPortAutoRefresh.AutoSize = true;
            this.tcpPortAutoRefresh.Checked = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.ActivityViewAutoRefresh;
            this.tcpPortAutoRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tcpPortAutoRefresh.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "ActivityViewAutoRefresh", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tcpPortAutoRefresh.Location = new System.Drawing.Point(53, 3);
            this.tcpPortAutoRefresh.Name = "tcpPortAutoRefresh";
            this.tcpPortAutoRefresh.Size = new System.Drawing.Size(127, 17);
            this.tcpPortAutoRefresh.TabIndex = 8;
            this.tcpPortAutoRefresh.Text = "Refresh automatically";
            this.toolTip.SetToolTip(this.tcpPortAutoRefresh, "Select to have view refresh automatically every 3 seconds.");
            this.tcpPortAutoRefresh.UseVisualStyleBackColor = true;
            this.tcpPortAutoRefresh.CheckedChanged += new System.EventHandler(this.tcpPortAutoRefresh_CheckedChanged);
            // 
            // tcpPortRefresh
            // 
            this.tcpPortRefresh.AutoSize = true;
            this.tcpPortRefresh.Location = new System.Drawing.Point(3, 3);
            this.tcpPortRefresh.Name = "tcpPortRefresh";
            this.tcpPortRefresh.Size = new System.Drawing.Size(44, 13);
            this.tcpPortRefresh.TabIndex = 7;
            this.tcpPortRefresh.TabStop = true;
            this.tcpPortRefresh.Text = "Refresh";
            this.toolTip.SetToolTip(this.tcpPortRefresh, "Refresh data");
            this.tcpPortRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tcpPortRefresh_Clicked);
            // 
            // tcpPortView
            // 
            this.tcpPortView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcpPortView.IsSubView = false;
            this.tcpPortView.Location = new System.Drawing.Point(3, 19);
            this.tcpPortView.Name = "tcpPortView";
            this.tcpPortView.Size = new System.Drawing.Size(806, 369);
            this.tcpPortView.TabIndex = 0;
            // 
            // ActivityView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ActivityView";
            this.Size = new System.Drawing.Size(818, 420);
            this.ViewOpening += new  System.ComponentModel.CancelEventHandler(this.ConfigAuditorView_ViewOpening);
            this.InterfaceSwitched += new EnterpriseDT.Net.FtpServer.Manager.View.InterfaceSwitchedEventHandler(this.ActivityView_InterfaceSwitched);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabView1)).EndInit();
            this.tabView1.ResumeLayout(false);
            this.connectionTab.ResumeLayout(false);
            this.connectionTab.PerformLayout();
            this.messageTab.ResumeLayout(false);
            this.diagnosticsTab.ResumeLayout(false);
            this.performanceTab.ResumeLayout(false);
            this.performanceTab.PerformLayout();
            this.autoBanTab.ResumeLayout(false);
            this.autoBanTab.PerformLayout();
            this.tcpTab.ResumeLayout(false);
            this.tcpTab.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
