/*
 * Script command that reports the connection's version followed by its build timestamp in
 * parentheses, and can run without a live connection.
 */
using System;
using System.Runtime.CompilerServices;

namespace EnterpriseDT.Net.Ftp.Script
{
	public class VersionCommand : ScriptCommand
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VersionCommand()
		{
			MustBeConnected = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
		{
			// The command and args are ignored; the result gets null as its first argument and the
			// version text as its second.
			return new CommandResult((string)null, VersionMessage(ftp));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string HelpMessage()
		{
			return "version (ver) - displays version details.";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string VersionMessage(ExFTPConnection ftp)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(ftp.Version);
			sb.Append(" (built ").Append(ftp.BuildTimestamp).Append(")");
			return sb.ToString();
		}
	}
}
