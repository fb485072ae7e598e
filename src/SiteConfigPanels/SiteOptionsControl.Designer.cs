using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Net.FtpServer.Manager.View.Site.IPFilter;
using EnterpriseDT.Util.Debug;
using SessionState;

namespace SiteConfigPanels
{
	internal partial class SiteOptionsControl : SiteConfigControlBase, ICompactible
	{
		private static string NoTimeoutLabel;
		private Logger logger = Logger.GetLogger("SiteOptionsControl");
		private bool compactMode;

		private VGridControl propertyGrid;
		private BindingSource siteBindingSource;
		private EditorRow serverVirtualHosts;
		private EditorRow ipFilterRow;
		private PopupContainerControl virtualHostPopup;
		private CheckedListBoxControl pvhListControl;

		public bool CompactMode
		{
			get { return compactMode; }
			set { compactMode = value; }
		}

		public override VGridControl GridControl
		{
			get { return propertyGrid; }
		}

		public override ConfigDataSet.SiteRow SelectedRow
		{
			get { return ViewBase.GetCurrentRow<ConfigDataSet.SiteRow>(siteBindingSource); }
		}

		/// <summary>
		/// The IP filter form for the selected site's filter, or null when the site has none.
		/// </summary>
		private IPFilterForm CreateIPFilterForm()
		{
			if (SelectedRow == null || SelectedRow.IsIPFilterIDNull())
				return null;
			IPFilterForm form = new IPFilterForm();
			form.ConfigDataSet = AppState.ServerLink.GetConfig();
			form.ShowSingleFilter = true;
			form.SelectSiteRow(SelectedRow);
			return form;
		}
	}
}
