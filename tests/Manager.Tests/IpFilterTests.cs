/*
 * Tests IpFilterEvaluator and HostNameRuleResolver on an in-memory ConfigDataSet holding one
 * filter. AddRule appends a rule row with a mask and an action code; the tests treat 0 as deny and
 * 1 as allow. FixedRule hands back one set rule for any address, to check that the evaluator uses
 * a supplied rule manager's answer.
 */
using System;
using System.Net;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Util.License;
using IpFilters;
using Xunit;

namespace Manager.Tests
{
	public class IpFilterTests
	{
		private class FixedRule : IIPFilterRuleManager
		{
			public ConfigDataSet.IPFilterRuleRow Rule;

			public ConfigDataSet.IPFilterRuleRow GetMatchingRule(IPAddress remoteAddress)
			{
				return Rule;
			}
		}

		/// <summary>
		/// Adds a rule row to the filter, linked by its ID and given a new ID of its own.
		/// </summary>
		private static ConfigDataSet.IPFilterRuleRow AddRule(ConfigDataSet config, ConfigDataSet.IPFilterRow filter, string mask, int action)
		{
			ConfigDataSet.IPFilterRuleRow rule = config.IPFilterRule.NewIPFilterRuleRow();
			rule.IPFilterRuleID = Guid.NewGuid();
			rule.IPFilterID = filter.IPFilterID;
			rule.Mask = mask;
			rule.Action = action;
			config.IPFilterRule.AddIPFilterRuleRow(rule);
			return rule;
		}

		[Fact]
		public void RulesDecideByOrderEditionAndRuleManager()
		{
			ConfigDataSet config = new ConfigDataSet();
			config.ConfigEdition = Edition.Standard;
			ConfigDataSet.IPFilterRow filter = config.IPFilter.NewIPFilterRow();
			filter.IPFilterID = Guid.NewGuid();
			filter.Name = "site";
			filter.IsDenyBeforeAllow = true;
			config.IPFilter.AddIPFilterRow(filter);
			AddRule(config, filter, "10.0.0.5", 0);
			ConfigDataSet.IPFilterRuleRow allowNetwork = AddRule(config, filter, "10.0.0", 1);
			// The evaluator is passed no rule manager here; it is reused after later changes to
			// the filter and config, and its answers follow those changes.
			IpFilterEvaluator evaluator = new IpFilterEvaluator(config, filter, null);

			Assert.Equal(IPFilterAction.Deny, evaluator.GetAction(IPAddress.Parse("10.0.0.5"), null));
			Assert.Equal(IPFilterAction.Allow, evaluator.GetAction(IPAddress.Parse("10.0.0.7"), null));
			Assert.Equal(IPFilterAction.Deny, evaluator.GetAction(IPAddress.Parse("192.168.1.1"), null));
			Assert.Equal(IPFilterAction.AllowAlways, evaluator.GetAction(IPAddress.Loopback, null));

			config.ConfigEdition = Edition.Free;
			// Under the Free edition, the address the allow rule let in before is denied.
			Assert.Equal(IPFilterAction.Deny, evaluator.GetAction(IPAddress.Parse("10.0.0.7"), null));

			config.ConfigEdition = Edition.Standard;
			ConfigDataSet.IPFilterRuleRow deny = AddRule(config, filter, "172.16", 0);
			Assert.Equal(IPFilterAction.Deny, new IpFilterEvaluator(config, filter, new FixedRule { Rule = deny }).GetAction(IPAddress.Parse("10.0.0.7"), null));
			filter.IsDenyBeforeAllow = false;
			Assert.Equal(IPFilterAction.Allow, new IpFilterEvaluator(config, filter, new FixedRule { Rule = allowNetwork }).GetAction(IPAddress.Parse("192.168.1.1"), null));
			ConfigDataSet.IPFilterRuleRow named = AddRule(config, filter, "localhost", 0);
			// The resolver matches the rule whose mask is "localhost" for loopback, and returns
			// null for an address with no named rule.
			Assert.Same(named, new HostNameRuleResolver(config).GetMatchingRule(IPAddress.Loopback));
			Assert.Null(new HostNameRuleResolver(config).GetMatchingRule(IPAddress.Parse("10.0.0.7")));
			// Allow before deny: the network's allow wins over the host's deny.
			Assert.Equal(IPFilterAction.Allow, evaluator.GetAction(IPAddress.Parse("10.0.0.5"), null));
			// A partial mask with a range covers the addresses that begin with it.
			AddRule(config, filter, "192.168.2-4", 0);
			Assert.Equal(IPFilterAction.Deny, evaluator.GetAction(IPAddress.Parse("192.168.3.9"), null));
			Assert.Equal(IPFilterAction.Allow, evaluator.GetAction(IPAddress.Parse("192.168.5.1"), null));
		}
	}
}
