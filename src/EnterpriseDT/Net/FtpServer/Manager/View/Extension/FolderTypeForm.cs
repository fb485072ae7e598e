/*
 * Edits one folder type through properties that read and write the form's controls directly. A
 * caller sets them before showing the form and reads them after it closes. Closing with OK checks
 * the trimmed name against the Disallowednames list. It shows a warning and keeps the form open
 * when the name is empty or already taken.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension
{
	/// <summary>
	/// Edits the folder type an extension provides: its name and whether it is visible, may hold
	/// sub-folders and is a system type.
	/// </summary>
	public class FolderTypeForm : Form
	{
		private List<string> disallowedNames = new List<string>();

		public FolderTypeForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The extension whose folder type is edited; shown in the title.
		/// </summary>
		public string ExtensionName
		{
			get { return extensionName; }
			set
			{
				extensionName = value;
				// The title follows the extension name, so a null name leaves only the prefix.
				Text = "Folder Type of " + value;
			}
		}
		private string extensionName;

		public string FolderTypeName
		{
			// The name is trimmed, so a name of only spaces counts as empty and '  Docs ' is
			// compared as 'Docs'.
			get { return folderTypeName.Text.Trim(); }
			set { folderTypeName.Text = value; }
		}

		public bool IsVisible
		{
			get { return isVisible.Checked; }
			set { isVisible.Checked = value; }
		}

		public bool CanHaveChildren
		{
			get { return canHaveChildren.Checked; }
			set { canHaveChildren.Checked = value; }
		}

		public bool IsSystem
		{
			get { return isSystem.Checked; }
			set { isSystem.Checked = value; }
		}

		/// <summary>
		/// Names that other folder types already use.
		/// </summary>
		public List<string> Disallowednames
		{
			get { return disallowedNames; }
		}

		/// <summary>
		/// The form closes with OK only on a name that is given and not used by another type.
		/// </summary>
		private void FolderTypeForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult != DialogResult.OK)
			{
				return;
			}
			string error = null;
			if (FolderTypeName.Length == 0)
			{
				error = "Please enter a name for the folder type.";
			}
			else
			{
				foreach (string name in disallowedNames)
				{
					// Names match regardless of case: with 'Docs' in the list, 'docs' is refused.
					// The loop keeps going after a match, which only sets the same message again.
					if (string.Equals(name, FolderTypeName, StringComparison.OrdinalIgnoreCase))
					{
						error = "The name '" + FolderTypeName + "' is already used by another folder type.";
					}
				}
			}
			if (error != null)
			{
				MsgBox.Show(this, error, "Folder Type", MessageBoxIcon.Warning);
				// Cancelling the close keeps the dialog open with the user's input, ready to be
				// corrected.
				e.Cancel = true;
			}
		}

		#region Windows Form Designer generated code
		private Label nameLabel;
		private TextBox folderTypeName;
		private CheckBox isVisible;
		private CheckBox canHaveChildren;
		private CheckBox isSystem;
		private Button ok;
		private Button cancel;

		private void InitializeComponent()
		{
			this.nameLabel = new Label();
			this.folderTypeName = new TextBox();
			this.isVisible = new CheckBox();
			this.canHaveChildren = new CheckBox();
			this.isSystem = new CheckBox();
			this.ok = new Button();
			this.cancel = new Button();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(12, 15);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Text = "Folder-type name";
			// 
			// folderTypeName
			// 
			this.folderTypeName.Location = new System.Drawing.Point(120, 12);
			this.folderTypeName.Name = "folderTypeName";
			this.folderTypeName.Size = new System.Drawing.Size(200, 20);
			this.folderTypeName.TabIndex = 0;
			// 
			// isVisible
			// 
			this.isVisible.AutoSize = true;
			this.isVisible.Location = new System.Drawing.Point(120, 42);
			this.isVisible.Name = "isVisible";
			this.isVisible.TabIndex = 1;
			this.isVisible.Text = "Visible";
			// 
			// canHaveChildren
			// 
			this.canHaveChildren.AutoSize = true;
			this.canHaveChildren.Location = new System.Drawing.Point(120, 65);
			this.canHaveChildren.Name = "canHaveChildren";
			this.canHaveChildren.TabIndex = 2;
			this.canHaveChildren.Text = "Can have sub-folders";
			// 
			// isSystem
			// 
			this.isSystem.AutoSize = true;
			this.isSystem.Location = new System.Drawing.Point(120, 88);
			this.isSystem.Name = "isSystem";
			this.isSystem.TabIndex = 3;
			this.isSystem.Text = "System";
			// 
			// ok
			// 
			this.ok.DialogResult = DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(164, 120);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 4;
			this.ok.Text = "OK";
			// 
			// cancel
			// 
			this.cancel.DialogResult = DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(245, 120);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 5;
			this.cancel.Text = "Cancel";
			// 
			// FolderTypeForm
			// 
			this.AcceptButton = this.ok;
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(334, 155);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.folderTypeName);
			this.Controls.Add(this.isVisible);
			this.Controls.Add(this.canHaveChildren);
			this.Controls.Add(this.isSystem);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FolderTypeForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Folder Type";
			this.FormClosing += new FormClosingEventHandler(this.FolderTypeForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
