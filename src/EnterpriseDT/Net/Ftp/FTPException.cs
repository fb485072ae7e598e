using System;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// A failed FTP operation; ReplyCode is the server's reply code, or -1 when the failure was
	/// not a server reply.
	/// </summary>
	[Serializable]
	public class FTPException : Exception
	{
		private readonly int replyCode = -1;

		public FTPException(string message)
			: base(message)
		{
		}

		public FTPException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public FTPException(FTPReply reply)
			: base(reply.ReplyText)
		{
			int.TryParse(reply.ReplyCode, out replyCode);
		}

		public int ReplyCode
		{
			get { return replyCode; }
		}
	}
}
