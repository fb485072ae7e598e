using System.IO;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Deletes a file of the local directory.
    /// </summary>
    class LocalDeleteFileCommand : ScriptCommand
    {
        public LocalDeleteFileCommand()
        {
            MustBeConnected = false;
        }

        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            if (args.Length == 0)
                return Usage();
            string path = Path.Combine(engine.LocalDir, args);
            // reported as a command error: the engine takes an IOException for a lost connection
            if (!File.Exists(path))
            {
                string msg = "No such local file " + path;
                return new CommandResult(true, msg, msg);
            }
            File.Delete(path);
            return new CommandResult("Successfully deleted local file " + path, args + " deleted");
        }

        public override string HelpMessage()
        {
            return "ldelete (ldel) localfile - deletes localfile from the local directory.";
        }
    }
}
