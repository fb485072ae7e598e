using System;
using System.Globalization;
using EnterpriseDT.Net.FtpServer.FileSystem;

namespace EnterpriseDT.Net.FtpServer.Config
{
	/// <summary>
	/// Owner, group and everyone's rights on a folder, and their code as stored in the
	/// configuration: a digit a class when each is made of whole read (4), write (2) and execute
	/// (1) rights, as in "770", else each class's bits in hex, as in "0FFF:00C1:0000".
	/// </summary>
	public class Permissions
	{
		private static readonly PermissionBits[] digitBits = { PermissionBits.AllExecute, PermissionBits.AllWrite, PermissionBits.AllRead };

		public Permissions(PermissionBits owner, PermissionBits group, PermissionBits world)
		{
			OwnerPermissionBits = owner;
			GroupPermissionBits = group;
			WorldPermissionBits = world;
		}

		public Permissions(string code)
		{
			PermissionBits[] bits = Parse(code, 3);
			OwnerPermissionBits = bits[0];
			GroupPermissionBits = bits[1];
			WorldPermissionBits = bits[2];
		}

		public PermissionBits OwnerPermissionBits { get; private set; }
		public PermissionBits GroupPermissionBits { get; private set; }
		public PermissionBits WorldPermissionBits { get; private set; }

		public string PermissionCode
		{
			get { return Format(OwnerPermissionBits, GroupPermissionBits, WorldPermissionBits); }
		}

		internal static string Format(params PermissionBits[] classes)
		{
			string digits = "";
			foreach (PermissionBits bits in classes)
			{
				int digit = 0;
				PermissionBits covered = PermissionBits.None;
				for (int i = 0; i < 3; i++)
					if ((bits & digitBits[i]) == digitBits[i])
					{
						digit |= 1 << i;
						covered |= digitBits[i];
					}
				if (covered != bits)
					return string.Join(":", Array.ConvertAll(classes, b => ((int)b).ToString("X4")));
				digits += digit;
			}
			return digits;
		}

		internal static PermissionBits[] Parse(string code, int count)
		{
			PermissionBits[] result = new PermissionBits[count];
			string[] hex = code.Split(':');
			if (hex.Length == count && code.Length > count)
			{
				for (int i = 0; i < count; i++)
					result[i] = (PermissionBits)int.Parse(hex[i], NumberStyles.HexNumber);
				return result;
			}
			if (code.Length != count)
				throw new FormatException("Not a permission code: " + code);
			for (int i = 0; i < count; i++)
			{
				int digit = code[i] - '0';
				if (digit < 0 || digit > 7)
					throw new FormatException("Not a permission code: " + code);
				for (int bit = 0; bit < 3; bit++)
					if ((digit & (1 << bit)) != 0)
						result[i] |= digitBits[bit];
			}
			return result;
		}
	}

	/// <summary>
	/// A user's own rights, coded as one class of Permissions.
	/// </summary>
	public class UserPermissions
	{
		public UserPermissions(PermissionBits bits)
		{
			PermissionBits = bits;
		}

		public PermissionBits PermissionBits { get; private set; }

		public string PermissionCode
		{
			get { return Permissions.Format(PermissionBits); }
		}
	}

	/// <summary>
	/// The permissions that apply to a folder, with the folder they are set on.
	/// </summary>
	public class NodePermissions : Permissions
	{
		public NodePermissions(Guid nodeID, Guid ownerID, Guid groupID, string code)
			: base(code)
		{
			NodeID = nodeID;
			OwnerID = ownerID;
			GroupID = groupID;
		}

		public Guid NodeID { get; private set; }
		public Guid OwnerID { get; private set; }
		public Guid GroupID { get; private set; }
	}
}
