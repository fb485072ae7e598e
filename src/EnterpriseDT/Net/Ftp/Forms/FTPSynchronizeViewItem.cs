/*
 * Shows a local/remote file pair as one list view row, and carries the data for the compare and
 * item-click events. The row's main text holds the pair's name, and its sub-items hold the match
 * text, action, local and remote modified times, and local and remote sizes. Each property setter
 * stores its value and writes it into its column right away. The date format and messages are read
 * only when Action or SyncPair is assigned, so set them first. The compare arguments give
 * read-only access to the pair's files but let a handler change the action and the match text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using EnterpriseDT.Net.Ftp;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Represents a pair of files to synchronize, displayed in FTPSynchronizeView control.
	/// </summary>
	public class FTPSynchronizeViewItem : System.Windows.Forms.ListViewItem
	{
		private FTPFileSyncPair syncPair;
		private string					matchStr;
		private FTPSyncAction				action;
		private string					dateFormat;	
		private FTPSynchronizeView.Messages	messages;

		/// <summary>
		/// Adds the sub-items up front, after the item's own text at index 0, so the setters can
		/// write indices 1 to 6 without going out of range.
		/// </summary>
		internal FTPSynchronizeViewItem()
		{
			Text = "";
			SubItems.Add("");
			SubItems.Add("");
			SubItems.Add("");
			SubItems.Add("");
			SubItems.Add("");
			SubItems.Add("");
			SubItems.Add("");
		}

		internal string GetDateFormat()
		{
			return dateFormat;
		}

		internal void SetDateFormat(string value)
		{
			dateFormat = value;
		}

		internal FTPSynchronizeView.Messages GetMessages()
		{
			return messages;
		}

		internal void SetMessages(FTPSynchronizeView.Messages value)
		{
			messages = value;
		}

		/// <summary>
		/// The match text displayed for the item.
		/// </summary>
		public string Match
		{
			get{return matchStr;}
			set
			{
				matchStr = value;
				SubItems[1].Text = value;
			}
		}

		/// <summary>
		/// The action to perform when synchronizing item.
		/// </summary>
		public FTPSyncAction Action
		{
			get{return action;}
			set
			{
				action = value;
				// Without messages, the column shows the enum member's name instead of the text
				// supplied by messages.
				if (messages != null)
					SubItems[2].Text = messages.GetActionText(value);
				else
					SubItems[2].Text = value.ToString();
			}
		}

		/// <summary>
		/// The FTPFileSyncPair being displayed.
		/// </summary>
		public FTPFileSyncPair SyncPair
		{
			get{return syncPair;}
			set
			{
				syncPair = value;
				// The value must be non-null because it is dereferenced at once; if either file is
				// null, its time and size columns are left blank.
				Text = syncPair.Name;
				SubItems[3].Text = syncPair.LocalFile!=null ? gettime(syncPair.LocalFile.LastModified) : "";
				SubItems[4].Text = syncPair.RemoteFile!=null ? gettime(syncPair.RemoteFile.LastModified) : "";
				SubItems[5].Text = syncPair.LocalFile!=null ? EnterpriseDT.Util.ByteSizeFormatter.Format(syncPair.LocalFile.Size) : "";
				SubItems[6].Text = syncPair.RemoteFile!=null ? EnterpriseDT.Util.ByteSizeFormatter.Format(syncPair.RemoteFile.Size) : "";
			}
		}

		private string gettime(DateTime dt)
		{
			// A null format falls back to DateTime's default string for the current culture.
			if (dateFormat == null)
			{
				return dt.ToString();
			}
			else
			{
				return dt.ToString(dateFormat);
			}
		}
	}

	/// <summary>
	/// Provides data for the FTPSynchronizer.SyncComparing event.
	/// </summary>
	public class FTPCompareEventArgs : FTPEventArgs
	{
		private FTPFileSyncPair syncPair;
		private FTPSyncAction action;
		private string matchText;

		/// <summary>
		/// Action and match start as the values passed in and stay settable, so a handler can
		/// replace them.
		/// </summary>
		internal FTPCompareEventArgs(FTPFileSyncPair syncPair, FTPSyncAction action, string matchText)
		{
			this.syncPair = syncPair;
			this.action = action;
			this.matchText = matchText;
		}

		public FTPFile LocalFile
		{
			get{return syncPair.LocalFile;}
		}

		public FTPFile RemoteFile
		{
			get{return syncPair.RemoteFile;}
		}

		public FTPSyncAction Action
		{
			get{return action;}
			set{action = value;}
		}

		public string Match
		{
			get{return matchText;}
			set{matchText = value;}
		}
	}

	/// <summary>
	/// Provides data for the FTPSynchronizeView.ItemClick event.
	/// </summary>
	public class FTPSyncItemClickEventArgs : EventArgs
	{
		Point mousePos;
		MouseButtons button;
		int clicks;
		FTPSynchronizeViewItem item;

		internal FTPSyncItemClickEventArgs(Point mousePos, MouseButtons button, int clicks, FTPSynchronizeViewItem item )
		{
			this.mousePos = mousePos;
			this.button = button;
			this.clicks = clicks;
			this.item = item;
		}

		public Point MousePosition
		{
			get{return mousePos;}
		}
		public MouseButtons Button
		{
			get{return button;}
		}
		public int Clicks
		{
			get{return clicks;}
		}
		public FTPSynchronizeViewItem Item
		{
			get{return item;}
		}
	}



}
