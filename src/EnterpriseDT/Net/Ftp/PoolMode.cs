namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// Whether the main connection is included in the pool of concurrent transfers.
	/// </summary>
	public enum PoolMode
	{
		Automatic
	}
}
