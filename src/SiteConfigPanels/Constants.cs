using System.Text;

namespace SiteConfigPanels
{
	/// <summary>
	/// Values the site settings fall back to when a site sets none.
	/// </summary>
	internal static class Constants
	{
		/// <summary>
		/// The character set of a site whose Encoding is not set.
		/// </summary>
		public static Encoding DefaultEncoding
		{
			get { return Encoding.UTF8; }
		}
	}
}
