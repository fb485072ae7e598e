using System;
using System.ComponentModel;
using System.Reflection;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Net.Ftp.Script
{
	/// <summary>
	/// Sets a script variable; a name that is also a setting of the engine (host, user,
	/// password, port, protocol ...) sets that setting too. The engine also hands it bare
	/// "name=value" lines.
	/// </summary>
	public class SetCommand : ScriptCommand
	{
		public SetCommand()
		{
			MustBeConnected = false;
		}

		public override CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args)
		{
			int i = args.IndexOf('=');
			if (i <= 0)
				return Usage();
			string name = args.Substring(0, i).Trim();
			string value = args.Substring(i + 1).Trim();

			// "host" is the word for the engine's RemoteHost; other names match the engine's
			// properties in any case
			string propertyName = name.ToLower() == "host" ? "RemoteHost" : name;
			PropertyInfo property = typeof(ScriptEngine).GetProperty(propertyName,
				BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (property != null && property.CanWrite)
			{
				object setting;
				if (property.PropertyType == typeof(Level))
				{
					setting = Level.GetLevel(value);
					if (setting == null)
						throw new ArgumentException("Unknown log level '" + value + "'");
				}
				else
					setting = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value);
				property.SetValue(engine, setting, null);
			}
			engine.SetVariable(name, value);
			string msg = "Set " + name;
			return new CommandResult(msg, msg);
		}

		public override string HelpMessage()
		{
			return "set name=value (or name=value) - sets the variable name, read back as $name. " +
				"The names host, user, password, port, protocol (FTP, FTPSExplicit, FTPSImplicit, SFTP, SCP), " +
				"connectmode (PASV, ACTIVE), timeout (seconds), localdir, knownhosts, clientprivatekey, " +
				"clientprivatekeypass, clientcertificate, clientpassphrase, servervalidation, commonname, " +
				"ignorecommonname, logfile, loglevel, debug and echocommand also set the session's settings.";
		}
	}
}
