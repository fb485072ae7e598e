/*
 * Renames a file inside the engine's local directory, checking first that the source exists so a
 * missing file comes back as a command error instead of an exception.
 */
using System.IO;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Renames a file of the local directory.
    /// </summary>
    class LocalRenameFileCommand : ScriptCommand
    {
        public LocalRenameFileCommand()
        {
            MustBeConnected = false;
        }

        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            // Exactly two space-separated names are required; repeated spaces are dropped, so
            // names that contain spaces cannot be given.
            string[] names = args.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (names.Length != 2)
                return Usage();
            string from = Path.Combine(engine.LocalDir, names[0]);
            // reported as a command error: the engine takes an IOException for a lost connection
            if (!File.Exists(from))
            {
                string msg = "No such local file " + from;
                return new CommandResult(true, msg, msg);
            }
            // Both names are joined to LocalDir, e.g. "a.txt b.txt" with LocalDir C:\data moves
            // C:\data\a.txt to C:\data\b.txt; File.Move throws if the target already exists.
            File.Move(from, Path.Combine(engine.LocalDir, names[1]));
            return new CommandResult("Successfully renamed local file " + names[0] + " to " + names[1], names[1]);
        }

        public override string HelpMessage()
        {
            return "lrename (lren) from to - renames the local file from to to.";
        }
    }
}
