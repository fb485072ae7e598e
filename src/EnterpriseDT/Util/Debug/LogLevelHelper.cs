using System;

namespace EnterpriseDT.Util.Debug
{
	/// <summary>
	/// Converts the stored text of a logging level into a LogLevel.
	/// </summary>
	public static class LogLevelHelper
	{
		/// <summary>
		/// Accepts the LogLevel names and the short level names (ERROR, WARN, INFO ...) in any
		/// case; VERBOSE is Debug.
		/// </summary>
		public static LogLevel GetLogLevel(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			LogLevel logLevel;
			if (Enum.TryParse(name.Trim(), true, out logLevel) && Enum.IsDefined(typeof(LogLevel), logLevel))
				return logLevel;
			Level level = Level.GetLevel(name);
			if (level != null)
				return level.GetLevel();
			if (name.Trim().ToUpper() == "VERBOSE")
				return LogLevel.Debug;
			throw new ArgumentException("Unknown logging level: " + name);
		}
	}
}
