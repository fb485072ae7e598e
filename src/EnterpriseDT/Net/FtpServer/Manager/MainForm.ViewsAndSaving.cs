/*
 * Runs the manager window's presentation and configuration-saving paths: skin colours, the
 * blinking apply indicator, view navigation with a history list, background view building, status
 * and error messages, and the asynchronous save and rollback of the server configuration. Views
 * are created once by CreateView, cached per type in viewCache, displayed by ShowView, and
 * recorded in loadedViews, with selectedViewIndex marking the current history position. Server
 * work runs on worker threads through AsyncRunner.RunBackground or a Sequence, while dialogs and
 * button updates are queued back with AsyncRunner.RunGUI or BeginInvoke. A save disables the apply
 * and purchase buttons, stops polling, and runs on a worker; on failure HandleConfigSaveError
 * retries, keeps the pending edits, or rejects them and restarts polling. Saving is refused while
 * isSelectingTab is false, and HandleServerConnectionError clears that flag on a lost connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraTab;

using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.FileSystem;
using EnterpriseDT.Net.FtpServer.Manager.View.Overview;
using EnterpriseDT.Net.FtpServer.Manager.View.User;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Util;
using EnterpriseDT.Util.License;

using ServerSetup;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager
{
    /// <summary>
    /// Creates a windows form for managing CompleteFTP.
    /// </summary>
    public partial class MainForm : Utility.CaptionlessForm
    {
        // Animate "apply changes" button colour
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BlinkTimerTick(object sender, EventArgs e)
        {
            // Both fonts are created lazily on the first tick and then reused, so later ticks do
            // not allocate a new bold Font. regularFont is captured from whatever font the button
            // has on that first tick.
            if (regularFont == null)
                regularFont = applyButton2.Font;
            if (boldFont == null)
                boldFont = new Font(applyButton2.Font, FontStyle.Bold);
            // While there are unsaved changes the apply button is enabled, so each tick keeps it
            // bold; once it is disabled it reverts to the captured regular font.
            applyButton2.Font = applyButton2.Enabled ? boldFont : regularFont;

            // With changes pending, the separator strip under the content flashes green and
            // statusTimer starts. Without changes, the strip takes the bottom panel colour again
            // and the timer stops.
            if (applyButton2.Enabled)
            {
                separatorPanel.BackColor = Color.LawnGreen;
                statusTimer.Start();
            }
            else
            {
                separatorPanel.BackColor = bottomPanel.BackColor;
                statusTimer.Stop();
            }
        }

        // Restore the indicator colour
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetIndicatorColor(object sender, EventArgs e)
        {
	        // Uses the bottom panel's colour so the separator blends back in. ApplyAccentColor
	        // sets both panels to the same scaled colour.
	        separatorPanel.BackColor = bottomPanel.BackColor;
        }

        // Perform action when a tab page is changed
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The tab's Tag holds a type name relative to the View namespace, so a Tag of
            // Overview.OverviewView would resolve to
            // EnterpriseDT.Net.FtpServer.Manager.View.Overview.OverviewView. Type.GetType without
            // an assembly name searches only the calling assembly and the core library.
            string viewName = this.GetType().Namespace + ".View." + mainTabControl.SelectedTabPage.Tag;
            NavigateHistory(Type.GetType(viewName));
        }

        // Clicked a skin menu item
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSkinMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // DoEvents lets the wait cursor appear before the skin switch, which can take a
                // moment to repaint every control.
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                // Each skin menu item must carry the skin name in its Tag. The chained assignment
                // applies the skin immediately and also stores it in the user settings for the
                // next start.
                ToolStripItem item = (ToolStripItem)sender;
                lookAndFeel.LookAndFeel.SkinName = Properties.Settings.Default.SkinName = item.Tag.ToString();
                ApplySkinColors();
            }
            finally
            {
                // Restoring the cursor in finally keeps the wait cursor from sticking if applying
                // the skin throws.
                this.Cursor = Cursors.Default;
            }
        }

        // Update the color scheme for various controls
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplySkinColors()
        {
            // Each known skin maps to a body colour that the other chrome colours are derived
            // from. An unrecognised skin name matches no case, so the previous accent colours stay
            // in place.
            switch (lookAndFeel.LookAndFeel.SkinName)
            {
                case "CFTPSkin":
                    ApplyAccentColor(Color.White);
                    break;

                case "Money Twins":
                    ApplyAccentColor(Color.FromArgb(255, 227, 241, 254));
                    break;

                case "Caramel":
                    ApplyAccentColor(Color.FromArgb(255, 247, 245, 241));
                    break;

                case "Lilian":
                    ApplyAccentColor(Color.FromArgb(255, 215, 188, 213));
                    break;

                case "DevExpress Style":
                    ApplyAccentColor(Color.Silver);
                    break;

                case "iMaginary":
                    ApplyAccentColor(Color.FromArgb(255, 174, 242, 122));
                    break;

                case "Blue":
                    ApplyAccentColor(Color.FromArgb(255, 227, 239, 255));
                    break;

                case "Black":
                    ApplyAccentColor(Color.FromArgb(255, 96, 96, 97));
                    break;
            }

        }

        // Set the colour scheme for various controls.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyAccentColor(Color bodyColor)
        {
            // The content area and the sidebar share the body colour, and every other shade below
            // is derived from it. For example, the title bar and window buttons use 75% of it, so
            // white (255,255,255) becomes (191,191,191).
            contentPanel.BackColor = sidebarPanel.BackColor = bodyColor;

            windowTitleLabel.BackColor = closeButton.BackColor = minimizeButton.BackColor = maximizeButton.BackColor
                = ScaleColor(bodyColor, 75);

            // Text on the title bar and the side menu switches to white when the body colour is
            // dark. The Black skin's (96,96,97) averages 96.3, which is about 37.8% and below 50,
            // so it gets white text. White is 100% and gets black text.
            Color pageBarForeColor = CalculateBrightnessPercent(bodyColor) < 50 ? Color.White : Color.Black;
            windowTitleLabel.ForeColor = menuIcon.UnhighlightedColor = pageBarForeColor;

            selectedMenuColor = ScaleColor(bodyColor, 90);

            // Only the currently selected side menu item gets the 90% shade; all the others match
            // the content panel so the selection stands out.
            foreach (TabSideMenuItem item in sideMenuItems)
            {
                item.UnhighlightedColor = pageBarForeColor;
                item.BackColor = item != selectedMenuItem ? contentPanel.BackColor : selectedMenuColor;
            }

            // A new pen and brush are created on every skin change. PaintTopBorder and PaintCorner
            // read them, so they must exist before those panels first paint. The brush uses
            // headerPanel's colour, which this method does not change.
            separatorPen = new Pen(windowTitleLabel.BackColor);

            contentPanel2.BackColor = bottomPanel.BackColor = separatorPanel.BackColor = ScaleColor(bodyColor, 85);
            arrowBrush = new SolidBrush(headerPanel.BackColor);

            // The corner drawing depends on separatorPen and arrowBrush, so the panel must repaint
            // to pick up the new colours.
            bottomPanel.Invalidate();  // trigger repaint of triangles
        }

        // Recalculate the triangular points of the panel corner.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bottomPanel_Resize(object sender, EventArgs e)
        {
            // The corner shapes are sized from the panel's current height and width, so they are
            // recomputed whenever the panel is resized.
            UpdateCornerGeometry();
        }

        /// <summary>
        /// Builds the filled triangle and the outline drawn by PaintCorner. For a panel 20 high and
        /// 300 wide, the triangle is (0,0),(20,20),(0,20) closed back to (0,0), and the chevron
        /// runs from (0,0) diagonally to (19,19) and then along the bottom edge to (299,19).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCornerGeometry()
        {
            // The fourth point repeats the first so the polygon is explicitly closed.
            trianglePoints = new Point[4];
            trianglePoints[0] = new Point(0, 0);
            trianglePoints[1] = new Point(bottomPanel.Height, bottomPanel.Height);
            trianglePoints[2] = new Point(0, bottomPanel.Height);
            trianglePoints[3] = new Point(0, 0);

            chevronPoints = new Point[3];
            chevronPoints[0] = new Point(0, 0);
            // Subtracting 1 keeps the outline inside the panel, since the last visible pixel row
            // and column are at Height-1 and Width-1.
            chevronPoints[1] = new Point(bottomPanel.Height - 1, bottomPanel.Height - 1);
            chevronPoints[2] = new Point(bottomPanel.Width - 1, bottomPanel.Height - 1);
        }

        // Paint the border at the top of the page
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PaintTopBorder(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel line across the full width of whichever control raised the event,
            // so the same handler can serve several panels.
            e.Graphics.DrawLine(separatorPen, new Point(0, 0), new Point(((Control)sender).Width, 0));
        }

        // Paint the triangles of the panel corner
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PaintCorner(object sender, PaintEventArgs e)
        {
            // The fill is drawn first and the chevron second, so the line stays visible on top of
            // the triangle.
            e.Graphics.FillPolygon(arrowBrush, trianglePoints);
            e.Graphics.DrawLines(separatorPen, chevronPoints);
        }

        // Scale an RGB colour
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Color ScaleColor(Color color, int percent)
        {
            // Integer arithmetic truncates, so scaling 100 by 85% gives 85 and 255 by 85% gives
            // 216 rather than 216.75. Alpha is forced to opaque. A percent above 100 could push a
            // channel past 255, which Color.FromArgb rejects.
            return Color.FromArgb(255,
                color.R * percent/100,
                color.G * percent/100,
                color.B * percent/100);
        }

        // Return the brightness of a colour as a percentage.  100% = white. 0% = black.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double CalculateBrightnessPercent(Color color)
        {
            // Uses a plain average of the three channels with no perceptual weighting, so pure red
            // (255,0,0) scores about 33.3%, the same as pure blue.
            return (color.R + color.G + color.B) / 3.0 / 255.0 * 100;
        }

        // Update the checked state of menu items
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void mainMenu_Opened(object sender, EventArgs e)
        {
            // Ticks the menu item whose Tag equals the active skin name. Every drop-down item must
            // be a ToolStripMenuItem with a non-null Tag, because the loop casts each item and
            // calls Tag.ToString().
            foreach (ToolStripMenuItem item in showMenuItem.DropDownItems)
                item.Checked = lookAndFeel.LookAndFeel.SkinName == item.Tag.ToString();
        }

        // Display a form for exploring the configuration
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowTesterForm(object sender, EventArgs e)
        {
            // The tester window is given this form so it can inspect and drive the manager's
            // views.
            new Tester(this).Show();
        }


        // Run the screenshot tests
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunScreenshotTests(object sender, EventArgs e)
        {
            // The second argument selects the screenshot test set. RunAll(true) starts those tests
            // as soon as the window is shown.
            Tester wnd = new Tester(this, "TakeScreenshots");
            wnd.Show();
            wnd.TestForm.RunAll(true);
        }

        // Offer to add a user if there are none yet
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAddUserPromptIfNeeded()
        {
            // The ready notification is marked as done before the user count is checked, so it is
            // recorded even when the method returns early.
            Properties.Settings.Default.NotifiedServerReady = true;

            // Counts the users visible for the current edition. Any user at all means clients can
            // already connect, so no prompt is shown.
            int userCount =
                AppState.ServerLink.GetConfig().User.GetFilteredUserList(
                    GetEdition(), false).Length;
            if (userCount > 0)
                return;

            if (
                new MsgBox()
                {
                    Title = "Add User?",
                    Text =
                        "CompleteFTP is now running but a user must be added before any clients can connect.",
                    Buttons = MessageBoxButtons.OKCancel,
                    Button1Text = "Add a user",
                    Button2Text = "Not now",
                    Icon = MessageBoxIcon.Asterisk,
                }.ShowDialog(this) != DialogResult.OK)
                return;

            // The connection instructions appear only if the add-user flow actually produced a
            // user; cancelling it returns null and ends the flow.
            if (ConfigBuilder.SelectNewUser(this) != null)
                ShowConnectionInstructions();
        }

        // Show the user how clients may connect to the server.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowConnectionInstructions()
        {
            // The dialog starts 250 pixels high and grows by 50 for the client guide links and by
            // 60 for the sharing paragraph, so it can reach 360.
            int height = 250;

            // Protocols are read from the first non-system site only, so other sites' settings do
            // not affect the listed protocols.
            ConfigDataSet.SiteRow siteRow = ConfigBuilder.GetFirstNonSystemSite();

            List<string> supportedProtocols = new List<string>();

            // A protocol is listed only if the site enables it and the edition includes it. SFTP
            // needs Standard or above; SCP, SSH, HTTP and HTTPS need Professional or above. For
            // example, a Standard edition with FTP and SFTP enabled lists just those two.
            if (siteRow.FTPEnabled) supportedProtocols.Add("FTP");
            if (siteRow.FTPSEnabled) supportedProtocols.Add("FTPS");
            if (siteRow.SFTPEnabled && GetEdition() >= Edition.Standard) supportedProtocols.Add("SFTP");
            if (siteRow.SCPEnabled && GetEdition() >= Edition.Professional) supportedProtocols.Add("SCP");
            if (siteRow.SSHTerminalEnabled && GetEdition() >= Edition.Professional)
                supportedProtocols.Add("SSH");
            if (siteRow.HTTPEnabled && GetEdition() >= Edition.Professional) supportedProtocols.Add("HTTP");
            if (siteRow.HTTPSEnabled && GetEdition() >= Edition.Professional) supportedProtocols.Add("HTTPS");

            // The text names the apply button using its current caption, because the new user is
            // not on the server until the changes are applied.
            string html = "<html>\n<body>\n<p>Please click '" + applyButton2.Text + "' to send your changes to the server.</p>" +
                          "<p>After that you may connect using any client application that supports any of the following protocols: " +
                          CommaSeparatedList.ToString(supportedProtocols, ", ", "<b>", "</b>") + ".</p>\n";

            string filezillaHtmlFile = @"gettingstartedfilezilla.html";
            string winscpHtmlFile = @"gettingstartedwinscp.html";
            string htmlDir = Path.Combine(GetDocFolder(), "html");

            string filezillaPath = Path.Combine(htmlDir, filezillaHtmlFile);
            string winscpPath = Path.Combine(htmlDir, winscpHtmlFile);

            // The guide paragraph is added only when both guide files are present in the
            // documentation's html folder, so the dialog never links to a missing guide.
            if (File.Exists(filezillaPath) && File.Exists(winscpPath))
            {
                html += string.Format(
                        "<p>You may like to view our guides describing how to connect using the free clients, <a href='http://file/{0}'>FileZilla</a> or <a href='http://file/{1}'>WinSCP</a>.</p>",
                        filezillaHtmlFile, winscpHtmlFile);

                height += 50;
            }

            if (siteRow.SharingEnabled && GetEdition() >= Edition.Professional)
            {
                html +=
                    "<p>File-sharing is enabled. You can try out this feature by installing the <a href='http://localhost/Share/Help/en/html/index.html'>CompleteBox</a> Windows file-sharing client.</p>\n";

                height += 60;
            }

            html += "</body>\n</html>\n";

            // BeginInvoke defers the dialog until the current message has been handled, so it
            // opens after the add-user flow has fully returned instead of being nested inside it.
            BeginInvoke(new MethodInvoker(
                       delegate
                       {
                           new FileFormDialog()
                           {
                               Config = AppState.ServerLink.GetConfig(),
                               Width = 500,
                               Height = height,
                               Text = Text,
                               Title = "Next Steps",
                               Icon = this.Icon,
                               Caption = "Server",
                               Html = html,
                           }.ShowDialog(this);
                       }));
        }

        // Go to the view at the given history index.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GoToViewAt(int viewIndex)
        {
            // Moves the history position without changing loadedViews, so back and forward
            // navigation keep the list intact. The view is shown by its runtime type's full name.
            this.selectedViewIndex = viewIndex;
            NavigateToViewByName(loadedViews[viewIndex].GetType().FullName);
        }

        // Select the view of the given type
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal T GetView<T>()
        {
            // Goes through NavigateHistory, so requesting a view also records it in the history.
            // The cast goes through object because IView cannot be cast directly to an
            // unconstrained T; a T that the view does not implement throws InvalidCastException.
            return (T)(object)NavigateHistory(typeof(T));
        }

        // Select the view of the given type, creating an instance of it
        // as need be, and record it in the history.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IView NavigateHistory(Type viewType)
        {
            // Already showing this view
            string currentViewType = GetSelectedViewTypeName();
            // Asking for the view already on screen changes neither the display nor the history.
            if (currentViewType == viewType.FullName)
                return SelectedView;

            // Hiding or opening can be vetoed by the views, so the selected type is read again
            // afterwards instead of assuming the switch happened.
            NavigateToViewByName(viewType.FullName);

            // Handle history
            selectedViewIndex++;
            // Moving to a new view after stepping back discards the forward entries. For example,
            // with history [A,B,C] at index 0 (A), navigating to D raises the index to 1, trims
            // the list to [A], then appends D to give [A,D]. If the selection did not change, the
            // list is left alone but the index still advances.
            if (selectedViewIndex < loadedViews.Count && GetSelectedViewTypeName() != currentViewType)
            {
                while (loadedViews.Count > selectedViewIndex)
                    loadedViews.RemoveAt(loadedViews.Count - 1);
            }
            if (selectedViewIndex >= loadedViews.Count)
                loadedViews.Add(SelectedView);

            return SelectedView;
        }

        // Build the remaining views while the application is idle.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildViewsWhenIdle(object sender, EventArgs e)
        {
            // The flag stops this Idle handler from re-entering itself. Building a view or showing
            // a dialog can pump messages and raise Idle again before the current pass finishes.
            if (isBuildingViews)
                return;

            try
            {
                isBuildingViews = true;

                // The overview is always completed first and on its own idle pass. The method
                // returns without starting any other view in that pass.
                if (overviewView != null && !overviewView.IsBuilt)
                {
                    overviewView.Build();

                    // Show the tester in test mode
                    if (overviewView.IsBuilt && AppState.IsTestMode)
                        ShowTesterForm(sender, e);
                    return;
                }

                // Search for first view that hasn't been created
                Type unbuiltViewType = null;
                // Only one view is built per idle event so the interface stays responsive; the key
                // order of type2PageMap decides the build order.
                foreach (Type type in type2PageMap.Keys)
                {
                    // A type counts as handled once viewCache has a key for it, even if the stored
                    // value is null.
                    if (!viewCache.ContainsKey(type))
                    {
                        unbuiltViewType = type;
                        break;
                    }
                }

                // Building stops at the first unbuilt type, so when that is UserManView or
                // FileSysManView, neither it nor any type after it in type2PageMap is built in the
                // background. Those views are created only when ShowView first opens them, and the
                // idle handler stays attached.
                if (unbuiltViewType == typeof(UserManView) || unbuiltViewType == typeof(FileSysManView))
                    return;

                // After a failure the entry is set to null so later passes move on to the next
                // type instead of retrying the failed one forever.
                if (unbuiltViewType != null)
                {
                    try
                    {
                        CreateView(unbuiltViewType);
                    }
                    catch (Exception ex)
                    {
                        viewCache[unbuiltViewType] = null;
                        MsgBox.ShowAndLog(this, "An error occurred while the user interface (" +
                                                unbuiltViewType.Name +
                                                ") was being initialized.  Please report it to EnterpriseDT support (support@vendor.example).",
                                          "Interface Initialization Error", ex, logger);
                    }
                }
                else
                {
                    // Every view in type2PageMap now has a cache entry, so idle building is finished.
                    Application.Idle -= BuildViewsWhenIdle;
                }
            }
            finally
            {
                // Clearing the flag in finally allows later idle events to continue building, even
                // after an early return or an exception.
                isBuildingViews = false;
            }
        }

        // View has been selected by name, so display it
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NavigateToViewByName(string viewName)
        {
            // Returns without doing anything when the named view is already selected, so repeated
            // requests do not hide and reopen it.
            if (viewName == GetSelectedViewTypeName())
                return;

            try
            {
                Type viewType = Type.GetType(viewName);
                // Type.GetType returns null for an unknown name, and that case is reported as an
                // unimplemented view instead of being passed to ShowView.
                if (viewType == null)
                {
                    MsgBox.Show(this, "View not implemented: " + viewName, "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                    return;
                }
                ShowView(viewType);
            }
            catch (Exception ex)
            {
                // Errors raised while hiding, creating or opening a view are logged and shown, and
                // not passed back to the navigation caller.
                logger.Error(ex);
                MsgBox.ShowAndLog(this, ex, logger);
            }
        }

        // First time a view is shown, build the control panel and put it on top
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowView(Type viewClass)
        {
            // Hide current view if allowed
            if (currentView != null && !currentView.HideView())
                return;

            // Create view instance if it doesn't already exist
            bool needInit = !viewCache.ContainsKey(viewClass);
            // Views are created lazily. The first request builds and initialises the instance;
            // later requests reuse the cached one.
            if (needInit)
                CreateView(viewClass);

            // Show view if approved
            IView view = viewCache[viewClass];

            // The incoming view can refuse to open. In that case the outgoing view has already
            // been hidden, and currentView and the tab contents stay as they were.
            if (view.OpenView())
            {
                // The window handle is forced only on the first display of a freshly created view.
                if (needInit)
                    view.Control.CreateControl();

                // The edition is pushed each time the view is shown, so views reflect the current
                // licence level.
                view.SetEdition(edition, ShowHelpBrowser);
                ActivateViewByType(viewClass);

                // Set current view
                currentView = view;

                XtraTabPage currentTabPage = mainTabControl.SelectedTabPage;

                // The view's control is added to the selected tab page only once, docked to fill
                // it. After that it is just brought to the front.
                if (!currentTabPage.Controls.Contains(view.Control))
                {
                    view.Control.Dock = DockStyle.Fill;
                    currentTabPage.Controls.Add(view.Control);
                }

                // The help browser menu entry is hidden on the overview and shown for all other
                // views.
                helpBrowserMenuItem.Visible = !(view is OverviewView);

                view.Control.BringToFront();

                // The help topic is the view's class name, so each view opens its own help page.
                if (view.HelpBrowser != null)
                    view.HelpBrowser.Topic = view.GetType().Name;

                ActivateViewByType(viewClass);
            }
        }

        // Create and initialise a view
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IView CreateView(Type viewClass)
        {
            // The view type must have a public parameterless constructor and implement IView, or
            // the creation or the cast throws.
            IView view = (IView)Activator.CreateInstance(viewClass);
            // The instance is cached before InitializeView runs, so if initialisation throws, the
            // cache still holds the partly set up view. BuildViewsWhenIdle replaces such an entry
            // with null.
            viewCache[viewClass] = view;
            view.InitializeView();

            // Keeps a direct reference to the overview so BuildViewsWhenIdle can finish building
            // it before any other view.
            if (view is OverviewView)
                overviewView = (OverviewView)view;

            return view;
        }

        /// <summary>
        /// While polling is on, the activate link turns red, starts hidden, and animationTimer is
        /// enabled. With polling off, it is shown in blue and the timer stops.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetConnectionLinkState(bool bPollingOn)
        {
            if (bPollingOn)
            {
                activateLink.LinkColor = Color.Red;
                activateLink.Visible = false;
            }
            else
            {
                activateLink.LinkColor = Color.Blue;
                activateLink.Visible = true;
            }

            animationTimer.Enabled = bPollingOn;
        }

        // Blink the link
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleLinkVisibility(object sender, EventArgs e)
        {
            // Each call flips the link between shown and hidden, which produces the blinking
            // effect while polling is on.
            activateLink.Visible = !activateLink.Visible;
        }

        // Restore the link
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateLinkVisibility()
        {
            // The link is visible only on a tab whose Tag contains Overview and only once the
            // overview has been customised.
            activateLink.Visible = mainTabControl.SelectedTabPage.Tag.ToString().Contains("Overview") && Properties.Settings.Default.OverviewCustomized;
        }

        // Show a status message for a while.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowFlashMessage(string message, bool bold, int millis)
        {
            // Three steps run in order: the message is set on the GUI thread, the wait happens on
            // a worker thread so the window stays responsive, and OnSequenceStep then runs back on
            // the GUI thread.
            new Sequence().OnGuiThread(new AsyncAction(delegate(Sequence seq) { SetStatusText(message, bold); }))
                .OnWorkerThread(new AsyncAction(delegate(Sequence seq) { Thread.Sleep(millis); }))
                .OnGuiThread(new AsyncAction(OnSequenceStep)).Execute();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetStatusText(string message, bool bold)
        {
            // A new Font is created only when the bold state actually changes, so repeated
            // messages with the same weight reuse the existing font.
            if (productLabel.Font.Bold != bold)
                productLabel.Font = new Font(productLabel.Font, bold ? FontStyle.Bold : FontStyle.Regular);
            productLabel.Text = message;
        }

        // Show the connection details.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateConnectionStatus()
        {
            // Placeholders 0 to 2 are user, host and port. Enterprise edition and above add a
            // fourth placeholder in parentheses. The values are filled in by ConnectionInfoMessage
            // on the GUI thread.
            string statusFormat = "{0}@{1}:{2}";

            if (edition >= Edition.Enterprise)
                statusFormat += " ({3})";

            SecureFTPConnection cxn = AppState.ServerLink.Connection;

            ConnectionInfoMessage info = new ConnectionInfoMessage();
            info.format = statusFormat;
            info.connection = cxn;
            info.owner = this;
            AsyncRunner.RunGUI(new Runner(info.ShowConnectionInfo));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowErrorOnGui(string errorMessage, Exception ex)
        {
            AsyncRunner.RunGUI(delegate
                       {
                           // When no message is given, a usage restriction exception with code
                           // EXCEEDED or SUSPENDED supplies its own explanation. Any other
                           // exception with a null message shows nothing.
                           if (errorMessage == null && ex is UsageRestrictionException &&
                               ((UsageRestrictionException)ex).ErrorCode == UsageRestrictionException.EXCEEDED)
                               errorMessage =
                                   "It appears that your account is currently exceeding the allowed data allowance or monthly volume restriction.\n" +
                                   "Please contact your system administrator to resolve this issue.  Once this is done the\n" +
                                   "account will be restored.";

                           if (errorMessage == null && ex is UsageRestrictionException &&
                               ((UsageRestrictionException)ex).ErrorCode == UsageRestrictionException.SUSPENDED)
                               errorMessage =
                                   "It appears that your account has been suspended.  Please contact your system\n" +
                                   "administrator to resolve this issue.  Once this is done the account will be restored.";

                           if (errorMessage != null)
                           {
                               // The warning icon is loaded from the application folder if the
                               // file exists; otherwise the error button gets no image.
                               string iconPath = Path.Combine(Application.StartupPath, "bmp64/Warning64.png");
                               Icon icon = File.Exists(iconPath) ? Icon.ExtractAssociatedIcon(iconPath) : null;
                               MsgBox box = new MsgBox
                                   {
                                       Title = "Server Error",
                                       Text = errorMessage,
                                       Buttons = MessageBoxButtons.OK,
                                       Icon = MessageBoxIcon.Error,
                                       Exception = ex
                                   };
                               toolTip.SetToolTip(errorButton, errorMessage);
                               errorButton.BackgroundImage = icon != null ? icon.ToBitmap() : null;
                               // The dialog is kept in the button's Tag so ShowPendingMessageBox
                               // can reopen the same message later. The icon is cleared when the
                               // dialog closes, but the Tag keeps the box.
                               errorButton.Tag = box;

                               try
                               {
                                   box.ShowDialog(this);
                               }
                               finally
                               {
                                   errorButton.BackgroundImage = null;
                               }
                           }
                       });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueDebugLevelCheck()
        {
            // Only queues CheckDebugLevel onto the GUI thread, so it can be called from any
            // thread.
            AsyncRunner.RunGUI(new Runner(CheckDebugLevel));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowPendingMessageBox(object sender, EventArgs e)
        {
            // Does nothing unless an error dialog was previously stored in the Tag by
            // ShowErrorOnGui.
            if (errorButton.Tag is MsgBox)
                ((MsgBox)errorButton.Tag).ShowDialog(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginSaveConfig()
        {
            // The cast selects the callback overload and passes no callback.
            BeginSaveConfig((ConfigSaveHandler)null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginSaveConfig(ConfigSaveHandler callback)
        {
            // A false isSelectingTab blocks every save with a connection-down message.
            // HandleServerConnectionError clears the flag when the connection is lost.
            if (!isSelectingTab)
            {
                MsgBox.Show(this,
                            "The connection with the server is down.  Please verify that the CompleteFTPService is running on the server.",
                            "Server Connection Down", MessageBoxIcon.Error);
                return;
            }

            // The status text is set directly, so this must be called on the GUI thread.
            SetStatusText("Applying changes...", true);

            // Desensitise the buttons
            applyButton2.Enabled = purchaseButton.Enabled = false;
            // Both buttons are disabled before the worker starts, so a second save cannot begin
            // while one is running. DisplaySaveProgress queues StopPolling onto the GUI thread.
            DisplaySaveProgress();

            // Saves configuration and source code on a worker thread; the callback, if any, is
            // told there too.
            ConfigSaveOperation operation = new ConfigSaveOperation();
            operation.owner = this;
            operation.callback = callback;
            AsyncRunner.RunBackground(new Runner(operation.SaveConfiguration));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnConfigSaveError(object sender, ConfigSaveErrorEventArgs e)
        {
            // Adapts the event form of a save error to the shared handler.
            HandleConfigSaveError(e.IsFatal, e.Exception);
        }

        // Handle an unsuccessful config save
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HandleConfigSaveError(ConfigSaveException ex)
        {
            // Unwraps the save exception and passes on the underlying cause together with its
            // fatal flag.
            HandleConfigSaveError(ex.IsFatal, ex.InnerException);
        }

        // Handle an unsuccessful config save
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HandleConfigSaveError(bool isFatal, Exception ex)
        {
            AsyncRunner.RunGUI(delegate
                       {
                           // Non-fatal errors are split by exception type. Only I/O errors offer a
                           // retry, validation errors keep the pending edits, and all others roll
                           // back and restart polling.
                           if (!isFatal)
                           {
                               if (ex is IOException)
                               {
                                   MsgBox box = new MsgBox();

                                   // The two cases are told apart by the exception's message text.
                                   // The disk-space case offers only Continue, while the other I/O
                                   // case offers Try Again or Abandon.
                                   if (ex.Message.Contains("Not enough space"))
                                   {
                                       box.Title = "Save Failed";
                                       box.Text =
                                           "Changes cannot be saved because there is not enough space on disk.  Please free some space.";
                                       box.Button1Text = "Continue";
                                       box.Icon = MessageBoxIcon.Warning;
                                       box.Exception = ex;
                                   }
                                   else
                                   {
                                       box.Title = "Save Warning";
                                       box.Text =
                                           "Changes cannot be saved because an error occurred accessing the configuration file OR the process restart was not successful.  Please free some space on disk and try again.";
                                       box.Button1Text = "Try Again";
                                       box.Button2Text = "Abandon";
                                       box.Icon = MessageBoxIcon.Warning;
                                       box.Exception = ex;
                                   }

                                   // Only an OK result starts a fresh save; any other result
                                   // rejects the pending changes and restarts polling.
                                   if (DialogResult.OK == box.ShowDialog(this))
                                       BeginSaveConfig();
                                   else
                                       RollBackChanges(true, true);
                               }
                               else if (ex is MergeConflictException || ex is EmailChangeDeniedException ||
                                        ex is DispatcherException)
                               {
                                   RollBackChanges(true, true);
                               }
                               else if (ex is FileSystemValidationException)
                               {
                                   // Invalid settings are reported without a rollback, so the
                                   // user's edits stay in place for correction.
                                   MessageBox.Show(this,
                                                   "Cannot save changes due to invalid settings.\n" + ex.Message,
                                                   "Cannot Save", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                               }
                               else
                               {
                                   RollBackChanges(true, true);
                               }
                           }
                           else if (ex is DeadlockException)
                           {
                               // The conflict report from the exception is appended to the text,
                               // so the user can see what clashed before the changes are
                               // discarded.
                               string conflicts = ((DeadlockException)ex).ConflictReport;
                               new MsgBox
                                   {
                                       Title = "Conflicting Changes Detected",
                                       Text =
                                           "Your changes have been abandoned because they conflict with changes that\n" +
                                           "another administrator is making.  Going forward your interface should\n" +
                                           "now work correctly.  Conflicting changes are usually performed\n" +
                                           "intentionally by different administrators.\n\n" +
                                           "Conflicting changes are:\n" + conflicts,
                                       Button1Text = "&OK",
                                       Exception = ex,
                                       Icon = MessageBoxIcon.Warning
                                   }.ShowDialog(this);
                               RollBackChanges(true, true);
                           }
                           else
                           {
                               // Any other fatal error rejects the changes but does not restart
                               // polling.
                               RollBackChanges(true, false);
                           }
                       });
        }

        // Fail over to a new primary server
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PromoteToPrimary()
        {
            // BeginPromoteToPrimary runs on the GUI thread first, then PromoteServer runs on a
            // worker thread, so the window is not blocked during the failover.
            AsyncRunner.NewSequence().OnGuiThread(new AsyncAction(BeginPromoteToPrimary))
                .OnWorkerThread(new AsyncAction(PromoteServer)).Execute();
        }

        // Show user a dialog
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginShowMessage(string message, Exception ex)
        {
            // Always uses the title Error and the error icon.
            ShowMessageOnGui(message, "Error", ex, MessageBoxIcon.Error);
        }

        // Show user a dialog
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginShowMessage(string message, string title, MessageBoxIcon icon)
        {
            // Passes no exception, so none of the suppression rules in ShowMessageOnGui apply.
            ShowMessageOnGui(message, title, null, icon);
        }

        // Show user a dialog
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowMessageOnGui(string message, string title, Exception ex, MessageBoxIcon icon)
        {
            AsyncRunner.RunGUI(delegate
                       {
                           // Some exceptions show no dialog at all: an admin password change
                           // flagged as Primary, an invalid asynchronous state, and a missing
                           // native DLL.
                           if (ex is AdminPasswordChangeException && ((AdminPasswordChangeException)ex).Primary)
                               return;

                           if (ex is InvalidAsynchronousStateException)
                               return;

                           if (ex is DllNotFoundException)
                               return;

                           MsgBox box = new MsgBox();
                           box.Icon = icon;
                           box.Title = title;
                           box.Text = message;
                           box.Exception = ex;
                           box.Button1Text = "&OK";
                           box.ShowDialog(this);
                       });
        }

        // Create a string representation of the modified rows in the data set
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildChangeSummary(ConfigDataSet ds)
        {
            StringBuilder buf = new StringBuilder();
            // GetChanges returns null when nothing in the data set has been modified, which gives
            // an empty summary.
            DataSet subset = ds.GetChanges();

            // Nothing to report
            if (subset == null)
                return "";

            // Writes one line per changed table with its count of added, deleted and modified
            // rows, using a plural only above one. For example, a table named Sites with 1 changed
            // row gives "Sites (1 change)", and with 3 rows gives "Sites (3 changes)".
            foreach (DataTable table in subset.Tables)
            {
                // Get added, deleted, altered rows
                if (table.GetChanges() == null)
                    continue;

                DataRowCollection rows = table.GetChanges().Rows;
                if (rows != null && rows.Count > 0)
                    buf.AppendFormat("{0} ({1} change{2})\n", table.TableName, rows.Count, (rows.Count > 1 ? "s" : ""));
            }

            return buf.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RefreshGuiState()
        {
            // Queues StartPolling onto the GUI thread, so it is safe to call from a worker.
            AsyncRunner.RunGUI(new Runner(StartPolling));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DisplaySaveProgress()
        {
            // Queues StopPolling onto the GUI thread, so the status poll does not run alongside a
            // save or a reconnect.
            AsyncRunner.RunGUI(new Runner(StopPolling));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshInBackground(object sender, EventArgs e)
        {
            // Polling is stopped first, and the server reconnect then runs on a worker thread.
            DisplaySaveProgress();
            AsyncRunner.RunBackground(new Runner(ConnectToServer));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RollBackChanges(bool runInBackground, bool restartPollingWhenComplete)
        {
            // Rejecting changes restores the data set to its last accepted state. A failure there
            // is logged as a warning and does not stop the button update or the polling restart.
            Runner worker = delegate
                                {
                                    try
                                    {
                                        AppState.ServerLink.GetConfig().RejectChanges();
                                    }
                                    catch (Exception ex)
                                    {
                                        logger.Warn("Rollback failed", ex);
                                    }

                                    // The apply buttons are reset on the GUI thread to a
                                    // no-changes state, whichever thread ran the rollback.
                                    AsyncRunner.RunGUI(delegate { new ApplyButtonUpdater { owner = this, hasChanges = false }.UpdateButtons(); });

                                    if (restartPollingWhenComplete)
                                    {
                                        AppState.ServerLink.RequestPoll(
                                            PollRequest.NormalPoll);
                                        // The main window's own poll of the sites' status
                                        // starts again too.
                                        RefreshGuiState();
                                    }
                                };

            // With runInBackground false, the rollback runs synchronously on the calling thread.
            if (runInBackground)
                AsyncRunner.RunBackground(worker);
            else
                worker();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleServerConnectionError(Exception ex)
        {
            string message, title;

            // Every connection error is logged before its kind is checked.
            logger.Error(ex);

            message = null;
            title = null;

            // Merge conflict - inform user their changes have been rejected
            if (ex is MergeConflictException)
            {
                // Abandon changes
                AppState.ServerLink.GetConfig().RejectChanges();

                // A merge conflict discards the local edits immediately. The warning is only
                // queued onto the GUI thread, so it appears after the rollback has happened.
                message =
                    "Sorry.  Changes have arrived from the server that conflict with the ones you've just made.  It's" +
                    " therefore necessary to abandon your changes.  This should only happen very rarely.  Please contact support if" +
                    " it happens often.";
                title = "Conflicting Changes Detected";
                BeginShowMessage(message, title, MessageBoxIcon.Warning);
            }
            else
            {
                // Fatal connection problem
                SetStatusText("Connection to server lost", true);
                // Clearing this flag makes BeginSaveConfig refuse later saves with the
                // connection-down message.
                isSelectingTab = false;
            }

            // In both branches the apply buttons end up showing that there is nothing to save.
            AsyncRunner.RunGUI(delegate { new ApplyButtonUpdater { owner = this, hasChanges = false }.UpdateButtons(); });
        }
    }
}
