using System.Text;

namespace PasswordSecurity
{
	/// <summary>
	/// Bytes as lower-case hexadecimal text.
	/// </summary>
	internal static class HexEncoder
	{
		internal static string Encode(byte[] bytes)
		{
			StringBuilder text = new StringBuilder(bytes.Length * 2);
			foreach (byte b in bytes)
				text.Append(b.ToString("x2"));
			return text.ToString();
		}
	}
}
