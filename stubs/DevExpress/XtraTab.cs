// Stand-in for the DevExpress WinForms suite, which can't be had here: tab controls, with a
// header of page buttons above the selected page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
	public enum TabButtonShowMode
	{
		Default,
		Always,
		WhenNeeded,
		Never
	}

	public class PageAppearance
	{
		public AppearanceObject PageClient { get; } = new AppearanceObject();
	}

	/// <summary>
	/// A page of a tab control.
	/// </summary>
	public class XtraTabPage : Panel
	{
		private bool pageVisible = true;
		private Image image;

		public XtraTabPage()
		{
			Appearance.PageClient.Changed += delegate { Appearance.PageClient.ApplyTo(this); };
		}

		/// <summary>
		/// ImageIndex is only stored in this stub, and the header shows the Image alone; DevExpress
		/// also draws the image that this index picks from the control's image list.
		/// </summary>
		public int ImageIndex { get; set; } = -1;

		public PageAppearance Appearance { get; } = new PageAppearance();

		public Image Image
		{
			get { return image; }
			set { image = value; RefreshOwner(); }
		}

		[Browsable(true)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; RefreshOwner(); }
		}

		public bool PageVisible
		{
			get { return pageVisible; }
			set { pageVisible = value; RefreshOwner(); }
		}

		internal XtraTabControl TabControl { get; set; }

		private void RefreshOwner()
		{
			if (TabControl != null)
				TabControl.RefreshHeader();
		}
	}

	public class XtraTabPageCollection : IEnumerable
	{
		private readonly XtraTabControl owner;
		private readonly List<XtraTabPage> pages = new List<XtraTabPage>();

		internal XtraTabPageCollection(XtraTabControl owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return pages.Count; }
		}

		public XtraTabPage this[int index]
		{
			get { return pages[index]; }
		}

		public int IndexOf(XtraTabPage page)
		{
			return pages.IndexOf(page);
		}

		public void Add(XtraTabPage page)
		{
			pages.Add(page);
			owner.OnPageAdded(page);
		}

		public void AddRange(XtraTabPage[] newPages)
		{
			foreach (XtraTabPage page in newPages)
				Add(page);
		}

		public void Remove(XtraTabPage page)
		{
			if (pages.Remove(page))
				owner.OnPageRemoved(page);
		}

		public IEnumerator GetEnumerator()
		{
			return pages.GetEnumerator();
		}
	}

	public class TabPageChangingEventArgs : EventArgs
	{
		public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
		{
			PrevPage = prevPage;
			Page = page;
		}

		public XtraTabPage PrevPage { get; private set; }
		public XtraTabPage Page { get; private set; }
		public bool Cancel { get; set; }
	}

	public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

	public class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
		{
			PrevPage = prevPage;
			Page = page;
		}

		public XtraTabPage PrevPage { get; private set; }
		public XtraTabPage Page { get; private set; }
	}

	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	/// <summary>
	/// Pages, one shown at a time, chosen with the buttons of the header; SelectedPageChanging
	/// may refuse a change.
	/// </summary>
	public class XtraTabControl : Control, ISupportInitialize
	{
		private readonly ToolStrip header = new ToolStrip();
		private readonly Panel client = new Panel();
		private XtraTabPage selected;
		private DefaultBoolean showTabHeader = DefaultBoolean.Default;

		public event TabPageChangingEventHandler SelectedPageChanging;
		public event TabPageChangedEventHandler SelectedPageChanged;

		public XtraTabControl()
		{
			TabPages = new XtraTabPageCollection(this);
			header.Dock = DockStyle.Top;
			header.GripStyle = ToolStripGripStyle.Hidden;
			header.RenderMode = ToolStripRenderMode.System;
			client.Dock = DockStyle.Fill;
			Controls.Add(client);
			Controls.Add(header);
			Appearance.Changed += delegate { Appearance.ApplyTo(this); };
		}

		public XtraTabPageCollection TabPages { get; private set; }

		public AppearanceObject Appearance { get; } = new AppearanceObject();

		/// <summary>
		/// LookAndFeel, BorderStyle and BorderStylePage are only stored in this stub and change
		/// nothing that is drawn, unlike DevExpress, which paints the skin and borders from them.
		/// </summary>
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

		public BorderStyles BorderStyle { get; set; }

		public BorderStyles BorderStylePage { get; set; }

		/// <summary>
		/// The header here is a ToolStrip of page buttons with no close or scroll buttons, so this
		/// mode is stored and ignored; DevExpress shows or hides its header buttons by it.
		/// </summary>
		public TabButtonShowMode HeaderButtonsShowMode { get; set; }

		public DefaultBoolean ShowTabHeader
		{
			get { return showTabHeader; }
			set
			{
				showTabHeader = value;
				header.Visible = value != DefaultBoolean.False;
			}
		}

		public XtraTabPage SelectedTabPage
		{
			get { return selected; }
			set { Select(value); }
		}

		public int SelectedTabPageIndex
		{
			get { return selected == null ? -1 : TabPages.IndexOf(selected); }
			set { Select(value >= 0 && value < TabPages.Count ? TabPages[value] : null); }
		}

		private void Select(XtraTabPage page)
		{
			if (page == selected)
				return;
			XtraTabPage previous = selected;
			TabPageChangingEventArgs changing = new TabPageChangingEventArgs(previous, page);
			OnSelectedPageChanging(changing);
			if (changing.Cancel)
				return;
			selected = page;
			foreach (XtraTabPage each in TabPages)
				each.Visible = each == page;
			RefreshHeader();
			OnSelectedPageChanged(new TabPageChangedEventArgs(previous, page));
		}

		protected virtual void OnSelectedPageChanging(TabPageChangingEventArgs e)
		{
			if (SelectedPageChanging != null)
				SelectedPageChanging(this, e);
		}

		protected virtual void OnSelectedPageChanged(TabPageChangedEventArgs e)
		{
			if (SelectedPageChanged != null)
				SelectedPageChanged(this, e);
		}

		internal void OnPageAdded(XtraTabPage page)
		{
			page.TabControl = this;
			page.Dock = DockStyle.Fill;
			// A page chosen before the pages were added (as designers do) stays shown.
			page.Visible = page == selected;
			client.Controls.Add(page);
			if (selected == null)
				Select(page);
			else
				RefreshHeader();
		}

		internal void OnPageRemoved(XtraTabPage page)
		{
			client.Controls.Remove(page);
			page.TabControl = null;
			if (selected == page)
			{
				selected = null;
				if (TabPages.Count > 0)
					Select(TabPages[0]);
			}
			RefreshHeader();
		}

		internal void RefreshHeader()
		{
			header.Items.Clear();
			foreach (XtraTabPage page in TabPages)
			{
				if (!page.PageVisible)
					continue;
				XtraTabPage target = page;
				ToolStripButton button = new ToolStripButton(page.Text, page.Image);
				button.Checked = page == selected;
				button.Click += delegate { SelectedTabPage = target; };
				header.Items.Add(button);
			}
		}

		void ISupportInitialize.BeginInit()
		{
			// The pages keep the sizes the designer gives them, which their anchored controls
			// are placed against, until they fill the control.
			client.SuspendLayout();
		}

		void ISupportInitialize.EndInit()
		{
			client.ResumeLayout(false);
			RefreshHeader();
		}
	}
}
