// Stand-in for the DevExpress WinForms suite, which can't be had here: the vertical grid and
// the property grid, a scrolling two-column property sheet on a DataGridView.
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
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
	/// <summary>
	/// Imitates the DevExpress vertical grid and property grid with a DataGridView that has a
	/// caption column and a value column. Rows appear as text, with indentation and "+"/"-" marks
	/// for their nesting, and they show only the current record of the bound list or the selected
	/// object. An editor opens over a clicked value. That editor is validated through
	/// ValidatingEditor and written back through property descriptors or CustomUnboundData. Row
	/// changes re-lay the whole sheet unless a BeginUpdate is pending.
	/// </summary>
	public enum LayoutViewStyle
	{
		BandsView,
		SingleRecordView,
		MultiRecordView
	}

	public enum ScrollVisibility
	{
		Never,
		Auto,
		Both,
		Horizontal,
		Vertical
	}

	public enum TreeButtonStyle
	{
		Default,
		ExplorerBar,
		TreeView
	}

	/// <summary>
	/// A sheet of rows, one a property of the current record: captions on the left, values on
	/// the right, shown by the row's editor's display text; the editor opens over the focused
	/// value.
	/// </summary>
	public class VGridControlBase : Control, ISupportInitialize
	{
		private readonly DataGridView sheet = new DataGridView();
		private readonly List<BaseRow> shown = new List<BaseRow>();
		private readonly Dictionary<RowProperties, string> rowErrors = new Dictionary<RowProperties, string>();
		private object dataSource;
		private CurrencyManager currency;
		private int updateCount;
		private bool refreshing;
		private BaseRow focusedRow;

		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event BaseContainerValidateEditorEventHandler ValidatingEditor;
		public event CustomDataEventHandler CustomUnboundData;
		public event CellValueChangedEventHandler CellValueChanged;
		public event KeyEventHandler EditorKeyDown;

		public VGridControlBase()
		{
			Rows = new VGridRows(this);
			sheet.Dock = DockStyle.Fill;
			sheet.AllowUserToAddRows = false;
			sheet.AllowUserToDeleteRows = false;
			sheet.AllowUserToResizeRows = false;
			sheet.RowHeadersVisible = false;
			sheet.ColumnHeadersVisible = false;
			sheet.ReadOnly = true;
			sheet.MultiSelect = false;
			sheet.SelectionMode = DataGridViewSelectionMode.CellSelect;
			sheet.BackgroundColor = SystemColors.Window;
			sheet.Columns.Add("caption", "");
			sheet.Columns.Add("value", "");
			sheet.Columns[0].Width = RowHeaderWidth;
			sheet.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			sheet.CurrentCellChanged += OnCurrentCellChanged;
			sheet.CellClick += OnCellClick;
			sheet.Scroll += delegate { CloseEditor(); };
			Controls.Add(sheet);
		}

		public VGridRows Rows { get; private set; }
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		/// <summary>
		/// Stored but never read: this stub always shows just the current record in one value
		/// column, whereas DevExpress's MultiRecordView shows several records side by side.
		/// </summary>
		public LayoutViewStyle LayoutStyle { get; set; }
		/// <summary>
		/// Stored but never read; the value column always fills the remaining width.
		/// </summary>
		public int RecordWidth { get; set; }
		/// <summary>
		/// Stored but never read; expand buttons are always drawn as "+ " or "- " text before the
		/// caption.
		/// </summary>
		public TreeButtonStyle TreeButtonStyle { get; set; }
		public BaseEdit ActiveEditor { get; private set; }
		public bool HasRowErrors { get { return rowErrors.Count > 0; } }

		/// <summary>
		/// Only Never or Auto come back from the getter, and every value other than Never shows
		/// both bars, unlike DevExpress, where Horizontal or Vertical shows only that scroll bar.
		/// </summary>
		public ScrollVisibility ScrollVisibility
		{
			get { return sheet.ScrollBars == ScrollBars.None ? ScrollVisibility.Never : ScrollVisibility.Auto; }
			set { sheet.ScrollBars = value == ScrollVisibility.Never ? ScrollBars.None : ScrollBars.Both; }
		}

		public int RowHeaderWidth
		{
			get { return sheet.Columns.Count > 0 ? sheet.Columns[0].Width : 100; }
			set { sheet.Columns[0].Width = value; }
		}

		/// <summary>
		/// The list whose current record the bound rows show: a BindingSource, DataView,
		/// DataTable or other list, followed through its currency manager.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				CloseEditor();
				if (currency != null)
				{
					currency.CurrentChanged -= OnRecordChanged;
					currency.ItemChanged -= OnRecordChanged;
				}
				dataSource = value;
				currency = null;
				if (value != null && BindingContext != null)
				{
					currency = (CurrencyManager)BindingContext[value];
					currency.CurrentChanged += OnRecordChanged;
					currency.ItemChanged += OnRecordChanged;
				}
				RefreshSheet();
			}
		}

		public BaseRow FocusedRow
		{
			get { return focusedRow; }
			set
			{
				int index = shown.IndexOf(value);
				if (index >= 0)
					sheet.CurrentCell = sheet.Rows[index].Cells[1];
				else
					SetFocusedRow(value);
			}
		}

		/// <summary>
		/// The record the rows show, or null.
		/// </summary>
		protected virtual object CurrentRecord
		{
			get
			{
				if (currency == null || currency.Position < 0 || currency.Position >= currency.Count)
					return null;
				return currency.Current;
			}
		}

		protected virtual PropertyDescriptorCollection RecordProperties
		{
			get { return currency != null ? currency.GetItemProperties() : PropertyDescriptorCollection.Empty; }
		}

		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);
			if (dataSource != null && currency == null)
				DataSource = dataSource;
		}

		private void OnRecordChanged(object sender, EventArgs e)
		{
			if (ActiveEditor == null)
				RefreshSheet();
		}

		/// <summary>
		/// Empty in this stub, so row changes made during initialization still refresh the sheet at
		/// once; EndInit just refreshes again.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
			RefreshSheet();
		}

		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			if (--updateCount <= 0)
			{
				updateCount = 0;
				RefreshSheet();
			}
		}

		public void RefreshDataSource()
		{
			RefreshSheet();
		}

		public void InvalidateRow(BaseRow row)
		{
			int index = shown.IndexOf(row);
			if (index >= 0)
				ShowValue(index);
		}

		internal void RowsChanged()
		{
			if (updateCount == 0)
				RefreshSheet();
		}

		/// <summary>
		/// Lays the visible rows out anew and shows the current record's values.
		/// </summary>
		protected void RefreshSheet()
		{
			// A disposed sheet (the window closing) shows nothing more.
			if (updateCount > 0 || refreshing || sheet.IsDisposed)
				return;
			// A record changed on another thread (the server's changes merged) is shown on the
			// control's own.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(RefreshSheet));
				return;
			}
			refreshing = true;
			try
			{
				RemoveEditor();
				BaseRow focused = focusedRow;
				shown.Clear();
				sheet.Rows.Clear();
				AddRows(Rows, 0);
				for (int i = 0; i < shown.Count; i++)
				{
					BaseRow row = shown[i];
					int index = sheet.Rows.Add(new string(' ', row.Level * 3) + (row is CategoryRow ? (row.Expanded ? "- " : "+ ") : "") + row.Properties.Caption, "");
					DataGridViewRow gridRow = sheet.Rows[index];
					// A row is drawn at its height, but never shorter than the sheet's own rows
					// (a cell shorter than its text draws no text).
					if (row.Height > 0)
						gridRow.Height = Math.Max(row.Height, gridRow.Height);
					if (row is CategoryRow)
					{
						gridRow.DefaultCellStyle.BackColor = SystemColors.Control;
						gridRow.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
					}
					else if (row is EditorRow && !((EditorRow)row).Enabled)
						gridRow.DefaultCellStyle.ForeColor = SystemColors.GrayText;
					if (row.Appearance.Options.UseForeColor)
						gridRow.DefaultCellStyle.ForeColor = row.Appearance.ForeColor;
					if (row.Appearance.Options.UseBackColor)
						gridRow.DefaultCellStyle.BackColor = row.Appearance.BackColor;
					ShowValue(index);
				}
				int focusIndex = shown.IndexOf(focused);
				if (focusIndex >= 0)
					sheet.CurrentCell = sheet.Rows[focusIndex].Cells[1];
			}
			finally
			{
				refreshing = false;
			}
		}

		private void AddRows(VGridRows rows, int level)
		{
			foreach (BaseRow row in rows)
			{
				if (!row.Visible)
					continue;
				row.Level = level;
				shown.Add(row);
				if (row.Expanded)
					AddRows(row.ChildRows, level + 1);
			}
		}

		private void ShowValue(int index)
		{
			BaseRow row = shown[index];
			DataGridViewCell cell = sheet.Rows[index].Cells[1];
			if (row is CategoryRow)
				return;
			object value = GetValue(row);
			RepositoryItem edit = GetEdit(row, value);
			cell.Value = edit.GetDisplayText(FormatValue(row, value));
			string error;
			cell.ErrorText = rowErrors.TryGetValue(row.Properties, out error) ? error : "";
			sheet.Rows[index].Cells[0].ToolTipText = row.Properties.ToolTip ?? "";
		}

		private object FormatValue(BaseRow row, object value)
		{
			if (value == null || value == DBNull.Value || string.IsNullOrEmpty(row.Properties.Format.FormatString))
				return value;
			return row.Properties.Format.Format(value);
		}

		/// <summary>
		/// The row's value: an unbound row's from CustomUnboundData (asked only while there is a
		/// current record), a bound row's from the current record, otherwise the value the row
		/// holds.
		/// </summary>
		public object GetValue(BaseRow row)
		{
			RowProperties props = row.Properties;
			if (IsUnbound(props))
			{
				if (CurrentRecord == null)
					return null;
				CustomDataEventArgs e = new CustomDataEventArgs(row, true, props.Value);
				if (CustomUnboundData != null)
					CustomUnboundData(this, e);
				return e.Value;
			}
			object record = CurrentRecord;
			PropertyDescriptor descriptor = Descriptor(props);
			if (record != null && descriptor != null)
				return descriptor.GetValue(record);
			return props.Value;
		}

		private bool IsUnbound(RowProperties props)
		{
			return props.UnboundType != UnboundColumnType.Bound;
		}

		private PropertyDescriptor Descriptor(RowProperties props)
		{
			if (string.IsNullOrEmpty(props.FieldName))
				return null;
			return RecordProperties.Find(props.FieldName, true);
		}

		private void SetValue(BaseRow row, object value)
		{
			RowProperties props = row.Properties;
			if (IsUnbound(props))
			{
				value = ToType(value, UnboundClrType(props.UnboundType));
				if (CustomUnboundData != null)
					CustomUnboundData(this, new CustomDataEventArgs(row, false, value));
			}
			else
			{
				object record = CurrentRecord;
				PropertyDescriptor descriptor = Descriptor(props);
				if (record != null && descriptor != null)
				{
					descriptor.SetValue(record, value == null && record is DataRowView ? DBNull.Value : ToType(value, descriptor.PropertyType));
					DataRowView view = record as DataRowView;
					if (view != null && view.IsEdit)
						view.EndEdit();
				}
				else
					props.Value = value;
			}
			if (CellValueChanged != null)
				CellValueChanged(this, new CellValueChangedEventArgs(row, value));
		}

		private static Type UnboundClrType(UnboundColumnType type)
		{
			switch (type)
			{
				case UnboundColumnType.Integer: return typeof(int);
				case UnboundColumnType.Decimal: return typeof(decimal);
				case UnboundColumnType.DateTime: return typeof(DateTime);
				case UnboundColumnType.Boolean: return typeof(bool);
				case UnboundColumnType.String: return typeof(string);
				default: return typeof(object);
			}
		}

		/// <summary>
		/// The value as the given type: typed text is parsed, numbers are converted.
		/// </summary>
		internal static object ToType(object value, Type type)
		{
			type = Nullable.GetUnderlyingType(type) ?? type;
			if (value == null || value == DBNull.Value || type == typeof(object) || type.IsInstanceOfType(value))
				return value;
			if (type == typeof(string))
				return value.ToString();
			if (value is string)
			{
				if (((string)value).Length == 0 && type.IsValueType)
					return null;
				return TypeDescriptor.GetConverter(type).ConvertFromString((string)value);
			}
			if (type.IsEnum)
				return Enum.ToObject(type, value);
			return Convert.ChangeType(value, type);
		}

		private RepositoryItem GetEdit(BaseRow row, object value)
		{
			if (row.Properties.RowEdit != null)
				return row.Properties.RowEdit;
			return DefaultEdit(row, value);
		}

		/// <summary>
		/// The editor for a row that names none: by the type of its value.
		/// </summary>
		protected virtual RepositoryItem DefaultEdit(BaseRow row, object value)
		{
			Type type = value != null && value != DBNull.Value ? value.GetType() : null;
			PropertyDescriptor descriptor = Descriptor(row.Properties);
			if (descriptor != null)
				type = descriptor.PropertyType;
			return DefaultEditFor(type, row);
		}

		internal RepositoryItem DefaultEditFor(Type type, BaseRow row)
		{
			if (row.DefaultEdit != null)
				return row.DefaultEdit;
			if (type == typeof(bool) || row.Properties.UnboundType == UnboundColumnType.Boolean)
				row.DefaultEdit = new RepositoryItemCheckEdit();
			else if (type != null && type.IsEnum)
			{
				RepositoryItemComboBox combo = new RepositoryItemComboBox();
				combo.TextEditStyle = TextEditStyles.DisableTextEditor;
				combo.Items.AddRange(Enum.GetValues(type));
				row.DefaultEdit = combo;
			}
			else
				row.DefaultEdit = new RepositoryItemTextEdit();
			return row.DefaultEdit;
		}

		private void OnCurrentCellChanged(object sender, EventArgs e)
		{
			if (refreshing || sheet.CurrentCell == null)
				return;
			int index = sheet.CurrentCell.RowIndex;
			BaseRow row = index >= 0 && index < shown.Count ? shown[index] : null;
			if (row != focusedRow)
			{
				CloseEditor();
				// A value that is not valid keeps the focus on its row, in its open editor.
				if (ActiveEditor != null)
				{
					BeginInvoke(new MethodInvoker(delegate
					{
						FocusedRow = focusedRow;
						if (ActiveEditor != null)
							ActiveEditor.Focus();
					}));
					return;
				}
				SetFocusedRow(row);
			}
		}

		private void SetFocusedRow(BaseRow row)
		{
			focusedRow = row;
			if (FocusedRowChanged != null)
				FocusedRowChanged(this, new FocusedRowChangedEventArgs(row));
		}

		private void OnCellClick(object sender, DataGridViewCellEventArgs e)
		{
			// An editor still open holds a value that is not valid.
			if (e.RowIndex < 0 || e.RowIndex >= shown.Count || ActiveEditor != null)
				return;
			BaseRow row = shown[e.RowIndex];
			if (row is CategoryRow || (e.ColumnIndex == 0 && row.ChildRows.Count > 0))
			{
				row.Expanded = !row.Expanded;
				RefreshSheet();
				return;
			}
			if (e.ColumnIndex == 1)
				ShowEditor();
		}

		/// <summary>
		/// Opens the focused row's editor over its value.
		/// </summary>
		public void ShowEditor()
		{
			BaseRow row = focusedRow;
			int index = shown.IndexOf(row);
			if (index < 0 || row is CategoryRow || row.Properties.ReadOnly || (row is EditorRow && !((EditorRow)row).Enabled))
				return;
			RemoveEditor();
			object value = GetValue(row);
			BaseEdit editor = GetEdit(row, value).CreateEditor();
			editor.EditValue = value;
			shownValue = editor.EditValue;
			refused = null;
			editor.Bounds = sheet.GetCellDisplayRectangle(1, index, false);
			editor.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (EditorKeyDown != null)
					EditorKeyDown(this, e);
				if (e.KeyCode == Keys.Enter)
					CloseEditor();
				else if (e.KeyCode == Keys.Escape)
				{
					RemoveEditor();
					sheet.Focus();
				}
			};
			editor.EditValueChanged += delegate
			{
				if (ActiveEditor == editor && (editor is CheckEdit || editor is PopupBaseEdit))
					PostEditor();
			};
			editor.Leave += delegate
			{
				if (ActiveEditor == editor)
					CloseEditor();
			};
			ActiveEditor = editor;
			sheet.Controls.Add(editor);
			editor.Focus();
		}

		/// <summary>
		/// Validates the open editor's value and writes it to the row; false if it is not
		/// valid.
		/// </summary>
		public bool PostEditor()
		{
			BaseEdit editor = ActiveEditor;
			BaseRow row = focusedRow;
			// A CellValueChanged handler that closes the editor again posts nothing more.
			if (editor == null || row == null || posting)
				return true;
			// Nor does an editor still holding the row's value it was opened with (a button's
			// dialog may have set the row since).
			if (Equals(editor.EditValue, shownValue))
			{
				SetRowError(row.Properties, null);
				InvalidateRow(row);
				return true;
			}
			object value = editor.EditValue;
			if (ValidatingEditor != null)
			{
				BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(value);
				ValidatingEditor(this, args);
				if (!args.Valid)
				{
					SetRowError(row.Properties, args.ErrorText ?? "Invalid value");
					// The error is shown once for a value (leaving the editor and moving the
					// focus both post it).
					if (!Equals(value, refused))
						MessageBox.Show(this, args.ErrorText ?? "Invalid value", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					refused = value;
					return false;
				}
				value = args.Value;
			}
			rowErrors.Remove(row.Properties);
			try
			{
				posting = true;
				SetValue(row, value);
				shownValue = editor.EditValue;
			}
			catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException || ex is NotSupportedException)
			{
				SetRowError(row.Properties, ex.Message);
				return false;
			}
			finally
			{
				posting = false;
			}
			int index = shown.IndexOf(row);
			if (index >= 0)
				ShowValue(index);
			return true;
		}

		private bool posting;
		private object refused;
		private object shownValue;

		/// <summary>
		/// Writes the open editor's value and closes it; an invalid value keeps it open. An open
		/// popup of the editor closes first, taking its value.
		/// </summary>
		public void CloseEditor()
		{
			PopupBaseEdit popup = ActiveEditor as PopupBaseEdit;
			if (popup != null && popup.IsPopupOpen)
				popup.ClosePopup();
			if (ActiveEditor != null && PostEditor())
				RemoveEditor();
		}

		private void RemoveEditor()
		{
			BaseEdit editor = ActiveEditor;
			if (editor == null)
				return;
			ActiveEditor = null;
			sheet.Controls.Remove(editor);
			editor.Dispose();
		}

		public void CancelUpdateFocusedRecord()
		{
			RemoveEditor();
			DataRowView view = CurrentRecord as DataRowView;
			if (view != null && view.IsEdit)
				view.CancelEdit();
			rowErrors.Clear();
			RefreshSheet();
		}

		public void SetRowError(RowProperties props, string errorText)
		{
			if (string.IsNullOrEmpty(errorText))
				rowErrors.Remove(props);
			else
				rowErrors[props] = errorText;
			for (int i = 0; i < shown.Count; i++)
				if (shown[i].Properties == props)
					sheet.Rows[i].Cells[1].ErrorText = errorText ?? "";
		}

		public void ClearRowErrors()
		{
			rowErrors.Clear();
			foreach (DataGridViewRow row in sheet.Rows)
				row.Cells[1].ErrorText = "";
		}
	}

	public class VGridControl : VGridControlBase
	{
	}

	/// <summary>
	/// A sheet of the selected object's public properties, read and written by reflection,
	/// grouped by their categories unless the designer gave rows.
	/// </summary>
	public class PropertyGridControl : VGridControlBase
	{
		private object selectedObject;
		private bool generated;

		public DefaultEditorCollection DefaultEditors { get; } = new DefaultEditorCollection();

		public object SelectedObject
		{
			get { return selectedObject; }
			set
			{
				CloseEditor();
				selectedObject = value;
				if (generated || Rows.Count == 0)
				{
					BeginUpdate();
					Rows.Clear();
					if (value != null)
						GenerateRows(value);
					generated = true;
					EndUpdate();
				}
				else
					RefreshDataSource();
			}
		}

		/// <summary>
		/// Every property becomes one flat row under its category, with no child rows, unlike
		/// DevExpress, whose property grid gives a property with expandable sub-properties (such as
		/// a Size) nested rows.
		/// </summary>
		private void GenerateRows(object value)
		{
			Dictionary<string, CategoryRow> categories = new Dictionary<string, CategoryRow>();
			foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(value, new Attribute[] { BrowsableAttribute.Yes }))
			{
				string category = descriptor.Category ?? "Misc";
				CategoryRow categoryRow;
				if (!categories.TryGetValue(category, out categoryRow))
				{
					categoryRow = new CategoryRow(category);
					categories[category] = categoryRow;
				}
				PGridEditorRow row = new PGridEditorRow();
				row.Properties.FieldName = descriptor.Name;
				row.Properties.Caption = descriptor.DisplayName;
				row.Properties.ReadOnly = descriptor.IsReadOnly;
				row.Properties.ToolTip = descriptor.Description;
				categoryRow.ChildRows.Add(row);
			}
			List<string> names = new List<string>(categories.Keys);
			names.Sort();
			foreach (string name in names)
				Rows.Add(categories[name]);
		}

		protected override object CurrentRecord
		{
			get { return selectedObject; }
		}

		protected override PropertyDescriptorCollection RecordProperties
		{
			get { return selectedObject != null ? TypeDescriptor.GetProperties(selectedObject) : PropertyDescriptorCollection.Empty; }
		}

		protected override RepositoryItem DefaultEdit(BaseRow row, object value)
		{
			PropertyDescriptor descriptor = RecordProperties.Find(row.Properties.FieldName ?? "", true);
			Type type = descriptor != null ? descriptor.PropertyType : (value != null ? value.GetType() : null);
			foreach (DefaultEditor editor in DefaultEditors)
				if (type != null && editor.EditingType.IsAssignableFrom(type))
					return editor.Edit;
			return DefaultEditFor(type, row);
		}
	}
}

