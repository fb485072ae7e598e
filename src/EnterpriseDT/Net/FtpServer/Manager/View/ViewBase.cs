using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Configuration;
using System.Collections.Generic;
using System.ServiceProcess;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

using log4net;

using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;

using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Net.FtpServer.Manager.View {
	/// <summary>
	/// The base class from which most FTP Server manager views are inherited.
	/// </summary>
	public class ViewBase : UserControl, IView {

		private Logger logger = Logger.GetLogger("ViewBase");

		private HelpBrowser helpBrowser;
		private bool autoRefresh;
		private bool refreshing;
		private ContextMenuStrip toolStrip;
		private bool isSubView;
		private ViewGroups.CompositeView state;
		private List<BindingSource> nonConfigDatasources;

		public ViewBase () {
			nonConfigDatasources = new List<BindingSource>();
			InitializeComponent();
			state = new ViewGroups.CompositeView(this);
		}

		#region Events


		/// <summary>Each time a view is opened.</summary>
		[ Category("View"), Description("Each time a view is opened.")]
		public event CancelEventHandler ViewOpening;

		/// <summary>Each time a view is hidden (i.e. no longer open)</summary>
		[ Category("View"), Description("Each time a view is hidden (i.e. no longer open)")]
		public event CancelEventHandler ViewHiding;

		/// <summary>View is refreshed (if auto-refresh is on) or RefreshView is called).</summary>
		[ Category("View"), Description("View is refreshed (if auto-refresh is on) or RefreshView is called).")]
		public event EventHandler ViewRefreshing;

		/// <summary>Before view is destroyed.</summary>
		[ Category("View"), Description("Before view is destroyed.")]
		public event CancelEventHandler ViewClosing;

		/// <summary>Once-off initialization - before data-sources set.</summary>
		[ Category("View"), Description("Once-off initialization - before data-sources set.")]
		public event EventHandler ViewInitializing;

		/// <summary>Interface is changed (edition or context-help).</summary>
		[ Category("View"), Description("Interface is changed (edition or context-help).")]
		public event InterfaceSwitchedEventHandler InterfaceSwitched;

		#endregion

		#region Helper methods

		private System.Windows.Forms.Timer refreshTimer; // autorefresh timer

		/// <summary>
		/// Adds a sub-view to this view so its setEdition method will be called
		/// when the edition changes, and initializeUI method will be called
		/// when this view is initialized.
		/// </summary>
		/// <param name="subView">The view to add</param>
		protected void AddSubView ( IView subView ) {
			state.AddSubView(subView);
		}

		/// <summary>
		/// Initializes this view. Called by edition manager at startup and 
		/// after edition change.
		/// </summary>
		public void SetEdition ( EnterpriseDT.Util.License.Edition edition, bool showHelpBrowser ) {
			// This view's handlers see the new edition before the sub-views in state receive it.
			if (InterfaceSwitched!=null) {
				InterfaceSwitched(this, new InterfaceSwitchedEventArgs(edition, showHelpBrowser));
			}
			state.SetEdition(edition, showHelpBrowser);
		}

		/// <summary>
		/// Called by ViewManager when the user selects an FTP site
		/// </summary>
		public void InitializeView () {
			// Handlers run before the sub-views in state are initialized.
			if (ViewInitializing!=null) {
				ViewInitializing(this, new EventArgs());
			}
			state.Initialize();
		}

		/// <summary>
		/// Called by ViewManager when view is opened.
		/// </summary>
		public bool OpenView () {
			if (ViewOpening!=null) {
				CancelEventArgs ce = new CancelEventArgs();
				ce.Cancel = false;
				ViewOpening(this, ce);
				// The topic is the runtime type name of the concrete view. It is set after the
				// handlers run and whether or not they cancelled.
				if (helpBrowser != null) {
					helpBrowser.Topic = this.GetType().Name;
				}
				// A cancelled open leaves sub-views unopened. With no subscribers, opening always
				// succeeds.
				if (ce.Cancel) {
					return false;
				}
			}
			state.OpenViews();
			return true;
		}

		/// <summary>
		/// Called by ViewManager when view is initialized.
		/// </summary>
		public bool IsInitialized {
			get {
				return state.IsInitialized();
			}
		}

		/// <summary>
		/// Called by edition manager to initialize non-config dataousrces with other datasources.
		/// </summary>
		public List<BindingSource> NonConfigDatasources {
			// The live list is returned, so callers add data sources to it directly.
			get { return nonConfigDatasources; }
		}

		/// <summary>
		/// Called by ViewManager when view is closed.
		/// </summary>
		public bool HideView () {
			if (ViewHiding!=null) {
				CancelEventArgs ce = new CancelEventArgs();
				ce.Cancel = false;
				ViewHiding(this, ce);
				if (ce.Cancel) {
					return false;
				}
			}
			// Hiding always stops auto-refresh, even when AutoRefresh is true. The flag itself is
			// kept.
			refreshTimer.Enabled = false;
			return true;
		}

		/// <summary>
		/// Called by ViewManager when view is refreshed (if AutoRefresh is set).
		/// Can be called by program at any time - for example, when updating XML directly.
		/// </summary>
		public void RefreshView () {
			// Hidden views are not refreshed. A refresh already in progress is not re-entered.
			if (!Visible) return;
			if (refreshing) return;
			if (ViewRefreshing!=null) {
				// The timer is stopped so ticks cannot pile up while handlers run. refreshingView
				// turns it back on. When BeginInvoke is used, sub-views in state are refreshed
				// before this view's handlers run.
				refreshTimer.Enabled = false;

				MethodInvoker doRefresh = new MethodInvoker (refreshingView);

				// invoke the refresh now
				if (this.InvokeRequired) {
					this.BeginInvoke (doRefresh);
				} else {
					doRefresh();
				}
			}
			state.RefreshViews();
		}

		/// <summary>
		/// Called by ViewManager when view is destroyed.
		/// </summary>
		public bool CloseView () {
			// A cancelled close returns false without closing sub-views. Otherwise the result
			// comes from state.
			if (ViewClosing!=null) {
				CancelEventArgs ce = new CancelEventArgs();
				ce.Cancel = false;
				ViewClosing(this, ce);
				if (ce.Cancel) {
					return false;
				}
			}
			return state.CloseViews();
		}
		#endregion

		#region Bindingsource operations
		/// <summary>
		/// Gets the current Datarow of a binding source.
		/// </summary>
		/// <typeparam name="RowType">The anticipated type of the row</typeparam>
		/// <param name="bindingSource">The binding source</param>
		/// <returns>The current row, or null if it is not the specified type</returns>
		public static RowType GetCurrentRow<RowType> ( BindingSource bindingSource ) where RowType : DataRow {
			return ViewGroups.CompositeView.GetCurrentRow<RowType>(bindingSource);
		}

		/// <summary>
		/// Gets a Datarow from a binding source.
		/// </summary>
		/// <typeparam name="RowType">The anticipated type of the row</typeparam>
		/// <param name="bindingSource">The binding source</param>
		/// <param name="index">The row index</param>
		/// <returns>The row, or null if it is not the specified type</returns>
		public static RowType GetRow<RowType> ( BindingSource bindingSource, int index ) where RowType : DataRow {
			return ViewGroups.CompositeView.GetRow<RowType>(bindingSource, index);
		}

		/// <summary>
		/// Prompts for delete and deletes entry in binding source if prompttext response was yes
		/// </summary>
		/// <param name="bindingSource">The binding source containing the current row to delete</param>
		/// <returns>true if a row was deleted</returns>
		public bool PromptAndDelete ( BindingSource bindingSource ) {
			return ViewGroups.CompositeView.DeleteCurrent(bindingSource);
		}

		/// <summary>
		/// Prompts for delete and deletes entry in binding source if prompttext response was yes
		/// </summary>
		/// <param name="bindingSource">The binding source containing the current row to delete</param>
		/// <param name="entityName">The name of the type of entity being deleted (ie "FTP Site")</param>
		/// <returns>true if a row was deleted</returns>
		public bool PromptAndDelete ( BindingSource bindingSource, string entityName ) {
			return ViewGroups.CompositeView.DeleteCurrentRow(bindingSource, entityName);
		}

		/// <summary>
		/// Prompts for delete and deletes entry in binding source if prompttext response was yes
		/// </summary>
		/// <param name="row">The row to delete</param>
		/// <returns>true if a row was deleted</returns>
		public bool PromptAndDelete ( DataRow row ) {
			return ViewGroups.CompositeView.DeleteRow(row);
		}
		#endregion
		#region Dialog operations
		/// <summary>
		/// Prompts the user for the confirmation.
		/// </summary>
		/// <param name="text">The text of the question</param>
		/// <param name="title">The title of the message (ie "Confirm apply")</param>
		/// <returns>True if the dialog result was yes, ok or retry</returns>
		public bool Confirm ( string text, string title ) {
			return ViewGroups.CompositeView.ConfirmAction(text, title);
		}

		/// <summary>
		/// Prompts the user to confirm the delete.
		/// </summary>
		/// <param name="entityName">The type of entity being deleted (ie "FTP Site")</param>
		/// <returns>True if the dialog result was yes, ok or retry</returns>
		public bool ConfirmDelete ( string entityName ) {
			return ViewGroups.CompositeView.ConfirmDelete(entityName);
		}

		/// <summary>
		/// Prompts the user to confirm the delete.
		/// </summary>
		/// <param name="entityName">The type of entity being deleted (ie "FTP Site")</param>
		/// <param name="entityNamePlural">The plural type of the entity being deleted (ie "FTP Sites")</param>
		/// <param name="count">The count of entities being deleted</param>
		/// <returns>True if the dialog result was yes, ok or retry</returns>
		public bool ConfirmDelete ( string entityName, string entityNamePlural, int count ) {
			return ViewGroups.CompositeView.ConfirmDeletion(entityName, entityNamePlural, count);
		}

		/// <summary>
		/// Prompts the user to confirm the delete.
		/// </summary>
		/// <param name="entityName">The type of entity being deleted (ie "FTP Site")</param>
		/// <param name="entityNamePlural">The plural type of the entity being deleted (ie "FTP Sites")</param>
		/// <param name="count">The count of entities being deleted</param>
		/// <param name="deleteVerb">The verb to use (ie "delete", "remove", "clear")</param>
		/// <returns>True if the dialog result was yes, ok or retry</returns>
		public bool ConfirmDelete ( string entityName, string entityNamePlural, int count, string deleteVerb ) {
			return ViewGroups.CompositeView.ConfirmOperation(entityName, entityNamePlural, count, deleteVerb);
		}
		#endregion
		#region IView Members
		/// <summary>The control for this view (always this - for Windows Forms)</summary>
		public Control Control {
			get { return this; }
		}

		/// <summary>
		/// The help browser associated with this view (can be null) - shared by subviews.
		/// </summary>
		[ DefaultValue(null), Category("View")]
		public virtual HelpBrowser HelpBrowser {
			get	{ return helpBrowser; }
			set {
				// Null and repeated values are ignored, so once assigned the browser cannot be
				// cleared through this setter.
				if (helpBrowser != value && value != null)
					helpBrowser = value;
			}
		}

		/// <summary>
		/// Automatic refresh mode. Setting this property sets the dependency 
		/// of all associated binding sources. When auto-refresh property is 
		/// set for a view, its associated binding sources' datasources
		/// are initialized via blocking xml config calls. When set to false, 
		/// these datasources are initialized once when the site is selected.
		/// </summary>
		[ Category("View"), DefaultValue(false)]
		public bool AutoRefresh {
			get	{ return autoRefresh; }
			set {
				autoRefresh = value;
				// The timer is not started in the designer.
				if (!DesignMode) {
					refreshTimer.Enabled = value;
				}
			}
		}

		/// <summary>
		/// The autorefresh interval (the time between automatic refreshes).
		/// </summary>
		[ Category("View"), DefaultValue(3000)]
		public int AutoRefreshInterval {
			// Milliseconds; the default of 3000 is 3 seconds, matching InitializeComponent. A
			// Windows Forms Timer rejects values below 1.
			get { return refreshTimer.Interval; }
			set { refreshTimer.Interval = value; }
		}

		/// <summary>
		/// Corresponds to the toolstrip used in the main form. Views modify
		/// the contents of the toolStrip with views specific actions (ie buttons).
		/// </summary>
		[ Category("View"), DefaultValue(null)]
		public ContextMenuStrip ToolStrip {
			get	{ return toolStrip; }
		}

		/// <summary>
		/// Determines whether this view is a subview. Subviews do not respond 
		/// to ViewOpening, ViewHiding, ViewRefreshing, PopulateToolStrip or
		/// ViewClosing since only top-level views can receive these events.
		/// However, they receive ViewInitializing events when the
		/// site is changed, and InterfaceSwitched - when the edition or help-topic changes.
		/// </summary>
		public bool IsSubView {
			get	{ return isSubView; }
			set	{ isSubView = value; }
		}

		#endregion

		#region Misc methods

		/// <summary>
		/// Refreshes the view on each tick of the auto-refresh timer.
		/// </summary>
		private void refreshTimer_Tick ( object sender, EventArgs e ) {
			RefreshView();
		}
		#endregion


		#region helpbrowser methods

		public void SetHelpTopic () {
			state.ShowHelp();
		}

		public void SetHelpTopic ( object control ) {
			state.ShowHelpTopic(control);
		}

		public void SetHelpTopic ( params string [] topicNames ) {
			state.ShowHelpTopics(topicNames);
		}
		#endregion

		#region DevExpress Grid Presentation helpers
		/// <summary>
		/// Sets up the grid's actions required to save and cancel edits
		/// in a way that is consistent across the product.
		/// </summary>
		/// <param name="gridView">The grid view bound to a binding source</param>
		protected void PrepareGridView ( GridView gridView ) {
			// Returns early when a server link exists but does not use a database.
			if (SessionState.AppState.ServerLink != null && !SessionState.AppState.ServerLink.IsConfigInitialized()) {
				return; // don't do this in non-database mode
			}
			// The grid must be bound to a BindingSource, or this cast throws.
			BindingSource bs = (BindingSource)gridView.GridControl.DataSource;
			// This is skipped while column errors remain. CloseEditor pushes the editor value into
			// the row, and EndEdit commits the row's proposed values.
			EventHandler commitEdit = delegate ( object sender2, EventArgs e2 ) {
				if (gridView.HasColumnErrors) {
					return;
				}
				gridView.CloseEditor();
				GetCurrentRow<DataRow>(bs).EndEdit();
			};
			gridView.ValidatingEditor += delegate ( object sender2, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e2 ) {
				// The table is looked up by DataMember on every edit, so the current data set is
				// used. Without that table, no validation is done.
				DataTable tab = SessionState.AppState.ServerLink.GetConfig().Tables[bs.DataMember];
				if (tab == null) {
					return;
				}
				DataRow row = GetCurrentRow<DataRow>(bs);
				DataColumn column = tab.Columns[gridView.FocusedColumn.FieldName];
				// Columns whose field is not a table column are not validated.
				if (column == null) {
					return;
				}
				if (ValidateField(tab, column, row, e2)) {
					// The commit is posted rather than run inline, so the editor is closed and the
					// row ended after the validating event has finished, not from inside it.
					BeginInvoke(new MethodInvoker(delegate { commitEdit(sender2, e2); }));
				}
			};
			gridView.GridControl.QueryAccessibilityHelp += delegate ( object sender, QueryAccessibilityHelpEventArgs e ) {
				e.HelpString = gridView.GetFocusedDisplayText();
			};
		}

		/// <summary>
		/// Sets up the vertical grid's editors and the actions required to save
		/// and cancel edits in a way that is consistent across the product.
		/// </summary>
		/// <param name="grid">The vertical grid bound to a binding source</param>
		protected void PrepareVGridControl ( VGridControl grid ) {
			if (SessionState.AppState.ServerLink == null || !SessionState.AppState.ServerLink.IsConfigInitialized()) {
				return; // don't do this in non-database mode
			}
			// bs is null when the grid is not bound, and then no editors are assigned.
			BindingSource bs = (BindingSource)grid.DataSource;
			EventHandler eventhandler = delegate ( object sender2, EventArgs e2 ) {
				try {
					if (grid.HasRowErrors) {
						return;
					}
					grid.CloseEditor();
					GetCurrentRow<DataRow>(bs).EndEdit();
				} catch (Exception x) {
					EnterpriseDT.Util.MsgBox.ShowAndLog(this, x, logger);
				}
			};
			if (bs != null) {
				DataTable table = SessionState.AppState.ServerLink.GetConfig().Tables[bs.DataMember];
				// Check editors get the commit handler, so toggling a checkbox commits
				// immediately, without waiting for validation.
				JustifyRows(grid, table.Columns, grid.Rows, eventhandler);
			}
			grid.ValidatingEditor += delegate ( object sender2, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e2 ) {
				DataTable tab = SessionState.AppState.ServerLink.GetConfig().Tables[bs.DataMember];
				DataRow row = GetCurrentRow<DataRow>(bs);
				DataColumn column = tab.Columns[grid.FocusedRow.Properties.FieldName];
				// Rows whose field is not a table column are not validated.
				if (column == null) {
					return;
				}
				if (ValidateField(tab, column, row, e2)) {
					// The commit is posted, so it runs after this validating event returns.
					BeginInvoke(new MethodInvoker(delegate { eventhandler(sender2, e2); }));
				}
			};
			grid.EditorKeyDown += delegate ( object sender, KeyEventArgs e ) {
				if (e.KeyCode != Keys.Escape) {
					return;
				}
				// Escape discards the focused record's pending edit and its errors, so the user
				// can leave an invalid value.
				grid.CancelUpdateFocusedRecord();
				grid.ClearRowErrors();
			};
			grid.QueryAccessibilityHelp += delegate ( object sender, QueryAccessibilityHelpEventArgs e ) {
				e.HelpString = grid.FocusedRow.Properties.Caption;
			};
		}

		/// <summary>
		/// Validates the new field value.
		/// </summary>
		/// <param name="table">The table upon which the edit is occuring</param>
		/// <param name="column">The column (ie field) value being set</param>
		/// <param name="row">The row being altered</param>
		/// <param name="e">The event to process</param>
		/// <returns>False if not proceeding with operation</returns>
		private bool ValidateField ( DataTable table, DataColumn column, DataRow row, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e ) {
			// Non-string values such as booleans and numbers skip the length and uniqueness checks
			// and report success.
			String text = e.Value as string;
			if (text == null) {
				return true;
			}
			// DataColumn.MaxLength is -1 when unlimited. With MaxLength 20, a 21-character value
			// is rejected and the editor stays open showing the error.
			if (column.MaxLength >= 0 && text != null && text.Length > column.MaxLength) {
				e.ErrorText = "The length of the field, " + column.ColumnName + ",  must not exceed " + column.MaxLength;
				e.Valid = false;
				return false;
			}
			// Uniqueness is only checked on tables with a single-column primary key, because the
			// filter needs one key column to exclude the current row.
			if (table.PrimaryKey.Length == 1) {
				DataColumn pkColumn = table.PrimaryKey[0];
				foreach (Constraint constraint in table.Constraints) {
					if (constraint is UniqueConstraint) {
						UniqueConstraint c = (UniqueConstraint)constraint;
						// For column Name, value O'Brien and key column Id = 7, the filter is
						// "Name='O''Brien' AND Id<>'7'". Quotes are doubled for DataTable.Select
						// expression syntax. The row being edited is excluded by its key, so
						// keeping its own value never counts as a duplicate.
						string filter = String.Format("{0}='{1}' AND {2}<>'{3}'", column.ColumnName, text.Replace("'", "''"), pkColumn.ColumnName, Convert.ToString(row[pkColumn]).Replace("'", "''"));
						// Only a unique constraint on exactly the edited column is considered. A
						// multi-column constraint that includes it is ignored here.
						if (c.Columns.Length == 1 && c.Columns[0] == column && table.Select(filter).Length > 0) {
							e.ErrorText = column.ColumnName + " must be unique, but another " + table.TableName.ToLower() + " with the " + column.ColumnName + ", " + text + ", already exists.";
							e.Valid = false;
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Call from ITableAdapter.ExtendRow - validate max lengths
		/// </summary>
		/// <param name="row">The row being extended</param>
		public static void ValidateRow ( DataRow row ) {
			// Only rows with a pending proposed version are checked. Deleted rows are skipped.
			if (row.RowState == DataRowState.Deleted || !row.HasVersion(DataRowVersion.Proposed)) {
				return;
			}
			foreach (DataColumn column in row.Table.Columns) {
				// Strings are measured in characters and byte arrays in bytes. Values of other
				// types are not checked.
				if (column.MaxLength >= 0) {
					object value = row[column, DataRowVersion.Proposed];
					if (value == null || value == DBNull.Value) {
						continue;
					}
					string error = "The length of the field, " + column.ColumnName + ",  must not exceed " + column.MaxLength;
					if (value is string && ((string)value).Length > column.MaxLength) {
						error += " characters.";
					} else if (value is byte [] && ((byte [])value).Length > column.MaxLength) {
						error += " bytes.";
					} else {
						continue;
					}
					if (error != null) {
						// The first oversized column throws, and later columns are not examined.
						throw new MaxLengthValidationException(error, row, column, value);
					}
				}
			}
		}

		/// <summary>
		/// Figures out the editors to apply to each row based on data type.
		/// </summary>
		/// <param name="grid">The grid to justify rows for</param>
		/// <param name="columns">The columns collection</param>
		/// <param name="rows">The array of rows (may be sub rows)</param>
		private void JustifyRows ( VGridControl grid, DataColumnCollection columns, VGridRows rows, EventHandler checkChangedEventHandler ) {
			foreach (BaseRow row in rows) {
				// Editor rows that already have an editor are left alone. Category rows recurse,
				// so nested rows are handled too.
				if (row is EditorRow && row.Properties.RowEdit == null) {
					Type type = null;
					switch (row.Properties.UnboundType) {
					case DevExpress.Data.UnboundColumnType.Bound:
						// Bound rows take their type from the table column. Unbound types not
						// listed leave type null, and no editor is assigned.
						type = columns[row.Properties.FieldName].DataType;
						break;
					case DevExpress.Data.UnboundColumnType.Boolean:
						type = typeof(Boolean);
						break;
					case DevExpress.Data.UnboundColumnType.String:
						type = typeof(String);
						break;
					case DevExpress.Data.UnboundColumnType.Integer:
						type = typeof(Int32);
						break;
					case DevExpress.Data.UnboundColumnType.Decimal:
						type = typeof(Decimal);
						break;
					}
					if (type == typeof(Boolean)) {
						// Only check editors commit on change. Text editors commit through
						// ValidatingEditor.
						row.Properties.RowEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
						((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)row.Properties.RowEdit).CheckedChanged += checkChangedEventHandler;
					} else if (type == typeof(String) || type == typeof(Int32) || type == typeof(Decimal)) {
						row.Properties.RowEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
					}
					if (row.Properties.RowEdit != null) {
						// New editors are added to the grid's repository items alongside the row
						// assignment.
						grid.RepositoryItems.Add(row.Properties.RowEdit);
					}
				} else if (row is CategoryRow) {
					JustifyRows(grid, columns, row.ChildRows, checkChangedEventHandler);
				}
			}
		}
		#endregion

		private System.ComponentModel.IContainer components;

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing ) {
			// components owns the refresh timer, so disposing it disposes the timer.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// refreshTimer
			// 
			this.refreshTimer.Interval = 3000;
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			// 
			// ViewBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ViewBase";
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Runs on the UI thread. The refreshing flag makes RefreshView calls made by handlers
		/// return early. Handler exceptions are logged and not rethrown. The finally always clears
		/// the flag and restores the timer from autoRefresh, so a failing refresh does not stop
		/// auto-refresh.
		/// </summary>
		private void refreshingView () {
			try {
				refreshing = true;
				ViewRefreshing(this, new System.EventArgs());
			} catch (Exception x) {
				logger.Error("RefreshView", x);
			} finally {
				refreshing = false;
				refreshTimer.Enabled = autoRefresh;
			}
		}
	}
}
