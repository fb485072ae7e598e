using System;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// Changes conflicted with those another administrator was making at the same time.
	/// </summary>
	public class DeadlockException : Exception
	{
		private string conflictReport;

		public DeadlockException(string message, string conflictReport)
			: base(message)
		{
			this.conflictReport = conflictReport;
		}

		/// <summary>
		/// The conflicting changes, one a line.
		/// </summary>
		public string ConflictReport
		{
			get { return conflictReport; }
		}
	}
}
