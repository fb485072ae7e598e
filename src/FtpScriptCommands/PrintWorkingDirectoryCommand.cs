/*
 * Reads ServerDirectory from the connection and returns it as both result texts; it takes no
 * arguments and ignores any that are given.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Shows the remote working directory.
    /// </summary>
    class PrintWorkingDirectoryCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            return new CommandResult(ftp.ServerDirectory, ftp.ServerDirectory);
        }

        public override string HelpMessage()
        {
            return "pwd - displays the remote working directory.";
        }
    }
}
