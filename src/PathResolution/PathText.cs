namespace PathResolution
{
	/// <summary>
	/// Paths of the server's virtual file system.
	/// </summary>
	public class PathText
	{
		/// <summary>
		/// The separator of virtual paths.
		/// </summary>
		public const char Separator = '/';
	}
}
