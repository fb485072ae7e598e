using AccessRules;

namespace FilterRules
{
	/// <summary>
	/// Plain value type; copying the struct copies every field, so edits to a copy don't change the
	/// stored rule.
	/// </summary>
	internal struct FilterRuleEntry
	{
		public bool Enabled;
		public RuleAction Action;
		public int Priority;
		public string Mask;
	}
}
