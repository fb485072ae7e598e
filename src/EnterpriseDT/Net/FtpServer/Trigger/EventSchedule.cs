using System;
using System.Collections.Generic;

namespace EnterpriseDT.Net.FtpServer.Trigger
{
	/// <summary>
	/// The schedule of a timed event, stored as "cron: second minute hour day month weekday" or
	/// as "timestamps: " and a comma-separated list of times.
	/// </summary>
	public static class EventSchedule
	{
		private static readonly string[] units = { "second", "minute", "hour", "day", "month", "weekday" };

		/// <summary>
		/// The schedule in words, as "every 1 hour, at minute 0, at second 0"; FormatException if
		/// it is neither a cron schedule nor a list of times.
		/// </summary>
		public static string GetDescription(string schedule)
		{
			const string prefix = "cron:";
			const string timestamps = "timestamps:";
			if (schedule != null && schedule.StartsWith(timestamps, StringComparison.OrdinalIgnoreCase))
			{
				string times = schedule.Substring(timestamps.Length).Trim();
				return times.Length == 0 ? "at no time" : "at " + times;
			}
			if (schedule == null || !schedule.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
				throw new FormatException("Not a cron schedule: " + schedule);
			string[] fields = schedule.Substring(prefix.Length).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (fields.Length != units.Length)
				throw new FormatException("A cron schedule has " + units.Length + " fields: " + schedule);
			List<string> parts = new List<string>();
			for (int i = units.Length - 1; i >= 0; i--)
			{
				string field = fields[i];
				if (field == "*" || field == "?")
					continue;
				if (field.StartsWith("*/"))
					parts.Add("every " + field.Substring(2) + " " + units[i] + (field == "*/1" ? "" : "s"));
				else
					parts.Add("at " + units[i] + " " + field);
			}
			return parts.Count == 0 ? "every second" : string.Join(", ", parts.ToArray());
		}
	}
}
