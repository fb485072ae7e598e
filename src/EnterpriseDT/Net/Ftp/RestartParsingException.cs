using System;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// An exception raised when listing parsing must be restarted
	/// with a new set of transformations e.g. when the output was not consistent with
	/// the current transformations.
	/// </summary>
	[Serializable]
	public class RestartParsingException : ApplicationException
	{
		/// <summary>
		/// Creates a new RestartParsingException
		/// </summary>
		public RestartParsingException()
		{
		}
	}
}
