namespace EnterpriseDT.Util.Debug
{
	/// <summary>
	/// A logging level. Levels are ordered from OFF to ALL; a level is greater than another when
	/// it lets more messages through, so a message is logged when the current level is greater
	/// than or equal to the message's level.
	/// </summary>
	public class Level
	{
		public static readonly Level OFF = new Level(LogLevel.Off, "OFF");
		public static readonly Level FATAL = new Level(LogLevel.Fatal, "FATAL");
		public static readonly Level ERROR = new Level(LogLevel.Error, "ERROR");
		public static readonly Level WARN = new Level(LogLevel.Warning, "WARN");
		public static readonly Level INFO = new Level(LogLevel.Information, "INFO");
		public static readonly Level DEBUG = new Level(LogLevel.Debug, "DEBUG");
		public static readonly Level ALL = new Level(LogLevel.All, "ALL");

		private static readonly Level[] levels = { OFF, FATAL, ERROR, WARN, INFO, DEBUG, ALL };

		private readonly LogLevel level;
		private readonly string name;

		private Level(LogLevel level, string name)
		{
			this.level = level;
			this.name = name;
		}

		/// <summary>
		/// The level of the given LogLevel.
		/// </summary>
		public static Level GetLevel(LogLevel level)
		{
			foreach (Level l in levels)
				if (l.level == level)
					return l;
			return null;
		}

		/// <summary>
		/// The level with the given short name (ERROR, WARN ...) or LogLevel name, in any case;
		/// null when there is none.
		/// </summary>
		public static Level GetLevel(string name)
		{
			if (name == null)
				return null;
			string key = name.Trim().ToUpper();
			foreach (Level l in levels)
				if (l.name == key || l.level.ToString().ToUpper() == key)
					return l;
			return null;
		}

		public LogLevel GetLevel()
		{
			return level;
		}

		public bool IsGreaterOrEqual(Level other)
		{
			return level >= other.level;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
