/*
 * Answers help either with one command's help text, looked up by its lower-cased name in the
 * engine's command map, or with the sorted, de-duplicated help texts of all mapped commands joined
 * one per line. The constructor clears MustBeConnected, so it can run without a connection.
 */
using System;
using System.Collections;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Prints the help text of one command, or of every command the engine knows.
    /// </summary>
    class HelpCommand : ScriptCommand
    {
        public HelpCommand()
        {
            MustBeConnected = false;
        }

        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            string msg;
            if (args.Length > 0)
            {
                // The lookup uses the lower-cased argument, so "help DIR" finds dir. A null entry
                // is reported as an unknown command, with the true flag that these commands use
                // for an error result.
                ScriptCommand cmd = (ScriptCommand)engine.CommandMap[args.ToLower()];
                if (cmd == null)
                {
                    msg = "Unknown command '" + args + "'";
                    return new CommandResult(true, msg, msg);
                }
                msg = cmd.HelpMessage();
                return new CommandResult(msg, msg);
            }
            // one line per command class, however many words map to it
            ArrayList lines = new ArrayList();
            foreach (ScriptCommand cmd in engine.CommandMap.Values)
                if (!lines.Contains(cmd.HelpMessage()))
                    lines.Add(cmd.HelpMessage());
            // Sorting the texts orders the listing by each text's first word, which is the command
            // name.
            lines.Sort();
            msg = string.Join(Environment.NewLine, (string[])lines.ToArray(typeof(string)));
            return new CommandResult(msg, msg);
        }

        public override string HelpMessage()
        {
            return "help [command] - displays help on command, or on all commands.";
        }
    }
}
