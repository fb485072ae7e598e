/*
 * Unicode interop record: Name and Path marshal as pointers to null-terminated UTF-16 strings, not
 * as inline text.
 */
using System;
using System.Runtime.InteropServices;
namespace NativeInterop;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal struct WideStringRecord
{
	[MarshalAs(UnmanagedType.LPWStr)]
	public string Name;

	[MarshalAs(UnmanagedType.LPWStr)]
	public string Path;

	public int Flags;

	public int Width;

	public int Height;

	public IntPtr Handle;

	public int Style;
}
