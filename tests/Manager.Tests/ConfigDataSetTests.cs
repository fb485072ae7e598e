using System;
using System.Data;
using System.IO;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.Ssh;
using EnterpriseDT.Util.License;
using Xunit;

namespace Manager.Tests
{
	public class ConfigDataSetTests
	{
		private static ConfigDataSet Fill()
		{
			ConfigDataSet config = new ConfigDataSet();
			ConfigDataSet.NodeTypeRow folderType = config.NodeType.NewNodeTypeRow();
			folderType.NodeTypeID = SystemGuids.VirtualFolder;
			folderType.Name = "Virtual";
			folderType.PlugInID = Guid.NewGuid();
			// PlugInType 3 goes in first, and the plug-in goes in before the node type that names
			// it. Throughout Fill, a row is added only after the rows it refers to exist.
			config.PlugInType.Rows.Add(3, "File system");
			ConfigDataSet.PlugInRow plugIn = config.PlugIn.NewPlugInRow();
			plugIn.PlugInTypeID = 3;
			plugIn.PlugInID = folderType.PlugInID;
			plugIn.Name = "Virtual folders";
			config.PlugIn.AddPlugInRow(plugIn);
			config.NodeType.AddNodeTypeRow(folderType);

			ConfigDataSet.NodeRow home = config.Node.NewNodeRow();
			home.NodeID = Guid.NewGuid();
			home.Name = "Home";
			home.NodeTypeRow = folderType;
			config.Node.AddNodeRow(home);

			// The Admin site uses SystemGuids.AdminSite and is marked System, so NonSystemSites
			// holds only Default. Both sites point at Home as their default home directory.
			foreach (var site in new[] { Tuple.Create(SystemGuids.AdminSite, "Admin", true), Tuple.Create(Guid.NewGuid(), "Default", false) })
			{
				ConfigDataSet.SiteRow row = config.Site.NewSiteRow();
				row.SiteID = site.Item1;
				row.Name = site.Item2;
				row.System = site.Item3;
				row.DefaultHomeDirID = home.NodeID;
				config.Site.AddSiteRow(row);
			}
			ConfigDataSet.ServerRow server = (ConfigDataSet.ServerRow)config.Server.NewRow();
			server.ServerID = Guid.NewGuid();
			server.Name = "server1";
			server.LogLevel = "Information";
			config.Server.Rows.Add(server);
			// ServerID names this machine's server; MachineServerRow in the tests is checked
			// against it.
			config.ServerID = server.ServerID;

			ConfigDataSet.UserRow user = config.User.NewUserRow();
			user.UserID = Guid.NewGuid();
			user.UserName = "alice";
			user.AuthenticationTypeID = "SERVER";
			user.AuthorizationTypeID = "SERVER";
			config.User.AddUserRow(user);
			ConfigDataSet.GroupRow group = config.Group.NewGroupRow();
			group.GroupID = SystemGuids.UsersGroup;
			group.Name = "Users";
			config.Group.AddGroupRow(group);
			config.Membership.AddMembershipRow(user, group, DateTime.Now, DateTime.Now, null);
			config.SiteUser.AddSiteUserRow(config.NonSystemSites[0], user, DateTime.Now, DateTime.Now, home, true, null);
			config.ServerSite.AddServerSiteRow(server, config.NonSystemSites[0], DateTime.Now, DateTime.Now, "127.0.0.1", null, null, null, true);

			ConfigDataSet.IPFilterRow filter = (ConfigDataSet.IPFilterRow)config.IPFilter.NewRow();
			filter.IPFilterID = Guid.NewGuid();
			filter.Name = "Filter";
			config.IPFilter.Rows.Add(filter);
			config.IPFilterRule.AddIPFilterRuleRow(Guid.NewGuid(), filter, "10.*", DateTime.Now, DateTime.Now, null, 0, null, false);
			config.NonSystemSites[0].IPFilterRow = filter;
			config.ConfigEdition = Edition.Professional;
			// Accepting here makes this state the baseline that UndoChanges returns to in the
			// first test.
			config.AcceptChanges();
			return config;
		}

