/*
 * Handles the main window's own chrome and lifecycle: load, close, minimize, maximize, dragging
 * and restoring saved bounds for a form without a standard caption, plus the status link that sums
 * up server health. Load restores bounds before it hooks the Move and Resize handlers that save
 * them, and the first idle pass then restores the last view and computes MaximizedBounds.
 * Maximizing goes through Maximize, which falls back to a manual layout flagged by
 * isFallbackMaximized when the window state does not take. ToggleMaximize, the move and resize
 * handlers and the title-bar drag all read that flag. GetServerHealth reduces the polled site
 * statuses to one of three states, which UpdateServerStatusPanel and ShowServerStatusDialog both
 * use.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Properties;
using EnterpriseDT.Util;

using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Net.FtpServer.Manager.View.Overview;

using SessionState;


namespace EnterpriseDT.Net.FtpServer.Manager
{
	public partial class MainForm : EnterpriseDT.Net.FtpServer.Manager.Utility.CaptionlessForm
	{
		/// <summary>
		/// Windows system-command codes that WndProc matches so the Minimizing and Maximizing
		/// events are raised and the form's own maximize logic runs.
		/// </summary>
		private const int WM_SYSCOMMAND = 0x0112;
		private const int SC_MINIMIZE = 0xF020;
		private const int SC_MAXIMIZE = 0xF030;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ActivateViewByType(Type type)
		{
			foreach(TabSideMenuItem item in this.sideMenuItems)
			{
				// A view matches when the namespace of this form plus ".View." plus the control's
				// Tag equals the requested type's full name, so a view whose Tag is null or
				// differs from its class name is never found here.
				if (item.View != null && ((Control)item.View).Tag != null && type.FullName == this.GetType().Namespace + ".View." + ((Control)item.View).Tag)
				{
					this.SelectMenuItem(item);
					// Selecting an item changes which view is shown, so the link visibility is
					// refreshed before returning.
					this.UpdateLinkVisibility();
					return;
				}
			}
			// A view whose tab page has no menu item (Groups, Help) is shown on its page, under
			// the page's title.
			DevExpress.XtraTab.XtraTabPage page;
			if (this.type2PageMap.TryGetValue(type, out page))
			{
				this.mainTabControl.SelectedTabPage = page;
				this.viewTitleLabel.Text = page.Text.ToUpper();
				return;
			}
			// Reached only when no tab page's view matches the type.
			throw new ApplicationException("View not found");
		}
		
		/// <summary>
		/// Read straight from the poll timer, so it always reflects that timer's current interval.
		/// </summary>
		internal int RefreshInterval
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.pollTimer.Interval;
			}
		}
		
		private SiteStatus[] SiteStatuses
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.siteStatuses;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Each assignment queues RefreshView through AsyncRunner.RunGUI, so the new
				// statuses are redrawn even when the setter is called off the GUI thread.
				this.siteStatuses = value;
				AsyncRunner.RunGUI(new Runner(this.RefreshView));
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnFormLoad(Object sender,
			System.EventArgs e)
		{
			// Names the thread that runs Load so it can be told apart from worker threads when
			// debugging or logging.
			Thread.CurrentThread.Name = "CompleteFTP_GUI";
			
			this.RestoreWindowBounds();
			// Bounds are saved from here on, so the form's creation and centring before Load don't
			// overwrite the saved ones before they are restored; the size at once, so a window
			// never resized has its restore size too.
			this.Move += new System.EventHandler(this.SaveWindowLocation);
			this.Resize += new System.EventHandler(this.SaveWindowSize);
			this.SaveWindowSize(this, e);
			// Set the application data directory
			string currentDir = Path.Combine(Environment.CurrentDirectory, @"..\..\..\");
			
			// Resolves "|DataDirectory|" for data access to a folder three levels above the
			// current directory.
			AppDomain.CurrentDomain.SetData("DataDirectory", currentDir);
			
			this.RefreshGuiState();
			this.UpdateConnectionStatus();
			// Reads the three version parts from the server's config, so a server connection is
			// assumed to exist when the form loads.
			this.versionLabel.Text = string.Format("Version {0}.{1}.{2} ",
				AppState.ServerLink.GetConfig().VersionMajor,
				AppState.ServerLink.GetConfig().VersionMiddle,
				AppState.ServerLink.GetConfig().VersionMinor);
			
			this.CheckDebugLevel();
			// Later log level changes reach OnLogLevelChanged; CheckDebugLevel has already applied
			// the current level.
			AppState.ServerLink.GetConfig().LogLevelChanged += new System.EventHandler(this.OnLogLevelChanged);
			
			#region Check for updates
			
			if (Settings.Default.AutoUpdateCheck)
			{
				this.StartVersionCheck(5000);
			}
			
			#endregion
				
				if (!Settings.Default.NotifiedServerReady)
				{
					// BeginInvoke posts the prompt to the message queue, so it appears only after
					// Load has returned and the form is shown.
					this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.ShowAddUserPromptIfNeeded));
				}
				
				#region Load guides
			
			try
			{
				GuideWindow.StartWatchingGuides();
				this.applyButton.Visible = true;
			}
			catch(Exception ex)
			{
				logger.Error("Error reading guide index", ex);
			}
			
			#endregion
				
				// The side menu starts collapsed to icons, which also turns off the highlight
				// timer and clears isMenuOpen.
				this.SetSideMenuCaptions(false);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void CalculateNonClientArea(System.Windows.Forms.Form window)
		{
			// Stores the border and caption size of the given window in a shared static field.
			// Example: a 816x639 window with an 800x600 client area gives 16x39, which
			// MaximizeIfFitsScreen and UpdateMaximizedBounds then use.
			nonClientArea = window.Size - window.ClientSize;
		}
		
		
		/// <summary>
		/// Event that is fired when the main form begins
		/// to minimize
		/// </summary>
		public event EventHandler Minimizing;
		/// <summary>
		/// Event that is fired when the main form begins
		/// to maximize
		/// </summary>
		public event EventHandler Maximizing;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetSideMenuCaptions(bool showCaptions) {
			
			// Layout is suspended on all three panels so the width change and every caption change
			// are laid out in one pass when layout resumes.
			this.contentPanel.SuspendLayout();
			this.primaryMenuPanel.SuspendLayout();
			this.secondaryMenuPanel.SuspendLayout();
			
			// Expanded, the content panel takes the full side menu width; collapsed, it shrinks to
			// the sidebar's width.
			this.contentPanel.Width = (showCaptions ? this.sideMenuWidth : this.sidebarPanel.Width);
			
			foreach(SideMenuItem item in this.primaryMenuPanel.Controls)
			{
				item.CaptionVisible = showCaptions;
			}
			foreach(SideMenuItem item in this.secondaryMenuPanel.Controls)
			{
				item.CaptionVisible = showCaptions;
			}
			
			this.secondaryMenuPanel.ResumeLayout();
			this.primaryMenuPanel.ResumeLayout();
			// Brought to the front so that the widened menu is drawn over the neighbouring
			// controls.
			this.contentPanel.BringToFront();
			this.contentPanel.ResumeLayout();
			// The highlight timer runs only while captions are shown, and isMenuOpen records which
			// of the two layouts is active.
			this.highlightTimer.Enabled = showCaptions;
			this.isMenuOpen = showCaptions;
			
			this.contentPanel.Invalidate();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnMainFormClosing(Object sender,
			System.Windows.Forms.FormClosingEventArgs e)
		{
			// Starts from allowing the close; any step below that sets Cancel to true returns at
			// once and keeps the form open.
			e.Cancel = false;
			
			// Save layout
			try
			{
				// Set before the views are asked to close, so code that checks the flag can tell a
				// shutdown from a normal view change.
				this.closing = true;
				
				// Close all views
				foreach(IView view in this.viewCache.Values)
				{
					if (view != null)
					{
						if (! view.CloseView())
						{
							e.Cancel = true;
							return;
						}
					}
				}
				
				// Only views that are themselves forms need closing and disposing; a failure is
				// logged and the loop goes on with the next view.
				foreach(IView view in this.viewCache.Values)
				{
					if (view is Form)
					{
						try
						{
							((Form)view).Close();
							((Form)view).Dispose();
						}
						catch(Exception ex)
						{
							logger.Error("Error while closing view {0}", ex, view.GetType().FullName);
						}
					}
				}
				
				#region Apply configuration
				
				// The unapplied-changes prompt is shown only while connected and when either the
				// config or the source code manager reports changes.
				if (AppState.ServerLink.IsConnected())
				{
					if (AppState.ServerLink.GetConfig().HasChanges() || AppState.ServerLink.SourceCodeManager.HasChanges())
					{
						MsgBox dlg = new MsgBox();
						dlg.Title = "Application Closing";
						dlg.Text = "There are unapplied changes.  Would you "
							+ "like to apply them before exiting?";
						dlg.Button1Text = "Apply";
						dlg.Button2Text = "Discard";
						
						// The detail text lists the config changes, then each changed source file
						// on its own line after a "- " bullet.
						dlg.Detail = BuildChangeSummary(AppState.ServerLink.GetConfig());
						ItemWithPath[] changedFiles = AppState.ServerLink.SourceCodeManager.GetChangedFiles();
						if (changedFiles.Length > 0)
						{
							dlg.Detail += "Source files:\n- " +
								CommaSeparatedList.ToString<ItemWithPath>(changedFiles, "\n- ", GetItemPath);
						}
						
						// Button1 is labelled Apply and maps to Yes, Button2 is Discard and maps
						// to No, and Cancel keeps the form open.
						dlg.Buttons = MessageBoxButtons.YesNoCancel;
						dlg.Icon = MessageBoxIcon.Warning;
						dlg.DefaultButton = MessageBoxDefaultButton.Button1;
						
						switch(dlg.ShowDialog(this))
						{
								
							case DialogResult.No:
								break;
							case DialogResult.Cancel:
								e.Cancel = true;
								return;
							case DialogResult.Yes:
								try
								{
									// If saving fails the error is shown and the close is
									// cancelled, so unsaved changes are not lost silently.
									AppState.ServerLink.SaveConfig();
								}
								catch(Exception ex)
								{
									logger.Error(ex);
									EnterpriseDT.Util.MsgBox.ShowAndLog(this, "Could not save settings", ex, logger);
									e.Cancel = true;
									return;
								}
								break;
						}
					}
				}
				
				if (AppState.IsTestMode)
				{
					// Test mode is switched off on the server before the connection is closed.
					AppState.ServerLink.SetTestMode(false);
				}
				
				#endregion
				
				AppState.ServerLink.Connection.Close();
				
			}
			catch(Exception ex)
			{
				// Any other failure while closing views, saving or disconnecting is only logged
				// and does not stop the form from closing.
				logger.Error(ex);
			}
			
			#region Save data tables
			
			// Save tables
			try
			{
				// Help data is written to its file only when it has changes.
				if (this.helpData.HasChanges())
				{
					this.helpData.WriteXml(this.helpFilePath);
				}
			}
			catch(Exception ex)
			{
				logger.Error(ex);
			}
			
			#endregion
			
			#region Save settings
			
			// Only a non-null view type name is stored, so a close with no view selected keeps the
			// previously saved view.
			if (this.GetSelectedViewTypeName() != null)
			{
				Settings.Default.CurrentView = this.GetSelectedViewTypeName();
			}
			
			#endregion
				
				if (this.guideWindow != null)
				{
					// The guide window is closed through its own BeginInvoke, which queues the
					// call on that window's message loop.
					this.guideWindow.BeginInvoke(new Runner(this.guideWindow.Close));
				}
				
				// A minimized state is saved as Normal, so the next start never opens minimized.
				Settings.Default.WindowState = (WindowState == FormWindowState.Minimized) ? FormWindowState.Normal : WindowState;

				this.closing = !e.Cancel;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnApplicationIdle(Object sender,
			System.EventArgs e)
		{
			// Runs on every idle pass. The code below the isFirstIdleDone guard runs only once.
			this.applyButton2.Enabled = this.purchaseButton.Enabled = (AppState.ServerLink.IsConnected() && AppState.ServerLink.GetConfig().HasChanges());
			
			if (this.isFirstIdleDone)
				return;
			this.isFirstIdleDone = true;
			
			if (this.GetSelectedViewTypeName() == null)
			{
				try
				{
					// In test mode the overview is always opened; otherwise the view saved at the
					// last close is restored.
					string viewName = (!AppState.IsTestMode) ? Settings.Default.CurrentView : typeof(OverviewView).FullName;
					if (viewName != null)
						this.NavigateHistory(Type.GetType(viewName));
				}
				catch(Exception)
				{
				}
			}
			
			// MaximizedBounds is computed here rather than in Load, once the form sits on its
			// final screen.
			this.UpdateMaximizedBounds();
		}
		
		
		#region Window size/position
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SaveWindowLocation(Object sender,
			System.EventArgs e)
		{
			// Only the location of a normal, not fallback-maximized window is saved, so
			// ToggleMaximize can restore it later.
			if (this.WindowState == FormWindowState.Normal && !this.isFallbackMaximized)
			{
				Settings.Default.WindowLocation = Location;
			}
			// A maximized window that moved is checked again, since the move may have taken it off
			// every screen.
			if (WindowState == FormWindowState.Maximized)
			{
				MaximizeIfFitsScreen();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SaveWindowSize(Object sender,
			System.EventArgs e)
		{
			// previousWindowState remembers the state from the last call, which lets a change
			// between minimized and another state be detected.
			FormWindowState oldState = this.previousWindowState;
			FormWindowState newState = WindowState;
			
			if (oldState != newState && SelectedView != null)
			{
				// Leaving minimized reopens the selected view, and entering minimized hides it, so
				// a hidden window does not keep its view running.
				if (oldState == FormWindowState.Minimized)
				{
					SelectedView.OpenView();
				}
				if (newState == FormWindowState.Minimized)
				{
					SelectedView.HideView();
				}
			}
			
			if (WindowState == FormWindowState.Maximized)
			{
				MaximizeIfFitsScreen();
			}
			// Like the location, only the size of a normal, not fallback-maximized window is
			// saved.
			if (newState == FormWindowState.Normal && !this.isFallbackMaximized)
			{
				Settings.Default.WindowSize = Size;
			}
			
			previousWindowState = this.WindowState;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void MaximizeIfFitsScreen()
		{
			// Each corner is tested inset by half the non-client size. Example: with 16x39 the
			// offsets are 8 and 19, so the top-left point tested is Left+8, Top+19.
			int xOffset = nonClientArea.Width / 2;
			int yOffset = nonClientArea.Height / 2;
			
			// Only when none of the four inset corners lies on any screen does the window fall
			// back; one visible corner is enough to keep it maximized.
			if (WindowState != FormWindowState.Minimized &&
			    IsPointOnScreen(Left + xOffset, Top + yOffset) == false &&
			    IsPointOnScreen(Right - xOffset, Top + yOffset) == false &&
			    IsPointOnScreen(Right - xOffset, Bottom - yOffset) == false &&
			    IsPointOnScreen(Left + xOffset, Bottom - yOffset) == false)
			{
				// Leaves the maximized state but keeps the maximized bounds. isFallbackMaximized
				// tells ToggleMaximize to restore the saved location and size instead.
				WindowState = FormWindowState.Normal;
				isFallbackMaximized = true;
				
				Bounds = MaximizedBounds;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool IsPointOnScreen(int x,
			int y)
		{
			Point pt = new Point(x, y);
			bool retVal = false;
			
			// True when the point lies within the full bounds of any attached screen; the loop
			// does not stop at the first match.
			foreach(Screen screen in Screen.AllScreens)
			{
				if (screen.Bounds.Contains(pt))
				{
					retVal = true;
				}
			}
			
			return retVal;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDisplayChanged(Object sender,
			System.EventArgs e)
		{
			// Screen changes can alter the working area, so the maximized bounds are computed
			// again.
			UpdateMaximizedBounds();
		}
		
		#region Screen size
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateMaximizedBounds()
		{
			// Uses the screen that holds most of the form and its working area, which leaves out
			// the taskbar.
			Screen screen = Screen.FromControl(this);
			Rectangle updatedMaximizedBounds = screen.WorkingArea;

			// The non-client size is added only on the primary screen and split evenly around the
			// working area. Example: a 1920x1040 working area at 0,0 with 16x39 gives bounds at
			// -8,-19 sized 1936x1079, since 39/2 is 19.
			Size sizeAdjustment = 
				screen.DeviceName == Screen.PrimaryScreen.DeviceName ? nonClientArea : new System.Drawing.Size(0, 0);

			MaximizedBounds = new Rectangle(
				new Point(updatedMaximizedBounds.X - sizeAdjustment.Width / 2, updatedMaximizedBounds.Y - sizeAdjustment.Height / 2), 
				updatedMaximizedBounds.Size + sizeAdjustment);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Rectangle GetMaximizedBounds()
		{
			return MaximizedBounds;
		}
		
		#endregion
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message m) 
		{
			if (m.Msg == WM_SYSCOMMAND)
			{
				// The low four bits of the system command parameter are used by Windows itself, so
				// they are masked off before comparing with the command codes.
				switch (m.WParam.ToInt32() & 0xfff0) {
					case SC_MINIMIZE:
						// Minimizing is raised and the state set here; the message is still passed
						// to base.WndProc afterwards.
						if (Minimizing != null) Minimizing(this, new EventArgs());
						WindowState = FormWindowState.Minimized;
						break;
					case SC_MAXIMIZE:
						Maximize();
						break;
				}
			}
			
			base.WndProc(ref m);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnTitleBarMouseDown(Object sender,
			System.Windows.Forms.MouseEventArgs e) {
			if (this.doubleClickTime == 0) {
				this.doubleClickTime = SystemInformation.DoubleClickTime;
			}
			// Two presses count as a double click only if they land on the same point within the
			// system double-click time. doubleClickTime is read from the system on first use; zero
			// means it has not been read yet.
			bool isDoubleClick = this.mouseDownPoint.X == e.X
				&& this.mouseDownPoint.Y == e.Y
				&& (DateTime.Now - this.lastMouseDownTime).TotalMilliseconds <= this.doubleClickTime;
			
			if (isDoubleClick) {
				this.ToggleMaximize();
				// Resetting the last press time means the next press starts a new pair instead of
				// making a second double click with this one.
				this.lastMouseDownTime = DateTime.MinValue;
				return;
			}
			
			// The pressed point is kept for both the double-click test and the drag offset in
			// OnTitleBarMouseMove.
			this.mouseDownPoint = new Point(e.X, e.Y);
			this.lastMouseDownTime = DateTime.Now;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnTitleBarMouseMove(Object sender,
			System.Windows.Forms.MouseEventArgs e) {
			// This borderless form has no caption: the window follows a drag of its title, which
			// keeps the pressed point under the pointer.
			if (e.Button == MouseButtons.Left && ! isFallbackMaximized && WindowState != FormWindowState.Maximized) {
				// Event coordinates are relative to the title control, which moves with the form.
				// Example: pressed at 10,5 and now at 14,5, the form moves 4 pixels right and the
				// pointer is back at 10,5 in the control.
				Location += new Size(e.X - this.mouseDownPoint.X, e.Y - this.mouseDownPoint.Y);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnControlButtonHover(Object sender,
			System.EventArgs e)
		{
			ControlButton btn = (ControlButton)sender;
			// Only one control button stays selected; hoveredControlButton holds the last one entered.
			btn.Selected = true;
			// The previous button is cleared only after the new one is selected, and the highlight
			// timer is started if it is not already running.
			if (this.hoveredControlButton != null && this.hoveredControlButton.Selected)
			{
				this.hoveredControlButton.Selected = false;
			}
			this.hoveredControlButton = btn;
			if (this.highlightTimer.Enabled == false)
			{
				this.highlightTimer.Enabled = true;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnExitClick(Object sender,
			System.EventArgs e)
		{
			// Close goes through OnMainFormClosing, so unapplied changes and view vetoes are still
			// handled.
			this.Close();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Maximize()
		{
			// The event fires before WindowState changes, so handlers still see the old state.
			if (Maximizing != null) Maximizing(this, new EventArgs());
			WindowState = FormWindowState.Maximized;
			// Where no window manager maximizes the window (X11 without one), it takes the
			// fallback layout of MaximizeIfFitsScreen, which ToggleMaximize restores from.
			if (WindowState != FormWindowState.Maximized)
			{
				isFallbackMaximized = true;
				Bounds = MaximizedBounds;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnToggleMaximizeClick(Object sender,
			System.EventArgs e)
		{
			this.ToggleMaximize();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ToggleMaximize()
		{
			// Undoes the fallback layout by restoring the saved normal location and size;
			// otherwise it maximizes a non-maximized window or restores a maximized one.
			if (isFallbackMaximized)
			{
				Location = Settings.Default.WindowLocation;
				Size = Settings.Default.WindowSize;
				isFallbackMaximized = false;
			}
			else if (WindowState != FormWindowState.Maximized)
			{
				Maximize();
			}
			else
			{
				WindowState = FormWindowState.Normal;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnMinimizeRestoreClick(Object sender,
			System.EventArgs e)
		{
			// Toggles between minimized and normal; a maximized window is minimized.
			this.WindowState = (this.WindowState == FormWindowState.Minimized) ? FormWindowState.Normal : FormWindowState.Minimized;
		}
		
		#endregion
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnServerRowChanging(Object sender,
			System.Data.DataRowChangeEventArgs e)
		{
			// Changes made while the proxy is updating are let through without the edition check.
			if (AppState.ServerLink.IsUpdatingProxy())
			{
				return;
			}
			
			ConfigDataSet.ServerRow server = AppState.ServerLink.GetConfig().MachineServerRow;
			// A missing original or proposed version counts as not primary, so a new row has only
			// its proposed value checked.
			bool originally = server.HasVersion(DataRowVersion.Original) && (bool)(server["IsPrimary", DataRowVersion.Original]);
			bool modified = server.HasVersion(DataRowVersion.Proposed) && (bool)(server["IsPrimary", DataRowVersion.Proposed]);
			
			// On the Enterprise edition a change is refused unless the server row was primary
			// before or would become primary; throwing from a RowChanging handler aborts the
			// change to the row.
			if (this.GetEdition() == EnterpriseDT.Util.License.Edition.Enterprise
			    && originally == false && modified == false)
			{
				throw new ApplicationException (
					"Configuration changes cannot be made " +
					"by connecting directly to a secondary server.\n" +
					"They must be made via the primary server.");
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnChangesUndone(Object sender,
			System.EventArgs e) {
			// After an undo the edition and debug level are re-derived from the config, since the
			// undo may have reverted either.
			this.ApplyEdition( AppState.ServerLink.GetConfig().ConfigEdition );
			this.QueueDebugLevelCheck();
		}
		
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnServerRowChanged(Object sender,
			System.Data.DataRowChangeEventArgs e)
		{
			// Only added or removed rows change the counts behind the license state; edits to
			// existing rows are ignored.
			if (e.Action == DataRowAction.Add || e.Action == DataRowAction.Delete)
			{
				this.RefreshLicenseState();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnSiteRowChanged(Object sender,
			System.Data.DataRowChangeEventArgs e)
		{
			// As for server rows, only adding or deleting a site refreshes the license state.
			if (e.Action == DataRowAction.Add || e.Action == DataRowAction.Delete)
			{
				this.RefreshLicenseState();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnPreviousViewClick(Object sender,
			System.EventArgs e)
		{
			// Moves one entry back or forward in view history; GoToViewAt receives the index even
			// when it falls outside the history.
			this.GoToViewAt(this.selectedViewIndex - 1);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnNextViewClick(Object sender,
			System.EventArgs e)
		{
			this.GoToViewAt(this.selectedViewIndex + 1);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnReloadViewClick(Object sender,
			DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Reloads the view by closing and reopening it, whatever CloseView returns.
			SelectedView.CloseView();
			SelectedView.OpenView();
		}
		
		
		#pragma warning disable
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ServerHealth GetServerHealth()
		{
			bool anyOffline = false;
			bool anyOnline = false;
			bool anyErrors = false;
			
			// The admin site and sites disabled on this machine's server are skipped. Example: two
			// protocols, one listening and one not, give Problems; all listening give Online; none
			// listening and no errors, or no sites at all, give Offline.
			foreach(SiteStatus stats in this.SiteStatuses) {
				if (stats.SiteID == SystemGuids.AdminSite) {
					continue;
				}
				
				ConfigDataSet.ServerSiteRow siteRow = AppState.ServerLink.GetConfig().ServerSite.FindByServerIDSiteID(
					AppState.ServerLink.GetConfig().MachineServerRow.ServerID,
					stats.SiteID);
				
				if (!siteRow.Enabled) {
					continue;
				}
				
				foreach(ProtocolStatus pstat in stats.ProtocolStatuses) {
					
					anyOffline |= ! pstat.IsListening;
					
					anyOnline |= pstat.IsListening;
					
					if (pstat.Errors != null) {
						anyErrors = true;
					}
				}
			}
			
			// Problems takes precedence: one protocol that is not listening or that reports errors
			// outweighs any number that are listening. With none listening and no errors, the server
			// is offline.
			if ((anyOffline && anyOnline) || anyErrors) {
				return ServerHealth.Problems;
			}
			
			if (anyOnline) {
				return ServerHealth.Online;
			}
			
			return ServerHealth.Offline;
		}
		#pragma warning restore
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateServerStatusPanel()
		{
			// Each state sets caption, weight, colour and icon; the font is rebuilt from the
			// current one with only its style changed, and Online restores the saved original
			// colour.
			this.logoLink.Visible = true;
			switch(this.GetServerHealth())
			{
				case ServerHealth.Online:
					this.logoLink.Caption = "Server online";
					this.logoLink.Font = new System.Drawing.Font(this.logoLink.Font, FontStyle.Regular);
					this.logoLink.ForeColor = this.origLinkForeColor;
					this.logoLink.ImageIndex = 16;
					break;
				case ServerHealth.Problems:
					this.logoLink.Caption = "Server problems!";
					this.logoLink.Font = new System.Drawing.Font(this.logoLink.Font, FontStyle.Bold);
					this.logoLink.ForeColor = System.Drawing.Color.OrangeRed;
					this.logoLink.ImageIndex = 20;
					break;
				case ServerHealth.Offline:
					this.logoLink.Caption = "Server offline!";
					this.logoLink.Font = new System.Drawing.Font(this.logoLink.Font, FontStyle.Bold);
					this.logoLink.ForeColor = System.Drawing.Color.Red;
					this.logoLink.ImageIndex = 17;
					break;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnServerStatusClick(Object sender,
			System.EventArgs e)
		{
			this.ShowServerStatusDialog();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowServerStatusDialog()
		{
			this.DisplaySaveProgress();
			try
			{
				// The health is read again when the dialog opens, so the choice matches the latest
				// polled statuses.
				ServerHealth state = this.GetServerHealth();
				
				if (state == ServerHealth.Online)
				{
					StringBuilder message = new StringBuilder();
					message.AppendLine("The server is online.  Would you like to take it offline?")
						.AppendLine()
						.AppendLine("Once the server is offline you can bring it back online by:")
						.AppendLine(" - clicking the link in the status-bar,")
						.AppendLine(" - changing protocols, or")
						.AppendLine(" - restarting the CompleteFTP service.")
						.AppendLine();
					
					if (EnterpriseDT.Util.MsgBox.Ask(this, message.ToString(), "Server Online",
						MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						// Taking the server offline stops the sites only after the user confirms
						// with Yes.
						AppState.ServerLink.StopSites();
					}
				}
				else if (state == ServerHealth.Offline)
				{
					string message = "All public sites are currently offline.  Would you like to start them?";
					
					if (EnterpriseDT.Util.MsgBox.Show(this, message, "Server Offline",
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						AppState.ServerLink.StartSites();
					}
				}
				else
				{
					List<string> protocolErrors = new List<string>();
					
					//
					// Collect up error messages
					//
					foreach(SiteStatus stats in this.SiteStatuses)
					{
						foreach(ProtocolStatus protoStat in stats.ProtocolStatuses)
						{
							if (protoStat.Errors != null)
							{
								foreach(string error in protoStat.Errors)
								{
									protocolErrors.Add(error);
								}
							}
						}
					}
					
					StringBuilder message = new StringBuilder();
					message.Append("CompleteFTP is experiencing the following " +
						"port/IP issues\n");
					foreach(string error in protocolErrors)
					{
						message.Append(" - ").AppendLine(error);
					}
					message.AppendLine()
						.AppendLine("You can resolve these by:")
						.AppendLine(" - removing any unavailable network interfaces,")
						.AppendLine(" - shutting down any conflicting processes,")
						.AppendLine(" - changing the port or ports used by conflicting " +
							"processes,")
						.AppendLine(" - disabling the protocols in CompleteFTP, or")
						.AppendLine(" - changing the port or ports used for the " +
							"protocols by CompleteFTP.")
						.AppendLine()
						.AppendLine("Once you've resolved the issue(s) the protocols " +
							"may be started.")
						.AppendLine()
						.AppendLine("Would you like to try to restart them now?")
						.AppendLine();
					
					if (EnterpriseDT.Util.MsgBox.Show(this, message.ToString(), "Server Partially Offline",
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						AppState.ServerLink.StartConflictingProtocols();
					}
				}
			}
			catch(Exception ex)
			{
				logger.Error(ex);
				EnterpriseDT.Util.MsgBox.ShowAndLog(this, ex, logger);
			}
			finally
			{
				// RollBackChanges runs whether the dialog succeeded, failed or was declined, after
				// DisplaySaveProgress ran at the start.
				this.RollBackChanges(true, true);
			}
		}
		
		
	}
}
