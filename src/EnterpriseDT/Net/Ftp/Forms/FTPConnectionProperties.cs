using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Forms;

namespace EnterpriseDT.Net.Ftp.Forms {
	/// <summary>
	/// A collection for storing FTP connection properties.
	/// </summary>
	public class FTPConnectionProperties : ICloneable {

		private Hashtable fCategories;
		private bool fDefaultVisible;

		/// <summary>
		/// Create a collection of FTP connection properties
		/// </summary>
		public FTPConnectionProperties () : base () {
			fCategories = new Hashtable();
			fDefaultVisible = true;
		}

		/// <summary>
		/// The number of categories represented
		/// </summary>
		public int CountCategories {
			get { return fCategories.Count; }
		}

		/// <summary>
		/// The number of properties represented
		/// </summary>
		public int CountProperties {
			get {
				int ret = 0;
				foreach (PropertyCategory pc in fCategories.Values) {
					ret += pc.Properties.Length;
				}
				return ret;
			}
		}

		/// <summary>
		/// The number of visible properties represented
		/// </summary>
		public int CountVisibleProperties {
			get {
				int ret = 0;
				foreach (PropertyCategory pc in fCategories.Values) {
					foreach (PropertyItem p in pc.Properties) {
						if (p.Visible) {
							ret++;
						}
					}
				}
				return ret;
			}
		}

		/// <summary>
		/// Create a collection of connection properties
		/// </summary>
		/// <param name="defaultVisible">The default state of all properties created</param>
		public FTPConnectionProperties (bool defaultVisible) : base() {
			fCategories = new Hashtable();
			fDefaultVisible = defaultVisible;
		}

		/// <summary>
		/// Clone
		/// </summary>
		internal FTPConnectionProperties (FTPConnectionProperties other) : base() {
			// The table of other is assigned rather than copied, so both instances share one set
			// of categories and any change through either shows in both.
			fCategories = new Hashtable();
			fDefaultVisible = true;

			// a shallow copy will suffice
			fCategories = other.fCategories;
		}

		/// <summary>
		/// Clear all the categories
		/// </summary>
		internal void ClearCategories() {
			fCategories.Clear();
		}

		/// <summary>
		/// Sets the properties from the supplied object
		/// </summary>
		/// <param name="bean">The object whose properties are read</param>
		/// <param name="addNew">Add categories and properties not yet present; otherwise only
		/// update the state of properties already present</param>
		internal void PopulateFromObject(object bean, bool addNew) {
			foreach (PropertyInfo pi in bean.GetType().GetProperties()) {
				BrowsableAttribute ba = (BrowsableAttribute)GetAttribute(pi, typeof(BrowsableAttribute));
				// Only an explicit Browsable(false) hides a property; a property with no attribute
				// is shown.
				if (ba != null && !ba.Browsable) {
					// do not display
					continue;
				}

				// Properties without a CategoryAttribute are grouped under "Misc".
				string category = "Misc";
				CategoryAttribute ca = (CategoryAttribute)GetAttribute(pi, typeof(CategoryAttribute));
				if (ca != null) {
					category = ca.Category; 
				}

				// The Hashtable indexer gives null for an unknown key, so null means the category
				// is not yet present.
				PropertyCategory pc = (PropertyCategory)fCategories[category];
				// create if required
				if (pc == null) {
					// Without addNew, properties in unknown categories are skipped, not created.
					if (!addNew) {
						continue;
					}
					pc = new PropertyCategory(category);
					pc.Visible = fDefaultVisible;
					fCategories[category] = pc;
				}

				// likewise the property
				if (pc.GetProperty(pi.Name) == null) {
					if (!addNew) {
						continue;
					}

					PropertyItem p = new PropertyItem(pc, pi);

					p.Visible = fDefaultVisible;
					p.SetValue(pi, bean);
					pc.AddProperty(pi.Name, p);
				} else {
					PropertyItem p = pc.GetProperty(pi.Name);
					// Existing entries only have their value refreshed; their visibility and
					// display name stay as set.
					p.SetValue(pi, bean);
				}
			}
		}

		/// <summary>
		/// Adds the specified category
		/// </summary>
		public void AddCategory(string name, string displayName, bool visible) {
			// Re-adding a known name updates its display name and visibility but keeps its
			// properties.
			if (!fCategories.ContainsKey(name)) {
				fCategories[name] = new PropertyCategory(name, displayName, visible);
			} else {
				PropertyCategory pc = (PropertyCategory)fCategories[name];
				pc.SetDisplayName(displayName);
				pc.Visible = visible;
			}
		}

