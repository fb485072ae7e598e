/*
 * Hosts the manager's main window: the constructor wires server-link events, loads help data from
 * an XML file, maps tab pages to view types through their Tag text, collects the side-menu items
 * and applies the skin. The current edition drives menu captions and visibility, the window title
 * and the trial and purchase labels, all refreshed together by RefreshLicenseState, which
 * ApplyEdition calls after storing the edition. Views are kept in a per-type cache, and
 * SelectedView answers from that cache using the type of the current view. A static field set in
 * the constructor gives other code access to the form through Instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Monitoring;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Net.FtpServer.Manager.View.Licensing;
using EnterpriseDT.Net.FtpServer.Manager.View.Overview;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.License;
using SessionState;
using ManagerSettings = EnterpriseDT.Net.FtpServer.Properties.Settings;

namespace EnterpriseDT.Net.FtpServer.Manager
{
    public partial class MainForm : CaptionlessForm
    {
        /// <summary>
        /// Assigned by every constructor call, so Instance returns the most recently constructed
        /// form and stays null until one exists.
        /// </summary>
        private static MainForm currentInstance;

        /// <summary>
        /// Finds the program associated with the file type
        /// </summary>
        /// <param name="lpFile">The file to use when searching for the associated executable. This parameter should contain the extension of the file (such as TXT). </param>
        /// <param name="lpDirectory">The default directory for the application.</param>
        /// <param name="lpResult">A pointer to a buffer to receive the file for the associated executable when the function returns. </param>
        /// <returns>
        /// If the function succeeds, the return value is greater than 32. 
        /// If the function fails, the return value is an error value that is less than or equal to 32. 
        /// </returns>
        [DllImport("shell32.dll", EntryPoint = "FindExecutable")]
        public static extern long FindExecutableA(string lpFile, string lpDirectory, StringBuilder lpResult);

        private Logger logger = Logger.GetLogger("MainForm");
        private bool isFallbackMaximized;
        /// <summary>
        /// Static and public, so its value is shared by all instances; NonClientArea only reads it
        /// back.
        /// </summary>
        public static Size nonClientArea;
        /// <summary>
        /// Captured from contentPanel's width in the constructor, after InitializeComponent has
        /// sized the designer controls.
        /// </summary>
        private int sideMenuWidth;
        private bool isMenuOpen;
        private TabSideMenuItem highlightedMenuItem;
        /// <summary>
        /// The item whose view is shown; SelectMenuItem restores its background colour before
        /// highlighting a new one.
        /// </summary>
        private TabSideMenuItem selectedMenuItem;
        /// <summary>
        /// Filled in the constructor with the primary panel's items first, then the secondary
        /// panel's, keeping their control order.
        /// </summary>
        private List<TabSideMenuItem> sideMenuItems = new List<TabSideMenuItem>();
        private ControlButton hoveredControlButton;
        private int borderInset = 1;
        private Color borderColor = Color.FromArgb(210, 210, 210);
        private Color selectedMenuColor;
        private Pen separatorPen;
        private Brush arrowBrush;
        private Point[] trianglePoints;
        private Point[] chevronPoints;
        private Pen borderPen;
        private Point mouseDownPoint;
        private DateTime lastMouseDownTime;
        private int doubleClickTime;

        /// the first time a view is opened, it is created and will be kept open until
        /// the view is closed
        private Dictionary<Type, IView> viewCache = new Dictionary<Type,IView>();
        private List<IView> loadedViews = new List<IView>();
        
        private int selectedViewIndex = -1;
        /// <summary>
        /// Filled in the constructor; each key is the type named by a page's Tag under this
        /// namespace's View sub-namespace.
        /// </summary>
        private Dictionary<Type, XtraTabPage> type2PageMap = new Dictionary<Type, XtraTabPage>();
        private SiteStatus[] siteStatuses;
        private bool isInitialLoad = true;
        /// <summary>
        /// Whatever ReadHelpFilePath returns; the constructor checks File.Exists before reading it,
        /// so a path that does not exist leaves the help data empty.
        /// </summary>
        private string helpFilePath;
        private string captionText;
        private bool isFirstIdleDone;
        /// <summary>
        /// Set only through ApplyEdition and compared by numeric enum value, so higher editions
        /// unlock everything lower ones do.
        /// </summary>
        private Edition edition;
        private bool checkRequested;
        private Font regularFont;
        private Font boldFont;
        private OverviewView overviewView;
        /// <summary>
        /// SelectedView derives its result from this view's type.
        /// </summary>
        private IView currentView;
        private Color origLinkForeColor;
        private bool isBuildingViews;
        private FormWindowState previousWindowState;
        /// <summary>
        /// Captured from Text in the constructor before any edition suffix is added, so UpdateTitle
        /// always builds from the plain title.
        /// </summary>
        private string baseTitle;
        private string lastSearchQuery = "";
        private bool isSelectingTab;
        /// <summary>
        /// Exposed through IsClosing.
        /// </summary>
        private bool closing;
        private MessageWindow messageWindow;
        private GuideWindow guideWindow;
        private EventHandler refreshHandler;
        private EventHandler shownHandler;
        private IContainer components;
        private PanelControl headerPanel;
        private DefaultLookAndFeel lookAndFeel;
        private Timer pollTimer;
        private ImageList menuImages;
        private ImageList toolbarImages;
        private ImageList tabImages;
        private HelpDataSet helpData;
        private PanelControl overlayPanel;
        private LabelControl statusLabel;
        private ProgressBar progressBar;
        private Timer busyTimer;
        private ToolTip activationToolTip;
        private ToolTip toolTip;
        private BackgroundWorker loadWorker;
        private SimpleButton applyButton2;
        private XtraTabControl mainTabControl;
        private XtraTabPage overviewPage;
        private XtraTabPage licensePage;
        private XtraTabPage usersPage;
        private XtraTabPage groupsPage;
        private XtraTabPage logPage;
        private XtraTabPage reportsPage;
        private XtraTabPage sitesPage;
        private XtraTabPage settingsPage;
        private XtraTabPage monitorPage;
        private XtraTabPage helpPage;
        private XtraTabPage aboutPage;
        private XtraTabPage statusPage;
        private SimpleButton purchaseButton;
        private Timer animationTimer;
        private Label licenseNotice;
        private Panel sidebarPanel;
        private Panel contentPanel;
        private TabSideMenuItem overviewMenuItem;
        private TabSideMenuItem groupsMenuItem;
        private TabSideMenuItem licensingMenuItem;
        private TabSideMenuItem activationMenuItem;
        private TabSideMenuItem usersMenuItem;
        private TabSideMenuItem groupsMenuItem2;
        private TabSideMenuItem loggingMenuItem;
        private TabSideMenuItem settingsMenuItem;
        private TabSideMenuItem managementMenuItem;
        private TabSideMenuItem reportsMenuItem;
        private TabSideMenuItem helpMenuItem;
        private TabSideMenuItem aboutMenuItem;
        private Timer highlightTimer;
        private Panel leftPanel;
        private Panel rightPanel;
        private Label viewTitleLabel;
        private ContextMenuStrip trayMenu;
        private ToolStripMenuItem editionMenuItem;
        private ToolStripMenuItem viewMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem startMenuItem;
        private ToolStripMenuItem stopMenuItem;
        private ToolStripMenuItem restartMenuItem;
        private ToolStripMenuItem propertiesMenuItem;
        private ContextMenuStrip groupsContextMenu;
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem editMenuItem;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem renameMenuItem;
        private ToolStripMenuItem refreshMenuItem;
        private ContextMenuStrip serverContextMenu;
        private ToolStripMenuItem showMenuItem;
        private ToolStripMenuItem hideMenuItem;
        private ToolStripMenuItem sortMenuItem;
        private ToolStripMenuItem filterMenuItem;
        private ToolStripMenuItem columnsMenuItem;
        private ToolStripMenuItem zoomMenuItem;
        private ToolStripMenuItem fontMenuItem;
        private ToolStripMenuItem colorMenuItem;
        private ToolStripMenuItem resetMenuItem;
        private ToolStripMenuItem helpBrowserMenuItem;
        private FlowLayoutPanel primaryMenuPanel;
        private FlowLayoutPanel secondaryMenuPanel;
        private TabSideMenuItem legacySettingsMenuItem;
        private LinkLabel debugLogLink;
        private LinkLabel activateLink;
        private LinkLabel freeEditionLink;
        private Panel bottomPanel;
        private Panel contentPanel2;
        private FlowLayoutPanel topLinksPanel;
        private FlowLayoutPanel bottomLinksPanel;
        private LinkLabel licenseLink;
        private Label versionLabel;
        private ImageLink logoLink;
        private Label productLabel;
        private ImageLink logoImageLink;
        private LinkLabel purchaseLink;
        private Label trialLabel;
        private Panel buttonPanel;
        private ControlButton minimizeButton;
        private ControlButton maximizeButton;
        private ControlButton closeButton;
        private Label windowTitleLabel;
        private XtraTabControl contentTabs;
        private XtraTabPage contentPage;
        private XtraTabPage emptyPage;
        private XtraTabPage deactivatedPage;
        private SideMenuIcon menuIcon;
        private ToolStripMenuItem messageWindowMenuItem;
        private Panel mainPanel;
        private Panel viewHostPanel;
        private Timer statusTimer;
        private Panel separatorPanel;
        private ToolStripMenuItem windowMenuItem;
        private FlowLayoutPanel toolbarPanel;
        private Panel searchPanel;
        private SimpleButton applyButton;
        private ToolStripMenuItem guideMenuItem;
        private static ItemToString<ItemWithPath> itemFormatter;

        public MainForm()
        {
            // Published first, so any code reached during the rest of construction that reads
            // MainForm.Instance already gets this form.
            currentInstance = this;
            
            // Registers this form with AsyncRunner as its GUI control before any designer control
            // exists.
            AsyncRunner.GuiControl = this;

            // Subscribes to config-save failures before the controls are built, so the handler is
            // attached for the whole lifetime of the form.
            AppState.ServerLink.AddConfigSaveErrorEventHandler(
                new ConfigSaveErrorEventHandler( OnConfigSaveError ) );

            // Creates the designer controls, including helpData; every later step in the
            // constructor uses them.
            InitializeComponent();

            /// read help file
            helpFilePath = ReadHelpFilePath();
            // A missing help file is skipped without a message, leaving helpData empty.
            if ( File.Exists( helpFilePath ) )
            {
                try
                {
                    helpData.ReadXml( helpFilePath );
                    // Marks the loaded rows as unchanged, so they are not reported as pending
                    // edits.
                    helpData.AcceptChanges();
                }
                catch ( System.Data.ConstraintException e )
                {
                    // On a constraint failure, every row error in every table is gathered, one
                    // line each in the form "table (row state): error", and shown with the
                    // exception; construction then continues.
                    logger.Error( e );
                    StringBuilder rowErrors = new StringBuilder();
                    rowErrors.AppendLine();
                    foreach ( DataTable dt in helpData.Tables )
                    {
                        // Get all the rows with errors
                        foreach ( DataRow dr in dt.GetErrors() )
                        {
                            rowErrors.AppendFormat( "{0} ({1}): {2}\n",
                                dr.Table.TableName, dr.RowState, dr.RowError );
                        }
                    }
                    MsgBox.ShowAndLog( this, "Help-file is corrupt\n" + rowErrors, e, logger );
                }
                catch ( Exception e )
                {
                    // Any other read failure is logged and shown with a generic message; the
                    // constructor does not stop.
                    logger.Error( e );
                    MsgBox.ShowAndLog( this, "Help-file is corrupt", e, logger );
                }
            }

            sideMenuWidth = contentPanel.Width;

            // Only builds the delegate in this field; nothing here subscribes it to an event.
            shownHandler += new EventHandler( OnDisplayChanged );

            // The licensing menu item appears only in test mode, and the edition menu is hidden
            // regardless of edition.
            licensingMenuItem.Visible = AppState.IsTestMode;
            editionMenuItem.Visible = false;
            // Must precede ApplyEdition, because RefreshLicenseState calls UpdateTitle, which
            // appends to baseTitle.
            baseTitle = Text;
            // Runs before the page map, the side-menu list and the skin colours are set up;
            // selectedMenuItem is still null, so no menu selection happens here, and the call
            // returns early when the config has no machine server row.
            ApplyEdition( AppState.ServerLink.GetConfig().ConfigEdition );

            // Gives each page 5 pixels of top padding; only pages with a Tag are mapped. For a Tag
            // "X" the name looked up is this namespace followed by ".View.X".
            foreach ( XtraTabPage page in mainTabControl.TabPages )
            {
                page.Padding = new Padding( 0, 5, 0, 0 );
                if ( page.Tag != null )
                {
                    Type type;
                    string typeName = GetType().Namespace + ".View." + page.Tag;
                    // Type.GetType with a name that is not assembly-qualified searches only the
                    // calling assembly and the core library, so each view class must live in this
                    // assembly.
                    type = Type.GetType( typeName );
                    if ( type == null )
                    {
                        // One unresolvable Tag aborts construction of the whole form.
                        throw new ApplicationException( "Could not find view-class: " + typeName );
                    }
                    // Indexer assignment: if two pages resolve to the same type, the later page
                    // wins.
                    type2PageMap[type] = page;
                }
            }
            
            captionText = productLabel.Text;
            AppState.ServerLink.AddConnectionStatusChangedHandler( new EventHandler( OnConnectionStatusChanged ) );
            // A reload of the sites runs the same handler as activation.
            AppState.ServerLink.AddSitesReloadedHandler( new EventHandler( HandleActivated ) );

            // The config handlers are attached only when the config is already initialized;
            // otherwise none are attached here.
            if ( AppState.ServerLink.IsConfigInitialized() )
            {
                AppState.ServerLink.GetConfig().RowChanging += OnServerRowChanging;
                AppState.ServerLink.GetConfig().Site.RowChanged += OnSiteRowChanged;
                AppState.ServerLink.GetConfig().Server.RowChanged += OnServerRowChanged;
                AppState.ServerLink.GetConfig().ChangesUndone += OnChangesUndone;
            }

            // Shows the persisted help-browser setting without going through the property setter.
            helpBrowserMenuItem.Checked = ShowHelpBrowser;
                        
            // The overlay starts hidden and behind the other controls.
            overlayPanel.Visible = false;
            overlayPanel.SendToBack();

            // Both handlers run each time the message queue goes idle, not only once.
            Application.Idle += new EventHandler( OnApplicationIdle );
            Application.Idle += new EventHandler( BuildViewsWhenIdle );

            // Remembered so the logo link's colour can be restored after it is changed.
            origLinkForeColor = logoLink.ForeColor;

            // get all the tabside menus to a list
            foreach ( TabSideMenuItem tmp in primaryMenuPanel.Controls )
            {
                sideMenuItems.Add( tmp );
            }
            foreach ( TabSideMenuItem tmp in secondaryMenuPanel.Controls )
            {
                sideMenuItems.Add( tmp );
            }

            // The skin assembly is registered before SkinName is set, so a custom skin name stored
            // in settings can resolve.
            DevExpress.Skins.SkinManager.Default.RegisterAssembly( typeof( DevExpress.UserSkins.CFTPSkin ).Assembly );
            lookAndFeel.LookAndFeel.SkinName = ManagerSettings.Default.SkinName;

            ApplySkinColors();

            UpdateCornerGeometry();

            // Tab headers are hidden on both tab controls; pages are switched through the side
            // menu instead.
            contentTabs.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            // The content tab control is made 2 pixels taller than its page.
            contentTabs.Height = contentPage.Height + 2;

            mainTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            // Appends a line to the tooltip text already set on the free-edition link rather than
            // replacing it.
            activationToolTip.SetToolTip( freeEditionLink, activationToolTip.GetToolTip( freeEditionLink )
                + "\nActivating CompleteFTP Free Edition is free.");
        }

        /// <summary>
        /// Attempts to locate the help file by looking in the current
        /// directory. If it is not found there, it looks in the source tree
        /// </summary>
        /// <returns></returns>
        private string ReadHelpFilePath()
        {
            // The search starts in the directory holding the executing assembly.
            String currentPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            String helpPath = System.IO.Path.Combine( currentPath, "help.xml" );
            if (!System.IO.File.Exists( helpPath ))
            {
                string ancestorDir = currentPath;
                // Walks up through the parent directories until one is named "src";
                // GetDirectoryName returns null above the root, which ends the loop. For example,
                // from C:\a\src\b\bin it stops at C:\a\src and combines the relative help path
                // onto it.
                while ( ancestorDir != null && System.IO.Path.GetFileName( ancestorDir ) != "src" )
                {
                    ancestorDir = System.IO.Path.GetDirectoryName( ancestorDir );
                }
                if ( ancestorDir != null )
                    helpPath = System.IO.Path.Combine( ancestorDir, @"cftp\manager\src\View\Help\help.xml" );
            }
            // Last resort: a relative path returned without being checked, so callers must test
            // that it exists.
            if ( !System.IO.File.Exists( helpPath ) )
                helpPath = "..\\..\\..\\cftp\\manager\\src\\View\\Help";
            return helpPath;
        }

        /// <summary>
        /// Set size and position
        /// </summary>
        private void RestoreWindowBounds()
        {
            // An empty saved size means no size was stored, so the designer size is kept.
            if ( ManagerSettings.Default.WindowSize != Size.Empty )
            {
                this.Size = ManagerSettings.Default.WindowSize;
            }
            if ( ManagerSettings.Default.WindowState == FormWindowState.Maximized )
            {
                this.Maximize();
            }
            if ( ManagerSettings.Default.WindowLocation != Point.Empty )
            {
                Point p = ManagerSettings.Default.WindowLocation;
                // A saved location is applied only when it lies on a screen; otherwise the default
                // start position stays in effect.
                if ( IsPointOnScreen( p.X, ManagerSettings.Default.WindowLocation.Y ) )
                {
                    // Manual start position is required, or the form would ignore the assigned
                    // Location when first shown.
                    StartPosition = FormStartPosition.Manual;
                    Location = ManagerSettings.Default.WindowLocation;
                }
            }
        }

        /// <summary>
        /// Gets the singleton form-instance
        /// </summary>
        public static MainForm Instance
        {
            get { return currentInstance; }
        }

        /// <summary>
        /// Gets the size of the non-client area
        /// </summary>
        public System.Drawing.Size NonClientArea
        {
            get { return nonClientArea; }
        }

        /// <summary>
        /// Gets a value indicating if the form is closing (or has closed)
        /// </summary>
        public bool IsClosing
        {
            get { return closing; }
        }

        /// <summary>
        /// Gets the help data
        /// </summary>
        public HelpDataSet HelpData
        {
            get { return helpData; }
        }

        /// <summary>
        /// Gets the Edition to display
        /// </summary>
        internal Edition GetEdition()
        {
            return edition;
        }

        /// <summary>
        /// Server-wide (system) events are offered from the Enterprise edition on.
        /// </summary>
        internal EnterpriseDT.Net.FtpServer.Trigger.ServerAccess ServerAccess
        {
            // Enterprise and any edition with a higher enum value get system events; lower
            // editions get none.
            get { return edition >= Edition.Enterprise ? EnterpriseDT.Net.FtpServer.Trigger.ServerAccess.SystemEvents : EnterpriseDT.Net.FtpServer.Trigger.ServerAccess.None; }
        }

        /// <summary>
        /// Sets the Edition to display
        /// </summary>
        internal void ApplyEdition( Edition value )
        {
            // Stored before the refresh, because RefreshLicenseState and UpdateTitle read the
            // field.
            edition = value;
            RefreshLicenseState();
        }

        internal void RefreshLicenseState()
        {
            // Does nothing until the config has a machine server row, since the title and license
            // reads below need it.
            if ( AppState.ServerLink.GetConfig().MachineServerRow == null ) return;

            // Each flag means this edition or any edition with a higher enum value.
            bool isEnterprise = (int)edition >= (int)Edition.Enterprise;
            bool isStandard = (int)edition >= (int)Edition.Standard;
            bool isSpecial  = (int)edition >= (int)Edition.Professional;

            if ( SelectedView != null )
            {
                SelectedView.SetEdition( edition, ShowHelpBrowser );
            }

            // Recaptions the side menu before the individual renames below, so those renames are
            // applied last.
            SetSideMenuCaptions( false );

            // rename menus
            settingsMenuItem.Text = isEnterprise ? "Sites" : "Settings";
            activationMenuItem.Text = isSpecial ? "Licensing" : "Activation";

            // change icons
            licensePage.ImageIndex = isEnterprise ? 12 : 11;

            // show/hide items
            primaryMenuPanel.SuspendLayout();
            // The visibility changes run between SuspendLayout and ResumeLayout, so the flow panel
            // lays out once instead of once per item.
            managementMenuItem.Visible = isEnterprise;
            loggingMenuItem.Visible = isStandard;
            groupsMenuItem2.Visible = isEnterprise;
            legacySettingsMenuItem.Visible = !isEnterprise;
            primaryMenuPanel.ResumeLayout();

            UpdateTitle();

            // Reselects the current item so the view title label picks up a renamed caption and
            // the highlight is reapplied.
            if ( selectedMenuItem != null )
            {
                SelectMenuItem( selectedMenuItem );
            }

            UpdateLicenseStatus();

            try
            {
                LicenseService.ServerLicense license = AppState.ServerLink.GetConfig().MachineServerRow.GetLicense();

                if ( license != null && license.HasExpiryDate() && license.IsTimeLimited() )
                {
                    int days;
                    DateTime date = license.ExpiryDate;
                    // Counts whole calendar days and ignores the time of day. An expiry of
                    // tomorrow gives 1 and "1 day"; a past expiry gives a negative count, shown as
                    // 0 with "days", because only exactly 1 takes the singular.
                    TimeSpan span = date.Date - DateTime.Today;
                    days = span.Days;
                    trialLabel.Text = Math.Max( days, 0 ) + " " + ( days == 1 ? "day" : "days" ) + " ";

                    // Picks one of three suffixes: trial remaining for Professional and above,
                    // time until activation for lower editions, or a migration period when
                    // deactivated.
                    if ( !AppState.ServerLink.GetConfig().IsDeactivated )
                    {
                        if ( isSpecial )
                        {
                            trialLabel.Text += "left in trial";
                            purchaseLink.Text = "Purchasing information";
                            trialLabel.Visible = purchaseLink.Visible = true;
                        }
                        else
                        {
                            trialLabel.Text += "until activation is required";
                            purchaseLink.Text = "Activate Free edition";
                            trialLabel.Visible = purchaseLink.Visible = true;
                        }
                    }
                    else
                    {
                        //Deactivated.
                        trialLabel.Text += "left for migration";
                        trialLabel.Visible = true;
                        // When deactivated, the purchase link stays visible but with empty text.
                        purchaseLink.Text = "";
                        purchaseLink.Visible = true;
                    }
                    // The free-edition link appears only for editions below Professional, and only
                    // on time-limited licenses.
                    freeEditionLink.Visible = !isSpecial;
                }
                else if ( license == null )
                {
                    // With no license, the trial label, purchase link and free-edition link are
                    // all hidden.
                    freeEditionLink.Visible = false;
                    trialLabel.Visible = purchaseLink.Visible = false;
                }
                else
                {
                    trialLabel.Visible = purchaseLink.Visible = false;
                    freeEditionLink.Visible = false;
                }
            }
            catch ( Exception e )
            {
                // A failure here is only logged; the labels keep whatever state they had before.
                logger.Error( "Error while reading license", e );
            }

            // display edition info
            editionMenuItem.Text = edition.ToString();
            // Exactly the drop-down items whose text equals the edition name end up checked; all
            // others are unchecked.
            foreach ( ToolStripMenuItem item in editionMenuItem.DropDownItems )
            {
                item.Checked = item.Text == edition.ToString();
            }

            if ( guideWindow != null )
                guideWindow.ApplyEdition( edition );
        }

        /// <summary>
        /// Displays the license view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActivateLicenseView( object sender, EventArgs e )
        {
            LicenseView.Activate();
        }

        /// <summary>
        /// Selects the view of the given side-menu item and highlights the item
        /// </summary>
        /// <param name="item"></param>
        private void SelectMenuItem( TabSideMenuItem item )
        {
            // set the current view
            mainTabControl.SelectedTabPage = item.View;

            // The view title shows the item's caption upper-cased.
            viewTitleLabel.Text = item.Text.ToUpper();

            // The previous item is reset before the new one is coloured, so reselecting the same
            // item still leaves it highlighted.
            if ( selectedMenuItem != null )
                selectedMenuItem.BackColor = contentPanel.BackColor;

            item.BackColor = selectedMenuColor;

            selectedMenuItem = item;
        }

        /// <summary>
        /// Gets the license view, creating it if necessary
        /// </summary>
        private LicenseView LicenseView
        {
            get
            {
                IView view;
                // On a cache miss the view is built through CreateView; the cast throws if that
                // result is not a LicenseView.
                if ( !viewCache.TryGetValue( typeof( LicenseView ), out view ) )
                {
                    view = CreateView( typeof( LicenseView ) );
                }
                return (LicenseView)view;
            }
        }

        /// <summary>
        /// Updates the window title
        /// </summary>
        /// <returns>The new title</returns>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private string UpdateTitle()
        {
            // For Enterprise and above the title becomes "<server name> (primary) - <base title>",
            // or "(secondary)" when the row is not primary; lower editions get the base title
            // alone.
            if ( (int)edition >= (int)Edition.Enterprise )
            {
                // This local variable hides the captionText field, which is left unchanged.
                string captionText = AppState.ServerLink.GetConfig().MachineServerRow.Name + " (";
                if ( AppState.ServerLink.GetConfig().MachineServerRow.IsPrimary )
                {
                    captionText += "primary";
                }
                else
                {
                    captionText += "secondary";
                }
                this.Text = captionText += ") - " + baseTitle;
            }
            else
            {
                this.Text = baseTitle;
            }
            // Copied into the custom title label, because the captionless form does not draw a
            // caption bar of its own.
            windowTitleLabel.Text = this.Text;
            return this.Text;
        }

        /// <summary>
        /// Gets the context-menu displayed on views
        /// </summary>
        public ContextMenuStrip ViewMenu
        {
            get { return serverContextMenu; }
        }

        /// <summary>
        /// Gets and sets a value indicating if the embedded help-browser is to be shown
        /// </summary>
        internal bool ShowHelpBrowser
        {
            get { return ManagerSettings.Default.ShowHelpBrowser; }
            set
            {
                // The change is detected before the setting is written; the setting and the menu
                // check are always updated, but the view is refreshed only when the value actually
                // changed.
                bool changed = value != ManagerSettings.Default.ShowHelpBrowser;
                ManagerSettings.Default.ShowHelpBrowser = value;
                helpBrowserMenuItem.Checked = value;
                if ( changed && SelectedView != null )
                {
                    SelectedView.SetEdition( edition, value);
                }
            }
        }

        // get the type-name of the IView that is displaying
        // at the moment
        private String GetSelectedViewTypeName()
        {
            if ( currentView == null )
            {
                return null;
            }
            return currentView.GetType().FullName;
        }

        public IView SelectedView
        {
            get
            {
                if ( GetSelectedViewTypeName()  == null )
                {
                    return null;
                }
                // Resolves the current view's type from its full name, then returns the cached
                // view only when that type is a key in the cache; a view that was never cached
                // yields null.
                Type viewType = System.Type.GetType(GetSelectedViewTypeName());
                if ( viewCache.ContainsKey( viewType ) )
                {
                    return viewCache[viewType];
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
