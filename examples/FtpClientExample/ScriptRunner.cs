/*
 * Runs one script file through ScriptEngine and turns the outcome into an exit code: 2 for wrong
 * usage, 1 when there is no result, the script threw, or a failed command forced an exit, and 0
 * otherwise.
 */
using System;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpClientExample
{
	/// <summary>
	/// Runs a script file with the library's script engine: FtpClientExample SCRIPTFILE.
	/// </summary>
	static class ScriptRunner
	{
		public static int Run(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("Usage: FtpClientExample SCRIPTFILE");
				return 2;
			}
			ScriptResult result = new ScriptEngine().ExecuteScript(args[0]);
			if (result == null)
				return 1;
			if (result.LastException != null)
			{
				Console.Error.WriteLine("Script failed: " + result.LastException.Message);
				return 1;
			}
			if (result.ForceScriptExit)
			{
				Console.Error.WriteLine("Script stopped by a command that failed");
				return 1;
			}
			return 0;
		}
	}
}