namespace DevExpress.XtraVerticalGrid.Rows
{
	public class RowProperties
	{
		public string Caption { get; set; } = "";
		public string FieldName { get; set; }
		public RepositoryItem RowEdit { get; set; }
		public object Value { get; set; }
		public UnboundColumnType UnboundType { get; set; }
		public bool ReadOnly { get; set; }
		public FormatInfo Format { get; } = new FormatInfo();
		public string ToolTip { get; set; }
	}

	public class VGridOptionsRow
	{
		/// <summary>
		/// Never read: the sheet turns off row resizing for all rows, so true does not let the user
		/// resize a row as it does in DevExpress.
		/// </summary>
		public bool AllowSize { get; set; } = true;
	}

	public class BaseRow
	{
		private bool visible = true;
		private bool expanded = true;

		public BaseRow()
		{
			ChildRows = new VGridRows(null);
			ChildRows.Owner = this;
		}

		public RowProperties Properties { get; } = new RowProperties();
		public string Name { get; set; }
		public VGridOptionsRow OptionsRow { get; } = new VGridOptionsRow();
		public VGridRows ChildRows { get; private set; }
		public BaseRow ParentRow { get; internal set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public int Height { get; set; }
		internal int Level { get; set; }
		internal VGridControlBase Grid { get; set; }
		internal RepositoryItem DefaultEdit { get; set; }

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (Grid != null)
					Grid.RowsChanged();
			}
		}

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				expanded = value;
				if (Grid != null)
					Grid.RowsChanged();
			}
		}
	}

	public class EditorRow : BaseRow
	{
		public EditorRow()
		{
		}

		public EditorRow(string fieldName)
		{
			Properties.FieldName = fieldName;
			Properties.Caption = fieldName;
		}

		public bool Enabled { get; set; } = true;
	}

	public class PGridEditorRow : EditorRow
	{
		public bool IsChildRowsLoaded { get; set; }
	}

	public class CategoryRow : BaseRow
	{
		public CategoryRow()
		{
		}

		public CategoryRow(string caption)
		{
			Properties.Caption = caption;
		}
	}

	/// <summary>
	/// The rows of a grid, or the child rows of a row.
	/// </summary>
	public class VGridRows : IEnumerable<BaseRow>
	{
		private readonly List<BaseRow> rows = new List<BaseRow>();
		private readonly VGridControlBase grid;

		internal VGridRows(VGridControlBase grid)
		{
			this.grid = grid;
		}

		internal BaseRow Owner { get; set; }

		private VGridControlBase Grid
		{
			get { return grid ?? (Owner != null ? Owner.Grid : null); }
		}

		public int Count
		{
			get { return rows.Count; }
		}

		public BaseRow this[int index]
		{
			get { return rows[index]; }
		}

		public void Add(BaseRow row)
		{
			rows.Add(row);
			row.ParentRow = Owner;
			Attach(row, Grid);
			if (Grid != null)
				Grid.RowsChanged();
		}

		public void AddRange(BaseRow[] items)
		{
			rows.AddRange(items);
			foreach (BaseRow row in items)
			{
				row.ParentRow = Owner;
				Attach(row, Grid);
			}
			if (Grid != null)
				Grid.RowsChanged();
		}

		public void Clear()
		{
			rows.Clear();
			if (Grid != null)
				Grid.RowsChanged();
		}

		internal static void Attach(BaseRow row, VGridControlBase grid)
		{
			row.Grid = grid;
			foreach (BaseRow child in row.ChildRows)
				Attach(child, grid);
		}

		public IEnumerator<BaseRow> GetEnumerator()
		{
			return rows.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return rows.GetEnumerator();
		}
	}

	/// <summary>
	/// The editor a property grid uses for properties of a type.
	/// </summary>
	public class DefaultEditor
	{
		public DefaultEditor(Type editingType, RepositoryItem edit)
		{
			EditingType = editingType;
			Edit = edit;
		}

		public Type EditingType { get; private set; }
		public RepositoryItem Edit { get; private set; }
	}

	public class DefaultEditorCollection : List<DefaultEditor>
	{
	}
}

namespace DevExpress.XtraVerticalGrid.Events
{
	public class CustomDataEventArgs : EventArgs
	{
		public CustomDataEventArgs(BaseRow row, bool isGetData, object value)
		{
			Row = row;
			IsGetData = isGetData;
			Value = value;
		}

		public BaseRow Row { get; private set; }
		public bool IsGetData { get; private set; }
		public bool IsSetData { get { return !IsGetData; } }
		public object Value { get; set; }
	}

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(BaseRow row)
		{
			Row = row;
		}

		public BaseRow Row { get; private set; }
	}

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(BaseRow row, object value)
		{
			Row = row;
			Value = value;
		}

		public BaseRow Row { get; private set; }
		public object Value { get; private set; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
	public delegate void CustomDataEventHandler(object sender, CustomDataEventArgs e);
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraVerticalGrid.Data
{
	// Named by a using directive only.
	internal static class NamespacePlaceholder
	{
	}
}
