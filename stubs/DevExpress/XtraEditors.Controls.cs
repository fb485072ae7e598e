// Stand-in for the DevExpress WinForms suite, which can't be had here: the editors' enums,
// event arguments, buttons and item collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>
	/// DevExpress's BorderStyles has more members than these four, such as Style3D and HotFlat;
	/// this stub keeps only Default, NoBorder, Simple and Flat.
	/// </summary>
	public enum BorderStyles
	{
		Default,
		NoBorder,
		Simple,
		Flat
	}

	public enum ButtonPredefines
	{
		Combo,
		Ellipsis,
		Delete,
		Close,
		Right,
		Glyph
	}

	public enum TextEditStyles
	{
		Standard,
		DisableTextEditor,
		HideTextEditor
	}

	public enum ExceptionMode
	{
		Default,
		DisplayError,
		ThrowException,
		NoAction,
		Ignore
	}

	public enum ShowDropDown
	{
		SingleClick,
		DoubleClick,
		Never
	}

	public enum StyleIndeterminate
	{
		Grayed,
		Checked,
		Unchecked
	}

	public enum PopupCloseMode
	{
		Normal,
		Cancel,
		Immediate
	}

	public enum BestFitMode
	{
		None,
		BestFit,
		BestFitResizePopup
	}

	/// <summary>
	/// A button of a button editor: its kind decides its caption.
	/// </summary>
	public class EditorButton
	{
		public EditorButton()
			: this(ButtonPredefines.Ellipsis)
		{
		}

		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
		}

		/// <summary>
		/// This stub keeps only kind, caption, visible, toolTip and tag. It drops width, enabled,
		/// isLeft and the other arguments, and the button has no Enabled property. DevExpress's
		/// EditorButton keeps these in properties such as Width, Enabled and IsLeft.
		/// </summary>
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
			DevExpress.XtraEditors.ImageLocation imageLocation, System.Drawing.Image image, DevExpress.Utils.KeyShortcut shortcut,
			DevExpress.Utils.AppearanceObject appearance, string toolTip, object tag, DevExpress.Utils.SuperToolTip superTip,
			bool enableImageTransparency)
			: this(kind)
		{
			Caption = caption;
			Visible = visible;
			Tag = tag;
			ToolTip = toolTip;
		}

		public ButtonPredefines Kind { get; set; }
		public string Caption { get; set; }
		public string ToolTip { get; set; }
		public bool Visible { get; set; } = true;
		public object Tag { get; set; }

		/// <summary>
		/// The text shown on the button.
		/// </summary>
		public string DisplayCaption
		{
			get
			{
				if (!string.IsNullOrEmpty(Caption))
					return Caption;
				switch (Kind)
				{
					case ButtonPredefines.Combo:
						return "\u25BE";
					case ButtonPredefines.Delete:
					case ButtonPredefines.Close:
						return "x";
					case ButtonPredefines.Right:
						return ">";
					default:
						return "...";
				}
			}
		}
	}

	/// <summary>
	/// A collection that tells its owner when it changes.
	/// </summary>
	public class NotifyingCollection<T> : Collection<T>
	{
		public event EventHandler CollectionChanged;

		public void AddRange(IEnumerable<T> items)
		{
			foreach (T item in items)
				Items.Add(item);
			OnChanged();
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			OnChanged();
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			OnChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			OnChanged();
		}

		protected void OnChanged()
		{
			if (CollectionChanged != null)
				CollectionChanged(this, EventArgs.Empty);
		}
	}

	public class EditorButtonCollection : NotifyingCollection<EditorButton>
	{
		public void AddRange(EditorButton[] buttons)
		{
			base.AddRange(buttons);
		}
	}

	/// <summary>
	/// A column of a look-up editor's list.
	/// </summary>
	public class LookUpColumnInfo
	{
		public LookUpColumnInfo(string fieldName, string caption)
		{
			FieldName = fieldName;
			Caption = caption;
		}

		/// <summary>
		/// This stub keeps only fieldName, caption and visible. It drops width, the format type and
		/// string, and the alignment, whereas DevExpress's LookUpColumnInfo keeps them as Width,
		/// FormatType, FormatString and Alignment.
		/// </summary>
		public LookUpColumnInfo(string fieldName, string caption, int width, DevExpress.Utils.FormatType formatType,
			string formatString, bool visible, DevExpress.Utils.HorzAlignment alignment)
			: this(fieldName, caption)
		{
			Visible = visible;
		}

		public string FieldName { get; private set; }
		public string Caption { get; private set; }
		public bool Visible { get; private set; } = true;
	}

	public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo>
	{
		public void AddRange(LookUpColumnInfo[] columns)
		{
			base.AddRange(columns);
		}
	}

	public class ComboBoxItemCollection : NotifyingCollection<object>
	{
		public new int Add(object item)
		{
			base.Add(item);
			return Count - 1;
		}

		public void AddRange(ICollection items)
		{
			List<object> list = new List<object>();
			foreach (object item in items)
				list.Add(item);
			base.AddRange(list);
		}
	}

	/// <summary>
	/// An item of a checked list: its value and check state.
	/// </summary>
	public class CheckedListBoxItem
	{
		public CheckedListBoxItem(object value, bool isChecked)
		{
			Value = value;
			CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked;
		}

		public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)
		{
			Value = value;
			Description = description;
			CheckState = checkState;
			Enabled = enabled;
		}

		public object Value { get; set; }
		public string Description { get; set; }
		public CheckState CheckState { get; set; }
		public bool Enabled { get; set; } = true;

		public override string ToString()
		{
			return Description != null ? Description : Value == null ? "" : Value.ToString();
		}
	}

	public class CheckedListBoxItemCollection : NotifyingCollection<CheckedListBoxItem>
	{
		public int Add(object value, bool isChecked)
		{
			Add(new CheckedListBoxItem(value, isChecked));
			return Count - 1;
		}

		public int Add(object value, string description, CheckState checkState, bool enabled)
		{
			Add(new CheckedListBoxItem(value, description, checkState, enabled));
			return Count - 1;
		}

		public int Add(object value, string description)
		{
			return Add(value, description, CheckState.Unchecked, true);
		}
	}

	public class RadioGroupItem
	{
		public RadioGroupItem(object value, string description)
		{
			Value = value;
			Description = description;
		}

		public object Value { get; set; }
		public string Description { get; set; }
	}

	public class ImageComboBoxItem
	{
		/// <summary>
		/// This stub drops imageIndex, and the item has no ImageIndex. DevExpress's
		/// ImageComboBoxItem keeps the index so the item can show its image.
		/// </summary>
		public ImageComboBoxItem(string description, object value, int imageIndex)
		{
			Description = description;
			Value = value;
		}

		public string Description { get; private set; }
		public object Value { get; private set; }

		public override string ToString()
		{
			return Description;
		}
	}

	public class CustomDisplayTextEventArgs : EventArgs
	{
		public CustomDisplayTextEventArgs(object value, string displayText)
		{
			Value = value;
			DisplayText = displayText;
		}

		public object Value { get; private set; }
		public string DisplayText { get; set; }
	}

	public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

	public class ConvertEditValueEventArgs : EventArgs
	{
		public ConvertEditValueEventArgs(object value)
		{
			Value = value;
		}

		public object Value { get; set; }
		public bool Handled { get; set; }
	}

	public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button)
		{
			Button = button;
		}

		public EditorButton Button { get; private set; }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	public class QueryDisplayTextEventArgs : EventArgs
	{
		public QueryDisplayTextEventArgs(object editValue, string displayText)
		{
			EditValue = editValue;
			DisplayText = displayText;
		}

		public object EditValue { get; private set; }
		public string DisplayText { get; set; }
	}

	public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);

	public class QueryResultValueEventArgs : EventArgs
	{
		public object Value { get; set; }
	}

	public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);

	public class BaseContainerValidateEditorEventArgs : EventArgs
	{
		public BaseContainerValidateEditorEventArgs(object value)
		{
			Value = value;
			Valid = true;
		}

		public object Value { get; set; }
		public string ErrorText { get; set; }
		public bool Valid { get; set; }
	}

	public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

	public class ItemCheckEventArgs : EventArgs
	{
		public ItemCheckEventArgs(int index, CheckState state)
		{
			Index = index;
			State = state;
		}

		public int Index { get; private set; }
		public CheckState State { get; private set; }
	}

	public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

	public class ClosedEventArgs : EventArgs
	{
		public ClosedEventArgs(PopupCloseMode closeMode)
		{
			CloseMode = closeMode;
		}

		public PopupCloseMode CloseMode { get; private set; }
	}

	public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

	public class ChangingEventArgs : CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public object OldValue { get; private set; }
		public object NewValue { get; set; }
	}

	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	public class CloseUpEventArgs : EventArgs
	{
		public CloseUpEventArgs(object value)
		{
			Value = value;
			AcceptValue = true;
		}

		public object Value { get; set; }
		public bool AcceptValue { get; set; }
	}

	public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

	/// <summary>
	/// This stub's arguments carry nothing, unlike DevExpress, whose OpenLinkEventArgs holds the
	/// link's edit value and a Handled flag.
	/// </summary>
	public class OpenLinkEventArgs : EventArgs
	{
	}
}

