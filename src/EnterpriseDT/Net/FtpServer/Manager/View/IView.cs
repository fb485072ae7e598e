using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View
{
	/// <summary>
	/// A view of the main window or a sub-view of one: the main window and the composite views
	/// drive it through these calls.
	/// </summary>
	public interface IView
	{
		Control Control { get; }
		EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser HelpBrowser { get; set; }
		ContextMenuStrip ToolStrip { get; }
		bool IsSubView { get; set; }
		void InitializeView();
		bool OpenView();
		bool HideView();
		bool CloseView();
		void RefreshView();
		void SetEdition(EnterpriseDT.Util.License.Edition edition, bool showHelpBrowser);
	}
}
