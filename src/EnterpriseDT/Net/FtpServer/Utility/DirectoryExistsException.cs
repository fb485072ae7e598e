using System;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Net.FtpServer.Utility
{
	/// <summary>
	/// Summary description for DirectoryExistsException.
	/// </summary>
	public class DirectoryExistsException :Exception
	{ 
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">informative message</param>
		public DirectoryExistsException(string message) : base(message)
		{}
	}
}
