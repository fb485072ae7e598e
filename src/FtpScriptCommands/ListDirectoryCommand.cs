/*
 * Lists a remote directory through the connection: the word dir gets one line per FTPFile from
 * GetFileInfos, any other word mapped here gets the names from GetFiles, and the lines are joined
 * by newlines into both result texts.
 */
using System;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Lists a remote directory: dir in full (the server's listing lines), ls by name.
    /// </summary>
    class ListDirectoryCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            // An empty argument becomes null, which the help text describes as the remote working
            // directory.
            string directory = args.Length > 0 ? args : null;
            string[] lines;
            if (command == "dir")
            {
                FTPFile[] files = ftp.GetFileInfos(directory);
                lines = new string[files.Length];
                for (int i = 0; i < files.Length; i++)
                    lines[i] = files[i].ToString();
            }
            else
                lines = ftp.GetFiles(directory);
            string listing = string.Join(Environment.NewLine, lines);
            return new CommandResult(listing, listing);
        }

        public override string HelpMessage()
        {
            return "dir [remotedir] - lists remotedir (default the working directory) in full; ls [remotedir] - lists the names only.";
        }
    }
}
