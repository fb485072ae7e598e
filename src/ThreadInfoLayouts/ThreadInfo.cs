/*
 * Struct defaults to sequential layout: a pointer, two ints, then another pointer.
 */
using System;
namespace ThreadInfoLayouts;

internal struct ThreadInfo
{
	public IntPtr ProcessId;

	public int ThreadCount;

	public int Priority;

	public IntPtr StartAddress;
}
