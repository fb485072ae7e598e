/*
 * Downloads every remote file that matches a wildcard into the engine's local directory and
 * reports how many it fetched.
 */
using System.Collections;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Downloads the remote files whose names match a wildcard into the local directory.
    /// </summary>
    class MultiGetFileCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            if (args.Length == 0)
                return Usage();
            // Reuses MultiDeleteFileCommand's matcher, so only plain files of the remote working
            // directory are taken and directories are skipped; no match downloads nothing and
            // reports 0 file(s).
            ArrayList names = MultiDeleteFileCommand.MatchingFiles(ftp, args);
            foreach (string name in names)
                ftp.DownloadFile(engine.LocalDir, name);
            string msg = "Downloaded " + names.Count + " file(s)";
            return new CommandResult(msg, msg);
        }

        public override string HelpMessage()
        {
            return "mget wildcard - downloads the remote files matching wildcard (e.g. *.txt) into the local directory.";
        }
    }
}
