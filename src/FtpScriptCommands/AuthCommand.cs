using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Secures an explicit FTPS connection with TLS, when it is not yet secured.
    /// </summary>
    class AuthCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            ((SecureFTPConnection)ftp).SecureConnection();
            return new CommandResult("Connection secured", "secured");
        }

        public override string HelpMessage()
        {
            return "auth - secures the connection with TLS (protocol FTPSExplicit; done on open already).";
        }
    }
}
