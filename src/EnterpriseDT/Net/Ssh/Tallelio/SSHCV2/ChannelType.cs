namespace EnterpriseDT.Net.Ssh.Tallelio.SSHCV2
{

	/// <summary>
	/// Session is 0, and the rest follow in order.
	/// </summary>
	internal enum ChannelType
	{
		/// <summary>
		/// Internal channel type
		/// </summary>
		Session = 0,
		/// <summary>
		/// Internal channel type
		/// </summary>
		Shell,
		/// <summary>
		/// Internal channel type
		/// </summary>
		ForwardedLocalToRemote,
		/// <summary>
		/// Internal channel type
		/// </summary>
		ForwardedRemoteToLocal,
		/// <summary>
		/// Internal channel type
		/// </summary>
		SFTP,
		/// <summary>
		/// Internal channel type
		/// </summary>
		Exec,
		/// <summary>
		/// Internal channel type
		/// </summary>
		SCP
	}
}
