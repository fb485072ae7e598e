using System;
using System.Collections;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// A category of connection properties shown by the connection editor: its name, the name
	/// shown for it, whether it is shown, and its properties by name.
	/// </summary>
	public class PropertyCategory : IComparable
	{
		private readonly string name;
		private string displayName;
		private bool visible;
		private readonly Hashtable properties = new Hashtable();

		internal PropertyCategory(string name)
			: this(name, name, true)
		{
		}

		internal PropertyCategory(string name, string displayName, bool visible)
		{
			this.name = name;
			this.displayName = displayName;
			this.visible = visible;
		}

		public string Name
		{
			get { return name; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		/// <summary>
		/// The properties, in their order and then by name.
		/// </summary>
		public PropertyItem[] Properties
		{
			get
			{
				ArrayList items = new ArrayList(properties.Values);
				items.Sort(new PropertyItemComparer());
				return (PropertyItem[])items.ToArray(typeof(PropertyItem));
			}
		}

		public string GetDisplayName()
		{
			return displayName;
		}

		public void SetDisplayName(string displayName)
		{
			this.displayName = displayName;
		}

		internal PropertyItem GetProperty(string propertyName)
		{
			return (PropertyItem)properties[propertyName];
		}

		internal void AddProperty(string propertyName, PropertyItem property)
		{
			properties[propertyName] = property;
		}

		internal void RemoveProperty(string propertyName)
		{
			properties.Remove(propertyName);
		}

		public int CompareTo(object obj)
		{
			return string.Compare(name, ((PropertyCategory)obj).name, StringComparison.Ordinal);
		}

		private class PropertyItemComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				PropertyItem a = (PropertyItem)x, b = (PropertyItem)y;
				return a.Order != b.Order ? a.Order.CompareTo(b.Order) : string.Compare(a.Name, b.Name, StringComparison.Ordinal);
			}
		}
	}
}
