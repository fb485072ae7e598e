/*
 * A user control that shows the title and text of one help topic from the main form's help table
 * and lets that entry be edited in place. Setting Topic looks up the row by key, moves the shared
 * binding source onto it for the key and redirect editors, follows one redirect to its target row,
 * and displays that row through SetText. SetText raises settingText so that the change handlers,
 * which otherwise write edited title and text back into the topic's row or its redirect target,
 * ignore programmatic updates. The edit button toggles the key and redirect panel and whether
 * title and text can be edited, and an open redirect dropdown freezes topic changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

using EnterpriseDT.Util;
using SessionState;
using ViewGroups;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Help {
        
    /// <summary>
    /// Help browser control.
    /// </summary>
	public class HelpBrowser : UserControl {

        /// <summary>
        /// Flags if text is being set programmatically.
        /// </summary>
        private bool settingText = false;

        /// <summary>
        /// Flags if dropdown popped up.
        /// </summary>
        private bool dropdownShown = false;

        /// <summary>
        /// Flags to add missing keys.
        /// </summary>
        private static bool addMissingKeys = false;

        /// <summary>
        /// Current help topic if any.
        /// </summary>
        private string topic = null;

        /// <summary>
        /// Reference to HelpData.
        /// </summary>
        private HelpDataSet helpData = null;

        /// <summary>
        /// Owns helpBindingSource, which is constructed with it, so disposing this container also
        /// disposes the binding source.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Panel titlePanel;
        private System.Windows.Forms.Button close;
        /// <summary>
        /// Feeds both the bound key and redirect editors and the redirect lookup list; its Position
        /// is moved by Topic onto the row of the topic being shown.
        /// </summary>
        private System.Windows.Forms.BindingSource helpBindingSource;
        private DevExpress.XtraEditors.TextEdit titleLabel;
        private DevExpress.XtraEditors.MemoEdit helpTextBox;
        private DevExpress.XtraEditors.GridLookUpEdit redirect;
        private DevExpress.XtraGrid.Views.Grid.GridView redirectView;
        private DevExpress.XtraEditors.TextEdit key;
        private System.Windows.Forms.Button edit;
        private System.Windows.Forms.SplitContainer editPanel;
        private DevExpress.XtraGrid.Columns.GridColumn colKey;
        private DevExpress.XtraGrid.Columns.GridColumn colTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colText;
        private DevExpress.XtraGrid.Columns.GridColumn colRedirectToKey;

        /// <summary>
        /// Creates a new HelpBrowser instance.
        /// </summary>
		public HelpBrowser() {

            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
		}

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpBrowser));
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.helpTextBox = new DevExpress.XtraEditors.MemoEdit();
            this.titlePanel = new System.Windows.Forms.Panel();
            this.edit = new System.Windows.Forms.Button();
            this.titleLabel = new DevExpress.XtraEditors.TextEdit();
            this.close = new System.Windows.Forms.Button();
            this.editPanel = new System.Windows.Forms.SplitContainer();
            this.key = new DevExpress.XtraEditors.TextEdit();
            this.redirect = new DevExpress.XtraEditors.GridLookUpEdit();
            this.redirectView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRedirectToKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.helpBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpTextBox.Properties)).BeginInit();
            this.titlePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titleLabel.Properties)).BeginInit();
            this.editPanel.Panel1.SuspendLayout();
            this.editPanel.Panel2.SuspendLayout();
            this.editPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.key.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redirect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redirectView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(-2, 4);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(47, 13);
            label1.TabIndex = 2;
            label1.Text = "Redirect";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(-3, 4);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(25, 13);
            label2.TabIndex = 4;
            label2.Text = "Key";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.helpTextBox);
            this.panelControl1.Controls.Add(this.titlePanel);
            this.panelControl1.Controls.Add(this.editPanel);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(428, 191);
            this.panelControl1.TabIndex = 1;
            // 
            // helpTextBox
            // 
            this.helpTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpTextBox.Location = new System.Drawing.Point(0, 21);
            this.helpTextBox.Name = "helpTextBox";
            this.helpTextBox.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.helpTextBox.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.helpTextBox.Properties.ReadOnly = true;
            this.helpTextBox.Size = new System.Drawing.Size(428, 147);
            this.helpTextBox.TabIndex = 4;
            this.helpTextBox.EditValueChanged += new System.EventHandler(this.helpTextBox_EditValueChanged);
            // 
            // titlePanel
            // 
            this.titlePanel.BackColor = System.Drawing.Color.White;
            this.titlePanel.Controls.Add(this.edit);
            this.titlePanel.Controls.Add(this.titleLabel);
            this.titlePanel.Controls.Add(this.close);
            this.titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titlePanel.Location = new System.Drawing.Point(0, 0);
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Size = new System.Drawing.Size(428, 21);
            this.titlePanel.TabIndex = 2;
            // 
            // edit
            // 
            this.edit.Dock = System.Windows.Forms.DockStyle.Right;
            this.edit.Image = ((System.Drawing.Image)(resources.GetObject("edit.Image")));
            this.edit.Location = new System.Drawing.Point(388, 0);
            this.edit.Name = "edit";
            this.edit.Size = new System.Drawing.Size(20, 21);
            this.edit.TabIndex = 4;
            this.edit.UseVisualStyleBackColor = true;
            this.edit.Visible = false;
            this.edit.Click += new System.EventHandler(this.edit_Click);
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.EditValue = "This is the title";
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.titleLabel.Properties.Appearance.Options.UseFont = true;
            this.titleLabel.Properties.Appearance.Options.UseTextOptions = true;
            this.titleLabel.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.titleLabel.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.titleLabel.Properties.AppearanceDisabled.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.titleLabel.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.titleLabel.Properties.AppearanceFocused.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.titleLabel.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.titleLabel.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.titleLabel.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.titleLabel.Properties.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.titleLabel.Properties.AutoHeight = false;
            this.titleLabel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.titleLabel.Properties.ReadOnly = true;
            this.titleLabel.Size = new System.Drawing.Size(408, 21);
            this.titleLabel.TabIndex = 3;
            this.titleLabel.EditValueChanged += new System.EventHandler(this.titleLabel_EditValueChanged);
            // 
            // close
            // 
            this.close.Dock = System.Windows.Forms.DockStyle.Right;
            this.close.Image = ((System.Drawing.Image)(resources.GetObject("close.Image")));
            this.close.Location = new System.Drawing.Point(408, 0);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(20, 21);
            this.close.TabIndex = 2;
            this.close.UseVisualStyleBackColor = true;
            this.close.Click += new System.EventHandler(this.close_Click);
            // 
            // editPanel
            // 
            this.editPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.editPanel.Location = new System.Drawing.Point(0, 168);
            this.editPanel.Name = "editPanel";
            // 
            // editPanel.Panel1
            // 
            this.editPanel.Panel1.Controls.Add(label2);
            this.editPanel.Panel1.Controls.Add(this.key);
            // 
            // editPanel.Panel2
            // 
            this.editPanel.Panel2.Controls.Add(label1);
            this.editPanel.Panel2.Controls.Add(this.redirect);
            this.editPanel.Size = new System.Drawing.Size(428, 23);
            this.editPanel.SplitterDistance = 204;
            this.editPanel.TabIndex = 6;
            this.editPanel.Visible = false;
            // 
            // key
            // 
            this.key.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.key.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.helpBindingSource, "Key", true));
            this.key.Location = new System.Drawing.Point(25, 2);
            this.key.Name = "key";
            this.key.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.key.Properties.Appearance.Options.UseFont = true;
            this.key.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.key.Properties.ReadOnly = true;
            this.key.Size = new System.Drawing.Size(176, 18);
            this.key.TabIndex = 5;
            // 
            // redirect
            // 
            this.redirect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.redirect.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.helpBindingSource, "RedirectToKey", true));
            this.redirect.Location = new System.Drawing.Point(45, 1);
            this.redirect.Name = "redirect";
            this.redirect.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.redirect.Properties.DataSource = this.helpBindingSource;
            this.redirect.Properties.DisplayMember = "Key";
            this.redirect.Properties.NullText = "No";
            this.redirect.Properties.PopupFormSize = new System.Drawing.Size(600, 600);
            this.redirect.Properties.ValueMember = "Key";
            this.redirect.Properties.View = this.redirectView;
            this.redirect.Properties.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.GridView;
            this.redirect.Properties.Popup += new System.EventHandler(this.redirect_Popup);
            this.redirect.Size = new System.Drawing.Size(175, 20);
            this.redirect.TabIndex = 3;
            this.redirect.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.redirect_CloseUp);
            this.redirect.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.redirect_ButtonClick);
            // 
            // redirectView
            // 
            this.redirectView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKey,
            this.colTitle,
            this.colText,
            this.colRedirectToKey});
            this.redirectView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.redirectView.Name = "redirectView";
            this.redirectView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.redirectView.OptionsView.ColumnAutoWidth = false;
            this.redirectView.OptionsView.ShowGroupPanel = false;
            // 
            // colKey
            // 
            this.colKey.FieldName = "Key";
            this.colKey.Name = "colKey";
            this.colKey.Visible = true;
            this.colKey.VisibleIndex = 0;
            this.colKey.Width = 150;
            // 
            // colTitle
            // 
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
            this.colTitle.Visible = true;
            this.colTitle.VisibleIndex = 1;
            this.colTitle.Width = 150;
            // 
            // colText
            // 
            this.colText.FieldName = "Text";
            this.colText.Name = "colText";
            this.colText.Visible = true;
            this.colText.VisibleIndex = 2;
            this.colText.Width = 150;
            // 
            // colRedirectToKey
            // 
            this.colRedirectToKey.FieldName = "RedirectToKey";
            this.colRedirectToKey.Name = "colRedirectToKey";
            this.colRedirectToKey.Visible = true;
            this.colRedirectToKey.VisibleIndex = 3;
            this.colRedirectToKey.Width = 150;
            // 
            // helpBindingSource
            // 
            this.helpBindingSource.DataMember = "Help";
            this.helpBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpDataSet);
            // 
            // HelpBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "HelpBrowser";
            this.Size = new System.Drawing.Size(428, 191);
            this.Load += new System.EventHandler(this.HelpBrowser_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.helpTextBox.Properties)).EndInit();
            this.titlePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.titleLabel.Properties)).EndInit();
            this.editPanel.Panel1.ResumeLayout(false);
            this.editPanel.Panel1.PerformLayout();
            this.editPanel.Panel2.ResumeLayout(false);
            this.editPanel.Panel2.PerformLayout();
            this.editPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.key.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redirect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redirectView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // Components are released only on an explicit Dispose, not on finalization.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Performs on-load tasks.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HelpBrowser_Load(object sender, EventArgs e) {
            // With no main form instance, helpData stays null: Topic then skips repositioning the
            // binding source, and HelpTable falls back to AppState.MainForm.
            if (MainForm.Instance != null) {
                helpData = MainForm.Instance.HelpData;
                helpBindingSource.DataSource = helpData;
                // Under Mono the designer's type-only DataSource clears DataMember and refuses a
                // sort: both are set once bound to the data.
                helpBindingSource.DataMember = "Help";
                helpBindingSource.Sort = "Key";
            }
        }
        
        /// <summary>
        /// Gets or sets whether the close button is visible.
        /// </summary>
        public bool CloseVisible {
            get {
                return close.Visible;
            }
            set {
                close.Visible = value;
            }
        }

        /// <summary>
        /// Retrieves the help data.
        /// </summary>
        private HelpDataSet.HelpDataTable HelpTable {
            // Returns the table in this order of preference: none in design mode, then this
            // control's own help data, then the application main form's, then none.
            get {

                // Precaution for design view
                if (DesignMode) return null;
                
                // Default
                if (helpData != null)
                    return helpData.Help;
                
                // Check main instance
                if (AppState.MainForm != null && AppState.MainForm.HelpData != null)
                    return AppState.MainForm.HelpData.Help;

                // Unavailable
                return null;
            }
        }
                
        /// <summary>
        /// Sets the help topic to display.
        /// </summary>
        public string Topic {
            get {
                return topic;
            }
            set {
                // While the redirect dropdown is open, the new topic is dropped, stored value
                // included, so the row the editors and change handlers act on stays put.
                if (dropdownShown) return;

                // Stored before the lookup, so a key with no row still becomes the topic and the
                // change handlers then find nothing to write.
                topic = value;
                
                // Set empty if null
                if (value == null) {
                    // A null topic clears the view, and SetText shows the title as "Context Help".
                    SetText("", "");
                    return;
                }

                // Check for text entry
                if (HelpTable != null) {
                    HelpDataSet.HelpRow helpRow = FindHelpRow(value);
                    // Keeps the key and redirect editors on the row of the topic shown.
                    if (helpRow != null && helpData != null) {
                        // Only done once helpData is bound, because before that the binding source
                        // holds only a type.
                        int position = helpBindingSource.Find("Key", value);
                        if (position >= 0) {
                            helpBindingSource.Position = position;
                        }
                    }
                    // Follows one redirect: if topic "A" redirects to "B", the editors stay on row
                    // A while B's title and text are shown; a missing parent shows empty text.
                    if (helpRow != null && !helpRow.IsRedirectToKeyNull()) {
                        helpRow = helpRow.HelpRowParent;
                    }
                    if (helpRow != null) {
                        SetText(helpRow.Title, helpRow.Text);
                    }
                    else {
                        SetText("", "");
                    }
                }
            }
        }

        /// <summary>
        /// Finds the HelpRow for a given help key.
        /// </summary>
        private HelpDataSet.HelpRow FindHelpRow(string key) {
            // Doubles single quotes for the DataTable filter syntax, so the key it's becomes
            // Key='it''s'; a null key searches for Key=''.
            string escapedKey = key != null ? key.Replace("'", "''") : "";
            HelpDataSet.HelpRow[] helpRows = (HelpDataSet.HelpRow[]) HelpTable.Select("Key='" + escapedKey + "'");
            if (helpRows != null && helpRows.Length > 0) {
                // The first matching row is used.
                return helpRows[0];
            }
            return null;
        }
        
        /// <summary>
        /// Sets the title and text to display.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="text"></param>
        public void SetText(string title, string text) {
            try {
                // Set before assigning the editors, whose EditValueChanged handlers check it; the
                // finally block clears it even if an assignment throws.
                settingText = true;
                // A null or empty title is shown as "Context Help"; a null text as an empty
                // string.
                titleLabel.Text = title != null && title.Length != 0 ? title : "Context Help";
                helpTextBox.Text = text != null && text.Length != 0 ? text : "";
            }
            finally {
                settingText = false;
            }
        }
        
        /// <summary>
        /// Prompts to add the given help key if it doesn't exist.
        /// </summary>
        /// <param name="key"></param>
        private HelpDataSet.HelpRow AddMissingKey(string key) {
            // Static, so once set, every instance adds missing keys as empty rows without asking.
            if (addMissingKeys) {
                return HelpTable.AddHelpRow(key, "", "", null);
            }
            else {
                MsgBox msgBox = new MsgBox();
                msgBox.Text = "No such help-topic, " + key + ".  Would you like to add it?";
                msgBox.Buttons = MessageBoxButtons.YesNoCancel;
                msgBox.Button1Text = "Yes";
                msgBox.Button2Text = "Yes to all";
                msgBox.Button3Text = "No";
                msgBox.Icon = MessageBoxIcon.Question;
                msgBox.DefaultButton = MessageBoxDefaultButton.Button1;
                // A Yes result adds just this row, a No result also sets the static flag for later
                // calls, and any other result adds nothing and returns null.
                switch (msgBox.ShowDialog(this)) {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        addMissingKeys = true;
                        break;
                    default:
                        return null;
                }
                return HelpTable.AddHelpRow(key, "", "", null);
            }
        }
        
        /// <summary>
        /// Event fired when the 'x' button is clicked.
        /// </summary>
        public event EventHandler CloseClicked;

        /// <summary>
        /// Performs tasks when the 'x' button is clicked.
        /// </summary>
        private void close_Click(object sender, EventArgs e) {

            // The notice is shown before help is turned off on the main form and before
            // CloseClicked is raised.
            MsgBox.Show(this, "Contextual help will be disabled in all panels.  Help can be re-enabled using the View menu in the bottom-left corner.", "Contextual Help Disabled", MessageBoxIcon.Asterisk, "ShowHelp");
            MainForm.Instance.ShowHelpBrowser = false;
            
            if (CloseClicked != null)
                CloseClicked(this, new EventArgs());
        }

        /// <summary>
        /// Given a view, work out the help key and call the overload.
        /// </summary>
        /// <param name="view"></param>
        public void SetTopic(object view) {
            // Passes the runtime type's simple name as a string, which makes the params string[]
            // overload a better match than this one, so it does not call itself.
            SetTopic(view.GetType().Name);
        }

        /// <summary>
        /// Given a view and a control, work out the help key and call the overload.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="control"></param>
        public void SetTopic(object view, object control) {
            string text = null;
                if (control != null) {
                // Read by reflection so any control type with a Name property works; without one,
                // text stays null and only the view's topic is used.
                PropertyInfo textProp = control.GetType().GetProperty("Name");
                if (textProp != null) {
                    text = (string) textProp.GetValue(control, new object[0]);
                }
            }
            // text is typed string, so this resolves to the (object, string) overload.
            SetTopic(view, text);
        }

        /// <summary>
        /// Given a view and a help key string, work out the help key and call the overload.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="name"></param>
        public void SetTopic(object view, string name) {
            // A null, empty or whitespace name falls back to the view-only topic; otherwise the
            // view's type name and the name go to the params overload as two parts.
            if (name != null && name.Trim() != "") {
                SetTopic(view.GetType().Name, name);
            }
            else {
                SetTopic(view);
            }
        }
		
        /// <summary>
        /// Sets the help topic to display.
        /// </summary>
        public void SetTopic(params string[] topicNames) {
            // While the edit panel is open, topics whose first part is "OverviewView" are ignored,
            // so the entry being edited is not replaced by that view's topic.
            if (editPanel.Visible && topicNames != null && topicNames.Length > 0 && topicNames[0] == "OverviewView") {
                return;
            }
            // The parts are joined by CommaSeparatedList.ToString with "." as separator.
            Topic = CommaSeparatedList.ToString(topicNames, ".");
		}

        /// <summary>
        /// Clears the redirect when the delete button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void redirect_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // Clears RedirectToKey on the binding source's current row, which Topic placed on the
            // shown topic; the Combo button opens the popup instead.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) {
                CompositeView.GetCurrentRow<HelpDataSet.HelpRow>(helpBindingSource).SetRedirectToKeyNull();
            }
        }

        /// <summary>
        /// Performs tasks when the title changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void titleLabel_EditValueChanged(object sender, EventArgs e) {
            // Skips changes made by SetText, so only user edits reach the table.
            if (settingText) return;

            HelpDataSet.HelpRow editRow = FindHelpRow(topic);
            if (editRow == null) return;
            
            // Writes to the row whose text is displayed: editing topic "A" that redirects to "B"
            // changes B's title.
            if (!editRow.IsRedirectToKeyNull()) {
                editRow = editRow.HelpRowParent;
            }
            editRow.Title = titleLabel.EditValue.ToString();
        }
        
        /// <summary>
        /// Performs tasks when the text changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpTextBox_EditValueChanged(object sender, EventArgs e) {
            // Same guard as the title handler: programmatic text from SetText is not written back.
            if (settingText) return;

            HelpDataSet.HelpRow editRow = FindHelpRow(topic);
            if (editRow == null) return;
            
            if (!editRow.IsRedirectToKeyNull()) {
                editRow = editRow.HelpRowParent;
            }
            editRow.Text = helpTextBox.EditValue.ToString();
            // Ends any pending edit on the row the text was written to.
            editRow.EndEdit();
        }
        
        /// <summary>
        /// Performs tasks when the edit button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void edit_Click(object sender, EventArgs e) {
            // Opening the panel makes title and text editable; closing it makes them read-only
            // again.
            bool show = !editPanel.Visible;
            helpTextBox.Properties.ReadOnly = !show;
            titleLabel.Properties.ReadOnly = !show;
            editPanel.Visible = show;
        }

        /// <summary>
        /// Performs tasks when the redirect dropdown pops up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void redirect_Popup(object sender, EventArgs e) {
            // Read by the Topic setter to block topic changes until CloseUp clears it.
            dropdownShown = true;
        }

        /// <summary>
        /// Performs tasks when the redirect dropdown hides.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void redirect_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e) {
            // Topic changes are accepted again; a topic requested while the dropdown was open is
            // not replayed.
            dropdownShown = false;
        }
    }
}