		[Fact]
		public void RelationsFindByAndDataSetMembersNavigateTheConfiguration()
		{
			ConfigDataSet config = Fill();
			ConfigDataSet.SiteRow site = config.NonSystemSites[0];
			Assert.Single(config.NonSystemSites);
			Assert.Equal("Default", site.Name);
			Assert.Same(config.Site.FindBySiteID(SystemGuids.AdminSite), config.SystemSite);
			Assert.Equal("server1", config.MachineServerRow.Name);
			Assert.Equal(Edition.Professional, config.ConfigEdition);

			ConfigDataSet.UserRow alice = Assert.Single(site.GetSiteUserRows()).UserRow;
			Assert.Equal("alice", alice.UserName);
			Assert.Equal("Default", alice.Sites);
			Assert.Same(alice, Assert.Single(config.Group[SystemGuids.UsersGroup].GetMembershipRows()).UserRow);
			Assert.Same(config.Group["Users"], config.Group.FindByGroupID(SystemGuids.UsersGroup));
			Assert.Equal("10.*", Assert.Single(site.IPFilterRow.GetIPFilterRuleRows()).Mask);
			Assert.Equal("Home", site.DefaultHomeDirRow.Name);
			// Indexing the site by the server ID gives the ServerSite row that Fill added with
			// 127.0.0.1.
			Assert.Equal(new[] { "127.0.0.1" }, site[config.ServerID].GetFTPInterfaces());
			Assert.Equal("Default", config.MachineServerRow.EnabledSitesString);
			Assert.IsType<ConfigDataSet.UserRow[]>(config.User.Select("UserName='alice'"));
			Assert.Equal(-1, config.PlugIn.ConfigurationColumn.MaxLength);

			string message;
			Assert.False(config.SystemSite.CanDelete(out message));
			Assert.False(site.CanDelete(out message));
			// With alice present the answer is alice1. After the rename only alice1 exists, and
			// the answer becomes alice2, so a base name that is free is not returned as it is.
			Assert.Equal("alice1", ConfigDataSet.GetNewName(config.User, "UserName", "alice"));
			alice.UserName = "alice1";
			Assert.Equal("alice2", ConfigDataSet.GetNewName(config.User, "UserName", "alice"));

			bool undone = false;
			config.ChangesUndone += (s, e) => undone = true;
			// UndoChanges rolls the rename back to the accepted alice and raises ChangesUndone.
			config.UndoChanges();
			Assert.True(undone);
			Assert.Equal("alice", alice.UserName);

			ConfigDataSet.UserRow bob = config.User.NewUserRow();
			// A new row already has CreatedTime filled in before it is added to the table.
			Assert.NotEqual(default(DateTime), (DateTime)bob["CreatedTime"]);
		}

		[Fact]
		public void AFilledConfigurationSurvivesItsXml()
		{
			ConfigDataSet config = Fill();
			StringWriter xml = new StringWriter();
			config.WriteXml(xml);

			ConfigDataSet copy = new ConfigDataSet();
			copy.ReadXml(new StringReader(xml.ToString()));
			// The copy is a fresh dataset, so ServerID is set as on the original before
			// MachineServerRow is checked.
			copy.ServerID = config.ServerID;
			Assert.Equal(config.User.Count, copy.User.Count);
			ConfigDataSet.SiteRow site = copy.NonSystemSites[0];
			Assert.Equal("alice", Assert.Single(site.GetSiteUserRows()).UserRow.UserName);
			Assert.Equal("10.*", Assert.Single(site.IPFilterRow.GetIPFilterRuleRows()).Mask);
			Assert.Equal(Edition.Professional, copy.ConfigEdition);
			Assert.Equal("server1", copy.MachineServerRow.Name);
		}

		[Fact]
		public void NewSitesAndUsersAllowEverySshAuthenticationMethod()
		{
			ConfigDataSet config = new ConfigDataSet();
			// SSHAuthTypes on a new site or user row defaults to all methods, stored as an int.
			Assert.Equal((int)SSHAuthenticationType.All, config.Site.NewSiteRow().SSHAuthTypes);
			Assert.Equal((int)SSHAuthenticationType.All, config.User.NewUserRow().SSHAuthTypes);
		}

		[Fact]
		public void EventSchedulesAreDescribedAndBadOnesRefused()
		{
			// The prefixed six-field form, seconds first, is described; the five-field string
			// without the prefix throws FormatException.
			Assert.Equal("every 1 hour, at minute 0, at second 0", EnterpriseDT.Net.FtpServer.Trigger.EventSchedule.GetDescription("cron: 0 0 */1 * * *"));
			Assert.Throws<FormatException>(() => EnterpriseDT.Net.FtpServer.Trigger.EventSchedule.GetDescription("0 0 * * *"));
		}
	}
}