		/// <summary>
		/// Adds the specified property
		/// </summary>
		public void AddProperty (
				string categoryName,
				string propertyName,
				string propertyDisplayName,
				string propertyDescription,
				bool visible, 
				int order) {
			if (!fCategories.ContainsKey(categoryName)) {
				// AddCategory must be called first for this category name.
				throw new ApplicationException("No such category");
			}
			PropertyCategory cat = (PropertyCategory)fCategories[categoryName];

			if (cat.GetProperty(propertyName) == null) {
				cat.AddProperty(propertyName, new PropertyItem(cat, propertyName, propertyDisplayName, propertyDescription, visible, order));
			} else {
				PropertyItem p = cat.GetProperty(propertyName);
				p.SetDisplayName(propertyDisplayName);
				p.Description = propertyDescription;
				p.Visible = visible;
				p.Order = order;
			}
		}

		/// <summary>
		/// Removes the specified property
		/// </summary>
		public void RemoveProperty(string categoryName, string propertyName) {
			// categoryName must name an existing category.
			PropertyCategory pc = (PropertyCategory)fCategories[categoryName];
			if (pc.GetProperty(propertyName) != null) {
				pc.RemoveProperty(propertyName);
			}
		}

		/// <summary>
		/// Returns the categories of this collection sorted by name
		/// </summary>
		internal PropertyCategory[] GetSortedCategories() {
			ArrayList al = new ArrayList(fCategories.Values);
			// ArrayList.Sort uses the elements' own comparison, so PropertyCategory must be
			// comparable.
			al.Sort();
			return (PropertyCategory[])al.ToArray(typeof(PropertyCategory));
		}

		/// <summary>
		/// Return the given attribute of the property
		/// </summary>
		private object GetAttribute(PropertyInfo pi, Type t) {
			// Inherited attributes count, and only the first match is used.
			object[] atts = pi.GetCustomAttributes(t, true);
			if (atts != null && atts.Length > 0) {
				return atts[0];
			} else {
				return null;
			}
		}

		/// <summary>
		/// Return the collection as a PropertyDescriptorCollection
		/// </summary>
		internal PropertyDescriptorCollection GetPropertyDescriptors() {
			ArrayList al = new ArrayList();
			foreach (PropertyCategory pc in fCategories.Values) {
				foreach (PropertyItem prop in pc.Properties) {
					// Properties without a descriptor are left out.
					if (prop.Descriptor != null) {
						al.Add(prop.Descriptor);
					}
				}
			}
			return new PropertyDescriptorCollection((PropertyDescriptor[])al.ToArray(typeof(PropertyDescriptor)));
		}

		/// <summary>
		/// Returns true if there are no properties in this collection
		/// </summary>
		internal bool IsEmpty {
			get {
				// A category with no properties still makes the collection non-empty.
				return (fCategories.Count == 0);
			}
		}

		/// <summary>
		/// Provide a user friendly string
		/// </summary>
		public override string ToString() {
			int countProp = 0;
			int countVisibleProp = 0;
			foreach (PropertyCategory pc in GetSortedCategories()) {
				foreach (PropertyItem p in pc.Properties) {
					countProp++;
					// A property counts as visible here only if its category is visible too,
					// whereas CountVisibleProperties checks the property alone. For example, 3
					// properties with 2 visible give "2 Visible", and no properties at all give
					// "All Visible".
					if (pc.Visible && p.Visible) {
						countVisibleProp++;
					}
				}
			}

			if (countVisibleProp == countProp) {
				return "All Visible";
			} else {
				if (countVisibleProp > 1) {
					return countVisibleProp + " Visible";
				} else if (countVisibleProp == 1) {
					return "1 Visible";
				} else {
					return "None Visible";
				}
			}
		}
        #region ICloneable Members

		/// <summary>
		/// Clone the visible properties
		/// </summary>
		public object Clone(){
			// Hidden categories and hidden properties are dropped rather than copied, so every
			// entry in the result is visible and its ToString reports "All Visible".
			FTPConnectionProperties result = new FTPConnectionProperties();
			foreach (PropertyCategory pc in fCategories.Values) {
				if (pc.Visible) {
					result.AddCategory(pc.Name, pc.GetDisplayName(), pc.Visible);
					foreach (PropertyItem p in pc.Properties) {
						if (p.Visible) {
							result.AddProperty(pc.Name, p.Name, p.GetDisplayName(), p.Description, p.Visible, p.Order);
						}
					}
				}
			}
			return result;
		}

        #endregion
	}
}
