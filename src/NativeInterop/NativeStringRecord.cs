/*
 * Describes a record whose fields are copied in declaration order when passed to native code, with
 * both strings marshaled as pointers to null-terminated UTF-16 text.
 */
using System;
using System.Runtime.InteropServices;
namespace NativeInterop
{
    /// <summary>
    /// Field order sets the native offsets, so reordering or inserting fields breaks the native
    /// reader; on 64-bit, Handle is padded to an 8-byte boundary.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct NativeStringRecord
    {
        /// LPWSTR->WCHAR*
        [MarshalAs(UnmanagedType.LPWStr)]
        public string FirstString;

        /// LPWSTR->WCHAR*
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SecondString;

        /// int
        public int FirstCount;

        /// int
        public int SecondCount;

        /// int
        public int ThirdCount;

        /// HANDLE->void*
        public System.IntPtr Handle;

        /// int
        public int Flags;
    }
}
