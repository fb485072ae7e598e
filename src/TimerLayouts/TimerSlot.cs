/*
 * Sequential interop pair of an int tick and a native pointer owner.
 */
using System;
using System.Runtime.InteropServices;
namespace TimerLayouts;

[StructLayout(LayoutKind.Sequential)]
internal struct TimerSlot
{
	public int Tick;

	public IntPtr Owner;
}
