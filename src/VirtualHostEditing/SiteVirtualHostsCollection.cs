using System.Collections.Generic;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Config;

namespace VirtualHostEditing
{
	/// <summary>
	/// A site's web-application assignments (its virtual hosts) as a check list edits them: the
	/// checks are kept until the list is hidden and then written to the rows.
	/// </summary>
	internal class SiteVirtualHostsCollection
	{
		private List<ConfigDataSet.SiteWebAppRow> hosts;
		private List<bool> states = new List<bool>();
		private bool dirty;

		public SiteVirtualHostsCollection(IEnumerable<ConfigDataSet.SiteWebAppRow> hosts)
		{
			this.hosts = new List<ConfigDataSet.SiteWebAppRow>(hosts);
			foreach (ConfigDataSet.SiteWebAppRow host in this.hosts)
				states.Add(host.Enabled);
		}

		/// <summary>
		/// Records the check state of the host at the list's index.
		/// </summary>
		public void SetState(int index, CheckState state)
		{
			states[index] = state == CheckState.Checked;
		}

		public void SetDirty(bool dirty)
		{
			this.dirty = dirty;
		}

		/// <summary>
		/// Writes the recorded states to the rows when they were changed.
		/// </summary>
		public void OnHide()
		{
			if (!dirty)
				return;
			for (int i = 0; i < hosts.Count; i++)
			{
				if (hosts[i].Enabled != states[i])
					hosts[i].Enabled = states[i];
			}
		}
	}
}
