using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// Parses LIST output in the Unix ("drwxr-xr-x 2 user group 4096 Jan 01 12:00 name") and
	/// Windows ("01-15-20  02:30PM  &lt;DIR&gt;  name") formats. The format is taken from the first
	/// entry; when a later line does not fit it, parsing restarts with the other format.
	/// </summary>
	public class FTPFileParser
	{
		private static readonly Regex unixLine = new Regex(
			@"^([\-dlbcps])[rwxsStT\-]{9}\S*\s+\d+\s+(\S+\s+)?\S+\s+(\d+)\s+(\w{3}\s+\d{1,2}\s+(\d{1,2}:\d{2}|\d{4}))\s(.*)$");
		private static readonly Regex windowsLine = new Regex(
			@"^(\d{2}-\d{2}-\d{2,4})\s+(\d{1,2}:\d{2}\s*[AaPp][Mm])\s+(<DIR>|\d+)\s+(.*)$");
		private static readonly string[] unixDateFormats = { "MMM d HH:mm yyyy", "MMM d yyyy" };
		private static readonly string[] windowsDateFormats = { "MM-dd-yy h:mmtt", "MM-dd-yyyy h:mmtt" };

		private readonly CultureInfo culture = CultureInfo.InvariantCulture;

		/// <summary>
		/// The entries of the listing; "total" lines, blank lines and "." and ".." are skipped.
		/// </summary>
		public FTPFile[] Parse(string[] lines)
		{
			bool? windows = null;
			for (int attempt = 0; ; attempt++)
			{
				try
				{
					List<FTPFile> files = new List<FTPFile>();
					foreach (string line in lines)
					{
						if (line.Trim().Length == 0 || line.StartsWith("total "))
							continue;
						if (windows == null)
							windows = windowsLine.IsMatch(line);
						FTPFile file = windows.Value ? ParseWindows(line) : ParseUnix(line);
						if (file == null)
							throw new RestartParsingException();
						if (file.Name != "." && file.Name != "..")
							files.Add(file);
					}
					return files.ToArray();
				}
				catch (RestartParsingException)
				{
					if (attempt > 0)
						throw new FTPException("Unrecognized directory listing format");
					windows = !windows;
				}
			}
		}

		private FTPFile ParseUnix(string line)
		{
			Match m = unixLine.Match(line);
			if (!m.Success)
				return null;
			char type = m.Groups[1].Value[0];
			string name = m.Groups[6].Value;
			bool link = type == 'l';
			if (link && name.Contains(" -> "))
				name = name.Substring(0, name.IndexOf(" -> "));
			string date = Regex.Replace(m.Groups[4].Value, @"\s+", " ");
			DateTime lastModified;
			if (m.Groups[5].Value.Contains(":"))
			{
				string[] parts = date.Split(' ');
				string withYear = parts[0] + " " + parts[1] + " " + parts[2] + " " + DateTime.Now.Year;
				lastModified = DateTime.ParseExact(withYear, unixDateFormats, culture, DateTimeStyles.None);
				// a time instead of a year means within the last twelve months
				if (lastModified > DateTime.Now.AddDays(2))
					lastModified = lastModified.AddYears(-1);
			}
			else
				lastModified = DateTime.ParseExact(date, unixDateFormats, culture, DateTimeStyles.None);
			FTPFile file = new FTPFile(line, name, long.Parse(m.Groups[3].Value, culture), type == 'd', lastModified);
			file.Link = link;
			return file;
		}

		private FTPFile ParseWindows(string line)
		{
			Match m = windowsLine.Match(line);
			if (!m.Success)
				return null;
			string stamp = m.Groups[1].Value + " " + m.Groups[2].Value.Replace(" ", "").ToUpper();
			DateTime lastModified = DateTime.ParseExact(stamp, windowsDateFormats, culture, DateTimeStyles.None);
			bool dir = m.Groups[3].Value == "<DIR>";
			return new FTPFile(line, m.Groups[4].Value, dir ? 0 : long.Parse(m.Groups[3].Value, culture), dir, lastModified);
		}
	}
}
