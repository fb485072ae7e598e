namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// What a poll of the server is for.
	/// </summary>
	public enum PollRequest
	{
		NormalPoll
	}
}
