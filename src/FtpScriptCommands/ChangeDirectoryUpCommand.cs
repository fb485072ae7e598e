/*
 * Script command that moves the remote working directory up one level by passing .. to the
 * connection, then reports the directory it holds afterwards.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Changes the remote working directory to its parent.
    /// </summary>
    class ChangeDirectoryUpCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            // Any arguments are ignored; the parent is requested with the relative path .. every
            // time.
            ftp.ChangeWorkingDirectory("..");
            return new CommandResult("Changed directory to " + ftp.ServerDirectory, ftp.ServerDirectory);
        }

        public override string HelpMessage()
        {
            return "cdup - changes the remote working directory to its parent.";
        }
    }
}
