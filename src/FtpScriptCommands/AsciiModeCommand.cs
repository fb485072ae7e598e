/*
 * Script command that sets the connection's transfer type to ASCII and reports the new mode.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Switches transfers to ASCII.
    /// </summary>
    class AsciiModeCommand : ScriptCommand
    {
        /// <summary>
        /// Arguments are ignored, so ascii followed by extra text still switches the mode.
        /// </summary>
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            ftp.TransferType = FTPTransferType.ASCII;
            return new CommandResult("Transfer type set to ASCII", "ascii");
        }

        public override string HelpMessage()
        {
            return "ascii (asc) - transfers files in ASCII mode.";
        }
    }
}
