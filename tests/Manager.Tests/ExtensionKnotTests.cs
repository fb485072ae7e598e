using System;
using System.IO;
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
				ConfigDataSet.PlugInRow loads = AddPlugIn(config, "Loads", assembly, typeof(FrameworkKnotTests.RecordingPlugIn).FullName, null);
				ConfigDataSet.PlugInRow notAPlugIn = AddPlugIn(config, "Not a plug-in", assembly, typeof(ExtensionKnotTests).FullName, null);
				ConfigDataSet.PlugInRow script = AddPlugIn(config, "JSS", null, "EnterpriseDT.Net.FtpServer.Extensions.Javascript.CustomCommandScript", "function f() {}");
				Assert.Null(link.GetPlugInLoadInfo(loads.PlugInID));
				Assert.False(loads.IsJss);
				Assert.True(script.IsJss);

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
				session.Run(form =>
				{
					ExtensionView view = KnotSession.ShowView<ExtensionView>(form);
					PlugInView plugIns = view.GetView<PlugInView>();
					KnotSession.Pump(300);
					foreach (ToolStripItem item in KnotSession.Field<ToolStripMenuItem>(plugIns, "addJssExtMenuItem").DropDownItems)
						if (((ConfigDataSet.PlugInTypeRow)item.Tag).PlugInTypeID == 1)
							item.PerformClick();
					// The new row becomes current as the user's click on it makes it.
					KnotSession.Call(plugIns, "plugInBindingSource_CurrentChanged", null, EventArgs.Empty);
					KnotSession.Pump(300);
					KnotSession.Field<Control>(plugIns, "codeEdit").Text = "function hello(name) { return 'hello ' + name; }";
					KnotSession.Pump(200);
					plugIn = KnotSession.Field<ConfigDataSet.PlugInRow>(plugIns, "selectedPlugIn");

					// Its SITE command granted to the users group: a new row of the group grid, its
					// extension and group chosen.
					SiteCmdPermView permissions = view.GetView<SiteCmdPermView>();
					KnotSession.Pump(300);
					KnotSession.Call(permissions, "addGroupPerm_LinkClicked", null, null);
					DevExpress.XtraGrid.Views.Grid.GridView groups = KnotSession.Field<DevExpress.XtraGrid.Views.Grid.GridView>(permissions, "groupGridView");
					groups.CloseEditor();
					groups.SetRowCellValue(groups.FocusedRowHandle, "PlugInID", plugIn.PlugInID);
					groups.SetRowCellValue(groups.FocusedRowHandle, "GroupID", EnterpriseDT.Net.FtpServer.Core.SystemGuids.UsersGroup);
					groups.UpdateCurrentRow();
					stored = session.StoredConfig();
					status = SessionState.AppState.ServerLink.GetPlugInLoadInfo(plugIn.PlugInID);
				});
				ConfigDataSet.PlugInRow saved = stored.PlugIn.FindByPlugInID(plugIn.PlugInID);
				Assert.Equal("function hello(name) { return 'hello ' + name; }", saved.Configuration);
				Assert.True(saved.IsJss);
				Assert.Null(status.ErrorMessage);
				Assert.NotNull(stored.GroupPlugInPermission.FindByPlugInIDGroupID(plugIn.PlugInID, EnterpriseDT.Net.FtpServer.Core.SystemGuids.UsersGroup));
			}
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
					grid.SetRowCellValue(grid.FocusedRowHandle, "PlugInID", ((ConfigDataSet.PlugInRow)config.PlugIn.Select("PlugInTypeID=4")[0]).PlugInID);
					grid.SetRowCellValue(grid.FocusedRowHandle, "NodeID", folder);
					grid.UpdateCurrentRow();
					webApp = webApps.SelectedRow.WebAppID;
					stored = session.StoredConfig();
				});
				ConfigDataSet.WebAppRow saved = (ConfigDataSet.WebAppRow)stored.WebApp.Select("WebAppID='" + webApp + "'")[0];
				Assert.Equal(folder, saved.NodeID);
				Assert.Equal("/Files", ((ConfigDataSet.SiteWebAppRow)stored.SiteWebApp.Select("WebAppID='" + webApp + "'")[0]).Path);
			}
		}
	}
}
