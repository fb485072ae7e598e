using System;
using System.Drawing;
using System.Xml.Serialization;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// One line of the server's log, as the real-time log view lists it.
	/// </summary>
	public class LogMessage
	{
		public LogMessage()
		{
		}

		public LogMessage(DateTime timestamp, string level, string category, string source, string message)
		{
			Timestamp = timestamp;
			Level = level;
			Category = category;
			Source = source;
			Message = message;
		}

		public DateTime Timestamp { get; set; }
		public string Level { get; set; }
		public string Category { get; set; }
		public string Source { get; set; }
		public string Message { get; set; }
		public string IPAddress { get; set; }
		public string Connection { get; set; }
		public string UserName { get; set; }

		[XmlIgnore]
		public Level LogLevel
		{
			get { return EnterpriseDT.Util.Debug.Level.GetLevel(LogLevelHelper.GetLogLevel(Level)); }
		}

		/// <summary>
		/// The colour the line is shown in: errors red, warnings orange, debug grey.
		/// </summary>
		[XmlIgnore]
		public Color Color
		{
			get
			{
				switch ((Level ?? "").ToUpperInvariant())
				{
					case "ERROR":
					case "FATAL":
						return Color.Red;
					case "WARN":
						return Color.DarkOrange;
					case "DEBUG":
					case "ALL":
						return Color.Gray;
					default:
						return SystemColors.WindowText;
				}
			}
		}

		/// <summary>
		/// The message as a line of text, for copying.
		/// </summary>
		[XmlIgnore]
		public string Line
		{
			get
			{
				return Timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + Level + " [" + Category + "] "
					+ (string.IsNullOrEmpty(UserName) ? "" : UserName + " ") + (string.IsNullOrEmpty(IPAddress) ? "" : IPAddress + " ")
					+ Message + Environment.NewLine;
			}
		}
	}
}
