/*
 * Checks two framework pieces without any server. The first test builds a ConfigDataSet in memory
 * with one authentication plug-in and one site authenticator row. It then asks PlugInLoader for
 * the plug-in and reads back which configuration string reached Initialize. The second test runs
 * Sequence objects built from iterator methods that yield RunInfo steps, with
 * AsyncRunner.GuiControl cleared, and records Trace messages and the Finished and Error events.
 * The saved control is put back afterwards.
 */
using System;
using System.Collections.Generic;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Utility;
using Xunit;

namespace Manager.Tests
{
	public class FrameworkKnotTests
	{
		/// <summary>
		/// Keeps the configuration string handed to Initialize, so a test can tell which row it
		/// came from.
		/// </summary>
		public class RecordingPlugIn : IPlugIn
		{
			public string Configuration;
			public void Initialize(IPlugInInfo info) { Configuration = info.PlugInConfiguration; }
			public void Dispose() { }
		}

		[Fact]
		public void PlugInLoaderInitializesWithTheSitesConfigurationAndKeepsOneInstancePerName()
		{
			ConfigDataSet config = new ConfigDataSet();
			// The type row is added first because the plug-in row below refers to type 1.
			config.PlugInType.Rows.Add(1, "Authentication");
			ConfigDataSet.PlugInRow plugIn = config.PlugIn.NewPlugInRow();
			plugIn.PlugInID = Guid.NewGuid();
			plugIn.Name = "Recorder";
			plugIn.PlugInTypeID = 1;
			plugIn.ClassName = typeof(RecordingPlugIn).FullName;
			plugIn.Configuration = "server-wide";
			config.PlugIn.AddPlugInRow(plugIn);
			ConfigDataSet.SiteRow site = config.Site.NewSiteRow();
			site.SiteID = Guid.NewGuid();
			site.Name = "Default";
			config.Site.AddSiteRow(site);
			ConfigDataSet.AuthenticatorRow auth = config.Authenticator.NewAuthenticatorRow();
			auth.PlugInID = plugIn.PlugInID;
			auth.SiteID = site.SiteID;
			auth.Configuration = "for the site";
			config.Authenticator.AddAuthenticatorRow(auth);

			PlugInLoader loader = new PlugInLoader(null, config, null);
			// The site that has an authenticator row gets that row's configuration. A random site
			// ID has no such row and falls back to the plug-in row's own configuration.
			Assert.Equal("for the site", ((RecordingPlugIn)loader.LoadPlugIn(null, site.SiteID, "Recorder", false)).Configuration);
			Assert.Equal("server-wide", ((RecordingPlugIn)loader.LoadPlugIn(null, Guid.NewGuid(), "Recorder", false)).Configuration);
			// LoadPlugIn builds a new instance on each call, while GetPlugIn returns one cached
			// instance per name.
			Assert.NotSame(loader.LoadPlugIn(null, "Recorder", false), loader.LoadPlugIn(null, "Recorder", false));
			Assert.Same(loader.GetPlugIn(null, "Recorder", false), loader.GetPlugIn(null, "Recorder", false));
			// LoadPlugIn with true as its last argument throws ArgumentException, and so does
			// GetPlugIn for a name with no plug-in row.
			Assert.Throws<ArgumentException>(() => loader.LoadPlugIn(null, "Recorder", true));
			Assert.Throws<ArgumentException>(() => loader.GetPlugIn(null, "Missing", false));
		}

		[Fact]
		public void FinishEndsOnlyTheStepsThatYieldItAndAThrowingStepIsReportedAsAnError()
		{
			// Without a GUI control the steps run at once on this thread.
			System.Windows.Forms.Control savedGui = AsyncRunner.GuiControl;
			AsyncRunner.GuiControl = null;
			try
			{
				RunSequences();
			}
			finally
			{
				// Done in finally so that a failed assertion still restores the control for later
				// tests.
				AsyncRunner.GuiControl = savedGui;
			}
		}

		private static void RunSequences()
		{
			List<string> trace = new List<string>();
			bool finished = false;
			Sequence sequence = new Sequence().Add(Outer(trace));
			sequence.Trace += trace.Add;
			sequence.Finished += delegate { finished = true; };
			sequence.Execute();
			Assert.True(finished);
			// Finish ends only Inner: its "after finish" step never runs. Outer still goes on to
			// trace "outer", and Finished is raised once all steps are done.
			Assert.Equal(new[] { "inner", "outer" }, trace);

			Exception error = null;
			finished = false;
			Sequence failing = new Sequence().Add(Throwing());
			failing.Error += delegate(Exception ex) { error = ex; };
			failing.Finished += delegate { finished = true; };
			failing.Execute();
			// The exception thrown after the first step reaches Error unchanged, and Finished is
			// never raised for a sequence that failed.
			Assert.IsType<TestException>(error);
			Assert.False(finished);
		}

		private static IEnumerable<RunInfo> Outer(List<string> trace)
		{
			yield return RunInfo.Run(Inner());
			yield return RunInfo.Trace("outer");
		}

		private static IEnumerable<RunInfo> Inner()
		{
			yield return RunInfo.Trace("inner");
			yield return RunInfo.Finish();
			yield return RunInfo.Trace("after finish");
		}

		private static IEnumerable<RunInfo> Throwing()
		{
			yield return RunInfo.Trace("step");
			throw new TestException("refused");
		}
	}
}
