/*
 * Typed access to the Manager's per-user settings through one shared, synchronized instance. Each
 * property reads and writes the base indexer under its own name. Defaults are given as strings,
 * which the settings system converts to the property type. Save first touches every property so
 * that all of them are written.
 */
using System.Configuration;

namespace EnterpriseDT.Net.FtpServer.Properties
{
	/// <summary>
	/// The Manager's user settings, kept in the user's configuration file.
	/// </summary>
	public sealed class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// Created once, when the type is first used; the Synchronized wrapper locks around reads
		/// and writes so the single instance can be shared across threads.
		/// </summary>
		private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// Saves the settings. Mono writes a setting nobody has set as an empty value, which hides
		/// its default on the next start, so each one is set to its own value first.
		/// </summary>
		public override void Save()
		{
			// The read returns the saved value or the converted default; writing it back changes
			// no value, it only makes the property count as set.
			foreach (SettingsProperty property in Properties)
				this[property.Name] = this[property.Name];
			// Writes the user-scoped values to the current user's configuration file.
			base.Save();
		}

		/// <summary>
		/// Host of the licence service; this machine, where no licence service answers.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("127.0.0.1")]
		public string ActivationHost
		{
			// The name string must match the property name exactly, since the indexer throws
			// SettingsPropertyNotFoundException for an unknown name; the cast fails if the stored
			// value has another type.
			get { return (string)this["ActivationHost"]; }
			set { this["ActivationHost"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ActivityViewAutoRefresh
		{
			// The text "False" in the attribute is converted to the bool false; every bool setting
			// here is parsed the same way.
			get { return (bool)this["ActivityViewAutoRefresh"]; }
			set { this["ActivityViewAutoRefresh"] = value; }
		}

		/// <summary>
		/// The admin connection, kept as its XML (the password encrypted or cleared).
		/// </summary>
		[UserScopedSetting]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public EnterpriseDT.Net.Ftp.SecureFTPConnection ConnectionSettings
		{
			// There is no default attribute, so this reads null until a connection has been
			// assigned or loaded; SerializeAs.String stores it as text through its type converter.
			get { return (EnterpriseDT.Net.Ftp.SecureFTPConnection)this["ConnectionSettings"]; }
			set { this["ConnectionSettings"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string AddMultiUserSites
		{
			get { return (string)this["AddMultiUserSites"]; }
			set { this["AddMultiUserSites"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoConnect
		{
			get { return (bool)this["AutoConnect"]; }
			set { this["AutoConnect"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoUpdateCheck
		{
			get { return (bool)this["AutoUpdateCheck"]; }
			set { this["AutoUpdateCheck"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("EnterpriseDT.Net.FtpServer.Manager.View.Overview.OverviewView")]
		public string CurrentView
		{
			// The default is the full name of a view type, kept as plain text.
			get { return (string)this["CurrentView"]; }
			set { this["CurrentView"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("0, 0")]
		public global::System.Drawing.Point GuideWindowLocation
		{
			// The Point converter parses "0, 0" into X 0, Y 0; the size settings parse the same
			// text into width 0 and height 0.
			get { return (global::System.Drawing.Point)this["GuideWindowLocation"]; }
			set { this["GuideWindowLocation"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("0, 0")]
		public global::System.Drawing.Size GuideWindowSize
		{
			get { return (global::System.Drawing.Size)this["GuideWindowSize"]; }
			set { this["GuideWindowSize"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string LogFiles
		{
			get { return (string)this["LogFiles"]; }
			set { this["LogFiles"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Error")]
		public string ManagerLoggingLevel
		{
			// Levels are kept as strings, and no check on the text happens here.
			get { return (string)this["ManagerLoggingLevel"]; }
			set { this["ManagerLoggingLevel"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Information")]
		public string MessageViewLogLevel
		{
			get { return (string)this["MessageViewLogLevel"]; }
			set { this["MessageViewLogLevel"] = value; }
		}

		/// <summary>
		/// Like ConnectionSettings it has no default attribute, so this string is null until it is
		/// assigned or loaded.
		/// </summary>
		[UserScopedSetting]
		public string NORREMEXConnectPassword
		{
			get { return (string)this["NORREMEXConnectPassword"]; }
			set { this["NORREMEXConnectPassword"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool NotifiedServerReady
		{
			get { return (bool)this["NotifiedServerReady"]; }
			set { this["NotifiedServerReady"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool OverviewCustomized
		{
			get { return (bool)this["OverviewCustomized"]; }
			set { this["OverviewCustomized"] = value; }
		}

		[UserScopedSetting]
		public global::System.Collections.Specialized.StringCollection PastServerAddresses
		{
			// A reference-type setting with no default, so it is null until a collection is
			// assigned; adding to it first needs one to exist.
			get { return (global::System.Collections.Specialized.StringCollection)this["PastServerAddresses"]; }
			set { this["PastServerAddresses"] = value; }
		}

		[UserScopedSetting]
		public string RealTimeChartSeries
		{
			get { return (string)this["RealTimeChartSeries"]; }
			set { this["RealTimeChartSeries"] = value; }
		}

		[UserScopedSetting]
		public string RealTimeChartSite
		{
			get { return (string)this["RealTimeChartSite"]; }
			set { this["RealTimeChartSite"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string RegisterServerName
		{
			get { return (string)this["RegisterServerName"]; }
			set { this["RegisterServerName"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int RegisterServerPort
		{
			// The default port is 0, converted from the string "0".
			get { return (int)this["RegisterServerPort"]; }
			set { this["RegisterServerPort"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("FTP")]
		public string RegisterServerProtocol
		{
			// The default text is the same as ProtocolNames.FtpProtocolName.
			get { return (string)this["RegisterServerProtocol"]; }
			set { this["RegisterServerProtocol"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string RegisterServerUserName
		{
			get { return (string)this["RegisterServerUserName"]; }
			set { this["RegisterServerUserName"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SameHomeForAllSites
		{
			// One of only two settings here that default to true; the other is ShowHelpBrowser.
			get { return (bool)this["SameHomeForAllSites"]; }
			set { this["SameHomeForAllSites"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool SaveAdminPassword
		{
			get { return (bool)this["SaveAdminPassword"]; }
			set { this["SaveAdminPassword"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowConnectionMessages
		{
			get { return (bool)this["ShowConnectionMessages"]; }
			set { this["ShowConnectionMessages"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowHelpBrowser
		{
			get { return (bool)this["ShowHelpBrowser"]; }
			set { this["ShowHelpBrowser"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowPasswordCharacters
		{
			get { return (bool)this["ShowPasswordCharacters"]; }
			set { this["ShowPasswordCharacters"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowSystemFolders
		{
			get { return (bool)this["ShowSystemFolders"]; }
			set { this["ShowSystemFolders"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ShowSystemSiteCmdPerms
		{
			get { return (bool)this["ShowSystemSiteCmdPerms"]; }
			set { this["ShowSystemSiteCmdPerms"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("CFTPSkin")]
		public string SkinName
		{
			get { return (string)this["SkinName"]; }
			set { this["SkinName"] = value; }
		}

		/// <summary>
		/// No default attribute, so this string is null until set.
		/// </summary>
		[UserScopedSetting]
		public string TestDataFile
		{
			get { return (string)this["TestDataFile"]; }
			set { this["TestDataFile"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("0, 0")]
		public global::System.Drawing.Point WindowLocation
		{
			get { return (global::System.Drawing.Point)this["WindowLocation"]; }
			set { this["WindowLocation"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("0, 0")]
		public global::System.Drawing.Size WindowSize
		{
			get { return (global::System.Drawing.Size)this["WindowSize"]; }
			set { this["WindowSize"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Normal")]
		public global::System.Windows.Forms.FormWindowState WindowState
		{
			// The default name is converted to FormWindowState.Normal by the enum converter.
			get { return (global::System.Windows.Forms.FormWindowState)this["WindowState"]; }
			set { this["WindowState"] = value; }
		}
	}
}
