/*
 * Interop layout of two ints and then a pointer-sized Flags field, in that order.
 */
using System;
using System.Runtime.InteropServices;
namespace MemoryBlockLayouts;

[StructLayout(LayoutKind.Sequential)]
internal struct MemoryBlock
{
    public int Address;
    public int Length;
    public IntPtr Flags;
}
