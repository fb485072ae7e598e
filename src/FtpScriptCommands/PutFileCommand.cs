/*
 * Uploads a file from the engine's local directory; the same code serves put and append, which
 * differ only in the append flag passed to UploadFile.
 */
using System.IO;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Uploads a local file (put), or appends it to a remote file (append).
    /// </summary>
    class PutFileCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            string[] names = args.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0 || names.Length > 2)
                return Usage();
            // Without a second name, the remote name is the local file name alone, e.g. "put
            // reports/a.txt" uploads as a.txt.
            string remote = names.Length > 1 ? names[1] : Path.GetFileName(names[0]);
            ftp.UploadFile(Path.Combine(engine.LocalDir, names[0]), remote, command == "append");
            return new CommandResult("Successfully uploaded " + names[0] + " to " + remote, remote + " uploaded");
        }

        public override string HelpMessage()
        {
            return "put localfile [remotefile] - uploads localfile, as remotefile if given; append localfile [remotefile] - appends it to the remote file.";
        }
    }
}
