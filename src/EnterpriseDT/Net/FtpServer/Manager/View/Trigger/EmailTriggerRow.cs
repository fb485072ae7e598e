using System;
using System.Collections.Generic;
using System.Data;
using EnterpriseDT.Net.FtpServer.Trigger;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger
{
    /// <summary>
    /// Base class for trigger strongly typed rows.
    /// </summary>
    public abstract class TriggerRow
    {
        private DataRow row;
        /// <summary>
        /// Strongly typed dataset.
        /// </summary>
        protected TriggerDataSet triggerData;

        /// <summary>
        /// Gets the event data rows.
        /// </summary>
        public abstract DataRow[] GetEventDataRows();
        /// <summary>
        /// Adds an event row.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        public abstract void AddEventRow(TriggerEventType eventType);
        /// <summary>
        /// Gets the trigger ID.
        /// </summary>
        /// <value>The trigger ID.</value>
        public abstract Int32 TriggerID
        {
            get;
        }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="row">Row.</param>
        protected TriggerRow(DataRow row)
        {
            this.row = row;
            // The row must belong to a table inside a TriggerDataSet. A row from another DataSet
            // type throws InvalidCastException here. A row whose table has no DataSet leaves
            // triggerData null, so the event methods then fail.
            triggerData = (TriggerDataSet)row.Table.DataSet;
        }

        /// <summary>
        /// Gets typed value of given field.
        /// </summary>
        public object this[string fieldName]
        {
            get
            {
                // DBNull.Value is a singleton, so reference equality is enough. Callers see null
                // rather than DBNull.
                if (row[fieldName] == System.Convert.DBNull)
                {
                    return null;
                }
                else
                {
                    return row[fieldName];
                }
            }
            set
            {
                // A DataRow column rejects a plain null with an ArgumentException, so null is
                // turned into DBNull.Value before it is stored.
                row[fieldName] = value == null ? System.Convert.DBNull : value;
            }
        }

        /// <summary>
        /// Is the given field null.
        /// </summary>
        public bool IsNull(string fieldName)
        {
            // This returns true for DBNull only. An empty string counts as a value.
            return row.IsNull(fieldName);
        }

        /// <summary>
        /// Sets the given field to null.
        /// </summary>
        public void SetNull(string fieldName)
        {
            row[fieldName] = System.Convert.DBNull;
        }

        /// <summary>
        /// Gets the event rows.
        /// </summary>
        public IEnumerable<EventRow> GetEventRows()
        {
            // The list is filled up front, so Delete can remove each event without changing what
            // is being looped over.
            List<EventRow> eventRows = new List<EventRow>();
            Array.ForEach<DataRow>(GetEventDataRows(),
                delegate(DataRow ev) { eventRows.Add(new EventRow(ev)); });
            return eventRows;
        }

        /// <summary>
        /// Delete trigger and all event rows.
        /// </summary>
        public void Delete()
        {
            // Events are deleted before the trigger row because finding them reads the trigger's
            // ID. Once the trigger row is deleted, its current values can no longer be read, and
            // the lookup would throw.
            foreach (EventRow ev in GetEventRows())
            {
                ev.Delete();
            }
            // For a row added since the last AcceptChanges, Delete detaches it outright. For an
            // existing row it only marks it Deleted until changes are accepted.
            row.Delete();
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // Reading a DBNull column throws InvalidCastException on this cast. Use the matching
            // IsNull check or the indexer before reading columns that allow null.
            get { return (string)row["Name"]; }
            set { row["Name"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TriggerRow"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled
        {
            // The value must be a boxed bool. DBNull or any other type throws
            // InvalidCastException.
            get { return (bool)row["Enabled"]; }
            set { row["Enabled"] = value; }
        }

        /// <summary>
        /// Determines whether the schedule column for this row is NULL.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the schedule column for this row is NULL; otherwise, <c>false</c>.
        /// </returns>
        public bool IsScheduleNull()
        {
            return row.IsNull("Schedule");
        }

        /// <summary>
        /// Gets or sets the schedule.
        /// </summary>
        public string Schedule
        {
            // Check IsScheduleNull first, since a null Schedule makes this cast throw.
            get { return (string)row["Schedule"]; }
            set { row["Schedule"] = value; }
        }

        /// <summary>
        /// Determines whether the OnError column for this row is NULL.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the OnError column for this row is NULL; otherwise, <c>false</c>.
        /// </returns>
        public bool IsOnErrorNull()
        {
            return row.IsNull("OnError");
        }

        /// <summary>
        /// Gets or sets a value indicating whether [on error].
        /// </summary>
        /// <value><c>true</c> if [on error]; otherwise, <c>false</c>.</value>
        public bool OnError
        {
            // Check IsOnErrorNull first, since a null value makes the bool cast throw.
            get { return (bool)row["OnError"]; }
            set { row["OnError"] = value; }
        }

        /// <summary>
        /// Determines whether the OnSuccess column for this row is NULL.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the OnSuccess column for this row is NULL; otherwise, <c>false</c>.
        /// </returns>
        public bool IsOnSuccessNull()
        {
            return row.IsNull("OnSuccess");
        }

        /// <summary>
        /// Gets or sets a value indicating whether [on success].
        /// </summary>
        /// <value><c>true</c> if [on success]; otherwise, <c>false</c>.</value>
        public bool OnSuccess
        {
            // Check IsOnSuccessNull first, since a null value makes the bool cast throw.
            get { return (bool)row["OnSuccess"]; }
            set { row["OnSuccess"] = value; }
        }

        /// <summary>
        /// Gets or sets the path filter.
        /// </summary>
        /// <value>The path filter.</value>
        public string PathFilter
        {
            // Check IsPathFilterNull first. Assigning null here is rejected by the DataRow, so
            // clear the column with SetNull("PathFilter") instead.
            get { return (string)row["PathFilter"]; }
            set { row["PathFilter"] = value; }
        }

        /// <summary>
        /// Determines whether the PathFilter column for this row is NULL.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the PathFilter column for this row is NULL; otherwise, <c>false</c>.
        /// </returns>
        internal bool IsPathFilterNull()
        {
            return row.IsNull("PathFilter");
        }

        /// <summary>
        /// Gets or sets a value indicating whether [path filter inverse].
        /// </summary>
        /// <value><c>true</c> if [path filter inverse]; otherwise, <c>false</c>.</value>
        public bool PathFilterInverse
        {
            get { return (bool)row["PathFilterInverse"]; }
            set { row["PathFilterInverse"] = value; }
        }

        /// <summary>
        /// Determines whether the PathFilterInverse column for this row is NULL.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the PathFilterInverse column for this row is NULL; otherwise, <c>false</c>.
        /// </returns>
        internal bool IsPathFilterInverseNull()
        {
            return row.IsNull("PathFilterInverse");
        }

        /// <summary>
        /// Determines whether the UserFilter column for this row is NULL.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the UserFilter column for this row is NULL; otherwise, <c>false</c>.
        /// </returns>
        public bool IsUserFilterNull()
        {
            return row.IsNull("UserFilter");
        }

        /// <summary>
        /// Gets or sets the user filter.
        /// </summary>
        /// <value>The user filter.</value>
        public string UserFilter
        {
            // Assigning null is rejected by the DataRow. Use SetUserFilterNull to clear the
            // filter.
            get { return (string)row["UserFilter"]; }
            set { row["UserFilter"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [user filter inverse].
        /// </summary>
        /// <value><c>true</c> if [user filter inverse]; otherwise, <c>false</c>.</value>
        public bool UserFilterInverse
        {
            get { return (bool)row["UserFilterInverse"]; }
            set { row["UserFilterInverse"] = value; }
        }

        /// <summary>
        /// Determines whether the UserFilterInverse column for this row is NULL.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the UserFilterInverse column for this row is NULL; otherwise, <c>false</c>.
        /// </returns>
        internal bool IsUserFilterInverseNull()
        {
            return row.IsNull("UserFilterInverse");
        }

        /// <summary>
        /// Sets the user filter to NULL.
        /// </summary>
        public void SetUserFilterNull()
        {
            row["UserFilter"] = System.DBNull.Value;
        }

        /// <summary>
        /// Determines whether the SiteFilter column for this row is NULL.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the SiteFilter column for this row is NULL; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSiteFilterNull()
        {
            return row.IsNull("SiteFilter");
        }

        /// <summary>
        /// Gets or sets the site filter.
        /// </summary>
        /// <value>The site filter.</value>
        public string SiteFilter
        {
            // Assigning null is rejected by the DataRow. Use SetSiteFilterNull to clear the
            // filter.
            get { return (string)row["SiteFilter"]; }
            set { row["SiteFilter"] = value; }
        }

        /// <summary>
        /// Sets the site filter to NULL.
        /// </summary>
        public void SetSiteFilterNull()
        {
            row["SiteFilter"] = System.DBNull.Value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [site filter inverse].
        /// </summary>
        /// <value><c>true</c> if [site filter inverse]; otherwise, <c>false</c>.</value>
        public bool SiteFilterInverse
        {
            get { return (bool)row["SiteFilterInverse"]; }
            set { row["SiteFilterInverse"] = value; }
        }

        /// <summary>
        /// Determines whether the SiteFilterInverse column for this row is NULL.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the SiteFilterInverse column for this row is NULL; otherwise, <c>false</c>.
        /// </returns>
        internal bool IsSiteFilterInverseNull()
        {
            return row.IsNull("SiteFilterInverse");
        }

        /// <summary>
        /// Determines whether the RowOrder column for this row is NULL.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the RowOrder column for this row is NULL; otherwise, <c>false</c>.
        /// </returns>
        public bool IsRowOrderNull()
        {
            return row.IsNull("RowOrder");
        }

        /// <summary>
        /// Gets or sets the row order.
        /// </summary>
        /// <value>The row order.</value>
        public int RowOrder
        {
            // Unboxing needs a column of type Int32 exactly. Another numeric type or DBNull throws
            // InvalidCastException.
            get { return (int)row["RowOrder"]; }
            set { row["RowOrder"] = value; }
        }
    }

    /// <summary>
    /// Strongly typed row for email trigger.
    /// </summary>
    public class EmailTriggerRow : TriggerRow
    {
        private TriggerDataSet.EmailNotificationRow emailNotificationRow;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="row">Row.</param>
        public EmailTriggerRow(TriggerDataSet.EmailNotificationRow row) : 
            base(row)
        {
            // This is the same row object passed to the base class. It is kept under its typed
            // form to reach the generated columns. A write through either reference changes the
            // same row.
            emailNotificationRow = row;
        }

        /// <summary>
        /// Adds the event row.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        public override void AddEventRow(TriggerEventType eventType)
        {
            // The event type is stored as the text from ToString. Anything reading the EmailEvent
            // rows must expect that same text form.
            triggerData.EmailEvent.AddEmailEventRow(emailNotificationRow, eventType.ToString());
        }

        /// <summary>
        /// Gets the event data rows.
        /// </summary>
        public override DataRow[] GetEventDataRows()
        {
            // The filter is built from the integer key, for example "EmailNotificationID=7".
            // Select returns only current rows, so events already deleted are skipped. It returns
            // an empty array when the trigger has no events.
            return triggerData.EmailEvent.Select("EmailNotificationID=" +
                emailNotificationRow.EmailNotificationID);
        }

        /// <summary>
        /// Gets the trigger ID.
        /// </summary>
        /// <value>The trigger ID.</value>
        public override int TriggerID
        {
            // This ID is the value the EmailEvent rows are linked by, and it is the key
            // GetEventDataRows filters on.
            get { return emailNotificationRow.EmailNotificationID; } 
        }

        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        /// <value>The subject.</value>
        public String Subject
        {
            get { return emailNotificationRow.Subject; }
            set { emailNotificationRow.Subject = value; }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public String Message
        {
            get { return emailNotificationRow.Message; }
            set { emailNotificationRow.Message = value; }
        }

        /// <summary>
        /// Gets or sets from.
        /// </summary>
        /// <value>From.</value>
        public String From
        {
            get { return emailNotificationRow.From; }
            set { emailNotificationRow.From = value; }
        }

        /// <summary>
        /// Gets or sets to.
        /// </summary>
        /// <value>To.</value>
        public String To
        {
            get { return emailNotificationRow.To; }
            set { emailNotificationRow.To = value; }
        }
    }
}
