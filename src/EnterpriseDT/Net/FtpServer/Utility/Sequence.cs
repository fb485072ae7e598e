using System;
using System.Collections.Generic;
using System.Threading;

namespace EnterpriseDT.Net.FtpServer.Utility
{
	/// <summary>
	/// Steps run one after the other, each on the GUI thread or on a worker thread. A step is
	/// either an AsyncAction or a list of RunInfo instructions whose yields say where the code
	/// after them runs. A step that throws ends the sequence, and its error is logged.
	/// </summary>
	public class Sequence
	{
		private class ActionStep
		{
			internal AsyncAction action;
			internal bool onGui;
		}

		private readonly List<object> steps = new List<object>();
		/// <summary>
		/// A list of instructions being run, and whether its code runs on the GUI thread: a switch
		/// of thread holds for the rest of that list, and a list on the GUI thread resumes there
		/// after a list it ran switched to a worker.
		/// </summary>
		private class Frame
		{
			internal IEnumerator<RunInfo> steps;
			internal bool onGui;
		}

		private readonly Stack<Frame> running = new Stack<Frame>();
		private int next;
		private int updateGUIDelayMillis = 10;

		public event Runner Finished;

		public event AsyncActionTraceHandler Trace;

		/// <summary>
		/// Raised with the exception of a step that throws; the sequence then ends without
		/// Finished.
		/// </summary>
		public event AsyncRunnerErrorHandler Error;

		/// <summary>
		/// How long RunInfo.UpdateGUI lets the GUI process its messages.
		/// </summary>
		public int UpdateGUIDelayMillis
		{
			get { return updateGUIDelayMillis; }
			set { updateGUIDelayMillis = value; }
		}

		public Sequence OnGuiThread(AsyncAction action)
		{
			steps.Add(new ActionStep { action = action, onGui = true });
			return this;
		}

		public Sequence OnWorkerThread(AsyncAction action)
		{
			steps.Add(new ActionStep { action = action, onGui = false });
			return this;
		}

		public Sequence Add(IEnumerable<RunInfo> runSteps)
		{
			steps.Add(runSteps);
			return this;
		}

		public Sequence WriteTrace(string format, params object[] args)
		{
			steps.Add(new RunInfo[] { RunInfo.Trace(format, args) });
			return this;
		}

		/// <summary>
		/// Starts the steps from the first on the GUI thread and returns at once.
		/// </summary>
		public void Execute()
		{
			AsyncRunner.RunGUI(Continue);
		}

		/// <summary>
		/// Rewinds the sequence so that it can be executed again.
		/// </summary>
		public void Reset()
		{
			lock (steps)
			{
				next = 0;
				running.Clear();
			}
		}

		private void RunOn(bool gui, Runner runner)
		{
			if (gui)
				AsyncRunner.RunGUI(runner);
			else
				AsyncRunner.RunBackground(runner);
		}

		private void Continue()
		{
			try
			{
				while (true)
				{
					bool onGui = AsyncRunner.IsGuiThread;
					if (running.Count > 0)
					{
						Frame frame = running.Peek();
						if (frame.onGui && !onGui)
						{
							RunOn(true, Continue);
							return;
						}
						IEnumerator<RunInfo> current = frame.steps;
						if (!current.MoveNext())
						{
							running.Pop();
							continue;
						}
						RunInfo info = current.Current;
						if (info == null)
							continue;
						switch (info.kind)
						{
							case RunInfo.Kind.Gui:
								frame.onGui = true;
								if (!onGui)
								{
									RunOn(true, Continue);
									return;
								}
								break;
							case RunInfo.Kind.Worker:
								frame.onGui = false;
								if (onGui)
								{
									RunOn(false, Continue);
									return;
								}
								break;
							case RunInfo.Kind.Steps:
								running.Push(new Frame { steps = info.steps.GetEnumerator(), onGui = onGui });
								break;
							case RunInfo.Kind.Trace:
								WriteTraceLine(info.message);
								break;
							case RunInfo.Kind.UpdateGui:
								frame.onGui = true;
								AsyncRunner.RunBackground(delegate
								{
									Thread.Sleep(updateGUIDelayMillis);
									RunOn(true, Continue);
								});
								return;
							case RunInfo.Kind.Sleep:
							case RunInfo.Kind.WaitFor:
								AsyncRunner.RunBackground(delegate
								{
									if (info.waitHandle != null)
										info.waitHandle.WaitOne();
									else
										Thread.Sleep(info.millis);
									RunOn(onGui, Continue);
								});
								return;
							case RunInfo.Kind.Finish:
								running.Pop();
								break;
						}
						continue;
					}
					if (next >= steps.Count)
					{
						Runner finished = Finished;
						if (finished != null)
							finished();
						return;
					}
					object step = steps[next];
					ActionStep actionStep = step as ActionStep;
					if (actionStep != null)
					{
						if (actionStep.onGui != onGui)
						{
							RunOn(actionStep.onGui, Continue);
							return;
						}
						next++;
						actionStep.action(this);
					}
					else
					{
						next++;
						running.Push(new Frame { steps = ((IEnumerable<RunInfo>)step).GetEnumerator(), onGui = onGui });
					}
				}
			}
			catch (Exception ex)
			{
				running.Clear();
				next = steps.Count;
				AsyncRunner.ReportError(ex);
				AsyncRunnerErrorHandler error = Error;
				if (error != null)
					error(ex);
			}
		}

		private void WriteTraceLine(string message)
		{
			AsyncActionTraceHandler handler = Trace;
			if (handler != null)
				handler(message);
		}
	}
}
