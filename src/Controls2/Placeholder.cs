namespace Controls2
{
	/// <summary>
	/// A token that a text may hold in place of a value filled in later (%UserName%, ...), with
	/// what it stands for.
	/// </summary>
	public class Placeholder
	{
		private readonly string name;
		private readonly bool wildcard;
		private readonly bool regex;

		public Placeholder(string name, string description, bool wildcard, bool regex)
		{
			this.name = name;
			Description = description;
			this.wildcard = wildcard;
			this.regex = regex;
		}

		public string Description { get; private set; }

		public string GetName()
		{
			return name;
		}

		/// <summary>
		/// Whether the value it stands for may hold wildcards.
		/// </summary>
		public bool IsWildcard()
		{
			return wildcard;
		}

		/// <summary>
		/// Whether the value it stands for is a regular expression.
		/// </summary>
		public bool IsRegex()
		{
			return regex;
		}
	}
}
