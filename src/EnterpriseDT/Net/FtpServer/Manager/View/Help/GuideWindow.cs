/*
 * Shows a pop-up window that lists step-by-step guides allowed for the current edition and
 * displays the chosen guide's page in an embedded browser. The guide list is static and shared by
 * every window: it is read from guideIndex.json in the doc folder, and each entry's file is
 * checked to exist. A FileSystemWatcher reloads the list when the file is written and raises a
 * static event, and each open window handles it by refilling its combo box. StartWatchingGuides
 * has to run before a window loads, because Fill walks the static list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.Json;
using EnterpriseDT.Util.License;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Utility;
using System.Threading;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Help
{
	public class GuideWindow: PopUpWindow
	{
		/// <summary>
		/// The window's position and size are kept in application settings rather than in fields.
		/// </summary>
		public override System.Drawing.Point PopUpWindowLocation {
			get {
				return EnterpriseDT.Net.FtpServer.Properties.Settings.Default.GuideWindowLocation;
			}
			set {
				EnterpriseDT.Net.FtpServer.Properties.Settings.Default.GuideWindowLocation = value;
			}
		}
		
		public override System.Drawing.Size PopUpWindowSize {
			get {
				return EnterpriseDT.Net.FtpServer.Properties.Settings.Default.GuideWindowSize;
			}
			set {
				EnterpriseDT.Net.FtpServer.Properties.Settings.Default.GuideWindowSize = value;
			}
		}
		
		
		public GuideWindow()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// The static event is subscribed here and removed in GuideWindowFormClosed, so a closed
		/// window is no longer reached by later index reloads.
		/// </summary>
		void GuideWindowLoad(object sender, EventArgs e)
		{
			if (DesignMode)
				return;
			Fill(AppState.MainForm.GetEdition());
			guideIndexChanged += GuideIndexChanged;
		}
		
		void GuideWindowShown(object sender, EventArgs e)
		{
			selector.ShowPopup();
		}
		
		void GuideWindowFormClosed(object sender, FormClosedEventArgs e)
		{
			guideIndexChanged -= GuideIndexChanged;
		}
		
		
		/// <summary>
		/// Raised on the watcher's thread, so the refill is sent through AsyncRunner.RunGUI and
		/// then BeginInvoke to reach the form's thread.
		/// </summary>
		void GuideIndexChanged(object sender, EventArgs e)
		{
			AsyncRunner.RunGUI(new Runner(delegate {
			                              	ApplyEdition(AppState.MainForm.GetEdition());
			                              } ) );
		}
		
		Guide SelectedGuide {
			get {
				// Null when nothing is selected; otherwise the Guide is taken from the Tag of the
				// selected ListBoxItem.
				return selector.SelectedIndex < 0 ? null : (Guide) (selector.SelectedItem as ListBoxItem).Tag;
			}
		}
		
		internal void ApplyEdition(Edition edition)
		{
			this.BeginInvoke(new Runner(delegate {
			                            	Fill(edition);
			                            }));
		}
		
		/// <summary>
		/// A guide is listed only when the edition falls within its MinEdition to max edition
		/// range, both ends inclusive. The previous selection is kept by name. If the previously
		/// selected guide is no longer listed, index stays 0 and the first guide is selected.
		/// </summary>
		void Fill(Edition edition)
		{
			license = edition;
			string selectedPath = SelectedGuide != null ? SelectedGuide.Name : null;
			int index = 0;
			selector.Properties.Items.Clear();
			foreach (Guide guide in guides) {
				if (license >= guide.MinEdition && license <= guide.GetMaxEdition()) {
					int i = selector.Properties.Items.Add(new ListBoxItem(guide.Name, guide));
					if (guide.Name == selectedPath) {
						index = i;
					}
				}
			}
			selector.SelectedIndex = index;
		}
		
		void SelectorSelectedIndexChanged(object sender, EventArgs e)
		{
			// Clearing target lets WebBrowserNavigated record the new guide's page as the starting
			// point.
			target = null;
			if (SelectedGuide == null)
				return;
			browser.Url = new Uri(SelectedGuide.GetFullPath(), UriKind.Absolute);
		}
		
		/// <summary>
		/// The first load runs on the calling thread, so a bad or missing index, or a missing guide
		/// file, throws to the caller. The watcher is created only once, however often this is
		/// called.
		/// </summary>
		internal static void StartWatchingGuides()
		{
			string guideIndexPath = Path.Combine(MainForm.GetDocFolder(), "guideIndex.json");
			LoadGuideIndex(guideIndexPath);
			if (watcher == null) {
				watcher = new FileSystemWatcher(Path.GetDirectoryName(guideIndexPath), Path.GetFileName(guideIndexPath));
				watcher.NotifyFilter = NotifyFilters.LastWrite;
				watcher.Changed += delegate(object sender, FileSystemEventArgs e) { 
					try
					{
						Thread.Sleep(200); // There can be some delay in saving the file -- do not read guide index immediately
						LoadGuideIndex(guideIndexPath);
						if (guideIndexChanged != null)
							guideIndexChanged(sender, e);
					}
					catch {}
				};
				watcher.EnableRaisingEvents = true;
			}
		}
		
		/// <summary>
		/// guides is replaced only after reading and path resolution both succeed, so a failed
		/// reload leaves the previous list in place.
		/// </summary>
		static void LoadGuideIndex(string path)
		{
			List<Guide> guideList = ReadGuideIndex(path);
			PopulateGuides(guideList);
			guides = guideList;
		}
		
		/// <summary>
		/// Expects a top-level JSON array of objects; any other shape makes the casts throw.
		/// </summary>
		static List<Guide> ReadGuideIndex(string path)
		{
			List<Guide> result = new List<Guide>();
			string json = File.ReadAllText(path);
			JsonArray array = (JsonArray)JsonSerializer.DeserializeObject(json);
			foreach (JsonObject obj in array) {
				result.Add(new Guide(obj));
			}
			return result;
		}
		
		static void PopulateGuides(List<Guide> guides)
		{
			string guidesFolder = MainForm.GetDocFolder();
			foreach (Guide guide in guides) {
				guide.ResolvePath(guidesFolder);
			}
		}
		
		/// <summary>
		/// Gives the main form two thirds of the working area width (or its minimum width if
		/// larger), placed at the left, and fills the rest with this window. For example, with a
		/// 1920-wide area at X=0, a non-client width of 16 and diff.Width 16, the main form is 1296
		/// wide at X=-8, and this window sits at X=1272 with a width of 656.
		/// </summary>
		void ArrangeWindowsClick(object sender, EventArgs e)
		{
			System.Drawing.Rectangle workingArea = GetScreenOfPoint(Cursor.Position).WorkingArea;
			Point mainFormLocation = new Point(workingArea.X - AppState.MainForm.NonClientArea.Width/2, workingArea.Y); 
			Size mainFormSize = new Size(Math.Max(AppState.MainForm.MinimumSize.Width, workingArea.Width*2/3) + AppState.MainForm.NonClientArea.Width, workingArea.Height + AppState.MainForm.NonClientArea.Height/2);
			Size diff = this.Size - this.ClientSize;
			this.Location = new Point(mainFormLocation.X + mainFormSize.Width - diff.Width, mainFormLocation.Y);
			this.Size = new Size(workingArea.Width - mainFormSize.Width + diff.Width*2, mainFormSize.Height);
			AppState.MainForm.BeginInvoke(new Runner(delegate {
			                                	AppState.MainForm.WindowState = FormWindowState.Normal;
			                                	AppState.MainForm.Location = mainFormLocation;
			                                	AppState.MainForm.Size = mainFormSize;
			                                }));
		}
		
		/// <summary>
		/// The first navigation after a selection records the start page. Back is shown on any
		/// later page except that start page.
		/// </summary>
		void WebBrowserNavigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			if (target == null) {
				back.Visible = false;
				target = e.Url.ToString();
			} else {
				back.Visible = e.Url.ToString() != target;
			}
		}
		
		void BackClick(object sender, EventArgs e)
		{
			browser.GoBack();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			System.Windows.Forms.Label label1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GuideWindow));
			this.panelControl = new DevExpress.XtraEditors.PanelControl();
			this.browser = new System.Windows.Forms.WebBrowser();
			this.topPanel = new System.Windows.Forms.Panel();
			this.selector = new DevExpress.XtraEditors.ComboBoxEdit();
			this.arrangeWindows = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.back = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
			this.panelControl.SuspendLayout();
			this.topPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.selector.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Dock = System.Windows.Forms.DockStyle.Left;
			label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label1.Location = new System.Drawing.Point(53, 0);
			label1.Name = "label1";
			label1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			label1.Size = new System.Drawing.Size(103, 17);
			label1.TabIndex = 1;
			label1.Text = "Select a guide:";
			// 
			// panelControl
			// 
			this.panelControl.Controls.Add(this.browser);
			this.panelControl.Controls.Add(this.topPanel);
			this.panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl.Location = new System.Drawing.Point(0, 0);
			this.panelControl.Name = "panelControl";
			this.panelControl.Padding = new System.Windows.Forms.Padding(3);
			this.panelControl.Size = new System.Drawing.Size(610, 599);
			this.panelControl.TabIndex = 0;
			// 
			// browser
			// 
			this.browser.AllowWebBrowserDrop = false;
			this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browser.IsWebBrowserContextMenuEnabled = false;
			this.browser.Location = new System.Drawing.Point(5, 31);
			this.browser.MinimumSize = new System.Drawing.Size(20, 20);
			this.browser.Name = "browser";
			this.browser.ScriptErrorsSuppressed = true;
			this.browser.Size = new System.Drawing.Size(600, 563);
			this.browser.TabIndex = 1;
			this.browser.WebBrowserShortcutsEnabled = false;
			this.browser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.WebBrowserNavigated);
			// 
			// topPanel
			// 
			this.topPanel.Controls.Add(this.selector);
			this.topPanel.Controls.Add(this.arrangeWindows);
			this.topPanel.Controls.Add(label1);
			this.topPanel.Controls.Add(this.back);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(5, 5);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(600, 26);
			this.topPanel.TabIndex = 0;
			// 
			// selector
			// 
			this.selector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.selector.EditValue = "sadasd";
			this.selector.Location = new System.Drawing.Point(156, 0);
			this.selector.Name = "selector";
			this.selector.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
			this.selector.Properties.Appearance.Options.UseFont = true;
			this.selector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.selector.Properties.DropDownRows = 30;
			this.selector.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.selector.Size = new System.Drawing.Size(337, 21);
			this.selector.TabIndex = 0;
			this.selector.SelectedIndexChanged += new System.EventHandler(this.SelectorSelectedIndexChanged);
			// 
			// arrangeWindows
			// 
			this.arrangeWindows.Caption = "Arrange windows";
			this.arrangeWindows.Dock = System.Windows.Forms.DockStyle.Right;
			this.arrangeWindows.ForeColor = System.Drawing.Color.Blue;
			this.arrangeWindows.Image = ((System.Drawing.Image)(resources.GetObject("arrangeWindows.Image")));
			this.arrangeWindows.Location = new System.Drawing.Point(493, 0);
			this.arrangeWindows.Name = "arrangeWindows";
			this.arrangeWindows.Padding = new System.Windows.Forms.Padding(3, 2, 0, 0);
			this.arrangeWindows.Size = new System.Drawing.Size(107, 26);
			this.arrangeWindows.TabIndex = 2;
			this.arrangeWindows.Click += new System.EventHandler(this.ArrangeWindowsClick);
			// 
			// back
			// 
			this.back.Caption = "Back";
			this.back.Dock = System.Windows.Forms.DockStyle.Left;
			this.back.ForeColor = System.Drawing.Color.Blue;
			this.back.Image = ((System.Drawing.Image)(resources.GetObject("back.Image")));
			this.back.Location = new System.Drawing.Point(0, 0);
			this.back.Name = "back";
			this.back.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
			this.back.Size = new System.Drawing.Size(53, 26);
			this.back.TabIndex = 3;
			this.back.Visible = false;
			this.back.Click += new System.EventHandler(this.BackClick);
			// 
			// GuideWindow
			// 
			this.ClientSize = new System.Drawing.Size(610, 599);
			this.Controls.Add(this.panelControl);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GuideWindow";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CompleteFTP Step-by-Step Guides";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GuideWindowFormClosed);
			this.Load += new System.EventHandler(this.GuideWindowLoad);
			this.Shown += new System.EventHandler(this.GuideWindowShown);
			((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
			this.panelControl.ResumeLayout(false);
			this.topPanel.ResumeLayout(false);
			this.topPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.selector.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// license is the edition used by the last Fill. target is the URL of the first page shown
		/// for the current guide.
		/// </summary>
		Edition license;
		string target;
		static List<Guide> guides;
		static FileSystemWatcher watcher;
		static event EventHandler guideIndexChanged;
		
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panelControl;
		private System.Windows.Forms.WebBrowser browser;
		private System.Windows.Forms.Panel topPanel;
		private DevExpress.XtraEditors.ComboBoxEdit selector;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink arrangeWindows;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink back;
	}
	
	/// <summary>
	/// Built from an index entry with name, path, minEdition and an optional maxEdition, which
	/// defaults to Enterprise. Enum.Parse throws on an unknown edition name. CompareTo orders
	/// guides by name.
	/// </summary>
	public class Guide: IComparable
	{
		internal Guide(JsonObject guideObject)
		{
			this.name = (string) guideObject["name"];
			this.relPath = (string) guideObject["path"];
			this.minEdition = (Edition) Enum.Parse(typeof(Edition), (string) guideObject["minEdition"]);
			if (guideObject.ContainsKey("maxEdition"))
				this.maxEdition = (Edition) Enum.Parse(typeof(Edition), (string) guideObject["maxEdition"]);
			else
				this.maxEdition = Edition.Enterprise;
		}
		
		internal string Name 
		{
			get {
				return name;
			}
		}
		
		internal string GetRelativePath()
		{
			return relPath;
		}
		
		internal string GetFullPath()
		{
			return path;
		}
		
		internal Edition MinEdition {
			get {
				return minEdition;
			}
		}
		
		internal Edition GetMaxEdition()
		{
			return maxEdition;
		}
		
		/// <summary>
		/// Forward slashes in the index path become backslashes. GetFullPath returns null until
		/// this has run, and this throws FileNotFoundException when the file is missing.
		/// </summary>
		internal void ResolvePath(string basePath)
		{
			this.path = System.IO.Path.Combine(basePath, relPath.Replace('/', '\\'));
			if (!File.Exists(path))
				throw new FileNotFoundException(path);
		}
		
		public int CompareTo(object obj)
		{
			return string.Compare(name, ((Guide)obj).name);
		}
		
		string name;
		string relPath;
		string path;
		Edition minEdition;
		Edition maxEdition;
	}
}
