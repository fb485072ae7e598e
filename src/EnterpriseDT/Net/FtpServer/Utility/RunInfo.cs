using System;
using System.Collections.Generic;
using System.Threading;

namespace EnterpriseDT.Net.FtpServer.Utility
{
	/// <summary>
	/// One instruction yielded by a step of a Sequence: where the code after the yield runs (GUI
	/// thread or worker), a nested list of steps to run first, a trace line, a pause, a wait for
	/// an event or the end of the steps that yield it.
	/// </summary>
	public class RunInfo
	{
		internal enum Kind { Gui, Worker, UpdateGui, Steps, Trace, Sleep, WaitFor, Finish }

		internal readonly Kind kind;
		internal readonly IEnumerable<RunInfo> steps;
		internal readonly string message;
		internal readonly int millis;
		internal readonly WaitHandle waitHandle;

		private RunInfo(Kind kind, IEnumerable<RunInfo> steps, string message, int millis, WaitHandle waitHandle)
		{
			this.kind = kind;
			this.steps = steps;
			this.message = message;
			this.millis = millis;
			this.waitHandle = waitHandle;
		}

		/// <summary>
		/// Runs the given steps to their end before the yielding step goes on.
		/// </summary>
		public RunInfo(IEnumerable<RunInfo> steps)
			: this(Kind.Steps, steps, null, 0, null)
		{
		}

		protected RunInfo()
			: this(Kind.Finish, null, null, 0, null)
		{
		}

		public static RunInfo Run(IEnumerable<RunInfo> steps)
		{
			return new RunInfo(steps);
		}

		/// <summary>
		/// The code after the yield runs on the GUI thread.
		/// </summary>
		public static RunInfo OnGui()
		{
			return new RunInfo(Kind.Gui, null, null, 0, null);
		}

		/// <summary>
		/// The code after the yield runs on a worker thread.
		/// </summary>
		public static RunInfo OnWorker()
		{
			return new RunInfo(Kind.Worker, null, null, 0, null);
		}

		/// <summary>
		/// Lets the GUI process its messages (for the sequence's UpdateGUIDelayMillis at least)
		/// and goes on on the GUI thread.
		/// </summary>
		public static RunInfo UpdateGUI()
		{
			return new RunInfo(Kind.UpdateGui, null, null, 0, null);
		}

		public static RunInfo Trace(string format, params object[] args)
		{
			return new RunInfo(Kind.Trace, null, args != null && args.Length > 0 ? string.Format(format, args) : format, 0, null);
		}

		/// <summary>
		/// Pauses the sequence without blocking the GUI thread.
		/// </summary>
		public static RunInfo Sleep(int millis)
		{
			return new RunInfo(Kind.Sleep, null, null, millis, null);
		}

		/// <summary>
		/// Waits for the event without blocking the GUI thread.
		/// </summary>
		public static RunInfo WaitFor(AutoResetEvent signal)
		{
			return new RunInfo(Kind.WaitFor, null, null, 0, signal);
		}

		/// <summary>
		/// Ends the steps that yield it; the steps that ran them go on.
		/// </summary>
		public static RunInfo Finish()
		{
			return new RunInfo(Kind.Finish, null, null, 0, null);
		}
	}
}
