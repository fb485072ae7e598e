using System.Net;
using System.Net.Sockets;
using IpFilters;

namespace EnterpriseDT.Net.FtpServer.Config
{
	/// <summary>
	/// Matches addresses against the IP filter rules that name hosts or networks by resolving
	/// those names.
	/// </summary>
	public class HostNameRuleResolver : IIPFilterRuleManager
	{
		private readonly ConfigDataSet config;

		public HostNameRuleResolver(ConfigDataSet config)
		{
			this.config = config;
		}

		public ConfigDataSet.IPFilterRuleRow GetMatchingRule(IPAddress remoteAddress)
		{
			foreach (ConfigDataSet.IPFilterRuleRow rule in config.IPFilterRule)
			{
				if (rule.RowState == System.Data.DataRowState.Deleted || !IpFilterEvaluator.IsHostOrNetwork(rule.Mask))
					continue;
				try
				{
					foreach (IPAddress address in Dns.GetHostAddresses(rule.Mask))
						if (address.Equals(remoteAddress))
							return rule;
				}
				catch (SocketException)
				{
				}
			}
			return null;
		}
	}
}
