using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// The account exceeds its data allowance or has been suspended.
	/// </summary>
	public class UsageRestrictionException : Exception
	{
		public const int EXCEEDED = 1;
		public const int SUSPENDED = 2;

		private int errorCode;

		public UsageRestrictionException(string message, int errorCode)
			: base(message)
		{
			this.errorCode = errorCode;
		}

		public int ErrorCode
		{
			get { return errorCode; }
		}
	}
}
