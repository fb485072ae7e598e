/*
 * Lists the server's log files under /Admin/log and loads the selected one into a read-only rich
 * text box, colouring each line by severity through generated RTF. Selecting a file calls ShowLog,
 * which starts an async stream download. OnFileDownloaded then builds the RTF and records the file
 * in logName, which ShowLog checks so the same file is not reloaded. Refresh re-fetches the
 * listing and, through ReselectLog, selects and force-reloads the current log. The view also keeps
 * the logging-level combo box in step with the config row's LogLevel, saves one log to disk, and
 * chains two byte-array downloads into a Diagnostics.zip. Every transfer goes through
 * AppState.ServerLink.Connection, whose directory events are handled only between ViewOpening and
 * ViewHiding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using D = EnterpriseDT.Util.Debug;
using EnterpriseDT.Util;
using EnterpriseDT.Util.License;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Forms;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Utility;
using DevExpress.XtraEditors;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Monitoring
{
	public class DiagnosticView : ViewBase
	{
		#region Private Members

		/// <summary>
		/// Used by the error dialogs through MsgBox.ShowAndLog and by the timer's debug message.
		/// </summary>
		private D.Logger logger = D.Logger.GetLogger("DiagnosticView");
		/// <summary>
		/// Name of the last log whose download completed into logText. It stays null until the
		/// first successful load, and ReselectLog does nothing while it is null.
		/// </summary>
		private string logName = null;
		/// <summary>
		/// True only inside ReselectLog's try block, so the list's selection handler ignores the
		/// selection that method makes.
		/// </summary>
		private bool _reselectingLog = false;

		private System.ComponentModel.IContainer components = null;
		private FTPRemoteFileList fileList;
		private System.Windows.Forms.RichTextBox logText;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private FTPStatusBar ftpStatusBar1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label fileInfo;
		private System.Windows.Forms.LinkLabel refresh;
		private System.Windows.Forms.Timer logTimer;
		private System.Windows.Forms.ComboBox loggingLevel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel download;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.LinkLabel auditing;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.CheckEdit showAdminLogging;
		private System.Windows.Forms.LinkLabel saveDiagnostics;

		#endregion

		#region Constructors

		/// <summary>
		/// Constuctor
		/// </summary>
		public DiagnosticView()
		{
            InitializeComponent();

			if(AppState.ServerLink != null)
			{
				// An undo can change the row's log level without raising LogLevelChanged, so both
				// events resync the combo box.
				AppState.ServerLink.GetConfig().LogLevelChanged += new EventHandler(MachineServerLogLevelChanged);
				AppState.ServerLink.GetConfig().ChangesUndone += new EventHandler(MachineServerLogLevelChanged);
			}

			// Hides any file whose name contains "realtime" in any letter case.
			fileList.CustomFilter = new EnterpriseDT.Net.Ftp.FileFilter(FilterRTOptions);
		}

		#endregion

		#region Types

		/// <summary>
		/// Carries the chosen save path and the downloaded Diagnostics.log bytes into
		/// OnConfigDownloaded, because each async call passes only one state object.
		/// </summary>
		internal struct DiagnosticsArchive
		{
			string fileName;
			byte[] bytes;
			internal DiagnosticsArchive(string fileName, byte[] bytes)
			{
				this.fileName = fileName;
				this.bytes = bytes;
			}

			internal string SavePath()
			{
				return fileName;
			}

			internal byte[] LogBytes()
			{
				return bytes;
			}

		}

		#endregion

		#region Interface Event Handlers

		/// <summary>
		/// Show auditing configuration based on edition 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DiagnosticView_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e)
		{
			// Auditing can only be configured in editions at or above Professional.
			auditing.Visible = e.Edition >= Edition.Professional;
		}

		#endregion

		#region View Event Handlers

		private void view_ViewOpening(object sender, CancelEventArgs e)
		{
            AppState.ServerLink.Connection.TransferNotifyInterval = 100000;
            // The file list, the status bar and this view's handlers all share one connection, so
            // its progress and listings show up in both controls.
            fileList.Connection = AppState.ServerLink.Connection;
			ftpStatusBar1.Connection = AppState.ServerLink.Connection;
			loggingLevel.SelectedItem = AppState.ServerLink.GetConfig().MachineServerRow.LogLevel;

			// Attached on opening and removed in view_ViewHiding, so the handlers do not run while
			// the view is hidden and are not stacked by repeated opens.
			AppState.ServerLink.Connection.ServerDirectoryChanging += new FTPDirectoryEventHandler(ServerConnection_ServerDirectoryChanging);
			AppState.ServerLink.Connection.DirectoryListing += new FTPDirectoryListEventHandler(Connection_DirectoryListing);

			// Change the directory to the log directory
			fileList.ChangeDirectory("/Admin/log");
		}

		private void view_ViewHiding(object sender, CancelEventArgs e)
		{
			// Removing a new delegate works because delegates compare equal by target and method.
			AppState.ServerLink.Connection.ServerDirectoryChanging -= new FTPDirectoryEventHandler(ServerConnection_ServerDirectoryChanging);
            AppState.ServerLink.Connection.DirectoryListing -= new FTPDirectoryListEventHandler(Connection_DirectoryListing);
		}
		#endregion

		#region Server Event Handlers

		private void MachineServerLogLevelChanged(object sender, EventArgs e)
		{
            loggingLevel.SelectedItem = AppState.ServerLink.GetConfig().MachineServerRow.LogLevel;
		}

		private void loggingLevel_SelectedIndexChanged(object sender, EventArgs e)
		{
			string level = AppState.ServerLink.GetConfig().MachineServerRow.LogLevel;
			// Setting SelectedItem from the row also raises this event. The comparison keeps that
			// from writing an unchanged value back into the row.
			bool levelChanged = level != (string)loggingLevel.SelectedItem;
            if (levelChanged)
            {
                AppState.ServerLink.GetConfig().MachineServerRow.LogLevel = (string)loggingLevel.SelectedItem;
            }
		}
		
		#endregion

		#region Control Event Handlers

		private void fileList_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Set only by ReselectLog, which reloads the log itself afterwards.
            if (_reselectingLog)
            {
                return;
            } 
            
            // Only the first selected item counts, here and in ShowLog and download_LinkClicked.
            if (fileList.SelectedFileItems.Length > 0)
			{
                // Selecting a directory loads nothing and leaves the download link as it was.
                if (!fileList.SelectedFileItems[0].FileInfo.Dir)
				{
					ShowLog(false);
					// A file is now selected, so saving it to local disk becomes possible.
					download.Enabled = true; 
				}
				else
				{
					return;
				}
			}
			else
			{
				// With nothing selected the download link is disabled, but the log already shown
				// stays in the text box.
				download.Enabled = false; 
			}
		}
	
		private void ServerConnection_ServerDirectoryChanging(object sender, FTPDirectoryEventArgs e)
		{
			string path =  e.NewDirectoryPath;
		    if (!path.StartsWith("/"))
            {
                // append currDir
                path = PathUtil.Combine(AppState.ServerLink.Connection.ServerDirectory, e.NewDirectory);
            }
        }


        private void Connection_DirectoryListing(object sender, FTPDirectoryListEventArgs e)
        {
            // The parent-directory entry is hidden only at /Admin/log, so the list cannot be
            // navigated above the log folder. Subfolders still offer a way back.
            fileList.ShowParentDirEllipsis = e.DirectoryPath != "/Admin/log";
        }

		private void refresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The callback runs ReselectLog once the new listing has arrived, so the open log is
			// selected again and reloaded.
			AppState.ServerLink.Connection.BeginGetFileInfos(new AsyncCallback(OnFileInfosRefreshed), null);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Example: "RealTime.log" lowercases to "realtime.log", contains "realtime", returns false
		/// and is hidden. "Server.log" returns true and is listed.
		/// </summary>
		private static bool FilterRTOptions(FTPFile file)
		{
			return !file.Name.ToLower().Contains("realtime");
		}

		/// <summary>
		/// Maps the severity letter at index 24 to an index in the colour table built in
		/// OnFileDownloaded: E=1 red, W=2, I=3 black, D=4 grey, V=5 light grey. Lines starting with
		/// "Server" count as 3. Anything else returns -1, and the caller then emits no colour
		/// change.
		/// </summary>
		private static int GetLogLevel(string line)
		{
            // The length check keeps line[24] in range, so a line needs at least 25 characters. A
            // 30-character line with 'W' at index 24 returns 2 even if it starts with "Server".
            // The 9-character line "Server up" skips the switch and returns 3.
            if (line.Length > 24)
            {
                char c = line[24];
                switch (c)
                {
                    case 'E':
                        return 1;
                    case 'W':
                        return 2;
                    case 'I':
                        return 3;
                    case 'D':
                        return 4;
                    case 'V':
                        return 5;
                }
            }

			if (line.StartsWith("Server"))
			{
                return 3;
			}
			return -1;
		}

		/// <summary>
		/// Show the log
		/// </summary>
		private void ShowLog(bool force)
		{
			if (fileList.SelectedFileItems.Length > 0)
			{
				// This name goes into the async state as well as the download call. The callback
				// therefore records the file that was actually requested, even if the selection
				// changes during the transfer.
				string fileName = fileList.SelectedFileItems[0].FileName;

				// logName is set only when a download completes. A forced call, as after a
				// refresh, reloads the same file.
				if (!force && fileName == logName)
				{
					// No need to refresh the same log
					return;
				}
				 
				// Cleared before the transfer starts, so old text is not shown under the new
				// file's name while the download runs.
				this.logText.Clear();

                // The size only sets the starting capacity. The stream grows if the log has grown
                // since it was listed.
                MemoryStream log = new MemoryStream((int)fileList.SelectedFileItems[0].Size);

                ftpStatusBar1.Visible = true;
				// The downloaded MemoryStream has to stay open after the transfer so
				// OnFileDownloaded can rewind and read it. The finally block there turns the
				// setting back on.
				AppState.ServerLink.Connection.CloseStreamsAfterTransfer = false;

                // The pair carries the file name and the target stream to OnFileDownloaded,
                // because the call passes only one state object.
                AppState.ServerLink.Connection.BeginDownloadStream(log, fileName, new AsyncCallback(OnFileDownloaded), new Pairs.Pair<string, MemoryStream>(fileName, log));
			}
		}

        private void OnFileDownloaded(IAsyncResult result)
        {
            // The whole callback is handed to AsyncRunner.RunGUI as a delegate, because everything
            // in it reads or writes controls.
            AsyncRunner.RunGUI(delegate()
            {
                lock (logText)
                {
                    StreamReader reader = null;
                    try
                    {
                        Pairs.Pair<string, MemoryStream> state = (Pairs.Pair<string, MemoryStream>)result.AsyncState;
                        // EndDownloadStream runs before logName is set. If the transfer failed,
                        // logName keeps its old value, so selecting the file again retries instead
                        // of being skipped by ShowLog.
                        AppState.ServerLink.Connection.EndDownloadStream(result);
                        logName = state.GetFirst();
                        
                        MemoryStream log = state.GetSecond();
                        // Writing the download leaves the stream's position at its end. Without
                        // rewinding, the reader would see no lines.
                        log.Seek(0, SeekOrigin.Begin);

                        // The byte length of the log is only a starting capacity for the RTF text,
                        // which grows as control words are added.
                        StringBuilder buf = new StringBuilder((int)log.Length);
                        // Colour index 0 is the RTF auto colour, and the table entries are
                        // numbered from 1. GetLogLevel's return values index into this table, so
                        // the two must change together.
                        buf.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil\fcharset0 Lucida Console;}}{\colortbl ;\red255\green0\blue0;\red192\green128\blue0;\red0\green0\blue0;\red128\green128\blue128;\red180\green180\blue180;\red0\green255\blue0;}");
                        // The text starts in colour 1, so lines before the first recognised
                        // severity appear red.
                        buf.Append(@"\viewkind4\uc1\pard\cf1\lang3081\f0\fs17 ");

                        // See http://www.wotsit.org/list.asp?al=R for Rich Text Format info
                        D.LogLevelHelper.GetLogLevel(AppState.ServerLink.GetConfig().MachineServerRow.LogLevel);
                        reader = new StreamReader(log);
                        // Looked up once per load from the config's Site table by the admin site's
                        // GUID, then used as the ":" + name marker in the loop.
                        string adminSiteName = AppState.ServerLink.GetConfig().Site[SystemGuids.AdminSite].Name;
                        string adminSiteMarker = ":" + adminSiteName;
                        string clusterMarker = "[Cluster";
                        string line = null;
                        bool showAll = showAdminLogging.Checked;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Entries containing ":" plus the admin site name, or "[Cluster", are
                            // dropped unless "Show admin logging" is checked. The checkbox is only
                            // read when a log is loaded.
                            if(!showAll && (line.Contains(adminSiteMarker) || line.Contains(clusterMarker)))
                                continue;

                            // Replace any special RTF characters
                            if (line.Contains(@"\"))
                                line = line.Replace(@"\", @"\\");
                            // Backslashes are doubled first so that the backslashes inserted
                            // before braces are not doubled again. For example, "{a\b}" becomes
                            // "\{a\\b\}", which RTF shows as the original text.
                            if (line.Contains(@"{"))
                                line = line.Replace(@"{", @"\{");
                            if (line.Contains(@"}"))
                                line = line.Replace(@"}", @"\}");
                            int color = GetLogLevel(line);

                            // A line with no recognised severity keeps the previous line's colour,
                            // so continuation lines such as wrapped text or stack traces match the
                            // entry above them.
                            if (color >= 0)
                            {
                                // "\cfN " switches the foreground colour. The trailing space ends
                                // the control word so it does not run into the line's text. For
                                // example, a warning line becomes "\cf2 " followed by the line and
                                // "\par ".
                                buf.Append(@"\cf").Append(color).Append(" ");
                            }

                            // add rest of log
                            buf.Append(line).Append(@"\par ");
                        }
                        // Ends the last paragraph in colour 0, the auto colour, and closes the
                        // group opened by "{\rtf1".
                        buf.Append(@"\cf0\par}");

                        // Assigning Rtf replaces the box's whole content with the parsed document.
                        logText.Rtf = buf.ToString();
                        // Releases the builder's memory once the control holds the RTF, since a
                        // whole log can be large.
                        buf.Length = 0;
                        buf.Capacity = 0;

                        // Moves the caret to the end so the newest entries are in view.
                        logText.SelectionStart = logText.Text.Length; //Set the current caret position at the end
                        logText.ScrollToCaret(); //Now scroll it automatically

                        // DateTime.Now is local time, so the label shows when this client loaded
                        // the log, not when the server wrote it.
                        fileInfo.Text = string.Format("Log file: {0}   Refreshed: {1}", logName, DateTime.Now);
                    }
                    catch (Exception error)
                    {
                        // Any failure, whether in the transfer, the config lookup or RTF parsing,
                        // is shown and logged. Whatever the box held before stays cleared.
                        MsgBox.ShowAndLog(this, error, logger);
                    }
                    finally
                    {
                        // Runs on success and on error, so later transfers on the shared
                        // connection close their streams again.
                        AppState.ServerLink.Connection.CloseStreamsAfterTransfer = true;

                        ftpStatusBar1.Visible = false;

                        if (reader != null)
                        {
                            // Closing the StreamReader also closes the MemoryStream it wraps,
                            // which releases the downloaded log.
                            reader.Close();
                        }
                    }
                }
            });
        }

        private void OnFileInfosRefreshed(IAsyncResult result)
        {
            AsyncRunner.RunGUI(new Runner(ReselectLog));
        }

        /// <summary>
        /// Select the current log again and reload it
        /// </summary>
        private void ReselectLog()
        {
            // Until some log has loaded, a refresh only updates the listing.
            if (logName != null)
            {
                try
                {
                    // Suppresses fileList_SelectedIndexChanged while the old item is reselected.
                    // Its non-forced ShowLog would return early anyway because the name matches
                    // logName. ShowLog(true) below then reloads it.
                    _reselectingLog = true;
                    // Stops at the first item with the same name. If the file is no longer listed,
                    // this loop selects nothing.
                    foreach (FTPFileListItem item in fileList.FileItems)
                    {
                        if (item.FileName == logName)
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
                finally
                {
                    _reselectingLog = false;
                }
                // Reloads whichever item is selected at this point, bypassing the same-name check.
                // If nothing is selected, ShowLog does nothing.
                ShowLog(true);
            }
        }

        private void logTimer_Tick(object sender, EventArgs e)
		{
            logger.Debug("logTimer_Tick");
			// No callback is passed, so a timer tick updates the listing without reloading the
			// open log. The Refresh link does reload it, through OnFileInfosRefreshed.
			AppState.ServerLink.Connection.BeginGetFileInfos(null, null);
		}

        /// <summary>
        /// Save the current log to local disk
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void download_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (fileList.SelectedFileItems.Length > 0)
            {
                string fileName = fileList.SelectedFileItems[0].FileName;
                // Suggests the remote file name. The user may choose any local path.
                saveFileDialog.FileName = fileName;
                if (saveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    ftpStatusBar1.Visible = true;

                    // The chosen local path is passed as async state, so OnLogFileDownloaded can
                    // name it in the confirmation.
                    AppState.ServerLink.Connection.BeginDownloadFile(
                        saveFileDialog.FileName, fileName, new AsyncCallback(OnLogFileDownloaded), saveFileDialog.FileName);
                }
            }
            else
            {
                // Reached only if the link is clicked with no selection.
                MsgBox.Show(this, "Please select a file", "Download Log file", MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Show message to let the user know file was downloaded
        /// </summary>
        /// <param name="result"></param>
        private void OnLogFileDownloaded(IAsyncResult result)
        {
            AsyncRunner.RunGUI(delegate()
            {
                try
                {
                    // EndDownloadFile rethrows a failed transfer, which sends it to the catch
                    // instead of the success message.
                    AppState.ServerLink.Connection.EndDownloadFile(result);
                    MsgBox.Show(this, "Log file has been saved to " + result.AsyncState, "Log File Saved", MessageBoxIcon.Information, "logFileSaved");
                }
                catch (Exception error)
                {
                    MsgBox.ShowAndLog(this, error, logger);
                }
            });
        }

        private void auditing_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AuditConfigForm form = new AuditConfigForm(this);
            // Shown modally, so this handler returns only after the audit form closes.
            form.ShowDialog(this);
        }



        private void saveDiagnostics_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            saveFileDialog.FileName = "Diagnostics.zip";
            if (saveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // The wait cursor stays on through both downloads. The error paths in
                // OnDiagLogFileDownloaded and OnConfigDownloaded, and the finally block in
                // OnConfigDownloaded, set it back.
                this.Cursor = Cursors.WaitCursor;

                // First of two chained downloads: the diagnostics log comes first, and its
                // callback requests the config database.
                AppState.ServerLink.Connection.BeginDownloadByteArray("/Admin/log/Diagnostics.log", new AsyncCallback(OnDiagLogFileDownloaded), saveFileDialog.FileName);
            }
            else
            {
                // Reached when the save dialog is cancelled. Nothing is downloaded and the cursor
                // was never changed.
                MsgBox.Show(this, "Please select a file", "Download Diagnostics", MessageBoxIcon.Error);
            }
        }

        void OnDiagLogFileDownloaded(IAsyncResult res)
        {
            AsyncRunner.RunGUI(delegate()
            {
                try
                {
                    byte[] bytes = AppState.ServerLink.Connection.EndDownloadByteArray(res);
                    // Bundles the zip path from the first call's state with the log bytes, so the
                    // second callback has both.
                    DiagnosticsArchive ctx = new DiagnosticsArchive((string)res.AsyncState, bytes);
                    // The config database is requested only after the log bytes arrive, and the
                    // zip is written only once both are in hand. A failure at either step resets
                    // the cursor and shows the error.
                    AppState.ServerLink.Connection.BeginDownloadByteArray("/Admin/config/config.sdf", new AsyncCallback(OnConfigDownloaded), ctx);
                }
                catch (Exception error)
                {
                    this.Cursor = Cursors.Default;
                    MsgBox.ShowAndLog(this, error, logger);
                }
            });
        }

        private void OnConfigDownloaded(IAsyncResult res)
        {
            AsyncRunner.RunGUI(delegate()
            {
                try
                {
                    byte[] bytes = AppState.ServerLink.Connection.EndDownloadByteArray(res);
                    // The state is the DiagnosticsArchive built in OnDiagLogFileDownloaded. The
                    // bytes just received are the config database.
                    DiagnosticsArchive ctx = (DiagnosticsArchive) res.AsyncState;

                    // Save to file                    
                    using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
                    {
                        // The zip holds exactly two entries with fixed names, whatever name the
                        // user gave the zip itself.
                        zip.AddEntry("Diagnostics.log", ctx.LogBytes());
                        zip.AddEntry("config.sdf", bytes);
                        // Save writes the archive to the chosen path, and the using block disposes
                        // the ZipFile afterwards.
                        zip.Save(ctx.SavePath());
                    }
                }
                catch (Exception error)
                {
                    this.Cursor = Cursors.Default;
                    MsgBox.ShowAndLog(this, error, logger);
                }
                finally
                {
                    // Always restores the cursor, whether the zip was saved or an error was shown.
                    this.Cursor = Cursors.Default;
                }
            });
        }
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Disposing components also disposes logTimer, which was created with that container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls and subscribes every handler in this view, including
		/// ViewOpening, ViewHiding and InterfaceSwitched. Handlers renamed above must be renamed
		/// here too. The combo box items are the level strings that SelectedItem is matched against
		/// when it is set from the config row.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.fileList = new EnterpriseDT.Net.Ftp.Forms.FTPRemoteFileList();
			this.logText = new System.Windows.Forms.RichTextBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.saveDiagnostics = new System.Windows.Forms.LinkLabel();
			this.auditing = new System.Windows.Forms.LinkLabel();
			this.loggingLevel = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ftpStatusBar1 = new EnterpriseDT.Net.Ftp.Forms.FTPStatusBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.showAdminLogging = new DevExpress.XtraEditors.CheckEdit();
			this.download = new System.Windows.Forms.LinkLabel();
			this.fileInfo = new System.Windows.Forms.Label();
			this.refresh = new System.Windows.Forms.LinkLabel();
			this.logTimer = new System.Windows.Forms.Timer(this.components);
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.showAdminLogging.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// fileList
			// 
			this.fileList.AllowContextMenu = false;
			this.fileList.AllowDelete = false;
			this.fileList.AllowDownload = false;
			this.fileList.AllowDrop = true;
			this.fileList.AllowRename = false;
			this.fileList.AllowUpload = false;
			this.fileList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.fileList.ColumnDate.DisplayIndex = 2;
			this.fileList.ColumnDate.Text = "Date";
			this.fileList.ColumnDate.Width = 120;
			this.fileList.ColumnName.DisplayIndex = 0;
			this.fileList.ColumnName.Text = "Name";
			this.fileList.ColumnName.Width = 326;
			this.fileList.ColumnSize.DisplayIndex = 1;
			this.fileList.ColumnSize.Text = "Size";
			this.fileList.ColumnSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.fileList.CurrentDirectory = null;
			this.fileList.DirectoryLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.fileList.DirectoryLabel.Location = new System.Drawing.Point(0, 0);
			this.fileList.DirectoryLabel.Name = "DirectoryLabel";
			this.fileList.DirectoryLabel.Size = new System.Drawing.Size(97, 20);
			this.fileList.DirectoryLabel.TabIndex = 0;
			this.fileList.DirectoryLabel.Text = "Remote Directory:";
			this.fileList.DirectoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.fileList.DirectoryPanel.Controls.Add(this.fileList.DirectoryTextBox);
			this.fileList.DirectoryPanel.Controls.Add(this.fileList.DirectoryLabel);
			this.fileList.DirectoryPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.fileList.DirectoryPanel.Location = new System.Drawing.Point(0, 0);
			this.fileList.DirectoryPanel.Name = "DirectoryPanel";
			this.fileList.DirectoryPanel.Size = new System.Drawing.Size(321, 20);
			this.fileList.DirectoryPanel.TabIndex = 7;
			this.fileList.DirectoryPanel.Visible = false;
			this.fileList.DirectoryPanelVisible = false;
			this.fileList.ListBackColor = System.Drawing.SystemColors.Window;
			this.fileList.Location = new System.Drawing.Point(0, 27);
			this.fileList.MenuItemCreateDirectory.Index = 3;
			this.fileList.MenuItemCreateDirectory.Text = "New Folder";
			this.fileList.MenuItemDelete.Index = 2;
			this.fileList.MenuItemDelete.Text = "Delete";
			this.fileList.MenuItemDownload.Index = 0;
			this.fileList.MenuItemDownload.Text = "Download";
			this.fileList.MenuItemRename.Index = 1;
			this.fileList.MenuItemRename.Text = "Rename";
			this.fileList.MenuItemUpload.Text = "Upload";
			this.fileList.Name = "ftpRemoteFileList1";
			this.fileList.PromptOnDelete = true;
			this.fileList.ReadOnly = true;
			this.fileList.ShowParentDirEllipsis = false;
			this.fileList.Size = new System.Drawing.Size(527, 137);
			this.fileList.TabIndex = 0;
			this.fileList.SelectedIndexChanged += new System.EventHandler(this.fileList_SelectedIndexChanged);
			// 
			// logText
			// 
			this.logText.BackColor = System.Drawing.SystemColors.Window;
			this.logText.DetectUrls = false;
			this.logText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logText.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.logText.Location = new System.Drawing.Point(0, 21);
			this.logText.Name = "logText";
			this.logText.ReadOnly = true;
			this.logText.Size = new System.Drawing.Size(527, 199);
			this.logText.TabIndex = 1;
			this.logText.Text = "";
			this.logText.WordWrap = false;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.saveDiagnostics);
			this.splitContainer1.Panel1.Controls.Add(this.auditing);
			this.splitContainer1.Panel1.Controls.Add(this.loggingLevel);
			this.splitContainer1.Panel1.Controls.Add(this.label1);
			this.splitContainer1.Panel1.Controls.Add(this.fileList);
			this.splitContainer1.Panel1.Controls.Add(this.ftpStatusBar1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.logText);
			this.splitContainer1.Panel2.Controls.Add(this.panel1);
			this.splitContainer1.Size = new System.Drawing.Size(527, 404);
			this.splitContainer1.SplitterDistance = 180;
			this.splitContainer1.TabIndex = 2;
			// 
			// saveDiagnostics
			// 
			this.saveDiagnostics.AutoSize = true;
			this.saveDiagnostics.Location = new System.Drawing.Point(375, 6);
			this.saveDiagnostics.Name = "saveDiagnostics";
			this.saveDiagnostics.Size = new System.Drawing.Size(149, 13);
			this.saveDiagnostics.TabIndex = 7;
			this.saveDiagnostics.TabStop = true;
			this.saveDiagnostics.Text = "Save Diagnostics to local disk";
			this.saveDiagnostics.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.saveDiagnostics_LinkClicked);
			// 
			// auditing
			// 
			this.auditing.AutoSize = true;
			this.auditing.Location = new System.Drawing.Point(238, 6);
			this.auditing.Name = "audit";
			this.auditing.Size = new System.Drawing.Size(93, 13);
			this.auditing.TabIndex = 5;
			this.auditing.TabStop = true;
			this.auditing.Text = "Configure Auditing";
			this.auditing.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.auditing_LinkClicked);
			// 
			// loggingLevel
			// 
			this.loggingLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.loggingLevel.FormattingEnabled = true;
			this.loggingLevel.Items.AddRange(new object[] {
            "Off",
            "Error",
            "Warning",
            "Information",
            "Debug",
            "All"});
			this.loggingLevel.Location = new System.Drawing.Point(110, 3);
			this.loggingLevel.Name = "loggingLevel";
			this.loggingLevel.Size = new System.Drawing.Size(87, 21);
			this.loggingLevel.TabIndex = 3;
			this.loggingLevel.SelectedIndexChanged += new System.EventHandler(this.loggingLevel_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(4, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Server logging level";
			// 
			// ftpStatusBar1
			// 
			this.ftpStatusBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ftpStatusBar1.Connection = null;
			this.ftpStatusBar1.Dock = System.Windows.Forms.DockStyle.None;
			this.ftpStatusBar1.FileSizeLabel.BackColor = System.Drawing.SystemColors.Control;
			this.ftpStatusBar1.FileSizeLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ftpStatusBar1.FileSizeLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.ftpStatusBar1.FileSizeLabel.Location = new System.Drawing.Point(0, 0);
			this.ftpStatusBar1.FileSizeLabel.Name = "sizeLabel";
			this.ftpStatusBar1.FileSizeLabel.Size = new System.Drawing.Size(56, 16);
			this.ftpStatusBar1.FileSizeLabel.TabIndex = 18;
			this.ftpStatusBar1.FileSizeLabel.Text = "12 KB";
			this.ftpStatusBar1.FileSizeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.ftpStatusBar1.Location = new System.Drawing.Point(0, 164);
			this.ftpStatusBar1.Name = "ftpStatusBar1";
			this.ftpStatusBar1.PercentageLabel.BackColor = System.Drawing.SystemColors.Control;
			this.ftpStatusBar1.PercentageLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ftpStatusBar1.PercentageLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.ftpStatusBar1.PercentageLabel.Location = new System.Drawing.Point(122, 0);
			this.ftpStatusBar1.PercentageLabel.Name = "percentageLabel";
			this.ftpStatusBar1.PercentageLabel.Size = new System.Drawing.Size(35, 16);
			this.ftpStatusBar1.PercentageLabel.TabIndex = 21;
			this.ftpStatusBar1.PercentageLabel.Text = "28%";
			this.ftpStatusBar1.PercentageLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.ftpStatusBar1.ProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ftpStatusBar1.ProgressBar.Location = new System.Drawing.Point(233, 0);
			this.ftpStatusBar1.ProgressBar.Name = "progressBar";
			this.ftpStatusBar1.ProgressBar.Size = new System.Drawing.Size(99, 16);
			this.ftpStatusBar1.ProgressBar.TabIndex = 24;
			this.ftpStatusBar1.ProgressBar.Value = 28;
			this.ftpStatusBar1.Size = new System.Drawing.Size(527, 16);
			this.ftpStatusBar1.SpeedLabel.BackColor = System.Drawing.SystemColors.Control;
			this.ftpStatusBar1.SpeedLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ftpStatusBar1.SpeedLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.ftpStatusBar1.SpeedLabel.Location = new System.Drawing.Point(56, 0);
			this.ftpStatusBar1.SpeedLabel.Name = "speedLabel";
			this.ftpStatusBar1.SpeedLabel.Size = new System.Drawing.Size(66, 16);
			this.ftpStatusBar1.SpeedLabel.TabIndex = 20;
			this.ftpStatusBar1.SpeedLabel.Text = "3 KB/s";
			this.ftpStatusBar1.SpeedLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.ftpStatusBar1.StatusLabel.AutoEllipsis = true;
			this.ftpStatusBar1.StatusLabel.BackColor = System.Drawing.SystemColors.Control;
			this.ftpStatusBar1.StatusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ftpStatusBar1.StatusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ftpStatusBar1.StatusLabel.Location = new System.Drawing.Point(0, 0);
			this.ftpStatusBar1.StatusLabel.Name = "statusLabel";
			this.ftpStatusBar1.StatusLabel.Size = new System.Drawing.Size(195, 16);
			this.ftpStatusBar1.StatusLabel.TabIndex = 19;
			this.ftpStatusBar1.StatusLabel.Text = "Downloading filename";
			this.ftpStatusBar1.StopButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.ftpStatusBar1.StopButton.Location = new System.Drawing.Point(216, 0);
			this.ftpStatusBar1.StopButton.Name = "stopButton";
			this.ftpStatusBar1.StopButton.Size = new System.Drawing.Size(17, 16);
			this.ftpStatusBar1.StopButton.TabIndex = 23;
			this.ftpStatusBar1.TabIndex = 1;
			this.ftpStatusBar1.TabStop = true;
			this.ftpStatusBar1.TimeLeftLabel.BackColor = System.Drawing.SystemColors.Control;
			this.ftpStatusBar1.TimeLeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ftpStatusBar1.TimeLeftLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.ftpStatusBar1.TimeLeftLabel.Location = new System.Drawing.Point(157, 0);
			this.ftpStatusBar1.TimeLeftLabel.Name = "timeLeftLabel";
			this.ftpStatusBar1.TimeLeftLabel.Size = new System.Drawing.Size(59, 16);
			this.ftpStatusBar1.TimeLeftLabel.TabIndex = 22;
			this.ftpStatusBar1.TimeLeftLabel.Text = "00:03:45";
			this.ftpStatusBar1.TimeLeftLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.ProgressBar);
			this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.StopButton);
			this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.TimeLeftLabel);
			this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.PercentageLabel);
			this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.SpeedLabel);
			this.ftpStatusBar1.TransferPanel.Controls.Add(this.ftpStatusBar1.FileSizeLabel);
			this.ftpStatusBar1.TransferPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.ftpStatusBar1.TransferPanel.Location = new System.Drawing.Point(195, 0);
			this.ftpStatusBar1.TransferPanel.Name = "transferPanel";
			this.ftpStatusBar1.TransferPanel.Size = new System.Drawing.Size(332, 16);
			this.ftpStatusBar1.TransferPanel.TabIndex = 17;
			this.ftpStatusBar1.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.showAdminLogging);
			this.panel1.Controls.Add(this.download);
			this.panel1.Controls.Add(this.fileInfo);
			this.panel1.Controls.Add(this.refresh);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(527, 21);
			this.panel1.TabIndex = 2;
			// 
			// showAdminLogging
			// 
			this.showAdminLogging.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.showAdminLogging.Location = new System.Drawing.Point(260, 0);
			this.showAdminLogging.Name = "showAdminLogging";
			this.showAdminLogging.Properties.Caption = "Show admin logging";
			this.showAdminLogging.Size = new System.Drawing.Size(117, 19);
			this.showAdminLogging.TabIndex = 3;
			// 
			// download
			// 
			this.download.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.download.AutoSize = true;
			this.download.Location = new System.Drawing.Point(433, 3);
			this.download.Name = "download";
			this.download.Size = new System.Drawing.Size(91, 13);
			this.download.TabIndex = 2;
			this.download.TabStop = true;
			this.download.Text = "Save to local disk";
			this.download.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.download_LinkClicked);
			// 
			// fileInfo
			// 
			this.fileInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fileInfo.AutoEllipsis = true;
			this.fileInfo.Location = new System.Drawing.Point(4, 3);
			this.fileInfo.Name = "fileInfo";
			this.fileInfo.Size = new System.Drawing.Size(250, 16);
			this.fileInfo.TabIndex = 1;
			this.fileInfo.Text = "No log-file downloaded";
			// 
			// refresh
			// 
			this.refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.refresh.AutoSize = true;
			this.refresh.Location = new System.Drawing.Point(383, 3);
			this.refresh.Name = "refresh";
			this.refresh.Size = new System.Drawing.Size(44, 13);
			this.refresh.TabIndex = 0;
			this.refresh.TabStop = true;
			this.refresh.Text = "Refresh";
			this.refresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.refresh_LinkClicked);
			// 
			// logTimer
			// 
			this.logTimer.Interval = 10000;
			this.logTimer.Tick += new System.EventHandler(this.logTimer_Tick);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.AddExtension = false;
			this.saveFileDialog.Filter = "All Files (*.*)|*.*";
			this.saveFileDialog.Title = "Save log file to local disk";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.splitContainer1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(527, 404);
			this.panelControl1.TabIndex = 3;
			// 
			// DiagnosticView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl1);
			this.Name = "DiagnosticView";
			this.Size = new System.Drawing.Size(527, 404);
			this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.view_ViewOpening);
			this.ViewHiding += new System.ComponentModel.CancelEventHandler(this.view_ViewHiding);
			this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.DiagnosticView_InterfaceSwitched);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.showAdminLogging.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
