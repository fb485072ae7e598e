/*
 * Polls the server in the background, applies configuration saves, and reports their errors and
 * messages on the main window. On each tick the poll timer is switched off and a new
 * PollingOperation runs on a background thread. That operation fetches site statuses and updates
 * the connection status, then starts an asynchronous refresh. Its callback reports merged changes
 * or errors and calls RefreshGuiState. The small sealed helper classes carry the owner form and
 * arguments into parameterless or Sequence-taking methods, so those methods can be passed as
 * Runner delegates or sequence steps. They share form state such as isInitialLoad, SiteStatuses
 * and the error button's Tag.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.ServiceProcess;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Monitoring;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.IO;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Admin;
using DevExpress.XtraEditors;
using EnterpriseDT.Util;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager
{
    public partial class MainForm : CaptionlessForm
    {
        /// <summary>
        /// Only the server status panel is refreshed; other parts of the view are left alone.
        /// </summary>
        private void RefreshView()
        {
            UpdateServerStatusPanel();
        }

        private static string GetItemPath(ItemWithPath item)
        {
            return item.Path;
        }

        private void ShowChangesBlockedMessage()
        {
            MsgBox.Show(this,
                        "Your changes cannot be applied because an error occurred previously.  Please exit CompleteFTP Manager and restart it.",
                        "Changes Cannot be Applied", MessageBoxIcon.Error);
        }

        /// <summary>
        /// The confirmation appears only when ex is null, and it is posted through RunGUI; a failed
        /// log-level change shows nothing from here.
        /// </summary>
        private void OnSetLogLevelComplete(Exception ex)
        {
            if (ex == null)
            {
                EnterpriseDT.Net.FtpServer.Utility.AsyncRunner.RunGUI(
                    new Runner(ShowLogLevelChanged));
            }
        }

        /// <summary>
        /// The level shown is read back from the machine server row when the box is displayed, not
        /// taken from the request.
        /// </summary>
        private void ShowLogLevelChanged()
        {
            MsgBox.Show(this, "Logging level has been set to " +
                              AppState.ServerLink.GetConfig().MachineServerRow.LogLevel,
                        "Logging Level Changed", MessageBoxIcon.Information);
        }

        private void OnMessageWindowClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the reference lets a later request create a new message window; the menu
            // check mark is reset to match.
            messageWindow = null;
            messageWindowMenuItem.Checked = false;
        }

        private void ShowGuideWindow()
        {
            guideWindow = new GuideWindow();
            guideWindow.FormClosed += new FormClosedEventHandler(OnGuideWindowClosed);

            // show it
            Application.Run(guideWindow);
        }

        private void OnGuideWindowClosed(object sender, FormClosedEventArgs e)
        {
            // FormClosed is raised on the guide window's own loop, so the reset of the field and
            // menu item is handed to RunGUI rather than done here.
            EnterpriseDT.Net.FtpServer.Utility.AsyncRunner.RunGUI(new Runner(ResetGuideWindow));
        }

        private void ResetGuideWindow()
        {
            guideWindow = null;
            guideMenuItem.Checked = false;
        }

        /// <summary>
        /// Used as a sequence step; the Sequence argument is not used and only the connection
        /// status is refreshed.
        /// </summary>
        private void OnSequenceStep(Sequence seq)
        {
            UpdateConnectionStatus();
        }

        private void ClearErrorLink()
        {
            errorButton.Visible = false;
            // Nulling Tag drops the MsgBox that ErrorDisplay.ShowError stores there.
            errorButton.Tag = null;
        }

        private void BeginPromoteToPrimary(Sequence seq)
        {
            SetStatusText("Selecting as primary", true);
            DisplaySaveProgress();
            // Apply and purchase are disabled together through one chained assignment while
            // promotion is in progress.
            applyButton2.Enabled = purchaseButton.Enabled = false;
        }

        private void PromoteServer(Sequence seq)
        {
            // notify the server that it is primary
            AppState.ServerLink.PromoteToPrimary();
            // The refresh starts only after PromoteToPrimary returns; OnPromoteComplete runs when
            // it finishes.
            AppState.ServerLink.RefreshCommitAsync(false,
                new UpdateCompleteCallback(OnPromoteComplete));
        }

        /// <summary>
        /// Neither changesMerged nor ex is examined, so every completion shows the three-second
        /// flash message and refreshes the GUI.
        /// </summary>
        private void OnPromoteComplete(bool changesMerged, Exception ex)
        {
            ShowFlashMessage("Server selected as primary", true, 3000);
            RefreshGuiState();
        }

        private void OnPollTimerTick(object sender, EventArgs e)
        {
            // Polling stops while a poll runs; the poll starts it again when it completes.
            StopPolling();
            // Each tick builds a new PollingOperation, so no state carries from one poll to the
            // next; the restart flag makes the completion paths call RefreshGuiState.
            PollingOperation poll = new PollingOperation();
            poll.owner = this;
            poll.restartPollingWhenComplete = true;
            EnterpriseDT.Net.FtpServer.Utility.AsyncRunner.RunBackground(new Runner(poll.Poll));
        }

        private void StartPolling()
        {
            // Polling is controlled only by the timer's Enabled flag, so repeated start or stop
            // calls have no extra effect.
            pollTimer.Enabled = true;
        }

        private void StopPolling()
        {
            pollTimer.Enabled = false;
        }

        private void ConnectToServer()
        {
            // A connect is tried only when the link is down; any failure is swallowed and the
            // connection stays down.
            if (!AppState.ServerLink.Connection.IsConnected)
            {
                try
                {
                    AppState.ServerLink.Connection.Connect();
                    UpdateConnectionStatus();
                }
                catch
                {
                    // ignore exception and leave connection down
                }
            }

            // restart polling
            RollBackChanges(false, true);
        }

        private sealed class ApplyButtonUpdater
        {
            /// <summary>
            /// Captured when the updater is created; UpdateButtons combines it with the live
            /// connection state.
            /// </summary>
            public bool hasChanges;
            public MainForm owner;

            public void UpdateButtons()
            {
                // Buttons change only when no form is active, when this form is active, or when
                // the active form is modeless. For example, while a modal dialog has focus the
                // buttons keep their previous state.
                if (Form.ActiveForm == null || Form.ActiveForm == owner
                    || !Form.ActiveForm.Modal)
                {
                    owner.applyButton2.Enabled = owner.purchaseButton.Enabled =
                        AppState.ServerLink.IsConnected() && hasChanges;
                }
            }
        }

        private sealed class ConnectionHelpState
        {
            public int height;
            public string html;
            public MainForm owner;

            public void ShowHtmlDialog()
            {
                HtmlMsgBox box = new HtmlMsgBox();
                // Link clicks inside the box are routed to OnNavigating before the embedded
                // browser loads them.
                box.Navigating += new WebBrowserNavigatingEventHandler(OnNavigating);
                box.Height = height;
                box.Title = "Server Ready";
                box.Html = html;
                box.ShowDialog(owner);
            }

            private static void OnNavigating(object sender, WebBrowserNavigatingEventArgs e)
            {
                string url = e.Url.ToString();

                if (!url.StartsWith("http://"))
                {
                    return;
                }

                url = url.Replace("http://file/",
                                  "file:///" +
                                  Path.Combine(GetDocFolder(), "html").Replace("\\", "/") +
                                  "/");

                // don't allow browser to handle it
                e.Cancel = true;

                // pop up user's web browser to display the link
                Process.Start(GetBrowserExecutable(), "\"" + url.Replace("\"", "%22") +
                              "\"");
            }
        }

        /// <summary>
        /// Supplies two sequence steps that share the same fields: one sets the status text, and
        /// the other blocks the thread running the sequence for millis milliseconds.
        /// </summary>
        private sealed class MessageStep
        {
            public MainForm owner;
            public string message;
            public bool bold;
            public int millis;

            public void ShowMessageStep(Sequence seq)
            {
                owner.SetStatusText(message, bold);
            }

            public void SleepStep(Sequence seq)
            {
                Thread.Sleep(millis);
            }
        }

        private sealed class ConnectionInfoMessage
        {
            public string format;
            public SecureFTPConnection connection;
            public MainForm owner;

            public void ShowConnectionInfo()
            {
                // format receives user name as {0}, server address as {1}, port as {2} and the
                // machine server row name as {3}.
                owner.SetStatusText(
                     String.Format(format, connection.UserName,
                                   connection.ServerAddress, connection.ServerPort,
                                   AppState.ServerLink.GetConfig().MachineServerRow.Name), false);
            }
        }

        private sealed class ErrorDisplay
        {
            public MainForm owner;
            public string errorMessage;
            public Exception ex;

            /// <summary>
            /// The box is built but not shown here; it is parked in errorButton.Tag, and the button
            /// is made visible until ClearErrorLink clears both.
            /// </summary>
            public void ShowError()
            {
                owner.errorButton.Visible = true;

                MsgBox msgBox = new MsgBox();
                msgBox.Icon = MessageBoxIcon.Error;
                msgBox.Exception = ex;
                msgBox.Text = errorMessage;
                msgBox.Buttons = MessageBoxButtons.OK;

                owner.errorButton.Tag = msgBox;
            }
        }

        private sealed class ConfigSaveOperation
        {
            public MainForm owner;
            public MainForm.ConfigSaveHandler callback;

            /// <summary>
            /// Config and source code are each saved only if they report changes. On success the
            /// debug-level check is queued, a flash message is shown and callback gets null.
            /// </summary>
            public void SaveConfiguration()
            {
                try
                {
                    try
                    {
                        if (AppState.ServerLink.GetConfig().HasChanges())
                        {
                            AppState.ServerLink.SaveConfig();
                        }
                        // If SaveConfig throws, this step is skipped and the source code changes
                        // are not saved.
                        if (AppState.ServerLink.SourceCodeManager.HasChanges())
                        {
                            AppState.ServerLink.SourceCodeManager.SaveAll();
                        }

                        owner.QueueDebugLevelCheck();
                        owner.ShowFlashMessage("Changes applied", true, 2000);

                        if (callback != null)
                        {
                            callback(null);
                        }
                    }
                    catch (ConfigSaveException ex)
                    {
                        // A ConfigSaveException passes its own IsFatal flag and its inner
                        // exception to the error handler; any other exception is treated as
                        // non-fatal below.
                        owner.HandleConfigSaveError(ex.IsFatal, ex.InnerException);
                        if (callback != null)
                        {
                            callback(ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        owner.HandleConfigSaveError(false, ex);
                        if (callback != null)
                        {
                            callback(ex);
                        }
                    }
                }
                finally
                {
                    // RefreshGuiState runs on success and on both failure paths, including when
                    // callback itself throws.
                    owner.RefreshGuiState();
                }
            }
        }

        private sealed class ConfigSaveErrorState
        {
            public MainForm owner;
            public bool isFatal;
            public Exception ex;

            public void HandleSaveFailure()
            {
                // Non-fatal failures only show a flash message and the error link; the buttons
                // stay as they were.
                if (!isFatal)
                {
                    owner.ShowFlashMessage("Error while applying changes", true, 2000);

                    owner.ShowErrorOnGui(
                        "An internal error occurred while applying your changes.",
                        ex);
                    return;
                }

                // restore UI and status
                owner.applyButton2.Enabled = owner.purchaseButton.Enabled = false;

                // display an error indicating that things are
                // in a suboptimal state
                MsgBox.ShowAndLog(owner, "Unfortunately an error occurred while saving your changes to the server.  " +
                                         "Unfortunately the changes that you've made since the last time you " +
                                         "saved have been lost.  " +
                                         "CompleteFTP Manager cannot recover from this error and must be restarted.",
                                  ex, owner.logger);

                // display error indicating further problems
                owner.ShowErrorOnGui("Configuration save error - please restart.", ex);
            }
        }

        private sealed class MessageDisplay
        {
            public MainForm owner;
            public string message;
            public string title;
            public Exception ex;
            public MessageBoxIcon icon;

            public void ShowMessage()
            {
                if (ex != null)
                {
                    // A ConfigException replaces the message field and the title with fixed text
                    // and shows only ex.Message. Other exceptions keep the given message and title
                    // and pass the exception object to the box.
                    if (ex is ConfigException)
                    {
                        message = "A configuration error occurred.  Please try restarting the server.\n" +
                                  "If that doesn't fix the problem then please contact EnterpriseDT support.";

                        MsgBox.ShowAndLog(owner, message,
                                          "Configuration Error"
                                          , ex.Message, owner.logger);
                        return;
                    }

                    MsgBox.ShowAndLog(owner, message, title,
                                      ex, owner.logger);
                    return;
                }

                // With no exception, a plain OK box is shown with the requested icon; icon is
                // ignored on both exception paths.
                MsgBox.Show(owner, message, title,
                            MessageBoxButtons.OK, icon);
            }
        }

        private sealed class PollingOperation
        {
            public MainForm owner;
            public bool restartPollingWhenComplete;

            public void Poll()
            {
                try
                {
                    // Statuses are stored before UpdateConnectionStatus runs, so the status update
                    // sees this poll's data.
                    owner.SiteStatuses = AppState.ServerLink.GetSiteStatuses();
                    owner.isSelectingTab = true;
                    owner.UpdateConnectionStatus();

                    // The problems dialog is considered only on the first poll, because
                    // isInitialLoad is cleared at the end of every Poll whether it succeeded or
                    // failed.
                    if (owner.isInitialLoad && owner.GetServerHealth() == ServerHealth.Problems)
                    {
                        EnterpriseDT.Net.FtpServer.Utility.AsyncRunner.RunGUI(
                            new Runner(RunProblemsHandler));
                    }

                    // Poll returns without waiting for this refresh; OnUpdateComplete finishes the
                    // work.
                    AppState.ServerLink.RefreshCommitAsync(false,
                        new UpdateCompleteCallback(OnUpdateComplete));
                }
                catch (Exception ex)
                {
                    owner.HandleServerConnectionError(ex);
                    if (restartPollingWhenComplete)
                    {
                        // On this path no refresh callback will arrive, so RefreshGuiState is
                        // called here directly when the restart flag is set.
                        owner.RefreshGuiState();
                    }
                }
                owner.isInitialLoad = false;
            }

            private void RunProblemsHandler()
            {
                owner.ShowServerStatusDialog();
            }

            public void OnUpdateComplete(bool changesMerged, Exception ex)
            {
                // An error takes precedence: the title update and the changed-configuration
                // message appear only when the refresh succeeded and merged changes.
                if (ex != null)
                {
                    owner.HandleServerConnectionError(ex);
                }
                else if (changesMerged)
                {
                    owner.UpdateTitle();
                    owner.ShowFlashMessage("Server configuration changed", false, 2000);
                }

                if (restartPollingWhenComplete)
                {
                    owner.RefreshGuiState();
                }
            }
        }

        private sealed class ConnectionErrorState
        {
            public string message;
            public string title;
            public MainForm owner;

            public void ShowDeferredMessage()
            {
                // Nothing is shown unless both message and title were set, so an error path that
                // leaves either null stays silent.
                if (message != null && title != null)
                {
                    owner.BeginShowMessage(message, title, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Delegate that processes config save notifications
        /// </summary>
        /// <param name="ex">The exception that was thrown while the configuration
        /// was being saved, or null if there was no exception.</param>
        public delegate void ConfigSaveHandler(Exception ex);

        /// <summary>
        /// Callback handler for ShowMessage methods.
        /// </summary>
        public delegate void ShowMessageDelegate(
            string message, string title,
            Exception ex, MessageBoxIcon icon);
    }
}
