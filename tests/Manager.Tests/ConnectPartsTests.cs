/*
 * Tests small pieces of the manager's connect path without a server: the version check against the
 * manager's own assembly version, licences read from a server row's activation key, the connection
 * settings dialog's load and save, and how saving settings treats the admin password.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using AdminErrors;
using ConnectionSettings;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager;
using ManagerStartup;
using SessionState;
using Xunit;
using Settings = EnterpriseDT.Net.FtpServer.Properties.Settings;

namespace Manager.Tests
{
	public class ConnectPartsTests
	{
		[Fact]
		public void VersionCheckAcceptsOnlyTheManagersOwnVersion()
		{
			// The version of the assembly holding ConfigDataSet passes; an older version string
			// and one that does not parse both throw VersionMismatchException.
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
			// With no activation key there is no licence object; once this key is set GetLicense
			// returns one, and it is not valid.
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
				// LoadFrom copies port 2121. The later change of the connection to 21 is
				// overwritten by SaveTo with the copy's value, and the address is kept too.
				dialog.LoadFrom(connection);
				connection.ServerPort = 21;
				dialog.SaveTo(connection);
				Assert.Equal(2121, connection.ServerPort);
				Assert.Equal("127.0.0.1", connection.ServerAddress);
			}
		}

		[Fact]
		public void SavingSettingsNeverChangesTheLiveConnectionsPassword()
		{
			SecureFTPConnection connection = new SecureFTPConnection();
			connection.Password = "secret";
			AppState.ServerLink = new ServerLinkSession(connection);
			Settings.Default.SaveAdminPassword = true;
			// SaveSettings is private and static, so it is reached by reflection with no
			// arguments.
			MethodInfo save = typeof(StartupContext).GetMethod("SaveSettings", BindingFlags.Static | BindingFlags.NonPublic);
			// A save that fails after the password was taken for saving, then one that succeeds.
			SettingsSavingEventHandler fail = delegate { throw new IOException("disk full"); };
			Settings.Default.SettingsSaving += fail;
			save.Invoke(null, null);
			Settings.Default.SettingsSaving -= fail;
			save.Invoke(null, null);
			// The live connection keeps its plain password after both saves, while the stored
			// copy, read back after Reload, holds it encrypted.
			Assert.Equal("secret", connection.Password);
			Settings.Default.Reload();
			Assert.Equal("secret", PasswordCipher.PasswordCipher.Decrypt(Settings.Default.ConnectionSettings.Password));

			// The six-argument start saves the password it presets encrypted too.
			typeof(StartupContext).GetMethod("PresetConfig", BindingFlags.Static | BindingFlags.NonPublic)
				.Invoke(null, new object[] { new[] { "Manager.exe", "127.0.0.1", "2121", "admin", "preset", "FTP" } });
			// Reload reads the saved values back, so the check sees what PresetConfig stored
			// rather than a value held in memory.
			Settings.Default.Reload();
			Assert.Equal("preset", PasswordCipher.PasswordCipher.Decrypt(Settings.Default.ConnectionSettings.Password));
		}
	}
}
