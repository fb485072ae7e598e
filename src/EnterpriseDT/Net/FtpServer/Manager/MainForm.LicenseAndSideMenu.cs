/*
 * Handles several parts of the manager's main window: the busy overlay, the licence banner and tab
 * choice, side-menu hover behaviour and panel borders, and importing users, groups and folders
 * from another FTP server's XML configuration file. Licence and log-level state are read from the
 * configuration returned by AppState.ServerLink.GetConfig(). Hover handlers record the highlighted
 * menu item and hovered control button in fields, and OnHideMenusTick later clears them once the
 * cursor has left. The import parses the chosen file and asks for confirmation. It then adds
 * folders, then groups, then users, so each user can be linked to a group that already exists and
 * given a home folder under the first non-system site's default home directory.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;

using DevExpress.XtraEditors.Repository;

using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Overview;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Util.License;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using DirectoryUtilities;
using SessionState;


namespace EnterpriseDT.Net.FtpServer.Manager
{	
	public partial class MainForm : CaptionlessForm
	{
        /// <summary>
        /// Disabling the form starts busyTimer, and re-enabling hides the overlay and stops the
        /// timer. Nothing happens when Enabled already equals the requested value, so repeated
        /// calls with the same value do not restart the timer.
        /// </summary>
        private void SetBusyState(bool enabled)
        {
			if (Enabled != enabled)
			{
                Enabled = enabled;
                
                if (enabled)
                {
                    // hide the waiting panel
                    overlayPanel.Visible = false;
                    overlayPanel.SendToBack();

	                busyTimer.Stop();
                }
                else
                {
                    busyTimer.Start();
                }
			}
		}


        /// <summary>
        /// Chooses at most one tab page for contentTabs from the licence state and hides the tabs
        /// when none is chosen. A registered licence only leads to a page when it is a non-trial
        /// licence on a deactivated configuration with Edition above zero.
        /// </summary>
        private void UpdateLicenseStatus()
        {
            LicenseService.ServerLicense license = AppState.ServerLink.GetConfig().MachineServerRow.GetLicense();
            XtraTabPage page = null;

            if (license != null) 
            {
                // Corporate licences append the company name to the rebuilt window title, for
                // example "<title> - <company>".
                if (license.LicenseType == LicenseType.Corporate)
                {
                    string caption = UpdateTitle();
                    Text = caption + " - "  + license.GetCompany();
                }
                
                if (!license.IsRegistered())
                {
                    // CompareTo at or below zero means the expiry date is now or already past.
                    if (license.IsTrial() && license.ExpiryDate.CompareTo(DateTime.Now) <= 0)
                    {
                        // An expired trial on a deactivated configuration with Edition zero
                        // chooses no page, so the tabs are hidden.
                        if (!AppState.ServerLink.GetConfig().IsDeactivated)
                        {
                            licenseNotice.Text = "NOTICE: Trial period has expired";
                            page = contentPage;
                        }
                        else if (license.Edition > 0)
                        {
                            page = deactivatedPage;
                        }
                    }
                    else
                    {
                        // Any other unregistered licence reaches this branch, including a trial
                        // whose expiry date is still in the future.
                        licenseNotice.Text = "WARNING: Invalid license";
                        page = emptyPage;
                    }
                }
                else if (!license.IsTrial() && AppState.ServerLink.GetConfig().IsDeactivated && license.Edition > 0)
                {
                    page = deactivatedPage;
                }
            }
            else // unlicensed
            {
                licenseNotice.Text = "WARNING: No license has been installed";
                page = emptyPage;
            }
            
            if (page != null) 
            {
                contentTabs.SelectedTabPage = page;
            }

            // With no page chosen, the whole tab control is hidden instead of keeping the previous
            // selection visible.
            contentTabs.Visible = (page != null);
        }



		/// <summary>
		/// When GetEdition() returns above zero, the pricing page opens through the shell's default
		/// handler. Otherwise the licence activation view is shown.
		/// </summary>
		private void OnBuyLicenseClicked(object sender, EventArgs e)
		{
			if (GetEdition() > 0)
				Process.Start("http://www.vendor.example/products/completeftp/pricing/");
			else
				LicenseView.Activate();
		}


		/// <summary>
		/// delayMillis reaches the worker's DoWork handler as DoWorkEventArgs.Argument.
		/// RunWorkerAsync throws if the worker is still busy.
		/// </summary>
		private void StartVersionCheck(int delayMillis)
		{
			loadWorker.RunWorkerAsync(delayMillis);
		}


	    /// <summary>
	    /// Shows the debug log link when any server's configured log level compares at least Debug
	    /// under Level.IsGreaterOrEqual. The scan stops at the first such server.
	    /// </summary>
	    private void CheckDebugLevel()
	    {
	        bool showDebugLink = false;

            foreach (ConfigDataSet.ServerRow server in AppState.ServerLink.GetConfig().Server)
            {
                try
                {
                    string configLevel = server.LogLevel;
                    // The configured value "VERBOSE", in any letter case, is checked as Debug.
                    if (configLevel.ToUpper() == "VERBOSE")
                    {
                        configLevel = "Debug";
                    }

                    Level level = Level.GetLevel(configLevel);
                    if (level != null && level.IsGreaterOrEqual(Level.DEBUG))
                    {
                        showDebugLink = true;
                        break;
                    }
                }
                catch
                {
                }
            }

            debugLogLink.Visible = showDebugLink;
	    }

		
		/// <summary>
		/// Hiding the server pages always hides the debug link. Showing them recomputes the link
		/// from the current configuration instead of restoring its earlier state.
		/// </summary>
		internal void SetServerPagesVisible(bool visible)
		{
			licensingMenuItem.Visible = visible;
			if (!visible)
			{
			    debugLogLink.Visible = false;
			}
			else
			{
                this.CheckDebugLevel();
			}
            aboutPage.Visible = visible;
		}


        /// <summary>
        /// Resets the Overview splitter layout.
        /// </summary>
        private void OnResetLayoutClicked(object sender, System.EventArgs e)
        {
            ((OverviewView)SelectedView).ResetLayout();
        }


        private void OnRevealMenu(object sender, System.EventArgs e)
        {
            // Passing true expands the side menu so its captions show.
            SetSideMenuCaptions(true);
        }


        /// <summary>
        /// Hides menus and removes highlights once the mouse has left them.
        /// </summary>
        private void OnHideMenusTick(object sender, System.EventArgs e)
        {
            // The menu collapses only when the cursor is outside both the content panel and the
            // sidebar, so moving between the two keeps it open.
            if (isMenuOpen &&
                !IsCursorOver(contentPanel) &&
                !IsCursorOver(sidebarPanel))
            {
                SetSideMenuCaptions(false);
                highlightTimer.Enabled = false;
            }

			// remove the menu item highlight
			if(highlightedMenuItem != null && !IsCursorOver(highlightedMenuItem) )
			{
				highlightedMenuItem.Highlighted = false;
				highlightedMenuItem = null;
			}

            // Clearing the hovered button also stops highlightTimer, the same as collapsing the
            // menu does.
            if (hoveredControlButton != null && !IsCursorOver(hoveredControlButton))
            {
                hoveredControlButton.Selected = false;
                hoveredControlButton = null;
                highlightTimer.Enabled = false;
            }
        }


        /// <summary>
        /// Determine if the current mouse cursor position is within control bounds.
        /// </summary>
        private bool IsCursorOver(Control control)
        {
            // Bounds is in the parent's client coordinates, so the screen cursor position is first
            // converted through the parent. The control must therefore have a parent.
            return control.Bounds.Contains(control.Parent.PointToClient(Cursor.Position));
        }


        private void OnMenuItemClick(object sender, System.EventArgs e)
        {
            TabSideMenuItem item = (TabSideMenuItem) sender;
            // Items with no View do nothing on click.
            if (item.View != null)
            {
                SelectMenuItem(item);
            }
        }


        private void OnMenuItemHover(object sender, System.EventArgs e)
        {
            // Only one item stays highlighted at a time. The previous one is cleared before the
            // new sender is stored.
            if (highlightedMenuItem != null)
            {
                highlightedMenuItem.Highlighted = false;
            }

            highlightedMenuItem = (TabSideMenuItem) sender;
            highlightedMenuItem.Highlighted = true;

            // The timer is enabled so that a later tick can remove the highlight once the mouse
            // leaves.
            if (!highlightTimer.Enabled)
            {
                highlightTimer.Enabled = true;
            }
        }


        /// <summary>
        /// Display custom border lines for the side panels
        /// </summary>
        private void OnPanelPaint(object sender, PaintEventArgs e)
        {
            Control section = (Control) sender;

            // The pen is created on first paint and then reused for every later paint.
            if (borderPen == null)
            {
                borderPen = new Pen(borderColor, borderInset);
            }

            // The right-hand border is drawn borderInset pixels in from the panel's width, so a
            // pen that is borderInset wide stays inside the panel.
            e.Graphics.DrawLine(
                borderPen, 
                new Point(section.Width - borderInset, 0), 
                new Point(section.Width - borderInset, section.Height));

			if (section == contentPanel)
			{
                // The content panel's top line starts at the sidebar's width rather than at zero.
                e.Graphics.DrawLine(
                    borderPen,
                    new Point(sidebarPanel.Width - borderInset, 0), 
                    new Point(section.Width - borderInset, 0));
			}

			if (section == sidebarPanel)
			{
                e.Graphics.DrawLine(
                    borderPen,
                    new Point(0, 0), 
                    new Point(section.Width - borderInset, 0));
			}
        }


        private void OnDebugMenuClick(object sender, System.EventArgs e)
        {
            // The menu opens at the parent's right edge, level with the middle of the item. For
            // example, Top 100 and Height 40 give y = 120.
            trayMenu.Show(licensingMenuItem.Parent.PointToScreen(new Point(licensingMenuItem.Parent.Right, licensingMenuItem.Top + licensingMenuItem.Height / 2)));
        }

		private void OnServerMenuClick(object sender, System.EventArgs e)
		{
			serverContextMenu.Show(overviewMenuItem.Parent.PointToScreen(new Point(overviewMenuItem.Parent.Right, overviewMenuItem.Top + overviewMenuItem.Height / 2)));
		}
        
		private void OnGroupsMenuClick(object sender, System.EventArgs e)
		{
			groupsContextMenu.Show(groupsMenuItem.Parent.PointToScreen(new Point(groupsMenuItem.Parent.Right, groupsMenuItem.Top + groupsMenuItem.Height/2)));
		}

		/// <summary>
		/// Doubles single quotes so that names can sit inside a quoted DataTable.Select expression.
		/// For example, O'Brien becomes O''Brien. A null value stays null, and String.Format
		/// renders it as empty text.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private void OnImportFileZillaClick(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "XML Files (.xml)|*.xml|All Files (*.*)|*.*";
			dialog.FilterIndex = 1;
                
			// When the other server's install folder exists under Program Files, the dialog starts
			// there with its usual config file name filled in.
			string filePath = DirectoryUtilities.DirectoryTools.GetProgramFilesPath() + @"\FileZilla Server";
			if (Directory.Exists(filePath))
			{
				dialog.InitialDirectory = filePath;
				dialog.FileName = "FileZilla Server.xml";
			}

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				logger.Debug("Importing Filezila server users, folders and groups from {0}", dialog.FileName);
                
				FilezillaServerConfig fsc = new FilezillaServerConfig(dialog.FileName);
				// The file is parsed before the summary because the counts shown come from the
				// parsed collections.
				fsc.ParseConfigFile();

				// do confirmation message
				if (ShowImportSummary(fsc) == DialogResult.OK) 
				{                                                                 
					foreach (FilezillaDirectory fd in fsc.Directories.Values) 
					{
                        // exclude home dirs
					    if (!fd.IsOnlyHomeDir)
					    {
                            string filter = string.Format("Configuration='{0}'", EscapeFilterValue(fd.Path));
                            ConfigDataSet.NodeRow[] rows = (ConfigDataSet.NodeRow[])AppState.ServerLink.GetConfig().Node.Select(filter);
                            // An existing node with the same Configuration path counts as a
                            // duplicate. A new folder is added as a top-level node owned by the
                            // admin user, in the users group, with permissions "770".
                            if (rows.Length == 0)
                            {
                                ConfigDataSet.NodeRow nr = AppState.ServerLink.GetConfig().Node.NewNodeRow();
                                nr.NodeID = Guid.NewGuid();
                                nr.NodeTypeRow = AppState.ServerLink.GetConfig().NodeType.FindByNodeTypeID(SystemGuids.WindowsFolder);
                                nr.SetParentNodeIDNull();
                                nr.Name = fd.Name;
                                nr.Configuration = fd.Path;
                                nr.OwnerID = SystemGuids.AdminUser;
                                nr.GroupID = SystemGuids.UsersGroup;
                                nr.Permissions = "770";
                                nr.System = false;
                                nr.Hidden = false;

                                AppState.ServerLink.GetConfig().Node.AddNodeRow(nr);
                                logger.Debug("Added folder {0}", fd.Name);
                            }
                            else
                            {
                                logger.Debug("Folder {0} already exists", fd.Name);
                            }
                        }
					}

                    foreach (FilezillaGroup fg in fsc.Groups)
                    {
                        string filter = string.Format("Name='{0}'", EscapeFilterValue(fg.Name));
                        ConfigDataSet.GroupRow[] rows = (ConfigDataSet.GroupRow[])AppState.ServerLink.GetConfig().Group.Select(filter);
                        // Groups are matched by Name, and only missing ones are added.
                        if (rows.Length == 0)
                        {
                            ConfigDataSet.GroupRow g = AppState.ServerLink.GetConfig().Group.NewGroupRow();
                            g.GroupID = Guid.NewGuid();
                            g.Name = fg.Name;
                            AppState.ServerLink.GetConfig().Group.AddGroupRow(g);
                            logger.Debug("Added group {0}", fg.Name);
                        }
                        else
                        {
                            logger.Debug("Group {0} already exists", fg.Name);
                        }
                    }


                    // Read once before the loop and assumes at least one non-system site exists.
                    // Every imported home folder becomes a child of this node.
                    ConfigDataSet.NodeRow defaultHomeDir = AppState.ServerLink.GetConfig().NonSystemSites[0].DefaultHomeDirRow;
					foreach (FilezillaUser fu in fsc.Users)
					{
                        string filter = string.Format("UserName='{0}'", EscapeFilterValue(fu.Name));
                        ConfigDataSet.UserRow[] rows = (ConfigDataSet.UserRow[])AppState.ServerLink.GetConfig().User.Select(filter);
                        if (rows.Length == 0)
                        {
                            ConfigDataSet.UserRow ur = ServerSetup.ConfigBuilder.CreateNewUser();
                            ur.UserName = fu.Name;
                            ur.Description = fu.Description;
                            // The imported password value is stored directly as the hash.
                            ur.PasswordHash = fu.Password;

                            if (fu.Group != null)
                            {
                                filter = string.Format("Name='{0}'", EscapeFilterValue(fu.Group));
                                ConfigDataSet.GroupRow[] groupRows = (ConfigDataSet.GroupRow[])AppState.ServerLink.GetConfig().Group.Select(filter);
                                // Membership is added only when exactly one group has that name
                                // and it is not the built-in users group.
                                if (groupRows.Length == 1 && groupRows[0].GroupID != SystemGuids.UsersGroup)
                                {
                                    AppState.ServerLink.GetConfig().Membership.AddMembershipRow(ur, groupRows[0], DateTime.Now, DateTime.Now, null);
                                }
                            }

                            if (fu.HomeDir != null) 
                            {
                                // The home folder is named after the user, owned by the user, and
                                // given permissions "700".
                                ConfigDataSet.NodeRow nr = AppState.ServerLink.GetConfig().Node.NewNodeRow();
                                nr.NodeID = Guid.NewGuid();
                                nr.NodeTypeRow = AppState.ServerLink.GetConfig().NodeType.FindByNodeTypeID(SystemGuids.WindowsFolder);
                                nr.ParentNodeID = defaultHomeDir.NodeID;
                                nr.Name = fu.Name;
                                nr.Configuration = fu.HomeDir;
                                nr.OwnerID = ur.UserID;
                                nr.GroupID = SystemGuids.UsersGroup;
                                nr.Permissions = "700";
                                nr.System = false;
                                nr.Hidden = false;

                                AppState.ServerLink.GetConfig().Node.AddNodeRow(nr);

                                // Every enabled site entry of the new user is pointed at the new
                                // home node, and any existing NodeID is cleared first.
                                foreach (ConfigDataSet.SiteUserRow su in ur.GetSiteUserRows())
                                {
                                    if (su.Enabled)
                                    {
                                        if (!su.IsNodeIDNull())
                                        {
                                            su.SetNodeIDNull();
                                        }
                                        su.NodeRow = nr;
                                    }
                                }

                                // The logged path is built from the user name and is not read back
                                // from the node tree.
                                logger.Debug("Added home folder {0}", "/Home/" + fu.Name);
                            }

                            logger.Debug("Added user {0}", fu.Name);
                        }
                        else
                        {
                            logger.Debug("User {0} already exists", fu.Name);
                        }
					}
				}
			}
		} 

		/// <summary>
		/// Builds one line per non-empty collection, so a file with nothing in it shows an empty
		/// message. The counts are parsed totals taken before duplicates are checked, so later
		/// steps can add fewer rows. Returns OK or Cancel.
		/// </summary>
		private DialogResult ShowImportSummary(FilezillaServerConfig fsc) 
		{               
			StringBuilder sb = new StringBuilder();
			if (fsc.Directories.Count > 0)
			{
				sb.Append("Adding ").Append(fsc.Directories.Count).Append(" new folders.\n");
			}

			if (fsc.Users.Count > 0)
			{
				sb.Append("Adding ").Append(fsc.Users.Count).Append(" new users.\n");
			}

			if (fsc.Groups.Count > 0)
			{
				sb.Append("Adding ").Append(fsc.Groups.Count).Append(" new groups.\n");
			}


			return new MsgBox(){
			                   Icon = MessageBoxIcon.Information, 
			                   Title = "Import Filezilla Server Configuration", 
			                   Text = sb.ToString(), 
			                   Buttons = MessageBoxButtons.OKCancel
			               }.ShowDialog();
		}    
		
		
		/// <summary>
		/// The designer component container is disposed only on an explicit dispose, not from a
		/// finalizer.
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
	}
}
