/*
 * Script command that deletes the remote file named by its whole argument and reports the name.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Deletes a remote file.
    /// </summary>
    class DeleteFileCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            // An empty argument returns the usage result before any delete is sent.
            if (args.Length == 0)
                return Usage();
            // The whole argument, spaces included, is passed as one file name, unlike get, which
            // splits its argument on spaces.
            ftp.DeleteFile(args);
            return new CommandResult("Successfully deleted " + args, args + " deleted");
        }

        public override string HelpMessage()
        {
            return "delete (del) remotefile - deletes remotefile.";
        }
    }
}
