/*
 * Holds one account's allowed and denied permission kinds for a folder as two separate lists,
 * answered by plain list membership.
 */
using System.Collections.Generic;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// What the folder's access control list allows and denies one account.
	/// </summary>
	public class WindowsEffectivePermissions
	{
		public enum PermissionType
		{
			FullControl,
			Modify,
			ReadAndExecute,
			ListDirectory,
			Read,
			Write
		}

		public string Name { get; set; }
		public List<PermissionType> Allowed { get; set; } = new List<PermissionType>();
		public List<PermissionType> Denied { get; set; } = new List<PermissionType>();

		/// <summary>
		/// Looks only at Allowed, so a kind listed in both lists still returns true here.
		/// </summary>
		public bool GetAllow(PermissionType type)
		{
			return Allowed.Contains(type);
		}

		public bool GetDeny(PermissionType type)
		{
			return Denied.Contains(type);
		}
	}
}
