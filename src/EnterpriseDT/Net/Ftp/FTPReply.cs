namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// A server reply: its three-digit code, its text and, for a multi-line reply, every line.
	/// </summary>
	public class FTPReply
	{
		private readonly string replyCode;
		private readonly string replyText;
		private readonly string[] replyData;

		public FTPReply(string replyCode, string replyText, string[] replyData)
		{
			this.replyCode = replyCode;
			this.replyText = replyText;
			this.replyData = replyData;
		}

		public string ReplyCode
		{
			get { return replyCode; }
		}

		/// <summary>
		/// The text of the reply's last line, without the code.
		/// </summary>
		public string ReplyText
		{
			get { return replyText; }
		}

		/// <summary>
		/// The text of every line of the reply, without the codes.
		/// </summary>
		public string[] ReplyData
		{
			get { return replyData; }
		}

		public override string ToString()
		{
			return replyCode + " " + replyText;
		}
	}
}
