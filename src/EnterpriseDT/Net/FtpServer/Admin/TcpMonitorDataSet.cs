/*
 * Builds a typed DataSet with one table, TcpPort, whose rows hold a local and remote address and
 * port, a state and the owning process. The table constructor defines the columns,
 * NewRowFromBuilder makes every row a TcpPortRow, and each row caches its table so its properties
 * read and write values through the table's column accessors. Callers get a row from
 * NewTcpPortRow, set its fields, then add it with AddTcpPortRow.
 */
using System;
using System.Data;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// The server's TCP ports in use.
	/// </summary>
	public partial class TcpMonitorDataSet : DataSet
	{
		public TcpMonitorDataSet()
		{
			DataSetName = "TcpMonitorDataSet";
			// The table names itself "TcpPort", the key the TcpPort property uses to find it.
			Tables.Add(new TcpPortDataTable());
			Initialize();
		}

		/// <summary>
		/// Partial hook that runs once the TcpPort table is in place, so any body given to it can
		/// use TcpPort.
		/// </summary>
		partial void Initialize();

		public TcpPortDataTable TcpPort
		{
			get { return (TcpPortDataTable)Tables["TcpPort"]; }
		}

		public partial class TcpPortDataTable : TypedDataTable<TcpPortRow>
		{
			public TcpPortDataTable()
				: base("TcpPort")
			{
				AddColumn("LocalIPAddress", typeof(string), null);
				// Port and process ID columns are int and given 0 as the third argument; the
				// address, state and process name columns are strings given null.
				AddColumn("LocalPort", typeof(int), (object)0);
				AddColumn("RemoteIPAddress", typeof(string), null);
				AddColumn("RemotePort", typeof(int), (object)0);
				AddColumn("State", typeof(string), null);
				AddColumn("ProcessName", typeof(string), null);
				AddColumn("ProcessID", typeof(int), (object)0);
			}

			public DataColumn LocalIPAddressColumn { get { return Columns["LocalIPAddress"]; } }
			public DataColumn LocalPortColumn { get { return Columns["LocalPort"]; } }
			public DataColumn RemoteIPAddressColumn { get { return Columns["RemoteIPAddress"]; } }
			public DataColumn RemotePortColumn { get { return Columns["RemotePort"]; } }
			public DataColumn StateColumn { get { return Columns["State"]; } }
			public DataColumn ProcessNameColumn { get { return Columns["ProcessName"]; } }
			public DataColumn ProcessIDColumn { get { return Columns["ProcessID"]; } }

			/// <summary>
			/// ADO.NET calls this whenever the table makes a row, so NewRow returns a TcpPortRow
			/// and the cast in NewTcpPortRow holds.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new TcpPortRow(builder);
			}

			public TcpPortRow NewTcpPortRow()
			{
				return (TcpPortRow)NewRow();
			}

			public void AddTcpPortRow(TcpPortRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class TcpPortRow : DataRow
		{
			private readonly TcpPortDataTable table;

			internal TcpPortRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (TcpPortDataTable)Table;
			}

			/// <summary>
			/// Getters cast the stored value, so reading a column that holds DBNull throws
			/// InvalidCastException. Only RemoteIPAddress and ProcessName come with an IsXNull test
			/// to call first.
			/// </summary>
			public string LocalIPAddress { get { return (string)this[table.LocalIPAddressColumn]; } set { this[table.LocalIPAddressColumn] = value; } }
			public int LocalPort { get { return (int)this[table.LocalPortColumn]; } set { this[table.LocalPortColumn] = value; } }
			public string RemoteIPAddress { get { return (string)this[table.RemoteIPAddressColumn]; } set { this[table.RemoteIPAddressColumn] = value; } }
			public bool IsRemoteIPAddressNull() { return IsNull(table.RemoteIPAddressColumn); }
			public void SetRemoteIPAddressNull() { this[table.RemoteIPAddressColumn] = DBNull.Value; }
			public int RemotePort { get { return (int)this[table.RemotePortColumn]; } set { this[table.RemotePortColumn] = value; } }
			public string State { get { return (string)this[table.StateColumn]; } set { this[table.StateColumn] = value; } }
			public string ProcessName { get { return (string)this[table.ProcessNameColumn]; } set { this[table.ProcessNameColumn] = value; } }
			public bool IsProcessNameNull() { return IsNull(table.ProcessNameColumn); }
			public void SetProcessNameNull() { this[table.ProcessNameColumn] = DBNull.Value; }
			public int ProcessID { get { return (int)this[table.ProcessIDColumn]; } set { this[table.ProcessIDColumn] = value; } }

		}
	}
}
