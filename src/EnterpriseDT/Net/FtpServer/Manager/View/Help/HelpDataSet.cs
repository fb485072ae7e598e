/*
 * Holds the context help topics in one typed table, Help, in which a topic may send the reader on
 * to another topic through RedirectToKey. The set's constructor builds the table and then links
 * each row's RedirectToKey to the Key of the topic it names, so that topic can be read as
 * HelpRowParent.
 */
using System;
using System.Data;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Help
{
	/// <summary>
	/// The context help topics (help.xml).
	/// </summary>
	public partial class HelpDataSet : DataSet
	{
		public HelpDataSet()
		{
			DataSetName = "HelpDataSet";
			Tables.Add(new HelpDataTable());
			// This comes after the table is added because Help reads it from Tables. With
			// constraints on, RedirectToKey must be null or match an existing Key, and Key may not
			// be changed while other rows redirect to it.
			Relations.Add(new DataRelation("FK_Help_Help", new DataColumn[] { Help.KeyColumn }, new DataColumn[] { Help.RedirectToKeyColumn }, true));
			Initialize();
		}

		partial void Initialize();

		public HelpDataTable Help
		{
			get { return (HelpDataTable)Tables["Help"]; }
		}

		public partial class HelpDataTable : TypedDataTable<HelpRow>
		{
			public HelpDataTable()
				: base("Help")
			{
				AddColumn("Key", typeof(string), null);
				AddColumn("Title", typeof(string), null);
				AddColumn("Text", typeof(string), null);
				AddColumn("RedirectToKey", typeof(string), null);
				// The true flag makes Key the primary key, so adding a second topic with the same
				// Key is rejected.
				Constraints.Add(new UniqueConstraint("PK_Help", new DataColumn[] { KeyColumn }, true));
			}

			public DataColumn KeyColumn { get { return Columns["Key"]; } }
			public DataColumn TitleColumn { get { return Columns["Title"]; } }
			public DataColumn TextColumn { get { return Columns["Text"]; } }
			public DataColumn RedirectToKeyColumn { get { return Columns["RedirectToKey"]; } }

			/// <summary>
			/// This override makes NewRow build HelpRow objects, which is what lets NewHelpRow cast
			/// its result.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new HelpRow(builder);
			}

			public HelpRow NewHelpRow()
			{
				return (HelpRow)NewRow();
			}

			public void AddHelpRow(HelpRow row)
			{
				Rows.Add(row);
			}

			public HelpRow AddHelpRow(string Key, string Title, string Text, HelpRow parentHelpRow)
			{
				HelpRow row = NewHelpRow();
				// A null argument is stored as DBNull, so the Is...Null checks then report that
				// column as null.
				row[KeyColumn] = (object)Key ?? DBNull.Value;
				row[TitleColumn] = (object)Title ?? DBNull.Value;
				row[TextColumn] = (object)Text ?? DBNull.Value;
				if (parentHelpRow != null)
					row[RedirectToKeyColumn] = parentHelpRow["Key"];
				Rows.Add(row);
				return row;
			}
		}

		public partial class HelpRow : DataRow
		{
			private readonly HelpDataTable table;

			internal HelpRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (HelpDataTable)Table;
			}

			/// <summary>
			/// The getters cast the stored value to string, so a DBNull Title, Text or
			/// RedirectToKey throws; call the matching Is...Null method first.
			/// </summary>
			public string Key { get { return (string)this[table.KeyColumn]; } set { this[table.KeyColumn] = value; } }
			public string Title { get { return (string)this[table.TitleColumn]; } set { this[table.TitleColumn] = value; } }
			public bool IsTitleNull() { return IsNull(table.TitleColumn); }
			public void SetTitleNull() { this[table.TitleColumn] = DBNull.Value; }
			public string Text { get { return (string)this[table.TextColumn]; } set { this[table.TextColumn] = value; } }
			public bool IsTextNull() { return IsNull(table.TextColumn); }
			public void SetTextNull() { this[table.TextColumn] = DBNull.Value; }
			public string RedirectToKey { get { return (string)this[table.RedirectToKeyColumn]; } set { this[table.RedirectToKeyColumn] = value; } }
			public bool IsRedirectToKeyNull() { return IsNull(table.RedirectToKeyColumn); }
			public void SetRedirectToKeyNull() { this[table.RedirectToKeyColumn] = DBNull.Value; }

			public HelpRow HelpRowParent
			{
				get { return (HelpRow)GetParentRow(Table.ParentRelations["FK_Help_Help"]); }
				set { SetParentRow(value, Table.ParentRelations["FK_Help_Help"]); }
			}
		}
	}
}
