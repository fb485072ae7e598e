using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Sends a SITE command to the FTP server.
    /// </summary>
    class SiteCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            if (args.Length == 0)
                return Usage();
            // the reply is shown with the server's messages; a failure reply is an error
            FTPReply reply = ftp.InvokeFTPCommand("SITE " + args, "2");
            return new CommandResult((string)null, reply.ToString());
        }

        public override string HelpMessage()
        {
            return "site command - sends SITE command to the FTP server and shows its reply.";
        }
    }
}
