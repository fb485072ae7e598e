using System;
using System.Collections.Generic;
using System.Globalization;

namespace EnterpriseDT.Net.FtpServer.Utility.Crontab.Parser
{
	/// <summary>
	/// One field of a cron pattern: "*" or "?", a value, a range "a-b", a step "*/n", "a/n" or
	/// "a-b/n", or a comma-separated list of these.
	/// </summary>
	public class CrontabField : ICrontabField
	{
		private static readonly int[] minValues = { 0, 0, 0, 1, 1, 0 };
		private static readonly int[] maxValues = { 59, 59, 23, 31, 12, 6 };

		private readonly SortedDictionary<int, bool> values = new SortedDictionary<int, bool>();

		/// <summary>
		/// Parses the field of the given kind; FormatException when it is not a valid field.
		/// </summary>
		public static CrontabField Parse(CrontabFieldKind kind, string expression)
		{
			int min = minValues[(int)kind], max = maxValues[(int)kind];
			CrontabField field = new CrontabField();
			foreach (string part in expression.Split(','))
			{
				int start = min, end = max, interval = 1;
				string range = part;
				int slash = part.IndexOf('/');
				if (slash >= 0)
				{
					interval = ParseValue(part.Substring(slash + 1), 1, max);
					range = part.Substring(0, slash);
				}
				if (range != "*" && range != "?")
				{
					int dash = range.IndexOf('-');
					if (dash > 0)
					{
						start = ParseValue(range.Substring(0, dash), min, max);
						end = ParseValue(range.Substring(dash + 1), start, max);
					}
					else
					{
						start = ParseValue(range, min, max);
						// "a/n" runs from a to the end of the field, a lone value is just itself.
						end = slash >= 0 ? max : start;
					}
				}
				for (int i = start; i <= end; i += interval)
				{
					field.values[i] = true;
				}
			}
			return field;
		}

		private static int ParseValue(string text, int min, int max)
		{
			int value;
			if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value) || value < min || value > max)
			{
				throw new FormatException("'" + text + "' is not a value from " + min + " to " + max);
			}
			return value;
		}

		public int GetFirst()
		{
			foreach (int value in values.Keys)
			{
				return value;
			}
			return -1;
		}

		/// <summary>
		/// The first value at or after start, or -1 if there is none.
		/// </summary>
		public int Next(int start)
		{
			foreach (int value in values.Keys)
			{
				if (value >= start)
				{
					return value;
				}
			}
			return -1;
		}

		public bool Contains(int value)
		{
			return values.ContainsKey(value);
		}
	}
}
