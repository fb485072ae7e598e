namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// How the patterns of a file-name filter are read.
	/// </summary>
	public enum FTPFilterType
	{
		Wildcard,
		RegularExpression
	}
}
