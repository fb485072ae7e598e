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

		/// <summary>
		/// Places the item's controls, offset by the group's position.
		/// </summary>
		internal virtual void Arrange(Control host, Point offset)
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

		internal override void Arrange(Control host, Point offset)
		{
			if (Control == null)
				return;
			Rectangle bounds = new Rectangle(Location.X + offset.X, Location.Y + offset.Y, Size.Width, Size.Height);
			bool visible = Visibility != LayoutVisibility.Never && Visibility != LayoutVisibility.OnlyInCustomization;
			int captionWidth = 0;
			if (TextVisible && !string.IsNullOrEmpty(Text) && visible)
			{
				if (caption == null)
				{
					caption = new Label();
					caption.AutoSize = false;
					caption.TextAlign = ContentAlignment.MiddleLeft;
					host.Controls.Add(caption);
				}
				captionWidth = TextSize.Width > 0 ? TextSize.Width : TextRenderer.MeasureText(Text, host.Font).Width;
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

		public BaseLayoutItem AddItem(BaseLayoutItem item)
		{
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
					item.Location = new Point(next.Location.X, next.Location.Y + next.Size.Height);
					break;
				case InsertType.Top:
					item.Location = new Point(next.Location.X, next.Location.Y - item.Size.Height);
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

		internal override void Arrange(Control host, Point offset)
		{
			Point inner = new Point(offset.X + Location.X, offset.Y + Location.Y);
			foreach (BaseLayoutItem item in Items)
				item.Arrange(host, inner);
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
				Root.Arrange(this, new Point(-Root.Location.X, -Root.Location.Y));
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
