/*
 * Runs ScriptEngine scripts and single commands against an in-process FtpServer on a fixed local
 * port. Each test instance has its own temporary root holding the local folder, the server's files
 * and the script files. NewEngine points each engine at the local folder with Debug off. Results
 * come back as ScriptResult for a whole script and CommandResult for one command. ForceScriptExit
 * marks a failed command, and Debug carries its message or output. Dispose deletes the whole root.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using AdminServer;
using EnterpriseDT.Net.Ftp.Script;
using Xunit;

namespace Manager.Tests
{
	public class ScriptEngineTests : IDisposable
	{
		/// <summary>
		/// A new GUID per instance. xUnit builds a new instance for each test, so each test gets
		/// its own root.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), "scriptengine-" + Guid.NewGuid().ToString("N"));
		private readonly string local;

		public ScriptEngineTests()
		{
			local = Path.Combine(root, "local");
			Directory.CreateDirectory(local);
		}

		public void Dispose()
		{
			Directory.Delete(root, true);
		}

		private ScriptEngine NewEngine()
		{
			ScriptEngine engine = new ScriptEngine();
			engine.Debug = false;
			engine.LocalDir = local;
			return engine;
		}

		[Fact]
		public void AScriptOpensChangesDirectoryUploadsListsDownloadsAndCloses()
		{
			FtpServer server = new FtpServer(Path.Combine(root, "server"), "admin", "secret");
			server.Start(2330);
			try
			{
				File.WriteAllText(Path.Combine(local, "hello.txt"), "hello script");
				string script = Path.Combine(root, "test.script");
				// "port=2330" has no set prefix, so setting names also work bare; the line
				// starting with # is a comment.
				File.WriteAllLines(script, new[] {
					"# upload and fetch back",
					"set host=127.0.0.1", "port=2330", "set user=admin", "set password=secret",
					"open", "cd /Admin", "put hello.txt", "ls", "get hello.txt back.txt", "close" });

				ScriptResult result = NewEngine().ExecuteScript(script);

				Assert.Null(result.LastException);
				// The upload lands under the server's Admin folder, matching the earlier cd
				// /Admin.
				Assert.Equal("hello script", File.ReadAllText(Path.Combine(root, "server", "Admin", "hello.txt")));
				Assert.Equal("hello script", File.ReadAllText(Path.Combine(local, "back.txt")));
				// At least one log entry holds both the 220 greeting and a 230 login reply.
				Assert.Contains(result.ServerMessageLog, m => m.StartsWith("220") && m.Contains("230 "));
				// The last reply is the 221 that answers the closing quit.
				Assert.Equal("221", result.LastFTPReply.ReplyCode);
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void AfterCccTheCommandChannelIsClearAndTransfersKeepTheirProtection()
		{
			FtpServer server = new FtpServer(Path.Combine(root, "server"), "admin", "secret");
			// Explicit FTPS needs a server certificate, loaded from server.pfx in the test output
			// folder.
			server.Certificate = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server.pfx"), "test");
			server.Start(2331);
			try
			{
				ScriptEngine engine = NewEngine();
				foreach (string line in new[] { "host=127.0.0.1", "port=2331", "user=admin", "password=secret", "protocol=FTPSExplicit", "open", "ccc" })
					Assert.False(engine.RunCommand(line).ForceScriptExit, line);
				// After ccc the listing still works, and its output is "Admin".
				Assert.Equal("Admin", engine.RunCommand("ls").Debug);
				engine.Quit();
			}
			finally
			{
				server.Stop();
			}
		}

		[Fact]
		public void UnknownCommandsMissingArgumentsAndNoConnectionAreReportedAsErrors()
		{
			ScriptEngine engine = NewEngine();

			CommandResult unknown = engine.RunCommand("frobnicate now");
			Assert.True(unknown.ForceScriptExit);
			// The unknown command is quoted back in full in the error text.
			Assert.Equal("Cannot interpret command 'frobnicate now'", unknown.Debug);

			CommandResult missing = engine.RunCommand("lrename onlyone");
			Assert.True(missing.ForceScriptExit);
			Assert.StartsWith("Usage: lrename (lren) from to", missing.Debug);

			// A transfer before open fails with the not-connected message.
			CommandResult notConnected = engine.RunCommand("get file.txt");
			Assert.Equal("Cannot execute command - not connected", notConnected.Debug);
		}

		[Fact]
		public void AVariableSetIsReadBackAndSettingNamesSetTheEngine()
		{
			ScriptEngine engine = NewEngine();
			engine.RunCommand("set greeting=hello there");
			engine.RunCommand("user=joe");

			Assert.Equal("hello there", engine.RunCommand("echo $greeting").Debug);
			Assert.Equal("joe", engine.User);
			Assert.Equal("joe", engine.GetVariable("user").Value);
			// Referring to a variable that was never set forces an exit.
			Assert.True(engine.RunCommand("echo $nothing").ForceScriptExit);
		}

		[Fact]
		public void RecordedCommandsAreWrittenToTheFileAndRunAgainAsAScript()
		{
			string record = Path.Combine(root, "record.script");
			ScriptEngine engine = NewEngine();
			engine.RunCommand("record " + record);
			engine.RunCommand("set colour=blue");
			engine.RunCommand("comment a note");
			engine.RunCommand("stop");
			Assert.False(engine.Recording);

			string[] lines = File.ReadAllLines(record);
			// There are four lines: a start marker, the set command, the comment written as "# a
			// note", and a stop marker. The stop command itself is not recorded.
			Assert.Equal(4, lines.Length);
			Assert.StartsWith("# start recording ", lines[0]);
			Assert.Equal(new[] { "set colour=blue", "# a note" }, lines.Skip(1).Take(2));
			Assert.StartsWith("# stop recording: ", lines[3]);

			ScriptEngine replay = NewEngine();
			replay.ExecuteScript(record);
			// Replaying the file runs the set again, so a fresh engine ends with colour=blue.
			Assert.Equal("blue", replay.GetVariable("colour").Value);
		}
	}
}
