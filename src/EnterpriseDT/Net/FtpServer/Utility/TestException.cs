using System;

namespace EnterpriseDT.Net.FtpServer.Utility
{
	/// <summary>
	/// Thrown when a self-test step finds the program in another state than it expects.
	/// </summary>
	public class TestException : Exception
	{
		public TestException(string message)
			: base(message)
		{
		}

		public TestException(string format, params object[] args)
			: base(string.Format(format, args))
		{
		}

		public TestException(Exception innerException, string message)
			: base(message, innerException)
		{
		}
	}
}
