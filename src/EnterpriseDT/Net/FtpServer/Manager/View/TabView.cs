using System;

namespace EnterpriseDT.Net.FtpServer.Manager.View
{
	/// <summary>
	/// Display subviews and display user interface on view selection.
	/// </summary>
  public class TabView : DevExpress.XtraTab.XtraTabControl, IView {
		public TabView() {
		}

    #region Event Handlers

    /// <summary>
    /// Hide/Open views when tab changes on user selection
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TabView_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e) {
      // PrevPage is null on the first selection, so there is nothing to hide.
      if(e.PrevPage != null) {
        // this is a weird API - to hide the previous page and go with a new one the
        // event is fired with event.page being the next page and event.prevPage the
        // page being left. To prevent a page change the preopening of the next view
        // must fail.
        //
        ViewBase view = this.GetViewBase(e.PrevPage);
        if(view != null) { if(!view.HideView()) { e.Cancel = true; return; } }
      }
      if(e.Page != null) {
        ViewBase view = this.GetViewBase(e.Page);
        // Edition is applied only after the next view agrees to open.
        if(view != null) { if(!view.OpenView()) { e.Cancel = true; return; } view.SetEdition(MainForm.Instance.GetEdition(), MainForm.Instance.ShowHelpBrowser); }
      }
    }

    #endregion

    #region IView Members
    /// <summary>
    /// The control hosting this view.
    /// </summary>
    public System.Windows.Forms.Control Control {
      get { return this; }
    }

    /// <summary>
    /// Stored for callers; this class itself never reads it.
    /// </summary>
    private bool isSubView = false;
    /// <summary>
    /// Views which are use in other views set this property to <code>true</code>.
    /// The <code>Help<code> property is not accessed by subviews and the ui should
    /// not be initialized.
    /// </summary>
    public bool IsSubView {
      get { return isSubView; }
      set { isSubView = value; }
    }

    /// <summary>
    /// Provide access to the main help browser. If not available return null
    /// </summary>
    public EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser HelpBrowser {
      // The tab container has no help browser of its own, so it always returns null and ignores
      // sets.
      get { return null; }
      set { }
    }

    /// <summary>
    /// Main tool strip or <code>null</code> if this view has no menu.
    /// </summary>
    public System.Windows.Forms.ContextMenuStrip ToolStrip { 
      get { return null; }
      set { }
    }

    /// <summary>
    /// Initialize view. 
    /// </summary>
    public void InitializeView() {
      // register for tab change event
      SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.TabView_SelectedPageChanging);

      // initialize all of the tabs
      foreach(DevExpress.XtraTab.XtraTabPage page in TabPages) {
        ViewBase view = this.GetViewBase(page);
        if(view != null) {
          // The subview flag is set before InitializeView, so it is already in place while each
          // tab's view initializes.
          view.IsSubView = true;
          view.InitializeView();
        }
      }
    }

    /// <summary>
    /// When this view is shown to the user.
    /// </summary>
    /// <returns><code>false</code> if the display cannot be opened</returns>
    public bool OpenView() {
      // allow open of an empty view
      if(TabPages.Count == 0) { return true; }
      // ensure current page is set
      if(SelectedTabPage == null) { SelectedTabPage = TabPages[0]; }
      // allow open if delegate <code>null</code> - means view not initialized etc.
      if(SelectedView == null) { return true; }

      // try open the selected tab
      if(SelectedView.OpenView()) {
        // Edition and help-browser setting are applied before the refresh, so the refresh shows
        // the current edition.
        SelectedView.SetEdition(MainForm.Instance.GetEdition(), MainForm.Instance.ShowHelpBrowser);
        SelectedView.RefreshView();
        return true;
      }
      return false;
    }

    /// <summary>
    /// When this view is hidden from the user.
    /// </summary>
    /// <returns><code>false</code> if the display cannot be hidden</returns>
    public bool HideView() {
      // An empty container, or a selected page without a view, always counts as hidden.
      return TabPages.Count <= 0 || SelectedView == null || SelectedView.HideView();
    }

    /// <summary>
    /// Close view on application close.
    /// </summary>
    /// <returns><code>false</code> if close not allowed</returns>
    public bool CloseView() {
      // Every tab's view is closed. Their results are not checked and this always returns true.
      foreach(DevExpress.XtraTab.XtraTabPage page in TabPages) {
        ViewBase view = this.GetViewBase(page);
        if(view != null) { view.CloseView(); }
      }
      return true;
    }

    /// <summary>
    /// Refresh display if this view is activated.
    /// </summary>
    public void RefreshView() {
      // refresh the selected tab
      if(TabPages.Count > 0 && SelectedView != null) {
        SelectedView.RefreshView();
      }
    }

    /// <summary>
    /// Set edition and refresh display accordingly.
    /// </summary>
    /// <param name="edition"></param>
    /// <param name="showHelpBrowser"></param>
    public void SetEdition(EnterpriseDT.Util.License.Edition edition, bool showHelpBrowser) {
      // set on the selected tab
      if(TabPages.Count > 0 && SelectedView != null) {
        SelectedView.SetEdition(edition, showHelpBrowser);
      }
    }

    #endregion

    #region Private Properties

    /// <summary>
    /// ViewBase reference for selected view or <code>null</code>
    /// </summary>
		private ViewBase SelectedView {
			get {
        // The result is null when the selected page holds no ViewBase.
        return GetViewBase(SelectedTabPage);
			}
		}

    /// <summary>
    /// Get the ViewBase for the specified tab page.
    /// </summary>
    /// <param name="page"></param>
    /// <returns></returns>
    private ViewBase GetViewBase(DevExpress.XtraTab.XtraTabPage page) {
      // find the view for the current selection
      foreach(System.Windows.Forms.Control c in page.Controls) {
        // Only direct children are searched, and the first ViewBase found wins.
        if(c is ViewBase) { return (ViewBase)c; }
      }
      return null;
    }

    /// <summary>
    /// Find the specified view, select it and return it.
    /// </summary>
    /// <returns></returns>
    internal T SelectViewOfType<T>() where T : IView {
      // find the view for the current selection
      foreach(DevExpress.XtraTab.XtraTabPage page in TabPages) {
        // As in GetViewBase, every direct child is checked: a page may hold other controls
        // (a refresh link, a check box) beside its view.
        foreach(System.Windows.Forms.Control c in page.Controls) {
          if(c is T) { 
            SelectedTabPage = page;
            // The cast goes through object because C# does not allow a direct conversion from
            // Control to an interface-constrained type parameter.
            return (T)(object)c;
          }
        }
      }
      // For reference types this is null when no page matches.
      return default(T);
    }
			#endregion
  }

  /// <summary>
  /// Encapsulates the current edition and the show help browser property - event data for when the user interface
  /// is switched.
  /// </summary>
  public class InterfaceSwitchedEventArgs : System.EventArgs {
    private EnterpriseDT.Util.License.Edition edition;
    private bool showHelpBrowser;

    /// <summary>
    /// Both values are fixed at construction; the event data is read-only.
    /// </summary>
    public InterfaceSwitchedEventArgs(EnterpriseDT.Util.License.Edition edition, bool showHelpBrowser) {
      this.edition = edition;
      this.showHelpBrowser = showHelpBrowser;
    }

    public EnterpriseDT.Util.License.Edition Edition { get { return edition; } }
    public bool ShowHelpBrowser { get { return showHelpBrowser; } }
  }
}
