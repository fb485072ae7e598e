using System;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Help
{
	/// <summary>
	/// The Help tab: the context-help topics of help.xml in a table, to add, edit, redirect and
	/// remove topics. The main window saves the file when it closes.
	/// </summary>
	public class HelpEditView : ViewBase
	{
		private DataGridView grid;
		private BindingSource bindingSource;

		public HelpEditView()
		{
			bindingSource = new BindingSource();
			grid = new DataGridView();
			grid.AccessibleName = "Help topics";
			grid.Dock = DockStyle.Fill;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grid.DataSource = bindingSource;
			Controls.Add(grid);
			ViewInitializing += new EventHandler(OnViewInitializing);
		}

		private void OnViewInitializing(object sender, EventArgs e)
		{
			bindingSource.DataSource = MainForm.Instance.HelpData;
			bindingSource.DataMember = "Help";
			bindingSource.Sort = "Key";
		}
	}
}
