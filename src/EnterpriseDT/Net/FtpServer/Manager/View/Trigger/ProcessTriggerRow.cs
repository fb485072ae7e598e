using System;
using System.Data;
using EnterpriseDT.Net.FtpServer.Trigger;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger
{
	public class ProcessTriggerRow : TriggerRow
	{
		#region Member variables

		private EnterpriseDT.Net.FtpServer.Trigger.TriggerDataSet.ProcessRuleRow processTriggerRow;

		#endregion

		#region Constructor

		/// <summary>
		/// Initialises a new instance of this class
		/// </summary>
		public ProcessTriggerRow( EnterpriseDT.Net.FtpServer.Trigger.TriggerDataSet.ProcessRuleRow row ) : 
			base( row )
		{
			// Kept as the typed row so the process rule columns are reachable without casting.
			processTriggerRow = row;
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Adds a row to the ProcessEvent table indicating whether this process trigger
		/// is run on a given type of event
		/// </summary>
		public override void AddEventRow( TriggerEventType eventType )
		{
			// Stores the event type by its enum name, linked to this process rule.
			triggerData.ProcessEvent.AddProcessEventRow( this.processTriggerRow, eventType.ToString() );
		}

		/// <summary>
		/// Returns the rows from the ProcessEvent table indicating which events this process trigger
		/// is run on
		/// </summary>
		public override DataRow[] GetEventDataRows()
		{
			// The filter is built from an integer ID, so it needs no quoting. It returns an empty
			// array when no events are linked.
			return triggerData.ProcessEvent.Select( "ProcessRuleID=" + this.processTriggerRow.ProcessRuleID );
		}
		#endregion

		#region Public Properties

		public override int TriggerID
		{
			get
			{
				return this.processTriggerRow.ProcessRuleID;
			}
		}

		public int ProcessType
		{
			get { return this.processTriggerRow.ProcessType; }
			set { this.processTriggerRow.ProcessType = value; }
		}

		public string ProcessPath
		{
			// The typed row throws when ProcessPath is null, so check IsProcessPathNull before
			// reading.
			get { return this.processTriggerRow.ProcessPath; }
			set { this.processTriggerRow.ProcessPath = value; }
		}

		public bool IsProcessPathNull()
		{
			return this.processTriggerRow.IsProcessPathNull();
		}


		public string WorkingDirectory
		{
			get { return this.processTriggerRow.WorkingDirectory; }
			set { this.processTriggerRow.WorkingDirectory = value; }
		}

		public bool IsWorkingDirectoryNull()
		{
			return this.processTriggerRow.IsWorkingDirectoryNull();
		}

		public bool IsArgumentsNull()
		{
			return this.processTriggerRow.IsArgumentsNull();
		}

		public string Arguments
		{
			get { return this.processTriggerRow.Arguments; }
			set { this.processTriggerRow.Arguments = value; }
		}

		public void SetArgumentsNull()
		{
			this.processTriggerRow.SetArgumentsNull();
		}

		/// <summary>
		/// Maps a null column to a null Guid, and a null value to SetRunAsUserIDNull, because the
		/// typed column itself cannot hold null.
		/// </summary>
		public Guid? RunAsUserID
		{
			get { return this.processTriggerRow.IsRunAsUserIDNull() ? null : 
				(Guid?)this.processTriggerRow.RunAsUserID; }
			set { if( value.HasValue ) { this.processTriggerRow.RunAsUserID = value.Value; }
					else { this.processTriggerRow.SetRunAsUserIDNull(); } }
		}


		public Guid? RunOnSiteID
		{
			get { return this.processTriggerRow.IsRunOnSiteIDNull() ? null :
				(Guid?)this.processTriggerRow.RunOnSiteID; }
			set
			{
				if (value.HasValue) { this.processTriggerRow.RunOnSiteID = value.Value; }
				else { this.processTriggerRow.SetRunOnSiteIDNull(); }
			}
		}

		#endregion
	}
}
