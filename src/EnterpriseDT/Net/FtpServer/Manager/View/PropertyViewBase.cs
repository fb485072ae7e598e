using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using EnterpriseDT.Net.FtpServer.Utility;

namespace EnterpriseDT.Net.FtpServer.Manager.View
{
	/// <summary>
	/// Base of the views that edit the selected rows of one configuration table in a vertical
	/// grid. The list views hand their selection on through SelectedIDs.
	/// </summary>
	/// <typeparam name="TRow">The configuration row edited</typeparam>
	public class PropertyViewBase<TRow> : ViewBase, IPropertyView where TRow : DataRow
	{
		public PropertyViewBase()
		{
		}

		/// <summary>
		/// Stops the grid following the data during batch changes.
		/// </summary>
		public virtual void SuspendBinding()
		{
		}

		/// <summary>
		/// Lets the grid follow the data again after SuspendBinding.
		/// </summary>
		public virtual void ResumeBinding()
		{
		}

		/// <summary>
		/// Writes and closes the grid's open editor.
		/// </summary>
		public virtual void CloseEditor()
		{
			if (GridControl != null)
				GridControl.CloseEditor();
		}

		/// <summary>
		/// The IDs of the rows to show.
		/// </summary>
		public virtual IList<Guid> SelectedIDs
		{
			set { }
		}

		/// <summary>
		/// The grid that edits the selected row.
		/// </summary>
		public virtual VGridControl GridControl
		{
			get { return null; }
		}

		/// <summary>
		/// The row shown, or null.
		/// </summary>
		public virtual TRow SelectedRow
		{
			get { return null; }
		}

		/// <summary>
		/// Expands the categories above the row so that it is shown.
		/// </summary>
		public static void ExpandParent(BaseRow row)
		{
			for (BaseRow parent = row.ParentRow; parent != null; parent = parent.ParentRow)
				parent.Expanded = true;
		}

		/// <summary>
		/// [Testing] Sets the value of the grid row with the given field name (or row name) as a
		/// user does: focuses the row, opens its editor, enters the value and closes the editor.
		/// </summary>
		public IEnumerable<RunInfo> TestSetProperty(string fieldName, object value)
		{
			yield return RunInfo.Trace("Setting {0} to {1}", fieldName, value);
			BaseRow row = FindRow(GridControl.Rows, fieldName);
			if (row == null)
				throw new TestException("No property " + fieldName + " in " + GetType().Name);
			ExpandParent(row);
			GridControl.FocusedRow = row;
			GridControl.ShowEditor();
			if (GridControl.ActiveEditor == null)
				throw new TestException("Property " + fieldName + " can't be edited");
			GridControl.ActiveEditor.EditValue = value;
			GridControl.CloseEditor();
			if (GridControl.ActiveEditor != null)
				throw new TestException("Property " + fieldName + " refused " + value);
			yield return RunInfo.UpdateGUI();
		}

		private static BaseRow FindRow(IEnumerable<BaseRow> rows, string fieldName)
		{
			foreach (BaseRow row in rows)
			{
				if (row.Properties.FieldName == fieldName || row.Name == fieldName)
					return row;
				BaseRow child = FindRow(row.ChildRows, fieldName);
				if (child != null)
					return child;
			}
			return null;
		}
	}
}
