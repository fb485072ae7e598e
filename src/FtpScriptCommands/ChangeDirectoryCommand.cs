/*
 * Script command that changes the remote working directory to its argument and reports the
 * directory the connection holds afterwards.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Changes the remote working directory.
    /// </summary>
    class ChangeDirectoryCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            // An empty argument returns the usage result before any change is requested.
            if (args.Length == 0)
                return Usage();
            ftp.ChangeWorkingDirectory(args);
            // ServerDirectory is read after the change instead of echoing args.
            return new CommandResult("Changed directory to " + ftp.ServerDirectory, ftp.ServerDirectory);
        }

        public override string HelpMessage()
        {
            return "cd remotedir - changes the remote working directory to remotedir.";
        }
    }
}
