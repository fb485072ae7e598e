/*
 * Uploads each file of the engine's local directory that matches a wildcard, keeping its file name
 * on the server, and reports the count.
 */
using System.IO;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Uploads the local files whose names match a wildcard.
    /// </summary>
    class MultiPutFileCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            if (args.Length == 0)
                return Usage();
            // Matching uses .NET's search-pattern rules on the top level of LocalDir only, not the
            // WildcardFilter of mget and mdelete; full paths come back, hence the GetFileName
            // below.
            string[] files = Directory.GetFiles(engine.LocalDir, args);
            foreach (string file in files)
                ftp.UploadFile(file, Path.GetFileName(file));
            string msg = "Uploaded " + files.Length + " file(s)";
            return new CommandResult(msg, msg);
        }

        public override string HelpMessage()
        {
            return "mput wildcard - uploads the files of the local directory matching wildcard (e.g. *.txt).";
        }
    }
}
