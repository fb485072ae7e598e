using System.Globalization;

namespace EnterpriseDT.Util
{
	/// <summary>
	/// Formats a byte count for display: bytes below 1 KB, then KB, MB, GB and TB with one
	/// decimal place.
	/// </summary>
	public static class ByteSizeFormatter
	{
		private static readonly string[] units = { "KB", "MB", "GB", "TB" };

		public static string Format(long bytes)
		{
			if (bytes < 1024 && bytes > -1024)
				return bytes.ToString(CultureInfo.InvariantCulture) + " B";
			double size = bytes;
			int unit = -1;
			do
			{
				size /= 1024;
				unit++;
			}
			while ((size >= 1024 || size <= -1024) && unit < units.Length - 1);
			return size.ToString("0.0", CultureInfo.InvariantCulture) + " " + units[unit];
		}
	}
}
