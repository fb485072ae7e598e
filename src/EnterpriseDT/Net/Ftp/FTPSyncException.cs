using System;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// The exception that is thrown when the synchronisation task fails on a directory
	/// to be synchronised.
	/// </summary>
	/// <remarks> 
	/// The <b>Results</b> property will contain the partial results of the operation for
	/// any files that were synchronised before synchronisation halted on the directory
	/// causing the error.  Other directory pairs on the stack may have been synchronised
	/// as indicated by the <b>Results</b> property.
	/// </remarks>
	/// <seealso cref="FTPSyncResults"/>

	[Serializable]
	public class FTPSyncException : FTPException
	{	
		private FTPSyncResults theResults;

		/// <summary>
		/// Constructs a synchronisation exception with a message and a results
		/// object indicating the results of the sync which have occurred prior
		/// to the exception.
		/// </summary>
		/// <param name="message"> the message </param>
		/// <param name="results"> the partial results </param>
		internal FTPSyncException(string message, FTPSyncResults results) 
			: base(message)
		{
			// Stored as passed, with no null check, so Results can be null. The results cover only
			// what had finished before the failing directory halted synchronisation.
			theResults = results;
		}

		/// <summary>
		/// Indicates the results of the synchronisation which occurred prior to the
		/// error.
		/// </summary>

		public FTPSyncResults Results
		{
			get 
			{
				return this.theResults;
			}
		}
	}
}
