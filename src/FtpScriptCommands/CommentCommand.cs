using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Writes a comment line into the record file while recording.
    /// </summary>
    class CommentCommand : ScriptCommand
    {
        public CommentCommand()
        {
            MustBeConnected = false;
        }

        // The comment is written as a comment line, not as the command.
        public override bool Recordable
        {
            get { return false; }
        }

        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            engine.WriteToRecordFile("# " + args);
            return new CommandResult((string)null, null);
        }

        public override string HelpMessage()
        {
            return "comment text - writes text as a comment into the record file.";
        }
    }
}
