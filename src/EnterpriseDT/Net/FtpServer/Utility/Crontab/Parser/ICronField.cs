/*
 * Crontab field contract: first value, next value from a start, and membership test;
 * ExceptionProvider returns an exception.
 */
using System;

namespace EnterpriseDT.Net.FtpServer.Utility.Crontab.Parser
{
	public delegate Exception ExceptionProvider();

	public interface ICrontabField
	{
		int GetFirst();
		int Next(int start);
		bool Contains(int value);
	}
}
