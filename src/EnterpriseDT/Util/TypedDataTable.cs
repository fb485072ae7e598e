using System;
using System.Collections;
using System.Data;

namespace EnterpriseDT.Util
{
	/// <summary>
	/// Base of the typed DataSets' tables: rows of type TRow, the row count, an index of rows,
	/// and enumeration of the rows.
	/// </summary>
	public abstract class TypedDataTable<TRow> : DataTable, IEnumerable where TRow : DataRow
	{
		protected TypedDataTable(string tableName)
			: base(tableName)
		{
		}

		/// <summary>
		/// Adds a column; a default value, when given, fills the column of new rows.
		/// </summary>
		protected DataColumn AddColumn(string name, Type type, object defaultValue)
		{
			DataColumn column = new DataColumn(name, type);
			if (defaultValue != null)
				column.DefaultValue = defaultValue;
			Columns.Add(column);
			return column;
		}

		public int Count
		{
			get { return Rows.Count; }
		}

		public TRow this[int index]
		{
			get { return (TRow)Rows[index]; }
		}

		protected override Type GetRowType()
		{
			return typeof(TRow);
		}

		public IEnumerator GetEnumerator()
		{
			return Rows.GetEnumerator();
		}
	}
}
