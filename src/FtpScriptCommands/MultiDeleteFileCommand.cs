using System.Collections;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

namespace FtpScriptCommands
{
    /// <summary>
    /// Deletes the remote files whose names match a wildcard.
    /// </summary>
    class MultiDeleteFileCommand : ScriptCommand
    {
        public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
        {
            if (args.Length == 0)
                return Usage();
            ArrayList names = MatchingFiles(ftp, args);
            foreach (string name in names)
                ftp.DeleteFile(name);
            string msg = "Deleted " + names.Count + " file(s)";
            return new CommandResult(msg, msg);
        }

        /// <summary>
        /// The names of the files (not directories) of the remote working directory that
        /// match the wildcard.
        /// </summary>
        internal static ArrayList MatchingFiles(ExFTPConnection ftp, string wildcard)
        {
            WildcardFilter filter = new WildcardFilter(wildcard);
            ArrayList names = new ArrayList();
            foreach (FTPFile file in ftp.GetFileInfos())
                if (!file.Dir && filter.Accept(file))
                    names.Add(file.Name);
            return names;
        }

        public override string HelpMessage()
        {
            return "mdelete (mdel) wildcard - deletes the remote files matching wildcard (e.g. *.txt).";
        }
    }
}
