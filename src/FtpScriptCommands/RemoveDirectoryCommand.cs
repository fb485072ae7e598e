using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;

#pragma warning disable 169

namespace FtpScriptCommands
{
    /// <summary>
    /// This command removes a Directory.
    /// </summary>
    /// <since>3.2</since>
    class RemoveDirectoryCommand : ScriptCommand 
    {
        /// <summary>
        /// Remove the directory on the remote host.
        /// </summary>
        /// <param name="engine">the script engine</param>
        /// <param name="ftp">the FTP connection</param>
        /// <param name="command">the command name without parameters</param>
        /// <param name="param">the parameters to the commands</param>
        /// <returns>the result of execution</returns>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override CommandResult Execute(
                        ScriptEngine engine, 
                        ExFTPConnection ftp, 
                        string command, 
                        string param) 
        {
            // remove the directory
            ftp.DeleteDirectory(param);

            // The success result is built only after DeleteDirectory returns, so any failure it
            // throws reaches the engine instead of a success message. The first text is the full
            // message and the second the short form; both name the directory as given in the
            // parameter.
            return new CommandResult("Successfully removed directory " + param, 
                                     param + " removed");
        }

        /// <summary>
        /// Return helpful text. Included by the <code>help</code> command
        /// </summary>
        /// <returns>help text</returns>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string HelpMessage() {
			// This text is shown by the help command, so it should match the actual behaviour: a
			// directory that is not empty is not deleted.
			return "rmdir remotedir - delete the remotedir directory. It must be empty."; 
        }

}

}
