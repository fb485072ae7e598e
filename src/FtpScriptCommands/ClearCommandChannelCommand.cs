using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Switches the command channel of an explicit FTPS connection back to plain text (CCC).
    /// </summary>
    class ClearCommandChannelCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            ((SecureFTPConnection)ftp).UseUnencryptedCommands = true;
            return new CommandResult("Command channel is clear", "clear");
        }

        public override string HelpMessage()
        {
            return "ccc - clears the command channel: commands are sent unencrypted from now on (FTPSExplicit).";
        }
    }
}
