/*
 * Creates a remote directory named by the whole argument string, so the name may contain spaces;
 * an empty argument returns the usage text without calling the server.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Creates a remote directory.
    /// </summary>
    class MakeDirectoryCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            if (args.Length == 0)
                return Usage();
            ftp.CreateDirectory(args);
            return new CommandResult("Successfully created directory " + args, args + " created");
        }

        public override string HelpMessage()
        {
            return "mkdir remotedir - creates the remotedir directory.";
        }
    }
}
