/*
 * Callback given a field's start, end and interval, returning a result or mapping an
 * ExceptionProvider through onError.
 */
using System;
using EnterpriseDT.Net.FtpServer.Utility.Crontab.Descriptor;

namespace EnterpriseDT.Net.FtpServer.Utility.Crontab.Parser
{
	public delegate T CrontabFieldAccumulator<T>(int start, int end, int interval, T successs, Converter<ExceptionProvider, T> onError);

}
