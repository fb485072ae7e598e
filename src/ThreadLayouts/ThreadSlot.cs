/*
 * Sequential interop pair of an int index and a native pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace ThreadLayouts;

[StructLayout(LayoutKind.Sequential)]
internal struct ThreadSlot
{
	public int Index;

	public IntPtr Data;
}
