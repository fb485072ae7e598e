/*
 * Reports a value too long for its data column, and keeps the row, column and rejected value next
 * to the message so a handler can find the failing cell.
 */
using System;
using System.Data;

namespace EnterpriseDT.Net.FtpServer.Config
{
	/// <summary>
	/// A value longer than its column allows.
	/// </summary>
	public class MaxLengthValidationException : Exception
	{
		private readonly DataRow row;
		private readonly DataColumn column;
		/// <summary>
		/// Stored as object and never checked, so it may be null or of any type.
		/// </summary>
		private readonly object value;

		public MaxLengthValidationException(string message, DataRow row, DataColumn column, object value)
			: base(message)
		{
			this.row = row;
			this.column = column;
			this.value = value;
		}

		public DataRow Row
		{
			get { return row; }
		}

		public DataColumn Column
		{
			get { return column; }
		}

		public object Value
		{
			get { return value; }
		}
	}
}
