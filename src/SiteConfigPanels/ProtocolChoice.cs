namespace SiteConfigPanels
{
	/// <summary>
	/// The folder listing formats a site's FTP LIST replies may use (the site's ListingFormatID).
	/// </summary>
	internal class ProtocolChoice
	{
		public static readonly ProtocolChoice[] All = new ProtocolChoice[] {
			new ProtocolChoice(0, "Unix"),
			new ProtocolChoice(1, "Windows")
		};

		private ProtocolChoice(int id, string name)
		{
			ID = id;
			Name = name;
		}

		public int ID { get; private set; }
		public string Name { get; private set; }
	}
}
