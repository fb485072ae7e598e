using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// How the server loaded an extension: when, from where, and the error if it failed.
	/// </summary>
	public class PlugInLoadInfo
	{
		public string ErrorMessage { get; set; }
		public DateTime LoadTime { get; set; }
		public string AssemblyPath { get; set; }
	}
}
