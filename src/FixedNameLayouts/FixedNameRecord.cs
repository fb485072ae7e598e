/*
 * Interop record of six ints and two fixed inline strings, kept in declared order.
 */
using System.Runtime.InteropServices;
namespace FixedNameLayouts;

[StructLayout(LayoutKind.Sequential)]
internal struct FixedNameRecord
{
	public int Magic;

	public int Version;

	public int Checksum;

	public int Reserved;

	public int Sequence;

	public int Offset;

	/// <summary>
	/// Inline 20-character buffer; longer strings are truncated to leave room for the terminator.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
	public string ShortName;

	public int Extra;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
	public string LongName;
}
