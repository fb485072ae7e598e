/*
 * Lets a designer pick a component for a property from a drop-down list built anew on each edit.
 * EditValue lists the container's other components that Accepts admits, preselects the current
 * value and returns the chosen component, or null for the first entry. Subclasses change only
 * Accepts to offer another kind of component.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Design-time editor of a control's Connection: a drop-down list of the connections in
	/// the form's container, and "(none)".
	/// </summary>
	public class ConnectionEditor2 : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without a container there is nothing to list, so the property then gets no editor
			// button.
			return context != null && context.Container != null ? UITypeEditorEditStyle.DropDown : UITypeEditorEditStyle.None;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider == null ? null
				: (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			// Without the editor service or a container, the value is handed back unchanged.
			if (service == null || context == null || context.Container == null)
				return value;
			ListBox list = new ListBox();
			list.Items.Add("(none)");
			// The component being edited is left out, so it can't be chosen as its own value.
			foreach (IComponent component in context.Container.Components)
				if (component != context.Instance && Accepts(component))
					list.Items.Add(new ComponentItem(component));
			list.SelectedIndex = 0;
			// Entry 0 is the "(none)" string, so the search starts at 1. When no entry holds the
			// current value, for example when it is null, "(none)" stays selected.
			for (int i = 1; i < list.Items.Count; i++)
				if (((ComponentItem)list.Items[i]).Component == value)
					list.SelectedIndex = i;
			// DropDownControl blocks until the drop-down closes; a click on an entry closes it, so
			// the selection is taken at once.
			list.Click += delegate { service.CloseDropDown(); };
			service.DropDownControl(list);
			// The "(none)" entry is a string, not a ComponentItem, so the as-cast yields null and
			// the property is cleared.
			ComponentItem selected = list.SelectedItem as ComponentItem;
			return selected != null ? selected.Component : null;
		}

		/// <summary>
		/// Whether the component may be chosen: a connection.
		/// </summary>
		protected virtual bool Accepts(IComponent component)
		{
			return component is ExFTPConnection;
		}

		private class ComponentItem
		{
			public readonly IComponent Component;

			public ComponentItem(IComponent component)
			{
				Component = component;
			}

			public override string ToString()
			{
				// Shows the name the designer gave the component; a component without a site falls
				// back to its ToString.
				return Component.Site != null ? Component.Site.Name : Component.ToString();
			}
		}
	}
}
