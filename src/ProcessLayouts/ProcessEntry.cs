/*
 * Sequential interop record of a pointer, two ints and a pointer; its size depends on process
 * bitness.
 */
using System;
using System.Runtime.InteropServices;
namespace ProcessLayouts;

[StructLayout(LayoutKind.Sequential)]
internal struct ProcessEntry
{
	public IntPtr Pointer;

	public int Size;

	public int Mode;

	public IntPtr Cookie;
}