namespace DevExpress.XtraEditors.Mask
{
	/// <summary>
	/// DevExpress's MaskType also has other kinds, such as DateTime and Simple; this stub has only
	/// None, Numeric and RegEx.
	/// </summary>
	public enum MaskType
	{
		None,
		Numeric,
		RegEx
	}

	public enum AutoCompleteType
	{
		Default,
		None
	}

	/// <summary>
	/// An input mask; the editors check typed text against it when it is left.
	/// </summary>
	public class MaskProperties
	{
		public string EditMask { get; set; }
		public MaskType MaskType { get; set; }
		public bool UseMaskAsDisplayFormat { get; set; }
		public AutoCompleteType AutoComplete { get; set; }
		public bool BeepOnError { get; set; }
		public bool ShowPlaceHolders { get; set; }

		/// <summary>
		/// Whether the text fits the mask (a regular expression, or a number for numeric
		/// masks); empty text always fits.
		/// </summary>
		public bool IsValid(string text)
		{
			if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(EditMask))
				return true;
			if (MaskType == MaskType.RegEx)
				return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + EditMask + ")$");
			if (MaskType == MaskType.Numeric)
			{
				decimal number;
				return decimal.TryParse(text, out number);
			}
			return true;
		}
	}
}

namespace DevExpress.XtraEditors.Popup
{
	internal class PopupNamespace
	{
	}
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
	internal class ErrorProviderNamespace
	{
	}
}
