using System.IO;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Downloads a remote file into the local directory.
    /// </summary>
    class GetFileCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            string[] names = args.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0 || names.Length > 2)
                return Usage();
            // without a local name the file keeps its remote name in the local directory
            string local = Path.Combine(engine.LocalDir, names.Length > 1 ? names[1] : "");
            ftp.DownloadFile(local, names[0]);
            return new CommandResult("Successfully downloaded " + names[0], names[0] + " downloaded");
        }

        public override string HelpMessage()
        {
            return "get remotefile [localfile] - downloads remotefile into the local directory, as localfile if given.";
        }
    }
}
