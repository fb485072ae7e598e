/*
 * Builds in code an in-memory schema for e-mail notifications, process rules and audit settings:
 * six typed tables, each with a typed row class, joined by three relations that carry foreign
 * keys. Callers create the dataset and use each table's NewXRow and AddXRow methods or the value
 * overloads. They read fields through the row properties, checking IsXNull before reading a
 * nullable column. Parent rows must be added before their children, because the foreign keys check
 * child IDs against the parent table on add. Deleting or renumbering a parent carries down to its
 * children.
 */
using System;
using System.Data;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Trigger
{
	/// <summary>
	/// The configuration of the e-mail, process and audit event plug-ins.
	/// </summary>
	public partial class TriggerDataSet : DataSet
	{
		public TriggerDataSet()
		{
			// DataSetName is also the root element name that WriteXml uses.
			DataSetName = "TriggerDataSet";
			// Tables are added before the relations because the relations reach their columns
			// through the table properties below. Those properties find each table by name in this
			// collection and would return null before it is added.
			Tables.Add(new EmailConfigDataTable());
			Tables.Add(new EmailNotificationDataTable());
			Tables.Add(new EmailEventDataTable());
			Tables.Add(new ProcessRuleDataTable());
			Tables.Add(new ProcessEventDataTable());
			Tables.Add(new AuditConfigDataTable());
			// With createConstraints true, each relation adds a foreign key on the child column
			// and reuses the primary-key constraint already on the parent column. The foreign
			// key's default rules cascade: deleting EmailConfig row 1 also deletes every
			// notification with EmailConfigID 1 and, through the next relation, their event rows.
			// Changing a parent ID rewrites the children's IDs.
			Relations.Add(new DataRelation("EmailConfig_EmailNotification", new DataColumn[] { EmailConfig.EmailConfigIDColumn }, new DataColumn[] { EmailNotification.EmailConfigIDColumn }, true));
			Relations.Add(new DataRelation("EmailNotification_EmailEvent", new DataColumn[] { EmailNotification.EmailNotificationIDColumn }, new DataColumn[] { EmailEvent.EmailNotificationIDColumn }, true));
			// ProcessRule to ProcessEvent works the same way. EmailConfig to EmailNotification to
			// EmailEvent is the one two-level chain, and AuditConfig has no relation.
			Relations.Add(new DataRelation("ProcessRule_ProcessEvent", new DataColumn[] { ProcessRule.ProcessRuleIDColumn }, new DataColumn[] { ProcessEvent.ProcessRuleIDColumn }, true));
			// Runs last so that an implementation in another part of the partial class sees every
			// table and relation; if no part implements it, the call does nothing.
			Initialize();
		}

		partial void Initialize();

		/// <summary>
		/// Each table property casts the table found by name. The name must match the one the table
		/// class passes to its base constructor; otherwise the missing table casts to null.
		/// </summary>
		public EmailConfigDataTable EmailConfig
		{
			get { return (EmailConfigDataTable)Tables["EmailConfig"]; }
		}

		public EmailNotificationDataTable EmailNotification
		{
			get { return (EmailNotificationDataTable)Tables["EmailNotification"]; }
		}

		public EmailEventDataTable EmailEvent
		{
			get { return (EmailEventDataTable)Tables["EmailEvent"]; }
		}

		public ProcessRuleDataTable ProcessRule
		{
			get { return (ProcessRuleDataTable)Tables["ProcessRule"]; }
		}

		public ProcessEventDataTable ProcessEvent
		{
			get { return (ProcessEventDataTable)Tables["ProcessEvent"]; }
		}

		public AuditConfigDataTable AuditConfig
		{
			get { return (AuditConfigDataTable)Tables["AuditConfig"]; }
		}

		public partial class EmailConfigDataTable : TypedDataTable<EmailConfigRow>
		{
			public EmailConfigDataTable()
				: base("EmailConfig")
			{
				AddColumn("EmailConfigID", typeof(int), (object)0);
				AddColumn("SmtpAddress", typeof(string), null);
				AddColumn("SmtpPort", typeof(int), (object)0);
				AddColumn("SmtpUserName", typeof(string), null);
				AddColumn("SmtpPassword", typeof(string), null);
				AddColumn("SmtpEnableSSL", typeof(bool), (object)false);
				// Marking this constraint as the primary key makes EmailConfigID unique and
				// non-null, so adding a second row with the same ID throws ConstraintException.
				Constraints.Add(new UniqueConstraint("PK_EmailConfig", new DataColumn[] { EmailConfigIDColumn }, true));
			}

			/// <summary>
			/// Each column property looks the column up by name on every call, and the indexer
			/// returns null for a name not added above.
			/// </summary>
			public DataColumn EmailConfigIDColumn { get { return Columns["EmailConfigID"]; } }
			public DataColumn SmtpAddressColumn { get { return Columns["SmtpAddress"]; } }
			public DataColumn SmtpPortColumn { get { return Columns["SmtpPort"]; } }
			public DataColumn SmtpUserNameColumn { get { return Columns["SmtpUserName"]; } }
			public DataColumn SmtpPasswordColumn { get { return Columns["SmtpPassword"]; } }
			public DataColumn SmtpEnableSSLColumn { get { return Columns["SmtpEnableSSL"]; } }

			/// <summary>
			/// DataTable.NewRow creates rows through this override, which is what lets the cast in
			/// NewEmailConfigRow succeed.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new EmailConfigRow(builder);
			}

			/// <summary>
			/// The row is detached: it is not in Rows until one of the Add methods is called.
			/// </summary>
			public EmailConfigRow NewEmailConfigRow()
			{
				return (EmailConfigRow)NewRow();
			}

			public void AddEmailConfigRow(EmailConfigRow row)
			{
				// Adding runs the constraints. A duplicate EmailConfigID throws
				// ConstraintException, and a row already in a table or taken from another table
				// throws ArgumentException.
				Rows.Add(row);
			}

			/// <summary>
			/// Value overload: fills a new row from the arguments and adds it. A null string
			/// argument is stored as DBNull, so IsSmtpAddressNull and the like report it.
			/// </summary>
			public EmailConfigRow AddEmailConfigRow(int EmailConfigID, string SmtpAddress, int SmtpPort, string SmtpUserName, string SmtpPassword, bool SmtpEnableSSL)
			{
				EmailConfigRow row = NewEmailConfigRow();
				row[EmailConfigIDColumn] = EmailConfigID;
				row[SmtpAddressColumn] = (object)SmtpAddress ?? DBNull.Value;
				row[SmtpPortColumn] = SmtpPort;
				row[SmtpUserNameColumn] = (object)SmtpUserName ?? DBNull.Value;
				row[SmtpPasswordColumn] = (object)SmtpPassword ?? DBNull.Value;
				row[SmtpEnableSSLColumn] = SmtpEnableSSL;
				Rows.Add(row);
				return row;
			}
		}

		public partial class EmailConfigRow : DataRow
		{
			private readonly EmailConfigDataTable table;

			internal EmailConfigRow(DataRowBuilder builder)
				: base(builder)
			{
				// Caches the owning table, cast to its typed class, so the properties can reach
				// its column accessors.
				table = (EmailConfigDataTable)Table;
			}

			/// <summary>
			/// EmailConfigID is the parent key of EmailNotification; setting it on an added row
			/// carries the new value to its notifications through the cascading update rule.
			/// </summary>
			public int EmailConfigID { get { return (int)this[table.EmailConfigIDColumn]; } set { this[table.EmailConfigIDColumn] = value; } }
			/// <summary>
			/// Reading a string column that holds DBNull throws InvalidCastException, so check
			/// IsSmtpAddressNull first; the Set...Null methods clear a value.
			/// </summary>
			public string SmtpAddress { get { return (string)this[table.SmtpAddressColumn]; } set { this[table.SmtpAddressColumn] = value; } }
			public bool IsSmtpAddressNull() { return IsNull(table.SmtpAddressColumn); }
			public void SetSmtpAddressNull() { this[table.SmtpAddressColumn] = DBNull.Value; }
			public int SmtpPort { get { return (int)this[table.SmtpPortColumn]; } set { this[table.SmtpPortColumn] = value; } }
			public string SmtpUserName { get { return (string)this[table.SmtpUserNameColumn]; } set { this[table.SmtpUserNameColumn] = value; } }
			public bool IsSmtpUserNameNull() { return IsNull(table.SmtpUserNameColumn); }
			public void SetSmtpUserNameNull() { this[table.SmtpUserNameColumn] = DBNull.Value; }
			public string SmtpPassword { get { return (string)this[table.SmtpPasswordColumn]; } set { this[table.SmtpPasswordColumn] = value; } }
			public bool IsSmtpPasswordNull() { return IsNull(table.SmtpPasswordColumn); }
			public void SetSmtpPasswordNull() { this[table.SmtpPasswordColumn] = DBNull.Value; }
			public bool SmtpEnableSSL { get { return (bool)this[table.SmtpEnableSSLColumn]; } set { this[table.SmtpEnableSSLColumn] = value; } }

		}

		public partial class EmailNotificationDataTable : TypedDataTable<EmailNotificationRow>
		{
			public EmailNotificationDataTable()
				: base("EmailNotification")
			{
				AddColumn("EmailNotificationID", typeof(int), (object)0);
				AddColumn("EmailConfigID", typeof(int), (object)0);
				AddColumn("RowOrder", typeof(int), (object)0);
				AddColumn("Name", typeof(string), null);
				AddColumn("Enabled", typeof(bool), (object)false);
				AddColumn("OnError", typeof(bool), (object)false);
				AddColumn("OnSuccess", typeof(bool), (object)false);
				AddColumn("Schedule", typeof(string), null);
				AddColumn("PathFilter", typeof(string), null);
				AddColumn("PathFilterInverse", typeof(bool), (object)false);
				AddColumn("UserFilter", typeof(string), null);
				AddColumn("UserFilterInverse", typeof(bool), (object)false);
				AddColumn("SiteFilter", typeof(string), null);
				AddColumn("SiteFilterInverse", typeof(bool), (object)false);
				AddColumn("Subject", typeof(string), null);
				AddColumn("Message", typeof(string), null);
				AddColumn("From", typeof(string), null);
				AddColumn("To", typeof(string), null);
				// Only EmailNotificationID is a key here. EmailConfigID gets its check from the
				// relation the dataset adds, so this table on its own accepts any value there.
				Constraints.Add(new UniqueConstraint("PK_EmailNotification", new DataColumn[] { EmailNotificationIDColumn }, true));
			}

			public DataColumn EmailNotificationIDColumn { get { return Columns["EmailNotificationID"]; } }
			public DataColumn EmailConfigIDColumn { get { return Columns["EmailConfigID"]; } }
			public DataColumn RowOrderColumn { get { return Columns["RowOrder"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }
			public DataColumn EnabledColumn { get { return Columns["Enabled"]; } }
			public DataColumn OnErrorColumn { get { return Columns["OnError"]; } }
			public DataColumn OnSuccessColumn { get { return Columns["OnSuccess"]; } }
			public DataColumn ScheduleColumn { get { return Columns["Schedule"]; } }
			public DataColumn PathFilterColumn { get { return Columns["PathFilter"]; } }
			public DataColumn PathFilterInverseColumn { get { return Columns["PathFilterInverse"]; } }
			public DataColumn UserFilterColumn { get { return Columns["UserFilter"]; } }
			public DataColumn UserFilterInverseColumn { get { return Columns["UserFilterInverse"]; } }
			public DataColumn SiteFilterColumn { get { return Columns["SiteFilter"]; } }
			public DataColumn SiteFilterInverseColumn { get { return Columns["SiteFilterInverse"]; } }
			public DataColumn SubjectColumn { get { return Columns["Subject"]; } }
			public DataColumn MessageColumn { get { return Columns["Message"]; } }
			public DataColumn FromColumn { get { return Columns["From"]; } }
			public DataColumn ToColumn { get { return Columns["To"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new EmailNotificationRow(builder);
			}

			public EmailNotificationRow NewEmailNotificationRow()
			{
				return (EmailNotificationRow)NewRow();
			}

			/// <summary>
			/// Besides the key check, adding runs the foreign key. An EmailConfigID with no
			/// matching EmailConfig row throws InvalidConstraintException while EnforceConstraints
			/// is on.
			/// </summary>
			public void AddEmailNotificationRow(EmailNotificationRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// The parent's ID is read by column name and copied into the child. Because the row is
			/// added at the end, the foreign key then needs that ID to exist in EmailConfig, so add
			/// the parent first.
			/// </summary>
			public EmailNotificationRow AddEmailNotificationRow(int EmailNotificationID, EmailConfigRow parentEmailConfigRow, int RowOrder, string Name, bool Enabled, bool OnError, bool OnSuccess, string Schedule, string PathFilter, bool PathFilterInverse, string UserFilter, bool UserFilterInverse, string SiteFilter, bool SiteFilterInverse, string Subject, string Message, string From, string To)
			{
				EmailNotificationRow row = NewEmailNotificationRow();
				row[EmailNotificationIDColumn] = EmailNotificationID;
				// With a null parent, EmailConfigID is not assigned and keeps the value the new
				// row began with; the foreign key checks that value too unless it is DBNull.
				if (parentEmailConfigRow != null)
					row[EmailConfigIDColumn] = parentEmailConfigRow["EmailConfigID"];
				row[RowOrderColumn] = RowOrder;
				row[NameColumn] = (object)Name ?? DBNull.Value;
				row[EnabledColumn] = Enabled;
				row[OnErrorColumn] = OnError;
				row[OnSuccessColumn] = OnSuccess;
				row[ScheduleColumn] = (object)Schedule ?? DBNull.Value;
				row[PathFilterColumn] = (object)PathFilter ?? DBNull.Value;
				row[PathFilterInverseColumn] = PathFilterInverse;
				row[UserFilterColumn] = (object)UserFilter ?? DBNull.Value;
				row[UserFilterInverseColumn] = UserFilterInverse;
				row[SiteFilterColumn] = (object)SiteFilter ?? DBNull.Value;
				row[SiteFilterInverseColumn] = SiteFilterInverse;
				row[SubjectColumn] = (object)Subject ?? DBNull.Value;
				row[MessageColumn] = (object)Message ?? DBNull.Value;
				row[FromColumn] = (object)From ?? DBNull.Value;
				row[ToColumn] = (object)To ?? DBNull.Value;
				Rows.Add(row);
				return row;
			}
		}

		public partial class EmailNotificationRow : DataRow
		{
			private readonly EmailNotificationDataTable table;

			internal EmailNotificationRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (EmailNotificationDataTable)Table;
			}

			/// <summary>
			/// Changing EmailNotificationID on a row in the table is carried to its EmailEvent rows
			/// by the cascading update rule. A value already used by another row throws
			/// ConstraintException.
			/// </summary>
			public int EmailNotificationID { get { return (int)this[table.EmailNotificationIDColumn]; } set { this[table.EmailNotificationIDColumn] = value; } }
			public int EmailConfigID { get { return (int)this[table.EmailConfigIDColumn]; } set { this[table.EmailConfigIDColumn] = value; } }
			public int RowOrder { get { return (int)this[table.RowOrderColumn]; } set { this[table.RowOrderColumn] = value; } }
			/// <summary>
			/// Name, Schedule and the filter strings have no uniqueness or format check at this
			/// level; any text, or DBNull, is accepted.
			/// </summary>
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
			public bool Enabled { get { return (bool)this[table.EnabledColumn]; } set { this[table.EnabledColumn] = value; } }
			public bool OnError { get { return (bool)this[table.OnErrorColumn]; } set { this[table.OnErrorColumn] = value; } }
			public bool OnSuccess { get { return (bool)this[table.OnSuccessColumn]; } set { this[table.OnSuccessColumn] = value; } }
			public string Schedule { get { return (string)this[table.ScheduleColumn]; } set { this[table.ScheduleColumn] = value; } }
			public bool IsScheduleNull() { return IsNull(table.ScheduleColumn); }
			public void SetScheduleNull() { this[table.ScheduleColumn] = DBNull.Value; }
			public string PathFilter { get { return (string)this[table.PathFilterColumn]; } set { this[table.PathFilterColumn] = value; } }
			public bool IsPathFilterNull() { return IsNull(table.PathFilterColumn); }
			public void SetPathFilterNull() { this[table.PathFilterColumn] = DBNull.Value; }
			public bool PathFilterInverse { get { return (bool)this[table.PathFilterInverseColumn]; } set { this[table.PathFilterInverseColumn] = value; } }
			public string UserFilter { get { return (string)this[table.UserFilterColumn]; } set { this[table.UserFilterColumn] = value; } }
			public bool IsUserFilterNull() { return IsNull(table.UserFilterColumn); }
			public void SetUserFilterNull() { this[table.UserFilterColumn] = DBNull.Value; }
			public bool UserFilterInverse { get { return (bool)this[table.UserFilterInverseColumn]; } set { this[table.UserFilterInverseColumn] = value; } }
			public string SiteFilter { get { return (string)this[table.SiteFilterColumn]; } set { this[table.SiteFilterColumn] = value; } }
			public bool IsSiteFilterNull() { return IsNull(table.SiteFilterColumn); }
			public void SetSiteFilterNull() { this[table.SiteFilterColumn] = DBNull.Value; }
			public bool SiteFilterInverse { get { return (bool)this[table.SiteFilterInverseColumn]; } set { this[table.SiteFilterInverseColumn] = value; } }
			public string Subject { get { return (string)this[table.SubjectColumn]; } set { this[table.SubjectColumn] = value; } }
			public bool IsSubjectNull() { return IsNull(table.SubjectColumn); }
			public void SetSubjectNull() { this[table.SubjectColumn] = DBNull.Value; }
			public string Message { get { return (string)this[table.MessageColumn]; } set { this[table.MessageColumn] = value; } }
			public bool IsMessageNull() { return IsNull(table.MessageColumn); }
			public void SetMessageNull() { this[table.MessageColumn] = DBNull.Value; }
			public string From { get { return (string)this[table.FromColumn]; } set { this[table.FromColumn] = value; } }
			public bool IsFromNull() { return IsNull(table.FromColumn); }
			public void SetFromNull() { this[table.FromColumn] = DBNull.Value; }
			public string To { get { return (string)this[table.ToColumn]; } set { this[table.ToColumn] = value; } }
			public bool IsToNull() { return IsNull(table.ToColumn); }
			public void SetToNull() { this[table.ToColumn] = DBNull.Value; }

			/// <summary>
			/// Follows the EmailNotification_EmailEvent relation from this row's
			/// EmailNotificationID to every EmailEvent row with the same value, and gives an empty
			/// array when there are none. The relation is found by the name the dataset constructor
			/// gives it.
			/// </summary>
			public EmailEventRow[] GetEmailEventRows()
			{
				return (EmailEventRow[])GetChildRows(Table.ChildRelations["EmailNotification_EmailEvent"]);
			}
		}

		public partial class EmailEventDataTable : TypedDataTable<EmailEventRow>
		{
			/// <summary>
			/// EmailEvent has no primary key, so the same EventType can be listed twice for one
			/// notification. Its only constraint is the foreign key from the dataset relation.
			/// </summary>
			public EmailEventDataTable()
				: base("EmailEvent")
			{
				// This column is not unique: many event rows share one notification's ID.
				AddColumn("EmailNotificationID", typeof(int), (object)0);
				AddColumn("EventType", typeof(string), null);
			}

			public DataColumn EmailNotificationIDColumn { get { return Columns["EmailNotificationID"]; } }
			public DataColumn EventTypeColumn { get { return Columns["EventType"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new EmailEventRow(builder);
			}

			public EmailEventRow NewEmailEventRow()
			{
				return (EmailEventRow)NewRow();
			}

			/// <summary>
			/// The foreign key is checked here too, so the row's EmailNotificationID must already
			/// exist in EmailNotification.
			/// </summary>
			public void AddEmailEventRow(EmailEventRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// Rows.Remove takes the row out at once, like Delete followed by AcceptChanges, so no
			/// deleted row is left for GetChanges to report. Calling Delete on the row instead
			/// keeps it as Deleted until changes are accepted.
			/// </summary>
			public void RemoveEmailEventRow(EmailEventRow row)
			{
				Rows.Remove(row);
			}

			/// <summary>
			/// With a null parent, EmailNotificationID keeps the new row's starting value.
			/// Otherwise the parent's ID is copied, and the foreign key check on add needs that
			/// notification to be in EmailNotification already.
			/// </summary>
			public EmailEventRow AddEmailEventRow(EmailNotificationRow parentEmailNotificationRow, string EventType)
			{
				EmailEventRow row = NewEmailEventRow();
				if (parentEmailNotificationRow != null)
					row[EmailNotificationIDColumn] = parentEmailNotificationRow["EmailNotificationID"];
				row[EventTypeColumn] = (object)EventType ?? DBNull.Value;
				Rows.Add(row);
				return row;
			}
		}

		public partial class EmailEventRow : DataRow
		{
			private readonly EmailEventDataTable table;

			internal EmailEventRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (EmailEventDataTable)Table;
			}

			public int EmailNotificationID { get { return (int)this[table.EmailNotificationIDColumn]; } set { this[table.EmailNotificationIDColumn] = value; } }
			public string EventType { get { return (string)this[table.EventTypeColumn]; } set { this[table.EventTypeColumn] = value; } }

		}

		public partial class ProcessRuleDataTable : TypedDataTable<ProcessRuleRow>
		{
			public ProcessRuleDataTable()
				: base("ProcessRule")
			{
				AddColumn("ProcessRuleID", typeof(int), (object)0);
				AddColumn("RowOrder", typeof(int), (object)0);
				AddColumn("Name", typeof(string), null);
				AddColumn("Enabled", typeof(bool), (object)false);
				AddColumn("OnError", typeof(bool), (object)false);
				AddColumn("OnSuccess", typeof(bool), (object)false);
				AddColumn("Schedule", typeof(string), null);
				AddColumn("PathFilter", typeof(string), null);
				AddColumn("PathFilterInverse", typeof(bool), (object)false);
				AddColumn("UserFilter", typeof(string), null);
				AddColumn("UserFilterInverse", typeof(bool), (object)false);
				AddColumn("SiteFilter", typeof(string), null);
				AddColumn("SiteFilterInverse", typeof(bool), (object)false);
				AddColumn("ProcessType", typeof(int), (object)0);
				AddColumn("ProcessPath", typeof(string), null);
				AddColumn("WorkingDirectory", typeof(string), null);
				AddColumn("Arguments", typeof(string), null);
				AddColumn("RunAsUserID", typeof(Guid), null);
				AddColumn("RunOnSiteID", typeof(Guid), null);
				// ProcessRuleID is unique and non-null; ProcessRule has no parent table, so no
				// foreign key applies to its rows.
				Constraints.Add(new UniqueConstraint("PK_ProcessRule", new DataColumn[] { ProcessRuleIDColumn }, true));
			}

			public DataColumn ProcessRuleIDColumn { get { return Columns["ProcessRuleID"]; } }
			public DataColumn RowOrderColumn { get { return Columns["RowOrder"]; } }
			public DataColumn NameColumn { get { return Columns["Name"]; } }
			public DataColumn EnabledColumn { get { return Columns["Enabled"]; } }
			public DataColumn OnErrorColumn { get { return Columns["OnError"]; } }
			public DataColumn OnSuccessColumn { get { return Columns["OnSuccess"]; } }
			public DataColumn ScheduleColumn { get { return Columns["Schedule"]; } }
			public DataColumn PathFilterColumn { get { return Columns["PathFilter"]; } }
			public DataColumn PathFilterInverseColumn { get { return Columns["PathFilterInverse"]; } }
			public DataColumn UserFilterColumn { get { return Columns["UserFilter"]; } }
			public DataColumn UserFilterInverseColumn { get { return Columns["UserFilterInverse"]; } }
			public DataColumn SiteFilterColumn { get { return Columns["SiteFilter"]; } }
			public DataColumn SiteFilterInverseColumn { get { return Columns["SiteFilterInverse"]; } }
			public DataColumn ProcessTypeColumn { get { return Columns["ProcessType"]; } }
			public DataColumn ProcessPathColumn { get { return Columns["ProcessPath"]; } }
			public DataColumn WorkingDirectoryColumn { get { return Columns["WorkingDirectory"]; } }
			public DataColumn ArgumentsColumn { get { return Columns["Arguments"]; } }
			public DataColumn RunAsUserIDColumn { get { return Columns["RunAsUserID"]; } }
			public DataColumn RunOnSiteIDColumn { get { return Columns["RunOnSiteID"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ProcessRuleRow(builder);
			}

			public ProcessRuleRow NewProcessRuleRow()
			{
				return (ProcessRuleRow)NewRow();
			}

			/// <summary>
			/// There is no value overload here, so rows are made with NewProcessRuleRow, filled
			/// through the row properties and then added with this method.
			/// </summary>
			public void AddProcessRuleRow(ProcessRuleRow row)
			{
				Rows.Add(row);
			}
		}

		public partial class ProcessRuleRow : DataRow
		{
			private readonly ProcessRuleDataTable table;

			internal ProcessRuleRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (ProcessRuleDataTable)Table;
			}

			public int ProcessRuleID { get { return (int)this[table.ProcessRuleIDColumn]; } set { this[table.ProcessRuleIDColumn] = value; } }
			public int RowOrder { get { return (int)this[table.RowOrderColumn]; } set { this[table.RowOrderColumn] = value; } }
			public string Name { get { return (string)this[table.NameColumn]; } set { this[table.NameColumn] = value; } }
			public bool Enabled { get { return (bool)this[table.EnabledColumn]; } set { this[table.EnabledColumn] = value; } }
			public bool OnError { get { return (bool)this[table.OnErrorColumn]; } set { this[table.OnErrorColumn] = value; } }
			public bool OnSuccess { get { return (bool)this[table.OnSuccessColumn]; } set { this[table.OnSuccessColumn] = value; } }
			public string Schedule { get { return (string)this[table.ScheduleColumn]; } set { this[table.ScheduleColumn] = value; } }
			public bool IsScheduleNull() { return IsNull(table.ScheduleColumn); }
			public void SetScheduleNull() { this[table.ScheduleColumn] = DBNull.Value; }
			public string PathFilter { get { return (string)this[table.PathFilterColumn]; } set { this[table.PathFilterColumn] = value; } }
			public bool IsPathFilterNull() { return IsNull(table.PathFilterColumn); }
			public void SetPathFilterNull() { this[table.PathFilterColumn] = DBNull.Value; }
			public bool PathFilterInverse { get { return (bool)this[table.PathFilterInverseColumn]; } set { this[table.PathFilterInverseColumn] = value; } }
			public string UserFilter { get { return (string)this[table.UserFilterColumn]; } set { this[table.UserFilterColumn] = value; } }
			public bool IsUserFilterNull() { return IsNull(table.UserFilterColumn); }
			public void SetUserFilterNull() { this[table.UserFilterColumn] = DBNull.Value; }
			public bool UserFilterInverse { get { return (bool)this[table.UserFilterInverseColumn]; } set { this[table.UserFilterInverseColumn] = value; } }
			public string SiteFilter { get { return (string)this[table.SiteFilterColumn]; } set { this[table.SiteFilterColumn] = value; } }
			public bool IsSiteFilterNull() { return IsNull(table.SiteFilterColumn); }
			public void SetSiteFilterNull() { this[table.SiteFilterColumn] = DBNull.Value; }
			public bool SiteFilterInverse { get { return (bool)this[table.SiteFilterInverseColumn]; } set { this[table.SiteFilterInverseColumn] = value; } }
			public int ProcessType { get { return (int)this[table.ProcessTypeColumn]; } set { this[table.ProcessTypeColumn] = value; } }
			public string ProcessPath { get { return (string)this[table.ProcessPathColumn]; } set { this[table.ProcessPathColumn] = value; } }
			public bool IsProcessPathNull() { return IsNull(table.ProcessPathColumn); }
			public void SetProcessPathNull() { this[table.ProcessPathColumn] = DBNull.Value; }
			public string WorkingDirectory { get { return (string)this[table.WorkingDirectoryColumn]; } set { this[table.WorkingDirectoryColumn] = value; } }
			public bool IsWorkingDirectoryNull() { return IsNull(table.WorkingDirectoryColumn); }
			public void SetWorkingDirectoryNull() { this[table.WorkingDirectoryColumn] = DBNull.Value; }
			public string Arguments { get { return (string)this[table.ArgumentsColumn]; } set { this[table.ArgumentsColumn] = value; } }
			public bool IsArgumentsNull() { return IsNull(table.ArgumentsColumn); }
			public void SetArgumentsNull() { this[table.ArgumentsColumn] = DBNull.Value; }
			/// <summary>
			/// The two Guid columns throw InvalidCastException when read as Guid while they hold
			/// DBNull; IsRunAsUserIDNull and IsRunOnSiteIDNull tell whether one is set.
			/// </summary>
			public Guid RunAsUserID { get { return (Guid)this[table.RunAsUserIDColumn]; } set { this[table.RunAsUserIDColumn] = value; } }
			public bool IsRunAsUserIDNull() { return IsNull(table.RunAsUserIDColumn); }
			public void SetRunAsUserIDNull() { this[table.RunAsUserIDColumn] = DBNull.Value; }
			public Guid RunOnSiteID { get { return (Guid)this[table.RunOnSiteIDColumn]; } set { this[table.RunOnSiteIDColumn] = value; } }
			public bool IsRunOnSiteIDNull() { return IsNull(table.RunOnSiteIDColumn); }
			public void SetRunOnSiteIDNull() { this[table.RunOnSiteIDColumn] = DBNull.Value; }

		}

		public partial class ProcessEventDataTable : TypedDataTable<ProcessEventRow>
		{
			/// <summary>
			/// Like EmailEvent, this table has no key; its only constraint is the foreign key to
			/// ProcessRule that the dataset adds.
			/// </summary>
			public ProcessEventDataTable()
				: base("ProcessEvent")
			{
				AddColumn("ProcessRuleID", typeof(int), (object)0);
				AddColumn("EventType", typeof(string), null);
			}

			public DataColumn ProcessRuleIDColumn { get { return Columns["ProcessRuleID"]; } }
			public DataColumn EventTypeColumn { get { return Columns["EventType"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ProcessEventRow(builder);
			}

			public ProcessEventRow NewProcessEventRow()
			{
				return (ProcessEventRow)NewRow();
			}

			public void AddProcessEventRow(ProcessEventRow row)
			{
				Rows.Add(row);
			}

			public ProcessEventRow AddProcessEventRow(ProcessRuleRow parentProcessRuleRow, string EventType)
			{
				ProcessEventRow row = NewProcessEventRow();
				// With a null parent, ProcessRuleID keeps the new row's starting value; otherwise
				// the parent's ID is copied and must already exist in ProcessRule when the row is
				// added.
				if (parentProcessRuleRow != null)
					row[ProcessRuleIDColumn] = parentProcessRuleRow["ProcessRuleID"];
				row[EventTypeColumn] = (object)EventType ?? DBNull.Value;
				Rows.Add(row);
				return row;
			}
		}

		public partial class ProcessEventRow : DataRow
		{
			private readonly ProcessEventDataTable table;

			internal ProcessEventRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (ProcessEventDataTable)Table;
			}

			public int ProcessRuleID { get { return (int)this[table.ProcessRuleIDColumn]; } set { this[table.ProcessRuleIDColumn] = value; } }
			public string EventType { get { return (string)this[table.EventTypeColumn]; } set { this[table.EventTypeColumn] = value; } }

		}

		public partial class AuditConfigDataTable : TypedDataTable<AuditConfigRow>
		{
			public AuditConfigDataTable()
				: base("AuditConfig")
			{
				AddColumn("AuditConfigID", typeof(int), (object)0);
				AddColumn("Enabled", typeof(bool), (object)false);
				AddColumn("MaxRollingFiles", typeof(int), (object)0);
				AddColumn("UseRollingFiles", typeof(bool), (object)false);
				// AuditConfig stands alone: it is keyed by AuditConfigID and has no relation.
				Constraints.Add(new UniqueConstraint("PK_AuditConfig", new DataColumn[] { AuditConfigIDColumn }, true));
			}

			public DataColumn AuditConfigIDColumn { get { return Columns["AuditConfigID"]; } }
			public DataColumn EnabledColumn { get { return Columns["Enabled"]; } }
			public DataColumn MaxRollingFilesColumn { get { return Columns["MaxRollingFiles"]; } }
			public DataColumn UseRollingFilesColumn { get { return Columns["UseRollingFiles"]; } }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new AuditConfigRow(builder);
			}

			public AuditConfigRow NewAuditConfigRow()
			{
				return (AuditConfigRow)NewRow();
			}

			public void AddAuditConfigRow(AuditConfigRow row)
			{
				Rows.Add(row);
			}

			/// <summary>
			/// All four arguments are value types, so unlike the other overloads nothing here is
			/// turned into DBNull.
			/// </summary>
			public AuditConfigRow AddAuditConfigRow(int AuditConfigID, bool Enabled, int MaxRollingFiles, bool UseRollingFiles)
			{
				AuditConfigRow row = NewAuditConfigRow();
				row[AuditConfigIDColumn] = AuditConfigID;
				row[EnabledColumn] = Enabled;
				row[MaxRollingFilesColumn] = MaxRollingFiles;
				row[UseRollingFilesColumn] = UseRollingFiles;
				Rows.Add(row);
				return row;
			}
		}

		public partial class AuditConfigRow : DataRow
		{
			private readonly AuditConfigDataTable table;

			internal AuditConfigRow(DataRowBuilder builder)
				: base(builder)
			{
				table = (AuditConfigDataTable)Table;
			}

			/// <summary>
			/// AuditConfigID is the only key, and nothing here limits the table to a single row.
			/// </summary>
			public int AuditConfigID { get { return (int)this[table.AuditConfigIDColumn]; } set { this[table.AuditConfigIDColumn] = value; } }
			public bool Enabled { get { return (bool)this[table.EnabledColumn]; } set { this[table.EnabledColumn] = value; } }
			/// <summary>
			/// MaxRollingFiles is a plain int with no range check here, so zero or negative values
			/// are stored as given.
			/// </summary>
			public int MaxRollingFiles { get { return (int)this[table.MaxRollingFilesColumn]; } set { this[table.MaxRollingFilesColumn] = value; } }
			public bool UseRollingFiles { get { return (bool)this[table.UseRollingFilesColumn]; } set { this[table.UseRollingFilesColumn] = value; } }

		}
	}
}
