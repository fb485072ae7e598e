using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AdminServer;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager;
using Xunit;

namespace Manager.Tests
{
	public class ExtensionKnotTests : IDisposable
	{
		private readonly string root = Path.Combine(Path.GetTempPath(), "adminserver-" + Guid.NewGuid().ToString("N"));
		private readonly FtpServer server;

		public ExtensionKnotTests()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int publicPort = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			server = new FtpServer(root, "admin", "secret");
			new Administration(server, "admin", "secret", publicPort);
			server.Start(0);
		}

		public void Dispose()
		{
			server.Stop();
			try
			{
				Directory.Delete(root, true);
			}
			catch (IOException)
			{
			}
		}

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
			SecureFTPConnection connection = new SecureFTPConnection();
			connection.Protocol = FileTransferProtocol.FTP;
			connection.ServerAddress = "127.0.0.1";
			connection.ServerPort = server.Port;
			connection.UserName = "admin";
			connection.Password = "secret";
			connection.ServerDirectory = "/Admin";
			using (ServerLinkSession link = new ServerLinkSession(connection))
			{
				connection.Connect();
				link.DownloadConfiguration();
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
	}
}
