using System;

namespace EnterpriseDT.Net.FtpServer.Config
{
	/// <summary>
	/// A configuration that is not valid.
	/// </summary>
	public class ConfigException : Exception
	{
		public ConfigException(string message)
			: base(message)
		{
		}

		public ConfigException(string format, params object[] args)
			: base(string.Format(format, args))
		{
		}
	}
}
