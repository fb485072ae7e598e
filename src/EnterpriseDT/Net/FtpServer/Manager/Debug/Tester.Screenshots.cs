/*
 * Drives the Manager interface as step-by-step scripts. Each method is an iterator of RunInfo
 * steps, and the work written after a yield runs only when the caller asks for the next step.
 * AllowAllIPs walks the site rows of the server's config. For each one it selects the site in the
 * list, sets its IP filter to allow always, and applies the change. TakeScreenshots stashes the
 * main window's size, location and maximized state, then resizes it. It steps through editions,
 * views and tabs, and yields an UpdateGUI step before each capture.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using EnterpriseDT.Util;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.View.FileSystem;
using EnterpriseDT.Net.FtpServer.Manager.View.Server;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Net.FtpServer.Manager.View.Extension;
using EnterpriseDT.Net.FtpServer.Manager.View.Monitoring;
using EnterpriseDT.Net.FtpServer.Manager.View.Overview;
using EnterpriseDT.Net.FtpServer.Manager.View.Trigger;
using EnterpriseDT.Net.FtpServer.Manager.View.User;
using EnterpriseDT.Net.FtpServer.Utility;
using SessionState;
using SiteConfigPanels;


namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{
  /// <summary>
  /// Containment class for testing scripts.
  /// </summary>
  partial class Tester
  {
    /// <summary>
    /// Allow all connectioins through the IP filters.
    /// </summary>
    public IEnumerable<RunInfo> AllowAllIPs()
    {
      // The trace step is yielded before any work, so the caller sees the message before the
      // config is read.
      RunInfo ri = RunInfo.Trace("Setting allow all for all non-admin sites");
      yield return ri;

      // Sites come from the server's config data set. System sites are skipped, so only non-admin
      // sites have their filters changed; so are sites without an IP filter, which allow all
      // already (a site added in the Manager has none until one is chosen for it).
      foreach(ConfigDataSet.SiteRow siteRow in AppState.ServerLink.GetConfig().Site)
      {
        if(siteRow.System || siteRow.IsIPFilterIDNull())
          continue;
        
        ri = RunInfo.Trace("Setting allow all for " + siteRow.Name);
        yield return ri;

        // Run wraps the step sequence returned by TestSelectSite. The site must be selected before
        // the config control is fetched, because the filter change that follows acts on the
        // selected site.
        ri = RunInfo.Run(SelectView<SiteListView>().TestSelectSite(siteRow.Name));
        yield return ri;

        SiteConfigControl filterView = SelectView<SiteConfigControl>();
        // ListRunInfo supplies a nested sequence of steps for the AllowAlways action, and Run
        // wraps it like the site selection above.
        ri = RunInfo.Run(filterView.ListRunInfo(IPFilterAction.AllowAlways));
        yield return ri;

        // Changes are applied once per site inside the loop, so each site's filter is committed
        // before the next site is selected.
        ri = RunInfo.Run(ApplyChanges("Allowed all connections on " + siteRow.Name));
        yield return ri;
      }
    }


    /// <summary>
    /// windowWidth and windowHeight set the main window's size. imageWidth and imageHeight form the
    /// size passed to every TakeScreenshot call.
    /// </summary>
    [Test("Screenshots: Take screenshots", false)]
    public IEnumerable<RunInfo> TakeScreenshots(string screenshotFolder, int windowWidth, int windowHeight, int imageWidth, int imageHeight)
    {
      RunInfo ri = RunInfo.Trace("Preparing interface for screenshots");
      yield return ri;

      Size imageSize = new Size(imageWidth, imageHeight);
      
      // Size and location are read before anything is changed, so the final step can put them
      // back.
      Size stashedSize = mainForm.Size;
      Point stashedLoc = mainForm.Location;
      mainForm.Size = new Size(windowWidth, windowHeight);
      mainForm.Location = new Point(200, 150);
      // The maximized flag is recorded before leaving that state, so it can be restored at the
      // end. Switching to Normal lets the window take the size and location just set rather than
      // filling the screen.
      bool maximized = (mainForm.WindowState == FormWindowState.Maximized);
      if(maximized)
        mainForm.WindowState = FormWindowState.Normal;

      // The test form is placed 50 pixels to the right of the main window's new right edge,
      // aligned with its top, so it sits beside the captured window.
      testForm.Location = new Point(mainForm.Right+50, mainForm.Top);

      // The help browser is turned on once here and stays shown for every capture that follows.
      mainForm.ShowHelpBrowser = true;


      // SHOOT IT!
      OverviewView overviewView = SelectView<OverviewView>();

      ri = RunInfo.Trace("Shooting Free Edition overview");
      yield return ri;
      // Each overview shot applies an edition, then resets the layout and reopens the property
      // panel, so every edition is captured from the same starting layout.
      mainForm.ApplyEdition(EnterpriseDT.Util.License.Edition.Free);
      overviewView.ResetLayout();
      overviewView.ShowPropertyPanel(true);
      // UpdateGUI is yielded before each capture so the caller can let the interface redraw after
      // the change. The capture then runs when the next step is requested.
      ri = RunInfo.UpdateGUI();
      yield return ri;
      // For example, Path.Combine with "cftp-ss-overview-fre" gives that name inside
      // screenshotFolder. No extension is added in this method.
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-overview-fre"), imageSize);

      ri = RunInfo.Trace("Shooting Standard Edition overview");
      yield return ri;
      mainForm.ApplyEdition(EnterpriseDT.Util.License.Edition.Standard);
      overviewView.ResetLayout();
      overviewView.ShowPropertyPanel(true);
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-overview-std"), imageSize);

      ri = RunInfo.Trace("Shooting Professional Edition overview");
      yield return ri;
      mainForm.ApplyEdition(EnterpriseDT.Util.License.Edition.Professional);
      overviewView.ResetLayout();
      overviewView.ShowPropertyPanel(true);
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-overview-pro"), imageSize);

      ri = RunInfo.Trace("Shooting Enterprise Edition overview");
      yield return ri;
      // Enterprise stays applied after this shot, so the Server and Sites panels that follow are
      // captured under it.
      mainForm.ApplyEdition(EnterpriseDT.Util.License.Edition.Enterprise);
      overviewView.ResetLayout();
      overviewView.ShowPropertyPanel(true);
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-overview-ent"), imageSize);


      // These views are assigned when their top-level view is selected. Each is then reused to
      // switch between its tabs without selecting it again.
      TriggerView triggerView;
      ExtensionView extensionView;
      ActivityView activityView;


      ri = RunInfo.Trace("Shooting Server panel");
      yield return ri;
      SelectView<ServerManView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-servers"), imageSize);

      ri = RunInfo.Trace("Shooting Sites (Ent) panel");
      yield return ri;
      SelectView<SiteManView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-sites"), imageSize);

      ri = RunInfo.Trace("Shooting Sites (Pro) panel");
      yield return ri;
      // No other view is selected here, so the Sites view is captured again under Professional and
      // saved as "cftp-ss-settings". Professional stays applied for every later shot.
      mainForm.ApplyEdition(EnterpriseDT.Util.License.Edition.Professional);      
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-settings"), imageSize);

      ri = RunInfo.Trace("Shooting Users panel");
      yield return ri;
      SelectView<UserManView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-users"), imageSize);

      ri = RunInfo.Trace("Shooting Folders panel");
      yield return ri;
      SelectView<FileSysManView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-folders"), imageSize);

      ri = RunInfo.Trace("Shooting Groups panel");
      yield return ri;
      SelectView<GroupManView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-groups"), imageSize);



      ri = RunInfo.Trace("Shooting Process Triggers tab");
      yield return ri;
      triggerView = SelectView<TriggerView>();
      // The view returned by GetView is not kept; the tab switch is all that is needed before the
      // capture.
      triggerView.GetView<ProcessTriggerView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-proctrig"), imageSize);

      ri = RunInfo.Trace("Shooting Email Notification tab");
      yield return ri;
      triggerView.GetView<EmailTriggerView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-emailnotif"), imageSize);

      ri = RunInfo.Trace("Shooting Audit tab");
      yield return ri;
      triggerView.GetView<AuditTriggerView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-audit"), imageSize);



      ri = RunInfo.Trace("Shooting Extensions tab");
      yield return ri;
      extensionView = SelectView<ExtensionView>();
      extensionView.GetView<PlugInView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-extension"), imageSize);

      ri = RunInfo.Trace("Shooting Site-Command Permissions tab");
      yield return ri;
      // The Extension view is still selected from the previous step, so only the tab changes.
      extensionView.GetView<SiteCmdPermView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-sitecmdperm"), imageSize);



      ri = RunInfo.Trace("Shooting Performance tab");
      yield return ri;
      activityView = SelectView<ActivityView>();
      activityView.GetView<PerformanceView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-performance"), imageSize);

      ri = RunInfo.Trace("Shooting Connections tab");
      yield return ri;
      // Connections, AutoBan and Diagnostics reuse the same activityView, which was selected once
      // at the Performance step.
      activityView.GetView<ConnectionView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-connections"), imageSize);

      ri = RunInfo.Trace("Shooting AutoBan tab");
      yield return ri;
      activityView.GetView<AutoBanView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-autoban"), imageSize);

      ri = RunInfo.Trace("Shooting Diagnostics tab");
      yield return ri;
      activityView.GetView<DiagnosticView>();
      ri = RunInfo.UpdateGUI();
      yield return ri;
      TakeScreenshot(mainForm, Path.Combine(screenshotFolder, "cftp-ss-diagnostic"), imageSize);


      // This restore runs only if the caller enumerates to this step. It puts back the size,
      // location, and then the maximized state, in that order.
      ri = RunInfo.Trace("Restoring interface to previous configuration");
      yield return ri;
      // Size and location are restored before the maximized state, so the normal bounds are back
      // in place when the window is maximized again.
      mainForm.Size = stashedSize;
      mainForm.Location = stashedLoc;
      if(maximized)
        mainForm.WindowState = FormWindowState.Maximized;
      // The last item yielded is null rather than a RunInfo, so a caller enumerating these steps
      // must handle a null step.
      yield return null;
    }
  }
}
