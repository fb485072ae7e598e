using System;

namespace EnterpriseDT.Net.FtpServer.Utility.Crontab.Descriptor
{
//Action and Func are already defined in .NET3.5 and higher.

    public delegate TResult Func<T, TResult>(T arg);
}
