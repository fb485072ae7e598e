/*
 * A dialog for choosing one of five special folders and a name for it. When AutoNameEnabled is
 * set, choosing a folder fills the name from the folder's display name with spaces removed. It
 * adds the smallest numeric suffix that avoids a clash with UsedNames, so callers fill that list
 * first. SelectedFolder and EnteredName read and write the two inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EnterpriseDT.Net.FtpServer.FileSystem.Windows;
namespace SpecialFolderDialog
{
 internal class SpecialFolderForm : System.Windows.Forms.Form
 {
  bool autoNameEnabled; IContainer components;
  DevExpress.XtraEditors.PanelControl panelControl1; private DevExpress.XtraEditors.LabelControl labelControl1;
  private SimpleButton cancel;
  private SimpleButton ok;
  List<string> usedNames;
  private TextEdit name; private LabelControl labelControl2;
  private ComboBoxEdit specialFolder;
  public SpecialFolderForm()
  {
   usedNames = new List<string>();
   InitializeComponent();
   // Must follow InitializeComponent, which creates the combo box.
   AddFolder(SpecialFolder.Type.Home);
   AddFolder(SpecialFolder.Type.Personal);
   AddFolder(SpecialFolder.Type.DesktopDirectory);
   AddFolder(SpecialFolder.Type.MyPictures);
   AddFolder(SpecialFolder.Type.MyMusic);
  }
  public bool AutoNameEnabled { set { autoNameEnabled = value; } }
  public List<string> UsedNames { get { return usedNames; } }
  void AddFolder(SpecialFolder.Type folderType)
  {
   // The combo shows each item's ToString text, while Name feeds auto-naming.
   specialFolder.Properties.Items.Add(new SpecialFolderItem(folderType, SpecialFolder.ToString(folderType)));
  }
  public SpecialFolder.Type SelectedFolder
  {
   get
   {
    // Throws if nothing is selected.
    return ((SpecialFolderItem)specialFolder.SelectedItem).SpecialFolder;
   }
   set
   {
    foreach (SpecialFolderItem sfo in specialFolder.Properties.Items)
    {
     if (sfo.SpecialFolder == value)
     {
      specialFolder.SelectedItem = sfo;
      return;
     }
    }
    // Only the five types added in the constructor can be selected.
    throw new ArgumentException("Unsupport SpecialFolder: " + value);
   }
  }
  public string EnteredName
  {
   get
   {
    return name.Text;
   }
   set
   {
    name.Text = value;
   }
  }
  void specialFolder_SelectedIndexChanged(object sender, EventArgs e)
  {
   if (autoNameEnabled)
   {
    if (specialFolder.SelectedItem != null)
    {
     string baseName = ((SpecialFolderItem)specialFolder.SelectedItem).Name;
     baseName = baseName.Replace(" ", "");
     // Matching is case-sensitive.
     if (!usedNames.Contains(baseName))
     {
      EnteredName = baseName;
     }
     else
     {
      // If "MyMusic" and "MyMusic1" are both used, the loop settles on "MyMusic2".
      int suffix = 1;
      while (true)
      {
       if (!usedNames.Contains(baseName + suffix))
       {
        EnteredName = (baseName + suffix); break;
       }
       suffix = (suffix + 1);
      }
     }
    }
   }
  }
  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null)) { components.Dispose(); }
   base.Dispose(disposing);
  }
  void InitializeComponent()
  {
   panelControl1 = new DevExpress.XtraEditors.PanelControl();
   cancel = new DevExpress.XtraEditors.SimpleButton();
   ok = new DevExpress.XtraEditors.SimpleButton();
   name = new DevExpress.XtraEditors.TextEdit();
   labelControl2 = new DevExpress.XtraEditors.LabelControl();
   specialFolder = new DevExpress.XtraEditors.ComboBoxEdit();
   labelControl1 = new DevExpress.XtraEditors.LabelControl();
   ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
   panelControl1.SuspendLayout();
   ((System.ComponentModel.ISupportInitialize)(name.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(specialFolder.Properties)).BeginInit();
   this.SuspendLayout();
   // 
   // panelControl1
   // 
   panelControl1.Controls.Add(cancel);
   panelControl1.Controls.Add(ok);
   panelControl1.Controls.Add(name);
   panelControl1.Controls.Add(labelControl2);
   panelControl1.Controls.Add(specialFolder);
   panelControl1.Controls.Add(labelControl1);
   panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
   panelControl1.Location = new System.Drawing.Point(0, 0);
   panelControl1.Name = "panelControl1";
   panelControl1.Size = new System.Drawing.Size(225, 175);
   panelControl1.TabIndex = 0;
   // 
   // cancel
   // 
   cancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
   cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
   cancel.Location = new System.Drawing.Point(124, 124);
   cancel.Name = "cancel";
   cancel.Size = new System.Drawing.Size(75, 23);
   cancel.TabIndex = 5;
   cancel.Text = "Cancel";
   // 
   // ok
   // 
   ok.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
   ok.DialogResult = System.Windows.Forms.DialogResult.OK;
   ok.Location = new System.Drawing.Point(43, 124);
   ok.Name = "ok";
   ok.Size = new System.Drawing.Size(75, 23);
   ok.TabIndex = 4;
   ok.Text = "OK";
   // 
   // name
   // 
   name.Location = new System.Drawing.Point(25, 85);
   name.Name = "name";
   name.Size = new System.Drawing.Size(174, 20);
   name.TabIndex = 3;
   // 
   // labelControl2
   // 
   labelControl2.Location = new System.Drawing.Point(25, 69);
   labelControl2.Name = "labelControl2";
   labelControl2.Size = new System.Drawing.Size(27, 13);
   labelControl2.TabIndex = 2;
   labelControl2.Text = "Name";
   // 
   // specialFolder
   // 
   specialFolder.Location = new System.Drawing.Point(25, 40);
   specialFolder.Name = "specialFolder";
   specialFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
   specialFolder.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
   specialFolder.Size = new System.Drawing.Size(174, 20);
   specialFolder.TabIndex = 1;
   specialFolder.SelectedIndexChanged += new System.EventHandler(specialFolder_SelectedIndexChanged);
   // 
   // labelControl1
   // 
   labelControl1.Location = new System.Drawing.Point(25, 24);
   labelControl1.Name = "labelControl1";
   labelControl1.Size = new System.Drawing.Size(64, 13);
   labelControl1.TabIndex = 0;
   labelControl1.Text = "Special folder";
   // 
   // SpecialFolderForm
   // 
   this.AcceptButton = ok;
   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   this.CancelButton = cancel;
   this.ClientSize = new System.Drawing.Size(225, 175);
   this.ControlBox = false;
   this.Controls.Add(panelControl1);
   this.MaximizeBox = false;
   this.Name = "SpecialFolderForm";
   this.ShowInTaskbar = false;
   this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
   this.Text = "Special Folder";
   ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
   panelControl1.ResumeLayout(false);
   panelControl1.PerformLayout();
   ((System.ComponentModel.ISupportInitialize)(name.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(specialFolder.Properties)).EndInit();
   this.ResumeLayout(false);

  }
  /// <summary>
  /// Pairs a folder type with its display name.
  /// </summary>
  private class SpecialFolderItem
  {
   private SpecialFolder.Type folderType; private string folderName;
   public SpecialFolderItem(SpecialFolder.Type type,
    string name)
   {
    folderType = type;
    folderName = name;
   }
   public SpecialFolder.Type SpecialFolder
   {
    get
    {
     return folderType;
    }
   }
   public string Name
   {
    get
    {
     return folderName;
    }
   }
   public override string ToString()
   {
    return "User's " + folderName + " folder";
   }
  }
 }
}
