/*
 * Reports, as a text result, whether the engine's IsSupported check passes; the constructor clears
 * MustBeConnected so it can run before any connection is opened.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Shows whether the script engine is supported by the licence.
    /// </summary>
    class LicenseCommand : ScriptCommand
    {
        public LicenseCommand()
        {
            MustBeConnected = false;
        }

        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            string msg = engine.IsSupported() ? "Scripting is supported" : "Scripting is not supported";
            return new CommandResult(msg, msg);
        }

        public override string HelpMessage()
        {
            return "license (licence, lic) - displays licence details.";
        }
    }
}
