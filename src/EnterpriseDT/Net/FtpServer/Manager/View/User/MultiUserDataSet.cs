/*
 * Holds the users typed into the multiple-users form as a typed DataSet with one table, "User",
 * made of three string columns. The table builds UserRow objects, so rows read through NewRow,
 * NewUserRow or the table can be used as UserRow. Each row reads and writes its columns through
 * the column objects of its own table.
 */
using System;
using System.Data;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
	/// <summary>
	/// The users entered in the multiple-users form.
	/// </summary>
	public partial class MultiUserDataSet : DataSet
	{
		public MultiUserDataSet()
		{
			DataSetName = "MultiUserDataSet";
			// The table is registered under the name "User", and the User property finds it by
			// that name.
			Tables.Add(new UserDataTable());
			Initialize();
		}

		/// <summary>
		/// A partial method with no implementation is removed by the compiler, together with the
		/// call above.
		/// </summary>
		partial void Initialize();

		public UserDataTable User
		{
			get { return (UserDataTable)Tables["User"]; }
		}

		public partial class UserDataTable : TypedDataTable<UserRow>
		{
			public UserDataTable()
				: base("User")
			{
				AddColumn("UserName", typeof(string), null);
				AddColumn("Password", typeof(string), null);
				AddColumn("HomeFolder", typeof(string), null);
			}

			public DataColumn UserNameColumn { get { return Columns["UserName"]; } }
			public DataColumn PasswordColumn { get { return Columns["Password"]; } }
			public DataColumn HomeFolderColumn { get { return Columns["HomeFolder"]; } }

			/// <summary>
			/// Makes every new row a UserRow, so the cast in NewUserRow holds.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new UserRow(builder);
			}

			public UserRow NewUserRow()
			{
				return (UserRow)NewRow();
			}

			public void AddUserRow(UserRow row)
			{
				Rows.Add(row);
			}

			public UserRow AddUserRow(string UserName, string Password, string HomeFolder)
			{
				UserRow row = NewUserRow();
				// A null argument is stored as DBNull, which the Is...Null methods of the row
				// detect.
				row[UserNameColumn] = (object)UserName ?? DBNull.Value;
				row[PasswordColumn] = (object)Password ?? DBNull.Value;
				row[HomeFolderColumn] = (object)HomeFolder ?? DBNull.Value;
				Rows.Add(row);
				return row;
			}
		}

		public partial class UserRow : DataRow
		{
			private readonly UserDataTable table;

			internal UserRow(DataRowBuilder builder)
				: base(builder)
			{
				// The owning table is kept so that each property can reach its column objects
				// directly.
				table = (UserDataTable)Table;
			}

			/// <summary>
			/// The casts throw on a DBNull column, so call IsPasswordNull or IsHomeFolderNull
			/// before reading a column that may be null.
			/// </summary>
			public string UserName { get { return (string)this[table.UserNameColumn]; } set { this[table.UserNameColumn] = value; } }
			public string Password { get { return (string)this[table.PasswordColumn]; } set { this[table.PasswordColumn] = value; } }
			public bool IsPasswordNull() { return IsNull(table.PasswordColumn); }
			public void SetPasswordNull() { this[table.PasswordColumn] = DBNull.Value; }
			public string HomeFolder { get { return (string)this[table.HomeFolderColumn]; } set { this[table.HomeFolderColumn] = value; } }
			public bool IsHomeFolderNull() { return IsNull(table.HomeFolderColumn); }
			public void SetHomeFolderNull() { this[table.HomeFolderColumn] = DBNull.Value; }

		}
	}
}
