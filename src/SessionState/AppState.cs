/*
 * Holds process-wide manager state in static fields (the main form, the server link session and
 * the test-mode flag) and contains the entry point. Main builds the StartupContext, which sets
 * ServerLink and test mode while starting, and runs the message loop only if that context reports
 * that it started. MainForm is set later, when the connect form closes with OK.
 */
using System;
using System.Windows.Forms;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Properties;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;

namespace SessionState
{
	/// <summary>
	/// Entry point for CompleteFTP Manager
	/// </summary>
	internal static class AppState
	{
		/// <summary>
		/// Main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			ManagerStartup.StartupContext context = new ManagerStartup.StartupContext();
			// False after a preset run from command-line arguments or after a startup error, so
			// the process then ends without a message loop.
			if (context.IsStarted)
			{
				Application.Run(context);
			}
		}

		internal static MainForm MainForm
		{
			get { return mainForm; }
			set { mainForm = value; }
		}

		internal static ServerLinkSession ServerLink
		{
			get { return serverLink; }
			set { serverLink = value; }
		}

		#region Internal Static Properties

		internal static bool IsTestMode
		{
			get { return testMode; }
		}

		internal static void SetTestMode(bool value)
		{
			testMode = value;
		}

		#endregion
		#region Private Static Fields

		private static Logger log;
		private static MainForm mainForm;
		private static ServerLinkSession serverLink;
		private static bool testMode;

		#endregion
		#region Constructors
		static AppState()
		{
			log = Logger.GetLogger("Program");

			// application setup

			testMode = false;
		}

		#endregion
	}
}
