using System;
namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// Event arguments for a file synchronisations raised by the FTPClient.
	/// </summary>
	/// <remarks>
	/// Synchronisation events are raised before or after a local and/or remote file is
	/// acted (checked, deleted or transferred) upon in order to indicate the file to be
	/// acted upon.  The action may considered successful after the caller has returned
	/// from the event.  If the event is raised before the action occurs then its action
	/// may be modified in order to change the action that will occur to the file or to
	/// cancel the action for that file.
	/// </remarks>

	public class FTPSyncFileEventArgs : FTPEventArgs 
	{	
		private FTPSyncRules syncRules;
		/// <summary>
		/// The pair is kept as given, with no null check. The file properties below read it on each
		/// access, so a null pair makes them throw NullReferenceException.
		/// </summary>
		private FTPFileSyncPair pair;
		private FTPSyncFileAction action;

		/// <summary>
		/// Constructs an event arguments object for a single synchronisation file.
		/// </summary>
		/// <param name="syncRules"> the synchronisation rules used in this synchronisation </param>
		/// <param name="pair"> the local and/or remote file used in the synchronisation </param>
		/// <param name="action"> the action to be taken for this file synchronisation </param>
		
		internal FTPSyncFileEventArgs(
			FTPSyncRules syncRules, 
			FTPFileSyncPair pair, 
			FTPSyncFileAction action)
		{
			this.syncRules = syncRules;
			this.pair = pair;
			// This is only the starting value. Handlers may overwrite it through Action before the
			// file is acted upon.
			this.action = action;
		}

		/// <summary>
		/// Gets the synchronisation rules object which describes the type of
		/// synchronisation to take place as well as the options for the synchronisation.
		/// </summary>
		/// <seealso cref="FTPSyncRules"/>

		public FTPSyncRules SynchronizationRules
		{
			get
			{
				return this.syncRules;
			}
		}

		/// <summary>
		/// Indicates whether there is a file on the local side being synchronised.
		/// </summary>

		public bool LocalFileExists
		{
			get
			{
				// A missing local file is signalled only by a null LocalFile on the pair. Nothing
				// here checks the file system.
				return (pair.LocalFile != null);
			}
		}

		/// <summary>
		/// Returns a reference to the local file currently being synchronised if
		/// <see cref="LocalFileExists"/> returns true else null if there is no local
		/// file being synchronised.
		/// </summary>
		
		public FTPFile LocalFile
		{
			get
			{
				return pair.LocalFile;
			}
		}

		/// <summary>
		/// Indicates whether there is a file on the remote side being synchronised
		/// </summary>
		
		public bool RemoteFileExists
		{
			get
			{
				// A missing remote file is signalled only by a null RemoteFile on the pair.
				return (pair.RemoteFile != null);
			}
		}

		/// <summary>
		/// Returns a reference to the remote file currently being synchronised if
		/// <see cref="RemoteFileExists"/> returns true, else null if there is no
		/// remote file being synchronised.
		/// </summary>
		
		public FTPFile RemoteFile
		{
			get
			{
				return pair.RemoteFile;
			}
		}

		/// <summary>
		/// Gets or sets the action that will be taken in order to synchronise the file.
		/// </summary>
		
		public FTPSyncFileAction Action
		{
			get
			{
				return action;
			}
			set
			{
				// Any value is accepted without checks. When several handlers set it, the last one
				// assigned is the one Action returns.
				action = value;
			}
		}	
	}
}
