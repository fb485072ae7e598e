/*
 * Holds a site row together with an optional enabled flag and an optional node ID, where null
 * means "not set" for each. NodeID reads Guid.Empty when unset, so HasNoNodeId is the way to tell
 * unset apart, and GetNodePath turns a set ID into the node's virtual path through the server
 * link's file system.
 */
using System;
using SessionState;

namespace SiteNodeAccess
{
	internal class SiteNodeInfo
	{
		private EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.SiteRow site;
		private Nullable<bool> enabled;
		private Nullable<Guid> nodeId;

		public SiteNodeInfo(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.SiteRow siteRow, Nullable<bool> siteEnabled, EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.NodeRow node)
		{
			site = siteRow;
			
			enabled = siteEnabled;

			// Only the node's ID is kept, not the row itself.
			if (node != null) nodeId = node.NodeID; else nodeId = null;
		}

		public Guid SiteID 
		{
			get { return site.SiteID; }
			set { site.SiteID = value; }
		}

		public EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.SiteRow GetSite() {
			return site;
		}

		public string SiteName 
		{
			get { return site != null ? site.Name : null; }
		}

		public Guid NodeID
		{
			get { return nodeId != null ? nodeId.Value : Guid.Empty; }
			set { nodeId = value; }
		}

		public bool HasNoNodeId()
		{
			return nodeId == null;
		}

		public void ClearNodeId()
		{
			nodeId = null;
		}

		public string GetNodePath()
		{
			if (nodeId == null) return "";

			EnterpriseDT.Net.FtpServer.Core.ISession session = AppState.ServerLink.Session;

			return AppState.ServerLink.GetFileSystem().GetNode(session, NodeID).GetVirtualPath(session);
		}

		public object Enabled 
		{
			// Boxed as object so that an unset flag comes back as null; the setter needs null or a
			// bool.
			get { return enabled != null ? enabled.Value : (object)null; }
			set { if (value != null) enabled = (bool)value; else enabled = null; }
		}
	}
}
