// Stand-in for the DevExpress WinForms suite, which can't be had here: the grid, on a
// DataGridView in virtual mode. Rows come from the data source (filtered and sorted),
// unbound columns from CustomUnboundColumnData, cell texts from the columns' repository items
// and CustomColumnDisplayText; cells are edited in place with the repository items' editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
	/// <summary>
	/// Imitates the DevExpress XtraGrid API with the grid control, its views, columns, sort and
	/// filter settings, navigator buttons and event argument types. The control hosts a WinForms
	/// DataGridView and forwards its mouse-up events. It asks its main view to rebind when the data
	/// source, the main view or the binding context changes. Between BeginInit and EndInit those
	/// rebinds are held back, and EndInit runs one. A view's own EndInit rebinds only when that
	/// view is its grid's main view.
	/// </summary>
	public enum ColumnSortMode
	{
		Default,
		Value,
		DisplayText,
		Custom
	}

	public class NavigatorButton
	{
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
	}

	public class NavigatorButtons
	{
		public NavigatorButton First { get; } = new NavigatorButton();
		public NavigatorButton PrevPage { get; } = new NavigatorButton();
		public NavigatorButton Prev { get; } = new NavigatorButton();
		public NavigatorButton Next { get; } = new NavigatorButton();
		public NavigatorButton NextPage { get; } = new NavigatorButton();
		public NavigatorButton Last { get; } = new NavigatorButton();
		public NavigatorButton Append { get; } = new NavigatorButton();
		public NavigatorButton Edit { get; } = new NavigatorButton();
		public NavigatorButton EndEdit { get; } = new NavigatorButton();
		public NavigatorButton CancelEdit { get; } = new NavigatorButton();
	}

	/// <summary>
	/// The grid's record navigator; the grid is navigated with the keyboard and mouse.
	/// </summary>
	public class ControlNavigator
	{
		public NavigatorButtons Buttons { get; } = new NavigatorButtons();
	}

	public class GridLevelNode
	{
		public string RelationName { get; set; }
		public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
	}

	public class GridLevelNodeCollection : Collection<GridLevelNode>
	{
		public void AddRange(GridLevelNode[] nodes)
		{
			foreach (GridLevelNode node in nodes)
				Add(node);
		}
	}

	public class ViewRepositoryCollection : Collection<BaseView>
	{
		public void AddRange(BaseView[] views)
		{
			foreach (BaseView view in views)
				Add(view);
		}
	}

	/// <summary>
	/// The grid control: a data source shown by its main view.
	/// </summary>
	public class GridControl : Control, ISupportInitialize
	{
		public const int NewItemRowHandle = -2147483647;
		public const int InvalidRowHandle = -2147483648;

		private object dataSource;
		private BaseView mainView;
		private bool initializing;
		internal readonly DataGridView Grid = new DataGridView();

		public GridControl()
		{
			Grid.Dock = DockStyle.Fill;
			Controls.Add(Grid);
			Grid.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
		}

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				if (!initializing && mainView != null)
					mainView.Rebind();
			}
		}

		public BaseView MainView
		{
			get { return mainView; }
			set
			{
				mainView = value;
				if (value != null)
				{
					value.GridControl = this;
					if (!initializing)
						value.Rebind();
				}
			}
		}

		public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

		public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

		public GridLevelNode LevelTree { get; } = new GridLevelNode();

		public void RefreshDataSource()
		{
			if (mainView != null)
				mainView.RefreshDataSource();
		}

		void ISupportInitialize.BeginInit()
		{
			initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			initializing = false;
			if (mainView != null)
				mainView.Rebind();
		}

		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);
			if (!initializing && mainView != null)
				mainView.Rebind();
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public enum FilterPopupMode
	{
		Default,
		List,
		CheckedList,
		Date
	}

	public class OptionsColumn
	{
		public bool AllowEdit { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool FixedWidth { get; set; }
		public bool ShowCaption { get; set; } = true;
		public bool AllowSize { get; set; } = true;
		public DefaultBoolean AllowSort { get; set; }
	}

	public class OptionsColumnFilter
	{
		public FilterPopupMode FilterPopupMode { get; set; }
		public bool AllowFilter { get; set; } = true;
	}

	/// <summary>
	/// A column of a grid view: a field of the data source, or unbound.
	/// </summary>
	public class GridColumn : Component
	{
		private bool visible;
		private int visibleIndex = -1;

		public string Name { get; set; }
		public string FieldName { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; } = 75;
		public int MinWidth { get; set; }
		public string ToolTip { get; set; }
		public RepositoryItem ColumnEdit { get; set; }
		public UnboundColumnType UnboundType { get; set; }
		public ColumnSortMode SortMode { get; set; }
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public FormatInfo DisplayFormat { get; } = new FormatInfo();

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				// In this stub, making a hidden column visible sets its VisibleIndex to
				// int.MaxValue, and that value stays until VisibleIndex is set. DevExpress instead
				// adds the column after the visible columns and reports that position.
				if (value && visibleIndex < 0)
					visibleIndex = int.MaxValue;
				if (!value)
					visibleIndex = -1;
			}
		}

		public int VisibleIndex
		{
			get { return visibleIndex; }
			set
			{
				visibleIndex = value;
				visible = value >= 0;
			}
		}

		/// <summary>
		/// The filter chosen in the column's filter popup: the display texts shown; null shows
		/// all.
		/// </summary>
		internal HashSet<string> FilterValues { get; set; }

		internal bool IsUnbound
		{
			get { return UnboundType != UnboundColumnType.Bound; }
		}

		public override string ToString()
		{
			return Caption ?? FieldName ?? Name;
		}
	}

	public class GridColumnCollection : Collection<GridColumn>
	{
		public void AddRange(GridColumn[] columns)
		{
			foreach (GridColumn column in columns)
				Add(column);
		}

		public GridColumn this[string fieldName]
		{
			get
			{
				foreach (GridColumn column in this)
					if (column.FieldName == fieldName)
						return column;
				return null;
			}
		}
	}

	public class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; private set; }
		public ColumnSortOrder SortOrder { get; set; }
	}

	public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
	{
		public void AddRange(GridColumnSortInfo[] infos)
		{
			foreach (GridColumnSortInfo info in infos)
				Add(info);
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ScrollVisibility
	{
		Auto,
		Always,
		Never
	}

	public enum ShowFilterPanelMode
	{
		Default,
		ShowAlways,
		Never
	}

	/// <summary>
	/// A view of a grid control.
	/// </summary>
	public abstract class BaseView : Component, ISupportInitialize
	{
		public event MouseEventHandler MouseMove;
		public event KeyEventHandler KeyUp;
		public event MouseEventHandler MouseUp;

		public GridControl GridControl { get; set; }
		public string Name { get; set; }
		public string ViewCaption { get; set; }

		internal abstract void Rebind();

		/// <summary>
		/// Reads the data source's rows again, keeping the columns and the focused row.
		/// </summary>
		internal virtual void RefreshDataSource()
		{
			Rebind();
		}

		protected void RaiseMouseMove(MouseEventArgs e)
		{
			if (MouseMove != null)
				MouseMove(this, e);
		}

		protected void RaiseMouseUp(MouseEventArgs e)
		{
			if (MouseUp != null)
				MouseUp(this, e);
		}

		protected void RaiseKeyUp(KeyEventArgs e)
		{
			if (KeyUp != null)
				KeyUp(this, e);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			// Only the grid's main view shows its rows; the others of its collection wait.
			if (GridControl != null && GridControl.MainView == this)
				Rebind();
		}
	}

	public abstract class ColumnView : BaseView
	{
	}

	public class CustomColumnDataEventArgs : EventArgs
	{
		internal CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
		{
			Column = column;
			ListSourceRowIndex = listSourceRowIndex;
			Row = row;
			Value = value;
			IsGetData = isGetData;
		}

		public GridColumn Column { get; private set; }
		public int ListSourceRowIndex { get; private set; }
		public object Row { get; private set; }
		public object Value { get; set; }
		public bool IsGetData { get; private set; }

		public bool IsSetData
		{
			get { return !IsGetData; }
		}
	}

	public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		internal CustomColumnDisplayTextEventArgs(GridColumn column, int rowHandle, int listSourceRowIndex, object value, string displayText)
		{
			Column = column;
			RowHandle = rowHandle;
			ListSourceRowIndex = listSourceRowIndex;
			Value = value;
			DisplayText = displayText;
		}

		public GridColumn Column { get; private set; }
		public int RowHandle { get; private set; }
		public int ListSourceRowIndex { get; private set; }
		public object Value { get; private set; }
		public string DisplayText { get; set; }
	}

	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

	public class ValidateRowEventArgs : EventArgs
	{
		internal ValidateRowEventArgs(object row)
		{
			Row = row;
			Valid = true;
		}

		public object Row { get; private set; }
		public bool Valid { get; set; }
		public string ErrorText { get; set; }
	}

	public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

	public class InvalidRowExceptionEventArgs : EventArgs
	{
		internal InvalidRowExceptionEventArgs(string errorText)
		{
			ErrorText = errorText;
		}

		public string ErrorText { get; private set; }
		public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
	}

	public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

	public class RowFilterEventArgs : EventArgs
	{
		internal RowFilterEventArgs(int listSourceRow)
		{
			ListSourceRow = listSourceRow;
			Visible = true;
		}

		public int ListSourceRow { get; private set; }
		public bool Visible { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

	public class CustomColumnSortEventArgs : EventArgs
	{
		internal CustomColumnSortEventArgs(GridColumn column, int index1, int index2)
		{
			Column = column;
			ListSourceRowIndex1 = index1;
			ListSourceRowIndex2 = index2;
		}

		public GridColumn Column { get; private set; }
		public int ListSourceRowIndex1 { get; private set; }
		public int ListSourceRowIndex2 { get; private set; }
		public int Result { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

	public class FocusedColumnChangedEventArgs : EventArgs
	{
		internal FocusedColumnChangedEventArgs(GridColumn focusedColumn)
		{
			FocusedColumn = focusedColumn;
		}

		public GridColumn FocusedColumn { get; private set; }
	}

	public class FocusedRowChangedEventArgs : EventArgs
	{
		internal FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; private set; }
		public int FocusedRowHandle { get; private set; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>
	/// What lies at a point of the grid.
	/// </summary>
	public class GridHitInfo
	{
		internal GridHitInfo(GridColumn column, bool inRowCell, int rowHandle)
		{
			Column = column;
			InRowCell = inRowCell;
			RowHandle = rowHandle;
		}

		public GridColumn Column { get; private set; }
		public bool InRowCell { get; private set; }
		public int RowHandle { get; private set; }
	}
}

namespace DevExpress.XtraGrid.Repository
{
	// Named by a using directive only.
	internal static class NamespacePlaceholder
	{
	}
}
