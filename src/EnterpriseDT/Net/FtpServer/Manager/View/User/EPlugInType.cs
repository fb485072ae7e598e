namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
	/// <summary>
	/// The plug-in types (PlugInTypeID) the general user settings list.
	/// </summary>
	public enum EPlugInType
	{
		/// <summary>Authentication extensions.</summary>
		Extension = 3
	}
}
