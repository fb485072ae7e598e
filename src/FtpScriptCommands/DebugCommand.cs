/*
 * Script command that sets or shows the engine's Debug flag and reports the setting as it stands
 * after the command.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Turns the engine's progress messages on or off.
    /// </summary>
    class DebugCommand : ScriptCommand
    {
        public DebugCommand()
        {
            // Cleared here so the flag can be toggled before any connection is open.
            MustBeConnected = false;
        }

        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            // Only exact lowercase on or off change the flag; an empty argument just reports it,
            // and any other text, including ON, returns the usage result.
            if (args == "on")
                engine.Debug = true;
            else if (args == "off")
                engine.Debug = false;
            else if (args.Length > 0)
                return Usage();
            string msg = "Debug is " + (engine.Debug ? "on" : "off");
            return new CommandResult(msg, msg);
        }

        public override string HelpMessage()
        {
            return "debug [on|off] - turns progress messages on or off; without argument shows the setting.";
        }
    }
}
