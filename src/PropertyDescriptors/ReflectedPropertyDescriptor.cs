/*
 * Exposes one reflected property of a component to a property grid through the ComponentModel
 * PropertyDescriptor contract. Its display name, category, description and visibility come from a
 * PropertyItem. Reads go to the component given at construction, while writes and resets go to the
 * object the caller passes. Default values and read-only state come from attributes on the
 * property, found by GetAttribute.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace PropertyDescriptors
{
    internal class ReflectedPropertyDescriptor : PropertyDescriptor
    {
        private EnterpriseDT.Net.Ftp.Forms.PropertyItem item;
        private PropertyInfo prop;
        private object component;
        /// <summary>
        /// The base gets prop.Name as the descriptor name and no attribute array, so the shown text
        /// comes from item instead.
        /// </summary>
        internal ReflectedPropertyDescriptor(EnterpriseDT.Net.Ftp.Forms.PropertyItem item, PropertyInfo prop, object component)
            : base(prop.Name, null)
        {
            this.item = item;
            this.prop = prop;
            this.component = component;
        }
        /// <summary>
        /// Hidden when either the item or its category is marked invisible.
        /// </summary>
        override public bool IsBrowsable
        {
            get
            {
                return item.Category.Visible && item.Visible;
            }
        }
        override public string DisplayName { get { return item.GetDisplayName(); } }
        override public string Category { get { return item.Category.GetDisplayName(); } }
        override public string Description { get { return item.Description; } }
        /// <summary>
        /// Reset is offered only when the property carries a DefaultValueAttribute, inherited ones
        /// included.
        /// </summary>
        public override bool CanResetValue(object c)
        {
            DefaultValueAttribute defaultAttribute = (DefaultValueAttribute)GetAttribute(prop, typeof(DefaultValueAttribute));
            return !ReferenceEquals(defaultAttribute, null);
        }
        override public Type ComponentType
        {
            get
            {
                return component.GetType();
            }
        }
        public override object GetValue(object c)
        {
            // Reads from the component stored at construction rather than the argument; the empty
            // array passes no index arguments.
            return prop.GetValue(component, new object[] { });
        }
        public override bool IsReadOnly
        {
            get
            {
                ReadOnlyAttribute readOnlyAttribute = (ReadOnlyAttribute)GetAttribute(prop, typeof(ReadOnlyAttribute));
                // Read-only when there is no setter, or when a ReadOnlyAttribute says so;
                // ReadOnly(false) cannot make a setter-less property writable.
                return !prop.CanWrite || (!ReferenceEquals(readOnlyAttribute, null) && readOnlyAttribute.IsReadOnly);
            }
        }
        public override Type PropertyType
        {
            get
            {
                return prop.PropertyType;
            }
        }
        public override void ResetValue(object c)
        {
            DefaultValueAttribute defaultAttribute = (DefaultValueAttribute)GetAttribute(prop, typeof(DefaultValueAttribute));
            if (!ReferenceEquals(defaultAttribute, null))
            {
                prop.SetValue(c, defaultAttribute.Value, new object[] { });
            }
        }
        public override void SetValue(object c, object v)
        {
            prop.SetValue(c, v, new object[] { });
        }
        public override bool ShouldSerializeValue(object c)
        {
            // Always false, so no value is ever reported as needing serialization.
            return false;
        }
        private object GetAttribute(PropertyInfo property, Type attributeType)
        {
            // Inherited attributes count; only the first match is returned, or null when there is
            // none.
            object[] attributes = property.GetCustomAttributes(attributeType, true);
            if (!ReferenceEquals(attributes, null) && (attributes.Length > 0))
            {
                return attributes[0];
            }
            return null;
        }
    }
}
