// Stand-in for the DevExpress WinForms suite, which can't be had here: layout controls that
// place each item's control, with its caption, where the item says.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
	public enum LayoutVisibility
	{
		Always,
		Never,
		OnlyInCustomization,
		OnlyInRuntime
	}

	public enum InsertType
	{
		Left,
		Right,
		Top,
		Bottom
	}

	public struct Padding
	{
		public Padding(int left, int right, int top, int bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		public int Left { get; private set; }
		public int Right { get; private set; }
		public int Top { get; private set; }
		public int Bottom { get; private set; }
	}
}

namespace DevExpress.XtraLayout
{
	public enum SizeConstraintsType
	{
		Default,
		SupportHorzAlignment,
		Custom
	}

	/// <summary>
	/// An item of a layout: its place, size and caption.
	/// </summary>
	public class BaseLayoutItem : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public string Text { get; set; }
		public string CustomizationFormText { get; set; }
		public Point Location { get; set; }
		public Size Size { get; set; }
		public Size TextSize { get; set; }
		public bool TextVisible { get; set; } = true;
		public LayoutVisibility Visibility { get; set; }
		public Utils.Padding Padding { get; set; }
		public bool AllowHotTrack { get; set; }
		public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		internal bool Shown
		{
			get { return Visibility != LayoutVisibility.Never && Visibility != LayoutVisibility.OnlyInCustomization; }
		}

		/// <summary>
		/// Places the item's controls in the bounds its group gives it.
		/// </summary>
		internal virtual void Arrange(Control host, Rectangle bounds)
		{
		}
	}

	/// <summary>
	/// An item holding a control, with its caption at the left.
	/// </summary>
	public class LayoutControlItem : BaseLayoutItem
	{
		private Label caption;

		public Control Control { get; set; }
		public Size MinSize { get; set; }
		public Size MaxSize { get; set; }
		public SizeConstraintsType SizeConstraintsType { get; set; }
		public int TextToControlDistance { get; set; } = 5;

		/// <summary>
		/// The caption width of the widest caption of the group, which all its captions take.
		/// </summary>
		internal int AlignedTextWidth { get; set; }

		internal int CaptionWidth(Control host)
		{
			return TextVisible && !string.IsNullOrEmpty(Text) ? Math.Max(TextSize.Width, TextRenderer.MeasureText(Text, host.Font).Width) : 0;
		}

		internal override void Arrange(Control host, Rectangle bounds)
		{
			if (Control == null)
				return;
			bool visible = Shown;
			int captionWidth = 0;
			if (caption != null)
				caption.Visible = visible && TextVisible;
			if (TextVisible && !string.IsNullOrEmpty(Text) && visible)
			{
				if (caption == null)
				{
					caption = new Label();
					caption.AutoSize = false;
					caption.TextAlign = ContentAlignment.MiddleLeft;
					host.Controls.Add(caption);
				}
				captionWidth = Math.Max(AlignedTextWidth, CaptionWidth(host));
				caption.Text = Text;
				caption.Bounds = new Rectangle(bounds.X, bounds.Y, captionWidth, Math.Min(bounds.Height, 22));
				captionWidth += TextToControlDistance;
			}
			if (Control.Parent != host)
				host.Controls.Add(Control);
			Control.Bounds = new Rectangle(bounds.X + captionWidth, bounds.Y, Math.Max(10, bounds.Width - captionWidth), bounds.Height);
			Control.Visible = visible;
		}
	}

	public class EmptySpaceItem : LayoutControlItem
	{
	}

	public class LayoutItemContainer : BaseLayoutItem
	{
	}

	public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
	{
		public void AddRange(BaseLayoutItem[] items)
		{
			foreach (BaseLayoutItem item in items)
				Add(item);
		}
	}

	/// <summary>
	/// A group of items, placed relative to the group.
	/// </summary>
	public class LayoutGroup : LayoutItemContainer
	{
		public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
		public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
		public bool GroupBordersVisible { get; set; } = true;

		/// <summary>
		/// Adds the item below the others.
		/// </summary>
		public BaseLayoutItem AddItem(BaseLayoutItem item)
		{
			int bottom = 0;
			foreach (BaseLayoutItem each in Items)
				bottom = Math.Max(bottom, each.Location.Y + each.Size.Height);
			item.Location = new Point(0, bottom);
			Items.Add(item);
			return item;
		}

		/// <summary>
		/// Adds the item next to the other one, on the side the insert type names.
		/// </summary>
		public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem next, InsertType insertType)
		{
			switch (insertType)
			{
				case InsertType.Bottom:
				case InsertType.Top:
					// The items from there down move down to make room.
					item.Location = new Point(next.Location.X, next.Location.Y + (insertType == InsertType.Bottom ? next.Size.Height : 0));
					foreach (BaseLayoutItem each in Items)
						if (each.Location.Y >= item.Location.Y)
							each.Location = new Point(each.Location.X, each.Location.Y + item.Size.Height);
					break;
				case InsertType.Right:
					item.Location = new Point(next.Location.X + next.Size.Width, next.Location.Y);
					break;
				default:
					item.Location = new Point(next.Location.X - item.Size.Width, next.Location.Y);
					break;
			}
			Items.Add(item);
			return item;
		}

		/// <summary>
		/// The items fill the bounds in rows, by their places: the rows of hidden items close up,
		/// and the last item of a row takes the rest of the width.
		/// </summary>
		internal override void Arrange(Control host, Rectangle bounds)
		{
			List<BaseLayoutItem> shown = new List<BaseLayoutItem>();
			int textWidth = 0;
			foreach (BaseLayoutItem item in Items)
				if (item.Shown)
				{
					shown.Add(item);
					if (item is LayoutControlItem)
						textWidth = Math.Max(textWidth, ((LayoutControlItem)item).CaptionWidth(host));
				}
				else
					item.Arrange(host, Rectangle.Empty);
			foreach (BaseLayoutItem item in shown)
				if (item is LayoutControlItem)
					((LayoutControlItem)item).AlignedTextWidth = textWidth;
			shown.Sort(delegate(BaseLayoutItem a, BaseLayoutItem b)
			{
				int order = a.Location.Y != b.Location.Y ? a.Location.Y.CompareTo(b.Location.Y) : a.Location.X.CompareTo(b.Location.X);
				return order != 0 ? order : Items.IndexOf(a).CompareTo(Items.IndexOf(b));
			});
			int y = bounds.Y;
			for (int first = 0, last; first < shown.Count; first = last + 1)
			{
				int height = 0;
				for (last = first; last + 1 < shown.Count && shown[last + 1].Location.Y == shown[first].Location.Y; last++)
					height = Math.Max(height, shown[last].Size.Height);
				height = Math.Max(height, shown[last].Size.Height);
				for (int i = first, x = bounds.X; i <= last; x += shown[i++].Size.Width)
					shown[i].Arrange(host, new Rectangle(x, y, i == last ? bounds.Right - x : shown[i].Size.Width, height));
				y += height;
			}
		}
	}

	public class LayoutControlGroup : LayoutGroup
	{
	}

	public class OptionsCustomizationForm
	{
		public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
	}

	/// <summary>
	/// Places the controls of its root group's items.
	/// </summary>
	public class LayoutControl : Control, ISupportInitialize
	{
		private bool initializing;

		public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
		public LayoutControlGroup Root { get; set; }
		public bool UseLocalBindingContext { get; set; }

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (!initializing && Root != null)
				Root.Arrange(this, ClientRectangle);
		}

		void ISupportInitialize.BeginInit()
		{
			initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			initializing = false;
			PerformLayout();
		}
	}
}
