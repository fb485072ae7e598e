/*
 * Replaces the process-wide default culture and UI culture by writing private static fields of
 * CultureInfo through reflection. It tries two sets of field names and silently ignores any
 * failure in either attempt.
 */
namespace CultureOverride
{
    using System;
    using System.Globalization;
    using System.Reflection;

    internal class CultureSetter
    {
        public static void SetDefaultCulture(CultureInfo culture)
        {
            Type type = typeof(CultureInfo);
            try
            {
                type.InvokeMember("s_userDefaultCulture", BindingFlags.NonPublic | BindingFlags.SetField | BindingFlags.Static, null, culture, new object[] { culture });
                type.InvokeMember("s_userDefaultUICulture", BindingFlags.NonPublic | BindingFlags.SetField | BindingFlags.Static, null, culture, new object[] { culture });
            }
            catch
            {
            }
            // Runs whether or not the first block succeeded. If the second InvokeMember in a block
            // throws, only that block's culture field stays set.
            try
            {
                type.InvokeMember("m_userDefaultCulture", BindingFlags.NonPublic | BindingFlags.SetField | BindingFlags.Static, null, culture, new object[] { culture });
                type.InvokeMember("m_userDefaultUICulture", BindingFlags.NonPublic | BindingFlags.SetField | BindingFlags.Static, null, culture, new object[] { culture });
            }
            catch
            {
            }
        }
    }
}
