/*
 * Holds one filter rule as a pattern, a description and an enabled flag, all public mutable
 * fields.
 */
namespace FilterRules2
{
    class FilterRule
    {
        public string Pattern;
        public string Description;
        public bool Enabled;

        public FilterRule(string pattern, string description, bool enabled)
        {
            Pattern = pattern;
            Description = description;
            Enabled = enabled;
        }
    }
}
