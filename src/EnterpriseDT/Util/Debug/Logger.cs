/*
 * Named loggers that all share one static level and one static appender list. Each logging call
 * checks the shared level and formats one line with the level, the logger name and the time. It
 * then passes the line to every appender, and an appender that carries its own level can filter
 * further. The appender list is locked on every access and copied before writing, so appenders are
 * called outside the lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace EnterpriseDT.Util.Debug
{
	/// <summary>
	/// Named logger. All loggers share one current level and one list of appenders; a line is
	/// written when the current level is greater than or equal to the line's level.
	/// </summary>
	public class Logger
	{
		/// <summary>
		/// Holds one instance per name; lookups and inserts lock this dictionary.
		/// </summary>
		private static readonly Dictionary<string, Logger> loggers = new Dictionary<string, Logger>();
		private static readonly List<Appender> appenders = new List<Appender>();
		/// <summary>
		/// Starts at INFO, so DEBUG lines are dropped until CurrentLevel is raised.
		/// </summary>
		private static Level currentLevel = Level.INFO;

		private readonly string name;

		private Logger(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// The logger of the given name, created on first use.
		/// </summary>
		public static Logger GetLogger(string name)
		{
			lock (loggers)
			{
				Logger logger;
				if (!loggers.TryGetValue(name, out logger))
				{
					logger = new Logger(name);
					loggers[name] = logger;
				}
				return logger;
			}
		}

		public static Logger GetLogger(Type type)
		{
			return GetLogger(type.FullName);
		}

		/// <summary>
		/// The level shared by all loggers.
		/// </summary>
		public static Level CurrentLevel
		{
			get { return currentLevel; }
			// Takes effect for every logger at once, since all of them read this one field.
			set { currentLevel = value; }
		}

		public static void AddAppender(Appender appender)
		{
			lock (appenders)
				appenders.Add(appender);
		}

		public static void RemoveAppender(Appender appender)
		{
			lock (appenders)
				appenders.Remove(appender);
		}

		public static void ClearAppenders()
		{
			lock (appenders)
			{
				foreach (Appender appender in appenders)
					appender.Close();
				appenders.Clear();
			}
		}

		/// <summary>
		/// Sets up the program's log file in the user's folder (LocalApplicationData), once.
		/// </summary>
		public static void ReadConfiguration()
		{
			lock (appenders)
			{
				// Returns without adding anything if any FileAppender is registered, so repeated
				// calls keep a single log file.
				foreach (Appender appender in appenders)
					if (appender is FileAppender)
						return;
			}
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				Path.Combine("EnterpriseDT", "Manager"));
			// The start time to the second and the process id in the name keep the files of
			// separate runs and of concurrent processes apart.
			string file = Path.Combine(folder, string.Format(CultureInfo.InvariantCulture,
				"Manager_{0:yyyyMMdd_HHmmss}_{1}.log", DateTime.Now, System.Diagnostics.Process.GetCurrentProcess().Id));
			AddAppender(new FileAppender(file));
		}

		/// <summary>
		/// The names of the files that the log is written to.
		/// </summary>
		public static string[] GetLogFileNames()
		{
			List<string> names = new List<string>();
			lock (appenders)
			{
				foreach (Appender appender in appenders)
					if (appender is FileAppender)
						names.Add(((FileAppender)appender).FileName);
			}
			return names.ToArray();
		}

		public bool DebugEnabled
		{
			get { return IsEnabledFor(Level.DEBUG); }
		}

		public bool IsEnabledFor(Level level)
		{
			// OFF is excluded on its own: because OFF is the lowest level,
			// OFF.IsGreaterOrEqual(OFF) is true, so a line at level OFF would otherwise pass.
			return currentLevel.IsGreaterOrEqual(level) && currentLevel != Level.OFF;
		}

		public void Log(Level level, string message, params object[] args)
		{
			if (!IsEnabledFor(level))
				return;
			// Formatting only when arguments are given lets a message with literal braces pass
			// unchanged when it is logged without arguments.
			if (args != null && args.Length > 0)
				message = string.Format(message, args);
			string line = string.Format(CultureInfo.InvariantCulture, "{0} [{1}] {2:yyyy-MM-dd HH:mm:ss.fff} : {3}",
				level, name, DateTime.Now, message);
			Appender[] targets;
			lock (appenders)
				targets = appenders.ToArray();
			foreach (Appender appender in targets)
			{
				CustomLogLevelAppender custom = appender as CustomLogLevelAppender;
				// An appender with its own level gets the line only when that level is at least
				// the line's level; other appenders get every line that passed the shared level.
				if (custom == null || custom.CurrentLevel.IsGreaterOrEqual(level))
					appender.Log(line);
			}
		}

		private void Log(Level level, string message, Exception ex)
		{
			if (!IsEnabledFor(level))
				return;
			// Writes the message as a normal line, then sends the exception to every appender,
			// this time without the per-appender level check.
			Log(level, message);
			Appender[] targets;
			lock (appenders)
				targets = appenders.ToArray();
			foreach (Appender appender in targets)
				appender.Log(ex);
		}

		public void Debug(string message, params object[] args)
		{
			Log(Level.DEBUG, message, args);
		}

		public void Info(string message, params object[] args)
		{
			Log(Level.INFO, message, args);
		}

		public void Warn(string message, params object[] args)
		{
			Log(Level.WARN, message, args);
		}

		public void Warn(string message, Exception ex)
		{
			Log(Level.WARN, message, ex);
		}

		public void Error(string message, params object[] args)
		{
			Log(Level.ERROR, message, args);
		}

		public void Error(string message, Exception ex)
		{
			Log(Level.ERROR, message, ex);
		}

		public void Error(Exception ex)
		{
			Log(Level.ERROR, ex.Message, ex);
		}
	}
}
