using System.ComponentModel;
using System.Reflection;
using PropertyDescriptors;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// One connection property shown by the connection editor: its name, the name and
	/// description shown for it, whether it is shown, its place, and once bound to a
	/// connection the descriptor through which the property grid reads and sets it.
	/// </summary>
	public class PropertyItem
	{
		private readonly PropertyCategory category;
		private readonly string name;
		private string displayName;
		private string description;
		private bool visible;
		private int order;
		private PropertyDescriptor descriptor;

		internal PropertyItem(PropertyCategory category, PropertyInfo property)
			: this(category, property.Name, property.Name, null, true, 0)
		{
			object[] descriptions = property.GetCustomAttributes(typeof(DescriptionAttribute), true);
			if (descriptions.Length > 0)
				description = ((DescriptionAttribute)descriptions[0]).Description;
			object[] orders = property.GetCustomAttributes(typeof(PropertyOrderAttribute), true);
			if (orders.Length > 0)
				order = ((PropertyOrderAttribute)orders[0]).Order;
		}

		internal PropertyItem(PropertyCategory category, string name, string displayName, string description,
			bool visible, int order)
		{
			this.category = category;
			this.name = name;
			this.displayName = displayName;
			this.description = description;
			this.visible = visible;
			this.order = order;
		}

		public PropertyCategory Category
		{
			get { return category; }
		}

		public string Name
		{
			get { return name; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public int Order
		{
			get { return order; }
			set { order = value; }
		}

		public string GetDisplayName()
		{
			return displayName;
		}

		public void SetDisplayName(string displayName)
		{
			this.displayName = displayName;
		}

		/// <summary>
		/// The descriptor of the property of the component it was last bound to; null before.
		/// </summary>
		internal PropertyDescriptor Descriptor
		{
			get { return descriptor; }
		}

		/// <summary>
		/// Binds the item to the property of the component.
		/// </summary>
		internal void SetValue(PropertyInfo property, object component)
		{
			descriptor = new ReflectedPropertyDescriptor(this, property, component);
		}
	}
}
