/*
 * Carries the batch of log messages that one LogChannel poll fetched.
 */
using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	public class LogMessageEventArgs : EventArgs
	{
		public LogMessageEventArgs(LogMessage[] messages)
		{
			Messages = messages;
		}

		public LogMessage[] Messages { get; private set; }
	}
}
