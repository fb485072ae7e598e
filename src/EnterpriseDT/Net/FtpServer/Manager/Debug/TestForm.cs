/*
 * Runs the listed tests one at a time through a queue. RunAll or RunSelected fills `pending`, and
 * RunNext dequeues one test, marks it `running` and executes its sequence. The sequence's Trace,
 * Finished and Error events can come from any thread, so each is passed through OnGui onto the
 * form's thread. Finished and Error reach Ended, which records the status and calls RunNext again
 * until the queue is empty. While `running` is non-null, both run entry points do nothing and the
 * buttons stay disabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Utility;

namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{
	/// <summary>
	/// Lists the self-tests with their status: runs the selected one or all of them in turn and
	/// shows the trace of the selected test. A test passes when its sequence finishes and fails
	/// with the exception of the step that throws.
	/// </summary>
	public class TestForm : Form
	{
		private readonly ListView testList = new ListView();
		private readonly TextBox traceBox = new TextBox();
		private readonly Button runButton = new Button();
		private readonly Button runAllButton = new Button();
		private readonly List<TestInfo> tests = new List<TestInfo>();
		/// <summary>
		/// Tests still to run. RunAll and RunSelected fill it, and RunNext drains it one test per
		/// finish.
		/// </summary>
		private readonly Queue<TestInfo> pending = new Queue<TestInfo>();
		/// <summary>
		/// Null when the form is idle. This is the only guard against starting a second run.
		/// </summary>
		private TestInfo running;
		/// <summary>
		/// Set by RunAll and reset to false by RunSelected, so running a single test never closes
		/// the form.
		/// </summary>
		private bool closeWhenDone;

		public TestForm()
		{
			Text = "Self-tests";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(420, 480);
			testList.View = System.Windows.Forms.View.Details;
			testList.FullRowSelect = true;
			testList.HideSelection = false;
			testList.MultiSelect = false;
			testList.Columns.Add("Test", 300);
			testList.Columns.Add("Status", 90);
			testList.SetBounds(8, 8, 404, 240);
			testList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			testList.SelectedIndexChanged += delegate { ShowTrace(); };
			testList.DoubleClick += delegate { RunSelected(); };
			traceBox.Multiline = true;
			traceBox.ReadOnly = true;
			traceBox.ScrollBars = ScrollBars.Both;
			traceBox.WordWrap = false;
			traceBox.SetBounds(8, 256, 404, 184);
			traceBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			runButton.Text = "Run";
			runButton.SetBounds(256, 448, 75, 23);
			runButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			runButton.Click += delegate { RunSelected(); };
			runAllButton.Text = "Run all";
			runAllButton.SetBounds(337, 448, 75, 23);
			runAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			runAllButton.Click += delegate { RunAll(false); };
			Controls.AddRange(new Control[] { testList, traceBox, runButton, runAllButton });
		}

		/// <summary>
		/// Lists a test; its sequence runs when the test is run.
		/// </summary>
		public void AddTest(string name, Sequence sequence)
		{
			TestInfo test = new TestInfo(name, sequence);
			ListViewItem item = new ListViewItem(new string[] { name, "" });
			item.Tag = test;
			testList.Items.Add(item);
			tests.Add(test);
			// Each handler captures its own test, so an event is always tied to the test whose
			// sequence raised it.
			sequence.Trace += delegate(string message) { OnGui(delegate { AddTrace(test, message); }); };
			sequence.Finished += delegate { OnGui(delegate { Ended(test, TestStatus.Pass, null); }); };
			// Ended turns Finished into Pass and Error into Fail. An event for a test that is no
			// longer running is dropped there.
			sequence.Error += delegate(Exception ex) { OnGui(delegate { Ended(test, TestStatus.Fail, ex); }); };
			SetStatus(test, TestStatus.Ready);
		}

		/// <summary>
		/// Runs every test in turn; with closeWhenDone the form closes after a run in which all
		/// passed.
		/// </summary>
		public void RunAll(bool closeWhenDone)
		{
			if (running != null)
				return;
			this.closeWhenDone = closeWhenDone;
			foreach (TestInfo test in tests)
			{
				// Every test is marked Pending before the first one starts, so the list shows what
				// is still to run.
				SetStatus(test, TestStatus.Pending);
				pending.Enqueue(test);
			}
			RunNext();
		}

		private void RunSelected()
		{
			// Nothing is queued while a test runs or when no row is selected.
			if (running != null || testList.SelectedItems.Count == 0)
				return;
			closeWhenDone = false;
			pending.Enqueue((TestInfo)testList.SelectedItems[0].Tag);
			RunNext();
		}

		private void RunNext()
		{
			if (pending.Count == 0)
			{
				running = null;
				runButton.Enabled = runAllButton.Enabled = true;
				// The check covers every listed test, not only the queued ones. For example, with
				// 3 tests where 1 fails, TrueForAll is false and the form stays open.
				if (closeWhenDone && tests.TrueForAll(delegate(TestInfo t) { return t.Status == TestStatus.Pass; }))
					Close();
				return;
			}
			runButton.Enabled = runAllButton.Enabled = false;
			running = pending.Dequeue();
			// Reset is called before every run, including reruns of the same test.
			running.Sequence.Reset();
			SetStatus(running, TestStatus.Running);
			// `running` is set before Execute. If the sequence ends during Execute on this thread,
			// OnGui calls Ended directly, the test still matches `running`, and RunNext recurses
			// into the next test.
			running.Execute();
		}

		private void Ended(TestInfo test, TestStatus status, Exception ex)
		{
			// Ignores ends from any test other than the current one, such as a second event after
			// the test already ended.
			if (test != running)
				return;
			// The failure message is traced before the status changes, so it appears in the failed
			// test's trace.
			if (ex != null)
				AddTrace(test, "FAILED: " + ex.Message);
			SetStatus(test, status);
			RunNext();
		}

		private void AddTrace(TestInfo test, string message)
		{
			test.Trace(message + Environment.NewLine);
			// Only the selected test writes to the box live. ShowTrace reloads the full trace when
			// the selection changes.
			if (SelectedTest == test)
				traceBox.AppendText(message + Environment.NewLine);
		}

		private void SetStatus(TestInfo test, TestStatus status)
		{
			test.Status = status;
			foreach (ListViewItem item in testList.Items)
			{
				if (item.Tag == test)
				{
					item.SubItems[1].Text = status.ToString();
					// Red marks Fail, green marks Pass, and every other status uses the normal
					// text colour.
					item.ForeColor = status == TestStatus.Fail ? Color.Red : status == TestStatus.Pass ? Color.Green : SystemColors.WindowText;
				}
			}
		}

		private TestInfo SelectedTest
		{
			get { return testList.SelectedItems.Count > 0 ? (TestInfo)testList.SelectedItems[0].Tag : null; }
		}

		private void ShowTrace()
		{
			traceBox.Text = SelectedTest != null ? SelectedTest.AllTrace : "";
		}

		private void OnGui(MethodInvoker action)
		{
			// Events that arrive after the form is disposed are dropped, because marshalling onto
			// a disposed form would throw.
			if (IsDisposed)
				return;
			// BeginInvoke queues the action without waiting, so the thread raising the event is
			// not blocked by the form.
			if (InvokeRequired)
				BeginInvoke(action);
			else
				action();
		}
	}
}
