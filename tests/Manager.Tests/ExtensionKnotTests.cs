/*
 * These tests cover the extension settings of the manager. Some add plug-in rows straight into the
 * configuration and save them through the server link; others drive the Extensions view through
 * its menus, grids and code editor. The UI tests run inside a KnotSession, whose Run takes a body
 * that works on the main form. That body reaches private fields and handlers by name through
 * KnotSession.Field and Call, and uses Pump to let queued UI work run. Results are copied into
 * outer locals and asserted only after Run returns. RunCodeEditor holds the steps the editor tests
 * share: show the plug-in view, add a type 1 JavaScript extension, and hand over its code editor.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using AdminServer;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.View.Extension;
using Xunit;

namespace Manager.Tests
{
	public class ExtensionKnotTests : StandInTests
	{

		/// <summary>
		/// Builds a type 1 plug-in row with a fresh ID and adds it to the configuration's table. A
		/// null assembly or script leaves that column unset, so a script row gets no assembly path
		/// and an assembly row no configuration text. The row is only added to the data set, not
		/// saved.
		/// </summary>
		private static ConfigDataSet.PlugInRow AddPlugIn(ConfigDataSet config, string name, string assembly, string className, string script)
		{
			ConfigDataSet.PlugInRow plugIn = config.PlugIn.NewPlugInRow();
			plugIn.PlugInID = Guid.NewGuid();
			plugIn.Name = name;
			plugIn.PlugInTypeID = 1;
			if (assembly != null)
				plugIn.AssemblyPath = assembly;
			plugIn.ClassName = className;
			if (script != null)
				plugIn.Configuration = script;
			config.PlugIn.AddPlugInRow(plugIn);
			return plugIn;
		}

		[Fact]
		public void AppliedExtensionsAreLoadedAndTheirStatusSaysWhyOneFailed()
		{
			using (ServerLinkSession link = Link())
			{
				ConfigDataSet config = link.GetConfig();
				string assembly = typeof(FrameworkKnotTests.RecordingPlugIn).Assembly.Location;
				// There are three cases: RecordingPlugIn from the test assembly, which loads; this
				// test class, which the server rejects with an error naming IPlugIn; and a script
				// extension that has no assembly.
				ConfigDataSet.PlugInRow loads = AddPlugIn(config, "Loads", assembly, typeof(FrameworkKnotTests.RecordingPlugIn).FullName, null);
				ConfigDataSet.PlugInRow notAPlugIn = AddPlugIn(config, "Not a plug-in", assembly, typeof(ExtensionKnotTests).FullName, null);
				ConfigDataSet.PlugInRow script = AddPlugIn(config, "JSS", null, "EnterpriseDT.Net.FtpServer.Extensions.Javascript.CustomCommandScript", "function f() {}");
				// Before the first save the server has no load info for a new row, so the query
				// gives null.
				Assert.Null(link.GetPlugInLoadInfo(loads.PlugInID));
				Assert.False(loads.IsJss);
				Assert.True(script.IsJss);

				// After SaveConfig every row has load info; only the class that is not a plug-in
				// carries an error message, and the loaded one reports the assembly path it came
				// from.
				link.SaveConfig();
				Assert.Null(link.GetPlugInLoadInfo(loads.PlugInID).ErrorMessage);
				Assert.Equal(assembly, link.GetPlugInLoadInfo(loads.PlugInID).AssemblyPath);
				Assert.Contains("IPlugIn", link.GetPlugInLoadInfo(notAPlugIn.PlugInID).ErrorMessage);
				Assert.Null(link.GetPlugInLoadInfo(script.PlugInID).ErrorMessage);
			}
		}
	

		[Fact]
		public void AJssExtensionAddedInTheExtensionsTabKeepsItsCodeIsLoadedAndItsCommandGrantedToAGroup()
		{
			using (KnotSession session = new KnotSession())
			{
				ConfigDataSet stored = null;
				ConfigDataSet.PlugInRow plugIn = null;
				PlugInLoadInfo status = null;
				ConfigDataSet.PlugInRow trigger = null;
				object listed = null;
				// The body's results are kept in these locals and checked after Run returns.
				session.Run(form =>
				{
					ExtensionView view = KnotSession.ShowView<ExtensionView>(form);
					PlugInView plugIns = view.GetView<PlugInView>();
					// Pump(300) lets the view handle queued messages before its fields are read.
					KnotSession.Pump(300);
					// The add menu holds one item per plug-in type, with the type row in Tag;
					// clicking the type 1 item adds a new JavaScript extension and selects it.
					foreach (ToolStripItem item in KnotSession.Field<ToolStripMenuItem>(plugIns, "addJssExtMenuItem").DropDownItems)
						if (((ConfigDataSet.PlugInTypeRow)item.Tag).PlugInTypeID == 1)
							item.PerformClick();
					KnotSession.Pump(300);
					// The grid's first cell shows the new extension's name, later compared with
					// the stored row's Name.
					listed = KnotSession.Find<DataGridView>(KnotSession.Field<Control>(plugIns, "plugInGrid")).Rows[0].Cells[0].FormattedValue;
					KnotSession.Field<Control>(plugIns, "codeEdit").Text = "function hello(name) { return 'hello ' + name; }";
					KnotSession.Pump(200);
					// selectedPlugIn is the row the editor wrote into; its ID ties together the
					// permission, the load status and the stored row.
					plugIn = KnotSession.Field<ConfigDataSet.PlugInRow>(plugIns, "selectedPlugIn");

					// Its SITE command granted to the users group: a new row of the group grid, its
					// extension and group chosen.
					SiteCmdPermView permissions = view.GetView<SiteCmdPermView>();
					KnotSession.Pump(300);
					// The link handler is called directly with null arguments to add and focus a
					// new group permission row.
					KnotSession.Call(permissions, "addGroupPerm_LinkClicked", null, null);
					DevExpress.XtraGrid.Views.Grid.GridView groups = KnotSession.Field<DevExpress.XtraGrid.Views.Grid.GridView>(permissions, "groupGridView");
					// CloseEditor ends any open in-place edit so the values below land on the
					// focused new row, and UpdateCurrentRow then commits that row.
					groups.CloseEditor();
					groups.SetRowCellValue(groups.FocusedRowHandle, "PlugInID", plugIn.PlugInID);
					groups.SetRowCellValue(groups.FocusedRowHandle, "GroupID", EnterpriseDT.Net.FtpServer.Core.SystemGuids.UsersGroup);
					groups.UpdateCurrentRow();
					stored = session.StoredConfig();
					status = SessionState.AppState.ServerLink.GetPlugInLoadInfo(plugIn.PlugInID);
					// An event (trigger) script is offered beside the others.
					foreach (ToolStripItem item in KnotSession.Field<ToolStripMenuItem>(plugIns, "addJssExtMenuItem").DropDownItems)
						if (((ConfigDataSet.PlugInTypeRow)item.Tag).PlugInTypeID == 2)
							item.PerformClick();
					KnotSession.Pump(300);
					trigger = KnotSession.Field<ConfigDataSet.PlugInRow>(plugIns, "selectedPlugIn");
				});
				// The extension is found by ID in the stored configuration. Its name must match
				// the grid text, its code must match what was typed into the editor, and the users
				// group must hold a permission for it.
				ConfigDataSet.PlugInRow saved = stored.PlugIn.FindByPlugInID(plugIn.PlugInID);
				Assert.Equal(saved.Name, listed);
				Assert.Equal("function hello(name) { return 'hello ' + name; }", saved.Configuration);
				Assert.True(saved.IsJss);
				Assert.Null(status.ErrorMessage);
				Assert.NotNull(stored.GroupPlugInPermission.FindByPlugInIDGroupID(plugIn.PlugInID, EnterpriseDT.Net.FtpServer.Core.SystemGuids.UsersGroup));
				// The type 2 menu item gives a trigger script, which is still marked as a
				// JavaScript extension.
				Assert.Equal("EnterpriseDT.Net.FtpServer.Extensions.Javascript.TriggerScript", trigger.ClassName);
				Assert.True(trigger.IsJss);
			}
		}
	

		[Fact]
		public void TwoWebApplicationsAreStoredByApplyTheFirstWithTheFolderChosenInItsPopup()
		{
			using (KnotSession session = new KnotSession())
			{
				ConfigDataSet stored = null;
				Guid folder = Guid.Empty;
				session.Run(form =>
				{
					ConfigDataSet config = SessionState.AppState.ServerLink.GetConfig();
					// The site's default home folder is the one picked for the first web
					// application and checked after saving.
					folder = config.NonSystemSites[0].DefaultHomeDirID;
					WebAppView webApps = KnotSession.ShowView<ExtensionView>(form).GetView<WebAppView>();
					KnotSession.Pump(300);
					DevExpress.XtraGrid.Views.Grid.GridView grid = KnotSession.Field<DevExpress.XtraGrid.Views.Grid.GridView>(webApps, "webAppGridView");
					// Each pass adds a row through the add link and names it. Files gets its
					// extension by value and its folder through the popup; Docs gets only its
					// extension, through the cell editor.
					foreach (string name in new[] { "Files", "Docs" })
					{
						KnotSession.Call(webApps, "add_LinkClicked", null, null);
						grid.CloseEditor();
						grid.SetRowCellValue(grid.FocusedRowHandle, "Name", name);
						// The extension used is the first plug-in row of type 4 in the
						// configuration.
						Guid plugIn = ((ConfigDataSet.PlugInRow)config.PlugIn.Select("PlugInTypeID=4")[0]).PlugInID;
						if (name != "Files")
						{
							// The second's extension chosen in its editor, which Enter closes: the new
							// row is added at once, so APPLY CHANGES is offered.
							grid.FocusedColumn = grid.Columns["PlugInID"];
							grid.ShowEditor();
							grid.ActiveEditor.EditValue = plugIn;
							// OnKeyDown is called by name on the editor's inner control to press
							// Enter; the new row must then already be in the Added state.
							KnotSession.Call(grid.ActiveEditor.Controls[0], "OnKeyDown", new KeyEventArgs(Keys.Enter));
							Assert.Equal(DataRowState.Added, webApps.SelectedRow.RowState);
							continue;
						}
						grid.SetRowCellValue(grid.FocusedRowHandle, "PlugInID", plugIn);
						// The folder popup of the first row, its folder double-clicked.
						grid.FocusedColumn = grid.Columns["NodeID"];
						grid.ShowEditor();
						((DevExpress.XtraEditors.PopupContainerEdit)grid.ActiveEditor).ShowPopup();
						KnotSession.Pump(300);
						// The folder tree sits inside the nodeTree control. The home folder is
						// focused there, and the selection handler writes it into the row's
						// NodeID, which is checked at the end.
						DevExpress.XtraTreeList.TreeList folders = KnotSession.Field<DevExpress.XtraTreeList.TreeList>(KnotSession.Field<Control>(webApps, "nodeTree"), "fileTree");
						folders.FocusedNode = folders.FindNodeByKeyID(folder);
						KnotSession.Call(webApps, "nodeTree_SelectedNodeChanged", null, EventArgs.Empty);
					}
					// APPLY CHANGES, once the server was polled.
					KnotSession.WaitFor(() => KnotSession.Field<bool>(form, "isSelectingTab"), "the server online");
					// Saving starts only once isSelectingTab is true, and the test then waits
					// until the server link's configuration has no pending changes.
					KnotSession.Call(form, "SaveChanges_Click", null, EventArgs.Empty);
					KnotSession.WaitFor(() => !SessionState.AppState.ServerLink.GetConfig().HasChanges(), "the changes applied");
					// The config file is read from the session folder, so the asserts see what was
					// written to disk.
					stored = new ConfigDataSet();
					stored.ReadXml(Path.Combine(session.Root, "Admin", "config", "config.xml"));
				});
				// The non-system web apps, sorted by name, must be exactly the two added, and
				// Files must point at the chosen folder.
				Assert.Equal(new[] { "Docs", "Files" }, stored.WebApp.Select("NOT System", "Name").Select(r => ((ConfigDataSet.WebAppRow)r).Name));
				Assert.Equal(folder, ((ConfigDataSet.WebAppRow)stored.WebApp.Select("Name='Files'")[0]).NodeID);
			}
		}

		[Fact]
		public void AutoIndentIndentsTheSelectedLinesByTheirBlocks()
		{
			string code = null;
			RunCodeEditor((plugIns, editor) =>
			{
				editor.Text = "function f(a) {\nif (a) {\nreturn 1;\n}\nreturn 0;\n}";
				editor.Selection = new FastColoredTextBoxNS.Range { Start = new FastColoredTextBoxNS.Place(0, 0), End = new FastColoredTextBoxNS.Place(1, 5) };
				KnotSession.Call(plugIns, "autoIndentToolStripMenuItem_Click", null, EventArgs.Empty);
				code = editor.Text;
			});
			Assert.Equal(string.Join(Environment.NewLine, "function f(a) {", "    if (a) {", "        return 1;", "    }", "    return 0;", "}"), code);
		}

		[Fact]
		public void GoBackwardAndForwardMoveThroughTheLinesVisited()
		{
			int back = -1, forward = -1;
			RunCodeEditor((plugIns, editor) =>
			{
				editor.Text = "a\nb\nc\nd";
				foreach (int line in new[] { 1, 3 })
					editor.Selection = new FastColoredTextBoxNS.Range { Start = new FastColoredTextBoxNS.Place(1, line), End = new FastColoredTextBoxNS.Place(1, line) };
				KnotSession.Call(plugIns, "goBackwardCtrlToolStripMenuItem_Click", null, EventArgs.Empty);
				back = editor.Selection.Start.iLine;
				KnotSession.Call(plugIns, "goForwardCtrlShiftToolStripMenuItem_Click", null, EventArgs.Empty);
				forward = editor.Selection.Start.iLine;
			});
			Assert.Equal(1, back);
			Assert.Equal(3, forward);
		}

		/// <summary>
		/// Runs the body on the code editor of a new JavaScript extension.
		/// </summary>
		private static void RunCodeEditor(Action<PlugInView, FastColoredTextBoxNS.FastColoredTextBox> body)
		{
			// The session is disposed once Run returns, so the body must finish and copy out its
			// results inside Run.
			using (KnotSession session = new KnotSession())
				session.Run(form =>
				{
					PlugInView plugIns = KnotSession.ShowView<ExtensionView>(form).GetView<PlugInView>();
					KnotSession.Pump(300);
					foreach (ToolStripItem item in KnotSession.Field<ToolStripMenuItem>(plugIns, "addJssExtMenuItem").DropDownItems)
						if (((ConfigDataSet.PlugInTypeRow)item.Tag).PlugInTypeID == 1)
							item.PerformClick();
					KnotSession.Pump(300);
					body(plugIns, KnotSession.Field<FastColoredTextBoxNS.FastColoredTextBox>(plugIns, "codeEdit"));
				});
		}

		[Fact]
		public void AWebApplicationIsMappedToAFolder()
		{
			using (KnotSession session = new KnotSession())
			{
				ConfigDataSet stored = null;
				Guid folder = Guid.Empty, webApp = Guid.Empty;
				session.Run(form =>
				{
					ConfigDataSet config = SessionState.AppState.ServerLink.GetConfig();
					folder = config.NonSystemSites[0].DefaultHomeDirID;
					ExtensionView view = KnotSession.ShowView<ExtensionView>(form);
					WebAppView webApps = view.GetView<WebAppView>();
					KnotSession.Pump(300);
					KnotSession.Call(webApps, "add_LinkClicked", null, null);
					DevExpress.XtraGrid.Views.Grid.GridView grid = KnotSession.Field<DevExpress.XtraGrid.Views.Grid.GridView>(webApps, "webAppGridView");
					grid.CloseEditor();
					grid.SetRowCellValue(grid.FocusedRowHandle, "Name", "Files");
					// Extension and folder are set by value, and UpdateCurrentRow commits the row
					// before the stored configuration is taken.
					grid.SetRowCellValue(grid.FocusedRowHandle, "PlugInID", ((ConfigDataSet.PlugInRow)config.PlugIn.Select("PlugInTypeID=4")[0]).PlugInID);
					grid.SetRowCellValue(grid.FocusedRowHandle, "NodeID", folder);
					grid.UpdateCurrentRow();
					webApp = webApps.SelectedRow.WebAppID;
					stored = session.StoredConfig();
				});
				// Rows are found by the new web app's ID; the site mapping must give the path
				// "/Files", a slash followed by the name entered.
				ConfigDataSet.WebAppRow saved = (ConfigDataSet.WebAppRow)stored.WebApp.Select("WebAppID='" + webApp + "'")[0];
				Assert.Equal(folder, saved.NodeID);
				Assert.Equal("/Files", ((ConfigDataSet.SiteWebAppRow)stored.SiteWebApp.Select("WebAppID='" + webApp + "'")[0]).Path);
			}
		}
	}
}
