using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Utility
{
	/// <summary>
	/// Runs code on the GUI thread (that of GuiControl) or on a worker thread, and starts
	/// sequences of steps.
	/// </summary>
	public static class AsyncRunner
	{
		private static Control guiControl;

		/// <summary>
		/// The control whose thread is the GUI thread; the open main window.
		/// </summary>
		public static Control GuiControl
		{
			get { return guiControl; }
			set { guiControl = value; }
		}

		internal static bool IsGuiThread
		{
			get
			{
				Control control = guiControl;
				return control == null || control.IsDisposed || !control.IsHandleCreated || !control.InvokeRequired;
			}
		}

		/// <summary>
		/// Queues the runner on the GUI thread; without a GUI control it runs at once.
		/// </summary>
		public static void RunGUI(Runner runner)
		{
			Control control = guiControl;
			if (control != null && !control.IsDisposed && control.IsHandleCreated)
			{
				try
				{
					control.BeginInvoke(new Runner(delegate { Guard(runner); }));
					return;
				}
				catch (InvalidOperationException)
				{
					// the handle went away between the check and the call
				}
			}
			Guard(runner);
		}

		/// <summary>
		/// Runs the runner on a worker thread.
		/// </summary>
		public static void RunBackground(Runner runner)
		{
			ThreadPool.QueueUserWorkItem(delegate { Guard(runner); });
		}

		public static Sequence NewSequence()
		{
			return new Sequence();
		}

		/// <summary>
		/// Runs the steps as a new sequence, starting on the GUI thread.
		/// </summary>
		public static void Run(IEnumerable<RunInfo> steps)
		{
			Sequence sequence = new Sequence();
			sequence.Add(steps);
			sequence.Execute();
		}

		internal static void ReportError(Exception ex)
		{
			EnterpriseDT.Util.Debug.Logger.GetLogger("AsyncRunner").Error(ex);
		}

		private static void Guard(Runner runner)
		{
			try
			{
				runner();
			}
			catch (Exception ex)
			{
				ReportError(ex);
			}
		}
	}
}
