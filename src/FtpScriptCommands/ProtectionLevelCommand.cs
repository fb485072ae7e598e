using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Chooses clear or private (encrypted) data transfers on an FTPS connection.
    /// </summary>
    class ProtectionLevelCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            bool clear;
            if (command == "clear" || command == "private")
                clear = command == "clear";
            else if (args.ToUpper() == "C" || args.ToUpper() == "P")
                clear = args.ToUpper() == "C";
            else
                return Usage();
            SecureFTPConnection secure = (SecureFTPConnection)ftp;
            // setting the same level again would send PROT C whichever level it is
            if (secure.UseUnencryptedData != clear)
                secure.UseUnencryptedData = clear;
            string level = clear ? "clear" : "private";
            return new CommandResult("Data protection is " + level, level);
        }

        public override string HelpMessage()
        {
            return "prot (protect) C|P, clear, private - makes data transfers clear or private (FTPS).";
        }
    }
}
