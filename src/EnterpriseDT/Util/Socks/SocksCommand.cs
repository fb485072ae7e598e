namespace EnterpriseDT.Util.Socks
{

	/// <summary>
	/// The command.
	/// </summary>
	public enum SocksCommand : byte
	{
		/// <summary>
		/// Token for a connect command.
		/// </summary>
		Connect = 1,

		/// <summary>
		/// Token for a bind command.
		/// </summary>
		Bind = 2,
	}
}
