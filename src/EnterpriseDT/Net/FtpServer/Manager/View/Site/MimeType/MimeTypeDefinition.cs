namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.MimeType
{
	/// <summary>
	/// Represents a MIME-type mapping with properties for the file extension and MIME-type.
	/// </summary>
	public class MimeTypeDefinition
	{
		private string extension;
		private string mimeType;

		/// <summary>
		/// Constructor for MimeTypeDefinition.
		/// </summary>
		/// <param name="extension">The filename extension.</param>
		/// <param name="mimeType">The MIME-type.</param>
		public MimeTypeDefinition(string extension, string mimeType)
		{
			// Values are stored as given, including null or empty; the extension checks in
			// MimeTypeControl apply to ConfigDataSet rows, not to this class.
			this.extension = extension;
			this.mimeType = mimeType;
		}

		/// <summary>
		/// Gets or sets the filename extension for this MimeTypeDefinition.
		/// </summary>
		public string Extension
		{
			get { return this.extension; }
			set { this.extension = value; }
		}

		/// <summary>
		/// Gets or sets the MIME-type for this MimeTypeDefinition.
		/// </summary>
		public string MimeType
		{
			get { return this.mimeType; }
			set { this.mimeType = value; }
		}
	}
}
