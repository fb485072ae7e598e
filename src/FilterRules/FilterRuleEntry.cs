/*
 * Holds one IP filter rule: its on/off flag, action, priority and address mask.
 */
using EnterpriseDT.Net.FtpServer.Core;

namespace FilterRules
{
	internal struct FilterRuleEntry
	{
		public bool Enabled;
		public IPFilterAction Action;
		public int Priority;
		public string Mask;
	}
}
