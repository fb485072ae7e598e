using System.Net;

namespace EnterpriseDT.Net.FtpServer.Config
{
	/// <summary>
	/// Finds the rule of an IP filter that applies to an address where the rules alone can't
	/// say (rules that name hosts rather than addresses).
	/// </summary>
	public interface IIPFilterRuleManager
	{
		/// <summary>
		/// The rule that matches the address; null if none does.
		/// </summary>
		ConfigDataSet.IPFilterRuleRow GetMatchingRule(IPAddress remoteAddress);
	}
}
