using System;

namespace EnterpriseDT.Net.FtpServer.Manager
{
	public partial class MainForm : Utility.CaptionlessForm
	{
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			System.Windows.Forms.LinkLabel support;
			System.Windows.Forms.LinkLabel purchase;
			System.Windows.Forms.Label trialLicenseWarning;
			System.Windows.Forms.LinkLabel expiredLink;
			System.Windows.Forms.Label expiredWarning;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.titlePanel = new DevExpress.XtraEditors.PanelControl();
			this.applyPanel = new System.Windows.Forms.Panel();
			this.applyPanelRight = new System.Windows.Forms.FlowLayoutPanel();
			this.applyButtonOutline = new System.Windows.Forms.Panel();
			this.discardChanges = new DevExpress.XtraEditors.SimpleButton();
			this.applyChanges = new DevExpress.XtraEditors.SimpleButton();
			this.activate = new System.Windows.Forms.LinkLabel();
			this.overviewReset = new System.Windows.Forms.LinkLabel();
			this.debugLogLevelWarning = new System.Windows.Forms.LinkLabel();
			this.applyPanelLeft = new System.Windows.Forms.Panel();
			this.guideButton = new DevExpress.XtraEditors.SimpleButton();
			this.viewTitle = new System.Windows.Forms.Label();
			this.menuButtonPanel = new System.Windows.Forms.Panel();
			this.menuButton = new EnterpriseDT.Net.FtpServer.Manager.Utility.SideMenuIcon();
			this.buttonImages = new System.Windows.Forms.ImageList(this.components);
			this.linkImages = new System.Windows.Forms.ImageList(this.components);
			this.categoryImages = new System.Windows.Forms.ImageList(this.components);
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.loggingRefreshTimer = new System.Windows.Forms.Timer(this.components);
			this.helpDataSet = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpDataSet();
			this.wait = new DevExpress.XtraEditors.PanelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.activityRefreshTimer = new System.Windows.Forms.Timer(this.components);
			this.licenseWarning = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.overview = new TabSideMenuItem();
			this.overviewTab = new DevExpress.XtraTab.XtraTabPage();
			this.designTip = new System.Windows.Forms.ToolTip(this.components);
			this.bkgWorker = new System.ComponentModel.BackgroundWorker();
			this.viewTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.serverTab = new DevExpress.XtraTab.XtraTabPage();
			this.siteTab = new DevExpress.XtraTab.XtraTabPage();
			this.userTab = new DevExpress.XtraTab.XtraTabPage();
			this.folderTab = new DevExpress.XtraTab.XtraTabPage();
			this.groupTab = new DevExpress.XtraTab.XtraTabPage();
			this.eventTab = new DevExpress.XtraTab.XtraTabPage();
			this.extensionTab = new DevExpress.XtraTab.XtraTabPage();
			this.monitoringTab = new DevExpress.XtraTab.XtraTabPage();
			this.adminTab = new DevExpress.XtraTab.XtraTabPage();
			this.licenseTab = new DevExpress.XtraTab.XtraTabPage();
			this.helpTab = new DevExpress.XtraTab.XtraTabPage();
			this.indicatorTransitionTimer = new System.Windows.Forms.Timer(this.components);
			this.sideMenu = new System.Windows.Forms.Panel();
			this.sideMenuTopPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.sites = new TabSideMenuItem();
			this.servers = new TabSideMenuItem();
			this.users = new TabSideMenuItem();
			this.folders = new TabSideMenuItem();
			this.events = new TabSideMenuItem();
			this.extensions = new TabSideMenuItem();
			this.monitoring = new TabSideMenuItem();
			this.admin = new TabSideMenuItem();
			this.licensing = new TabSideMenuItem();
			this.sideMenuBottomPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.view = new TabSideMenuItem();
			this.help = new TabSideMenuItem();
			this.debug = new TabSideMenuItem();
			this.resizeTimer = new System.Windows.Forms.Timer(this.components);
			this.sideMenuSpacer = new System.Windows.Forms.Panel();
			this.centrePanel = new System.Windows.Forms.Panel();
			this.viewPanel = new System.Windows.Forms.Panel();
			this.statusPanel = new System.Windows.Forms.Panel();
			this.leftStatusPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.connectionLabel = new System.Windows.Forms.Label();
			this.errorStatus = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.rightStatusPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.updateCheckLink = new System.Windows.Forms.LinkLabel();
			this.version = new System.Windows.Forms.Label();
			this.serverStatusLink = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.licenseInfoLink = new System.Windows.Forms.LinkLabel();
			this.licenseInfoLabel = new System.Windows.Forms.Label();
			this.statusPanelSpacer = new System.Windows.Forms.Panel();
			this.debugMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.editionDropDown = new System.Windows.Forms.ToolStripMenuItem();
			this.freeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.standardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.professionalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.enterpriseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.testMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.screenshotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.usersGuide = new System.Windows.Forms.ToolStripMenuItem();
			this.searchUsersGuide = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.contactSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.suggestFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutCompleteFTPMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.changeSkinMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.skinOriginal = new System.Windows.Forms.ToolStripMenuItem();
			this.skinGray = new System.Windows.Forms.ToolStripMenuItem();
			this.skinBlack = new System.Windows.Forms.ToolStripMenuItem();
			this.skinCaramel = new System.Windows.Forms.ToolStripMenuItem();
			this.skinImaginary = new System.Windows.Forms.ToolStripMenuItem();
			this.skinLilian = new System.Windows.Forms.ToolStripMenuItem();
			this.skinBlue = new System.Windows.Forms.ToolStripMenuItem();
			this.showLoggingWindowItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.showGuideWindowItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importFilezillaConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.captionPanel = new System.Windows.Forms.Panel();
			this.caption = new System.Windows.Forms.Label();
			this.minimize = new EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton();
			this.maximize = new EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton();
			this.close = new EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton();
			this.warningTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.developerModeTab = new DevExpress.XtraTab.XtraTabPage();
			this.restrictedModeTab = new DevExpress.XtraTab.XtraTabPage();
			this.deactivatedModeTab = new DevExpress.XtraTab.XtraTabPage();
			this.indicatorRefreshTimer = new System.Windows.Forms.Timer(this.components);
			support = new System.Windows.Forms.LinkLabel();
			purchase = new System.Windows.Forms.LinkLabel();
			trialLicenseWarning = new System.Windows.Forms.Label();
			expiredLink = new System.Windows.Forms.LinkLabel();
			expiredWarning = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.titlePanel)).BeginInit();
			this.titlePanel.SuspendLayout();
			this.applyPanel.SuspendLayout();
			this.applyPanelRight.SuspendLayout();
			this.applyButtonOutline.SuspendLayout();
			this.applyPanelLeft.SuspendLayout();
			this.menuButtonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.helpDataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wait)).BeginInit();
			this.wait.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.viewTabControl)).BeginInit();
			this.viewTabControl.SuspendLayout();
			this.sideMenu.SuspendLayout();
			this.sideMenuTopPanel.SuspendLayout();
			this.sideMenuBottomPanel.SuspendLayout();
			this.centrePanel.SuspendLayout();
			this.viewPanel.SuspendLayout();
			this.statusPanel.SuspendLayout();
			this.leftStatusPanel.SuspendLayout();
			this.rightStatusPanel.SuspendLayout();
			this.debugMenu.SuspendLayout();
			this.helpMenu.SuspendLayout();
			this.viewMenu.SuspendLayout();
			this.captionPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.warningTabControl)).BeginInit();
			this.warningTabControl.SuspendLayout();
			this.developerModeTab.SuspendLayout();
			this.restrictedModeTab.SuspendLayout();
			this.deactivatedModeTab.SuspendLayout();
			this.SuspendLayout();
			//
			// support
			//
			support.AutoSize = true;
			support.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			support.LinkArea = new System.Windows.Forms.LinkArea(105, 4);
			support.Location = new System.Drawing.Point(0, 17);
			support.Name = "support";
			support.Size = new System.Drawing.Size(631, 34);
			support.TabIndex = 2;
			support.TabStop = true;
			support.Text = "CompleteFTP is running in Restricted Mode.  Only connections from the local machine are accepted.\r\nClick here to access support information.";
			this.designTip.SetToolTip(support, "Click for more information.");
			support.UseCompatibleTextRendering = true;
			support.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.support_LinkClicked);
			//
			// purchase
			//
			purchase.AutoSize = true;
			purchase.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			purchase.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			purchase.Location = new System.Drawing.Point(0, 17);
			purchase.Name = "purchase";
			purchase.Size = new System.Drawing.Size(615, 28);
			purchase.TabIndex = 2;
			purchase.Text = "CompleteFTP is running in Developer Mode.  Only connections from the local machine are accepted.\r\nPlease go to the Licensing panel for information on activating CompleteFTP permanently.";
			this.toolTip.SetToolTip(purchase, "Click to visit the EnterpriseDT online store.");
			purchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.purchase_LinkClicked);
			//
			// trialLicenseWarning
			//
			trialLicenseWarning.AutoSize = true;
			trialLicenseWarning.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			trialLicenseWarning.ForeColor = System.Drawing.Color.Red;
			trialLicenseWarning.Location = new System.Drawing.Point(0, 0);
			trialLicenseWarning.Name = "trialLicenseWarning";
			trialLicenseWarning.Size = new System.Drawing.Size(234, 17);
			trialLicenseWarning.TabIndex = 0;
			trialLicenseWarning.Text = "NOTICE: Trial period has expired";
			//
			// expiredLink
			//
			expiredLink.AutoSize = true;
			expiredLink.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			expiredLink.LinkArea = new System.Windows.Forms.LinkArea(151, 20);
			expiredLink.Location = new System.Drawing.Point(0, 17);
			expiredLink.Name = "expiredLink";
			expiredLink.Size = new System.Drawing.Size(641, 34);
			expiredLink.TabIndex = 2;
			expiredLink.TabStop = true;
			expiredLink.Text = "CompleteFTP is running in Deactivated Mode.  Only connections from the local machine are accepted.\r\nThis server can only be reactivated with help from EnterpriseDT Support.";
			this.toolTip.SetToolTip(expiredLink, "Click to visit the EnterpriseDT online store.");
			expiredLink.UseCompatibleTextRendering = true;
			expiredLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.support_LinkClicked);
			//
			// expiredWarning
			//
			expiredWarning.AutoSize = true;
			expiredWarning.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			expiredWarning.ForeColor = System.Drawing.Color.Red;
			expiredWarning.Location = new System.Drawing.Point(0, 0);
			expiredWarning.Name = "expiredWarning";
			expiredWarning.Size = new System.Drawing.Size(270, 17);
			expiredWarning.TabIndex = 0;
			expiredWarning.Text = "NOTICE: Migration period has expired";
			//
			// titlePanel
			//
			this.titlePanel.Appearance.Options.UseTextOptions = true;
			this.titlePanel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.titlePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.titlePanel.Controls.Add(this.applyPanel);
			this.titlePanel.Controls.Add(this.viewTitle);
			this.titlePanel.Controls.Add(this.menuButtonPanel);
			this.titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.titlePanel.Location = new System.Drawing.Point(0, 103);
			this.titlePanel.Name = "titlePanel";
			this.titlePanel.Size = new System.Drawing.Size(859, 36);
			this.titlePanel.TabIndex = 0;
			//
			// applyPanel
			//
			this.applyPanel.Controls.Add(this.applyPanelRight);
			this.applyPanel.Controls.Add(this.applyPanelLeft);
			this.applyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.applyPanel.Location = new System.Drawing.Point(134, 0);
			this.applyPanel.Name = "applyPanel";
			this.applyPanel.Padding = new System.Windows.Forms.Padding(40, 0, 0, 1);
			this.applyPanel.Size = new System.Drawing.Size(725, 36);
			this.applyPanel.TabIndex = 6;
			this.applyPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.applyPanel_Paint);
			this.applyPanel.Resize += new System.EventHandler(this.applyPanel_Resize);
			//
			// applyPanelRight
			//
			this.applyPanelRight.Controls.Add(this.applyButtonOutline);
			this.applyPanelRight.Controls.Add(this.activate);
			this.applyPanelRight.Controls.Add(this.overviewReset);
			this.applyPanelRight.Controls.Add(this.debugLogLevelWarning);
			this.applyPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.applyPanelRight.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.applyPanelRight.Location = new System.Drawing.Point(212, 0);
			this.applyPanelRight.Name = "applyPanelRight";
			this.applyPanelRight.Size = new System.Drawing.Size(513, 35);
			this.applyPanelRight.TabIndex = 7;
			//
			// applyButtonOutline
			//
			this.applyButtonOutline.Controls.Add(this.discardChanges);
			this.applyButtonOutline.Controls.Add(this.applyChanges);
			this.applyButtonOutline.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.applyButtonOutline.Location = new System.Drawing.Point(331, 0);
			this.applyButtonOutline.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.applyButtonOutline.Name = "applyButtonOutline";
			this.applyButtonOutline.Size = new System.Drawing.Size(182, 35);
			this.applyButtonOutline.TabIndex = 0;
			//
			// discardChanges
			//
			this.discardChanges.AccessibleName = "Undo button";
			this.discardChanges.Image = ((System.Drawing.Image)(resources.GetObject("discardChanges.Image")));
			this.discardChanges.Location = new System.Drawing.Point(150, 3);
			this.discardChanges.Name = "discardChanges";
			this.discardChanges.Size = new System.Drawing.Size(29, 29);
			this.discardChanges.TabIndex = 1;
			this.discardChanges.ToolTip = "Undo changes";
			this.discardChanges.Click += new System.EventHandler(this.discardChanges_Click);
			//
			// applyChanges
			//
			this.applyChanges.AccessibleName = "Apply button";
			this.applyChanges.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.applyChanges.Appearance.Options.UseFont = true;
			this.applyChanges.Image = ((System.Drawing.Image)(resources.GetObject("applyChanges.Image")));
			this.applyChanges.Location = new System.Drawing.Point(3, 3);
			this.applyChanges.Name = "applyChanges";
			this.applyChanges.Size = new System.Drawing.Size(144, 29);
			this.applyChanges.TabIndex = 0;
			this.applyChanges.Text = "APPLY CHANGES";
			this.applyChanges.ToolTip = "Apply changes to server";
			this.applyChanges.EnabledChanged += new System.EventHandler(this.applyChanges_EnabledChanged);
			this.applyChanges.Click += new System.EventHandler(this.applyChanges_Click);
			//
			// activate
			//
			this.activate.AccessibleName = "Activate server";
			this.activate.ActiveLinkColor = System.Drawing.Color.Blue;
			this.activate.AutoSize = true;
			this.activate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.activate.LinkColor = System.Drawing.Color.Blue;
			this.activate.Location = new System.Drawing.Point(227, 0);
			this.activate.Margin = new System.Windows.Forms.Padding(0);
			this.activate.Name = "activate";
			this.activate.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.activate.Size = new System.Drawing.Size(101, 25);
			this.activate.TabIndex = 0;
			this.activate.TabStop = true;
			this.activate.Text = "Activate for free";
			this.activate.Visible = false;
			this.activate.Click += new System.EventHandler(this.activate_Click);
			//
			// overviewReset
			//
			this.overviewReset.AccessibleName = "Reset overview";
			this.overviewReset.ActiveLinkColor = System.Drawing.Color.Blue;
			this.overviewReset.AutoSize = true;
			this.overviewReset.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.overviewReset.LinkColor = System.Drawing.Color.Blue;
			this.overviewReset.Location = new System.Drawing.Point(132, 0);
			this.overviewReset.Margin = new System.Windows.Forms.Padding(0);
			this.overviewReset.Name = "overviewReset";
			this.overviewReset.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.overviewReset.Size = new System.Drawing.Size(95, 25);
			this.overviewReset.TabIndex = 0;
			this.overviewReset.TabStop = true;
			this.overviewReset.Text = "Reset overview";
			this.overviewReset.Visible = false;
			this.overviewReset.Click += new System.EventHandler(this.overviewReset_Click);
			//
			// debugLogLevelWarning
			//
			this.debugLogLevelWarning.AccessibleName = "Performance warning";
			this.debugLogLevelWarning.AutoSize = true;
			this.debugLogLevelWarning.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.debugLogLevelWarning.LinkColor = System.Drawing.Color.Red;
			this.debugLogLevelWarning.Location = new System.Drawing.Point(4, 0);
			this.debugLogLevelWarning.Margin = new System.Windows.Forms.Padding(0);
			this.debugLogLevelWarning.Name = "debugLogLevelWarning";
			this.debugLogLevelWarning.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.debugLogLevelWarning.Size = new System.Drawing.Size(128, 25);
			this.debugLogLevelWarning.TabIndex = 6;
			this.debugLogLevelWarning.TabStop = true;
			this.debugLogLevelWarning.Text = "Performance warning";
			this.debugLogLevelWarning.Visible = false;
			this.debugLogLevelWarning.Click += new System.EventHandler(this.debugLogLevelWarning_Click);
			//
			// applyPanelLeft
			//
			this.applyPanelLeft.Controls.Add(this.guideButton);
			this.applyPanelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.applyPanelLeft.Location = new System.Drawing.Point(40, 0);
			this.applyPanelLeft.Name = "applyPanelLeft";
			this.applyPanelLeft.Size = new System.Drawing.Size(172, 35);
			this.applyPanelLeft.TabIndex = 7;
			//
			// guideButton
			//
			this.guideButton.AccessibleName = "Apply button";
			this.guideButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.guideButton.Appearance.Options.UseFont = true;
			this.guideButton.Image = ((System.Drawing.Image)(resources.GetObject("guideButton.Image")));
			this.guideButton.Location = new System.Drawing.Point(14, 4);
			this.guideButton.Name = "guideButton";
			this.guideButton.Size = new System.Drawing.Size(144, 29);
			this.guideButton.TabIndex = 1;
			this.guideButton.Text = "Step-by-step guides";
			this.guideButton.Visible = false;
			this.guideButton.Click += new System.EventHandler(this.guideButton_Click);
			//
			// viewTitle
			//
			this.viewTitle.AutoSize = true;
			this.viewTitle.Dock = System.Windows.Forms.DockStyle.Left;
			this.viewTitle.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.viewTitle.Location = new System.Drawing.Point(49, 0);
			this.viewTitle.Name = "viewTitle";
			this.viewTitle.Padding = new System.Windows.Forms.Padding(1, 12, 5, 0);
			this.viewTitle.Size = new System.Drawing.Size(85, 31);
			this.viewTitle.TabIndex = 4;
			this.viewTitle.Text = "OVERVIEW";
			this.viewTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.viewTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.mainPanel_Paint);
			//
			// menuButtonPanel
			//
			this.menuButtonPanel.BackColor = System.Drawing.Color.White;
			this.menuButtonPanel.Controls.Add(this.menuButton);
			this.menuButtonPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.menuButtonPanel.Location = new System.Drawing.Point(0, 0);
			this.menuButtonPanel.Name = "menuButtonPanel";
			this.menuButtonPanel.Size = new System.Drawing.Size(49, 36);
			this.menuButtonPanel.TabIndex = 5;
			this.menuButtonPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.sideMenu_Paint);
			//
			// menuButton
			//
			this.menuButton.HighlightedColor = System.Drawing.Color.Blue;
			this.menuButton.Image = ((System.Drawing.Image)(resources.GetObject("menuButton.Image")));
			this.menuButton.Location = new System.Drawing.Point(10, 3);
			this.menuButton.Name = "menuButton";
			this.menuButton.Size = new System.Drawing.Size(29, 29);
			this.menuButton.TabIndex = 0;
			this.menuButton.UnhighlightedColor = System.Drawing.SystemColors.ControlText;
			this.menuButton.MouseEnter += new System.EventHandler(this.menuButton_MouseEnter);
			//
			// buttonImages
			//
			this.buttonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImages.ImageStream")));
			this.buttonImages.TransparentColor = System.Drawing.Color.Transparent;
			this.buttonImages.Images.SetKeyName(0, "server_lightning.png");
			this.buttonImages.Images.SetKeyName(1, "server_delete.png");
			this.buttonImages.Images.SetKeyName(2, "disk.png");
			this.buttonImages.Images.SetKeyName(3, "arrow_refresh.png");
			//
			// linkImages
			//
			this.linkImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("linkImages.ImageStream")));
			this.linkImages.TransparentColor = System.Drawing.Color.White;
			this.linkImages.Images.SetKeyName(0, "bullet_wrench.png");
			this.linkImages.Images.SetKeyName(1, "user.png");
			this.linkImages.Images.SetKeyName(2, "folder.gif");
			this.linkImages.Images.SetKeyName(3, "log.gif");
			this.linkImages.Images.SetKeyName(4, "bullet_key.png");
			this.linkImages.Images.SetKeyName(5, "chart_curve.png");
			this.linkImages.Images.SetKeyName(6, "shield.gif");
			this.linkImages.Images.SetKeyName(7, "license.gif");
			this.linkImages.Images.SetKeyName(8, "group.png");
			this.linkImages.Images.SetKeyName(9, "lightning.png");
			this.linkImages.Images.SetKeyName(10, "house.png");
			this.linkImages.Images.SetKeyName(11, "site.png");
			this.linkImages.Images.SetKeyName(12, "sites.png");
			this.linkImages.Images.SetKeyName(13, "plugin.png");
			this.linkImages.Images.SetKeyName(14, "application_view_tile.png");
			this.linkImages.Images.SetKeyName(15, "information.png");
			this.linkImages.Images.SetKeyName(16, "accept.png");
			this.linkImages.Images.SetKeyName(17, "cancel.png");
			this.linkImages.Images.SetKeyName(18, "disk.png");
			this.linkImages.Images.SetKeyName(19, "arrow_undo.png");
			this.linkImages.Images.SetKeyName(20, "exclamation.png");
			//
			// categoryImages
			//
			this.categoryImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("categoryImages.ImageStream")));
			this.categoryImages.TransparentColor = System.Drawing.Color.Transparent;
			this.categoryImages.Images.SetKeyName(0, "network-server.png");
			this.categoryImages.Images.SetKeyName(1, "server32x32.png");
			//
			// loggingRefreshTimer
			//
			this.loggingRefreshTimer.Interval = 5000;
			this.loggingRefreshTimer.Tick += new System.EventHandler(this.loggingOutputRefreshTimer_Tick);
			//
			// helpDataSet
			//
			this.helpDataSet.DataSetName = "HelpDataSet";
			this.helpDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			//
			// wait
			//
			this.wait.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.wait.Controls.Add(this.labelControl2);
			this.wait.Controls.Add(this.progressBar1);
			this.wait.Location = new System.Drawing.Point(187, 233);
			this.wait.Name = "wait";
			this.wait.Size = new System.Drawing.Size(480, 93);
			this.wait.TabIndex = 8;
			//
			// labelControl2
			//
			this.labelControl2.Location = new System.Drawing.Point(34, 25);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(145, 13);
			this.labelControl2.TabIndex = 0;
			this.labelControl2.Text = "Accessing server - please wait";
			//
			// progressBar1
			//
			this.progressBar1.Location = new System.Drawing.Point(34, 42);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(412, 23);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar1.TabIndex = 4;
			//
			// activityRefreshTimer
			//
			this.activityRefreshTimer.Interval = 1000;
			this.activityRefreshTimer.Tick += new System.EventHandler(this.activityRefreshTimer_Tick);
			//
			// licenseWarning
			//
			this.licenseWarning.AutoSize = true;
			this.licenseWarning.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.licenseWarning.ForeColor = System.Drawing.Color.Red;
			this.licenseWarning.Location = new System.Drawing.Point(0, 0);
			this.licenseWarning.Name = "licenseWarning";
			this.licenseWarning.Size = new System.Drawing.Size(186, 17);
			this.licenseWarning.TabIndex = 0;
			this.licenseWarning.Text = "WARNING: Invalid license";
			//
			// overview
			//
			this.overview.HighlightedColor = System.Drawing.Color.Blue;
			this.overview.Image = ((System.Drawing.Image)(resources.GetObject("overview.Image")));
			this.overview.Location = new System.Drawing.Point(0, 0);
			this.overview.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuTopPanel.SetFlowBreak(this.overview, true);
			this.overview.Name = "overview";
			this.overview.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.overview.Size = new System.Drawing.Size(105, 30);
			this.overview.Spacing = 2;
			this.overview.TabIndex = 0;
			this.overview.Text = "Overview";
			this.designTip.SetToolTip(this.overview, "Select overview panel");
			this.overview.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.overview.View = this.overviewTab;
			this.overview.Click += new System.EventHandler(this.sideMenuItem_Click);
			this.overview.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// overviewTab
			//
			this.overviewTab.AccessibleName = "Overview tab";
			this.overviewTab.ImageIndex = 14;
			this.overviewTab.Name = "overviewTab";
			this.overviewTab.Size = new System.Drawing.Size(805, 365);
			this.overviewTab.Tag = "Overview.OverviewView";
			this.overviewTab.Text = "Overview";
			//
			// bkgWorker
			//
			this.bkgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkgWorker_DoWork);
			this.bkgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkgWorker_RunWorkerCompleted);
			//
			// viewTabControl
			//
			this.viewTabControl.AccessibleName = "Main tabs";
			this.viewTabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.viewTabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.viewTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewTabControl.Location = new System.Drawing.Point(0, 0);
			this.viewTabControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.viewTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.viewTabControl.Name = "viewTabControl";
			this.viewTabControl.SelectedTabPage = this.overviewTab;
			this.viewTabControl.Size = new System.Drawing.Size(805, 390);
			this.viewTabControl.TabIndex = 0;
			this.viewTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.overviewTab,
            this.serverTab,
            this.siteTab,
            this.userTab,
            this.folderTab,
            this.groupTab,
            this.eventTab,
            this.extensionTab,
            this.monitoringTab,
            this.adminTab,
            this.licenseTab,
            this.helpTab});
			this.viewTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.viewTabControl_SelectedPageChanged);
			//
			// serverTab
			//
			this.serverTab.AccessibleName = "Servers tab";
			this.serverTab.Image = ((System.Drawing.Image)(resources.GetObject("serverTab.Image")));
			this.serverTab.Name = "serverTab";
			this.serverTab.Size = new System.Drawing.Size(805, 365);
			this.serverTab.Tag = "Server.ServerManView";
			this.serverTab.Text = "Servers";
			//
			// siteTab
			//
			this.siteTab.AccessibleName = "Site tab";
			this.siteTab.ImageIndex = 11;
			this.siteTab.Name = "siteTab";
			this.siteTab.Size = new System.Drawing.Size(805, 365);
			this.siteTab.Tag = "Site.SiteManView";
			this.siteTab.Text = "Sites";
			//
			// userTab
			//
			this.userTab.AccessibleName = "Users tab";
			this.userTab.ImageIndex = 1;
			this.userTab.Name = "userTab";
			this.userTab.Size = new System.Drawing.Size(805, 365);
			this.userTab.Tag = "User.UserManView";
			this.userTab.Text = "Users";
			//
			// folderTab
			//
			this.folderTab.AccessibleName = "Folders tab";
			this.folderTab.ImageIndex = 2;
			this.folderTab.Name = "folderTab";
			this.folderTab.Size = new System.Drawing.Size(805, 365);
			this.folderTab.Tag = "FileSystem.FileSysManView";
			this.folderTab.Text = "Folders";
			//
			// groupTab
			//
			this.groupTab.AccessibleName = "Groups tab";
			this.groupTab.ImageIndex = 8;
			this.groupTab.Name = "groupTab";
			this.groupTab.Size = new System.Drawing.Size(805, 365);
			this.groupTab.Tag = "User.GroupManView";
			this.groupTab.Text = "Groups";
			//
			// eventTab
			//
			this.eventTab.AccessibleName = "Events tab";
			this.eventTab.ImageIndex = 9;
			this.eventTab.Name = "eventTab";
			this.eventTab.Size = new System.Drawing.Size(805, 365);
			this.eventTab.Tag = "Trigger.TriggerView";
			this.eventTab.Text = "Events";
			//
			// extensionTab
			//
			this.extensionTab.AccessibleName = "Extensions tab";
			this.extensionTab.ImageIndex = 13;
			this.extensionTab.Name = "extensionTab";
			this.extensionTab.Size = new System.Drawing.Size(805, 365);
			this.extensionTab.Tag = "Extension.ExtensionView";
			this.extensionTab.Text = "Extensions";
			//
			// monitoringTab
			//
			this.monitoringTab.AccessibleName = "Monitoring tab";
			this.monitoringTab.ImageIndex = 5;
			this.monitoringTab.Name = "monitoringTab";
			this.monitoringTab.Size = new System.Drawing.Size(805, 365);
			this.monitoringTab.Tag = "Monitoring.ActivityView";
			this.monitoringTab.Text = "Monitoring";
			//
			// adminTab
			//
			this.adminTab.AccessibleName = "Admin access tab";
			this.adminTab.ImageIndex = 6;
			this.adminTab.Name = "adminTab";
			this.adminTab.Size = new System.Drawing.Size(805, 365);
			this.adminTab.Tag = "AdminView";
			this.adminTab.Text = "Admin Access";
			//
			// licenseTab
			//
			this.licenseTab.AccessibleName = "Licensing tab";
			this.licenseTab.ImageIndex = 7;
			this.licenseTab.Name = "licenseTab";
			this.licenseTab.Size = new System.Drawing.Size(805, 365);
			this.licenseTab.Tag = "Licensing.LicenseView";
			this.licenseTab.Text = "Licensing";
			//
			// helpTab
			//
			this.helpTab.AccessibleName = "Help tab";
			this.helpTab.ImageIndex = 15;
			this.helpTab.Name = "helpTab";
			this.helpTab.Size = new System.Drawing.Size(805, 365);
			this.helpTab.Tag = "Help.HelpEditView";
			this.helpTab.Text = "Help";
			//
			// indicatorTransitionTimer
			//
			this.indicatorTransitionTimer.Interval = 250;
			this.indicatorTransitionTimer.Tick += new System.EventHandler(this.indicatorTransitionTimer_Tick);
			//
			// sideMenu
			//
			this.sideMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.sideMenu.BackColor = System.Drawing.Color.White;
			this.sideMenu.Controls.Add(this.sideMenuTopPanel);
			this.sideMenu.Controls.Add(this.sideMenuBottomPanel);
			this.sideMenu.Location = new System.Drawing.Point(0, 0);
			this.sideMenu.Name = "sideMenu";
			this.sideMenu.Padding = new System.Windows.Forms.Padding(0, 1, 1, 5);
			this.sideMenu.Size = new System.Drawing.Size(105, 420);
			this.sideMenu.TabIndex = 3;
			this.sideMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.sideMenu_Paint);
			//
			// sideMenuTopPanel
			//
			this.sideMenuTopPanel.AutoSize = true;
			this.sideMenuTopPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.sideMenuTopPanel.Controls.Add(this.overview);
			this.sideMenuTopPanel.Controls.Add(this.sites);
			this.sideMenuTopPanel.Controls.Add(this.servers);
			this.sideMenuTopPanel.Controls.Add(this.users);
			this.sideMenuTopPanel.Controls.Add(this.folders);
			this.sideMenuTopPanel.Controls.Add(this.events);
			this.sideMenuTopPanel.Controls.Add(this.extensions);
			this.sideMenuTopPanel.Controls.Add(this.monitoring);
			this.sideMenuTopPanel.Controls.Add(this.admin);
			this.sideMenuTopPanel.Controls.Add(this.licensing);
			this.sideMenuTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.sideMenuTopPanel.Location = new System.Drawing.Point(0, 1);
			this.sideMenuTopPanel.Name = "sideMenuTopPanel";
			this.sideMenuTopPanel.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.sideMenuTopPanel.Size = new System.Drawing.Size(104, 300);
			this.sideMenuTopPanel.TabIndex = 0;
			//
			// sites
			//
			this.sites.HighlightedColor = System.Drawing.Color.Blue;
			this.sites.Image = ((System.Drawing.Image)(resources.GetObject("sites.Image")));
			this.sites.Location = new System.Drawing.Point(0, 30);
			this.sites.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuTopPanel.SetFlowBreak(this.sites, true);
			this.sites.Name = "sites";
			this.sites.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.sites.Size = new System.Drawing.Size(105, 30);
			this.sites.Spacing = 2;
			this.sites.TabIndex = 2;
			this.sites.Text = "Sites";
			this.sites.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.sites.View = this.siteTab;
			this.sites.Click += new System.EventHandler(this.sideMenuItem_Click);
			this.sites.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// servers
			//
			this.servers.HighlightedColor = System.Drawing.Color.Blue;
			this.servers.Image = ((System.Drawing.Image)(resources.GetObject("servers.Image")));
			this.servers.Location = new System.Drawing.Point(0, 60);
			this.servers.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuTopPanel.SetFlowBreak(this.servers, true);
			this.servers.Name = "servers";
			this.servers.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.servers.Size = new System.Drawing.Size(105, 30);
			this.servers.Spacing = 2;
			this.servers.TabIndex = 1;
			this.servers.Text = "Servers";
			this.servers.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.servers.View = this.serverTab;
			this.servers.Click += new System.EventHandler(this.sideMenuItem_Click);
			this.servers.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// users
			//
			this.users.HighlightedColor = System.Drawing.Color.Blue;
			this.users.Image = ((System.Drawing.Image)(resources.GetObject("users.Image")));
			this.users.Location = new System.Drawing.Point(0, 90);
			this.users.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuTopPanel.SetFlowBreak(this.users, true);
			this.users.Name = "users";
			this.users.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.users.Size = new System.Drawing.Size(105, 30);
			this.users.Spacing = 2;
			this.users.TabIndex = 3;
			this.users.Text = "Users";
			this.users.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.users.View = this.userTab;
			this.users.Click += new System.EventHandler(this.sideMenuItem_Click);
			this.users.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// folders
			//
			this.folders.HighlightedColor = System.Drawing.Color.Blue;
			this.folders.Image = ((System.Drawing.Image)(resources.GetObject("folders.Image")));
			this.folders.Location = new System.Drawing.Point(0, 120);
			this.folders.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuTopPanel.SetFlowBreak(this.folders, true);
			this.folders.Name = "folders";
			this.folders.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.folders.Size = new System.Drawing.Size(105, 30);
			this.folders.Spacing = 2;
			this.folders.TabIndex = 4;
			this.folders.Text = "Folders";
			this.folders.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.folders.View = this.folderTab;
			this.folders.Click += new System.EventHandler(this.sideMenuItem_Click);
			this.folders.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// events
			//
			this.events.HighlightedColor = System.Drawing.Color.Blue;
			this.events.Image = ((System.Drawing.Image)(resources.GetObject("events.Image")));
			this.events.Location = new System.Drawing.Point(0, 150);
			this.events.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuTopPanel.SetFlowBreak(this.events, true);
			this.events.Name = "events";
			this.events.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.events.Size = new System.Drawing.Size(105, 30);
			this.events.Spacing = 2;
			this.events.TabIndex = 6;
			this.events.Text = "Events";
			this.events.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.events.View = this.eventTab;
			this.events.Click += new System.EventHandler(this.sideMenuItem_Click);
			this.events.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// extensions
			//
			this.extensions.HighlightedColor = System.Drawing.Color.Blue;
			this.extensions.Image = ((System.Drawing.Image)(resources.GetObject("extensions.Image")));
			this.extensions.Location = new System.Drawing.Point(0, 180);
			this.extensions.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuTopPanel.SetFlowBreak(this.extensions, true);
			this.extensions.Name = "extensions";
			this.extensions.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.extensions.Size = new System.Drawing.Size(105, 30);
			this.extensions.Spacing = 2;
			this.extensions.TabIndex = 7;
			this.extensions.Text = "Extensions";
			this.extensions.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.extensions.View = this.extensionTab;
			this.extensions.Click += new System.EventHandler(this.sideMenuItem_Click);
			this.extensions.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// monitoring
			//
			this.monitoring.HighlightedColor = System.Drawing.Color.Blue;
			this.monitoring.Image = ((System.Drawing.Image)(resources.GetObject("monitoring.Image")));
			this.monitoring.Location = new System.Drawing.Point(0, 210);
			this.monitoring.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuTopPanel.SetFlowBreak(this.monitoring, true);
			this.monitoring.Name = "monitoring";
			this.monitoring.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.monitoring.Size = new System.Drawing.Size(105, 30);
			this.monitoring.Spacing = 2;
			this.monitoring.TabIndex = 8;
			this.monitoring.Text = "Monitoring";
			this.monitoring.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.monitoring.View = this.monitoringTab;
			this.monitoring.Click += new System.EventHandler(this.sideMenuItem_Click);
			this.monitoring.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// admin
			//
			this.admin.HighlightedColor = System.Drawing.Color.Blue;
			this.admin.Image = ((System.Drawing.Image)(resources.GetObject("admin.Image")));
			this.admin.Location = new System.Drawing.Point(0, 240);
			this.admin.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuTopPanel.SetFlowBreak(this.admin, true);
			this.admin.Name = "admin";
			this.admin.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.admin.Size = new System.Drawing.Size(105, 30);
			this.admin.Spacing = 2;
			this.admin.TabIndex = 10;
			this.admin.Text = "Admin";
			this.admin.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.admin.View = this.adminTab;
			this.admin.Click += new System.EventHandler(this.sideMenuItem_Click);
			this.admin.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// licensing
			//
			this.licensing.HighlightedColor = System.Drawing.Color.Blue;
			this.licensing.Image = ((System.Drawing.Image)(resources.GetObject("licensing.Image")));
			this.licensing.Location = new System.Drawing.Point(0, 270);
			this.licensing.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuTopPanel.SetFlowBreak(this.licensing, true);
			this.licensing.Name = "licensing";
			this.licensing.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.licensing.Size = new System.Drawing.Size(105, 30);
			this.licensing.Spacing = 2;
			this.licensing.TabIndex = 9;
			this.licensing.Text = "Licensing";
			this.licensing.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.licensing.View = this.licenseTab;
			this.licensing.Click += new System.EventHandler(this.sideMenuItem_Click);
			this.licensing.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// sideMenuBottomPanel
			//
			this.sideMenuBottomPanel.AutoSize = true;
			this.sideMenuBottomPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.sideMenuBottomPanel.Controls.Add(this.view);
			this.sideMenuBottomPanel.Controls.Add(this.help);
			this.sideMenuBottomPanel.Controls.Add(this.debug);
			this.sideMenuBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.sideMenuBottomPanel.Location = new System.Drawing.Point(0, 325);
			this.sideMenuBottomPanel.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuBottomPanel.Name = "sideMenuBottomPanel";
			this.sideMenuBottomPanel.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.sideMenuBottomPanel.Size = new System.Drawing.Size(104, 90);
			this.sideMenuBottomPanel.TabIndex = 1;
			//
			// view
			//
			this.view.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.view.HighlightedColor = System.Drawing.Color.Blue;
			this.view.Image = ((System.Drawing.Image)(resources.GetObject("view.Image")));
			this.view.Location = new System.Drawing.Point(0, 0);
			this.view.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuBottomPanel.SetFlowBreak(this.view, true);
			this.view.Name = "view";
			this.view.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.view.Size = new System.Drawing.Size(105, 30);
			this.view.Spacing = 2;
			this.view.TabIndex = 12;
			this.view.Text = "Options";
			this.view.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.view.Click += new System.EventHandler(this.view_Click);
			this.view.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// help
			//
			this.help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.help.HighlightedColor = System.Drawing.Color.Blue;
			this.help.Image = ((System.Drawing.Image)(resources.GetObject("help.Image")));
			this.help.Location = new System.Drawing.Point(0, 30);
			this.help.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuBottomPanel.SetFlowBreak(this.help, true);
			this.help.Name = "help";
			this.help.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.help.Size = new System.Drawing.Size(105, 30);
			this.help.Spacing = 2;
			this.help.TabIndex = 11;
			this.help.Text = "Help";
			this.help.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.help.Click += new System.EventHandler(this.help_Click);
			this.help.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// debug
			//
			this.debug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.debug.HighlightedColor = System.Drawing.Color.Blue;
			this.debug.Image = ((System.Drawing.Image)(resources.GetObject("debug.Image")));
			this.debug.Location = new System.Drawing.Point(0, 60);
			this.debug.Margin = new System.Windows.Forms.Padding(0);
			this.sideMenuBottomPanel.SetFlowBreak(this.debug, true);
			this.debug.Name = "debug";
			this.debug.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.debug.Size = new System.Drawing.Size(105, 30);
			this.debug.Spacing = 2;
			this.debug.TabIndex = 10;
			this.debug.Text = "Debug";
			this.debug.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.debug.Click += new System.EventHandler(this.debug_Click);
			this.debug.MouseEnter += new System.EventHandler(this.sideMenuItem_MouseEnter);
			//
			// resizeTimer
			//
			this.resizeTimer.Interval = 200;
			this.resizeTimer.Tick += new System.EventHandler(this.resizeTimer_Tick);
			//
			// sideMenuSpacer
			//
			this.sideMenuSpacer.Dock = System.Windows.Forms.DockStyle.Left;
			this.sideMenuSpacer.Location = new System.Drawing.Point(0, 0);
			this.sideMenuSpacer.Name = "sideMenuSpacer";
			this.sideMenuSpacer.Size = new System.Drawing.Size(54, 395);
			this.sideMenuSpacer.TabIndex = 0;
			//
			// centrePanel
			//
			this.centrePanel.Controls.Add(this.sideMenu);
			this.centrePanel.Controls.Add(this.viewPanel);
			this.centrePanel.Controls.Add(this.sideMenuSpacer);
			this.centrePanel.Controls.Add(this.statusPanel);
			this.centrePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.centrePanel.Location = new System.Drawing.Point(0, 139);
			this.centrePanel.Name = "centrePanel";
			this.centrePanel.Size = new System.Drawing.Size(859, 420);
			this.centrePanel.TabIndex = 0;
			//
			// viewPanel
			//
			this.viewPanel.Controls.Add(this.viewTabControl);
			this.viewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewPanel.Location = new System.Drawing.Point(54, 0);
			this.viewPanel.Name = "viewPanel";
			this.viewPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.viewPanel.Size = new System.Drawing.Size(805, 395);
			this.viewPanel.TabIndex = 0;
			//
			// statusPanel
			//
			this.statusPanel.Controls.Add(this.leftStatusPanel);
			this.statusPanel.Controls.Add(this.rightStatusPanel);
			this.statusPanel.Controls.Add(this.statusPanelSpacer);
			this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.statusPanel.Location = new System.Drawing.Point(0, 395);
			this.statusPanel.Margin = new System.Windows.Forms.Padding(3, 30, 3, 3);
			this.statusPanel.Name = "statusPanel";
			this.statusPanel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.statusPanel.Size = new System.Drawing.Size(859, 25);
			this.statusPanel.TabIndex = 0;
			this.statusPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.mainPanel_Paint);
			//
			// leftStatusPanel
			//
			this.leftStatusPanel.Controls.Add(this.connectionLabel);
			this.leftStatusPanel.Controls.Add(this.errorStatus);
			this.leftStatusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.leftStatusPanel.Location = new System.Drawing.Point(49, 1);
			this.leftStatusPanel.Name = "leftStatusPanel";
			this.leftStatusPanel.Size = new System.Drawing.Size(300, 24);
			this.leftStatusPanel.TabIndex = 1;
			//
			// connectionLabel
			//
			this.connectionLabel.AccessibleName = "Current status";
			this.connectionLabel.AutoSize = true;
			this.connectionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.connectionLabel.Location = new System.Drawing.Point(3, 0);
			this.connectionLabel.Name = "connectionLabel";
			this.connectionLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.connectionLabel.Size = new System.Drawing.Size(46, 18);
			this.connectionLabel.TabIndex = 0;
			this.connectionLabel.Text = "{1}@{0}";
			//
			// errorStatus
			//
			this.errorStatus.AccessibleName = "Error";
			this.errorStatus.Caption = "Error!";
			this.errorStatus.ForeColor = System.Drawing.Color.Blue;
			this.errorStatus.Image = ((System.Drawing.Image)(resources.GetObject("errorStatus.Image")));
			this.errorStatus.ImageIndex = 17;
			this.errorStatus.Location = new System.Drawing.Point(55, 3);
			this.errorStatus.Name = "errorStatus";
			this.errorStatus.Size = new System.Drawing.Size(48, 16);
			this.errorStatus.TabIndex = 1;
			this.errorStatus.Visible = false;
			this.errorStatus.Click += new System.EventHandler(this.errorStatus_Click);
			//
			// rightStatusPanel
			//
			this.rightStatusPanel.Controls.Add(this.updateCheckLink);
			this.rightStatusPanel.Controls.Add(this.version);
			this.rightStatusPanel.Controls.Add(this.serverStatusLink);
			this.rightStatusPanel.Controls.Add(this.licenseInfoLink);
			this.rightStatusPanel.Controls.Add(this.licenseInfoLabel);
			this.rightStatusPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightStatusPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.rightStatusPanel.Location = new System.Drawing.Point(349, 1);
			this.rightStatusPanel.Name = "rightStatusPanel";
			this.rightStatusPanel.Size = new System.Drawing.Size(510, 24);
			this.rightStatusPanel.TabIndex = 0;
			//
			// updateCheckLink
			//
			this.updateCheckLink.AccessibleName = "Check for updates";
			this.updateCheckLink.AutoSize = true;
			this.updateCheckLink.Location = new System.Drawing.Point(413, 0);
			this.updateCheckLink.Name = "updateCheckLink";
			this.updateCheckLink.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.updateCheckLink.Size = new System.Drawing.Size(94, 18);
			this.updateCheckLink.TabIndex = 0;
			this.updateCheckLink.TabStop = true;
			this.updateCheckLink.Text = "Check for updates";
			this.updateCheckLink.Click += new System.EventHandler(this.updateCheckLink_Click);
			//
			// version
			//
			this.version.AutoSize = true;
			this.version.ForeColor = System.Drawing.SystemColors.ControlText;
			this.version.Location = new System.Drawing.Point(338, 0);
			this.version.Name = "version";
			this.version.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.version.Size = new System.Drawing.Size(69, 18);
			this.version.TabIndex = 1;
			this.version.Text = "Version 0.0.0";
			//
			// serverStatusLink
			//
			this.serverStatusLink.AccessibleName = "Server status";
			this.serverStatusLink.Caption = "Server online";
			this.serverStatusLink.ForeColor = System.Drawing.Color.Blue;
			this.serverStatusLink.Image = ((System.Drawing.Image)(resources.GetObject("serverStatusLink.Image")));
			this.serverStatusLink.ImageIndex = 16;
			this.serverStatusLink.ImageList = this.linkImages;
			this.serverStatusLink.Location = new System.Drawing.Point(247, 3);
			this.serverStatusLink.Name = "serverStatusLink";
			this.serverStatusLink.Size = new System.Drawing.Size(85, 16);
			this.serverStatusLink.TabIndex = 2;
			this.serverStatusLink.Visible = false;
			this.serverStatusLink.Click += new System.EventHandler(this.serverStatusLink_Click);
			//
			// licenseInfoLink
			//
			this.licenseInfoLink.AutoSize = true;
			this.licenseInfoLink.Location = new System.Drawing.Point(127, 0);
			this.licenseInfoLink.Name = "licenseInfoLink";
			this.licenseInfoLink.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.licenseInfoLink.Size = new System.Drawing.Size(114, 18);
			this.licenseInfoLink.TabIndex = 3;
			this.licenseInfoLink.TabStop = true;
			this.licenseInfoLink.Text = "Purchasing information";
			this.licenseInfoLink.Click += new System.EventHandler(this.licenseInfoLink_Click);
			//
			// licenseInfoLabel
			//
			this.licenseInfoLabel.AutoSize = true;
			this.licenseInfoLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.licenseInfoLabel.Location = new System.Drawing.Point(30, 0);
			this.licenseInfoLabel.Name = "licenseInfoLabel";
			this.licenseInfoLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.licenseInfoLabel.Size = new System.Drawing.Size(91, 18);
			this.licenseInfoLabel.TabIndex = 4;
			this.licenseInfoLabel.Text = "30 days left in trial";
			//
			// statusPanelSpacer
			//
			this.statusPanelSpacer.Dock = System.Windows.Forms.DockStyle.Left;
			this.statusPanelSpacer.Location = new System.Drawing.Point(0, 1);
			this.statusPanelSpacer.Name = "statusPanelSpacer";
			this.statusPanelSpacer.Size = new System.Drawing.Size(49, 24);
			this.statusPanelSpacer.TabIndex = 0;
			//
			// debugMenu
			//
			this.debugMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editionDropDown,
            this.testMenuItem,
            this.screenshotsToolStripMenuItem});
			this.debugMenu.Name = "debugMenu";
			this.debugMenu.ShowImageMargin = false;
			this.debugMenu.Size = new System.Drawing.Size(113, 70);
			//
			// editionDropDown
			//
			this.editionDropDown.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.editionDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.editionDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.freeToolStripMenuItem,
            this.standardToolStripMenuItem,
            this.professionalToolStripMenuItem,
            this.enterpriseToolStripMenuItem});
			this.editionDropDown.Image = ((System.Drawing.Image)(resources.GetObject("editionDropDown.Image")));
			this.editionDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.editionDropDown.MergeIndex = 3;
			this.editionDropDown.Name = "editionDropDown";
			this.editionDropDown.Size = new System.Drawing.Size(112, 22);
			this.editionDropDown.Text = "Edition";
			this.editionDropDown.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.setEditionMenuItem_DropDownItemClicked);
			//
			// freeToolStripMenuItem
			//
			this.freeToolStripMenuItem.Name = "freeToolStripMenuItem";
			this.freeToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.freeToolStripMenuItem.Text = "Free";
			//
			// standardToolStripMenuItem
			//
			this.standardToolStripMenuItem.Name = "standardToolStripMenuItem";
			this.standardToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.standardToolStripMenuItem.Text = "Standard";
			//
			// professionalToolStripMenuItem
			//
			this.professionalToolStripMenuItem.Name = "professionalToolStripMenuItem";
			this.professionalToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.professionalToolStripMenuItem.Text = "Professional";
			//
			// enterpriseToolStripMenuItem
			//
			this.enterpriseToolStripMenuItem.Name = "enterpriseToolStripMenuItem";
			this.enterpriseToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
			this.enterpriseToolStripMenuItem.Text = "Enterprise";
			//
			// testMenuItem
			//
			this.testMenuItem.Name = "testMenuItem";
			this.testMenuItem.Size = new System.Drawing.Size(112, 22);
			this.testMenuItem.Text = "Test";
			this.testMenuItem.Click += new System.EventHandler(this.testMenuItem_Click);
			//
			// screenshotsToolStripMenuItem
			//
			this.screenshotsToolStripMenuItem.Name = "screenshotsToolStripMenuItem";
			this.screenshotsToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.screenshotsToolStripMenuItem.Text = "Screenshots";
			this.screenshotsToolStripMenuItem.Click += new System.EventHandler(this.screenshotsToolStripMenuItem_Click);
			//
			// helpMenu
			//
			this.helpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersGuide,
            this.searchUsersGuide,
            this.toolStripMenuItem1,
            this.contactSupportToolStripMenuItem,
            this.suggestFeatureToolStripMenuItem,
            this.aboutCompleteFTPMenuItem});
			this.helpMenu.Name = "helpMenu";
			this.helpMenu.ShowImageMargin = false;
			this.helpMenu.Size = new System.Drawing.Size(230, 120);
			//
			// usersGuide
			//
			this.usersGuide.Name = "usersGuide";
			this.usersGuide.Size = new System.Drawing.Size(229, 22);
			this.usersGuide.Text = "Open User\'s Guide";
			this.usersGuide.Click += new System.EventHandler(this.Help_Click);
			//
			// searchUsersGuide
			//
			this.searchUsersGuide.Name = "searchUsersGuide";
			this.searchUsersGuide.Size = new System.Drawing.Size(229, 22);
			this.searchUsersGuide.Text = "Search User\'s Guide";
			this.searchUsersGuide.Click += new System.EventHandler(this.SearchUserguide_Click);
			//
			// toolStripMenuItem1
			//
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(226, 6);
			//
			// contactSupportToolStripMenuItem
			//
			this.contactSupportToolStripMenuItem.Name = "contactSupportToolStripMenuItem";
			this.contactSupportToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.contactSupportToolStripMenuItem.Text = "Contact support";
			this.contactSupportToolStripMenuItem.Click += new System.EventHandler(this.helpviewSupportDivider_Click);
			//
			// suggestFeatureToolStripMenuItem
			//
			this.suggestFeatureToolStripMenuItem.Name = "suggestFeatureToolStripMenuItem";
			this.suggestFeatureToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.suggestFeatureToolStripMenuItem.Text = "Suggest a feature or improvement";
			this.suggestFeatureToolStripMenuItem.Click += new System.EventHandler(this.suggestFeatureToolStripMenuItem_Click);
			//
			// aboutCompleteFTPMenuItem
			//
			this.aboutCompleteFTPMenuItem.Name = "aboutCompleteFTPMenuItem";
			this.aboutCompleteFTPMenuItem.Size = new System.Drawing.Size(229, 22);
			this.aboutCompleteFTPMenuItem.Text = "About CompleteFTP";
			this.aboutCompleteFTPMenuItem.Visible = false;
			this.aboutCompleteFTPMenuItem.Click += new System.EventHandler(this.aboutCompleteFTPMenuItem_Click);
			//
			// viewMenu
			//
			this.viewMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeSkinMenuItem,
            this.showLoggingWindowItem,
            this.contextHelp,
            this.showGuideWindowItem,
            this.importFilezillaConfigurationToolStripMenuItem});
			this.viewMenu.Name = "contextMenuStrip1";
			this.viewMenu.ShowCheckMargin = true;
			this.viewMenu.ShowImageMargin = false;
			this.viewMenu.Size = new System.Drawing.Size(229, 114);
			//
			// changeSkinMenuItem
			//
			this.changeSkinMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defaultToolStripMenuItem,
            this.skinOriginal,
            this.skinGray,
            this.skinBlack,
            this.skinCaramel,
            this.skinImaginary,
            this.skinLilian,
            this.skinBlue});
			this.changeSkinMenuItem.Name = "changeSkinMenuItem";
			this.changeSkinMenuItem.Size = new System.Drawing.Size(228, 22);
			this.changeSkinMenuItem.Text = "Change skin";
			this.changeSkinMenuItem.DropDownOpening += new System.EventHandler(this.changeSkinMenuItem_DropDownOpening);
			//
			// defaultToolStripMenuItem
			//
			this.defaultToolStripMenuItem.Name = "defaultToolStripMenuItem";
			this.defaultToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.defaultToolStripMenuItem.Tag = "CFTPSkin";
			this.defaultToolStripMenuItem.Text = "Default";
			this.defaultToolStripMenuItem.Click += new System.EventHandler(this.changeSkinMenuItem_Click);
			//
			// skinOriginal
			//
			this.skinOriginal.Name = "skinOriginal";
			this.skinOriginal.Size = new System.Drawing.Size(133, 22);
			this.skinOriginal.Tag = "Money Twins";
			this.skinOriginal.Text = "Old default";
			this.skinOriginal.Click += new System.EventHandler(this.changeSkinMenuItem_Click);
			//
			// skinGray
			//
			this.skinGray.Name = "skinGray";
			this.skinGray.Size = new System.Drawing.Size(133, 22);
			this.skinGray.Tag = "DevExpress Style";
			this.skinGray.Text = "Gray";
			this.skinGray.Click += new System.EventHandler(this.changeSkinMenuItem_Click);
			//
			// skinBlack
			//
			this.skinBlack.Name = "skinBlack";
			this.skinBlack.Size = new System.Drawing.Size(133, 22);
			this.skinBlack.Tag = "Black";
			this.skinBlack.Text = "Black";
			this.skinBlack.Click += new System.EventHandler(this.changeSkinMenuItem_Click);
			//
			// skinCaramel
			//
			this.skinCaramel.Name = "skinCaramel";
			this.skinCaramel.Size = new System.Drawing.Size(133, 22);
			this.skinCaramel.Tag = "Caramel";
			this.skinCaramel.Text = "Caramel";
			this.skinCaramel.Click += new System.EventHandler(this.changeSkinMenuItem_Click);
			//
			// skinImaginary
			//
			this.skinImaginary.Name = "skinImaginary";
			this.skinImaginary.Size = new System.Drawing.Size(133, 22);
			this.skinImaginary.Tag = "iMaginary";
			this.skinImaginary.Text = "Green";
			this.skinImaginary.Click += new System.EventHandler(this.changeSkinMenuItem_Click);
			//
			// skinLilian
			//
			this.skinLilian.Name = "skinLilian";
			this.skinLilian.Size = new System.Drawing.Size(133, 22);
			this.skinLilian.Tag = "Lilian";
			this.skinLilian.Text = "Lilian";
			this.skinLilian.Click += new System.EventHandler(this.changeSkinMenuItem_Click);
			//
			// skinBlue
			//
			this.skinBlue.Name = "skinBlue";
			this.skinBlue.Size = new System.Drawing.Size(133, 22);
			this.skinBlue.Tag = "Blue";
			this.skinBlue.Text = "Blue";
			this.skinBlue.Click += new System.EventHandler(this.changeSkinMenuItem_Click);
			//
			// showLoggingWindowItem
			//
			this.showLoggingWindowItem.Name = "showLoggingWindowItem";
			this.showLoggingWindowItem.Size = new System.Drawing.Size(228, 22);
			this.showLoggingWindowItem.Text = "Show logging window";
			this.showLoggingWindowItem.Click += new System.EventHandler(this.showEventsWindowItem_Click);
			//
			// contextHelp
			//
			this.contextHelp.Checked = true;
			this.contextHelp.CheckState = System.Windows.Forms.CheckState.Checked;
			this.contextHelp.Name = "contextHelp";
			this.contextHelp.Size = new System.Drawing.Size(228, 22);
			this.contextHelp.Text = "Show context help";
			this.contextHelp.Click += new System.EventHandler(this.contextHelp_Click);
			//
			// showGuideWindowItem
			//
			this.showGuideWindowItem.Name = "showGuideWindowItem";
			this.showGuideWindowItem.Size = new System.Drawing.Size(228, 22);
			this.showGuideWindowItem.Text = "Show guide window";
			this.showGuideWindowItem.Click += new System.EventHandler(this.guideButton_Click);
			//
			// importFilezillaConfigurationToolStripMenuItem
			//
			this.importFilezillaConfigurationToolStripMenuItem.Name = "importFilezillaConfigurationToolStripMenuItem";
			this.importFilezillaConfigurationToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
			this.importFilezillaConfigurationToolStripMenuItem.Text = "Import Filezilla Configuration";
			this.importFilezillaConfigurationToolStripMenuItem.Click += new System.EventHandler(this.WizardFilezilla_Click);
			//
			// captionPanel
			//
			this.captionPanel.Controls.Add(this.caption);
			this.captionPanel.Controls.Add(this.minimize);
			this.captionPanel.Controls.Add(this.maximize);
			this.captionPanel.Controls.Add(this.close);
			this.captionPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.captionPanel.Location = new System.Drawing.Point(0, 0);
			this.captionPanel.Name = "captionPanel";
			this.captionPanel.Size = new System.Drawing.Size(859, 26);
			this.captionPanel.TabIndex = 6;
			//
			// caption
			//
			this.caption.BackColor = System.Drawing.Color.Silver;
			this.caption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.caption.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.caption.Location = new System.Drawing.Point(0, 0);
			this.caption.Name = "caption";
			this.caption.Padding = new System.Windows.Forms.Padding(4, 5, 0, 0);
			this.caption.Size = new System.Drawing.Size(724, 26);
			this.caption.TabIndex = 1;
			this.caption.Text = "CompleteFTP Manager";
			this.caption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.caption_MouseDown);
			//
			// minimize
			//
			this.minimize.BackColor = System.Drawing.Color.Silver;
			this.minimize.BackColorSelected = System.Drawing.Color.White;
			this.minimize.BackColorUnselected = System.Drawing.Color.Transparent;
			this.minimize.Dock = System.Windows.Forms.DockStyle.Right;
			this.minimize.ForeColorSelected = System.Drawing.Color.Black;
			this.minimize.ForeColorUnselected = System.Drawing.Color.Black;
			this.minimize.Image = ((System.Drawing.Image)(resources.GetObject("minimize.Image")));
			this.minimize.Location = new System.Drawing.Point(724, 0);
			this.minimize.Name = "minimize";
			this.minimize.Size = new System.Drawing.Size(45, 26);
			this.minimize.TabIndex = 4;
			this.minimize.Click += new System.EventHandler(this.minimize_Click);
			this.minimize.MouseEnter += new System.EventHandler(this.control_MouseEnter);
			//
			// maximize
			//
			this.maximize.BackColor = System.Drawing.Color.Silver;
			this.maximize.BackColorSelected = System.Drawing.Color.White;
			this.maximize.BackColorUnselected = System.Drawing.Color.Transparent;
			this.maximize.Dock = System.Windows.Forms.DockStyle.Right;
			this.maximize.ForeColorSelected = System.Drawing.Color.Black;
			this.maximize.ForeColorUnselected = System.Drawing.Color.Black;
			this.maximize.Image = ((System.Drawing.Image)(resources.GetObject("maximize.Image")));
			this.maximize.Location = new System.Drawing.Point(769, 0);
			this.maximize.Name = "maximize";
			this.maximize.Size = new System.Drawing.Size(45, 26);
			this.maximize.TabIndex = 3;
			this.maximize.Click += new System.EventHandler(this.maximize_Click);
			this.maximize.MouseEnter += new System.EventHandler(this.control_MouseEnter);
			//
			// close
			//
			this.close.BackColor = System.Drawing.Color.Silver;
			this.close.BackColorSelected = System.Drawing.Color.Red;
			this.close.BackColorUnselected = System.Drawing.Color.Transparent;
			this.close.Dock = System.Windows.Forms.DockStyle.Right;
			this.close.ForeColorSelected = System.Drawing.Color.White;
			this.close.ForeColorUnselected = System.Drawing.Color.Black;
			this.close.Image = ((System.Drawing.Image)(resources.GetObject("close.Image")));
			this.close.Location = new System.Drawing.Point(814, 0);
			this.close.Name = "close";
			this.close.Size = new System.Drawing.Size(45, 26);
			this.close.TabIndex = 2;
			this.close.Click += new System.EventHandler(this.close_Click);
			this.close.MouseEnter += new System.EventHandler(this.control_MouseEnter);
			//
			// warningTabControl
			//
			this.warningTabControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.warningTabControl.Appearance.Options.UseBackColor = true;
			this.warningTabControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.warningTabControl.Location = new System.Drawing.Point(0, 26);
			this.warningTabControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.warningTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.warningTabControl.Name = "warningTabControl";
			this.warningTabControl.SelectedTabPage = this.developerModeTab;
			this.warningTabControl.Size = new System.Drawing.Size(859, 77);
			this.warningTabControl.TabIndex = 0;
			this.warningTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.developerModeTab,
            this.restrictedModeTab,
            this.deactivatedModeTab});
			//
			// developerModeTab
			//
			this.developerModeTab.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.developerModeTab.Appearance.PageClient.Options.UseBackColor = true;
			this.developerModeTab.Controls.Add(purchase);
			this.developerModeTab.Controls.Add(trialLicenseWarning);
			this.developerModeTab.Name = "developerModeTab";
			this.developerModeTab.Size = new System.Drawing.Size(855, 51);
			this.developerModeTab.Text = "Developer";
			//
			// restrictedModeTab
			//
			this.restrictedModeTab.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.restrictedModeTab.Appearance.PageClient.Options.UseBackColor = true;
			this.restrictedModeTab.Controls.Add(support);
			this.restrictedModeTab.Controls.Add(this.licenseWarning);
			this.restrictedModeTab.Name = "restrictedModeTab";
			this.restrictedModeTab.Size = new System.Drawing.Size(855, 51);
			this.restrictedModeTab.Text = "Restricted";
			//
			// deactivatedModeTab
			//
			this.deactivatedModeTab.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.deactivatedModeTab.Appearance.PageClient.Options.UseBackColor = true;
			this.deactivatedModeTab.Controls.Add(expiredLink);
			this.deactivatedModeTab.Controls.Add(expiredWarning);
			this.deactivatedModeTab.Name = "deactivatedModeTab";
			this.deactivatedModeTab.Size = new System.Drawing.Size(855, 51);
			this.deactivatedModeTab.Text = "Deactivated";
			//
			// indicatorRefreshTimer
			//
			this.indicatorRefreshTimer.Interval = 1000;
			this.indicatorRefreshTimer.Tick += new System.EventHandler(this.indicatorRefreshTimer_Tick);
			//
			// MainForm
			//
            this.AccessibleName = "CompleteFTP Manager";			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(859, 559);
			this.Controls.Add(this.centrePanel);
			this.Controls.Add(this.titlePanel);
			this.Controls.Add(this.warningTabControl);
			this.Controls.Add(this.captionPanel);
			this.Controls.Add(this.wait);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(875, 575);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CompleteFTP Manager";
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Move += new System.EventHandler(this.MainForm_Move);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			((System.ComponentModel.ISupportInitialize)(this.titlePanel)).EndInit();
			this.titlePanel.ResumeLayout(false);
			this.titlePanel.PerformLayout();
			this.applyPanel.ResumeLayout(false);
			this.applyPanelRight.ResumeLayout(false);
			this.applyPanelRight.PerformLayout();
			this.applyButtonOutline.ResumeLayout(false);
			this.applyPanelLeft.ResumeLayout(false);
			this.menuButtonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.helpDataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wait)).EndInit();
			this.wait.ResumeLayout(false);
			this.wait.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.viewTabControl)).EndInit();
			this.viewTabControl.ResumeLayout(false);
			this.sideMenu.ResumeLayout(false);
			this.sideMenu.PerformLayout();
			this.sideMenuTopPanel.ResumeLayout(false);
			this.sideMenuBottomPanel.ResumeLayout(false);
			this.centrePanel.ResumeLayout(false);
			this.viewPanel.ResumeLayout(false);
			this.statusPanel.ResumeLayout(false);
			this.leftStatusPanel.ResumeLayout(false);
			this.leftStatusPanel.PerformLayout();
			this.rightStatusPanel.ResumeLayout(false);
			this.rightStatusPanel.PerformLayout();
			this.debugMenu.ResumeLayout(false);
			this.helpMenu.ResumeLayout(false);
			this.viewMenu.ResumeLayout(false);
			this.captionPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.warningTabControl)).EndInit();
			this.warningTabControl.ResumeLayout(false);
			this.developerModeTab.ResumeLayout(false);
			this.developerModeTab.PerformLayout();
			this.restrictedModeTab.ResumeLayout(false);
			this.restrictedModeTab.PerformLayout();
			this.deactivatedModeTab.ResumeLayout(false);
			this.deactivatedModeTab.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
