using System.Runtime.CompilerServices;

namespace EnterpriseDT.Net.FtpServer.FileSystem
{
	/// <summary> Exception thrown when there was insufficient disc quota available
	/// to finish an operation. The <c>QuotaExcess</c> property
	/// provides an indication of how much space is required for the operation
	/// in addition to remaining discspace available. There may be cases
	/// where this information is unaveailable in which case the property will
	/// return zero.
	/// 
	/// </summary>
	public class QuotaException:VirtualFileSystemException
	{
		/// <summary> Returns quota excess required for operation. This information
		/// may not be available in every instance so the reader should be
		/// prepared for a value not grater than zero here.
		/// 
		/// </summary>
		public long QuotaExcess
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Callers should treat any value not greater than zero as unknown rather than as
				// no extra space needed.
				return quotaExcess;
			}
			
		}
		/// <summary>
		/// A long field starts at zero, and zero here means the extra space needed is unknown.
		/// </summary>
		private long quotaExcess;
	}
}
