namespace EnterpriseDT.Util.License
{
	/// <summary>
	/// Transfer limits.
	/// </summary>
	public enum LinkBoxUserLevel
	{
		/// <summary>
		/// Device limit defined by fallback mechanism, usually by 5 users.
		/// </summary>
		UsersDefault   = 0,
		/// <summary>
		/// Device limit of 5 simultaneous connections.
		/// </summary>
		Users5  = 1,
		/// <summary>
		/// Device limit of 10 simultaneous connections.
		/// </summary>
		Users10 = 2,
		/// <summary>
		/// Device limit of 50 simultaneous connections.
		/// </summary>
		Users50 = 3,
		/// <summary>
		/// Device limit of 100 simultaneous connections.
		/// </summary>
		Users100 = 4,
		/// <summary>
		/// Device limit of 500 simultaneous connections.
		/// </summary>
		Users500 = 5,
		/// <summary>
		/// Device limit of 1000 simultaneous connections.
		/// </summary>
		Users1000 = 6,
		/// <summary>
		/// Unlimited users.
		/// </summary>
		UsersUnlimited = 7
	}
}
