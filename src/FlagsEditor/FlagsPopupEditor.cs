/*
 * Connects a popup holding a checked list to one flags-enum field shown in a vertical grid row.
 * The constructor hooks the repository item's events. When text is needed, the field value is
 * shown as the names of its set flags. When the popup opens, the list is rebuilt from the enum
 * with boxes ticked for the stored value, and when it closes, the grid's editor is closed. While
 * the popup is open, OnItemCheckStateChanged keeps an optional default item, whose value combines
 * other flags, in step with the individual items. CommitValue ORs the ticked individual items and
 * writes the result back through the binding source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraEditors.Repository;

namespace FlagsEditor
{
    /// <summary>
    /// Display and editing tools for grid
    /// </summary>
    class FlagsPopupEditor
    {
        private BindingSource bindingSource;
        private string fieldPath;
        private PopupContainerControl popupContainerControl;
        private CheckedListBoxControl checkedListBoxControl;
        private RepositoryItemPopupContainerEdit ri;
        private VGridControl vGridControl;
        /// <summary>
        /// Enum whose names fill the list and whose values are cast to int throughout, so its
        /// members must convert to int.
        /// </summary>
        private Type enumType;
        /// <summary>
        /// Boxed value of the combined default flag, or null when the field has no default; when it
        /// is not null, it is unboxed to int wherever it is compared.
        /// </summary>
        private object defaultValue;
        private string noneSelectedMsgText;
        private string objectTypeName;
        /// <summary>
        /// Enum values left out of both the display text and the popup list; when no params are
        /// given, this is an empty array.
        /// </summary>
        private int[] excludeValues;

        /// <summary>
        /// Constructor
        /// </summary>
        public FlagsPopupEditor(
            BindingSource bindingSource, 
            string fieldPath, 
            PopupContainerControl popupContainerControl, 
            CheckedListBoxControl checkedListBoxControl, 
            RepositoryItemPopupContainerEdit ri, 
            VGridControl vGridControl,
            Type enumType,
            object defaultValue,
            string objectTypeName,
            string noneSelectedMsgText,
            params int[] excludeValues)
        {
            this.bindingSource = bindingSource;
            this.fieldPath = fieldPath;
            this.ri = ri;
            this.popupContainerControl = popupContainerControl;
            this.checkedListBoxControl = checkedListBoxControl;
            this.vGridControl = vGridControl;
            this.enumType = enumType;
            this.defaultValue = defaultValue;
            this.noneSelectedMsgText = noneSelectedMsgText;
            this.objectTypeName = objectTypeName;
            this.excludeValues = excludeValues;
            ri.QueryDisplayText += new QueryDisplayTextEventHandler(OnQueryDisplayText);
            ri.QueryPopUp += new CancelEventHandler(OnQueryPopUp);
            ri.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(OnClosed);
        }

        /// <summary>
        /// Query event handler - displaying value as text
        /// </summary>
        private void OnQueryDisplayText(object sender, DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs e)
        {
            // A null or DBNull value, or one equal to the default, is shown as DefaultText, which
            // is the empty string when there is no default. Otherwise EditValue is unboxed to int.
            if (((e.EditValue == null) || (e.EditValue is DBNull)) || ((defaultValue != null) && (((int)e.EditValue) == ((int)defaultValue))))
            {
                e.DisplayText = DefaultText.Replace("ALL", "All");
                return;
            }
            string[] names = GetNames();
            System.Array values = GetValues();

            e.DisplayText = "";
            for (int i = 0; i < names.Length; i++)
            {
                // values is the int[] from GetValues, so GetValue(i) returns a boxed int that is
                // unboxed here; index i pairs with names[i] because both arrays come from the enum
                // in the same order.
                int code = (int)values.GetValue(i);

                bool exclude = false;
                foreach (int exCode in excludeValues)
                {
                    if (code == exCode)
                    {
                        exclude = true;
                        break;
                    }
                }

                if (exclude)
                {
                    continue;
                }

                // A name is listed when all of its bits are set in the value. Example with members
                // A=1, B=2, C=4 and a value of 3: A and B pass, C fails, giving "A, B". A member
                // worth 0 passes for any value.
                if ((code & ((int)e.EditValue)) == code)
                {
                    if (e.DisplayText.Length > 0)
                    {
                        e.DisplayText += ", ";
                    }
                    e.DisplayText += names[i];
                }
            }
            // Reached when no listed member's bits lie within the value, for instance a value of 0
            // when the enum has no zero member or that member is excluded.
            if (e.DisplayText == "")
            {
                e.DisplayText = "Error - none selected";
            }

            e.DisplayText = e.DisplayText.Replace("ALL", "All");
        }

        /// <summary>
        /// Popup check event handler
        /// </summary>
        private void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            // Reads the field at fieldPath from the binding source's current item through its
            // property descriptor, so the list reflects the stored value rather than the grid's
            // display text.
            object storedValue = bindingSource.GetItemProperties(null)[fieldPath].GetValue(bindingSource.Current);

            //place the Popup below the repository editor:
            ri.PopupControl = popupContainerControl;

            string[] names = GetNames();
            int[] values = GetValues();
            // The list is rebuilt each time the popup opens, so items from another field or an
            // earlier opening do not remain.
            checkedListBoxControl.Items.Clear();
            // A stored value that is not an int falls back to the default, and to 0 when there is
            // no default; the conditional yields an object, which is then unboxed to int.
            int selectedValue = (int)(storedValue is int ? (int)storedValue : (defaultValue != null ? defaultValue : 0));
            for (int i = 0; i < names.Length; i++)
            {
                int code = values[i];

                bool exclude = false;
                foreach (int exCode in excludeValues)
                {
                    if (code == exCode)
                    {
                        exclude = true;
                        break;
                    }
                }

                if (exclude)
                {
                    continue;
                }

                // Each item's value is the enum name, which GetItemValue later parses back. An
                // item starts ticked when all its bits are in the stored value, so with a stored 3
                // and members 1, 2 and 4, the first two are ticked.
                checkedListBoxControl.Items.Add(
                    names[i],
                    (selectedValue & code) == code);
            }

            // The popup control is shared, so its Tag is set to the editor that opened it last,
            // letting code that holds only the popup control reach this editor.
            popupContainerControl.Tag = this;
            // The panel named defaultPanel is shown only for fields that have a default.
            popupContainerControl.Controls["defaultPanel"].Visible = (defaultValue != null);
        }

        /// <summary>
        /// Closed.. update grid
        /// </summary>
        private void OnClosed(
            object sender, 
            DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            vGridControl.CloseEditor();
        }

        /// <summary>
        /// Set while OnItemCheckStateChanged changes other items' check states, so calls made
        /// during those changes return at once instead of propagating again.
        /// </summary>
        bool ignorePropagation = false;

        /// <summary>
        /// Handle the CheckStateChanged event in the check box list
        /// so we can adjust other flags accordingly
        /// </summary>
        internal void OnItemCheckStateChanged(
            int index, 
            CheckState state)
        {
            try
            {
                // Without a default there is nothing to keep in step.
                if (ignorePropagation || defaultValue == null)
                {
                    return;
                }
                ignorePropagation = true;

                DevExpress.XtraEditors.Controls.CheckedListBoxItem selectedItem = checkedListBoxControl.Items[index];
                // Value of the item whose state changed, found by parsing its enum name.
                int selectedBit = GetItemValue(selectedItem);

                // With no default there is nothing to propagate, so the handler returns early above.
                if (selectedBit == (int) defaultValue)
                {
                    // if the user checks the "default" flag
                    // we need to tick all of the other options
                    // if the user unchecks it we don't need to do anything

                    foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxControl.Items)
                    {
                        // Each other item whose bits all lie within the default takes the new
                        // state. With a default of 7 and items 1, 2 and 4, checking the default
                        // ticks all three and unchecking it clears them.
                        if (!ReferenceEquals(item, selectedItem) && (GetItemValue(item) & selectedBit) == GetItemValue(item))
                        {
                            item.CheckState = state;
                        }
                    }
                }
                else
                {
                    // Only flags that are part of the default affect the default item.
                    if (((int)defaultValue & selectedBit) == selectedBit)
                    {
                        // if the user unchecks a flag that is also checked
                        // by the default flag

                        DevExpress.XtraEditors.Controls.CheckedListBoxItem defaultItem = GetDefaultValueItem();
                        // Null when the default is not among the list items, for example when it
                        // is in excludeValues; in that case nothing further changes.
                        if (defaultItem != null)
                        {
                            // Example with a default of 7: unticking 2 clears the default, and
                            // ticking 4 while 1 and 2 are ticked gives a selected value of 7,
                            // which ticks the default.
                            if (state == CheckState.Unchecked)
                            {
                                // then uncheck the default flag
                                defaultItem.CheckState = CheckState.Unchecked;
                            }
                            else if (GetSelectedValue() == (int)defaultValue)
                            {
                                // the user has checked all individual boxes... so check the default too
                                defaultItem.CheckState = CheckState.Checked;
                            }
                        }
                    }
                }
            }
            finally
            {
                // ensure it IS unset in any case
                ignorePropagation = false;
            }
        }

        /// <summary>
        /// Check all
        /// </summary>
        public void CheckMatchingItems()
        {
            // Ticks every item whose bits all lie within the default, the default item included,
            // and leaves items that are already ticked alone. defaultValue must not be null here,
            // because it is unboxed to int.
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxControl.Items)
            {
                if ((GetItemValue(item) & (int)defaultValue) == GetItemValue(item) &&
                    item.CheckState != CheckState.Checked)
                {
                    item.CheckState = CheckState.Checked;
                }
            }
        }

        /// <summary>
        /// Get the item of the list that represents
        /// the 'Default Value' selection.
        /// </summary>
        private DevExpress.XtraEditors.Controls.CheckedListBoxItem GetDefaultValueItem()
        {
            DevExpress.XtraEditors.Controls.CheckedListBoxItem defaultItem = null;
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedListBoxControl.Items)
            {
                // Returns the first item equal to the default, or null if no item matches.
                if (GetItemValue(item) == (int)defaultValue)
                {
                    defaultItem = item;
                    break;
                }
            }
            return defaultItem;
        }

        /// <summary>
        /// Close popup and write out a value
        /// </summary>
        public void CommitValue(bool validateContents)
        {
            // Only individual items count, because GetSelectedValue skips the default item; when
            // propagation has run, the default's flags are already ticked individually.
            int selectedValue = GetSelectedValue();

            // Writes the int back through the same property descriptor that OnQueryPopUp reads, on
            // the binding source's current item.
            bindingSource.GetItemProperties(null)[fieldPath].SetValue(
                bindingSource.Current,
                selectedValue);

            // For SSH authentication fields, and only when validateContents is true, a warning is
            // shown if neither the Password nor the PublicKeyAndPassword bit is set; the value has
            // already been written either way.
            if (validateContents && enumType == typeof(EnterpriseDT.Net.Ssh.SSHAuthenticationType))
            {
                bool passwordState = (selectedValue & ((int)EnterpriseDT.Net.Ssh.SSHAuthenticationType.Password)) != 0;
                bool pkpState = (selectedValue & ((int)EnterpriseDT.Net.Ssh.SSHAuthenticationType.PublicKeyAndPassword)) != 0;

                if (!(passwordState || pkpState))
                {
                    string msg = string.Format("Windows users will not be able to log in unless {0} or {1} is enabled." +
                        "\n\n" +
                        "This is because Windows requires a password to give the user access to their account.",
                        EnterpriseDT.Net.Ssh.SSHAuthenticationType.Password,
                        EnterpriseDT.Net.Ssh.SSHAuthenticationType.PublicKeyAndPassword);

                    EnterpriseDT.Util.MsgBox.Show(
                        SessionState.AppState.MainForm, 
                        msg, 
                        "Windows Users Cannot Connect", 
                        MessageBoxIcon.Warning);
                }
            }

            // validate contents
            if (selectedValue == 0)
            {
                // This warning for a zero value is shown whether or not validateContents is set,
                // so an SSH field committed as 0 with validation shows both warnings.
                EnterpriseDT.Util.MsgBox.Show(
                    SessionState.AppState.MainForm, 
                    objectTypeName + " will not work if no " + noneSelectedMsgText + "s are selected",
                    "Warning - No " + noneSelectedMsgText + "s selected",
                    MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Return the currently selected value
        /// </summary>
        private int GetSelectedValue()
        {
            // ORs the values of ticked items, skipping the default item; with 1 and 4 ticked the
            // result is 5, and with nothing ticked it is 0.
            int selectedValue = 0;
            for (int i = 0; i < checkedListBoxControl.Items.Count; i++)
            {
                DevExpress.XtraEditors.Controls.CheckedListBoxItem item = checkedListBoxControl.Items[i];

                if (defaultValue != null && GetItemValue(item) == (int)defaultValue)
                {
                    continue;
                }

                if (item.CheckState == CheckState.Checked)
                {
                    selectedValue |= GetItemValue(item);
                }
            }
            return selectedValue;
        }

        /// <summary>
        /// Convert an item in the check box list to a value
        /// </summary>
        private int GetItemValue(DevExpress.XtraEditors.Controls.CheckedListBoxItem item)
        {
            // Parses the item's value as an enum name; Enum.Parse throws if it is not one, and the
            // cast needs an int-based enum.
            return (int)Enum.Parse(enumType, item.Value.ToString());
        }

        /// <summary>
        /// Get the array of names
        /// </summary>
        private string[] GetNames()
        {
            List<string> names = new List<string>();
            foreach (string name in Enum.GetNames(enumType))
            {
                names.Add(name);
            }
            return names.ToArray();
        }

        /// <summary>
        /// Get the array of values
        /// </summary>
        private int[] GetValues()
        {
            // Enum.GetNames and Enum.GetValues list members in the same order, sorted by value, so
            // GetNames()[i] names GetValues()[i].
            List<int> codes = new List<int>();
            foreach (int code in Enum.GetValues(enumType))
            {
                codes.Add(code);
            }
            return codes.ToArray();
        }

        /// <summary>
        /// Default display text
        /// </summary>
        private string DefaultText
        {
            get
            {
                // For a boxed enum this is the member name, which OnQueryDisplayText shows with
                // "ALL" replaced by "All".
                return
                    defaultValue == null
                        ? ""
                        : defaultValue.ToString();
            }
        }
    }
}
