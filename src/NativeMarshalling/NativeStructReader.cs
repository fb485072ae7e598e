/*
 * Fills a new instance of the given type from unmanaged memory: each public instance field, in the
 * order reflection returns the fields, is read at a running offset by its WinApiDataTypeAttribute.
 * The offset then grows by that attribute's GetSize, with no padding between fields.
 */
#pragma warning disable 1591

namespace NativeMarshalling
{
    internal class NativeStructReader
    {
        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object ReadStruct(System.IntPtr pointer, System.Type type)
        {
            object result = System.Activator.CreateInstance(type);
            int offset = 0;
            foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                WinApi.WinApiDataTypeAttribute attribute = GetDataTypeAttribute(field, type);

                field.SetValue(result, attribute.ReadValue(pointer, offset));
                // In a 64-bit process GetSize is 8 for every type, so an int field followed by a
                // fileTime field are read at offsets 0 and 8 there, but at 0 and 4 in a 32-bit
                // process.
                offset += attribute.GetSize();
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static WinApi.WinApiDataTypeAttribute GetDataTypeAttribute(System.Reflection.FieldInfo field, System.Type type)
        {
            object[] attributes = field.GetCustomAttributes(typeof(WinApi.WinApiDataTypeAttribute), false);
            if (attributes == null || attributes.Length == 0)
                throw new System.ApplicationException("Missing WinAPIDataType attribute for type: " + type.FullName);
            return (WinApi.WinApiDataTypeAttribute) attributes[0];
        }
        #endregion
    }
}
#pragma warning restore 1591
