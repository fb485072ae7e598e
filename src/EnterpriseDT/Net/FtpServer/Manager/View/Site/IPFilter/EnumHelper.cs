using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Core;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.IPFilter
{
    /// <summary>
    /// Contains methods to help get the description and list of enum items.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Gets the description associated with the given enum value
        /// If the value has an EnumDescriptionAttribute, the Description property
        /// of the attribute is returned, otherwise the enum value is returned as
        /// a string.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            string result = value.ToString();

            // The value's name is looked up as a field of its enum type, so value must be a single
            // named member. An undefined number or a combination of flags has no such field.
            FieldInfo fi = value.GetType().GetField(result);
            EnumDescriptionAttribute[] attributes =
                (EnumDescriptionAttribute[])fi.GetCustomAttributes(
                    typeof(EnumDescriptionAttribute), false);

            // Only the first attribute is used; inherited ones are not searched.
            if (attributes != null && attributes.Length > 0)
                result = attributes[0].Description;

            return result;
        }

        /// <summary>
        /// Converts an enum into a list of objects, that can then be used
        /// by (for instance) a listbox control to generate a list of items
        /// defined by an enum.
        /// </summary>
        public static IList ToList(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            ArrayList list = new ArrayList();
            // Throws ArgumentException if type is not an enum. Values come sorted by magnitude,
            // and aliases sharing a value each give an item.
            Array enumValues = Enum.GetValues(type);

            foreach (Enum value in enumValues)
            {
                list.Add(new ListBoxItem(GetDescription(value), value));
            }

            return list;
        }
    }
}
