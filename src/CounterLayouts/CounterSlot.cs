/*
 * Interop layout pairing a count with a native pointer, with fields kept in declared order.
 */
using System;
using System.Runtime.InteropServices;
namespace CounterLayouts;

[StructLayout(LayoutKind.Sequential)]
internal struct CounterSlot
{
	public int Count;

	public IntPtr Buffer;
}
