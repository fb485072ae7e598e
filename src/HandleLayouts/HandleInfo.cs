/*
 * Sequential interop record of three ints followed by a pointer-sized handle.
 */
using System;
using System.Runtime.InteropServices;
namespace HandleLayouts;

[StructLayout(LayoutKind.Sequential)]
internal struct HandleInfo
{
	public int Id;

	public int Status;

	public int Timeout;

	public IntPtr Handle;
}
