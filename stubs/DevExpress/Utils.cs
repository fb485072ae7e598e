// Stand-in for the DevExpress WinForms suite, which can't be had here: the look-and-feel,
// skin, appearance and format value holders. Skins keep their names and draw nothing special.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	/// <summary>
	/// Colours, font and text alignment of a control part; Changed tells the owner to apply
	/// them.
	/// </summary>
	public class AppearanceObject
	{
		private Color backColor;
		private Color backColor2;
		private Color foreColor;
		private Color borderColor;
		private Font font;

		public event EventHandler Changed;

		public AppearanceOptions Options { get; } = new AppearanceOptions();

		public TextOptions TextOptions { get; } = new TextOptions();

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; Options.UseBackColor = true; OnChanged(); }
		}

		public Color BackColor2
		{
			get { return backColor2; }
			set { backColor2 = value; OnChanged(); }
		}

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; Options.UseForeColor = true; OnChanged(); }
		}

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; OnChanged(); }
		}

		public Font Font
		{
			get { return font; }
			set { font = value; Options.UseFont = true; OnChanged(); }
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Applies the colours and font that are set to the control.
		/// </summary>
		public void ApplyTo(Control control)
		{
			if (Options.UseBackColor && !backColor.IsEmpty)
				control.BackColor = backColor;
			if (Options.UseForeColor && !foreColor.IsEmpty)
				control.ForeColor = foreColor;
			if (Options.UseFont && font != null)
				control.Font = font;
		}
	}

	public class SerializableAppearanceObject : AppearanceObject
	{
	}

	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseTextOptions { get; set; }
		public bool UseBorderColor { get; set; }
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
	}

	public enum HorzAlignment
	{
		Default,
		Near,
		Center,
		Far
	}

	public enum VertAlignment
	{
		Default,
		Top,
		Center,
		Bottom
	}

	public enum FormatType
	{
		None,
		Numeric,
		DateTime,
		Custom
	}

	/// <summary>
	/// How a value is formatted for display: a .NET format string applied to numbers or dates.
	/// </summary>
	public class FormatInfo
	{
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; }

		public string Format(object value)
		{
			if (value == null || value == DBNull.Value)
				return "";
			IFormattable formattable = value as IFormattable;
			if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && formattable != null)
				return formattable.ToString(FormatString, null);
			return value.ToString();
		}
	}

	public enum DefaultBoolean
	{
		Default,
		True,
		False
	}

	/// <summary>
	/// A rich tool tip; buttons show their plain tool tip instead.
	/// </summary>
	public class SuperToolTip
	{
	}

	/// <summary>
	/// A shortcut key of a menu item.
	/// </summary>
	public class KeyShortcut
	{
		public KeyShortcut(Keys key)
		{
			Key = key;
		}

		public Keys Key { get; private set; }
	}
}

namespace DevExpress.Utils.Drawing.Helpers
{
	/// <summary>
	/// Desktop-composition helpers; without Windows' composition there is nothing to call.
	/// </summary>
	public static class NativeVista
	{
		public static bool IsWindows7
		{
			get { return false; }
		}

		public static void CallDwmBase(ref Message msg)
		{
			msg.Result = IntPtr.Zero;
		}
	}
}

namespace DevExpress.Data
{
	public enum UnboundColumnType
	{
		Bound,
		Integer,
		Decimal,
		DateTime,
		String,
		Boolean,
		Object
	}

	public enum ColumnSortOrder
	{
		None,
		Ascending,
		Descending
	}

	public class SelectionChangedEventArgs : EventArgs
	{
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle
	{
		Flat,
		UltraFlat,
		Style3D,
		Office2003,
		Skin
	}

	/// <summary>
	/// The look of controls: a skin name and a style, kept as values.
	/// </summary>
	public class UserLookAndFeel
	{
		public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

		public string SkinName { get; set; } = "CFTPSkin";
		public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
		public bool UseDefaultLookAndFeel { get; set; } = true;
	}

	/// <summary>
	/// The component through which a form sets the default look.
	/// </summary>
	public class DefaultLookAndFeel : System.ComponentModel.Component
	{
		public DefaultLookAndFeel(System.ComponentModel.IContainer container)
		{
			container.Add(this);
		}

		public UserLookAndFeel LookAndFeel
		{
			get { return UserLookAndFeel.Default; }
		}
	}
}

namespace DevExpress.Skins
{
	public interface ISkinProvider
	{
	}

	/// <summary>
	/// Keeps the assemblies that skins were registered from.
	/// </summary>
	public class SkinManager
	{
		private readonly System.Collections.Generic.List<Assembly> assemblies = new System.Collections.Generic.List<Assembly>();

		public static SkinManager Default { get; } = new SkinManager();

		public void RegisterAssembly(Assembly assembly)
		{
			if (!assemblies.Contains(assembly))
				assemblies.Add(assembly);
		}
	}
}

namespace DevExpress.Skins.XtraForm
{
	/// <summary>
	/// Paints a form's frame; the platform's frame is used as it is.
	/// </summary>
	public class FormPainter
	{
	}
}

namespace DevExpress.UserSkins
{
	/// <summary>
	/// The program's own skin, registered by name.
	/// </summary>
	public class CFTPSkin
	{
	}
}

namespace DevExpress.XtraBars
{
	public class ItemClickEventArgs : EventArgs
	{
	}
}

namespace DevExpress.XtraBars.Ribbon
{
	public class RibbonForm : Form
	{
	}

	public class CaptionInfo
	{
		public Rectangle Bounds { get; set; }
		public Rectangle ClientBounds { get; set; }
	}

	public class FormCaptionViewInfo
	{
		public CaptionInfo Caption { get; } = new CaptionInfo();
	}

	/// <summary>
	/// Hit-testing of a ribbon form's frame: the form's own bounds, no special regions.
	/// </summary>
	public class RibbonGlassFormPainter : DevExpress.Skins.XtraForm.FormPainter
	{
		private readonly RibbonForm form;

		public RibbonGlassFormPainter(RibbonForm form, DevExpress.Skins.ISkinProvider provider)
		{
			this.form = form;
		}

		public RibbonForm RibbonForm
		{
			get { return form; }
		}

		public FormCaptionViewInfo ViewInfo { get; } = new FormCaptionViewInfo();

		public bool IsAllowDisplayRibbon
		{
			get { return false; }
		}

		public Rectangle IconBounds
		{
			get { return Rectangle.Empty; }
		}

		protected virtual void NCHitTest(ref Message msg)
		{
		}

		public void DoBaseWndProc(ref Message msg)
		{
			msg.Result = new IntPtr(1);
		}

		public Point PointToFormBoundsCore(Point screen)
		{
			return form.PointToClient(screen);
		}

		public Point PointToFormBounds(IntPtr lParam)
		{
			long value = lParam.ToInt64();
			return PointToFormBoundsCore(new Point((short)(value & 0xffff), (short)((value >> 16) & 0xffff)));
		}

		public bool CheckOffice2010HeaderPanel(ref Message msg)
		{
			return false;
		}

		public int WMNCHitTestResize(Point point, int current)
		{
			return current;
		}
	}
}
