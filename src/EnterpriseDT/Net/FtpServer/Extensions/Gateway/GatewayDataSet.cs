/*
 * A typed DataSet built in code rather than from a schema. The constructor adds a Node table and
 * an Authenticator table, and each table adds its own columns in its constructor. Each table
 * overrides NewRowFromBuilder, so every row it creates is its typed row class. The typed
 * properties then read and write cells through the column objects the table exposes. Node rows are
 * keyed uniquely by NodeID, while Authenticator rows have no key at all.
 */
using System;
using System.Data;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Extensions.Gateway
{
	/// <summary>
	/// The gateway plug-in's configuration: folder mappings and authenticators.
	/// </summary>
	public partial class GatewayDataSet : DataSet
	{
		public GatewayDataSet()
		{
			DataSetName = "GatewayDataSet";
			// The names passed to each table's base constructor are the names the Node and
			// Authenticator properties look up. Tables[...] returns null for an unknown name, so a
			// mismatch would make those properties return null instead of throwing.
			Tables.Add(new NodeDataTable());
			Tables.Add(new AuthenticatorDataTable());
			// Initialize is called last, once both tables exist.
			Initialize();
		}

		/// <summary>
		/// If no other part of this partial class gives Initialize a body, the compiler removes
		/// both the declaration and the call.
		/// </summary>
		partial void Initialize();

		public NodeDataTable Node
		{
			get { return (NodeDataTable)Tables["Node"]; }
		}

		public AuthenticatorDataTable Authenticator
		{
			get { return (AuthenticatorDataTable)Tables["Authenticator"]; }
		}

		public partial class NodeDataTable : TypedDataTable<NodeRow>
		{
			public NodeDataTable()
				: base("Node")
			{
				AddColumn("NodeID", typeof(Guid), null);
				AddColumn("MapToSpecificDir", typeof(bool), (object)false);
				AddColumn("SpecifiedDir", typeof(string), null);
				AddColumn("UseSpecifiedConnection", typeof(bool), (object)false);
				AddColumn("SpecifiedConnection", typeof(string), null);
				// The final true makes NodeID the primary key. A row whose NodeID repeats one
				// already in the table makes Rows.Add throw a ConstraintException, and that row is
				// not added.
				Constraints.Add(new UniqueConstraint("PK_Node", new DataColumn[] { NodeIDColumn }, true));
			}

			public DataColumn NodeIDColumn { get { return Columns["NodeID"]; } }
			public DataColumn MapToSpecificDirColumn { get { return Columns["MapToSpecificDir"]; } }
			public DataColumn SpecifiedDirColumn { get { return Columns["SpecifiedDir"]; } }
			public DataColumn UseSpecifiedConnectionColumn { get { return Columns["UseSpecifiedConnection"]; } }
			public DataColumn SpecifiedConnectionColumn { get { return Columns["SpecifiedConnection"]; } }

			/// <summary>
			/// DataTable.NewRow creates its rows through this override. That is why the cast in
			/// NewNodeRow always succeeds.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new NodeRow(builder);
			}

			public NodeRow NewNodeRow()
			{
				return (NodeRow)NewRow();
			}

			public void AddNodeRow(NodeRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Builds, fills and adds a row in one call. Because of the primary key, a duplicate
			/// NodeID throws here.
			/// </summary>
			public NodeRow AddNodeRow(Guid NodeID, bool MapToSpecificDir, string SpecifiedDir, bool UseSpecifiedConnection, string SpecifiedConnection)
			{
				NodeRow row = NewNodeRow();
				row[NodeIDColumn] = NodeID;
				row[MapToSpecificDirColumn] = MapToSpecificDir;
				// The object cast lets ?? combine a string with DBNull, which share no other type.
				// A null SpecifiedDir is stored as DBNull, so IsSpecifiedDirNull reports it as
				// null.
				row[SpecifiedDirColumn] = (object)SpecifiedDir ?? DBNull.Value;
				row[UseSpecifiedConnectionColumn] = UseSpecifiedConnection;
				row[SpecifiedConnectionColumn] = (object)SpecifiedConnection ?? DBNull.Value;
				Rows.Add(row);
				return row;
			}
		}

		public partial class NodeRow : DataRow
		{
			private readonly NodeDataTable table;

			internal NodeRow(DataRowBuilder builder)
				: base(builder)
			{
				// The typed table is cast once and cached, so the properties below do not cast
				// Table on every access.
				table = (NodeDataTable)Table;
			}

			public Guid NodeID { get { return (Guid)this[table.NodeIDColumn]; } set { this[table.NodeIDColumn] = value; } }
			/// <summary>
			/// Casting a DBNull cell to bool throws InvalidCastException. Unlike SpecifiedDir, this
			/// column has no Is...Null check.
			/// </summary>
			public bool MapToSpecificDir { get { return (bool)this[table.MapToSpecificDirColumn]; } set { this[table.MapToSpecificDirColumn] = value; } }
			/// <summary>
			/// Reading a DBNull cell throws InvalidCastException. Call IsSpecifiedDirNull first.
			/// </summary>
			public string SpecifiedDir { get { return (string)this[table.SpecifiedDirColumn]; } set { this[table.SpecifiedDirColumn] = value; } }
			public bool IsSpecifiedDirNull() { return IsNull(table.SpecifiedDirColumn); }
			public void SetSpecifiedDirNull() { this[table.SpecifiedDirColumn] = DBNull.Value; }
			public bool UseSpecifiedConnection { get { return (bool)this[table.UseSpecifiedConnectionColumn]; } set { this[table.UseSpecifiedConnectionColumn] = value; } }
			public string SpecifiedConnection { get { return (string)this[table.SpecifiedConnectionColumn]; } set { this[table.SpecifiedConnectionColumn] = value; } }
			public bool IsSpecifiedConnectionNull() { return IsNull(table.SpecifiedConnectionColumn); }
			public void SetSpecifiedConnectionNull() { this[table.SpecifiedConnectionColumn] = DBNull.Value; }

		}

		public partial class AuthenticatorDataTable : TypedDataTable<AuthenticatorRow>
		{
			/// <summary>
			/// No constraint is added to this table, so rows with the same Name or the same Order
			/// are all kept.
			/// </summary>
			public AuthenticatorDataTable()
				: base("Authenticator")
			{
				AddColumn("Name", typeof(string), null);
				AddColumn("Connection", typeof(string), null);
				AddColumn("Order", typeof(int), (object)0);
			}

			public DataColumn NameColumn { get { return Columns["Name"]; } }
			public DataColumn ConnectionColumn { get { return Columns["Connection"]; } }
			public DataColumn OrderColumn { get { return Columns["Order"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new AuthenticatorRow(builder);
			}

			public AuthenticatorRow NewAuthenticatorRow()
			{
				return (AuthenticatorRow)NewRow();
			}

			public void AddAuthenticatorRow(AuthenticatorRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class AuthenticatorRow : DataRow
		{
			private readonly AuthenticatorDataTable table;

			internal AuthenticatorRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (AuthenticatorDataTable)Table;
			}

			/// <summary>
			/// Name has no IsNameNull check, so reading a DBNull Name throws InvalidCastException.
			/// </summary>
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
			public string Connection { get { return (string)this[table.ConnectionColumn]; } set { this[table.ConnectionColumn] = value; } }
			public bool IsConnectionNull() { return IsNull(table.ConnectionColumn); }
			public void SetConnectionNull() { this[table.ConnectionColumn] = DBNull.Value; }
			public int Order { get { return (int)this[table.OrderColumn]; } set { this[table.OrderColumn] = value; } }

		}
	}
}
