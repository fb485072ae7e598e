namespace EnterpriseDT.Util
{
	/// <summary>
	/// Server-side ('/'-separated) path helpers.
	/// </summary>
	public static class PathUtil
	{
		/// <summary>
		/// Appends the relative path to the folder; an absolute path is returned as it is.
		/// </summary>
		public static string Combine(string folder, string path)
		{
			if (string.IsNullOrEmpty(folder) || (path != null && path.StartsWith("/")))
				return path;
			if (string.IsNullOrEmpty(path))
				return folder;
			return folder.TrimEnd('/') + "/" + path;
		}
	}
}
