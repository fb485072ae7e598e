// Stand-in for the DevExpress WinForms suite, which can't be had here: the grid view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum NewItemRowPosition
	{
		None,
		Top,
		Bottom
	}

	public enum DrawFocusRectStyle
	{
		None,
		CellFocus,
		RowFocus
	}

	public class GridOptionsView
	{
		public bool ShowGroupPanel { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
		public bool ShowHorzLines { get; set; } = true;
		public bool ShowVertLines { get; set; } = true;
		public bool ShowDetailButtons { get; set; } = true;
		public bool ShowColumnHeaders { get; set; } = true;
		public bool ShowPreviewLines { get; set; } = true;
		public bool ColumnAutoWidth { get; set; } = true;
		public bool ShowGroupExpandCollapseButtons { get; set; } = true;
		public NewItemRowPosition NewItemRowPosition { get; set; }
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
	}

	public class GridOptionsSelection
	{
		/// <summary>
		/// Nothing in this stub reads this flag, so the focused cell is drawn like the rest of its
		/// full-row selection; in DevExpress it gives the focused cell an appearance of its own.
		/// </summary>
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		public bool MultiSelect { get; set; }
	}

	public class GridOptionsBehavior
	{
		public bool Editable { get; set; } = true;
		public bool ReadOnly { get; set; }
	}

	public class GridOptionsNavigation
	{
		/// <summary>
		/// Nothing in this stub reads this flag, so rows that other code adds to the data source
		/// are never focused, whatever it holds; in DevExpress, setting it focuses such rows as
		/// they are added.
		/// </summary>
		public bool AutoFocusNewRow { get; set; }
	}

	public class GridViewAppearances
	{
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
	}

	public class RowCellStyleEventArgs : EventArgs
	{
		internal RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			Appearance = appearance;
		}

		public int RowHandle { get; private set; }
		public GridColumn Column { get; private set; }
		public object CellValue { get; private set; }
		public AppearanceObject Appearance { get; private set; }
	}

	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

	public class RowStyleEventArgs : EventArgs
	{
		internal RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
		{
			RowHandle = rowHandle;
			Appearance = appearance;
		}

		public int RowHandle { get; private set; }
		public AppearanceObject Appearance { get; private set; }
	}

	public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

	public class InitNewRowEventArgs : EventArgs
	{
		internal InitNewRowEventArgs(int rowHandle)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; private set; }
	}

	public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

	public class FilterPopupCheckedListBoxEventArgs : EventArgs
	{
		internal FilterPopupCheckedListBoxEventArgs(GridColumn column, CheckedComboBoxEdit checkedComboBox)
		{
			Column = column;
			CheckedComboBox = checkedComboBox;
		}

		public GridColumn Column { get; private set; }
		public CheckedComboBoxEdit CheckedComboBox { get; private set; }
	}

	public delegate void FilterPopupCheckedListBoxEventHandler(object sender, FilterPopupCheckedListBoxEventArgs e);

	/// <summary>
	/// The rows of the data source as a table. Row handles are the positions of the rows shown
	/// (after filtering and sorting); GridControl.NewItemRowHandle is the row for new records.
	/// </summary>
	public class GridView : ColumnView
	{
		private IList list;
		private CurrencyManager currency;
		private bool syncingPosition;
		private PropertyDescriptorCollection properties;
		private List<int> rows = new List<int>();
		private readonly List<GridColumnSortInfo> sorting = new List<GridColumnSortInfo>();
		private DataGridView grid;
		private bool rowModified;
		private bool refreshing;
		private int lastFocused = GridControl.InvalidRowHandle;
		private GridColumn editorColumn;
		private int editorRow;
		private string activeFilterString;

		public event SelectionChangedEventHandler SelectionChanged;
		public event ValidateRowEventHandler ValidateRow;
		public event CustomColumnDataEventHandler CustomUnboundColumnData;
		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event InvalidRowExceptionEventHandler InvalidRowException;
		public event InitNewRowEventHandler InitNewRow;
		public event RowStyleEventHandler RowStyle;
		public event FilterPopupCheckedListBoxEventHandler ShowFilterPopupCheckedListBox;
		public event RowCellStyleEventHandler RowCellStyle;
		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event EventHandler RowCountChanged;
		public event RowFilterEventHandler CustomRowFilter;
		public event BaseContainerValidateEditorEventHandler ValidatingEditor;
		public event CustomColumnSortEventHandler CustomColumnSort;

		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public GridColumnCollection Columns { get; } = new GridColumnCollection();
		/// <summary>
		/// Rebind reads this once, copying it into the private sorting list only while that list is
		/// empty, and header clicks change only that list. Later edits to SortInfo therefore don't
		/// re-sort, and SortInfo doesn't show a clicked sort. In DevExpress, SortInfo is the view's
		/// live sort, and editing it re-sorts the rows.
		/// </summary>
		public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
		public string NewItemRowText { get; set; } = "Click here to add a new row";
		public DrawFocusRectStyle FocusRectStyle { get; set; }
		public ScrollVisibility HorzScrollVisibility { get; set; }
		/// <summary>
		/// This stub sets this only for repository editors that ShowEditor places over the cell. It
		/// stays null while a plain text or check cell is edited by the DataGridView itself. In
		/// DevExpress, it holds the in-place editor of whatever cell is being edited.
		/// </summary>
		public BaseEdit ActiveEditor { get; private set; }
		public bool HasColumnErrors { get; private set; }

		private bool HasNewItemRow
		{
			get { return OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; }
		}

		/// <summary>
		/// The row-filter expression (DataView syntax) applied to DataRowView rows.
		/// </summary>
		public string ActiveFilterString
		{
			get { return activeFilterString ?? ""; }
			set
			{
				// This stub filters only lists of DataRowView rows, passing the string to
				// DataTable.Select. Any other list is left unfiltered. DevExpress parses the
				// string in its own criteria language and filters any data source.
				activeFilterString = value;
				RefreshData();
			}
		}

		#region Binding

		internal override void Rebind()
		{
			if (GridControl == null)
				return;
			if (grid == null)
				AttachGrid(GridControl.Grid);
			IBindingList old = list as IBindingList;
			if (old != null)
				old.ListChanged -= OnListChanged;
			list = GridControl.DataSource == null ? null : ListBindingHelper.GetList(GridControl.DataSource) as IList;
			properties = list == null ? null : ListBindingHelper.GetListItemProperties(list);
			// A view without columns shows every field of its data source, as the real one does.
			if (Columns.Count == 0 && properties != null)
				foreach (PropertyDescriptor property in properties)
					Columns.Add(new GridColumn { FieldName = property.Name, Visible = true });
			IBindingList bindingList = list as IBindingList;
			if (bindingList != null)
				bindingList.ListChanged += OnListChanged;
			if (sorting.Count == 0)
				sorting.AddRange(SortInfo);
			BuildColumns();
			RefreshData();
			if (currency != null)
				currency.PositionChanged -= OnPositionChanged;
			currency = GridControl.DataSource != null && GridControl.BindingContext != null
				? GridControl.BindingContext[GridControl.DataSource] as CurrencyManager : null;
			if (currency != null)
			{
				currency.PositionChanged += OnPositionChanged;
				OnPositionChanged(currency, EventArgs.Empty);
			}
		}

		internal override void RefreshDataSource()
		{
			if (grid == null)
				Rebind();
			else
				RefreshData();
		}

		/// <summary>
		/// Focuses the row of the list's current record, as the grid follows its binding source.
		/// </summary>
		private void OnPositionChanged(object sender, EventArgs e)
		{
			if (syncingPosition || refreshing || currency.Position < 0)
				return;
			int handle = rows.IndexOf(currency.Position);
			if (handle >= 0 && handle != FocusedRowHandle)
			{
				SetCurrentRow(handle);
				CheckFocusedRow();
			}
		}

		private void AttachGrid(DataGridView view)
		{
			grid = view;
			grid.VirtualMode = true;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToResizeRows = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
			grid.BackgroundColor = SystemColors.Window;
			grid.CellValueNeeded += OnCellValueNeeded;
			grid.CellValuePushed += OnCellValuePushed;
			grid.CellFormatting += OnCellFormatting;
			grid.CellBeginEdit += OnCellBeginEdit;
			grid.CurrentCellDirtyStateChanged += delegate
			{
				if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewCheckBoxCell)
					grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			};
			grid.RowValidating += OnRowValidating;
			// Focus moving out of the grid ends the row being edited, which the data then holds.
			grid.Leave += delegate
			{
				if (!refreshing)
					UpdateCurrentRow();
			};
			grid.SelectionChanged += delegate
			{
				if (!refreshing && SelectionChanged != null)
					SelectionChanged(this, new SelectionChangedEventArgs());
			};
			grid.CurrentCellChanged += delegate
			{
				RemoveEditor();
				if (refreshing)
					return;
				// The row left ends, as the real grid ends it when its focused row changes (Mono's
				// grid raises no RowValidating, and RowLeave on every cell move); the list's refresh
				// then focuses the first row, not the new-item row moved to.
				int focused = FocusedRowHandle;
				if (rowModified && IsDataRow(lastFocused) && focused != lastFocused && ValidateFocused(lastFocused) && IsNewItemRow(focused))
					SetCurrentRow(focused);
				CheckFocusedRow();
			};
			grid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
			grid.MouseMove += delegate(object sender, MouseEventArgs e) { RaiseMouseMove(e); };
			grid.MouseUp += delegate(object sender, MouseEventArgs e) { RaiseMouseUp(e); };
			grid.KeyUp += delegate(object sender, KeyEventArgs e) { RaiseKeyUp(e); };
			grid.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
		}

		private void BuildColumns()
		{
			grid.Columns.Clear();
			List<GridColumn> shown = new List<GridColumn>();
			foreach (GridColumn column in Columns)
				if (column.Visible)
					shown.Add(column);
			shown.Sort(delegate(GridColumn a, GridColumn b) { return a.VisibleIndex.CompareTo(b.VisibleIndex); });
			foreach (GridColumn column in shown)
			{
				DataGridViewColumn gridColumn = IsCheckColumn(column) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
				gridColumn.Tag = column;
				gridColumn.HeaderText = column.OptionsColumn.ShowCaption ? (column.Caption ?? column.FieldName) : "";
				gridColumn.Width = Math.Max(column.Width, column.MinWidth);
				gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
				gridColumn.ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
				gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
				gridColumn.ToolTipText = column.ToolTip;
				gridColumn.Resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
				if (OptionsView.ColumnAutoWidth && !column.OptionsColumn.FixedWidth)
					gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				grid.Columns.Add(gridColumn);
			}
			grid.MultiSelect = OptionsSelection.MultiSelect;
			grid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
			grid.RowHeadersVisible = OptionsView.ShowIndicator;
			grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
			grid.CellBorderStyle = OptionsView.ShowHorzLines && OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.Single
				: OptionsView.ShowHorzLines ? DataGridViewCellBorderStyle.SingleHorizontal
				: OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
			grid.ScrollBars = HorzScrollVisibility == ScrollVisibility.Never ? ScrollBars.Vertical : ScrollBars.Both;
			// Only the back color of this appearance is applied, and only when BuildColumns runs.
			// Its fore color and font are ignored here, while DevExpress draws selected rows with
			// all of them.
			if (!Appearance.SelectedRow.BackColor.IsEmpty)
				grid.DefaultCellStyle.SelectionBackColor = Appearance.SelectedRow.BackColor;
		}

		private bool IsCheckColumn(GridColumn column)
		{
			if (column.ColumnEdit != null)
				return column.ColumnEdit is RepositoryItemCheckEdit;
			PropertyDescriptor property = GetProperty(column);
			return column.UnboundType == UnboundColumnType.Boolean || (property != null && property.PropertyType == typeof(bool));
		}

		private PropertyDescriptor GetProperty(GridColumn column)
		{
			return properties == null || column.IsUnbound || column.FieldName == null ? null : properties.Find(column.FieldName, true);
		}

		private PropertyDescriptor GetProperty(string fieldName)
		{
			return properties == null || fieldName == null ? null : properties.Find(fieldName, true);
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (refreshing || grid == null)
				return;
			if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0)
			{
				int handle = rows.IndexOf(e.NewIndex);
				if (handle >= 0 && handle < grid.RowCount)
					grid.InvalidateRow(handle);
				return;
			}
			// A binding source given another list or member has other item properties.
			if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
				properties = ListBindingHelper.GetListItemProperties(list);
			if (grid.InvokeRequired)
				grid.BeginInvoke(new MethodInvoker(RefreshData));
			else
				RefreshData();
			// The first row of an empty list becomes current, and .NET's currency manager says
			// so with CurrentChanged; Mono's moves without it, and a refresh raises it.
			if (e.ListChangedType == ListChangedType.ItemAdded && list.Count == 1 && currency != null)
				currency.Refresh();
		}

		/// <summary>
		/// Reads the rows of the data source again: filter, sort, show.
		/// </summary>
		public void RefreshData()
		{
			if (grid == null)
				return;
			int focusedIndex = FocusedRowHandle >= 0 && FocusedRowHandle < rows.Count ? rows[FocusedRowHandle] : -1;
			int oldCount = rows.Count;
			List<int> shown = new List<int>();
			if (list != null)
			{
				HashSet<object> allowed = GetFilterStringRows();
				for (int i = 0; i < list.Count; i++)
					if (IsRowShown(i, allowed))
						shown.Add(i);
			}
			if (sorting.Count > 0)
				shown.Sort(CompareRows);
			refreshing = true;
			try
			{
				rows = shown;
				RemoveEditor();
				grid.RowCount = 0;
				// Mono's grid takes no rows before it has columns.
				grid.RowCount = grid.ColumnCount == 0 ? 0 : rows.Count + (HasNewItemRow ? 1 : 0);
				int handle = focusedIndex >= 0 ? rows.IndexOf(focusedIndex) : -1;
				if (handle < 0 && rows.Count > 0)
					handle = 0;
				SetCurrentRow(handle);
				grid.Invalidate();
			}
			finally
			{
				refreshing = false;
			}
			if (oldCount != rows.Count && RowCountChanged != null)
				RowCountChanged(this, EventArgs.Empty);
			CheckFocusedRow();
		}

		private HashSet<object> GetFilterStringRows()
		{
			if (string.IsNullOrEmpty(activeFilterString) || list == null || list.Count == 0)
				return null;
			DataRowView first = list[0] as DataRowView;
			if (first == null)
				return null;
			HashSet<object> allowed = new HashSet<object>();
			foreach (DataRow row in first.Row.Table.Select(activeFilterString))
				allowed.Add(row);
			return allowed;
		}

		private bool IsRowShown(int index, HashSet<object> allowed)
		{
			DataRowView rowView = list[index] as DataRowView;
			if (allowed != null && rowView != null && !allowed.Contains(rowView.Row))
				return false;
			if (CustomRowFilter != null)
			{
				RowFilterEventArgs e = new RowFilterEventArgs(index);
				CustomRowFilter(this, e);
				if (e.Handled)
					return e.Visible;
			}
			foreach (GridColumn column in Columns)
				if (column.FilterValues != null && !column.FilterValues.Contains(GetDisplayText(-1, index, column, GetListValue(index, column))))
					return false;
			return true;
		}

		private int CompareRows(int a, int b)
		{
			foreach (GridColumnSortInfo info in sorting)
			{
				// A column whose field the list lacks (a binding source between lists) has no
				// values to sort by.
				if (!info.Column.IsUnbound && GetProperty(info.Column) == null)
					continue;
				int result;
				if (CustomColumnSort != null && info.Column.SortMode == ColumnSortMode.Custom)
				{
					CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(info.Column, a, b);
					CustomColumnSort(this, e);
					result = e.Result;
				}
				else if (info.Column.SortMode == ColumnSortMode.DisplayText)
					result = string.Compare(GetDisplayText(-1, a, info.Column, GetListValue(a, info.Column)),
						GetDisplayText(-1, b, info.Column, GetListValue(b, info.Column)), StringComparison.CurrentCultureIgnoreCase);
				else
					result = CompareValues(GetListValue(a, info.Column), GetListValue(b, info.Column));
				if (result != 0)
					return info.SortOrder == ColumnSortOrder.Descending ? -result : result;
			}
			return a.CompareTo(b);
		}

		private static int CompareValues(object x, object y)
		{
			if (x == null || x == DBNull.Value)
				return y == null || y == DBNull.Value ? 0 : -1;
			if (y == null || y == DBNull.Value)
				return 1;
			if (x is string && y is string)
				return string.Compare((string)x, (string)y, StringComparison.CurrentCultureIgnoreCase);
			IComparable comparable = x as IComparable;
			if (comparable != null && x.GetType() == y.GetType())
				return comparable.CompareTo(y);
			return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase);
		}

		private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (column == null || e.Button != MouseButtons.Left || column.OptionsColumn.AllowSort == DefaultBoolean.False)
				return;
			ColumnSortOrder order = ColumnSortOrder.Ascending;
			if (sorting.Count > 0 && sorting[0].Column == column && sorting[0].SortOrder == ColumnSortOrder.Ascending)
				order = ColumnSortOrder.Descending;
			sorting.Clear();
			sorting.Add(new GridColumnSortInfo(column, order));
			foreach (DataGridViewColumn each in grid.Columns)
				each.HeaderCell.SortGlyphDirection = each.Tag == column
					? (order == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending) : SortOrder.None;
			RefreshData();
		}

		#endregion

		#region Values

		private object GetListValue(int listIndex, GridColumn column)
		{
			if (list == null || listIndex < 0 || listIndex >= list.Count)
				return null;
			object row = list[listIndex];
			if (column.IsUnbound)
			{
				if (CustomUnboundColumnData == null)
					return null;
				CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, listIndex, row, null, true);
				CustomUnboundColumnData(this, e);
				return e.Value;
			}
			PropertyDescriptor property = GetProperty(column);
			if (property == null)
				return null;
			object value = property.GetValue(row);
			return value == DBNull.Value ? null : value;
		}

		private string GetDisplayText(int rowHandle, int listIndex, GridColumn column, object value)
		{
			string text = column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value) : column.DisplayFormat.Format(value);
			if (CustomColumnDisplayText != null)
			{
				CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(column, rowHandle, listIndex, value, text);
				CustomColumnDisplayText(this, e);
				text = e.DisplayText;
			}
			return text;
		}

		private bool IsDataRow(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < rows.Count;
		}

		public object GetRow(int rowHandle)
		{
			return IsDataRow(rowHandle) && list != null ? list[rows[rowHandle]] : null;
		}

		public DataRow GetDataRow(int rowHandle)
		{
			DataRowView view = GetRow(rowHandle) as DataRowView;
			return view == null ? null : view.Row;
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			return IsDataRow(rowHandle) ? GetListValue(rows[rowHandle], column) : null;
		}

		public void SetRowCellValue(int rowHandle, string fieldName, object value)
		{
			GridColumn column = Columns[fieldName];
			SetRowCellValue(rowHandle, column, fieldName, value);
		}

		private void SetRowCellValue(int rowHandle, GridColumn column, string fieldName, object value)
		{
			if (!IsDataRow(rowHandle))
				return;
			int listIndex = rows[rowHandle];
			object row = list[listIndex];
			if (column != null && column.IsUnbound)
			{
				if (CustomUnboundColumnData != null)
					CustomUnboundColumnData(this, new CustomColumnDataEventArgs(column, listIndex, row, value, false));
			}
			else
			{
				PropertyDescriptor property = GetProperty(column != null ? column.FieldName : fieldName);
				if (property == null)
					return;
				if (value == null && row is DataRowView)
					value = DBNull.Value;
				else if (value != null && value != DBNull.Value && !property.PropertyType.IsInstanceOfType(value))
				{
					Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
					value = target == typeof(Guid) ? (object)new Guid(value.ToString()) : Convert.ChangeType(value, target);
				}
				property.SetValue(row, value);
			}
			rowModified = true;
			if (rowHandle < grid.RowCount)
				grid.InvalidateRow(rowHandle);
		}

		public int GetDataSourceRowIndex(int rowHandle)
		{
			return IsDataRow(rowHandle) ? rows[rowHandle] : -1;
		}

		public int ViewRowHandleToDataSourceIndex(int rowHandle)
		{
			return GetDataSourceRowIndex(rowHandle);
		}

		public int GetRowHandle(int dataSourceIndex)
		{
			int handle = rows.IndexOf(dataSourceIndex);
			return handle >= 0 ? handle : GridControl.InvalidRowHandle;
		}

		public int GetVisibleIndex(int rowHandle)
		{
			return IsDataRow(rowHandle) ? rowHandle : -1;
		}

		public int GetVisibleRowHandle(int visibleIndex)
		{
			return IsDataRow(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle;
		}

		public bool IsNewItemRow(int rowHandle)
		{
			return rowHandle == GridControl.NewItemRowHandle;
		}

		public int RowCount
		{
			get { return rows.Count; }
		}

		public int DataRowCount
		{
			get { return rows.Count; }
		}

		public string GetFocusedDisplayText()
		{
			int handle = FocusedRowHandle;
			GridColumn column = FocusedColumn;
			return IsDataRow(handle) && column != null ? GetDisplayText(handle, rows[handle], column, GetListValue(rows[handle], column)) : "";
		}

		#endregion

		#region Focus and selection

		private void SetCurrentRow(int handle)
		{
			if (grid == null || grid.ColumnCount == 0)
				return;
			int gridRow = handle == GridControl.NewItemRowHandle ? rows.Count : handle;
			if (gridRow >= 0 && gridRow < grid.RowCount)
			{
				int columnIndex = grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : FirstVisibleColumn();
				if (columnIndex >= 0)
				{
					grid.CurrentCell = grid.Rows[gridRow].Cells[columnIndex];
					grid.ClearSelection();
					grid.Rows[gridRow].Selected = true;
				}
			}
		}

		private int FirstVisibleColumn()
		{
			foreach (DataGridViewColumn column in grid.Columns)
				if (column.Visible)
					return column.Index;
			return -1;
		}

		public int FocusedRowHandle
		{
			get
			{
				if (grid == null || grid.CurrentCell == null)
					return GridControl.InvalidRowHandle;
				int row = grid.CurrentCell.RowIndex;
				return row == rows.Count ? GridControl.NewItemRowHandle : row;
			}
			set
			{
				SetCurrentRow(value);
				CheckFocusedRow();
			}
		}

		public GridColumn FocusedColumn
		{
			get { return grid == null || grid.CurrentCell == null ? null : grid.Columns[grid.CurrentCell.ColumnIndex].Tag as GridColumn; }
			set
			{
				if (grid == null || grid.CurrentCell == null)
					return;
				foreach (DataGridViewColumn column in grid.Columns)
					if (column.Tag == value)
						grid.CurrentCell = grid.Rows[grid.CurrentCell.RowIndex].Cells[column.Index];
			}
		}

		private void CheckFocusedRow()
		{
			int focused = FocusedRowHandle;
			if (focused == lastFocused)
				return;
			int previous = lastFocused;
			lastFocused = focused;
			// A currency manager that has not yet seen its list shrink keeps its own place (Mono's
			// hears a binding source's new list after the grid does).
			if (currency != null && IsDataRow(focused) && rows[focused] < currency.Count && currency.Position != rows[focused] && currency.Position < currency.Count)
			{
				syncingPosition = true;
				try
				{
					currency.Position = rows[focused];
				}
				finally
				{
					syncingPosition = false;
				}
			}
			if (FocusedRowChanged != null)
				FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, focused));
		}

		public int[] GetSelectedRows()
		{
			List<int> selected = new List<int>();
			if (grid != null)
				foreach (DataGridViewRow row in grid.SelectedRows)
					if (row.Index < rows.Count)
						selected.Add(row.Index);
			selected.Sort();
			return selected.ToArray();
		}

		public int SelectedRowsCount
		{
			get { return GetSelectedRows().Length; }
		}

		public void SelectRow(int rowHandle)
		{
			if (IsDataRow(rowHandle))
				grid.Rows[rowHandle].Selected = true;
		}

		public void SelectAll()
		{
			if (grid != null && grid.MultiSelect)
				grid.SelectAll();
		}

		public void ClearSelection()
		{
			if (grid != null)
				grid.ClearSelection();
		}

		public void InvertRowSelection(int rowHandle)
		{
			if (IsDataRow(rowHandle))
				grid.Rows[rowHandle].Selected = !grid.Rows[rowHandle].Selected;
		}

		public bool IsRowSelected(int rowHandle)
		{
			return IsDataRow(rowHandle) && grid.Rows[rowHandle].Selected;
		}

		public void MakeRowVisible(int rowHandle)
		{
			// This always scrolls so the row becomes the first one shown, even if it is already
			// visible. DevExpress scrolls only when the row is out of view.
			if (IsDataRow(rowHandle))
				grid.FirstDisplayedScrollingRowIndex = rowHandle;
		}

		public void RefreshRow(int rowHandle)
		{
			if (grid != null && IsDataRow(rowHandle))
				grid.InvalidateRow(rowHandle);
		}

		public void BestFitColumns()
		{
			if (grid != null)
				grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		}

		/// <summary>
		/// What lies at the point (in the grid's coordinates).
		/// </summary>
		public GridHitInfo CalcHitInfo(Point point)
		{
			if (grid == null)
				return new GridHitInfo(null, false, GridControl.InvalidRowHandle);
			DataGridView.HitTestInfo hit = grid.HitTest(point.X, point.Y);
			GridColumn column = hit.ColumnIndex >= 0 ? grid.Columns[hit.ColumnIndex].Tag as GridColumn : null;
			int handle = hit.RowIndex < 0 ? GridControl.InvalidRowHandle : hit.RowIndex == rows.Count ? GridControl.NewItemRowHandle : hit.RowIndex;
			return new GridHitInfo(column, hit.Type == DataGridViewHitTestType.Cell, handle);
		}

		#endregion

		#region Editing

		private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (e.RowIndex == rows.Count)
			{
				e.Value = e.ColumnIndex == FirstVisibleColumn() && !(grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) ? NewItemRowText : null;
				return;
			}
			if (column == null || e.RowIndex >= rows.Count)
				return;
			object value = GetListValue(rows[e.RowIndex], column);
			if (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
				e.Value = value is bool && (bool)value;
			else
				e.Value = GetDisplayText(e.RowIndex, rows[e.RowIndex], column, value);
		}

		private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (column == null || e.RowIndex >= rows.Count)
				return;
			object value = e.Value;
			if (ValidatingEditor != null)
			{
				BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(value);
				ValidatingEditor(this, args);
				if (!args.Valid)
				{
					HasColumnErrors = true;
					MessageBox.Show(grid, args.ErrorText ?? "Invalid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				value = args.Value;
			}
			HasColumnErrors = false;
			try
			{
				SetRowCellValue(e.RowIndex, column, column.FieldName, value);
			}
			catch (Exception ex)
			{
				MessageBox.Show(grid, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= rows.Count)
			{
				if (e.RowIndex == rows.Count)
					e.CellStyle.ForeColor = SystemColors.GrayText;
				return;
			}
			GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			AppearanceObject appearance = new AppearanceObject();
			if (RowStyle != null)
				RowStyle(this, new RowStyleEventArgs(e.RowIndex, appearance));
			if (RowCellStyle != null && column != null)
				RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, column, GetListValue(rows[e.RowIndex], column), appearance));
			if (column != null)
			{
				// Only the cell appearance's back color and font are copied, so a column's
				// AppearanceCell.ForeColor has no effect in this stub. DevExpress applies the fore
				// color as well.
				if (!column.AppearanceCell.BackColor.IsEmpty)
					e.CellStyle.BackColor = column.AppearanceCell.BackColor;
				if (column.AppearanceCell.Font != null)
					e.CellStyle.Font = column.AppearanceCell.Font;
			}
			if (!appearance.BackColor.IsEmpty)
				e.CellStyle.BackColor = appearance.BackColor;
			if (!appearance.ForeColor.IsEmpty)
				e.CellStyle.ForeColor = appearance.ForeColor;
			if (appearance.Font != null)
				e.CellStyle.Font = appearance.Font;
		}

		private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (e.RowIndex == rows.Count)
			{
				e.Cancel = true;
				AddNewRow();
				// The new record's cell is edited in its place, and takes the key that began it.
				if (IsDataRow(FocusedRowHandle))
				{
					FocusedColumn = grid.Columns[e.ColumnIndex].Tag as GridColumn;
					grid.BeginEdit(true);
				}
				return;
			}
			GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (column != null && column.ColumnEdit != null && !(column.ColumnEdit is RepositoryItemCheckEdit)
				&& !(column.ColumnEdit.GetType() == typeof(RepositoryItemTextEdit)))
			{
				e.Cancel = true;
				ShowEditor();
			}
		}

		/// <summary>
		/// Opens the focused cell's editor over the cell.
		/// </summary>
		public void ShowEditor()
		{
			int handle = FocusedRowHandle;
			GridColumn column = FocusedColumn;
			if (IsNewItemRow(handle))
			{
				// Editing the new-item row starts a new record, as OnCellBeginEdit does.
				AddNewRow();
				handle = FocusedRowHandle;
			}
			if (grid == null || !IsDataRow(handle) || column == null || grid.ReadOnly || grid.CurrentCell.ReadOnly)
				return;
			if (column.ColumnEdit == null || column.ColumnEdit is RepositoryItemCheckEdit || column.ColumnEdit.GetType() == typeof(RepositoryItemTextEdit))
			{
				grid.BeginEdit(true);
				return;
			}
			RemoveEditor();
			BaseEdit editor = column.ColumnEdit.CreateEditor();
			editor.EditValue = GetRowCellValue(handle, column);
			editor.Bounds = grid.GetCellDisplayRectangle(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex, false);
			editorColumn = column;
			editorRow = handle;
			editor.EditValueChanged += delegate
			{
				if (ActiveEditor == editor)
					PostEditor(editor);
			};
			// Enter and Escape close the editor from any of its parts (its text, or a button that
			// was clicked), before the grid around it takes them as its own dialog keys.
			KeyEventHandler closeOnKey = delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
				{
					RemoveEditor();
					grid.Focus();
					// Enter in a new record adds it to the list, as the real grid's new-item row does.
					DataRowView row = GetRow(handle) as DataRowView;
					if (e.KeyCode == Keys.Enter && row != null && row.IsNew)
						UpdateCurrentRow();
				}
			};
			Action<Control> hookKeys = null;
			hookKeys = delegate(Control part)
			{
				foreach (Control inner in part.Controls)
				{
					inner.PreviewKeyDown += delegate(object sender, PreviewKeyDownEventArgs e) { e.IsInputKey |= e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape; };
					inner.KeyDown += closeOnKey;
					hookKeys(inner);
				}
			};
			hookKeys(editor);
			ActiveEditor = editor;
			grid.Controls.Add(editor);
			editor.Focus();
		}

		private void PostEditor(BaseEdit editor)
		{
			// A chosen item (a combo's ListBoxItem) is stored as ParseEditValue makes it.
			RepositoryItemTextEdit item = editor.Properties as RepositoryItemTextEdit;
			object value = item != null ? item.Parse(editor, editor.EditValue) : editor.EditValue;
			if (ValidatingEditor != null)
			{
				BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(value);
				ValidatingEditor(this, args);
				if (!args.Valid)
				{
					HasColumnErrors = true;
					MessageBox.Show(grid, args.ErrorText ?? "Invalid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				value = args.Value;
			}
			HasColumnErrors = false;
			SetRowCellValue(editorRow, editorColumn, editorColumn.FieldName, value);
		}

		private void RemoveEditor()
		{
			BaseEdit editor = ActiveEditor;
			if (editor == null)
				return;
			ActiveEditor = null;
			if (editor is PopupBaseEdit)
				((PopupBaseEdit)editor).ClosePopup();
			grid.Controls.Remove(editor);
			editor.Dispose();
		}

		/// <summary>
		/// Ends cell editing, keeping the value.
		/// </summary>
		public void CloseEditor()
		{
			if (ActiveEditor != null)
			{
				// Only an edited value is posted: the row may have been changed since the editor
				// opened (a popup's own handler writes it).
				if (ActiveEditor.IsModified)
					PostEditor(ActiveEditor);
				RemoveEditor();
			}
			if (grid != null && grid.IsCurrentCellInEditMode)
				grid.EndEdit();
		}

		/// <summary>
		/// Ends the editing of the focused row: the row is validated and its changes kept.
		/// </summary>
		public void UpdateCurrentRow()
		{
			CloseEditor();
			int handle = FocusedRowHandle;
			if (IsDataRow(handle))
				ValidateFocused(handle);
		}

		private void OnRowValidating(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (refreshing || !rowModified || e.RowIndex >= rows.Count)
				return;
			if (!ValidateFocused(e.RowIndex))
				e.Cancel = true;
		}

		/// <summary>
		/// Validates the row and ends its edit, so the list holds it; a row the list refuses (a
		/// column that needs a value) is invalid too.
		/// </summary>
		private bool ValidateFocused(int rowHandle)
		{
			ValidateRowEventArgs args = new ValidateRowEventArgs(GetRow(rowHandle));
			if (ValidateRow != null)
				ValidateRow(this, args);
			DataRowView view = GetRow(rowHandle) as DataRowView;
			try
			{
				if (args.Valid && view != null && view.IsEdit)
					view.EndEdit();
			}
			catch (DataException e)
			{
				args.Valid = false;
				args.ErrorText = e.Message;
			}
			if (args.Valid)
			{
				rowModified = false;
				return true;
			}
			InvalidRowExceptionEventArgs invalid = new InvalidRowExceptionEventArgs(args.ErrorText);
			if (InvalidRowException != null)
				InvalidRowException(this, invalid);
			switch (invalid.ExceptionMode)
			{
				case ExceptionMode.Ignore:
					if (view != null)
						view.CancelEdit();
					rowModified = false;
					return true;
				case ExceptionMode.NoAction:
					return false;
				default:
					MessageBox.Show(grid, args.ErrorText ?? "The row is not valid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
			}
		}

		/// <summary>
		/// Adds a new row to the data source and focuses it.
		/// </summary>
		public void AddNewRow()
		{
			IBindingList bindingList = list as IBindingList;
			if (bindingList == null || !bindingList.AllowNew)
				return;
			object item = bindingList.AddNew();
			RefreshData();
			int handle = rows.IndexOf(list.IndexOf(item));
			if (handle < 0)
				return;
			SetCurrentRow(handle);
			rowModified = true;
			// In this stub the new record is already a data row, so InitNewRow gets its ordinary
			// row handle. In DevExpress, the row added by AddNewRow keeps
			// GridControl.NewItemRowHandle until it is posted, and that is the handle InitNewRow
			// receives.
			if (InitNewRow != null)
				InitNewRow(this, new InitNewRowEventArgs(handle));
			grid.InvalidateRow(handle);
			CheckFocusedRow();
		}

		/// <summary>
		/// Deletes the selected rows from the data source.
		/// </summary>
		public void DeleteSelectedRows()
		{
			int[] selected = GetSelectedRows();
			List<int> indexes = new List<int>();
			foreach (int handle in selected)
				indexes.Add(rows[handle]);
			indexes.Sort();
			indexes.Reverse();
			refreshing = true;
			try
			{
				foreach (int index in indexes)
				{
					DataRowView view = list[index] as DataRowView;
					if (view != null)
						view.Delete();
					else
						list.RemoveAt(index);
				}
			}
			finally
			{
				refreshing = false;
			}
			rowModified = false;
			RefreshData();
		}

		#endregion

		/// <summary>
		/// Shows the column's filter popup: the values of the column, checked when shown.
		/// </summary>
		public void ShowFilterPopup(GridColumn column)
		{
			if (grid == null || list == null)
				return;
			CheckedComboBoxEdit edit = new CheckedComboBoxEdit();
			SortedSet<string> texts = new SortedSet<string>();
			for (int i = 0; i < list.Count; i++)
				texts.Add(GetDisplayText(-1, i, column, GetListValue(i, column)));
			foreach (string text in texts)
				edit.Properties.Items.Add(text, column.FilterValues == null || column.FilterValues.Contains(text));
			if (ShowFilterPopupCheckedListBox != null)
				ShowFilterPopupCheckedListBox(this, new FilterPopupCheckedListBoxEventArgs(column, edit));
			CheckedListBox box = new CheckedListBox();
			box.CheckOnClick = true;
			foreach (CheckedListBoxItem item in edit.Properties.Items)
				box.Items.Add(item, item.CheckState == CheckState.Checked);
			box.Size = new Size(200, Math.Min(15, Math.Max(1, box.Items.Count)) * box.ItemHeight + 8);
			ToolStripDropDown dropDown = new ToolStripDropDown();
			dropDown.Items.Add(new ToolStripControlHost(box));
			dropDown.Closed += delegate
			{
				HashSet<string> chosen = new HashSet<string>();
				bool all = true;
				for (int i = 0; i < box.Items.Count; i++)
				{
					if (box.GetItemChecked(i))
						chosen.Add(Convert.ToString(((CheckedListBoxItem)box.Items[i]).Value));
					else
						all = false;
				}
				column.FilterValues = all ? null : chosen;
				RefreshData();
			};
			int index = -1;
			foreach (DataGridViewColumn gridColumn in grid.Columns)
				if (gridColumn.Tag == column)
					index = gridColumn.Index;
			Rectangle header = index >= 0 ? grid.GetCellDisplayRectangle(index, -1, false) : Rectangle.Empty;
			dropDown.Show(grid, new Point(header.Left, header.Bottom));
		}
	}
}
