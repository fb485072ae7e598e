/*
 * Script command that sets the connection's transfer type to binary and reports the new mode.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Switches transfers to binary.
    /// </summary>
    class BinaryModeCommand : ScriptCommand
    {
        /// <summary>
        /// Arguments are ignored, so binary followed by extra text still switches the mode.
        /// </summary>
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            ftp.TransferType = FTPTransferType.BINARY;
            return new CommandResult("Transfer type set to binary", "binary");
        }

        public override string HelpMessage()
        {
            return "binary (bin) - transfers files in binary mode.";
        }
    }
}
