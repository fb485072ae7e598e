/*
 * Adapts a typed ProcessRuleRow from TriggerDataSet to the TriggerRow base so the manager view can
 * handle process triggers like other triggers. Its properties read and write the wrapped row's
 * columns directly, with no copy. Event links live in the ProcessEvent table of the inherited
 * triggerData and are keyed by this rule. Nullable columns are exposed either through Is…Null and
 * Set…Null methods or as nullable Guid properties.
 */
using System;
using System.Data;
using EnterpriseDT.Net.FtpServer.Trigger;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger
{
	public class ProcessTriggerRow : TriggerRow
	{
		#region Member variables

		/// <summary>
		/// The same row handed to the base constructor, kept with its typed form so the
		/// process-specific columns can be reached.
		/// </summary>
		private EnterpriseDT.Net.FtpServer.Trigger.TriggerDataSet.ProcessRuleRow processRuleRow;

		#endregion

		#region Constructor

		/// <summary>
		/// Initialises a new instance of this class
		/// </summary>
		public ProcessTriggerRow( EnterpriseDT.Net.FtpServer.Trigger.TriggerDataSet.ProcessRuleRow row ) : 
			base( row )
		{
			processRuleRow = row;
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Adds a row to the ProcessEvent table indicating whether this process trigger
		/// is run on a given type of event
		/// </summary>
		public override void AddEventRow( TriggerEventType eventType )
		{
			// The event type is stored by its enum name, and each call adds a new row with no
			// duplicate check here.
			triggerData.ProcessEvent.AddProcessEventRow( this.processRuleRow, eventType.ToString() );
		}

		/// <summary>
		/// Returns the rows from the ProcessEvent table indicating which events this process trigger
		/// is run on
		/// </summary>
		public override DataRow[] GetEventDataRows()
		{
			// The filter is built from the rule's ID, so an ID of 7 gives "ProcessRuleID=7" and
			// returns only this rule's event rows.
			return triggerData.ProcessEvent.Select( "ProcessRuleID=" + this.processRuleRow.ProcessRuleID );
		}
		#endregion

		#region Public Properties

		public override int TriggerID
		{
			get
			{
				return this.processRuleRow.ProcessRuleID;
			}
		}

		public int ProcessType
		{
			get { return this.processRuleRow.ProcessType; }
			set { this.processRuleRow.ProcessType = value; }
		}

		public string ProcessPath
		{
			get { return this.processRuleRow.ProcessPath; }
			set { this.processRuleRow.ProcessPath = value; }
		}

		public bool IsProcessPathNull()
		{
			return this.processRuleRow.IsProcessPathNull();
		}


		public string WorkingDirectory
		{
			get { return this.processRuleRow.WorkingDirectory; }
			set { this.processRuleRow.WorkingDirectory = value; }
		}

		public bool IsWorkingDirectoryNull()
		{
			return this.processRuleRow.IsWorkingDirectoryNull();
		}

		public bool IsArgumentsNull()
		{
			return this.processRuleRow.IsArgumentsNull();
		}

		public string Arguments
		{
			get { return this.processRuleRow.Arguments; }
			set { this.processRuleRow.Arguments = value; }
		}

		public void SetArgumentsNull()
		{
			this.processRuleRow.SetArgumentsNull();
		}

		public Guid? RunAsUserID
		{
			// The null flag is checked first, so a null column becomes a null Guid? instead of
			// being read.
			get { return this.processRuleRow.IsRunAsUserIDNull() ? null : 
				(Guid?)this.processRuleRow.RunAsUserID; }
			// Assigning null clears the column rather than storing a value.
			set { if( value.HasValue ) { this.processRuleRow.RunAsUserID = value.Value; }
					else { this.processRuleRow.SetRunAsUserIDNull(); } }
		}


		public Guid? RunOnSiteID
		{
			get { return this.processRuleRow.IsRunOnSiteIDNull() ? null :
				(Guid?)this.processRuleRow.RunOnSiteID; }
			set
			{
				// Follows the same null mapping as RunAsUserID.
				if (value.HasValue) { this.processRuleRow.RunOnSiteID = value.Value; }
				else { this.processRuleRow.SetRunOnSiteIDNull(); }
			}
		}

		#endregion
	}
}
