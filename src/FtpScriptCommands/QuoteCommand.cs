using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Sends a command line to the FTP server as it stands.
    /// </summary>
    class QuoteCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            if (args.Length == 0)
                return Usage();
            // the reply is shown with the server's messages
            FTPReply reply = ftp.InvokeFTPCommand(args);
            return new CommandResult((string)null, reply.ToString());
        }

        public override string HelpMessage()
        {
            return "quote command - sends command to the FTP server and shows its reply, e.g. quote SYST.";
        }
    }
}
