namespace EnterpriseDT.Net.FtpServer.Utility
{
	/// <summary>
	/// Ends the sequence that yields it.
	/// </summary>
	public class FinishRunInfo : RunInfo
	{
	}
}
