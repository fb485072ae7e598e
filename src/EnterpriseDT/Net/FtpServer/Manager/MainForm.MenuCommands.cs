/*
 * Handlers for the manager window's menu items, buttons and links: undoing and saving
 * configuration edits, checking for newer versions, importing users, groups and folders from an
 * external FTP server's XML file, and opening the guide, search, message and support windows. Most
 * handlers work through AppState.ServerLink, read or change its in-memory configuration dataset,
 * and keep the apply and purchase buttons enabled only while the link is connected and holds
 * unsaved changes. The version check is split in two: DownloadVersionInfo runs on a background
 * worker and fetches the published version text, and HandleVersionCheckCompleted compares it on
 * the UI thread. The checkRequested field links the two, so an error or an up-to-date result is
 * shown only for a manual check.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Web;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

using DevExpress.XtraEditors;
using DevExpress.Utils;

using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.License;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Manager.View.Monitoring;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Properties;

using DirectoryUtilities;
using Prompts;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager
{
	public partial class MainForm : CaptionlessForm
	{
		#region HandleUndoClick method
		private void HandleUndoClick(object sender, System.EventArgs e)
		{
			// Only asks before discarding; on No nothing is rolled back.
			if ( MsgBox.Ask(this, "Are you sure you want to undo your changes?",
				"Undo changes"))
			{
				// Both the configuration edits and the pending source code edits are dropped, so a
				// later save sends neither.
				AppState.ServerLink.GetConfig().UndoChanges();
				AppState.ServerLink.SourceCodeManager.DiscardChanges();
				// Recomputes both buttons from the current state rather than just disabling them,
				// so they also stay off while the link is disconnected.
				this.applyButton2.Enabled
					= this.purchaseButton.Enabled 
					= AppState.ServerLink.IsConnected() && AppState.ServerLink.GetConfig().HasChanges();
			}
		}
		#endregion

		#region SaveChanges_Click method
		private void SaveChanges_Click(object sender, System.EventArgs e)
		{
			// Moving focus to the button first takes it away from whichever control was being
			// edited before the save starts.
			this.applyButton2.Focus();
			this.BeginSaveConfig();
		}
		#endregion

		#region OnConnectionStatusChanged method
		private void OnConnectionStatusChanged(object sender, System.EventArgs e)
		{
			// A fresh local each call, so the null check below always creates a new Runner.
			Runner blockedMessageRunner = null;
			ApplyButtonUpdater updater = new ApplyButtonUpdater();
			updater.owner = this;
			// Status changes raised while a connection or proxy update is still in progress are
			// ignored; only the settled state updates the UI.
			if (AppState.ServerLink.IsConnecting() || AppState.ServerLink.IsUpdatingProxy()) 
				return;
			if ( ! AppState.ServerLink.IsConnected()) 
			{
				if ( blockedMessageRunner == null)
					blockedMessageRunner = new Runner(ShowChangesBlockedMessage);
				// When disconnected, the blocked-changes message is queued to the GUI thread
				// through AsyncRunner instead of being shown from this handler's thread.
				AsyncRunner.RunGUI(blockedMessageRunner);
			} 
			else
			{
				// Unlike the undo and activate handlers, pending source code edits also count as
				// changes here.
				updater.hasChanges = AppState.ServerLink.GetConfig().HasChanges() || AppState.ServerLink.SourceCodeManager.HasChanges();

				// The button update is marshalled to the form's thread with BeginInvoke, so it
				// runs asynchronously after this handler returns.
				BeginInvoke(new MethodInvoker(updater.UpdateButtons));
			}
		}
		#endregion

		#region HandleActivated method
		private void HandleActivated(object sender, System.EventArgs e)
		{
			// avoid Undo/Save buttons becoming enabled when custom welcome message dialog closed
			if (Form.ActiveForm == null || Form.ActiveForm == this || ! Form.ActiveForm.Modal)
			{
				// Same rule as after undo: enabled only while connected with configuration
				// changes.
				this.applyButton2.Enabled
					= this.purchaseButton.Enabled 
					= AppState.ServerLink.IsConnected() && AppState.ServerLink.GetConfig().HasChanges();
			}
		}
		#endregion

		#region HandleSuspendView method
		private void HandleSuspendView(object sender, System.EventArgs e)
		{
			// The suspend event passes false and the resume event passes true to SetBusyState.
			this.SetBusyState(false);
		}
		#endregion

		#region HandleResumeView method
		private void HandleResumeView(object sender, System.EventArgs e)
		{
			this.SetBusyState(true);
		}
		#endregion

		#region HandleDelayElapsed method
		private void HandleDelayElapsed(object sender, System.EventArgs e)
		{
			// The timer is stopped first so the overlay is shown once per delay rather than on
			// every tick.
			this.busyTimer.Stop();
			this.overlayPanel.Visible = true;
			// BringToFront keeps the overlay above the other controls of the form.
			this.overlayPanel.BringToFront();
		}
		#endregion

		#region HandlePricingLinkClick method
		private void HandlePricingLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the pricing page through the shell's default handler.
			Process.Start("http://www.ftpvendor.example/products/completeftp/pricing/");
		}
		#endregion

		#region HandleRestrictedModeLinkClick method
		private void HandleRestrictedModeLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the restricted-mode help page through the shell's default handler.
			Process.Start("http://www.ftpvendor.example/products/completeftp/doc/guide/html/restrictedmode.html");
		}
		#endregion

		#region HandleCheckUpdatesClick method
		private void HandleCheckUpdatesClick(object sender, System.EventArgs e)
		{
			// While the background worker is already busy a second check is not started.
			if (this.loadWorker.IsBusy)
				return;

			MsgBox autoUpdateDlg = new MsgBox();
			autoUpdateDlg.Title = "Update Checking";
			autoUpdateDlg.Icon = MessageBoxIcon.Question;
			autoUpdateDlg.Buttons = MessageBoxButtons.YesNoCancel;
			autoUpdateDlg.Button1Text = "Check now";
			autoUpdateDlg.Button3Text = "Cancel";
			// The text is built in two parts: the check-now hint, then a sentence that depends on
			// whether automatic checking is currently on.
			autoUpdateDlg.SetText("Press '{0}' to check for updates.  ", autoUpdateDlg.Button1Text);
			
			if ( Settings.Default.AutoUpdateCheck)
			{
				autoUpdateDlg.Button2Text = "Disable auto";
				autoUpdateDlg.Text += "Press '"+autoUpdateDlg.Button2Text+"' to stop CompleteFTP Manager automatically checking for updates each time it starts.";
			}
			else
			{
				autoUpdateDlg.Button2Text = "Enable auto";
				autoUpdateDlg.Text += "Press '"+autoUpdateDlg.Button2Text+"' to have CompleteFTP Manager automatically check for updates each time it starts.";
			}
			
			// The first button returns Yes, the second No and the third Cancel.
			switch (autoUpdateDlg.ShowDialog(this))
			{
				case DialogResult.Yes:
					// when user specifies 'Check Now' make sure feedback is provided
					this.checkRequested = true;
					// checkRequested makes the completion handler report both the up-to-date
					// result and any failure.
					this.StartVersionCheck(0);
					break;
				case DialogResult.No:
					// toggle 'auto check for updates'
					Settings.Default.AutoUpdateCheck = ! Settings.Default.AutoUpdateCheck;
					break;
				default:
					break;
			}
		}
		#endregion

		#region DownloadVersionInfo method
		/// <summary>
		/// Runs as the worker's DoWork handler, so it must not touch controls; its only output is
		/// e.Result.
		/// </summary>
		private void DownloadVersionInfo(object sender, DoWorkEventArgs e)
		{
			try
			{
				// wait before checking if automatic check
				if (e.Argument is int)
				{
					// An int argument is a delay in milliseconds before the download; any other
					// argument skips the wait.
					Thread.Sleep((int)e.Argument);
				}

				// download version file contents from web site 
				ExFTPConnection ftp = new ExFTPConnection();
				ftp.Protocol = FileTransferProtocol.HTTP;
				ftp.ServerAddress = "www.ftpvendor.example";
				// The downloaded bytes are decoded as ASCII text for the version parser.
				e.Result = Encoding.ASCII.GetString(ftp.DownloadByteArray("products/completeftp/version.php"));
			}
			catch (Exception ex)
			{
				// A failure is only logged and e.Result stays unset, so the completion handler
				// gets a null result, fails to parse it, and reports it only for a manual check.
				logger.Error("Version-check failed", ex);
			}
		}
		#endregion

		#region HandleVersionCheckCompleted method
		private void HandleVersionCheckCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// Rethrowing lets worker errors go through the same catch block as parse errors.
				if (e.Error != null) 
					throw e.Error;
				string version = (string)e.Result;

				//
				// Check our own version against that found
				//

				// match version number i.e. 3.2.1
				Regex verRegex = new Regex(@"^[ \t]*(?<major>\d+)\.(?<middle>\d+)\.(?<minor>\d+)[ \t]*$");
				// The whole text must be three dot-separated numbers with optional spaces or tabs
				// around them; anything else is reported as an invalid version number.
				Match m = verRegex.Match(version);
				if (m.Success)
				{
					try
					{
						// Int32.Parse can still throw on digit runs too large for an int, which
						// the FormatException handler below turns into the same invalid-version
						// message.
						int major = Int32.Parse(m.Groups["major"].Value);
						int middle = Int32.Parse(m.Groups["middle"].Value);
						int minor = Int32.Parse(m.Groups["minor"].Value);

						// convert version i.e. 3.2.1 into 30201 
						int latestVersion = (10000 * major) + (100 * middle) + minor;

						// this version i.e. 30103 for 3.1.03
						int thisVersion =
							10000 * AppState.ServerLink.GetConfig().VersionMajor + 
							100	* AppState.ServerLink.GetConfig().VersionMiddle + 
							AppState.ServerLink.GetConfig().VersionMinor;

						// Example: a published 3.2.1 gives 30201 and a local 3.1.3 gives 30103, so
						// 30201 > 30103 and the new-version dialog is shown; equal or lower values
						// fall to the else branch.
						if (latestVersion > thisVersion)
						{
							MsgBox updateMsgBox = new MsgBox();
							// The show-again tag is set only for automatic checks; a manual check
							// always shows the dialog.
							if ( ! this.checkRequested)
								updateMsgBox.ShowAgainTag = "newVersionAvailable" ;

							updateMsgBox.Title = "New Version Available";
							updateMsgBox.Text = string.Format("A new version of CompleteFTP is available.\n\n"+
								"The new version is {0}.{1}.{2}.\nYour version is {3}.{4}.{5}.",
								major, middle, minor, 
								AppState.ServerLink.GetConfig().VersionMajor,
								AppState.ServerLink.GetConfig().VersionMiddle,
								AppState.ServerLink.GetConfig().VersionMinor);
							updateMsgBox.Icon = MessageBoxIcon.Asterisk;
							updateMsgBox.Button1Text = "Read More";
							updateMsgBox.Button2Text = "Download";
							updateMsgBox.Button3Text = "Close";
							updateMsgBox.Buttons = MessageBoxButtons.YesNoCancel;
							// The license link is changed to a red update notice before the dialog
							// opens, so the notice stays after the dialog is closed.
							this.licenseLink.Text = @"New update available";
							this.licenseLink.LinkColor = Color.Red;
							this.licenseLink.Width = 115;

							switch (updateMsgBox.ShowDialog(this))
							{
								case DialogResult.Yes:
									Process.Start(@"http://www.ftpvendor.example/products/completeftp/doc/guide/html/history.html");
									break;
								case DialogResult.No:
									// The download page depends on the license: a valid trial goes
									// to the public download page, any other license to the
									// customer page; an exception here is caught by the outer
									// handler.
									LicenseService.ServerLicense license = AppState.ServerLink.GetConfig().MachineServerRow.GetLicense();
									bool trialMode = (license != null && license.IsTrialModeValid());
									string downloadURL = trialMode ?
										"http://www.ftpvendor.example/products/completeftp/download/" :
										"http://www.ftpvendor.example/products/completeftp/customer/CompleteFTPSetup";
									Process.Start(downloadURL);
									break;
								default:
									break;
							}
						}
						else
						{
							// For automatic checks an up-to-date result is silent.
							if (this.checkRequested)
								MsgBox.Show(this, @"You are running the latest version of CompleteFTP.",
									@"CompleteFTP Up-to-Date", MessageBoxIcon.Asterisk);
						}

					}
					catch (FormatException)
					{
						// Replaces the parser's own message with one that includes the text
						// received.
						throw new FormatException(@"Invalid version number: " + version);
					}
				}
				else
					throw new FormatException(@"Invalid version number: " + version);

			}
			catch (Exception ex)
			{
				logger.Error(ex);
				// Every failure is logged, but the user only sees it after pressing Check now.
				if (this.checkRequested)
					MsgBox.ShowAndLog(this, "Could not retrieve version number from EnterpriseDT server.", ex, logger);
			}
			finally
			{
				// Reset in finally so a manual request never carries over into a later automatic
				// check.
				this.checkRequested = false;
			}
		}
		#endregion

		#region HandleEditionSelected method
		private void HandleEditionSelected(object sender, ToolStripItemClickedEventArgs e)
		{
			// The clicked item's text must exactly match an Edition member name, otherwise
			// Enum.Parse throws.
			this.ApplyEdition((Edition)Enum.Parse(typeof(Edition), e.ClickedItem.Text));
		}

		
		#endregion

		#region WarnAboutDebugLogging method
		private void WarnAboutDebugLogging(object sender, System.EventArgs e)
		{
			string msg = "A logging level is set to Debug or All, "
				+ "which should only be used for diagnostic purposes as "
				+ "it reduces performance greatly.\n\nWould you like "
				+ "to set the level to Information for better performance?";
			// Choosing No leaves the logging levels unchanged.
			if ( MsgBox.Show(
				this,
				msg,
				"Performance Warning",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning ) == DialogResult.Yes)
			{
				// Every server row is set to Information, not just the rows at Debug or All.
				foreach (ConfigDataSet.ServerRow row in AppState.ServerLink.GetConfig().Server)
				{
					row.LogLevel = "Information";
				}

				// The save is started with OnSetLogLevelComplete as its completion callback.
				this.BeginSaveConfig(new ConfigSaveHandler(this.OnSetLogLevelComplete));
			}
		}
		#endregion

		#region OnLogLevelChanged method
		private void OnLogLevelChanged(object sender, System.EventArgs e)
		{
			// The debug-level check runs again on every log-level change.
			this.CheckDebugLevel();
		}
		#endregion

		#region HandleToggleHelpBrowser method
		private void HandleToggleHelpBrowser(object sender, System.EventArgs e)
		{
			ShowHelpBrowser = !ShowHelpBrowser;
		}
		#endregion

		#region HandleImportFileZilla method
		private void HandleImportFileZilla(object sender, System.EventArgs e)
		{
			OpenFileDialog open = new OpenFileDialog();
			open.Filter = "XML Files (.xml)|*.xml|All Files (*.*)|*.*";
			open.FilterIndex = 1;

			// When the imported server's default install folder exists, the dialog opens there
			// with its usual file name preselected.
			string foldername = DirectoryUtilities.DirectoryTools.GetProgramFilesPath() + @"\FileZilla Server";

			if (System.IO.Directory.Exists(foldername))
			{
				open.InitialDirectory = foldername;
				open.FileName = "FileZilla Server.xml";
			}

			if(open.ShowDialog()==DialogResult.OK)
			{
				logger.Debug("Importing Filezila server users, folders and groups from {0}", open.FileName);
				FilezillaServerConfig fz = new FilezillaServerConfig( open.FileName );
				// The file is fully parsed before the summary is shown, so cancelling the summary
				// leaves the configuration untouched.
				fz.ParseConfigFile();

				if( this.ShowImportSummary(fz) != DialogResult.OK)
					return;
				

				// Folders, then groups, then users: users are matched to groups by name, so groups
				// must already exist in the dataset when users are added.
				foreach ( FilezillaDirectory fzd in fz.Directories.Values )
				{
					// Folders that are only someone's home directory are skipped here; they are
					// added per user further down.
					if ( fzd.IsOnlyHomeDir)
						continue;

					// Each value goes through EscapeFilterValue before being placed inside single
					// quotes in the DataTable.Select filter expression.
					string criteria = string.Format("Configuration='{0}'", EscapeFilterValue(fzd.Path));

					ConfigDataSet.NodeRow[] rows = 
						(ConfigDataSet.NodeRow[])AppState.ServerLink.GetConfig().Node.Select(criteria);

					// no node/directory in config set exists exists, so
					// create it 
					if (rows.Length == 0)
					{
						ConfigDataSet.NodeRow newRow = AppState.ServerLink.GetConfig().Node.NewNodeRow();
						newRow.NodeID = Guid.NewGuid();
						newRow.NodeTypeRow = AppState.ServerLink.GetConfig().NodeType.FindByNodeTypeID(SystemGuids.WindowsFolder);
						// Imported folders become top-level nodes owned by the admin user with
						// permissions 770.
						newRow.SetParentNodeIDNull();
						newRow.Name = fzd.Name;
						newRow.Configuration = fzd.Path;
						newRow.OwnerID = SystemGuids.AdminUser;
						newRow.GroupID = SystemGuids.UsersGroup;
						newRow.Permissions = "770";
						newRow.System = false;
						newRow.Hidden = false;

						AppState.ServerLink.GetConfig().Node.AddNodeRow(newRow);
						logger.Debug("Added folder {0}", fzd.Name);
					}
					else
					{
						logger.Debug("Folder {0} already exists", fzd.Name);
					}
				}

				foreach(FilezillaGroup fzg in fz.Groups)
				{
					string criteria = string.Format("Name='{0}'", EscapeFilterValue(fzg.Name));

					ConfigDataSet.GroupRow[] rows = 
						(ConfigDataSet.GroupRow[])AppState.ServerLink.GetConfig().Group.Select(criteria);

					// Groups are matched by name; an existing group of that name is reused, not
					// duplicated.
					if (rows.Length == 0)
					{
						ConfigDataSet.GroupRow newRow = AppState.ServerLink.GetConfig().Group.NewGroupRow();
						newRow.GroupID = Guid.NewGuid();
						newRow.Name = fzg.Name;

						AppState.ServerLink.GetConfig().Group.AddGroupRow(newRow);
						logger.Debug("Added group {0}", fzg.Name);
					}
					else
					{
						logger.Debug("Group {0} already exists", fzg.Name);
					}
				}

				// Every imported home folder is placed under the first non-system site's default
				// home directory, so at least one such site must exist.
				ConfigDataSet.NodeRow defaultHomeDir = AppState.ServerLink.GetConfig().NonSystemSites[0].DefaultHomeDirRow;

				foreach(FilezillaUser fzu in fz.Users)
				{
					string criteria = string.Format("UserName='{0}'", EscapeFilterValue(fzu.Name));

					ConfigDataSet.UserRow[] rows = 
						(ConfigDataSet.UserRow[])AppState.ServerLink.GetConfig().User.Select(criteria);

					if (rows.Length == 0)
					{
						// Users that already exist by user name are skipped entirely, including
						// their group and home folder.
						ConfigDataSet.UserRow newRow = ServerSetup.ConfigBuilder.CreateNewUser();
						newRow.UserName = fzu.Name;
						newRow.Description = fzu.Description;
						newRow.PasswordHash = fzu.Password;

						if ( fzu.Group != null )
						{
							criteria = string.Format("Name='{0}'", EscapeFilterValue(fzu.Group));
							ConfigDataSet.GroupRow[] groupRows = 
								(ConfigDataSet.GroupRow[])AppState.ServerLink.GetConfig().Group.Select(criteria);

							// Membership is added only for exactly one matching group, and never
							// for the built-in users group.
							if ( groupRows.Length == 1 && groupRows[0].GroupID != SystemGuids.UsersGroup )
							{
								AppState.ServerLink.GetConfig().Membership.AddMembershipRow(newRow, groupRows[0], DateTime.Now, DateTime.Now, null);
							}


						}

						if ( fzu.HomeDir != null)
						{
							// Each user's home folder becomes a child node of the default home
							// directory, named after the user, owned by the new user and with
							// permissions 700.
							ConfigDataSet.NodeRow homeDirRow = AppState.ServerLink.GetConfig().Node.NewNodeRow();
							homeDirRow.NodeID = Guid.NewGuid();
							homeDirRow.NodeTypeRow = AppState.ServerLink.GetConfig().NodeType.FindByNodeTypeID(SystemGuids.WindowsFolder);
							homeDirRow.ParentNodeID = defaultHomeDir.NodeID;
							homeDirRow.Name = fzu.Name;
							homeDirRow.Configuration = fzu.HomeDir;
							homeDirRow.OwnerID = newRow.UserID;
							homeDirRow.GroupID = SystemGuids.UsersGroup;
							homeDirRow.Permissions = "700";
							homeDirRow.System = false;
							homeDirRow.Hidden = false;

							AppState.ServerLink.GetConfig().Node.AddNodeRow(homeDirRow);

							// Only enabled site-user rows of the new user are pointed at the new
							// home folder; disabled ones keep their node.
							foreach(ConfigDataSet.SiteUserRow siteUserRow in newRow.GetSiteUserRows())
							{
								if (siteUserRow.Enabled)
								{
									// Any existing node reference is cleared before the new node
									// row is assigned.
									if (! siteUserRow.IsNodeIDNull())
										siteUserRow.SetNodeIDNull();
									siteUserRow.NodeRow = homeDirRow;
								}
							}

							logger.Debug("Added home folder {0}", "/Home/" + fzu.Name);

						}

						// Rows are only added to the in-memory configuration; nothing in this
						// method saves them.
						logger.Debug("Added user {0}", fzu.Name);
					}
					else
					{
						logger.Debug("User {0} already exists", fzu.Name);
					}
				}

			}
		}
		#endregion

		#region HandleOpenUserGuide method
		private void HandleOpenUserGuide(object sender, System.EventArgs e)
		{
			string page = Path.Combine(GetDocFolder(), "index.html");
			if (File.Exists(page))
			{
				// The page is opened by passing its path to explorer.exe.
				Process.Start(new ProcessStartInfo("explorer.exe", page));
			}
			else
			{
				MsgBox.Show(this, "Can't find User's Guide.\n\n" + page, "User's Guide Missing", 
					MessageBoxIcon.Error);
			}
		}
		#endregion

		#region HandleSearchGuide method
		private void HandleSearchGuide(object sender, System.EventArgs e)
		{
			// The previous query is offered as the default; a null result means the prompt was
			// cancelled and nothing happens.
			string ret = InputPrompt.Prompt(this, "Search", "Search User's Guide", this.lastSearchQuery);
			if (ret != null)
			{
				this.lastSearchQuery = ret;
				string guideDir = Path.Combine(GetDocFolder(), "search");
				string searchPath = Path.Combine(guideDir, "customsearch.html");
				if (File.Exists(searchPath))
				{
					// Backslashes become forward slashes to form a file URL, and the query is
					// URL-encoded into the zoom_query parameter.
					string searchString = "file:///" + searchPath.Replace("\\", "/");
					searchString += "?zoom_query="+System.Web.HttpUtility.UrlEncode(this.lastSearchQuery);
					// The browser is the executable associated with index.html, and the URL is
					// quoted so spaces in the path stay in one argument.
					Process.Start(GetBrowserExecutable(), "\"" + searchString + "\"");
				}
				else
				{
					MsgBox.Show(this, "Can't find User's Guide.\n\n" + searchPath, "User's Guide Missing", 
						MessageBoxIcon.Error);
				}

			}
		}
		#endregion

		#region FindExecutable stuff
		public static string FindExecutable(string pv_strFilename)
		{
			// The native call writes the found executable's path into this 1024-character buffer.
			StringBuilder objResultBuffer = new StringBuilder(1024);

			long result = 0;
			
			result = MainForm.FindExecutableA(pv_strFilename, string.Empty,
				objResultBuffer);

			// Results of 32 or more are treated as success and return the path; smaller results
			// return a text holding the code instead of a path.
			if (result >= 32)
				return objResultBuffer.ToString();
			else
				return string.Format("Error: ({0})", result);
		}

		private static string GetBrowserExecutable()
		{
			// The guide's index page is used to find the program registered for HTML files.
			return FindExecutable(Path.Combine(GetDocFolder(), "index.html"));
		}

		internal static string GetDocFolder()
		{
			// the doc folder is one up from the Bin folder which contains this assembly
			string assemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// Example: an assembly in …\App\Bin gives …\App, so the result is …\App\Doc.
			string completeFtpDir = Path.GetDirectoryName(assemblyDir);
			return Path.Combine(completeFtpDir, "Doc");
		}
		#endregion

		#region HandleMessageWindowToggle method
		private void HandleMessageWindowToggle(object sender, System.EventArgs e)
		{
			// A null messageWindow means the window is closed, so the menu toggles between opening
			// and closing it and keeps its check mark in step.
			if ( messageWindow == null )
			{
				this.ShowMessageWindow();
				this.messageWindowMenuItem.Checked = true;
			}
			else
			{
				messageWindow.Close();
				// Cleared after Close so the next toggle creates a new window.
				messageWindow = null;
				this.messageWindowMenuItem.Checked = false;
			} 
		}

		internal void ShowMessageWindow()
		{
			// An existing window is reused; it is only created and subscribed to FormClosed once.
			if ( messageWindow == null )
			{
				messageWindow = new MessageWindow();
				messageWindow.FormClosed += 
					new FormClosedEventHandler(OnMessageWindowClosed);
				messageWindow.Show(this);
			}
			// Whether new or reused, the window gets focus and its saved position back.
			messageWindow.Focus();
			messageWindow.RestoreWindowPosition();
		}
		#endregion
		
		#region HandleGuideWindowToggle method
		private void HandleGuideWindowToggle(object sender, System.EventArgs e)
		{
			if (guideWindow == null)
			{
				// The guide window runs on its own STA thread, which Windows Forms windows with
				// their own message loop need.
				Thread t = new Thread(new ThreadStart(ShowGuideWindow));
				t.Name = "GuideWindow";
				t.SetApartmentState(ApartmentState.STA);
				t.Start();
				this.guideMenuItem.Checked = true;
			} 
			else
			{
				// The window lives on another thread, so Activate is marshalled onto it with
				// BeginInvoke instead of being called directly.
				guideWindow.BeginInvoke(new Runner(guideWindow.Activate));
			}
		}
		#endregion

		#region Support menu stuff
		private void HandleSupportClick(object sender, System.EventArgs e)
		{
			MsgBox supportMsgBox = new MsgBox();
			supportMsgBox.Icon = MessageBoxIcon.Asterisk;
			supportMsgBox.Title = "CompleteFTP Support";
			supportMsgBox.Text = "";
			// Any failure while reading the license is swallowed so the support dialog still opens
			// with the general text only.
			try
			{
				LicenseService.ServerLicense license = AppState.ServerLink.GetConfig().MachineServerRow.GetLicense();
				if (license  != null && license.IsTrialModeValid())
				{
					supportMsgBox.Text = "EnterpriseDT offers free support for the CompleteFTP trial.\n\n";
				}
			}
			catch
			{}
			// Appended, so in trial mode the support sentence follows the trial notice.
			supportMsgBox.Text += "You can contact support by opening a support ticket at our helpdesk.";
			supportMsgBox.Buttons = MessageBoxButtons.OKCancel;
			supportMsgBox.Button1Text = "Open ticket";
			// Only OK opens the support page; Cancel just closes the dialog.
			if (supportMsgBox.ShowDialog(this) == DialogResult.OK)
				Process.Start("http://www.ftpvendor.example/support/index.php");

		}

		private void HandleFeedbackClick(object sender, System.EventArgs e)
		{
			MsgBox featureMsgBox = new MsgBox();
			featureMsgBox.Icon = MessageBoxIcon.Asterisk;
			featureMsgBox.Title = "Feedback";
			featureMsgBox.Text = "If you have an idea for a new feature or an improvement then\n" +
				"we would be very grateful if you would let us know.";
			featureMsgBox.Buttons = MessageBoxButtons.OKCancel;
			featureMsgBox.Button1Text = "Open ticket";
			// OK opens the same support page as the support menu item.
			if (featureMsgBox.ShowDialog(this) == DialogResult.OK)
				Process.Start("http://www.ftpvendor.example/support/index.php");

		}
		#endregion

		#region HandleInfoClick method
		private void HandleInfoClick(object sender, System.EventArgs e)
		{
			// The about dialog is shown modally over this form.
			new AboutDialog().ShowDialog(this);
		}
		#endregion
	}
}
