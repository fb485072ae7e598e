/*
 * Sequential interop record; Size and both time fields are IntPtr, so they widen in 64-bit
 * processes.
 */
using System;
using System.Runtime.InteropServices;
namespace FileMetadataLayouts;

[StructLayout(LayoutKind.Sequential)]
internal struct FileMetadata
{
	public int Version;

	public IntPtr Size;

	public int Attributes;

	public IntPtr CreatedTime;

	public IntPtr ModifiedTime;
}
