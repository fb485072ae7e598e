namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// A component of the FTP library that other such components can be linked to, e.g. a
	/// view linked to the connection whose events it shows.
	/// </summary>
	public interface IFTPComponent
	{
		void LinkComponent(IFTPComponent component);
	}
}
