using System.Data;


using EnterpriseDT.Net.FtpServer.Manager.View.Trigger;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger {
	/// <summary>
	/// Encapsulates rows in the <code>Event</code> data table.
	/// </summary>
	public class EventRow {
		private DataRow row;

		/// <summary>
		/// Creates a new event row object to encapsulate the given data row.
		/// </summary>
		public EventRow (DataRow row) {
			this.row = row;
		}

		/// <summary>
		/// Gets or sets the event type.
		/// </summary>
		public string EventType {
			// A DBNull value in the column makes this cast throw InvalidCastException.
			get { return (string) row ["EventType"]; }
			set { row ["EventType"] = value; }
		}
    
		/// <summary>
		/// Deletes the row.
		/// </summary>
		public void Delete () {
			// A newly added row is removed at once. Any other row is only marked Deleted until
			// changes are accepted.
			row.Delete ();
		}
	}
}
