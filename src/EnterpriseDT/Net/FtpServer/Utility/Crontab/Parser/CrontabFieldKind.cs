/*
 * Serializable kinds of crontab field, from Second through DayOfWeek.
 */
using System;

namespace EnterpriseDT.Net.FtpServer.Utility.Crontab.Parser
{
	[Serializable]
	public enum CrontabFieldKind
	{
		Second,
		Minute,
		Hour,
		Day,
		Month,
		DayOfWeek
	}
}
