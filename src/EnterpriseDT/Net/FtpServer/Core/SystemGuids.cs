/*
 * Each ID is a static readonly field rather than a const, because a C# const cannot be a Guid.
 * Every field is parsed from its fixed string once, when the class is first used. A malformed
 * string would make that first use throw a TypeInitializationException. Guid is a value type that
 * compares by value, so a row key read from the configuration can be tested against these fields
 * with == or Equals.
 */
using System;

namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// IDs of the rows that every server configuration holds: the admin site and user, the
	/// built-in groups, the system folder types and the built-in plug-ins.
	/// </summary>
	public static class SystemGuids
	{
		/// <summary>
		/// Site IDs. Keep each string unchanged, since other code and stored configurations match
		/// rows by these exact values.
		/// </summary>
		public static readonly Guid AdminSite = new Guid("e74ffe3f-17ef-5f37-988e-0f20f0208b70");
		public static readonly Guid DefaultSite = new Guid("2d97dde4-a8e7-56d8-af9d-3b1e1f80300e");
		/// <summary>
		/// User and group IDs, used in the same way as the site IDs.
		/// </summary>
		public static readonly Guid AdminUser = new Guid("d4f4e0a0-b6fa-57a4-ada5-ec3ad0908357");
		public static readonly Guid UsersGroup = new Guid("f9679588-e8d6-5185-b903-faa7cafe216d");
		public static readonly Guid AdminsGroup = new Guid("e37e2395-33ee-5ff3-b4e6-6903de8a4401");
		public static readonly Guid ExtensionUser = new Guid("7061e7c3-5bd8-58ac-a1b6-a871d58fd2bb");
		public static readonly Guid DefaultWindowsUser = new Guid("143925ff-9954-5721-a792-1a5e22d1b353");
		public static readonly Guid DatabaseUser = new Guid("70a35cb3-6550-5b18-a05e-f1184afcf5fa");
		/// <summary>
		/// Folder IDs are mixed with folder-type IDs here, for example AdminFolderType and
		/// WindowsSpecialFolderType, so check which kind a comparison expects before using one.
		/// </summary>
		public static readonly Guid AdminFolder = new Guid("0e702fdc-cfdf-5b26-9e55-2d07d8803528");
		public static readonly Guid AdminFolderType = new Guid("67bb58e0-4732-540c-b7ed-7f872dd31408");
		public static readonly Guid ExtensionFolder = new Guid("c8d52f53-aa65-59cb-9849-193f2c86c11e");
		public static readonly Guid DatabaseUserHomeNode = new Guid("4024c2a2-aadc-54a4-b252-bb1defd424e9");
		public static readonly Guid FileManagerFolder = new Guid("c7f1f83c-9f0a-5ba9-bf6e-9c667c57c36d");
		public static readonly Guid ShareFolder = new Guid("77fee431-2ab3-5880-ad8c-70d811872912");
		public static readonly Guid LoginFolder = new Guid("aee88e1c-98ad-5449-938b-136c2a43ccac");
		public static readonly Guid WindowsFolder = new Guid("f4c34884-e792-5cd3-b19c-65cd61d0d65b");
		public static readonly Guid WindowsSpecialFolder = new Guid("2287f07c-f246-5ff3-8644-f9a6850c71fe");
		public static readonly Guid WindowsSpecialFolderType = new Guid("e235191f-b573-5ff8-8c8c-9dae986784dc");
		public static readonly Guid VirtualFolder = new Guid("d2dc79bd-0370-5e2b-a32a-84fdb1cdc63c");
		public static readonly Guid NetworkMacroFolder = new Guid("61474749-bb07-5d63-9233-a97ebd460e98");
		/// <summary>
		/// Plug-in IDs. They are the same Guid kind that a PlugInRow holds in PlugInID and that
		/// IPlugInInfo.PlugInIdentifier returns.
		/// </summary>
		public static readonly Guid AuditPlugIn = new Guid("883fb706-c0b5-578e-a20a-85b215a97e73");
		public static readonly Guid EmailPlugIn = new Guid("f76625ca-0505-51e6-89ce-914078d56a03");
		public static readonly Guid ProcessPlugIn = new Guid("49e6c791-9d7c-5f29-88e8-ddcfe26b6443");
		public static readonly Guid AWUAuthPlugIn = new Guid("2ed75962-4176-5757-aefd-3ad97f074e53");
		public static readonly Guid DBAuthPlugIn = new Guid("3bd42648-7608-54e1-b9cd-712788091ef7");
	}
}
