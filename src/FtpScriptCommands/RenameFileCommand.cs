/*
 * Renames a remote file through the connection and requires exactly two space-separated names, so
 * names that contain spaces cannot be given; the new name is the short result text.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Renames a remote file.
    /// </summary>
    class RenameFileCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            string[] names = args.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (names.Length != 2)
                return Usage();
            ftp.RenameFile(names[0], names[1]);
            return new CommandResult("Successfully renamed " + names[0] + " to " + names[1], names[1]);
        }

        public override string HelpMessage()
        {
            return "rename (ren) from to - renames the remote file from to to.";
        }
    }
}
