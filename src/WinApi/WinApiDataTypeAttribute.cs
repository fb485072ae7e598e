/*
 * Tags a field of a structure that NativeStructReader reads with its native type, and turns that
 * type into byte sizes and a boxed managed value read from unmanaged memory. ReadValue chooses a
 * 4- or 8-byte read by GetNativeSize and hands the raw number to ConvertFromInt or
 * ConvertFromLong. These box it as int, long or IntPtr according to the type, while GetSize gives
 * the stride the reader advances by.
 */
#pragma warning disable 1591

namespace WinApi
{
    [System.AttributeUsage (System.AttributeTargets.Field)]
    internal class WinApiDataTypeAttribute : System.Attribute
    {
        #region Fields

        private WinApiDataType dataType;

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WinApiDataTypeAttribute (WinApiDataType type)
        {
            dataType = type;            
        }

        #endregion

        #region Properties

        public WinApiDataType Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return dataType; 
            }
        }

        #endregion    

        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public int GetSize()
        {
            // In a 32-bit process the stride is the native size (4 for all but fileTime, which is
            // 8). In a 64-bit process every type, int included, takes 8, so a struct of an int and
            // a pointer spans 16 bytes there against 8.
            if (System.IntPtr.Size == 4)
                return GetNativeSize();
            return 8;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public int GetNativeSize()
        {
            // These are 32-bit layout sizes: pointer, handle and hwnd are 4 whatever the process,
            // so ReadValue reads them with ReadInt32 even in a 64-bit process.
            switch (dataType)
            {
                case WinApiDataType.@int: return 4;
                case WinApiDataType.fileTime: return 8;
                case WinApiDataType.pointer: return 4;
                case WinApiDataType.handle: return 4;
                case WinApiDataType.hwnd: return 4;
                default: throw new System.ApplicationException("Unknown WinAPIDataType: " + dataType);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ConvertFromInt(int value)
        {
            switch (dataType)
            {
                case WinApiDataType.@int: return value;
                // ReadValue never sends fileTime here, because its native size of 8 routes it to
                // ConvertFromLong.
                case WinApiDataType.fileTime: throw new System.ApplicationException("Cannot convert an int to a FILETIME");
                case WinApiDataType.pointer: return new System.IntPtr(value);
                case WinApiDataType.handle: return new System.IntPtr(value);
                case WinApiDataType.hwnd: return new System.IntPtr(value);
                default: throw new System.ApplicationException("Unknown WinAPIDataType: " + dataType);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ConvertFromLong(long value)
        {
            switch (dataType)
            {
                case WinApiDataType.@int: return (int) value;
                // A FILETIME comes back as its raw 64-bit count in a boxed long, not as a
                // DateTime.
                case WinApiDataType.fileTime: return value;
                // ReadValue reaches this method only for fileTime, so these branches serve direct
                // callers. In an unchecked context the cast keeps the low 32 bits, so 0x100000005
                // gives an IntPtr of 5.
                case WinApiDataType.pointer: return new System.IntPtr((int)value);
                case WinApiDataType.handle: return new System.IntPtr((int)value);
                case WinApiDataType.hwnd: return new System.IntPtr((int)value);
                default: throw new System.ApplicationException("Unknown WinAPIDataType: " + dataType);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ReadValue(System.IntPtr pointer, int offset)
        {
            // The value is read at pointer plus offset bytes, with no alignment applied, in the
            // machine's byte order as Marshal.ReadInt32 and ReadInt64 read it.
            switch (GetNativeSize())
            {
                case 4: return ConvertFromInt(System.Runtime.InteropServices.Marshal.ReadInt32(pointer, offset));
                case 8: return ConvertFromLong(System.Runtime.InteropServices.Marshal.ReadInt64(pointer, offset));
                default: throw new System.ApplicationException("Unhandled WinAPIDataType size: " + GetNativeSize());
            }
        }

        #endregion
    }
}
#pragma warning restore 1591
