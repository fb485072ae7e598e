namespace EnterpriseDT.Net.Ftp.Script
{
	/// <summary>
	/// A command of the script engine. The engine maps command words to instances of
	/// subclasses (ScriptEngine.CommandMap) and runs them over its connection.
	/// </summary>
	public abstract class ScriptCommand
	{
		private bool mustBeConnected = true;

		/// <summary>
		/// Whether the command needs an open connection; the engine refuses to run it
		/// otherwise. True unless the subclass clears it.
		/// </summary>
		public bool MustBeConnected
		{
			get { return mustBeConnected; }
			protected set { mustBeConnected = value; }
		}

		/// <summary>
		/// Whether the command line is written to the record file while recording.
		/// </summary>
		public virtual bool Recordable
		{
			get { return true; }
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		/// <param name="engine">the script engine</param>
		/// <param name="ftp">the engine's connection (can be null)</param>
		/// <param name="command">the command word, in lower case</param>
		/// <param name="args">the rest of the line, trimmed (empty when there is none)</param>
		/// <returns>the result of execution</returns>
		public abstract CommandResult Execute(ScriptEngine engine, ExFTPConnection ftp, string command, string args);

		/// <summary>
		/// Usage and help text, shown by the help command.
		/// </summary>
		public abstract string HelpMessage();

		/// <summary>
		/// The error result of a command given without the arguments it needs.
		/// </summary>
		protected CommandResult Usage()
		{
			string msg = "Usage: " + HelpMessage();
			return new CommandResult(true, msg, msg);
		}
	}
}
