/*
 * Holds shared one-character delimiter arrays for space and comma, set once by the static
 * constructor.
 */
namespace TextParsing
{
	internal static class Delimiters
	{
		public static readonly char[] SpaceDelimiters;

		public static readonly char[] CommaDelimiters;

		static Delimiters()
		{
			Delimiters.SpaceDelimiters = new char[] { ' ' };
			Delimiters.CommaDelimiters = new char[] { ',' };
		}
	}
}
