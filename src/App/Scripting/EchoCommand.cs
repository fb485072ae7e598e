/*
 * Prints a script variable's value: it trims the argument, requires a leading '$', and looks up
 * the rest of the name in the host engine, returning an error text if the '$' is missing or the
 * name is unknown.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Script;
using System;
using EnterpriseDT.Util.Debug;

namespace App.Scripting
{
    // This class implements a simple Cftp script command that prints the value of a script variable
    class EchoCommand : ScriptCommand
    {
        public EchoCommand()
        {
            MustBeConnected = false;
        }

        public override CommandResult Execute(ScriptEngine host, ExFTPConnection ftp, string cmd, string args)
        {
            string variableName = args.Trim();
            string message;
            // Length is tested first so an empty or all-space argument is rejected before index 0
            // is read.
            if (variableName.Length == 0 || variableName[0] != '$')
            {
                message = "Variable names must be preceded by '$'";
                return new CommandResult(message, message);
            }
            // Strip the '$', so "$user" is looked up as "user".
            variableName = variableName.Substring(1);
            
            ScriptVariable var = host.GetVariable(variableName);
            if (var == null)
            {
                string unknownMessage = "Unknown variable '" + variableName + "'";
                // Unlike the missing-'$' result above, this one passes an extra true argument.
                return new CommandResult(true, unknownMessage, unknownMessage);
            }
            return new CommandResult(var.Value, var.Value);
        }

        public override string HelpMessage()
        {
            return "echo - print the value of the supplied variable name, which must be preceded by $, e.g. echo $user";
        }

    }
}
