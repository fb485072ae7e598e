// Stand-in for the DevExpress WinForms suite, which can't be had here: the editors, built on
// plain Windows Forms controls. EditValue carries the value, EditValueChanged reports changes
// made by the user or by code, editor buttons click and popups open and close.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public enum ImageLocation
	{
		Default,
		MiddleCenter
	}

	public class BaseControl : Control
	{
	}

	/// <summary>
	/// An editor: a value (EditValue), the settings and events of its repository item, and an
	/// inner Windows Forms control that shows the value.
	/// </summary>
	public abstract class BaseEdit : BaseControl
	{
		private readonly RepositoryItem properties;
		private object editValue;
		protected bool updatingDisplay;

		public event EventHandler EditValueChanged;
		public event CustomDisplayTextEventHandler CustomDisplayText;

		protected BaseEdit(RepositoryItem properties)
		{
			this.properties = properties;
			properties.PropertiesChanged += delegate { OnPropertiesChanged(); };
			properties.Appearance.Changed += delegate { properties.Appearance.ApplyTo(this); };
		}

		public RepositoryItem Properties
		{
			get { return properties; }
		}

		public bool IsModified { get; set; }

		protected override Size DefaultSize
		{
			get { return new Size(100, 20); }
		}

		[Bindable(true)]
		public virtual object EditValue
		{
			get { return editValue; }
			set { SetEditValue(value, false); }
		}

		/// <summary>
		/// Changes the value (unless EditValueChanging cancels it), shows it and reports it.
		/// </summary>
		protected void SetEditValue(object value, bool byUser)
		{
			if (Equals(editValue, value))
				return;
			if (!properties.RaiseEditValueChanging(this, editValue, ref value))
			{
				UpdateDisplay();
				return;
			}
			editValue = value;
			if (byUser)
				IsModified = true;
			if (!updatingDisplay)
				UpdateDisplay();
			OnEditValueChanged();
		}

		protected virtual void OnEditValueChanged()
		{
			if (EditValueChanged != null)
				EditValueChanged(this, EventArgs.Empty);
			properties.RaiseEditValueChanged(this);
		}

		/// <summary>
		/// The text shown for the value.
		/// </summary>
		protected string GetDisplayText(object value)
		{
			string text = properties.GetDisplayText(this, value);
			if (CustomDisplayText != null)
			{
				CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(value, text);
				CustomDisplayText(this, e);
				text = e.DisplayText;
			}
			return text;
		}

		protected abstract void UpdateDisplay();

		protected virtual void OnPropertiesChanged()
		{
			properties.Appearance.ApplyTo(this);
			UpdateDisplay();
		}

		/// <summary>
		/// Passes the inner control's keys, clicks and hovering on as this editor's.
		/// </summary>
		protected void Forward(Control inner)
		{
			inner.KeyUp += delegate(object sender, KeyEventArgs e)
			{
				OnKeyUp(e);
				properties.RaiseKeyUp(this, e);
			};
			inner.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
			inner.MouseHover += delegate(object sender, EventArgs e) { OnMouseHover(e); };
			inner.Click += delegate(object sender, EventArgs e)
			{
				OnClick(e);
				properties.RaiseClick(this);
			};
		}
	}

	/// <summary>
	/// A text box editor: the value is the typed text (as ParseEditValue makes it); a mask is
	/// checked when the editor is left, and text that does not fit is taken back.
	/// </summary>
	public class TextEdit : BaseEdit
	{
		protected readonly TextBox textBox = new TextBox();

		/// <summary>
		/// Shows the control, filling the editor, in place of the text box.
		/// </summary>
		protected void ShowInstead(Control inner)
		{
			shownInstead = inner;
			textBox.Visible = false;
			inner.Dock = DockStyle.Fill;
			Forward(inner);
			Controls.Add(inner);
			inner.BringToFront();
		}
		private string lastValidText = "";
		private Control shownInstead;

		public TextEdit()
			: this(new RepositoryItemTextEdit())
		{
		}

		public TextEdit(RepositoryItem properties)
			: base(properties)
		{
			textBox.Dock = DockStyle.Fill;
			textBox.TextChanged += delegate
			{
				if (!updatingDisplay)
				{
					updatingDisplay = true;
					try
					{
						RepositoryItemTextEdit item = base.Properties as RepositoryItemTextEdit;
						SetEditValue(item != null ? item.Parse(this, textBox.Text) : textBox.Text, true);
					}
					finally
					{
						updatingDisplay = false;
					}
				}
				OnTextChanged(EventArgs.Empty);
			};
			textBox.Leave += delegate
			{
				RepositoryItemTextEdit item = base.Properties as RepositoryItemTextEdit;
				// In this stub the mask is checked only when focus leaves the text box, and text
				// that fails it is replaced by the last valid text; DevExpress masks stop input
				// that does not fit while the user types.
				if (item != null && !item.Mask.IsValid(textBox.Text))
					textBox.Text = lastValidText;
				lastValidText = textBox.Text;
			};
			Forward(textBox);
			Controls.Add(textBox);
			OnPropertiesChanged();
		}

		public new RepositoryItemTextEdit Properties
		{
			get { return (RepositoryItemTextEdit)base.Properties; }
		}

		/// <summary>
		/// The controller is only stored here and never applied; in DevExpress a style controller
		/// sets the look of the editors attached to it.
		/// </summary>
		public object StyleController { get; set; }

		public override string Text
		{
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}

		public int SelectionStart
		{
			get { return textBox.SelectionStart; }
			set { textBox.SelectionStart = value; }
		}

		public int SelectionLength
		{
			get { return textBox.SelectionLength; }
			set { textBox.SelectionLength = value; }
		}

		public void Paste()
		{
			textBox.Paste();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			(shownInstead ?? textBox).Focus();
		}

		protected override void UpdateDisplay()
		{
			bool was = updatingDisplay;
			updatingDisplay = true;
			try
			{
				textBox.Text = EditValue == null || EditValue == DBNull.Value ? "" :
					(textBox.Focused || EditValue is string ? Convert.ToString(EditValue) : GetDisplayText(EditValue));
				lastValidText = textBox.Text;
			}
			finally
			{
				updatingDisplay = was;
			}
		}

		protected override void OnPropertiesChanged()
		{
			RepositoryItemTextEdit item = base.Properties as RepositoryItemTextEdit;
			textBox.ReadOnly = base.Properties.ReadOnly;
			if (item != null)
				textBox.PasswordChar = item.PasswordChar;
			base.OnPropertiesChanged();
		}
	}

	/// <summary>
	/// A text editor with buttons at its right.
	/// </summary>
	public class ButtonEdit : TextEdit
	{
		private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
		private readonly ToolTip toolTip = new ToolTip();

		public event ButtonPressedEventHandler ButtonClick;

		public ButtonEdit()
			: this(new RepositoryItemButtonEdit())
		{
		}

		public ButtonEdit(RepositoryItem properties)
			: base(properties)
		{
			buttonPanel.Dock = DockStyle.Right;
			buttonPanel.AutoSize = true;
			buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			buttonPanel.WrapContents = false;
			buttonPanel.Margin = Padding.Empty;
			Controls.Add(buttonPanel);
			textBox.BringToFront();
			OnPropertiesChanged();
		}

		public new RepositoryItemButtonEdit Properties
		{
			get { return (RepositoryItemButtonEdit)base.Properties; }
		}

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			RepositoryItemButtonEdit item = base.Properties as RepositoryItemButtonEdit;
			if (item == null || buttonPanel == null)
				return;
			if (item.TextEditStyle != TextEditStyles.Standard)
				textBox.ReadOnly = true;
			buttonPanel.Controls.Clear();
			foreach (EditorButton editorButton in item.Buttons)
			{
				if (!editorButton.Visible)
					continue;
				EditorButton current = editorButton;
				Button button = new Button();
				button.Text = current.DisplayCaption;
				button.Width = Math.Max(20, TextRenderer.MeasureText(button.Text, Font).Width + 8);
				button.Height = Math.Max(16, Height - 2);
				button.Margin = Padding.Empty;
				button.FlatStyle = FlatStyle.Flat;
				button.TabStop = false;
				if (current.Kind == ButtonPredefines.Combo && string.IsNullOrEmpty(current.Caption))
				{
					// The arrow is drawn, as fonts may lack its character.
					button.Text = "";
					button.Paint += delegate(object sender, PaintEventArgs e)
					{
						int x = button.Width / 2, y = button.Height / 2;
						e.Graphics.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
					};
				}
				if (!string.IsNullOrEmpty(current.ToolTip))
					toolTip.SetToolTip(button, current.ToolTip);
				button.Click += delegate { PerformButtonClick(current); };
				buttonPanel.Controls.Add(button);
			}
		}

		/// <summary>
		/// Clicks the editor button.
		/// </summary>
		public void PerformButtonClick(EditorButton button)
		{
			OnButtonClick(button);
		}

		protected virtual void OnButtonClick(EditorButton button)
		{
			if (ButtonClick != null)
				ButtonClick(this, new ButtonPressedEventArgs(button));
			Properties.RaiseButtonClick(this, button);
		}
	}

	/// <summary>
	/// A button editor that opens a popup below itself.
	/// </summary>
	public abstract class PopupBaseEdit : ButtonEdit
	{
		private ToolStripDropDown dropDown;

		public event CancelEventHandler QueryPopUp;
		public event EventHandler Popup;
		public event CloseUpEventHandler CloseUp;

		protected PopupBaseEdit(RepositoryItem properties)
			: base(properties)
		{
			textBox.Click += delegate
			{
				if (textBox.ReadOnly && !base.Properties.ReadOnly)
					ShowPopup();
			};
		}

		public new RepositoryItemPopupBase Properties
		{
			get { return (RepositoryItemPopupBase)base.Properties; }
		}

		public bool IsPopupOpen
		{
			get { return dropDown != null && dropDown.Visible; }
		}

		protected override void OnButtonClick(EditorButton button)
		{
			base.OnButtonClick(button);
			// The button closes the popup it opened.
			if (button.Kind == ButtonPredefines.Combo && !base.Properties.ReadOnly && IsPopupOpen)
				ClosePopup();
			else if (button.Kind == ButtonPredefines.Combo && !base.Properties.ReadOnly)
				ShowPopup();
		}

		/// <summary>
		/// Opens the popup, unless QueryPopUp cancels it.
		/// </summary>
		public void ShowPopup()
		{
			CancelEventArgs e = new CancelEventArgs();
			if (QueryPopUp != null)
				QueryPopUp(this, e);
			if (e.Cancel || !Properties.RaiseQueryPopUp(this))
				return;
			Control content = CreatePopupContent();
			if (content == null)
				return;
			dropDown = new ToolStripDropDown();
			dropDown.Padding = Padding.Empty;
			// The host sizes the content but leaves its place: the form's layout had one.
			content.Location = Point.Empty;
			ToolStripControlHost host = new ToolStripControlHost(content);
			host.Margin = Padding.Empty;
			host.Padding = Padding.Empty;
			host.AutoSize = false;
			host.Size = new Size(Math.Max(Width, content.Width), content.Height);
			dropDown.Items.Add(host);
			dropDown.Closing += delegate(object sender, ToolStripDropDownClosingEventArgs args)
			{
				if (args.CloseReason != ToolStripDropDownCloseReason.CloseCalled && !Properties.RaiseQueryCloseUp(this))
					args.Cancel = true;
			};
			dropDown.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs args)
			{
				// Mono's drop-down keeps the keyboard captured after Close(), and keys then go nowhere.
				typeof(ToolStrip).GetProperty("KeyboardActive", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(dropDown, false, null);
				dropDown.Items.Remove(host);
				content.Parent = null;
				OnPopupClosed(content, args.CloseReason == ToolStripDropDownCloseReason.ItemClicked
					|| args.CloseReason == ToolStripDropDownCloseReason.CloseCalled);
			};
			dropDown.Show(this, new Point(0, Height));
			if (Popup != null)
				Popup(this, EventArgs.Empty);
			Properties.RaisePopup(this);
		}

		/// <summary>
		/// Closes the popup and takes its value.
		/// </summary>
		public void ClosePopup()
		{
			if (dropDown != null)
				dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
		}

		/// <summary>
		/// The control shown in the popup; null shows none.
		/// </summary>
		protected abstract Control CreatePopupContent();

		/// <summary>
		/// The value the popup chose; accepted tells whether it was chosen or the popup was
		/// left.
		/// </summary>
		protected abstract object GetPopupValue(Control content);

		private void OnPopupClosed(Control content, bool accepted)
		{
			object value = GetPopupValue(content);
			CloseUpEventArgs e = Properties.RaiseCloseUp(this, value);
			if (CloseUp != null)
				CloseUp(this, e);
			if (e.AcceptValue)
				SetEditValue(e.Value, true);
			Properties.RaiseClosed(this, accepted ? PopupCloseMode.Normal : PopupCloseMode.Cancel);
		}

		protected override void UpdateDisplay()
		{
			bool was = updatingDisplay;
			updatingDisplay = true;
			try
			{
				textBox.Text = GetDisplayText(EditValue);
			}
			finally
			{
				updatingDisplay = was;
			}
		}
	}

	/// <summary>
	/// An editor whose value is chosen from its items, or typed.
	/// </summary>
	public class ComboBoxEdit : PopupBaseEdit
	{
		private int lastIndex = -1;

		public event EventHandler SelectedIndexChanged;

		public ComboBoxEdit()
			: this(new RepositoryItemComboBox())
		{
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
		}

		public ComboBoxEdit(RepositoryItem properties)
			: base(properties)
		{
		}

		public new RepositoryItemComboBox Properties
		{
			get { return (RepositoryItemComboBox)base.Properties; }
		}

		public int SelectedIndex
		{
			get { return Properties.Items.IndexOf(EditValue); }
			set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
		}

		public object SelectedItem
		{
			get { return SelectedIndex >= 0 ? EditValue : null; }
			set { EditValue = value; }
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			int index = SelectedIndex;
			if (index != lastIndex)
			{
				lastIndex = index;
				if (SelectedIndexChanged != null)
					SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		protected override void UpdateDisplay()
		{
			bool was = updatingDisplay;
			updatingDisplay = true;
			try
			{
				textBox.Text = EditValue == null ? "" : GetDisplayText(EditValue);
			}
			finally
			{
				updatingDisplay = was;
			}
		}

		protected override Control CreatePopupContent()
		{
			return PopupList.Create(this, Properties.Items, EditValue, Properties.DropDownRows, delegate(object item) { return Convert.ToString(item); });
		}

		protected override object GetPopupValue(Control content)
		{
			return PopupList.Selected((ListBox)content, EditValue);
		}
	}

	/// <summary>
	/// The list shown in the popups of combo and look-up editors.
	/// </summary>
	internal static class PopupList
	{
		internal class Entry
		{
			public object Value;
			public string Text;

			public override string ToString()
			{
				return Text;
			}
		}

		public static ListBox Create(PopupBaseEdit owner, IEnumerable items, object current, int rows, Func<object, string> text)
		{
			ListBox list = new ListBox();
			list.IntegralHeight = false;
			foreach (object item in items)
			{
				Entry entry = new Entry { Value = item, Text = text(item) };
				list.Items.Add(entry);
				if (Equals(item, current))
					list.SelectedItem = entry;
			}
			list.Font = owner.Font;
			list.Width = owner.Width;
			int itemHeight = Math.Max(list.ItemHeight, TextRenderer.MeasureText("Xg", owner.Font).Height + 2);
			list.Height = Math.Max(1, Math.Min(rows, Math.Max(1, list.Items.Count))) * itemHeight + 4;
			list.Tag = false;
			list.MouseClick += delegate
			{
				list.Tag = true;
				owner.ClosePopup();
			};
			list.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
				{
					list.Tag = true;
					owner.ClosePopup();
				}
			};
			return list;
		}

		public static object Selected(ListBox list, object current)
		{
			Entry entry = list.SelectedItem as Entry;
			return (bool)list.Tag && entry != null ? entry.Value : current;
		}
	}

	public abstract class LookUpEditBase : PopupBaseEdit
	{
		protected LookUpEditBase(RepositoryItem properties)
			: base(properties)
		{
			textBox.ReadOnly = true;
		}

		public new RepositoryItemLookUpEditBase Properties
		{
			get { return (RepositoryItemLookUpEditBase)base.Properties; }
		}

		protected override Control CreatePopupContent()
		{
			RepositoryItemLookUpEditBase item = Properties;
			IList list = ListBindingHelper.GetList(item.DataSource) as IList;
			List<object> values = new List<object>();
			List<string> texts = new List<string>();
			if (list != null)
			{
				PropertyDescriptorCollection descriptors = ListBindingHelper.GetListItemProperties(list);
				PropertyDescriptor valueProperty = string.IsNullOrEmpty(item.ValueMember) ? null : descriptors.Find(item.ValueMember, true);
				PropertyDescriptor displayProperty = string.IsNullOrEmpty(item.DisplayMember) ? null : descriptors.Find(item.DisplayMember, true);
				foreach (object row in list)
				{
					values.Add(valueProperty != null ? valueProperty.GetValue(row) : row);
					texts.Add(displayProperty != null ? Convert.ToString(displayProperty.GetValue(row)) : Convert.ToString(row));
				}
			}
			return PopupList.Create(this, values, EditValue, 10, delegate(object value) { return texts[values.IndexOf(value)]; });
		}

		protected override object GetPopupValue(Control content)
		{
			return PopupList.Selected((ListBox)content, EditValue);
		}

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			textBox.ReadOnly = true;
		}
	}

	/// <summary>
	/// An editor whose value is the value member of the data-source item chosen in its list.
	/// </summary>
	public class LookUpEdit : LookUpEditBase
	{
		public LookUpEdit()
			: this(new RepositoryItemLookUpEdit())
		{
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
		}

		public LookUpEdit(RepositoryItem properties)
			: base(properties)
		{
		}

		public new RepositoryItemLookUpEdit Properties
		{
			get { return (RepositoryItemLookUpEdit)base.Properties; }
		}
	}

	/// <summary>
	/// In this stub the popup is the plain one-column list that LookUpEditBase builds, not a grid
	/// view with columns as in DevExpress.
	/// </summary>
	public class GridLookUpEdit : LookUpEditBase
	{
		public GridLookUpEdit()
			: this(new RepositoryItemGridLookUpEdit())
		{
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
		}

		public GridLookUpEdit(RepositoryItem properties)
			: base(properties)
		{
		}

		public new RepositoryItemGridLookUpEdit Properties
		{
			get { return (RepositoryItemGridLookUpEdit)base.Properties; }
		}
	}

	/// <summary>
	/// An editor whose popup is a container control of the form's; its value comes from
	/// QueryResultValue when the popup closes and its text from QueryDisplayText.
	/// </summary>
	public class PopupContainerEdit : PopupBaseEdit
	{
		public event QueryDisplayTextEventHandler QueryDisplayText;

		public PopupContainerEdit()
			: this(new RepositoryItemPopupContainerEdit())
		{
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
		}

		public PopupContainerEdit(RepositoryItem properties)
			: base(properties)
		{
			textBox.ReadOnly = true;
		}

		public new RepositoryItemPopupContainerEdit Properties
		{
			get { return (RepositoryItemPopupContainerEdit)base.Properties; }
		}

		protected override Control CreatePopupContent()
		{
			PopupContainerControl popup = Properties.PopupControl;
			if (popup == null)
				return null;
			if (popup.Parent != null)
				popup.Parent.Controls.Remove(popup);
			popup.Size = new Size(Math.Max(popup.Width, Properties.PopupFormMinSize.Width),
				Math.Max(popup.Height, Properties.PopupFormMinSize.Height));
			popup.Visible = true;
			return popup;
		}

		protected override object GetPopupValue(Control content)
		{
			return Properties.RaiseQueryResultValue(this, EditValue);
		}

		protected override void UpdateDisplay()
		{
			bool was = updatingDisplay;
			updatingDisplay = true;
			try
			{
				string text = Properties.RaiseQueryDisplayText(this, EditValue, GetDisplayText(EditValue));
				if (QueryDisplayText != null)
				{
					QueryDisplayTextEventArgs e = new QueryDisplayTextEventArgs(EditValue, text);
					QueryDisplayText(this, e);
					text = e.DisplayText;
				}
				textBox.Text = text;
			}
			finally
			{
				updatingDisplay = was;
			}
		}

		protected override void OnPropertiesChanged()
		{
			base.OnPropertiesChanged();
			textBox.ReadOnly = true;
		}
	}

	/// <summary>
	/// An editor whose value is the comma-separated list of the items checked in its popup.
	/// </summary>
	public class CheckedComboBoxEdit : PopupContainerEdit
	{
		private const string Separator = ", ";

		public CheckedComboBoxEdit()
			: this(new RepositoryItemCheckedComboBoxEdit())
		{
			Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
		}

		public CheckedComboBoxEdit(RepositoryItem properties)
			: base(properties)
		{
		}

		public new RepositoryItemCheckedComboBoxEdit Properties
		{
			get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; }
		}

		/// <summary>
		/// Only stored in this stub: the popup built below never adds a Select All item, while
		/// DevExpress shows one at the top of the list when this is true.
		/// </summary>
		public bool SelectAllItemVisible { get; set; } = true;

		/// <summary>
		/// Checks the items named in the comma-separated value and takes it as the value.
		/// </summary>
		public void SetEditValue(object value)
		{
			List<string> names = new List<string>();
			if (value != null)
				foreach (string part in value.ToString().Split(','))
					if (part.Trim().Length > 0)
						names.Add(part.Trim());
			foreach (CheckedListBoxItem item in Properties.Items)
				item.CheckState = names.Contains(Convert.ToString(item.Value)) ? CheckState.Checked : CheckState.Unchecked;
			EditValue = BuildValue();
		}

		private string BuildValue()
		{
			List<string> values = new List<string>();
			foreach (CheckedListBoxItem item in Properties.Items)
				if (item.CheckState == CheckState.Checked)
					values.Add(Convert.ToString(item.Value));
			return string.Join(Separator, values.ToArray());
		}

		protected override Control CreatePopupContent()
		{
			CheckedListBox list = new CheckedListBox();
			list.CheckOnClick = true;
			list.IntegralHeight = false;
			foreach (CheckedListBoxItem item in Properties.Items)
				list.Items.Add(item, item.CheckState == CheckState.Checked);
			list.Width = Math.Max(Width, 150);
			list.Height = Math.Min(12, Math.Max(1, list.Items.Count)) * list.ItemHeight + 6;
			return list;
		}

		protected override object GetPopupValue(Control content)
		{
			CheckedListBox list = (CheckedListBox)content;
			for (int i = 0; i < list.Items.Count; i++)
				((CheckedListBoxItem)list.Items[i]).CheckState = list.GetItemCheckState(i);
			return Properties.RaiseQueryResultValue(this, BuildValue());
		}

		protected override void UpdateDisplay()
		{
			bool was = updatingDisplay;
			updatingDisplay = true;
			try
			{
				textBox.Text = GetDisplayText(EditValue);
			}
			finally
			{
				updatingDisplay = was;
			}
		}
	}

	/// <summary>
	/// A date editor (DateTimePicker); the value is a DateTime.
	/// </summary>
	public class DateEdit : PopupBaseEdit
	{
		private readonly DateTimePicker picker = new DateTimePicker();

		public DateEdit()
			: this(new RepositoryItemDateEdit())
		{
		}

		public DateEdit(RepositoryItem properties)
			: base(properties)
		{
			ShowInstead(picker);
			picker.ValueChanged += delegate
			{
				if (!updatingDisplay)
					SetEditValue(picker.Value, true);
			};
		}

		public new RepositoryItemDateEdit Properties
		{
			get { return (RepositoryItemDateEdit)base.Properties; }
		}

		public DateTime DateTime
		{
			get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
			set { EditValue = value; }
		}

		protected override void UpdateDisplay()
		{
			if (picker == null)
				return;
			bool was = updatingDisplay;
			updatingDisplay = true;
			try
			{
				if (EditValue is DateTime && (DateTime)EditValue >= picker.MinDate && (DateTime)EditValue <= picker.MaxDate)
					picker.Value = (DateTime)EditValue;
				picker.Enabled = !base.Properties.ReadOnly;
			}
			finally
			{
				updatingDisplay = was;
			}
		}

		protected override Control CreatePopupContent()
		{
			// With no content, ShowPopup returns before any popup opens or Popup is raised, so
			// this stub's date editor has no calendar drop-down as DevExpress's does; dates are
			// picked in the DateTimePicker that is shown in place of the text box.
			return null;
		}

		protected override object GetPopupValue(Control content)
		{
			return EditValue;
		}
	}

	/// <summary>
	/// A number editor (NumericUpDown); the value is a decimal.
	/// </summary>
	public class SpinEdit : TextEdit
	{
		private readonly NumericUpDown spinner = new NumericUpDown();

		public SpinEdit()
			: this(new RepositoryItemSpinEdit())
		{
		}

		public SpinEdit(RepositoryItem properties)
			: base(properties)
		{
			ShowInstead(spinner);
			spinner.ValueChanged += delegate
			{
				if (!updatingDisplay)
					SetEditValue(spinner.Value, true);
			};
			OnPropertiesChanged();
		}

		public new RepositoryItemSpinEdit Properties
		{
			get { return (RepositoryItemSpinEdit)base.Properties; }
		}

		public decimal Value
		{
			get { return EditValue == null || EditValue == DBNull.Value ? 0 : Convert.ToDecimal(EditValue); }
			set { EditValue = value; }
		}

		/// <summary>
		/// The value, a decimal; typed text is taken in first (reading the spinner's value parses
		/// it, and its ValueChanged sets the value).
		/// </summary>
		public override object EditValue
		{
			get
			{
				decimal typed = spinner.Value;
				return base.EditValue;
			}
			set { base.EditValue = value == null || value == DBNull.Value || value is string ? value : Convert.ToDecimal(value); }
		}

		public override string Text
		{
			get { return spinner.Text; }
			set { spinner.Text = value; }
		}

		protected override void OnPropertiesChanged()
		{
			if (spinner != null)
			{
				RepositoryItemSpinEdit item = (RepositoryItemSpinEdit)base.Properties;
				// When MinValue and MaxValue are both 0, the maximum becomes decimal.MaxValue but
				// the minimum stays 0, so negative values are clamped to 0; in DevExpress both
				// being 0 leaves the value unlimited in both directions.
				spinner.Minimum = Math.Min(item.MinValue, item.MaxValue);
				spinner.Maximum = Math.Max(item.MinValue, item.MaxValue == 0 && item.MinValue == 0 ? decimal.MaxValue : item.MaxValue);
				spinner.Increment = item.Increment;
				spinner.DecimalPlaces = item.IsFloatValue ? 2 : 0;
				spinner.ReadOnly = item.ReadOnly;
			}
			base.OnPropertiesChanged();
		}

		protected override void UpdateDisplay()
		{
			if (spinner == null)
				return;
			bool was = updatingDisplay;
			updatingDisplay = true;
			try
			{
				decimal value = Value;
				spinner.Value = Math.Max(spinner.Minimum, Math.Min(spinner.Maximum, value));
			}
			finally
			{
				updatingDisplay = was;
			}
		}
	}

	/// <summary>
	/// A multi-line text editor.
	/// </summary>
	public class MemoEdit : TextEdit
	{
		public MemoEdit()
			: this(new RepositoryItemMemoEdit())
		{
		}

		public MemoEdit(RepositoryItem properties)
			: base(properties)
		{
			textBox.Multiline = true;
			textBox.AutoSize = false;
			textBox.AcceptsReturn = true;
			textBox.ScrollBars = ScrollBars.Vertical;
			textBox.WordWrap = true;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			textBox.Bounds = ClientRectangle;
		}

		public new RepositoryItemMemoEdit Properties
		{
			get { return (RepositoryItemMemoEdit)base.Properties; }
		}
	}

	/// <summary>
	/// A check box editor; the value is a bool.
	/// </summary>
	public class CheckEdit : BaseEdit
	{
		private readonly CheckBox checkBox = new CheckBox();

		public event EventHandler CheckedChanged;

		public CheckEdit()
			: this(new RepositoryItemCheckEdit())
		{
		}

		public CheckEdit(RepositoryItem properties)
			: base(properties)
		{
			checkBox.Dock = DockStyle.Fill;
			checkBox.CheckedChanged += delegate
			{
				if (!updatingDisplay)
					SetEditValue(checkBox.Checked, true);
			};
			Forward(checkBox);
			Controls.Add(checkBox);
			OnPropertiesChanged();
		}

		public new RepositoryItemCheckEdit Properties
		{
			get { return (RepositoryItemCheckEdit)base.Properties; }
		}

		public bool Checked
		{
			get { return EditValue is bool && (bool)EditValue; }
			set { EditValue = value; }
		}

		public override string Text
		{
			get { return checkBox.Text; }
			set { Properties.Caption = value; }
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			if (CheckedChanged != null)
				CheckedChanged(this, EventArgs.Empty);
			Properties.RaiseCheckedChanged(this);
		}

		protected override void OnPropertiesChanged()
		{
			if (checkBox != null)
			{
				checkBox.Text = ((RepositoryItemCheckEdit)base.Properties).Caption;
				checkBox.AutoCheck = !base.Properties.ReadOnly;
			}
			base.OnPropertiesChanged();
		}

		protected override void UpdateDisplay()
		{
			if (checkBox == null)
				return;
			bool was = updatingDisplay;
			updatingDisplay = true;
			try
			{
				checkBox.Checked = Checked;
			}
			finally
			{
				updatingDisplay = was;
			}
		}
	}

	/// <summary>
	/// A button; it can be a form's accept or cancel button.
	/// </summary>
	public class SimpleButton : Button
	{
		private readonly ToolTip toolTip = new ToolTip();
		private string toolTipText;

		public SimpleButton()
		{
			Appearance.Changed += delegate { Appearance.ApplyTo(this); };
		}

		public new AppearanceObject Appearance { get; } = new AppearanceObject();

		public string ToolTip
		{
			get { return toolTipText; }
			set
			{
				toolTipText = value;
				toolTip.SetToolTip(this, value);
			}
		}
	}

	/// <summary>
	/// A text label that sizes itself to its text.
	/// </summary>
	public class LabelControl : Label
	{
		public LabelControl()
		{
			AutoSize = true;
			Appearance.Changed += delegate { Appearance.ApplyTo(this); };
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	/// <summary>
	/// A panel with an optional border.
	/// </summary>
	public class PanelControl : Panel, ISupportInitialize
	{
		private BorderStyles borderStyle = BorderStyles.Default;

		public PanelControl()
		{
			Appearance.Changed += delegate { Appearance.ApplyTo(this); };
			base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();

		public new BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>
	/// The content of a popup container editor's popup.
	/// </summary>
	public class PopupContainerControl : PanelControl
	{
		public PopupContainerControl()
		{
			Visible = false;
		}
	}

	public class XtraScrollableControl : ScrollableControl
	{
		public XtraScrollableControl()
		{
			AutoScroll = true;
			Appearance.Changed += delegate { Appearance.ApplyTo(this); };
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	/// <summary>
	/// A progress bar that runs continuously while it is visible.
	/// </summary>
	public class MarqueeProgressBarControl : ProgressBar
	{
		public MarqueeProgressBarControl()
		{
			Style = ProgressBarStyle.Marquee;
		}

		public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();

		public object EditValue { get; set; }
	}

	public class BaseListBoxControl : Control
	{
	}

	/// <summary>
	/// A list of items with check boxes (CheckedListBox).
	/// </summary>
	public class CheckedListBoxControl : BaseListBoxControl, ISupportInitialize
	{
		private readonly CheckedListBox list = new CheckedListBox();
		private bool filling;

		public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

		public CheckedListBoxControl()
		{
			list.Dock = DockStyle.Fill;
			list.IntegralHeight = false;
			Controls.Add(list);
			Items.CollectionChanged += delegate { Fill(); };
			list.ItemCheck += delegate(object sender, System.Windows.Forms.ItemCheckEventArgs e)
			{
				if (filling)
					return;
				Items[e.Index].CheckState = e.NewValue;
				if (ItemCheck != null)
					ItemCheck(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(e.Index, e.NewValue));
			};
			CheckedItems = new CheckedItemCollection(this);
		}

		public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();

		public CheckedItemCollection CheckedItems { get; private set; }

		/// <summary>
		/// Shown, the list shows its items' check states as they are now.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
				Fill();
		}

		public bool CheckOnClick
		{
			get { return list.CheckOnClick; }
			set { list.CheckOnClick = value; }
		}

		public SelectionMode SelectionMode
		{
			get { return list.SelectionMode; }
			// Any multiple-selection mode falls back to one selected item in this stub, while
			// DevExpress list boxes allow multiple selection.
			set { list.SelectionMode = value == SelectionMode.None ? SelectionMode.None : SelectionMode.One; }
		}

		/// <summary>
		/// Stored only: the items are never sorted in this stub, while DevExpress list boxes sort
		/// by this order.
		/// </summary>
		public SortOrder SortOrder { get; set; }

		private void Fill()
		{
			filling = true;
			try
			{
				list.Items.Clear();
				foreach (CheckedListBoxItem item in Items)
					list.Items.Add(item, item.CheckState);
			}
			finally
			{
				filling = false;
			}
		}

		public int FindString(string text)
		{
			return list.FindString(text);
		}

		public void SetItemChecked(int index, bool isChecked)
		{
			list.SetItemChecked(index, isChecked);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>
		/// The items that are checked.
		/// </summary>
		public class CheckedItemCollection : IEnumerable
		{
			private readonly CheckedListBoxControl owner;

			internal CheckedItemCollection(CheckedListBoxControl owner)
			{
				this.owner = owner;
			}

			public int Count
			{
				get
				{
					int count = 0;
					foreach (CheckedListBoxItem item in owner.Items)
						if (item.CheckState == CheckState.Checked)
							count++;
					return count;
				}
			}

			public IEnumerator GetEnumerator()
			{
				foreach (CheckedListBoxItem item in owner.Items)
					if (item.CheckState == CheckState.Checked)
						yield return item;
			}
		}
	}
}
