/*
 * Edits which connection categories and properties are shown. EditValue builds a fresh
 * FTPConnectionProperties, copies into it the categories and properties of the current value, and
 * fills in the rest from the edited control's connection. It then shows them as a checked tree in
 * a dialog. On OK the check states are written into the new object, which becomes the value. On
 * any other result, or when the instance is not a connection editor with a connection, the old
 * value is kept.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Design-time editor of the connection editor's Properties: a dialog with a tree of the
	/// connection's categories and properties, checked where they are shown.
	/// </summary>
	public class ConnectionPropertiesEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			FTPConnectionEditor editor = context == null ? null : context.Instance as FTPConnectionEditor;
			// The property list comes from the connection itself, so without one there is nothing
			// to edit.
			if (editor == null || editor.Connection == null)
				return value;
			// A copy holding every property of the connection: those the current settings don't
			// name are shown only when there are no settings yet.
			FTPConnectionProperties properties = new FTPConnectionProperties(value == null);
			// Copying keeps each existing category's display name and visibility, and each
			// property's description, visibility and order.
			if (value != null)
				foreach (PropertyCategory category in ((FTPConnectionProperties)value).GetSortedCategories())
				{
					properties.AddCategory(category.Name, category.GetDisplayName(), category.Visible);
					foreach (PropertyItem property in category.Properties)
						properties.AddProperty(category.Name, property.Name, property.GetDisplayName(), property.Description,
							property.Visible, property.Order);
				}
			properties.PopulateFromObject(editor.Connection, true);
			TreeView tree = new TreeView();
			tree.CheckBoxes = true;
			tree.Dock = DockStyle.Fill;
			foreach (PropertyCategory category in properties.GetSortedCategories())
			{
				TreeNode categoryNode = tree.Nodes.Add(category.GetDisplayName());
				// Each node's Tag holds its category or property, so the check states can be
				// written back after the dialog without looking up names.
				categoryNode.Tag = category;
				categoryNode.Checked = category.Visible;
				foreach (PropertyItem property in category.Properties)
				{
					TreeNode node = categoryNode.Nodes.Add(property.GetDisplayName());
					node.Tag = property;
					node.Checked = property.Visible;
				}
			}
			using (Form form = new Form())
			{
				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.Dock = DockStyle.Bottom;
				form.Text = "Connection Properties";
				form.Controls.Add(tree);
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				IWindowsFormsEditorService service = provider == null ? null
					: (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				// Inside the designer the dialog is shown through the editor service; otherwise it
				// is shown as an ordinary modal form.
				DialogResult result = service != null ? service.ShowDialog(form) : form.ShowDialog();
				if (result != DialogResult.OK)
					return value;
			}
			// Categories and properties are set independently: unchecking a category leaves its
			// checked properties marked visible.
			foreach (TreeNode categoryNode in tree.Nodes)
			{
				((PropertyCategory)categoryNode.Tag).Visible = categoryNode.Checked;
				foreach (TreeNode node in categoryNode.Nodes)
					((PropertyItem)node.Tag).Visible = node.Checked;
			}
			// A new object is returned instead of the one passed in.
			return properties;
		}
	}
}
