/*
 * Shows a modal pick-one dialog: the caller fills Items, sets Title and Prompt, shows the form and
 * reads SelectedItem. Entries are copied from Items into the list box when the form loads, so
 * changes to Items after that do not show. OK stays disabled until an entry is selected, and
 * double-clicking an entry closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
	/// <summary>
	/// Lets the user pick one entry of a list; OK needs a selection, a double-click picks.
	/// </summary>
	public class ListSelectionForm : Form
	{
		/// <summary>
		/// The entries offered, each a label and the value it stands for.
		/// </summary>
		public class ItemList : List<ListBoxItem>
		{
			public void Add(string label)
			{
				// An entry without a tag; its Tag reads back as null.
				Add(new ListBoxItem(label, null));
			}

			public void Add(string label, object tag)
			{
				Add(new ListBoxItem(label, tag));
			}
		}

		private readonly Label promptLabel = new Label();
		private readonly ListBox list = new ListBox();
		private readonly Button ok = new Button();
		private readonly ItemList items = new ItemList();

		public ListSelectionForm()
		{
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(280, 240);
			promptLabel.SetBounds(12, 8, 256, 18);
			promptLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			list.SetBounds(12, 28, 256, 172);
			list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// OK is enabled only while an entry is selected, so OK can never return with
			// SelectedItem null.
			list.SelectedIndexChanged += delegate { ok.Enabled = list.SelectedItem != null; };
			list.DoubleClick += delegate
			{
				// A double-click on empty space below the entries leaves nothing selected and is
				// ignored.
				if (list.SelectedItem != null)
					DialogResult = DialogResult.OK;
			};
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Enabled = false;
			ok.SetBounds(112, 208, 75, 23);
			ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			cancel.SetBounds(193, 208, 75, 23);
			Controls.AddRange(new Control[] { promptLabel, list, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		public string Prompt
		{
			get { return promptLabel.Text; }
			set { promptLabel.Text = value; }
		}

		public ItemList Items
		{
			get { return items; }
		}

		/// <summary>
		/// The entry picked, or null.
		/// </summary>
		public ListBoxItem SelectedItem
		{
			get { return (ListBoxItem)list.SelectedItem; }
		}

		protected override void OnLoad(EventArgs e)
		{
			// Clearing first makes the list box hold exactly the entries of Items, even if it held
			// entries before.
			list.Items.Clear();
			list.Items.AddRange(items.ToArray());
			base.OnLoad(e);
		}
	}
}
