using System;
using System.Text;

namespace EnterpriseDT.Util
{
	/// <summary>
	/// Base64 encoding of bytes into ASCII bytes and back.
	/// </summary>
	public static class Base64
	{
		public static byte[] Encode(byte[] data)
		{
			return Encoding.ASCII.GetBytes(Convert.ToBase64String(data));
		}

		public static byte[] Decode(byte[] encoded)
		{
			return Convert.FromBase64String(Encoding.ASCII.GetString(encoded));
		}
	}
}
