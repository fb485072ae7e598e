/*
 * Edits the IP filters and filter rules held in a ConfigDataSet. A filter grid lists filters, and
 * the rule grid follows the current filter through a data relation. The ConfigDataSet setter has
 * to run before SelectSiteRow, export or the user display handlers, because they read the bound
 * tables. Paired ParseEditValue and CustomDisplayText handlers turn stored values (mask string,
 * action int, user Guid) into display text and back. The precedence radio buttons write
 * IsDenyBeforeAllow on the current filter row, and ignorePrecedenceChange stops code-driven checks
 * from writing back. The auto-test region drives the grid the way a user would.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Popup;

using EnterpriseDT.Util;

using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Utility;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.IPFilter
{
	/// <summary>
	/// Control for adding/editing/deleting IP filters
	/// </summary>
	public partial class IPFilterControl : UserControl 
	{
        /// <summary>
        /// Assigned by the ConfigDataSet setter and read later by the user display handler and by
        /// export.
        /// </summary>
        private ConfigDataSet            configData;
        /// <summary>
        /// The site last passed to SelectSiteRow; it gives the filter ID for export and is handed
        /// to the test form.
        /// </summary>
        private ConfigDataSet.SiteRow    siteRow;

        //-------------- State variables -----------------
        private bool                     ignorePrecedenceChange;
        /// <summary>
        /// Created on first use in testFilter_LinkClicked and then reused; Close calls CleanUp on
        /// it if it exists.
        /// </summary>
        private IPFilterTestForm         ipFilterTestForm;

        /// <summary>
        /// Constructor.
        /// </summary>
		public IPFilterControl()
		{
			// This has to run first, because actionEditor and showUserRules are created here.
			InitializeComponent();

            // Each combo item is a ListBoxItem whose Tag holds the enum value;
            // actionEditor_ParseEditValue and AddRuleFromTest both rely on that Tag.
            actionEditor.Items.AddRange(EnumHelper.ToList(typeof(IPFilterAction)));
            // The check box starts unchecked, so at first the User column is hidden and only rules
            // with a null UserID are listed.
            SetPanelVisibility(showUserRules.Checked);
		}

        /// <summary>
        /// Clean up.
        /// </summary>
        /// 
        public void Close()
        {
			// The open cell editor is closed first so its value reaches the binding source before
			// EndEdit commits both sources to the dataset.
			ruleView.CloseEditor();
			filterGridBindingSource.EndEdit();
			ruleGridBindingSource.EndEdit();
            if (ipFilterTestForm != null)
                ipFilterTestForm.CleanUp();
        }

        /// <summary>
        /// Initialise.
        /// </summary>
        /// <exclude/>
        public ConfigDataSet ConfigDataSet
        {
            // Binds the filter list to the dataset (the IPFilter member comes from the designer),
            // then chains the rules and hooks defaults for new rules.
            set 
            {
                configData = value;
                filterGridBindingSource.DataSource = value;
                // The rules follow the current filter through the relation; chained only once the
                // filters are bound (Mono resets a chain made on the empty design-time source).
                ruleGridBindingSource.DataMember = "IPFilter_IPFilterRule";
                ruleGridBindingSource.DataSource = filterGridBindingSource;
                // Feeds userLookUpEditor, whose value member is UserID and display member is
                // UserName.
                userBindingSource.DataSource = value;
				// Fires for every new IPFilterRule row, including the grid's new-item row, so each
				// rule gets its defaults whatever created it.
				configData.IPFilterRule.TableNewRow += 
                    new System.Data.DataTableNewRowEventHandler(IPFilterRule_TableNewRow);

                // The combo list is filled here once, from the users present at this moment; each
                // item shows UserName and carries UserID in its Tag.
                foreach (ConfigDataSet.UserRow user in value.User) 
                {
                    userDropDownEditor.Items.Add(
                        new ListBoxItem(user.UserName, user.UserID));                        
                }
            }
        }

        /// <summary>
        /// A new rule gets a fresh Guid key so it can be added to the table before any other field
        /// is set.
        /// </summary>
        private void IPFilterRule_TableNewRow(object sender, System.Data.DataTableNewRowEventArgs e)
        {
            ConfigDataSet.IPFilterRuleRow row = (ConfigDataSet.IPFilterRuleRow) e.Row;
            row.IPFilterRuleID = Guid.NewGuid();
            // New rules start with an empty mask, shown as "All", and action Deny. This gives
            // ValidateRow a non-null Mask to check.
            row.Mask = "";
            row.Action = (int)IPFilterAction.Deny;
        }

        /// <summary>
        /// Whether the control should be showing a single filter or a filter with list of filters
        /// </summary>
        public bool ShowSingleFilter 
        {
            get 
            {
                // A collapsed Panel1 means the filter list is hidden and only the current filter
                // is edited.
                return splitContainer1.Panel1Collapsed;
            }
            set 
            {
                splitContainer1.Panel1Collapsed = value;
                // The name box is hidden in single-filter mode.
                namePanel.Visible = !value;
            }
        }

        /// <summary>
        /// Whether the help browser should be visible
        /// </summary>
        public bool ShowHelpBrowser 
        {
            get 
            {
                return !splitContainer2.Panel2Collapsed;
            }
            set 
            {
                // An open test form is kept in step so both show or hide help together.
                splitContainer2.Panel2Collapsed = !value;
                if (ipFilterTestForm != null)
                {
                    ipFilterTestForm.ShowHelpBrowser = value;
                }
            }
        }

        /// <summary>
        /// The width of the name panel
        /// </summary>
        public int NamePanelWidth 
        {
            get 
            {
                return splitContainer1.Panel1.Width;
            }
        }

        /// <summary>
        /// Select the given siteRow
        /// </summary>
        public void SelectSiteRow(ConfigDataSet.SiteRow siteRow)
        {
            // Kept for the test form and for export.
            this.siteRow = siteRow;
            // Find returns the index of the filter with the site's IPFilterID. Moving Position
            // makes it current, so the name box and the rule grid follow it.
            filterGridBindingSource.Position = 
                filterGridBindingSource.Find("IPFilterID", siteRow.IPFilterID);

            // force reset of radio buttons
            try 
            {
                // While this is set, the CheckedChanged handlers return at once, so loading a site
                // does not write IsDenyBeforeAllow back. The finally clears it even if reading the
                // row throws.
                ignorePrecedenceChange = true;
                denyBeforeAllow.Checked = 
                    GetIPFilterCurrentRow().IsDenyBeforeAllow;
                allowBeforeDeny.Checked = 
                    !GetIPFilterCurrentRow().IsDenyBeforeAllow;
            }
            finally 
            {
                ignorePrecedenceChange = false;
            }

            // The localhost note is shown only for the system site.
            systemSiteMessage.Visible = siteRow.System;
        }

        /// <summary>
        /// Mirrors ruleEditor_ParseEditValue: a DBNull or empty mask is shown as "All".
        /// </summary>
        private void ruleEditor_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is DBNull || (string) e.Value == "") 
            {
                e.DisplayText = "All";
            }
        }

        private void ruleEditor_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value == null || e.Value is DBNull) 
            {
                return;
            }
            string maskText = (string) e.Value;

            if (maskText.Trim() == "" || maskText.Trim().ToUpper() == "ALL") 
            {
                e.Value = "";
                e.Handled = true;
            }
            else if (maskText.IndexOf(' ') > 0) 
            {
                e.Value = maskText.Replace(" ", "");
                e.Handled = true;
            }
        }


        /// <summary>
        /// Handles a click on any button of the mask editor. After a Yes answer it removes the rule
        /// at the rule binding source's current position.
        /// </summary>
        private void clearButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            MsgBox dialog = new MsgBox();
            dialog.Title = "Deleting Rule";
            dialog.Text = "Are you sure you want to delete this rule?";
            dialog.Icon = MessageBoxIcon.Question;
            dialog.Buttons = MessageBoxButtons.YesNo;
            if (dialog.ShowDialog(this) == DialogResult.Yes)
            {
                ruleGridBindingSource.RemoveCurrent();
            }
        }

        /// <summary>
        /// Runs when the grid posts a row. If ClassifyMask returns Invalid, the row is rejected and
        /// the user sees ErrorText.
        /// </summary>
        private void ruleView_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            ConfigDataSet.IPFilterRuleRow rule = (ConfigDataSet.IPFilterRuleRow) 
                ((DataRowView) e.Row).Row;

            IPFilterMaskType maskType = IpFilters.IpFilterEvaluator.ClassifyMask(rule.Mask);
            if (maskType == IPFilterMaskType.Invalid) 
            {
                e.Valid = false;
                e.ErrorText = 
                    "Invalid entry.  Must be an IP address (full, range or partial) or a host-name (exact).  ";
            }
        }

        /// <summary>
        /// The cast assumes the filter binding source has a current row.
        /// </summary>
        private ConfigDataSet.IPFilterRow GetIPFilterCurrentRow()
        {
            return (ConfigDataSet.IPFilterRow) 
                ((DataRowView) filterGridBindingSource.Current).Row;
        }

        private void testFilter_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
        {
            // If no parent form is found, the form is shown owned by this control and keeps its
            // default position and size.
            Control owner = this;
            // The test form is created once and reused, and made again once the user has closed
            // it (which disposes it). It sits to the right of the owning form with the same
            // height. SiteRow is assigned on each open, so the form tests the site selected last.
            if (ipFilterTestForm == null || ipFilterTestForm.IsDisposed) 
            {
                ipFilterTestForm = new IPFilterTestForm();
                Form form = this.FindForm();
                if (form != null) 
                {
                    owner = form;
                    form.AddOwnedForm(ipFilterTestForm);
                    ipFilterTestForm.Location = new Point(form.Right, form.Top);
                    ipFilterTestForm.Height = form.Height;
                }
            }
            ipFilterTestForm.SiteRow = siteRow;
            // A form that is already visible only gets the new SiteRow; a hidden one first takes
            // the current help setting, then is shown.
            if (!ipFilterTestForm.Visible) 
            {
                ipFilterTestForm.ShowHelpBrowser = ShowHelpBrowser;
                ipFilterTestForm.Show(owner);
            }
        }

        /// <summary>
        /// Radio buttons raise CheckedChanged on both check and uncheck, so this and the next
        /// handler each run on every precedence change.
        /// </summary>
        private void denyBeforeAllow_CheckedChanged(object sender, EventArgs e)
        {
            if (ignorePrecedenceChange) return;

            // this guard required to prevent resets of the change flags
            if (GetIPFilterCurrentRow().IsDenyBeforeAllow != denyBeforeAllow.Checked)
            {
                GetIPFilterCurrentRow().IsDenyBeforeAllow = denyBeforeAllow.Checked;
                filterGridBindingSource.EndEdit();
            }
        }

        /// <summary>
        /// This button is the inverse of IsDenyBeforeAllow. For example, if the row holds true and
        /// this button becomes checked, the values match, so the row is set to false.
        /// </summary>
        private void allowBeforeDeny_CheckedChanged(object sender, EventArgs e)
        {
            if (ignorePrecedenceChange) return;

            // this guard required to prevent resets of the change flags
            if (GetIPFilterCurrentRow().IsDenyBeforeAllow == allowBeforeDeny.Checked)
            {
                GetIPFilterCurrentRow().IsDenyBeforeAllow = 
                    !allowBeforeDeny.Checked;
                filterGridBindingSource.EndEdit();
            }
        }

        private void delete_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The count decides whether the prompt says "rule" or "rules"; false means the user
            // cancelled.
            if (false == ViewGroups.CompositeView.ConfirmDeletion("rule", "rules", ruleView.SelectedRowsCount)) 
            {
                // dialog box cancelled
                return;
            }
            ruleView.DeleteSelectedRows();
        }

        private void ruleView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Delete is enabled only while at least one rule row is selected.
            delete.Enabled = ruleView.SelectedRowsCount > 0;
        }

        private void actionEditor_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // A stored action int is cast to IPFilterAction and shown as its description.
            if (e.Value is int) 
            {
                e.DisplayText = EnumHelper.GetDescription(
                    (IPFilterAction) e.Value);
            }
        }

        private void actionEditor_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // A combo pick arrives as a ListBoxItem; its Tag, the enum value, is stored in place
            // of the item.
            if (e.Value is ListBoxItem) 
            {
                e.Value = ((ListBoxItem) e.Value).Tag;
            }
        }

        private void userDropDownEditor_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // A stored UserID is shown as the user's name; a null UserID shows the editor's
            // NullText "None".
            if (e.Value is Guid) 
            {
                e.DisplayText = configData.User.FindByUserID(
                    (Guid) e.Value).UserName;
            }
        }

        private void userDropDownEditor_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // A combo pick arrives as a ListBoxItem; its Tag holds the UserID Guid.
            if (e.Value is ListBoxItem) 
            {
                e.Value = (Guid) ((ListBoxItem) e.Value).Tag;
            }
        }

        private void userDropDownEditor_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The editor has a Combo button and a Close button. Only Close clears the rule's user,
            // making it a rule for all users, and then closes the active editor.
            if (e.Button.Kind == ButtonPredefines.Close)
            {
                ConfigDataSet.IPFilterRuleRow row = (ConfigDataSet.IPFilterRuleRow) 
                    ((DataRowView) ruleGridBindingSource.Current).Row;
                row.SetUserIDNull();
                ruleView.CloseEditor();
            }
        }

        private void exportLabel_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
        {
            // get list of filter DataRowView for selected site
            ConfigDataSet.IPFilterRow [] ipFilters = (ConfigDataSet.IPFilterRow []) 
                configData.IPFilter.Select("IPFilterID='" + siteRow.IPFilterID + "'");

            // build document
            XmlDocument document = new XmlDocument();
            // The output shape is IPFilters > IPFilter with a Name attribute > IPFilterRule > Mask
            // and Action.
            XmlElement iPFiltersElement = document.CreateElement("IPFilters");
            document.AppendChild(iPFiltersElement);
            foreach (ConfigDataSet.IPFilterRow ipFilter in ipFilters) 
            {
                XmlElement iPFilterElement = document.CreateElement("IPFilter");
                iPFilterElement.SetAttribute("Name", ipFilter.Name);
                iPFiltersElement.AppendChild(iPFilterElement);

                ConfigDataSet.IPFilterRuleRow [] ipFilterRules = (ConfigDataSet.IPFilterRuleRow []) 
                    configData.IPFilterRule.Select(
                        "IPFilterID='" + ipFilter.IPFilterID + "'");

                foreach (ConfigDataSet.IPFilterRuleRow ipFilterRule in ipFilterRules) 
                {
                    XmlElement iPFilterRuleElement = document.CreateElement("IPFilterRule");                
                    iPFilterElement.AppendChild(iPFilterRuleElement);

                    XmlElement maskElement = document.CreateElement("Mask");                
                    maskElement.InnerText = ipFilterRule.Mask;
                    iPFilterRuleElement.AppendChild(maskElement);

                    XmlElement actionElement = document.CreateElement("Action");                
                    // Action is written as its description text rather than the stored int.
                    actionElement.InnerText = EnumHelper.GetDescription(
                        (IPFilterAction) ipFilterRule.Action);
                    iPFilterRuleElement.AppendChild(actionElement);
                }
            }

            saveFileDialog1.Title = "Select or enter a filename to export to";
            saveFileDialog1.Filter = "XML files (*.xml)|*.xml";
            saveFileDialog1.DefaultExt = "xml";
            // Nothing is written unless the user confirms a file name.
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK) 
            {
                // Writes UTF-8 with two-space indentation and the platform's newline.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.NewLineChars = Environment.NewLine;
                settings.IndentChars = "  ";
                settings.Indent = true;
				settings.Encoding = System.Text.Encoding.UTF8 ;
                using (XmlWriter writer = XmlWriter.Create(
                    saveFileDialog1.FileName, settings)) 
                {
                    document.Save(writer);
                }
            }
        }

        private void showUserRules_CheckedChanged(object sender, EventArgs e)
        {
            SetPanelVisibility(showUserRules.Checked);
        }

        /// <summary>
        /// With show set to false, the User column is hidden and the row filter keeps only rules
        /// whose UserID is null; with true, the filter is cleared.
        /// </summary>
        private void SetPanelVisibility(bool show)
        {
            colUserID.Visible = show;
            ruleGridBindingSource.Filter = show ? 
                "" : "UserID IS NULL";
        }

        #region Auto-test operations

        /// <exclude />
        internal RunInfo SetAllowOverDenyAndUpdate() 
        {
            // Setting Checked raises allowBeforeDeny_CheckedChanged, which writes the current
            // filter row.
            allowBeforeDeny.Checked = true;
            return RunInfo.UpdateGUI();

        }

        /// <exclude />
        internal IEnumerable<RunInfo> DeleteAllRules() 
        {
			// An iterator: each yield hands control back to the test runner, so the GUI can update
			// between steps.
			yield return RunInfo.OnGui();

			// Hidden user-specific rows are not in the view, so they are shown first to let
			// SelectAll reach every rule.
			showUserRules.Checked = true;
			yield return RunInfo.UpdateGUI();

            ruleView.SelectAll();
			yield return RunInfo.UpdateGUI();

			try
			{
				// The override is raised only around the delete, and the finally resets it even if
				// the delete throws.
				SessionState.AppState.ServerLink.GetConfig().OverrideSystemProtection = true;
				ruleView.DeleteSelectedRows();
			}
			finally
			{
				SessionState.AppState.ServerLink.GetConfig().OverrideSystemProtection = false;
			}

			yield return RunInfo.Trace("Deleted all rules");
        }

        /// <exclude />
        internal RunInfo AddRuleFromTest(
            IPFilterAction action, string ruleString) 
        {
            // Shows all rules first, so that the User column is visible.
            showUserRules.Checked = true;

            // focus the new item row
            ruleView.FocusedRowHandle = GridControl.NewItemRowHandle;
            if (!ruleView.IsNewItemRow(ruleView.FocusedRowHandle)) 
                throw new TestException(
                    "New rule row is not selected");
            ruleView.FocusedColumn = colAction;
            ruleView.ShowEditor();

            // need to look up list index of action for user press a key
            ComboBoxEdit comboBoxEdit = 
                (ComboBoxEdit) ruleView.ActiveEditor;
            // Finds the combo index whose Tag equals the requested action. If no item matches, no
            // index is set.
            for (int i = 0; i < actionEditor.Items.Count; i++) 
            {
                ListBoxItem item = 
                    (ListBoxItem) actionEditor.Items[i];
                if ((IPFilterAction) item.Tag == action) 
                {
                    comboBoxEdit.SelectedIndex = i;
                    break;  // stop!
                }
            }

            // close editor
            ruleView.CloseEditor();

            // With a null ruleString, the mask keeps the "" default from IPFilterRule_TableNewRow.
            if (ruleString != null) 
            {
                ruleView.FocusedColumn = colMask;
                ruleView.ShowEditor();

                TextEdit textEdit = (TextEdit)ruleView.ActiveEditor;
                textEdit.Text = ruleString;
                
                // close editor
                ruleView.CloseEditor();
            }
            // Posts the new row to the data source; ruleView_ValidateRow checks its mask at this
            // point.
            ruleView.UpdateCurrentRow();

            return RunInfo.Trace("Rule added");
        }

        #endregion
	}
}
