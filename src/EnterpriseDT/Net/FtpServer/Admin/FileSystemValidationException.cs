using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// The folder settings of the changes are not valid.
	/// </summary>
	public class FileSystemValidationException : Exception
	{
		public FileSystemValidationException(string message)
			: base(message)
		{
		}
	}
}
