/*
 * Starts the manager GUI. The constructor sets en-US as the default culture, deletes the log files
 * that settings list from the previous run, reloads logging and settings, and checks the config
 * schema and the settings before going further. With six or more command-line arguments it only
 * writes connection settings from them and leaves started false, so no message loop runs.
 * Otherwise it hooks the global exception and exit handlers, applies the skin, creates the shared
 * server link in AppState and shows the connect form. Closing that form with OK saves settings and
 * makes the main form the context's MainForm; any other close ends the thread, and on exit
 * settings are saved again and the server link is disposed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Properties;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using SessionState;
using ConnectForm = AdminConnection.ConnectForm;

namespace ManagerStartup
{
	/// <summary>
	/// Application context that shows the connect form and then the main form
	/// </summary>
	internal class StartupContext : ApplicationContext
	{
		#region Private Static Fields

		/// <summary>
		/// Assigned in the static constructor, so it is set before the instance constructor and the
		/// static handlers use it.
		/// </summary>
		private static Logger log;

		#endregion

		#region Public Constructors

		/// <summary>
		/// Every failure inside is caught and shown here. The early returns and the preset path
		/// leave started false, so the caller must check IsStarted before running this context.
		/// </summary>
		public StartupContext()
		{
			try
			{
				CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture("en-US");

				CultureOverride.CultureSetter.SetDefaultCulture(cultureInfo);

				// Must run before LoadSettings: LogFiles still holds the names stored by the
				// previous run, and LoadSettings overwrites it with the current names.
				DeleteLogFiles();

				LoadSettings();

				log.Info(".NET framework (CLR) version = " + Environment.Version);

				ConfigDataSet configDataSet = new ConfigDataSet();

				// A DataColumn's MaxLength of -1 means no limit; any non-negative value would cap
				// plug-in configuration text, so startup stops here.
				if (configDataSet.PlugIn.ConfigurationColumn.MaxLength >= 0)
				{
					MsgBox.Show(null, 
						"Configuration format error",  
						"Internal Error",
						MessageBoxButtons.OK, 
						MessageBoxIcon.Hand, 
						MessageBoxDefaultButton.Button1, 
						null, 
						"ConfigDataSet.PlugIn.Configuration's MaxLength should be -1");
					return;
				}

				try
				{
					// Any exception while reading this setting is reported with advice to delete
					// the user config file, and startup stops.
					log.Debug("Testing settings: {0}", 
						Settings.Default.ShowConnectionMessages);
				}
				catch (Exception e)
				{
					log.Error(e);

					MsgBox.ShowAndLog(null, 
						"Error while loading configuration settings.  " + 
						"Please delete your user config file and try again.", 
						e, 
						log);

					return;
				}

				// preset configuration parameters 

				string[] commandLineArgs = Environment.GetCommandLineArgs();
				// Element 0 is the executable path, so six elements carry five values: address,
				// port, user, password and protocol. This path stores them and shows no UI.
				if (commandLineArgs != null && commandLineArgs.Length >= 6)
				{
					// preset config
					PresetConfig(commandLineArgs);
				}
				else
				{
					AppDomain.CurrentDomain.AssemblyResolve 		+= new ResolveEventHandler(OnAssemblyResolve);
					AppDomain.CurrentDomain.UnhandledException 		+= new UnhandledExceptionEventHandler(OnUnhandledException);
					Application.ApplicationExit 					+= new EventHandler(OnApplicationExit);
					Application.ThreadException 					+= new ThreadExceptionEventHandler(OnThreadException);
		
					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);

					//
					// Init app theme
					//

					DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.CFTPSkin).Assembly);
					DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = Settings.Default.SkinName;

					//
					// show bypass connect dialog?
					//

					bool byPassConnectDialog = false;

					if (commandLineArgs != null)
					{
						// Starts at 1 to skip the executable path; unknown arguments are ignored
						// and both switches may be given together.
						for (int i = 1; i < commandLineArgs.Length; i++)
						{
							switch (commandLineArgs[i])
							{
								case "/test":
									AppState.SetTestMode(true);
									break;

								case "/quick":
									byPassConnectDialog = true;
									break;
							}
						}
					}

					log.Debug("Creating server-link");
					// Created before the connect form so that SaveSettings and OnApplicationExit,
					// which both read AppState.ServerLink, find a session.
					AppState.ServerLink = new ServerLinkSession((ILogTag) null);

					log.Debug("Showing ConnectForm");

					ConnectForm connectForm = new ConnectForm();
					// On a successful connect, OnFormClosed replaces this with the main form so
					// the context follows that form instead.
					MainForm = connectForm;
					connectForm.FormClosed += new FormClosedEventHandler(OnFormClosed);
					connectForm.SetQuickConnect(byPassConnectDialog);
					connectForm.Show();

					// This is the only place started becomes true.
					this.started = true;
				}
			}
			catch (Exception e)
			{
				log.Error(e);
				
				// show inner exception if available
				
				while (e.InnerException != null)
				{
					// Walks to the innermost exception so the message shows the root cause, e.g. a
					// TargetInvocationException wrapping a FileNotFoundException shows the
					// latter's message.
					e = e.InnerException;
				}

				// show error
				
				MsgBox msgBox = new MsgBox();
				msgBox.Icon = MessageBoxIcon.Hand;
				msgBox.Text = "Cannot start CompleteFTP Manager.\n\n" + "Error: " + e.Message;
				msgBox.Exception = e;

				// Shown modally before any message loop exists; started stays false, so Main then
				// returns.
				msgBox.ShowDialog();
			}
		}

		#endregion

		#region Public Properties

		public bool IsStarted
		{
			get { return this.started; }
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Event handler for closure of child forms
		/// </summary>
		/// <param name="sender">Closed form</param>
		/// <param name="e">Ignored</param>
		private void OnFormClosed(Object sender, EventArgs e)
		{
			// Only the connect form is hooked to this handler here; any other form reaching it
			// ends the application.
			Form form = (Form) sender;
			log.Debug("{0} closed", form.GetType().Name);

			if (form is ConnectForm)
			{
				// connect form closed
				if (form.DialogResult == DialogResult.OK)
				{
					// connect successful
					SaveSettings();

					log.Debug("Showing MainForm");
					MainForm mainForm = new MainForm();
					AppState.MainForm = mainForm;

					MainForm = mainForm;
					AppState.MainForm.Show();
				}
				else
				{
					// user/didn't conected, cancel
					ExitThread();
				}
			}
			else
			{
				// anything else just closes the app.
				ExitThread();
			}
		}

		/// <summary>
		/// Runs on every exit of the loop, including a cancelled connect, so settings are saved
		/// even when the main form never opened.
		/// </summary>
		private void OnApplicationExit(Object sender, EventArgs e)
		{
			// save changed settings
			SaveSettings();

			// calle server-link cleanup
			if (AppState.ServerLink != null)
			{
				AppState.ServerLink.Dispose();
			}
		}

		#endregion

		#region Private Static Methods

		/// <summary>
		/// preload configuration settings
		/// </summary>
		private static void LoadSettings()
		{
			Logger.ReadConfiguration();

			MsgBox.ApplicationSettings = Settings.Default;
			// Records the current log file names so that DeleteLogFiles removes them at the next
			// start.
			Settings.Default.LogFiles = CommaSeparatedList.ToString(Logger.GetLogFileNames());

			try
			{
				// The stored password is encrypted; it is kept decrypted in memory for the
				// session. If decryption fails, the error is logged and the stored value is left
				// unchanged.
				if (!string.IsNullOrEmpty(Settings.Default.NORREMEXConnectPassword))
				{
					Settings.Default.NORREMEXConnectPassword = PasswordCipher.PasswordCipher.Decrypt(
						Settings.Default.NORREMEXConnectPassword);
				}
			}
			catch (Exception ex)
			{
				log.Error("Could not decrypt norremexConnect password", ex);
			}
		}

		private static void DeleteLogFiles()
		{
			// remove log files so they don't keep growing
			if (Settings.Default.LogFiles != "")
			{
				string[] logFileNames = CommaSeparatedList.FromString(Settings.Default.LogFiles);

				foreach (string file in logFileNames)
				{
					// Each file is guarded on its own so that one locked or missing file does not
					// stop the others from being deleted.
					try
					{
						if (file != "" && File.Exists(file))
						{
							File.Delete(file);
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Presets configuration
		/// </summary>
		/// <param name="commandLineArgs">Command-line arguments</param>
		private static void PresetConfig(string[] commandLineArgs)
		{
			log.Debug("Presetting configuration.");
			try
			{
				// Replaces the stored connection entirely, so fields not set below take the new
				// connection's defaults.
				Settings.Default.ConnectionSettings = new SecureFTPConnection();

				Settings.Default.ConnectionSettings.ServerAddress = commandLineArgs[1];
				// Set false first so that, if encryption below throws, the password is not marked
				// as saved.
				Settings.Default.SaveAdminPassword = false;
				log.Debug("ServerAddress set to " + commandLineArgs[1]);

				int port = ProtocolNames.DefaultPort;
				// If the text does not parse, ServerPort keeps the new connection's default,
				// although the log line below still records the raw text.
				if (int.TryParse(commandLineArgs[2], out port))
				{
					Settings.Default.ConnectionSettings.ServerPort = port;
				}
				log.Debug("ServerPort set to " + commandLineArgs[2]);

				Settings.Default.ConnectionSettings.UserName = commandLineArgs[3];
				log.Debug("UserName set to " + commandLineArgs[3]);

				Settings.Default.ConnectionSettings.Password = PasswordCipher.PasswordCipher.Encrypt(
					commandLineArgs[4]);
				Settings.Default.SaveAdminPassword = true;
				log.Debug("Password set");

				Settings.Default.ConnectionSettings.Protocol = ParseProtocol(commandLineArgs[5]);
				log.Debug("Protocol set to " + commandLineArgs[5]);

				// Any exception above skips this, so nothing from a partial preset is saved.
				Settings.Default.Save();

				log.Debug("Configuration preset successfully.");
			}
			catch (Exception e)
			{
				log.Error("Error while presetting configuration", e);
			}
		}

		/// <summary>
		/// Converts protocol name to enum
		/// </summary>
		/// <param name="s">Protocol name</param>
		/// <returns>Protocol</returns>
		private static FileTransferProtocol ParseProtocol(string s)
		{
			// Any name other than the FTP or explicit FTPS names, including a misspelled one,
			// falls through to SFTP.
			if (s == ProtocolNames.FtpProtocolName)
			{
				return FileTransferProtocol.FTP;
			}

			if (s == ProtocolNames.ExplicitFtpsProtocolName)
			{
				return FileTransferProtocol.FTPSExplicit;
			}

			return FileTransferProtocol.SFTP;
		}

		/// <summary>
		/// Persists configuration, storing passwords encrypted only if they are to be saved
		/// </summary>
		private static void SaveSettings()
		{
			try
			{
				log.Debug("Saving configuration");

				// encrypt passwords, the server's in a copy of the connection, which keeps its own
				SecureFTPConnection connection = new SecureFTPConnection();
				connection.CopyProperties(AppState.ServerLink.Connection);
				// Keeps the plain value so it can be put back after Save writes the encrypted or
				// cleared form.
				string norremexPassword = Settings.Default.NORREMEXConnectPassword;
				if (Settings.Default.SaveAdminPassword)
				{
					connection.Password = PasswordCipher.PasswordCipher.Encrypt(
						connection.Password);
					if (!string.IsNullOrEmpty(Settings.Default.NORREMEXConnectPassword))
					{
						Settings.Default.NORREMEXConnectPassword = PasswordCipher.PasswordCipher.Encrypt(
							Settings.Default.NORREMEXConnectPassword);
					}
				}
				else // don't save
				{
					// clear password
					connection.Password = null;
					Settings.Default.NORREMEXConnectPassword = null;
				}

				// Save server config
				Settings.Default.ConnectionSettings = connection;

				// Writes the encrypted or cleared passwords; the in-memory NORREMEX password is
				// restored to plain text afterwards for the rest of the session.
				Settings.Default.Save();

				// restore settings
				Settings.Default.NORREMEXConnectPassword = norremexPassword;
			}
			catch (Exception ex)
			{
				// Errors are only logged. If Save throws, the restore step is skipped and the
				// in-memory NORREMEX password stays encrypted or cleared.
				log.Error(ex);
			}
		}

		#endregion
		#region Event Handlers

		/// <summary>
		/// Last chance exception handling event handler
		/// </summary>
		/// <param name="sender">Ignored</param>
		/// <param name="e">Exception details</param>
		private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
		{
			// Handles exceptions raised on the UI thread: it logs the exception, then shows it to
			// the user.
			log.Error(e.Exception);
			// display message
			MsgBox.ShowAndLog(null, e.Exception, log);
		}

		/// <summary>
		/// Last chance exception handling event handler (unhandled exception occurs)
		/// </summary>
		/// <param name="sender">Ignored</param>
		/// <param name="e">Exception details</param>
		private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// Guarded so that a failure while logging or showing the error is itself logged and
			// not thrown again from this handler.
			try
			{
				log.Error((Exception) e.ExceptionObject);
				MsgBox.ShowAndLog(null, (Exception) e.ExceptionObject, log);
			}
			catch (Exception ex)
			{
				log.Error("Error while displaying unhandled exception message", ex);
			}
		}

		/// <summary>
		/// Event handler for assembly resolution
		/// </summary>
		/// <param name="sender">Ignored</param>
		/// <param name="e">Assembly to resolve</param>
		/// <returns>Assembly</returns>
		private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs e)
		{
			log.Debug("Resolving {0}", e.Name);

			try
			{
				// Override assembly resolution for any CompleteFTP library
				if (e.Name.Contains("CompleteFTPServer"))
				{
					// Requests for any assembly whose name contains CompleteFTPServer are answered
					// with the manager's own assembly.
					return Assembly.GetExecutingAssembly();
				}
				else
				{
					log.Info("CurrentDomain_AssemblyResolve returning null");
					// Returning null leaves the load failure to the runtime's normal handling.
					return null;
				}
			}
			catch (Exception ex)
			{
				log.Error("CurrentDomain_AssemblyResolve", ex);
				return null;
			}
		}

		#endregion
		#region Private Fields

		/// <summary>
		/// False unless the constructor reaches the end of the interactive path.
		/// </summary>
		private bool started;

		#endregion
		#region Constructors
		static StartupContext()
		{
			log = Logger.GetLogger("ManagerAppContext");
		}

		#endregion
	}
}
