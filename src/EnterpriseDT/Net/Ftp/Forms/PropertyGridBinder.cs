using System;
using System.ComponentModel;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// What the connection editor's property grid shows: the connection's properties that the
	/// editor's FTPConnectionProperties let through, read from and set on the connection.
	/// </summary>
	internal class PropertyGridBinder : ICustomTypeDescriptor
	{
		private ExFTPConnection connection;
		private FTPConnectionProperties properties;

		/// <summary>
		/// Binds to the connection; empty properties take every browsable property of it.
		/// </summary>
		internal void UpdateFromConnection(ExFTPConnection connection, FTPConnectionProperties properties)
		{
			this.connection = connection;
			this.properties = properties;
			properties.PopulateFromObject(connection, properties.IsEmpty);
		}

		internal void Reset()
		{
			connection = null;
			properties = null;
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return GetProperties();
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return properties == null ? PropertyDescriptorCollection.Empty : properties.GetPropertyDescriptors();
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return connection;
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return null;
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return null;
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return EventDescriptorCollection.Empty;
		}

		public EventDescriptorCollection GetEvents()
		{
			return EventDescriptorCollection.Empty;
		}
	}
}
