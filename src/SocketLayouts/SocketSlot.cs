/*
 * Sequential interop layout of three ints and a pointer-sized Bottom field.
 */
using System;
using System.Runtime.InteropServices;
namespace SocketLayouts;

[StructLayout(LayoutKind.Sequential)]
internal struct SocketSlot
{
	public int Left;

	public int Top;

	public int Right;

	public IntPtr Bottom;
}
