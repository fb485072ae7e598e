/*
 * Closes the connection when one is open and, for quit, bye or exit, sets ForceShellExit so the
 * script ends; close and disconnect only close the connection.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Closes the connection; quit, bye and exit also end the script.
    /// </summary>
    class QuitCommand : ScriptCommand
    {
        public QuitCommand()
        {
            MustBeConnected = false;
        }

        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            // With no connection, or a closed one, nothing is closed, but the same result is
            // returned.
            if (ftp != null && ftp.IsConnected)
                ftp.Close();
            CommandResult result = new CommandResult("Connection closed", "Connection closed");
            result.ForceShellExit = command == "quit" || command == "bye" || command == "exit";
            return result;
        }

        public override string HelpMessage()
        {
            return "close (disconnect) - closes the connection; quit (bye, exit) - closes it and ends the script.";
        }
    }
}
