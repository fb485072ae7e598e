using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Starts (record) or stops (stop) writing the commands that are run to a file, which
    /// can be run again as a script.
    /// </summary>
    class RecordCommand : ScriptCommand
    {
        public RecordCommand()
        {
            MustBeConnected = false;
        }

        // Neither starting nor stopping belongs in the recording itself.
        public override bool Recordable
        {
            get { return false; }
        }

        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            string msg;
            if (command == "stop")
            {
                if (!engine.Recording)
                {
                    msg = "Not recording";
                    return new CommandResult(true, msg, msg);
                }
                engine.StopRecording();
                msg = "Stopped recording to " + engine.RecordFile;
                return new CommandResult(msg, msg);
            }
            if (args.Length == 0 && engine.RecordFile == null)
                return Usage();
            engine.StartRecording(args.Length > 0 ? args : null);
            msg = "Recording to " + engine.RecordFile;
            return new CommandResult(msg, msg);
        }

        public override string HelpMessage()
        {
            return "record [file] - records the commands that follow to file (appending; without file the last one), until stop.";
        }
    }
}
