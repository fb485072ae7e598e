// Stand-in for the DevExpress WinForms suite, which can't be had here: the repository items,
// which hold an editor's settings and events, create in-place editors and format values for
// display in grids.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>
	/// An editor's settings and events. Editors and grid cells that use the item raise its
	/// events; PropertiesChanged tells them to take up changed settings.
	/// </summary>
	public class RepositoryItem : Component, ISupportInitialize
	{
		private int updating;

		public event CustomDisplayTextEventHandler CustomDisplayText;
		public event EventHandler Click;
		public event KeyEventHandler KeyUp;
		public event ChangingEventHandler EditValueChanging;
		public event EventHandler EditValueChanged;
		internal event EventHandler PropertiesChanged;

		public string Name { get; set; }
		public bool AutoHeight { get; set; } = true;
		public bool AllowFocused { get; set; } = true;
		public string AccessibleName { get; set; }
		public AccessibleRole AccessibleRole { get; set; }
		public BorderStyles BorderStyle { get; set; }
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo EditFormat { get; } = new FormatInfo();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();

		private bool readOnly;

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; OnPropertiesChanged(); }
		}

		public void BeginUpdate()
		{
			updating++;
		}

		public void EndUpdate()
		{
			if (--updating <= 0)
			{
				updating = 0;
				OnPropertiesChanged();
			}
		}

		void ISupportInitialize.BeginInit()
		{
			BeginUpdate();
		}

		void ISupportInitialize.EndInit()
		{
			EndUpdate();
		}

		protected void OnPropertiesChanged()
		{
			if (updating == 0 && PropertiesChanged != null)
				PropertiesChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// A new editor that works with this item.
		/// </summary>
		public virtual BaseEdit CreateEditor()
		{
			return new TextEdit(this);
		}

		/// <summary>
		/// The text shown for the value: formatted by DisplayFormat, then as CustomDisplayText
		/// says.
		/// </summary>
		public virtual string GetDisplayText(object value)
		{
			return RaiseCustomDisplayText(this, value, FormatValue(value));
		}

		/// <summary>
		/// The text an editor shows for the value: the editor is the sender of CustomDisplayText.
		/// </summary>
		internal string GetDisplayText(object editor, object value)
		{
			return RaiseCustomDisplayText(editor, value, FormatValue(value));
		}

		protected virtual string FormatValue(object value)
		{
			return DisplayFormat.Format(value);
		}

		internal string RaiseCustomDisplayText(object sender, object value, string text)
		{
			if (CustomDisplayText == null)
				return text;
			CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(value, text);
			CustomDisplayText(sender, e);
			return e.DisplayText;
		}

		internal bool RaiseEditValueChanging(object sender, object oldValue, ref object newValue)
		{
			if (EditValueChanging == null)
				return true;
			ChangingEventArgs e = new ChangingEventArgs(oldValue, newValue);
			EditValueChanging(sender, e);
			newValue = e.NewValue;
			return !e.Cancel;
		}

		internal void RaiseEditValueChanged(object sender)
		{
			if (EditValueChanged != null)
				EditValueChanged(sender, EventArgs.Empty);
		}

		internal void RaiseClick(object sender)
		{
			if (Click != null)
				Click(sender, EventArgs.Empty);
		}

		internal void RaiseKeyUp(object sender, KeyEventArgs e)
		{
			if (KeyUp != null)
				KeyUp(sender, e);
		}
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		public event ConvertEditValueEventHandler ParseEditValue;
		public event ConvertEditValueEventHandler FormatEditValue;

		private char passwordChar;

		public string NullText { get; set; } = "";
		public MaskProperties Mask { get; } = new MaskProperties();
		public DefaultBoolean AllowNullInput { get; set; }

		public char PasswordChar
		{
			get { return passwordChar; }
			set { passwordChar = value; OnPropertiesChanged(); }
		}

		public override BaseEdit CreateEditor()
		{
			return new TextEdit(this);
		}

		protected override string FormatValue(object value)
		{
			if (FormatEditValue != null)
			{
				ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
				FormatEditValue(this, e);
				if (e.Handled)
					value = e.Value;
			}
			if (value == null || value == DBNull.Value)
				return NullText;
			// A password's characters are drawn as the password character.
			string text = base.FormatValue(value);
			return passwordChar != '\0' ? new string(passwordChar, text.Length) : text;
		}

		/// <summary>
		/// The edit value for typed text or a chosen value, as ParseEditValue says.
		/// </summary>
		internal object Parse(object sender, object value)
		{
			if (ParseEditValue == null)
				return value;
			ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
			ParseEditValue(sender, e);
			return e.Value;
		}
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private TextEditStyles textEditStyle;

		public event ButtonPressedEventHandler ButtonClick;

		public RepositoryItemButtonEdit()
		{
			Buttons.CollectionChanged += delegate { OnPropertiesChanged(); };
		}

		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

		public TextEditStyles TextEditStyle
		{
			get { return textEditStyle; }
			set { textEditStyle = value; OnPropertiesChanged(); }
		}

		public override BaseEdit CreateEditor()
		{
			return new ButtonEdit(this);
		}

		internal void RaiseButtonClick(object sender, EditorButton button)
		{
			if (ButtonClick != null)
				ButtonClick(sender, new ButtonPressedEventArgs(button));
		}
	}

	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		public event CancelEventHandler QueryPopUp;
		public event EventHandler Popup;
		public event CancelEventHandler QueryCloseUp;
		public event CloseUpEventHandler CloseUp;
		public event ClosedEventHandler Closed;

		public bool PopupSizeable { get; set; }
		public ShowDropDown ShowDropDown { get; set; }
		public Size PopupFormSize { get; set; }

		internal bool RaiseQueryPopUp(object sender)
		{
			CancelEventArgs e = new CancelEventArgs();
			if (QueryPopUp != null)
				QueryPopUp(sender, e);
			return !e.Cancel;
		}

		internal void RaisePopup(object sender)
		{
			if (Popup != null)
				Popup(sender, EventArgs.Empty);
		}

		internal bool RaiseQueryCloseUp(object sender)
		{
			CancelEventArgs e = new CancelEventArgs();
			if (QueryCloseUp != null)
				QueryCloseUp(sender, e);
			return !e.Cancel;
		}

		internal CloseUpEventArgs RaiseCloseUp(object sender, object value)
		{
			CloseUpEventArgs e = new CloseUpEventArgs(value);
			if (CloseUp != null)
				CloseUp(sender, e);
			return e;
		}

		internal void RaiseClosed(object sender, PopupCloseMode mode)
		{
			if (Closed != null)
				Closed(sender, new ClosedEventArgs(mode));
		}
	}

	public class RepositoryItemComboBox : RepositoryItemPopupBase
	{
		public RepositoryItemComboBox()
		{
			Items.CollectionChanged += delegate { OnPropertiesChanged(); };
		}

		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
		public int DropDownRows { get; set; } = 7;

		public override BaseEdit CreateEditor()
		{
			return new ComboBoxEdit(this);
		}
	}

	public class RepositoryItemImageComboBox : RepositoryItemComboBox
	{
		public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
		public object SmallImages { get; set; }

		protected override string FormatValue(object value)
		{
			foreach (ImageComboBoxItem item in Items)
				if (Equals(item.Value, value))
					return item.Description;
			return base.FormatValue(value);
		}
	}

	public class ImageComboBoxItemCollection : NotifyingCollection<ImageComboBoxItem>
	{
		public void AddRange(ImageComboBoxItem[] items)
		{
			base.AddRange(items);
		}
	}

	public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
	{
		private object dataSource;
		private string displayMember;
		private string valueMember;

		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; OnPropertiesChanged(); }
		}

		public string DisplayMember
		{
			get { return displayMember; }
			set { displayMember = value; OnPropertiesChanged(); }
		}

		public string ValueMember
		{
			get { return valueMember; }
			set { valueMember = value; OnPropertiesChanged(); }
		}

		/// <summary>
		/// The display text of the data-source item whose value member is the value.
		/// </summary>
		protected override string FormatValue(object value)
		{
			if (value == null || value == DBNull.Value)
				return NullText;
			System.Collections.IList list = ListBindingHelper.GetList(dataSource) as System.Collections.IList;
			if (list != null && !string.IsNullOrEmpty(valueMember))
			{
				PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(list);
				PropertyDescriptor valueProperty = properties.Find(valueMember, true);
				PropertyDescriptor displayProperty = string.IsNullOrEmpty(displayMember) ? null : properties.Find(displayMember, true);
				if (valueProperty != null)
					foreach (object item in list)
						if (Equals(valueProperty.GetValue(item), value))
							return displayProperty != null ? Convert.ToString(displayProperty.GetValue(item)) : item.ToString();
			}
			return base.FormatValue(value);
		}
	}

	public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
	{
		public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
		public bool ShowHeader { get; set; } = true;
		public BestFitMode BestFitMode { get; set; }
		public int DropDownRows { get; set; } = 7;

		public override BaseEdit CreateEditor()
		{
			return new LookUpEdit(this);
		}
	}

	public enum GridLookUpViewType
	{
		Default,
		GridView
	}

	public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
	{
		public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }
		public GridLookUpViewType ViewType { get; set; }

		public override BaseEdit CreateEditor()
		{
			return new GridLookUpEdit(this);
		}
	}

	public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
	{
		public event QueryDisplayTextEventHandler QueryDisplayText;
		public event QueryResultValueEventHandler QueryResultValue;

		public PopupContainerControl PopupControl { get; set; }
		public Size PopupFormMinSize { get; set; }
		public bool CloseOnOuterMouseClick { get; set; } = true;
		public bool ShowPopupCloseButton { get; set; } = true;

		public override BaseEdit CreateEditor()
		{
			return new PopupContainerEdit(this);
		}

		protected override string FormatValue(object value)
		{
			string text = base.FormatValue(value);
			if (QueryDisplayText == null)
				return text;
			QueryDisplayTextEventArgs e = new QueryDisplayTextEventArgs(value, text);
			QueryDisplayText(this, e);
			return e.DisplayText;
		}

		internal string RaiseQueryDisplayText(object sender, object value, string text)
		{
			if (QueryDisplayText == null)
				return text;
			QueryDisplayTextEventArgs e = new QueryDisplayTextEventArgs(value, text);
			QueryDisplayText(sender, e);
			return e.DisplayText;
		}

		internal object RaiseQueryResultValue(object sender, object value)
		{
			if (QueryResultValue == null)
				return value;
			QueryResultValueEventArgs e = new QueryResultValueEventArgs();
			e.Value = value;
			QueryResultValue(sender, e);
			return e.Value;
		}
	}

	public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupContainerEdit
	{
		public RepositoryItemCheckedComboBoxEdit()
		{
			Items.CollectionChanged += delegate { OnPropertiesChanged(); };
		}

		public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();

		public override BaseEdit CreateEditor()
		{
			return new CheckedComboBoxEdit(this);
		}

		/// <summary>
		/// The checked values shown by their items' descriptions.
		/// </summary>
		protected override string FormatValue(object value)
		{
			List<string> texts = new List<string>();
			foreach (string part in Convert.ToString(value).Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries))
			{
				string text = part;
				foreach (CheckedListBoxItem item in Items)
					if (Convert.ToString(item.Value) == part)
						text = item.ToString();
				texts.Add(text);
			}
			return string.Join(", ", texts.ToArray());
		}
	}

	public class RepositoryItemDateEdit : RepositoryItemPopupBase
	{
		public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
		public bool HighlightHolidays { get; set; }
		public DefaultBoolean VistaEditTime { get; set; }

		public override BaseEdit CreateEditor()
		{
			return new DateEdit(this);
		}
	}

	/// <summary>
	/// This stub adds no settings of its own, so CreateEditor inherits from the button item and
	/// gives a ButtonEdit. DevExpress's time item creates a TimeEdit.
	/// </summary>
	public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
	{
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		private decimal minValue;
		/// <summary>
		/// In this stub MaxValue starts at 100. In DevExpress, MinValue and MaxValue both start at
		/// 0, and that pair means the value is not limited.
		/// </summary>
		private decimal maxValue = 100;
		private decimal increment = 1;
		private bool isFloatValue = true;

		public decimal MinValue
		{
			get { return minValue; }
			set { minValue = value; OnPropertiesChanged(); }
		}

		public decimal MaxValue
		{
			get { return maxValue; }
			set { maxValue = value; OnPropertiesChanged(); }
		}

		public decimal Increment
		{
			get { return increment; }
			set { increment = value; OnPropertiesChanged(); }
		}

		public bool IsFloatValue
		{
			get { return isFloatValue; }
			set { isFloatValue = value; OnPropertiesChanged(); }
		}

		public override BaseEdit CreateEditor()
		{
			return new SpinEdit(this);
		}
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		public override BaseEdit CreateEditor()
		{
			return new MemoEdit(this);
		}
	}

	public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
	{
		/// <summary>
		/// This stub builds a plain memo editor on new, default settings, so this item's settings
		/// and events never reach it. DevExpress's RepositoryItemMemoExEdit creates a MemoExEdit
		/// that works with the item itself.
		/// </summary>
		public override BaseEdit CreateEditor()
		{
			return new MemoEdit(new RepositoryItemMemoEdit());
		}
	}

	/// <summary>
	/// This stub inherits CreateEditor from the button item, so it gives a ButtonEdit. DevExpress's
	/// hyperlink item creates a HyperLinkEdit.
	/// </summary>
	public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
	{
		public bool SingleClick { get; set; }
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
		private string caption = "";

		public event EventHandler CheckedChanged;

		public string Caption
		{
			get { return caption; }
			set { caption = value; OnPropertiesChanged(); }
		}

		public StyleIndeterminate NullStyle { get; set; }

		public override BaseEdit CreateEditor()
		{
			return new CheckEdit(this);
		}

		protected override string FormatValue(object value)
		{
			return value is bool && (bool)value ? "Yes" : "No";
		}

		internal void RaiseCheckedChanged(object sender)
		{
			if (CheckedChanged != null)
				CheckedChanged(sender, EventArgs.Empty);
		}
	}

	public class RepositoryItemRadioGroup : RepositoryItem
	{
		public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
		public int Columns { get; set; }

		protected override string FormatValue(object value)
		{
			foreach (RadioGroupItem item in Items)
				if (Equals(item.Value, value))
					return item.Description;
			return base.FormatValue(value);
		}

		/// <summary>
		/// This stub gives a combo box instead of the RadioGroup control DevExpress creates. The
		/// combo gets its own new settings, not this item, and lists the items' values, not their
		/// descriptions. Items added after the call are not picked up.
		/// </summary>
		public override BaseEdit CreateEditor()
		{
			// Its values are chosen, not typed.
			ComboBoxEdit edit = new ComboBoxEdit(new RepositoryItemComboBox { TextEditStyle = TextEditStyles.DisableTextEditor });
			foreach (RadioGroupItem item in Items)
				edit.Properties.Items.Add(item.Value);
			return edit;
		}
	}

	public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem>
	{
		public void AddRange(RadioGroupItem[] items)
		{
			base.AddRange(items);
		}
	}

	/// <summary>
	/// This stub has no CreateEditor of its own, so it inherits the base one and gives a TextEdit.
	/// DevExpress's marquee item creates a MarqueeProgressBarControl.
	/// </summary>
	public class RepositoryItemMarqueeProgressBar : RepositoryItem
	{
		public bool ShowTitle { get; set; }
	}

	/// <summary>
	/// The repository items a grid or tree keeps for its columns.
	/// </summary>
	public class RepositoryItemCollection : NotifyingCollection<RepositoryItem>
	{
		public new int Add(RepositoryItem item)
		{
			base.Add(item);
			return Count - 1;
		}

		public void AddRange(RepositoryItem[] items)
		{
			base.AddRange(items);
		}
	}
}
