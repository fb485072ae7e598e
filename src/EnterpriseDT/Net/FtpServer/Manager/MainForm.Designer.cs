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
			this.headerPanel = new DevExpress.XtraEditors.PanelControl();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.applyPanelRight = new System.Windows.Forms.FlowLayoutPanel();
			this.separatorPanel = new System.Windows.Forms.Panel();
			this.purchaseButton = new DevExpress.XtraEditors.SimpleButton();
			this.applyButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.freeEditionLink = new System.Windows.Forms.LinkLabel();
			this.activateLink = new System.Windows.Forms.LinkLabel();
			this.debugLogLink = new System.Windows.Forms.LinkLabel();
			this.applyPanelLeft = new System.Windows.Forms.Panel();
			this.applyButton = new DevExpress.XtraEditors.SimpleButton();
			this.viewTitleLabel = new System.Windows.Forms.Label();
			this.sidebarPanel = new System.Windows.Forms.Panel();
			this.menuIcon = new EnterpriseDT.Net.FtpServer.Manager.Utility.SideMenuIcon();
			this.buttonImages = new System.Windows.Forms.ImageList(this.components);
			this.linkImages = new System.Windows.Forms.ImageList(this.components);
			this.categoryImages = new System.Windows.Forms.ImageList(this.components);
			this.lookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.pollTimer = new System.Windows.Forms.Timer(this.components);
			this.helpData = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpDataSet();
			this.overlayPanel = new DevExpress.XtraEditors.PanelControl();
			this.statusLabel = new DevExpress.XtraEditors.LabelControl();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.busyTimer = new System.Windows.Forms.Timer(this.components);
			this.licenseNotice = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.overview = new TabSideMenuItem();
			this.overviewTab = new DevExpress.XtraTab.XtraTabPage();
			this.activationToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.loadWorker = new System.ComponentModel.BackgroundWorker();
			this.mainTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.serverTab = new DevExpress.XtraTab.XtraTabPage();
			this.licensePage = new DevExpress.XtraTab.XtraTabPage();
			this.userTab = new DevExpress.XtraTab.XtraTabPage();
			this.folderTab = new DevExpress.XtraTab.XtraTabPage();
			this.groupTab = new DevExpress.XtraTab.XtraTabPage();
			this.eventTab = new DevExpress.XtraTab.XtraTabPage();
			this.extensionTab = new DevExpress.XtraTab.XtraTabPage();
			this.monitoringTab = new DevExpress.XtraTab.XtraTabPage();
			this.adminTab = new DevExpress.XtraTab.XtraTabPage();
			this.aboutPage = new DevExpress.XtraTab.XtraTabPage();
			this.helpTab = new DevExpress.XtraTab.XtraTabPage();
			this.animationTimer = new System.Windows.Forms.Timer(this.components);
			this.contentPanel = new System.Windows.Forms.Panel();
			this.primaryMenuPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.settingsMenuItem = new TabSideMenuItem();
			this.managementMenuItem = new TabSideMenuItem();
			this.usersMenuItem = new TabSideMenuItem();
			this.folders = new TabSideMenuItem();
			this.events = new TabSideMenuItem();
			this.groupsMenuItem2 = new TabSideMenuItem();
			this.loggingMenuItem = new TabSideMenuItem();
			this.legacySettingsMenuItem = new TabSideMenuItem();
			this.activationMenuItem = new TabSideMenuItem();
			this.secondaryMenuPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.overviewMenuItem = new TabSideMenuItem();
			this.groupsMenuItem = new TabSideMenuItem();
			this.licensingMenuItem = new TabSideMenuItem();
			this.highlightTimer = new System.Windows.Forms.Timer(this.components);
			this.sideMenuSpacer = new System.Windows.Forms.Panel();
			this.centrePanel = new System.Windows.Forms.Panel();
			this.viewPanel = new System.Windows.Forms.Panel();
			this.contentPanel2 = new System.Windows.Forms.Panel();
			this.leftStatusPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.productLabel = new System.Windows.Forms.Label();
			this.errorButton = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.rightStatusPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.licenseLink = new System.Windows.Forms.LinkLabel();
			this.versionLabel = new System.Windows.Forms.Label();
			this.logoLink = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.purchaseLink = new System.Windows.Forms.LinkLabel();
			this.trialLabel = new System.Windows.Forms.Label();
			this.statusPanelSpacer = new System.Windows.Forms.Panel();
			this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.editionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.freeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.standardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.professionalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.enterpriseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.testMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.screenshotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.usersGuide = new System.Windows.Forms.ToolStripMenuItem();
			this.searchUsersGuide = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.contactSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.suggestFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutCompleteFTPMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.serverContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.showMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.skinOriginal = new System.Windows.Forms.ToolStripMenuItem();
			this.skinGray = new System.Windows.Forms.ToolStripMenuItem();
			this.skinBlack = new System.Windows.Forms.ToolStripMenuItem();
			this.skinCaramel = new System.Windows.Forms.ToolStripMenuItem();
			this.skinImaginary = new System.Windows.Forms.ToolStripMenuItem();
			this.skinLilian = new System.Windows.Forms.ToolStripMenuItem();
			this.skinBlue = new System.Windows.Forms.ToolStripMenuItem();
			this.messageWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpBrowserMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.guideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importFilezillaConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.captionPanel = new System.Windows.Forms.Panel();
			this.windowTitleLabel = new System.Windows.Forms.Label();
			this.minimizeButton = new EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton();
			this.maximizeButton = new EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton();
			this.closeButton = new EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton();
			this.contentTabs = new DevExpress.XtraTab.XtraTabControl();
			this.contentPage = new DevExpress.XtraTab.XtraTabPage();
			this.emptyPage = new DevExpress.XtraTab.XtraTabPage();
			this.deactivatedPage = new DevExpress.XtraTab.XtraTabPage();
			this.statusTimer = new System.Windows.Forms.Timer(this.components);
			support = new System.Windows.Forms.LinkLabel();
			purchase = new System.Windows.Forms.LinkLabel();
			trialLicenseWarning = new System.Windows.Forms.Label();
			expiredLink = new System.Windows.Forms.LinkLabel();
			expiredWarning = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
			this.headerPanel.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.applyPanelRight.SuspendLayout();
			this.separatorPanel.SuspendLayout();
			this.applyPanelLeft.SuspendLayout();
			this.sidebarPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.helpData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.overlayPanel)).BeginInit();
			this.overlayPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).BeginInit();
			this.mainTabControl.SuspendLayout();
			this.contentPanel.SuspendLayout();
			this.primaryMenuPanel.SuspendLayout();
			this.secondaryMenuPanel.SuspendLayout();
			this.centrePanel.SuspendLayout();
			this.viewPanel.SuspendLayout();
			this.contentPanel2.SuspendLayout();
			this.leftStatusPanel.SuspendLayout();
			this.rightStatusPanel.SuspendLayout();
			this.trayMenu.SuspendLayout();
			this.groupsContextMenu.SuspendLayout();
			this.serverContextMenu.SuspendLayout();
			this.captionPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.contentTabs)).BeginInit();
			this.contentTabs.SuspendLayout();
			this.contentPage.SuspendLayout();
			this.emptyPage.SuspendLayout();
			this.deactivatedPage.SuspendLayout();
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
			this.activationToolTip.SetToolTip(support, "Click for more information.");
			support.UseCompatibleTextRendering = true;
			support.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleRestrictedModeLinkClick);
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
			purchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandlePricingLinkClick);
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
			expiredLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleRestrictedModeLinkClick);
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
			this.headerPanel.Appearance.Options.UseTextOptions = true;
			this.headerPanel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.headerPanel.Controls.Add(this.bottomPanel);
			this.headerPanel.Controls.Add(this.viewTitleLabel);
			this.headerPanel.Controls.Add(this.sidebarPanel);
			this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel.Location = new System.Drawing.Point(0, 103);
			this.headerPanel.Name = "titlePanel";
			this.headerPanel.Size = new System.Drawing.Size(859, 36);
			this.headerPanel.TabIndex = 0;
			//
			// applyPanel
			//
			this.bottomPanel.Controls.Add(this.applyPanelRight);
			this.bottomPanel.Controls.Add(this.applyPanelLeft);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bottomPanel.Location = new System.Drawing.Point(134, 0);
			this.bottomPanel.Name = "applyPanel";
			this.bottomPanel.Padding = new System.Windows.Forms.Padding(40, 0, 0, 1);
			this.bottomPanel.Size = new System.Drawing.Size(725, 36);
			this.bottomPanel.TabIndex = 6;
			this.bottomPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintCorner);
			this.bottomPanel.Resize += new System.EventHandler(this.bottomPanel_Resize);
			//
			// applyPanelRight
			//
			this.applyPanelRight.Controls.Add(this.separatorPanel);
			this.applyPanelRight.Controls.Add(this.freeEditionLink);
			this.applyPanelRight.Controls.Add(this.activateLink);
			this.applyPanelRight.Controls.Add(this.debugLogLink);
			this.applyPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.applyPanelRight.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.applyPanelRight.Location = new System.Drawing.Point(212, 0);
			this.applyPanelRight.Name = "applyPanelRight";
			this.applyPanelRight.Size = new System.Drawing.Size(513, 35);
			this.applyPanelRight.TabIndex = 7;
			//
			// applyButtonOutline
			//
			this.separatorPanel.Controls.Add(this.purchaseButton);
			this.separatorPanel.Controls.Add(this.applyButton2);
			this.separatorPanel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.separatorPanel.Location = new System.Drawing.Point(331, 0);
			this.separatorPanel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.separatorPanel.Name = "applyButtonOutline";
			this.separatorPanel.Size = new System.Drawing.Size(182, 35);
			this.separatorPanel.TabIndex = 0;
			//
			// discardChanges
			//
			this.purchaseButton.AccessibleName = "Undo button";
			this.purchaseButton.Image = ((System.Drawing.Image)(resources.GetObject("discardChanges.Image")));
			this.purchaseButton.Location = new System.Drawing.Point(150, 3);
			this.purchaseButton.Name = "discardChanges";
			this.purchaseButton.Size = new System.Drawing.Size(29, 29);
			this.purchaseButton.TabIndex = 1;
			this.purchaseButton.ToolTip = "Undo changes";
			this.purchaseButton.Click += new System.EventHandler(this.HandleUndoClick);
			//
			// applyChanges
			//
			this.applyButton2.AccessibleName = "Apply button";
			this.applyButton2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.applyButton2.Appearance.Options.UseFont = true;
			this.applyButton2.Image = ((System.Drawing.Image)(resources.GetObject("applyChanges.Image")));
			this.applyButton2.Location = new System.Drawing.Point(3, 3);
			this.applyButton2.Name = "applyChanges";
			this.applyButton2.Size = new System.Drawing.Size(144, 29);
			this.applyButton2.TabIndex = 0;
			this.applyButton2.Text = "APPLY CHANGES";
			this.applyButton2.ToolTip = "Apply changes to server";
			this.applyButton2.EnabledChanged += new System.EventHandler(this.BlinkTimerTick);
			this.applyButton2.Click += new System.EventHandler(this.SaveChanges_Click);
			//
			// activate
			//
			this.freeEditionLink.AccessibleName = "Activate server";
			this.freeEditionLink.ActiveLinkColor = System.Drawing.Color.Blue;
			this.freeEditionLink.AutoSize = true;
			this.freeEditionLink.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.freeEditionLink.LinkColor = System.Drawing.Color.Blue;
			this.freeEditionLink.Location = new System.Drawing.Point(227, 0);
			this.freeEditionLink.Margin = new System.Windows.Forms.Padding(0);
			this.freeEditionLink.Name = "activate";
			this.freeEditionLink.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.freeEditionLink.Size = new System.Drawing.Size(101, 25);
			this.freeEditionLink.TabIndex = 0;
			this.freeEditionLink.TabStop = true;
			this.freeEditionLink.Text = "Activate for free";
			this.freeEditionLink.Visible = false;
			this.freeEditionLink.Click += new System.EventHandler(this.ActivateLicenseView);
			//
			// overviewReset
			//
			this.activateLink.AccessibleName = "Reset overview";
			this.activateLink.ActiveLinkColor = System.Drawing.Color.Blue;
			this.activateLink.AutoSize = true;
			this.activateLink.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.activateLink.LinkColor = System.Drawing.Color.Blue;
			this.activateLink.Location = new System.Drawing.Point(132, 0);
			this.activateLink.Margin = new System.Windows.Forms.Padding(0);
			this.activateLink.Name = "overviewReset";
			this.activateLink.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.activateLink.Size = new System.Drawing.Size(95, 25);
			this.activateLink.TabIndex = 0;
			this.activateLink.TabStop = true;
			this.activateLink.Text = "Reset overview";
			this.activateLink.Visible = false;
			this.activateLink.Click += new System.EventHandler(this.OnResetLayoutClicked);
			//
			// debugLogLevelWarning
			//
			this.debugLogLink.AccessibleName = "Performance warning";
			this.debugLogLink.AutoSize = true;
			this.debugLogLink.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.debugLogLink.LinkColor = System.Drawing.Color.Red;
			this.debugLogLink.Location = new System.Drawing.Point(4, 0);
			this.debugLogLink.Margin = new System.Windows.Forms.Padding(0);
			this.debugLogLink.Name = "debugLogLevelWarning";
			this.debugLogLink.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.debugLogLink.Size = new System.Drawing.Size(128, 25);
			this.debugLogLink.TabIndex = 6;
			this.debugLogLink.TabStop = true;
			this.debugLogLink.Text = "Performance warning";
			this.debugLogLink.Visible = false;
			this.debugLogLink.Click += new System.EventHandler(this.WarnAboutDebugLogging);
			//
			// applyPanelLeft
			//
			this.applyPanelLeft.Controls.Add(this.applyButton);
			this.applyPanelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.applyPanelLeft.Location = new System.Drawing.Point(40, 0);
			this.applyPanelLeft.Name = "applyPanelLeft";
			this.applyPanelLeft.Size = new System.Drawing.Size(172, 35);
			this.applyPanelLeft.TabIndex = 7;
			//
			// guideButton
			//
			this.applyButton.AccessibleName = "Apply button";
			this.applyButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.applyButton.Appearance.Options.UseFont = true;
			this.applyButton.Image = ((System.Drawing.Image)(resources.GetObject("guideButton.Image")));
			this.applyButton.Location = new System.Drawing.Point(14, 4);
			this.applyButton.Name = "guideButton";
			this.applyButton.Size = new System.Drawing.Size(144, 29);
			this.applyButton.TabIndex = 1;
			this.applyButton.Text = "Step-by-step guides";
			this.applyButton.Visible = false;
			this.applyButton.Click += new System.EventHandler(this.HandleGuideWindowToggle);
			//
			// viewTitle
			//
			this.viewTitleLabel.AutoSize = true;
			this.viewTitleLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.viewTitleLabel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.viewTitleLabel.Location = new System.Drawing.Point(49, 0);
			this.viewTitleLabel.Name = "viewTitle";
			this.viewTitleLabel.Padding = new System.Windows.Forms.Padding(1, 12, 5, 0);
			this.viewTitleLabel.Size = new System.Drawing.Size(85, 31);
			this.viewTitleLabel.TabIndex = 4;
			this.viewTitleLabel.Text = "OVERVIEW";
			this.viewTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.viewTitleLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintTopBorder);
			//
			// menuButtonPanel
			//
			this.sidebarPanel.BackColor = System.Drawing.Color.White;
			this.sidebarPanel.Controls.Add(this.menuIcon);
			this.sidebarPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.sidebarPanel.Location = new System.Drawing.Point(0, 0);
			this.sidebarPanel.Name = "menuButtonPanel";
			this.sidebarPanel.Size = new System.Drawing.Size(49, 36);
			this.sidebarPanel.TabIndex = 5;
			this.sidebarPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
			//
			// menuButton
			//
			this.menuIcon.HighlightedColor = System.Drawing.Color.Blue;
			this.menuIcon.Image = ((System.Drawing.Image)(resources.GetObject("menuButton.Image")));
			this.menuIcon.Location = new System.Drawing.Point(10, 3);
			this.menuIcon.Name = "menuButton";
			this.menuIcon.Size = new System.Drawing.Size(29, 29);
			this.menuIcon.TabIndex = 0;
			this.menuIcon.UnhighlightedColor = System.Drawing.SystemColors.ControlText;
			this.menuIcon.MouseEnter += new System.EventHandler(this.OnRevealMenu);
			//
			// buttonImages
			//
			this.buttonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImages.ImageStream")));
			this.buttonImages.TransparentColor = System.Drawing.Color.Transparent;
			//
			// linkImages
			//
			this.linkImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("linkImages.ImageStream")));
			this.linkImages.TransparentColor = System.Drawing.Color.White;
			//
			// categoryImages
			//
			this.categoryImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("categoryImages.ImageStream")));
			this.categoryImages.TransparentColor = System.Drawing.Color.Transparent;
			//
			// loggingRefreshTimer
			//
			this.pollTimer.Interval = 5000;
			this.pollTimer.Tick += new System.EventHandler(this.OnPollTimerTick);
			//
			// helpDataSet
			//
			this.helpData.DataSetName = "HelpDataSet";
			this.helpData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			//
			// wait
			//
			this.overlayPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.overlayPanel.Controls.Add(this.statusLabel);
			this.overlayPanel.Controls.Add(this.progressBar);
			this.overlayPanel.Location = new System.Drawing.Point(187, 233);
			this.overlayPanel.Name = "wait";
			this.overlayPanel.Size = new System.Drawing.Size(480, 93);
			this.overlayPanel.TabIndex = 8;
			//
			// labelControl2
			//
			this.statusLabel.Location = new System.Drawing.Point(34, 25);
			this.statusLabel.Name = "labelControl2";
			this.statusLabel.Size = new System.Drawing.Size(145, 13);
			this.statusLabel.TabIndex = 0;
			this.statusLabel.Text = "Accessing server - please wait";
			//
			// progressBar1
			//
			this.progressBar.Location = new System.Drawing.Point(34, 42);
			this.progressBar.Name = "progressBar1";
			this.progressBar.Size = new System.Drawing.Size(412, 23);
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar.TabIndex = 4;
			//
			// activityRefreshTimer
			//
			this.busyTimer.Interval = 1000;
			this.busyTimer.Tick += new System.EventHandler(this.HandleDelayElapsed);
			//
			// licenseWarning
			//
			this.licenseNotice.AutoSize = true;
			this.licenseNotice.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.licenseNotice.ForeColor = System.Drawing.Color.Red;
			this.licenseNotice.Location = new System.Drawing.Point(0, 0);
			this.licenseNotice.Name = "licenseWarning";
			this.licenseNotice.Size = new System.Drawing.Size(186, 17);
			this.licenseNotice.TabIndex = 0;
			this.licenseNotice.Text = "WARNING: Invalid license";
			//
			// overview
			//
			this.overview.HighlightedColor = System.Drawing.Color.Blue;
			this.overview.Image = ((System.Drawing.Image)(resources.GetObject("overview.Image")));
			this.overview.Location = new System.Drawing.Point(0, 0);
			this.overview.Margin = new System.Windows.Forms.Padding(0);
			this.primaryMenuPanel.SetFlowBreak(this.overview, true);
			this.overview.Name = "overview";
			this.overview.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.overview.Size = new System.Drawing.Size(105, 30);
			this.overview.Spacing = 2;
			this.overview.TabIndex = 0;
			this.overview.Text = "Overview";
			this.activationToolTip.SetToolTip(this.overview, "Select overview panel");
			this.overview.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.overview.View = this.overviewTab;
			this.overview.Click += new System.EventHandler(this.OnMenuItemClick);
			this.overview.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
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
			this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DownloadVersionInfo);
			this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.HandleVersionCheckCompleted);
			//
			// viewTabControl
			//
			this.mainTabControl.AccessibleName = "Main tabs";
			this.mainTabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.mainTabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainTabControl.Location = new System.Drawing.Point(0, 0);
			this.mainTabControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.mainTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.mainTabControl.Name = "viewTabControl";
			this.mainTabControl.SelectedTabPage = this.overviewTab;
			this.mainTabControl.Size = new System.Drawing.Size(805, 390);
			this.mainTabControl.TabIndex = 0;
			this.mainTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.overviewTab,
            this.serverTab,
            this.licensePage,
            this.userTab,
            this.folderTab,
            this.groupTab,
            this.eventTab,
            this.extensionTab,
            this.monitoringTab,
            this.adminTab,
            this.aboutPage,
            this.helpTab});
			this.mainTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabPageChanged);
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
			this.licensePage.AccessibleName = "Site tab";
			this.licensePage.ImageIndex = 11;
			this.licensePage.Name = "siteTab";
			this.licensePage.Size = new System.Drawing.Size(805, 365);
			this.licensePage.Tag = "Site.SiteManView";
			this.licensePage.Text = "Sites";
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
			this.aboutPage.AccessibleName = "Licensing tab";
			this.aboutPage.ImageIndex = 7;
			this.aboutPage.Name = "licenseTab";
			this.aboutPage.Size = new System.Drawing.Size(805, 365);
			this.aboutPage.Tag = "Licensing.LicenseView";
			this.aboutPage.Text = "Licensing";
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
			this.animationTimer.Interval = 250;
			this.animationTimer.Tick += new System.EventHandler(this.ToggleLinkVisibility);
			//
			// sideMenu
			//
			this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.contentPanel.BackColor = System.Drawing.Color.White;
			this.contentPanel.Controls.Add(this.primaryMenuPanel);
			this.contentPanel.Controls.Add(this.secondaryMenuPanel);
			this.contentPanel.Location = new System.Drawing.Point(0, 0);
			this.contentPanel.Name = "sideMenu";
			this.contentPanel.Padding = new System.Windows.Forms.Padding(0, 1, 1, 5);
			this.contentPanel.Size = new System.Drawing.Size(105, 420);
			this.contentPanel.TabIndex = 3;
			this.contentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
			//
			// sideMenuTopPanel
			//
			this.primaryMenuPanel.AutoSize = true;
			this.primaryMenuPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.primaryMenuPanel.Controls.Add(this.overview);
			this.primaryMenuPanel.Controls.Add(this.settingsMenuItem);
			this.primaryMenuPanel.Controls.Add(this.managementMenuItem);
			this.primaryMenuPanel.Controls.Add(this.usersMenuItem);
			this.primaryMenuPanel.Controls.Add(this.folders);
			this.primaryMenuPanel.Controls.Add(this.events);
			this.primaryMenuPanel.Controls.Add(this.groupsMenuItem2);
			this.primaryMenuPanel.Controls.Add(this.loggingMenuItem);
			this.primaryMenuPanel.Controls.Add(this.legacySettingsMenuItem);
			this.primaryMenuPanel.Controls.Add(this.activationMenuItem);
			this.primaryMenuPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.primaryMenuPanel.Location = new System.Drawing.Point(0, 1);
			this.primaryMenuPanel.Name = "sideMenuTopPanel";
			this.primaryMenuPanel.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.primaryMenuPanel.Size = new System.Drawing.Size(104, 300);
			this.primaryMenuPanel.TabIndex = 0;
			//
			// sites
			//
			this.settingsMenuItem.HighlightedColor = System.Drawing.Color.Blue;
			this.settingsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sites.Image")));
			this.settingsMenuItem.Location = new System.Drawing.Point(0, 30);
			this.settingsMenuItem.Margin = new System.Windows.Forms.Padding(0);
			this.primaryMenuPanel.SetFlowBreak(this.settingsMenuItem, true);
			this.settingsMenuItem.Name = "sites";
			this.settingsMenuItem.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.settingsMenuItem.Size = new System.Drawing.Size(105, 30);
			this.settingsMenuItem.Spacing = 2;
			this.settingsMenuItem.TabIndex = 2;
			this.settingsMenuItem.Text = "Sites";
			this.settingsMenuItem.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.settingsMenuItem.View = this.licensePage;
			this.settingsMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
			this.settingsMenuItem.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// servers
			//
			this.managementMenuItem.HighlightedColor = System.Drawing.Color.Blue;
			this.managementMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("servers.Image")));
			this.managementMenuItem.Location = new System.Drawing.Point(0, 60);
			this.managementMenuItem.Margin = new System.Windows.Forms.Padding(0);
			this.primaryMenuPanel.SetFlowBreak(this.managementMenuItem, true);
			this.managementMenuItem.Name = "servers";
			this.managementMenuItem.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.managementMenuItem.Size = new System.Drawing.Size(105, 30);
			this.managementMenuItem.Spacing = 2;
			this.managementMenuItem.TabIndex = 1;
			this.managementMenuItem.Text = "Servers";
			this.managementMenuItem.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.managementMenuItem.View = this.serverTab;
			this.managementMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
			this.managementMenuItem.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// users
			//
			this.usersMenuItem.HighlightedColor = System.Drawing.Color.Blue;
			this.usersMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("users.Image")));
			this.usersMenuItem.Location = new System.Drawing.Point(0, 90);
			this.usersMenuItem.Margin = new System.Windows.Forms.Padding(0);
			this.primaryMenuPanel.SetFlowBreak(this.usersMenuItem, true);
			this.usersMenuItem.Name = "users";
			this.usersMenuItem.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.usersMenuItem.Size = new System.Drawing.Size(105, 30);
			this.usersMenuItem.Spacing = 2;
			this.usersMenuItem.TabIndex = 3;
			this.usersMenuItem.Text = "Users";
			this.usersMenuItem.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.usersMenuItem.View = this.userTab;
			this.usersMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
			this.usersMenuItem.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// folders
			//
			this.folders.HighlightedColor = System.Drawing.Color.Blue;
			this.folders.Image = ((System.Drawing.Image)(resources.GetObject("folders.Image")));
			this.folders.Location = new System.Drawing.Point(0, 120);
			this.folders.Margin = new System.Windows.Forms.Padding(0);
			this.primaryMenuPanel.SetFlowBreak(this.folders, true);
			this.folders.Name = "folders";
			this.folders.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.folders.Size = new System.Drawing.Size(105, 30);
			this.folders.Spacing = 2;
			this.folders.TabIndex = 4;
			this.folders.Text = "Folders";
			this.folders.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.folders.View = this.folderTab;
			this.folders.Click += new System.EventHandler(this.OnMenuItemClick);
			this.folders.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// events
			//
			this.events.HighlightedColor = System.Drawing.Color.Blue;
			this.events.Image = ((System.Drawing.Image)(resources.GetObject("events.Image")));
			this.events.Location = new System.Drawing.Point(0, 150);
			this.events.Margin = new System.Windows.Forms.Padding(0);
			this.primaryMenuPanel.SetFlowBreak(this.events, true);
			this.events.Name = "events";
			this.events.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.events.Size = new System.Drawing.Size(105, 30);
			this.events.Spacing = 2;
			this.events.TabIndex = 6;
			this.events.Text = "Events";
			this.events.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.events.View = this.eventTab;
			this.events.Click += new System.EventHandler(this.OnMenuItemClick);
			this.events.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// extensions
			//
			this.groupsMenuItem2.HighlightedColor = System.Drawing.Color.Blue;
			this.groupsMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("extensions.Image")));
			this.groupsMenuItem2.Location = new System.Drawing.Point(0, 180);
			this.groupsMenuItem2.Margin = new System.Windows.Forms.Padding(0);
			this.primaryMenuPanel.SetFlowBreak(this.groupsMenuItem2, true);
			this.groupsMenuItem2.Name = "extensions";
			this.groupsMenuItem2.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.groupsMenuItem2.Size = new System.Drawing.Size(105, 30);
			this.groupsMenuItem2.Spacing = 2;
			this.groupsMenuItem2.TabIndex = 7;
			this.groupsMenuItem2.Text = "Extensions";
			this.groupsMenuItem2.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.groupsMenuItem2.View = this.extensionTab;
			this.groupsMenuItem2.Click += new System.EventHandler(this.OnMenuItemClick);
			this.groupsMenuItem2.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// monitoring
			//
			this.loggingMenuItem.HighlightedColor = System.Drawing.Color.Blue;
			this.loggingMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("monitoring.Image")));
			this.loggingMenuItem.Location = new System.Drawing.Point(0, 210);
			this.loggingMenuItem.Margin = new System.Windows.Forms.Padding(0);
			this.primaryMenuPanel.SetFlowBreak(this.loggingMenuItem, true);
			this.loggingMenuItem.Name = "monitoring";
			this.loggingMenuItem.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.loggingMenuItem.Size = new System.Drawing.Size(105, 30);
			this.loggingMenuItem.Spacing = 2;
			this.loggingMenuItem.TabIndex = 8;
			this.loggingMenuItem.Text = "Monitoring";
			this.loggingMenuItem.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.loggingMenuItem.View = this.monitoringTab;
			this.loggingMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
			this.loggingMenuItem.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// admin
			//
			this.legacySettingsMenuItem.HighlightedColor = System.Drawing.Color.Blue;
			this.legacySettingsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("admin.Image")));
			this.legacySettingsMenuItem.Location = new System.Drawing.Point(0, 240);
			this.legacySettingsMenuItem.Margin = new System.Windows.Forms.Padding(0);
			this.primaryMenuPanel.SetFlowBreak(this.legacySettingsMenuItem, true);
			this.legacySettingsMenuItem.Name = "admin";
			this.legacySettingsMenuItem.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.legacySettingsMenuItem.Size = new System.Drawing.Size(105, 30);
			this.legacySettingsMenuItem.Spacing = 2;
			this.legacySettingsMenuItem.TabIndex = 10;
			this.legacySettingsMenuItem.Text = "Admin";
			this.legacySettingsMenuItem.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.legacySettingsMenuItem.View = this.adminTab;
			this.legacySettingsMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
			this.legacySettingsMenuItem.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// licensing
			//
			this.activationMenuItem.HighlightedColor = System.Drawing.Color.Blue;
			this.activationMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("licensing.Image")));
			this.activationMenuItem.Location = new System.Drawing.Point(0, 270);
			this.activationMenuItem.Margin = new System.Windows.Forms.Padding(0);
			this.primaryMenuPanel.SetFlowBreak(this.activationMenuItem, true);
			this.activationMenuItem.Name = "licensing";
			this.activationMenuItem.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.activationMenuItem.Size = new System.Drawing.Size(105, 30);
			this.activationMenuItem.Spacing = 2;
			this.activationMenuItem.TabIndex = 9;
			this.activationMenuItem.Text = "Licensing";
			this.activationMenuItem.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.activationMenuItem.View = this.aboutPage;
			this.activationMenuItem.Click += new System.EventHandler(this.OnMenuItemClick);
			this.activationMenuItem.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// sideMenuBottomPanel
			//
			this.secondaryMenuPanel.AutoSize = true;
			this.secondaryMenuPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.secondaryMenuPanel.Controls.Add(this.overviewMenuItem);
			this.secondaryMenuPanel.Controls.Add(this.groupsMenuItem);
			this.secondaryMenuPanel.Controls.Add(this.licensingMenuItem);
			this.secondaryMenuPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.secondaryMenuPanel.Location = new System.Drawing.Point(0, 325);
			this.secondaryMenuPanel.Margin = new System.Windows.Forms.Padding(0);
			this.secondaryMenuPanel.Name = "sideMenuBottomPanel";
			this.secondaryMenuPanel.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.secondaryMenuPanel.Size = new System.Drawing.Size(104, 90);
			this.secondaryMenuPanel.TabIndex = 1;
			//
			// view
			//
			this.overviewMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.overviewMenuItem.HighlightedColor = System.Drawing.Color.Blue;
			this.overviewMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("view.Image")));
			this.overviewMenuItem.Location = new System.Drawing.Point(0, 0);
			this.overviewMenuItem.Margin = new System.Windows.Forms.Padding(0);
			this.secondaryMenuPanel.SetFlowBreak(this.overviewMenuItem, true);
			this.overviewMenuItem.Name = "view";
			this.overviewMenuItem.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.overviewMenuItem.Size = new System.Drawing.Size(105, 30);
			this.overviewMenuItem.Spacing = 2;
			this.overviewMenuItem.TabIndex = 12;
			this.overviewMenuItem.Text = "Options";
			this.overviewMenuItem.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.overviewMenuItem.Click += new System.EventHandler(this.OnServerMenuClick);
			this.overviewMenuItem.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// help
			//
			this.groupsMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupsMenuItem.HighlightedColor = System.Drawing.Color.Blue;
			this.groupsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("help.Image")));
			this.groupsMenuItem.Location = new System.Drawing.Point(0, 30);
			this.groupsMenuItem.Margin = new System.Windows.Forms.Padding(0);
			this.secondaryMenuPanel.SetFlowBreak(this.groupsMenuItem, true);
			this.groupsMenuItem.Name = "help";
			this.groupsMenuItem.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.groupsMenuItem.Size = new System.Drawing.Size(105, 30);
			this.groupsMenuItem.Spacing = 2;
			this.groupsMenuItem.TabIndex = 11;
			this.groupsMenuItem.Text = "Help";
			this.groupsMenuItem.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.groupsMenuItem.Click += new System.EventHandler(this.OnGroupsMenuClick);
			this.groupsMenuItem.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// debug
			//
			this.licensingMenuItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.licensingMenuItem.HighlightedColor = System.Drawing.Color.Blue;
			this.licensingMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("debug.Image")));
			this.licensingMenuItem.Location = new System.Drawing.Point(0, 60);
			this.licensingMenuItem.Margin = new System.Windows.Forms.Padding(0);
			this.secondaryMenuPanel.SetFlowBreak(this.licensingMenuItem, true);
			this.licensingMenuItem.Name = "debug";
			this.licensingMenuItem.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.licensingMenuItem.Size = new System.Drawing.Size(105, 30);
			this.licensingMenuItem.Spacing = 2;
			this.licensingMenuItem.TabIndex = 10;
			this.licensingMenuItem.Text = "Debug";
			this.licensingMenuItem.UnhighlightedColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
			this.licensingMenuItem.Click += new System.EventHandler(this.OnDebugMenuClick);
			this.licensingMenuItem.MouseEnter += new System.EventHandler(this.OnMenuItemHover);
			//
			// resizeTimer
			//
			this.highlightTimer.Interval = 200;
			this.highlightTimer.Tick += new System.EventHandler(this.OnHideMenusTick);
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
			this.centrePanel.Controls.Add(this.contentPanel);
			this.centrePanel.Controls.Add(this.viewPanel);
			this.centrePanel.Controls.Add(this.sideMenuSpacer);
			this.centrePanel.Controls.Add(this.contentPanel2);
			this.centrePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.centrePanel.Location = new System.Drawing.Point(0, 139);
			this.centrePanel.Name = "centrePanel";
			this.centrePanel.Size = new System.Drawing.Size(859, 420);
			this.centrePanel.TabIndex = 0;
			//
			// viewPanel
			//
			this.viewPanel.Controls.Add(this.mainTabControl);
			this.viewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewPanel.Location = new System.Drawing.Point(54, 0);
			this.viewPanel.Name = "viewPanel";
			this.viewPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.viewPanel.Size = new System.Drawing.Size(805, 395);
			this.viewPanel.TabIndex = 0;
			//
			// statusPanel
			//
			this.contentPanel2.Controls.Add(this.leftStatusPanel);
			this.contentPanel2.Controls.Add(this.rightStatusPanel);
			this.contentPanel2.Controls.Add(this.statusPanelSpacer);
			this.contentPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.contentPanel2.Location = new System.Drawing.Point(0, 395);
			this.contentPanel2.Margin = new System.Windows.Forms.Padding(3, 30, 3, 3);
			this.contentPanel2.Name = "statusPanel";
			this.contentPanel2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.contentPanel2.Size = new System.Drawing.Size(859, 25);
			this.contentPanel2.TabIndex = 0;
			this.contentPanel2.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintTopBorder);
			//
			// leftStatusPanel
			//
			this.leftStatusPanel.Controls.Add(this.productLabel);
			this.leftStatusPanel.Controls.Add(this.errorButton);
			this.leftStatusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.leftStatusPanel.Location = new System.Drawing.Point(49, 1);
			this.leftStatusPanel.Name = "leftStatusPanel";
			this.leftStatusPanel.Size = new System.Drawing.Size(300, 24);
			this.leftStatusPanel.TabIndex = 1;
			//
			// connectionLabel
			//
			this.productLabel.AccessibleName = "Current status";
			this.productLabel.AutoSize = true;
			this.productLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.productLabel.Location = new System.Drawing.Point(3, 0);
			this.productLabel.Name = "connectionLabel";
			this.productLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.productLabel.Size = new System.Drawing.Size(46, 18);
			this.productLabel.TabIndex = 0;
			this.productLabel.Text = "{1}@{0}";
			//
			// errorStatus
			//
			this.errorButton.AccessibleName = "Error";
			this.errorButton.Caption = "Error!";
			this.errorButton.ForeColor = System.Drawing.Color.Blue;
			this.errorButton.Image = ((System.Drawing.Image)(resources.GetObject("errorStatus.Image")));
			this.errorButton.ImageIndex = 17;
			this.errorButton.Location = new System.Drawing.Point(55, 3);
			this.errorButton.Name = "errorStatus";
			this.errorButton.Size = new System.Drawing.Size(48, 16);
			this.errorButton.TabIndex = 1;
			this.errorButton.Visible = false;
			this.errorButton.Click += new System.EventHandler(this.ShowPendingMessageBox);
			//
			// rightStatusPanel
			//
			this.rightStatusPanel.Controls.Add(this.licenseLink);
			this.rightStatusPanel.Controls.Add(this.versionLabel);
			this.rightStatusPanel.Controls.Add(this.logoLink);
			this.rightStatusPanel.Controls.Add(this.purchaseLink);
			this.rightStatusPanel.Controls.Add(this.trialLabel);
			this.rightStatusPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightStatusPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.rightStatusPanel.Location = new System.Drawing.Point(349, 1);
			this.rightStatusPanel.Name = "rightStatusPanel";
			this.rightStatusPanel.Size = new System.Drawing.Size(510, 24);
			this.rightStatusPanel.TabIndex = 0;
			//
			// updateCheckLink
			//
			this.licenseLink.AccessibleName = "Check for updates";
			this.licenseLink.AutoSize = true;
			this.licenseLink.Location = new System.Drawing.Point(413, 0);
			this.licenseLink.Name = "updateCheckLink";
			this.licenseLink.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.licenseLink.Size = new System.Drawing.Size(94, 18);
			this.licenseLink.TabIndex = 0;
			this.licenseLink.TabStop = true;
			this.licenseLink.Text = "Check for updates";
			this.licenseLink.Click += new System.EventHandler(this.HandleCheckUpdatesClick);
			//
			// version
			//
			this.versionLabel.AutoSize = true;
			this.versionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.versionLabel.Location = new System.Drawing.Point(338, 0);
			this.versionLabel.Name = "version";
			this.versionLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.versionLabel.Size = new System.Drawing.Size(69, 18);
			this.versionLabel.TabIndex = 1;
			this.versionLabel.Text = "Version 0.0.0";
			//
			// serverStatusLink
			//
			this.logoLink.AccessibleName = "Server status";
			this.logoLink.Caption = "Server online";
			this.logoLink.ForeColor = System.Drawing.Color.Blue;
			this.logoLink.Image = ((System.Drawing.Image)(resources.GetObject("serverStatusLink.Image")));
			this.logoLink.ImageIndex = 16;
			this.logoLink.ImageList = this.linkImages;
			this.logoLink.Location = new System.Drawing.Point(247, 3);
			this.logoLink.Name = "serverStatusLink";
			this.logoLink.Size = new System.Drawing.Size(85, 16);
			this.logoLink.TabIndex = 2;
			this.logoLink.Visible = false;
			this.logoLink.Click += new System.EventHandler(this.OnServerStatusClick);
			//
			// licenseInfoLink
			//
			this.purchaseLink.AutoSize = true;
			this.purchaseLink.Location = new System.Drawing.Point(127, 0);
			this.purchaseLink.Name = "licenseInfoLink";
			this.purchaseLink.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.purchaseLink.Size = new System.Drawing.Size(114, 18);
			this.purchaseLink.TabIndex = 3;
			this.purchaseLink.TabStop = true;
			this.purchaseLink.Text = "Purchasing information";
			this.purchaseLink.Click += new System.EventHandler(this.OnBuyLicenseClicked);
			//
			// licenseInfoLabel
			//
			this.trialLabel.AutoSize = true;
			this.trialLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.trialLabel.Location = new System.Drawing.Point(30, 0);
			this.trialLabel.Name = "licenseInfoLabel";
			this.trialLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.trialLabel.Size = new System.Drawing.Size(91, 18);
			this.trialLabel.TabIndex = 4;
			this.trialLabel.Text = "30 days left in trial";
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
			this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editionMenuItem,
            this.testMenuItem,
            this.screenshotsToolStripMenuItem});
			this.trayMenu.Name = "debugMenu";
			this.trayMenu.ShowImageMargin = false;
			this.trayMenu.Size = new System.Drawing.Size(113, 70);
			//
			// editionDropDown
			//
			this.editionMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.editionMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.editionMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.freeToolStripMenuItem,
            this.standardToolStripMenuItem,
            this.professionalToolStripMenuItem,
            this.enterpriseToolStripMenuItem});
			this.editionMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editionDropDown.Image")));
			this.editionMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.editionMenuItem.MergeIndex = 3;
			this.editionMenuItem.Name = "editionDropDown";
			this.editionMenuItem.Size = new System.Drawing.Size(112, 22);
			this.editionMenuItem.Text = "Edition";
			this.editionMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.HandleEditionSelected);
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
			this.testMenuItem.Click += new System.EventHandler(this.ShowTesterForm);
			//
			// screenshotsToolStripMenuItem
			//
			this.screenshotsToolStripMenuItem.Name = "screenshotsToolStripMenuItem";
			this.screenshotsToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.screenshotsToolStripMenuItem.Text = "Screenshots";
			this.screenshotsToolStripMenuItem.Click += new System.EventHandler(this.RunScreenshotTests);
			//
			// helpMenu
			//
			this.groupsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersGuide,
            this.searchUsersGuide,
            this.toolStripMenuItem1,
            this.contactSupportToolStripMenuItem,
            this.suggestFeatureToolStripMenuItem,
            this.aboutCompleteFTPMenuItem});
			this.groupsContextMenu.Name = "helpMenu";
			this.groupsContextMenu.ShowImageMargin = false;
			this.groupsContextMenu.Size = new System.Drawing.Size(230, 120);
			//
			// usersGuide
			//
			this.usersGuide.Name = "usersGuide";
			this.usersGuide.Size = new System.Drawing.Size(229, 22);
			this.usersGuide.Text = "Open User\'s Guide";
			this.usersGuide.Click += new System.EventHandler(this.HandleOpenUserGuide);
			//
			// searchUsersGuide
			//
			this.searchUsersGuide.Name = "searchUsersGuide";
			this.searchUsersGuide.Size = new System.Drawing.Size(229, 22);
			this.searchUsersGuide.Text = "Search User\'s Guide";
			this.searchUsersGuide.Click += new System.EventHandler(this.HandleSearchGuide);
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
			this.contactSupportToolStripMenuItem.Click += new System.EventHandler(this.HandleSupportClick);
			//
			// suggestFeatureToolStripMenuItem
			//
			this.suggestFeatureToolStripMenuItem.Name = "suggestFeatureToolStripMenuItem";
			this.suggestFeatureToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.suggestFeatureToolStripMenuItem.Text = "Suggest a feature or improvement";
			this.suggestFeatureToolStripMenuItem.Click += new System.EventHandler(this.HandleFeedbackClick);
			//
			// aboutCompleteFTPMenuItem
			//
			this.aboutCompleteFTPMenuItem.Name = "aboutCompleteFTPMenuItem";
			this.aboutCompleteFTPMenuItem.Size = new System.Drawing.Size(229, 22);
			this.aboutCompleteFTPMenuItem.Text = "About CompleteFTP";
			this.aboutCompleteFTPMenuItem.Visible = false;
			this.aboutCompleteFTPMenuItem.Click += new System.EventHandler(this.HandleInfoClick);
			//
			// viewMenu
			//
			this.serverContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showMenuItem,
            this.messageWindowMenuItem,
            this.helpBrowserMenuItem,
            this.guideMenuItem,
            this.importFilezillaConfigurationToolStripMenuItem});
			this.serverContextMenu.Name = "contextMenuStrip1";
			this.serverContextMenu.ShowCheckMargin = true;
			this.serverContextMenu.ShowImageMargin = false;
			this.serverContextMenu.Size = new System.Drawing.Size(229, 114);
			//
			// changeSkinMenuItem
			//
			this.showMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defaultToolStripMenuItem,
            this.skinOriginal,
            this.skinGray,
            this.skinBlack,
            this.skinCaramel,
            this.skinImaginary,
            this.skinLilian,
            this.skinBlue});
			this.showMenuItem.Name = "changeSkinMenuItem";
			this.showMenuItem.Size = new System.Drawing.Size(228, 22);
			this.showMenuItem.Text = "Change skin";
			this.showMenuItem.DropDownOpening += new System.EventHandler(this.mainMenu_Opened);
			//
			// defaultToolStripMenuItem
			//
			this.defaultToolStripMenuItem.Name = "defaultToolStripMenuItem";
			this.defaultToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.defaultToolStripMenuItem.Tag = "CFTPSkin";
			this.defaultToolStripMenuItem.Text = "Default";
			this.defaultToolStripMenuItem.Click += new System.EventHandler(this.OnSkinMenuItemClick);
			//
			// skinOriginal
			//
			this.skinOriginal.Name = "skinOriginal";
			this.skinOriginal.Size = new System.Drawing.Size(133, 22);
			this.skinOriginal.Tag = "Money Twins";
			this.skinOriginal.Text = "Old default";
			this.skinOriginal.Click += new System.EventHandler(this.OnSkinMenuItemClick);
			//
			// skinGray
			//
			this.skinGray.Name = "skinGray";
			this.skinGray.Size = new System.Drawing.Size(133, 22);
			this.skinGray.Tag = "DevExpress Style";
			this.skinGray.Text = "Gray";
			this.skinGray.Click += new System.EventHandler(this.OnSkinMenuItemClick);
			//
			// skinBlack
			//
			this.skinBlack.Name = "skinBlack";
			this.skinBlack.Size = new System.Drawing.Size(133, 22);
			this.skinBlack.Tag = "Black";
			this.skinBlack.Text = "Black";
			this.skinBlack.Click += new System.EventHandler(this.OnSkinMenuItemClick);
			//
			// skinCaramel
			//
			this.skinCaramel.Name = "skinCaramel";
			this.skinCaramel.Size = new System.Drawing.Size(133, 22);
			this.skinCaramel.Tag = "Caramel";
			this.skinCaramel.Text = "Caramel";
			this.skinCaramel.Click += new System.EventHandler(this.OnSkinMenuItemClick);
			//
			// skinImaginary
			//
			this.skinImaginary.Name = "skinImaginary";
			this.skinImaginary.Size = new System.Drawing.Size(133, 22);
			this.skinImaginary.Tag = "iMaginary";
			this.skinImaginary.Text = "Green";
			this.skinImaginary.Click += new System.EventHandler(this.OnSkinMenuItemClick);
			//
			// skinLilian
			//
			this.skinLilian.Name = "skinLilian";
			this.skinLilian.Size = new System.Drawing.Size(133, 22);
			this.skinLilian.Tag = "Lilian";
			this.skinLilian.Text = "Lilian";
			this.skinLilian.Click += new System.EventHandler(this.OnSkinMenuItemClick);
			//
			// skinBlue
			//
			this.skinBlue.Name = "skinBlue";
			this.skinBlue.Size = new System.Drawing.Size(133, 22);
			this.skinBlue.Tag = "Blue";
			this.skinBlue.Text = "Blue";
			this.skinBlue.Click += new System.EventHandler(this.OnSkinMenuItemClick);
			//
			// showLoggingWindowItem
			//
			this.messageWindowMenuItem.Name = "showLoggingWindowItem";
			this.messageWindowMenuItem.Size = new System.Drawing.Size(228, 22);
			this.messageWindowMenuItem.Text = "Show logging window";
			this.messageWindowMenuItem.Click += new System.EventHandler(this.HandleMessageWindowToggle);
			//
			// contextHelp
			//
			this.helpBrowserMenuItem.Checked = true;
			this.helpBrowserMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.helpBrowserMenuItem.Name = "contextHelp";
			this.helpBrowserMenuItem.Size = new System.Drawing.Size(228, 22);
			this.helpBrowserMenuItem.Text = "Show context help";
			this.helpBrowserMenuItem.Click += new System.EventHandler(this.HandleToggleHelpBrowser);
			//
			// showGuideWindowItem
			//
			this.guideMenuItem.Name = "showGuideWindowItem";
			this.guideMenuItem.Size = new System.Drawing.Size(228, 22);
			this.guideMenuItem.Text = "Show guide window";
			this.guideMenuItem.Click += new System.EventHandler(this.HandleGuideWindowToggle);
			//
			// importFilezillaConfigurationToolStripMenuItem
			//
			this.importFilezillaConfigurationToolStripMenuItem.Name = "importFilezillaConfigurationToolStripMenuItem";
			this.importFilezillaConfigurationToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
			this.importFilezillaConfigurationToolStripMenuItem.Text = "Import Filezilla Configuration";
			this.importFilezillaConfigurationToolStripMenuItem.Click += new System.EventHandler(this.OnImportFileZillaClick);
			//
			// captionPanel
			//
			this.captionPanel.Controls.Add(this.windowTitleLabel);
			this.captionPanel.Controls.Add(this.minimizeButton);
			this.captionPanel.Controls.Add(this.maximizeButton);
			this.captionPanel.Controls.Add(this.closeButton);
			this.captionPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.captionPanel.Location = new System.Drawing.Point(0, 0);
			this.captionPanel.Name = "captionPanel";
			this.captionPanel.Size = new System.Drawing.Size(859, 26);
			this.captionPanel.TabIndex = 6;
			//
			// caption
			//
			this.windowTitleLabel.BackColor = System.Drawing.Color.Silver;
			this.windowTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowTitleLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.windowTitleLabel.Location = new System.Drawing.Point(0, 0);
			this.windowTitleLabel.Name = "caption";
			this.windowTitleLabel.Padding = new System.Windows.Forms.Padding(4, 5, 0, 0);
			this.windowTitleLabel.Size = new System.Drawing.Size(724, 26);
			this.windowTitleLabel.TabIndex = 1;
			this.windowTitleLabel.Text = "CompleteFTP Manager";
			this.windowTitleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTitleBarMouseDown);
			this.windowTitleLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnTitleBarMouseMove);
			//
			// minimize
			//
			this.minimizeButton.BackColor = System.Drawing.Color.Silver;
			this.minimizeButton.BackColorSelected = System.Drawing.Color.White;
			this.minimizeButton.BackColorUnselected = System.Drawing.Color.Transparent;
			this.minimizeButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.minimizeButton.ForeColorSelected = System.Drawing.Color.Black;
			this.minimizeButton.ForeColorUnselected = System.Drawing.Color.Black;
			this.minimizeButton.Image = ((System.Drawing.Image)(resources.GetObject("minimize.Image")));
			this.minimizeButton.Location = new System.Drawing.Point(724, 0);
			this.minimizeButton.Name = "minimize";
			this.minimizeButton.Size = new System.Drawing.Size(45, 26);
			this.minimizeButton.TabIndex = 4;
			this.minimizeButton.Click += new System.EventHandler(this.OnMinimizeRestoreClick);
			this.minimizeButton.MouseEnter += new System.EventHandler(this.OnControlButtonHover);
			//
			// maximize
			//
			this.maximizeButton.BackColor = System.Drawing.Color.Silver;
			this.maximizeButton.BackColorSelected = System.Drawing.Color.White;
			this.maximizeButton.BackColorUnselected = System.Drawing.Color.Transparent;
			this.maximizeButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.maximizeButton.ForeColorSelected = System.Drawing.Color.Black;
			this.maximizeButton.ForeColorUnselected = System.Drawing.Color.Black;
			this.maximizeButton.Image = ((System.Drawing.Image)(resources.GetObject("maximize.Image")));
			this.maximizeButton.Location = new System.Drawing.Point(769, 0);
			this.maximizeButton.Name = "maximize";
			this.maximizeButton.Size = new System.Drawing.Size(45, 26);
			this.maximizeButton.TabIndex = 3;
			this.maximizeButton.Click += new System.EventHandler(this.OnToggleMaximizeClick);
			this.maximizeButton.MouseEnter += new System.EventHandler(this.OnControlButtonHover);
			//
			// close
			//
			this.closeButton.BackColor = System.Drawing.Color.Silver;
			this.closeButton.BackColorSelected = System.Drawing.Color.Red;
			this.closeButton.BackColorUnselected = System.Drawing.Color.Transparent;
			this.closeButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.closeButton.ForeColorSelected = System.Drawing.Color.White;
			this.closeButton.ForeColorUnselected = System.Drawing.Color.Black;
			this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject("close.Image")));
			this.closeButton.Location = new System.Drawing.Point(814, 0);
			this.closeButton.Name = "close";
			this.closeButton.Size = new System.Drawing.Size(45, 26);
			this.closeButton.TabIndex = 2;
			this.closeButton.Click += new System.EventHandler(this.OnExitClick);
			this.closeButton.MouseEnter += new System.EventHandler(this.OnControlButtonHover);
			//
			// warningTabControl
			//
			this.contentTabs.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.contentTabs.Appearance.Options.UseBackColor = true;
			this.contentTabs.Dock = System.Windows.Forms.DockStyle.Top;
			this.contentTabs.Location = new System.Drawing.Point(0, 26);
			this.contentTabs.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.contentTabs.LookAndFeel.UseDefaultLookAndFeel = false;
			this.contentTabs.Name = "warningTabControl";
			this.contentTabs.SelectedTabPage = this.contentPage;
			this.contentTabs.Size = new System.Drawing.Size(859, 77);
			this.contentTabs.TabIndex = 0;
			this.contentTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.contentPage,
            this.emptyPage,
            this.deactivatedPage});
			//
			// developerModeTab
			//
			this.contentPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.contentPage.Appearance.PageClient.Options.UseBackColor = true;
			this.contentPage.Controls.Add(purchase);
			this.contentPage.Controls.Add(trialLicenseWarning);
			this.contentPage.Name = "developerModeTab";
			this.contentPage.Size = new System.Drawing.Size(855, 51);
			this.contentPage.Text = "Developer";
			//
			// restrictedModeTab
			//
			this.emptyPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.emptyPage.Appearance.PageClient.Options.UseBackColor = true;
			this.emptyPage.Controls.Add(support);
			this.emptyPage.Controls.Add(this.licenseNotice);
			this.emptyPage.Name = "restrictedModeTab";
			this.emptyPage.Size = new System.Drawing.Size(855, 51);
			this.emptyPage.Text = "Restricted";
			//
			// deactivatedModeTab
			//
			this.deactivatedPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.deactivatedPage.Appearance.PageClient.Options.UseBackColor = true;
			this.deactivatedPage.Controls.Add(expiredLink);
			this.deactivatedPage.Controls.Add(expiredWarning);
			this.deactivatedPage.Name = "deactivatedModeTab";
			this.deactivatedPage.Size = new System.Drawing.Size(855, 51);
			this.deactivatedPage.Text = "Deactivated";
			//
			// indicatorRefreshTimer
			//
			this.statusTimer.Interval = 1000;
			this.statusTimer.Tick += new System.EventHandler(this.ResetIndicatorColor);
			//
			// MainForm
			//
            this.AccessibleName = "CompleteFTP Manager";			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(859, 559);
			this.Controls.Add(this.centrePanel);
			this.Controls.Add(this.headerPanel);
			this.Controls.Add(this.contentTabs);
			this.Controls.Add(this.captionPanel);
			this.Controls.Add(this.overlayPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(875, 575);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CompleteFTP Manager";
			this.Activated += new System.EventHandler(this.HandleActivated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainFormClosing);
			this.Load += new System.EventHandler(this.OnFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			this.bottomPanel.ResumeLayout(false);
			this.applyPanelRight.ResumeLayout(false);
			this.applyPanelRight.PerformLayout();
			this.separatorPanel.ResumeLayout(false);
			this.applyPanelLeft.ResumeLayout(false);
			this.sidebarPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.helpData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.overlayPanel)).EndInit();
			this.overlayPanel.ResumeLayout(false);
			this.overlayPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).EndInit();
			this.mainTabControl.ResumeLayout(false);
			this.contentPanel.ResumeLayout(false);
			this.contentPanel.PerformLayout();
			this.primaryMenuPanel.ResumeLayout(false);
			this.secondaryMenuPanel.ResumeLayout(false);
			this.centrePanel.ResumeLayout(false);
			this.viewPanel.ResumeLayout(false);
			this.contentPanel2.ResumeLayout(false);
			this.leftStatusPanel.ResumeLayout(false);
			this.leftStatusPanel.PerformLayout();
			this.rightStatusPanel.ResumeLayout(false);
			this.rightStatusPanel.PerformLayout();
			this.trayMenu.ResumeLayout(false);
			this.groupsContextMenu.ResumeLayout(false);
			this.serverContextMenu.ResumeLayout(false);
			this.captionPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.contentTabs)).EndInit();
			this.contentTabs.ResumeLayout(false);
			this.contentPage.ResumeLayout(false);
			this.contentPage.PerformLayout();
			this.emptyPage.ResumeLayout(false);
			this.emptyPage.PerformLayout();
			this.deactivatedPage.ResumeLayout(false);
			this.deactivatedPage.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.FlowLayoutPanel applyPanelRight;
		private System.Windows.Forms.Panel applyPanelLeft;
		private System.Windows.Forms.ImageList buttonImages;
		private System.Windows.Forms.ImageList linkImages;
		private System.Windows.Forms.ImageList categoryImages;
		private TabSideMenuItem overview;
		private TabSideMenuItem folders;
		private TabSideMenuItem events;
		private DevExpress.XtraTab.XtraTabPage overviewTab;
		private DevExpress.XtraTab.XtraTabPage serverTab;
		private DevExpress.XtraTab.XtraTabPage userTab;
		private DevExpress.XtraTab.XtraTabPage folderTab;
		private DevExpress.XtraTab.XtraTabPage groupTab;
		private DevExpress.XtraTab.XtraTabPage eventTab;
		private DevExpress.XtraTab.XtraTabPage extensionTab;
		private DevExpress.XtraTab.XtraTabPage monitoringTab;
		private DevExpress.XtraTab.XtraTabPage adminTab;
		private DevExpress.XtraTab.XtraTabPage helpTab;
		private System.Windows.Forms.Panel sideMenuSpacer;
		private System.Windows.Forms.Panel centrePanel;
		private System.Windows.Forms.Panel viewPanel;
		private System.Windows.Forms.FlowLayoutPanel leftStatusPanel;
		private System.Windows.Forms.FlowLayoutPanel rightStatusPanel;
		private System.Windows.Forms.Panel statusPanelSpacer;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink errorButton;
		private System.Windows.Forms.ToolStripMenuItem freeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem standardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem professionalToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem enterpriseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem testMenuItem;
		private System.Windows.Forms.ToolStripMenuItem screenshotsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem usersGuide;
		private System.Windows.Forms.ToolStripMenuItem searchUsersGuide;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem contactSupportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem suggestFeatureToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutCompleteFTPMenuItem;
		private System.Windows.Forms.ToolStripMenuItem defaultToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem skinOriginal;
		private System.Windows.Forms.ToolStripMenuItem skinGray;
		private System.Windows.Forms.ToolStripMenuItem skinBlack;
		private System.Windows.Forms.ToolStripMenuItem skinCaramel;
		private System.Windows.Forms.ToolStripMenuItem skinImaginary;
		private System.Windows.Forms.ToolStripMenuItem skinLilian;
		private System.Windows.Forms.ToolStripMenuItem skinBlue;
		private System.Windows.Forms.ToolStripMenuItem importFilezillaConfigurationToolStripMenuItem;
		private System.Windows.Forms.Panel captionPanel;
	}
}
