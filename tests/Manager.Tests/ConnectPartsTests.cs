using System;
using AdminErrors;
using ConnectionSettings;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Config;
using Xunit;

namespace Manager.Tests
{
	public class ConnectPartsTests
	{
		[Fact]
		public void VersionCheckAcceptsOnlyTheManagersOwnVersion()
		{
			VersionChecker.VersionCheck.Verify(typeof(ConfigDataSet).Assembly.GetName().Version.ToString());
			Assert.Throws<VersionMismatchException>(() => VersionChecker.VersionCheck.Verify("0.9.1.0"));
			Assert.Throws<VersionMismatchException>(() => VersionChecker.VersionCheck.Verify("garbled"));
		}

		[Fact]
		public void ServerWithoutKeyHasNoLicenceAndAKeyIsNeverTakenAsValid()
		{
			ConfigDataSet config = new ConfigDataSet();
			ConfigDataSet.ServerRow server = config.Server.NewServerRow();
			server.ServerID = Guid.NewGuid();
			config.Server.AddServerRow(server);
			Assert.Null(server.GetLicense());
			server.ActivationKey = "ABCD-EFGH";
			Assert.False(server.GetLicense().IsValid());
		}

		[Fact]
		public void OtherSettingsAreEditedOnACopyAndWrittenBack()
		{
			using (SecureFTPConnection connection = new SecureFTPConnection())
			using (ConnectionSettingsDialog dialog = new ConnectionSettingsDialog())
			{
				connection.ServerAddress = "127.0.0.1";
				connection.ServerPort = 2121;
				dialog.LoadFrom(connection);
				connection.ServerPort = 21;
				dialog.SaveTo(connection);
				Assert.Equal(2121, connection.ServerPort);
				Assert.Equal("127.0.0.1", connection.ServerAddress);
			}
		}
	}
}
