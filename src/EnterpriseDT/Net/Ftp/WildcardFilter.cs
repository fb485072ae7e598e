using System.Text.RegularExpressions;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// Accepts the files whose names match a wildcard ('?' one character, '*' any run of
	/// characters, case-insensitive); directories are always accepted.
	/// </summary>
	public class WildcardFilter
	{
		private readonly string wildcard;
		private readonly Regex pattern;

		public WildcardFilter(string wildcard)
		{
			this.wildcard = wildcard;
			pattern = new Regex("^" + Regex.Escape(wildcard ?? "*").Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
				RegexOptions.IgnoreCase);
		}

		public string Wildcard
		{
			get { return wildcard; }
		}

		public bool Accept(FTPFile file)
		{
			return file.Dir || pattern.IsMatch(file.Name);
		}
	}
}
