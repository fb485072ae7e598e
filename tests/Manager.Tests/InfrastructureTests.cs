/*
 * Tests utility pieces: the password cipher, comma-separated lists, log levels and the logger, and
 * AsyncRunner sequences. ListAppender records logged lines and exceptions so tests can assert on
 * them; FtpControlsTests uses it as well. Tests that change the logger's appenders or level, or
 * AsyncRunner.GuiControl, restore them in finally.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using Xunit;

namespace Manager.Tests
{
	public class InfrastructureTests
	{
		/// <summary>
		/// Each list is locked on itself because logging can come from worker threads. Tests read
		/// the lists only after waiting for the work to finish.
		/// </summary>
		internal class ListAppender : Appender
		{
			public readonly List<string> Lines = new List<string>();
			public readonly List<Exception> Errors = new List<Exception>();

			public void Log(string msg) { lock (Lines) Lines.Add(msg); }
			public void Log(Exception t) { lock (Errors) Errors.Add(t); }
			public void Close() { }
		}

		[Fact]
		public void SavedPasswordsDecryptToTheOriginalAndPlainTextIsRefused()
		{
			string cipher = PasswordCipher.PasswordCipher.Encrypt("s3cret pässword");
			Assert.NotEqual("s3cret pässword", cipher);
			// Encrypting the same text twice gives different ciphers, yet each decrypts back to
			// the original, non-ASCII characters included.
			Assert.NotEqual(cipher, PasswordCipher.PasswordCipher.Encrypt("s3cret pässword"));
			Assert.Equal("s3cret pässword", PasswordCipher.PasswordCipher.Decrypt(cipher));

			// Text that isn't valid Base64 fails with FormatException.
			Assert.Throws<FormatException>(() => PasswordCipher.PasswordCipher.Decrypt("not a cipher!"));
			// Well-formed Base64 that Encrypt didn't produce fails with a CryptographicException
			// instead.
			Assert.ThrowsAny<CryptographicException>(() => PasswordCipher.PasswordCipher.Decrypt("cGueyU9nvFO2uFKlwDSahjP6XXq2VEKtWCxdXYOcbEVh"));
		}

		[Fact]
		public void CommaSeparatedListKeepsEmptyItemsOnARoundTrip()
		{
			string[] items = { "/a/b.log", "", "c" };
			string text = CommaSeparatedList.ToString(items);
			// The empty middle item survives the round trip, while an empty string parses to no
			// items at all.
			Assert.Equal(items, CommaSeparatedList.FromString(text));
			Assert.Empty(CommaSeparatedList.FromString(""));

			Guid id = Guid.NewGuid();
			// This overload parses each item with the given function and splits on ","; the space
			// after the comma doesn't stop both GUIDs from parsing.
			Assert.Equal(new[] { id, id }, CommaSeparatedList.FromString(id + ", " + id, Guid.Parse, ",", null, null));
			// Items are joined with the separator and each is wrapped in the given prefix and
			// suffix.
			Assert.Equal("<b>x</b>; <b>y</b>", CommaSeparatedList.ToString(new[] { "x", "y" }, "; ", "<b>", "</b>"));
		}

		[Fact]
		public void LevelsAreOrderedAndLinesBelowTheCurrentLevelAreDropped()
		{
			// A more verbose level counts as greater: DEBUG is at least INFO, but ERROR is not at
			// least WARN.
			Assert.True(Level.DEBUG.IsGreaterOrEqual(Level.INFO));
			Assert.False(Level.ERROR.IsGreaterOrEqual(Level.WARN));
			Assert.Same(Level.WARN, Level.GetLevel(LogLevelHelper.GetLogLevel("Warning")));
			Assert.Same(Level.INFO, Level.GetLevel("info"));
			// An unknown name gives null rather than a default level.
			Assert.Null(Level.GetLevel("loud"));

			var appender = new ListAppender();
			Level saved = Logger.CurrentLevel;
			Logger.AddAppender(appender);
			try
			{
				Logger.CurrentLevel = Level.WARN;
				Logger log = Logger.GetLogger("LevelTest");
				log.Info("hidden {0}", 1);
				log.Warn("shown {0}", 2);
				log.Error("failed", new InvalidOperationException("boom"));
				// At WARN, the Info line is dropped while the Warn and Error lines are kept, so
				// two lines are recorded.
				Assert.Equal(2, appender.Lines.Count);
				Assert.Contains("shown 2", appender.Lines[0]);
				// Each line starts with the level and then the logger name in brackets.
				Assert.StartsWith("WARN [LevelTest]", appender.Lines[0]);
				Assert.IsType<InvalidOperationException>(Assert.Single(appender.Errors));
			}
			finally
			{
				Logger.RemoveAppender(appender);
				Logger.CurrentLevel = saved;
			}
		}

		[Fact]
		public void SequenceRunsStepsInOrderOnTheirThreadsAndReportsAFailingStep()
		{
			Control gui = null;
			var ready = new ManualResetEvent(false);
			// A separate STA thread owns a created control and runs its message loop. The ready
			// event makes the test wait until the handle exists, so calls marshalled to that
			// control can be delivered.
			var guiThread = new Thread(() =>
			{
				gui = new Control();
				gui.CreateControl();
				ready.Set();
				Application.Run();
			});
			guiThread.SetApartmentState(ApartmentState.STA);
			guiThread.Start();
			ready.WaitOne();

			var appender = new ListAppender();
			Logger.AddAppender(appender);
			Control savedGui = AsyncRunner.GuiControl;
			// Sequences run their GUI steps on the thread that owns GuiControl, here the test's
			// GUI thread.
			AsyncRunner.GuiControl = gui;
			try
			{
				var trace = new List<string>();
				var done = new ManualResetEvent(false);
				Sequence sequence = AsyncRunner.NewSequence()
					.OnWorkerThread(s => trace.Add("worker " + (Thread.CurrentThread == guiThread)))
					.OnGuiThread(s => trace.Add("gui " + (Thread.CurrentThread == guiThread)))
					.Add(Steps(trace, guiThread));
				sequence.Trace += message => trace.Add(message);
				sequence.Finished += () => done.Set();
				sequence.Execute();
				Assert.True(done.WaitOne(5000));
				// Expected order: the worker step runs off the GUI thread, the GUI step on it,
				// then the Trace entry "traced", built from "trace{0}" and "d", and then the lines
				// that Steps writes.
				Assert.Equal(new[] { "worker False", "gui True", "traced", "after nested True", "step worker False", "step gui True" }, trace);

				var failed = new ManualResetEvent(false);
				bool afterFailure = false;
				// The first step throws, so the run stops there and neither later step sets
				// afterFailure; the exception is logged instead.
				new Sequence()
					.OnWorkerThread(s => { throw new InvalidOperationException("step failed"); })
					.OnGuiThread(s => afterFailure = true)
					.OnWorkerThread(s => afterFailure = true)
					.Execute();
				AsyncRunner.RunBackground(() =>
				{
					while (appender.Errors.Count == 0)
						Thread.Sleep(5);
					failed.Set();
				});
				Assert.True(failed.WaitOne(5000));
				Assert.Equal("step failed", appender.Errors[0].Message);
				// Gives any later step time to run before checking that none did.
				Thread.Sleep(100);
				Assert.False(afterFailure);
			}
			finally
			{
				AsyncRunner.GuiControl = savedGui;
				Logger.RemoveAppender(appender);
				// ExitThread is posted through the control so it runs on the GUI thread and ends
				// its Application.Run.
				gui.BeginInvoke(new MethodInvoker(Application.ExitThread));
				guiThread.Join(5000);
			}
		}

		/// <summary>
		/// Code between the yields runs on whichever thread the previous yielded step switched to;
		/// the step before this list left it on the GUI thread.
		/// </summary>
		private static IEnumerable<RunInfo> Steps(List<string> trace, Thread guiThread)
		{
			yield return RunInfo.Trace("trace{0}", "d");
			// A nested list's switch to the worker ends with it: this list goes on where it was.
			yield return RunInfo.Run(new[] { RunInfo.OnWorker() });
			trace.Add("after nested " + (Thread.CurrentThread == guiThread));
			yield return RunInfo.OnWorker();
			trace.Add("step worker " + (Thread.CurrentThread == guiThread));
			yield return RunInfo.UpdateGUI();
			trace.Add("step gui " + (Thread.CurrentThread == guiThread));
		}
	}
}
