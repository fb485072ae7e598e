/*
 * Lets the user choose which IP addresses one server/site pairing binds to for FTP, SFTP or HTTP,
 * by editing the current row of a filtered ServerSite binding source. Two grids pick the server
 * and site, and a checked list shows the server's available addresses plus any added by hand. Data
 * flows both ways: UpdateInterfaces fills the list from the row, and UI events call
 * UpdateServerSiteRow to write it back. The loading and filtering flags stop the list's own events
 * from writing to the row while the code itself is filling the list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using EnterpriseDT.Util;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using System.Net;
using Prompts;
using SessionState;
using ViewGroups;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site
{
	public partial class InterfaceControl : UserControl
	{
		/// <summary>
		/// Selects which of the row's three interface lists the control reads and writes.
		/// </summary>
		public enum InterfaceType
		{
			FTPInterfaces,
			SFTPInterfaces,
			HTTPInterfaces
		};

		InterfaceType type;
		bool loading;
		bool filtering;

		public InterfaceControl()
		{
			// Both flags start true so that events raised while InitializeComponent builds the
			// controls cannot write to a row.
			loading = true;
			filtering = true;

			InitializeComponent();

			if (AppState.ServerLink != null &&
				AppState.ServerLink.IsConfigInitialized())
			{
				// Replaces the designer's empty ConfigDataSet with the live configuration, but
				// only once the server link has one.
				serverSiteBindingSource.DataSource = AppState.ServerLink.GetConfig();
			}
		}

		private void InterfaceControl_Load(object sender, System.EventArgs e)
		{
			if (DesignMode)
			    return;

			// loading is cleared before UpdateInterfaces, because that method returns at once
			// while loading is true.
			loading = false;
			UpdateInterfaces();
			filtering = false;
		}

		public void SetFilter(Guid? serverID, Guid? siteID)
		{
			try
			{
				// Setting the filter and position moves the current row, which raises
				// CurrentChanged and refills the list; the flag keeps that refill from writing
				// back.
				filtering = true;

				List<string> filterTerms = new List<string>();
                filterTerms.Add("Enabled");

				if (serverID != null)
				{
                    // With both IDs given, the filter reads Enabled AND ServerID='<guid>' AND
                    // SiteID='<guid>', leaving at most one row.
                    filterTerms.Add("ServerID='" + serverID.Value + "'");
				}

				if (siteID != null)
				{
					filterTerms.Add("SiteID='" + siteID.Value + "'");
				}

				serverSiteBindingSource.Filter = CommaSeparatedList.ToString(filterTerms, " AND ");

				serverSiteBindingSource.Position = 0;
				
				// A grid is hidden once its ID is fixed, since it could show only the one matching
				// entry.
				serverPanel.Visible = serverID == null;
                sitePanel.Visible = siteID == null;

                if (serverPanel.Visible)
				{
                    serverGridView.SelectRow(0);
				}

                if (sitePanel.Visible)
				{
                    siteGridView.SelectRow(0);
				}
			}
			finally
			{
				filtering = false;
			}
		}

		public string ValidateInterfaces()
		{
			return null;
		}

		public void UpdateServerSiteRow()
		{
			// Skipped while the list is being filled from the row, so a partial list never
			// overwrites the stored setting.
			if (loading || filtering)
			    return;

			// A null list is the "all addresses" setting; the grids show it as "All interfaces".
			if (interfacesAll.Checked)
			{
				if (Interfaces != null)
				{
					Interfaces = null;
				}
			}
			else
			{
                List<string> newInterfaces = new List<string>();

				foreach (ListViewItem item in interfacesList.CheckedItems)
				{
                    newInterfaces.Add(item.Text);
				}

				// Writes only when the checked set differs. A null stored list never counts as
				// equal, so switching from All to Only with nothing checked stores an empty array,
				// not null.
				if (!InterfacesAreEqual(Interfaces, newInterfaces))
				{
                    Interfaces = newInterfaces.ToArray();
				}
			}
		}

		public void UpdateInterfaces()
		{
			if (loading)
			    return;

			try
			{
			    filtering = true;

			    string[] interfaces = null;

			    // Same choice of list as GetInterfaces, applied to the current row.
			    switch (type)
			    {
			        case InterfaceType.FTPInterfaces:
			            interfaces = Row.GetFTPInterfaces();
						break;
			        case InterfaceType.SFTPInterfaces:
			            interfaces = Row.GetSFTPInterfaces();
			            break;
			        case InterfaceType.HTTPInterfaces:
			            interfaces = Row.GetHTTPInterfaces();
			            break;
			    }

			    SetInterfaces(interfaces);
			}
			finally
			{
			    filtering = false;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public InterfaceType Type
		{
			get { return type; }

			set
			{
				// Refreshing the grids makes their unbound interface columns use the newly chosen
				// protocol; the checked list is not refilled here.
				type = value;
				siteGridView.RefreshData();
				serverGridView.RefreshData();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string[] Interfaces
		{
			get { return GetInterfaces(Row); }
			set { SetInterfaces(Row, value); }
		}

		private ConfigDataSet.ServerSiteRow Row
		{
			get
			{
				// The current row of the filtered binding source, which every read and write here
				// goes through.
				return CompositeView.GetCurrentRow<ConfigDataSet.ServerSiteRow>(serverSiteBindingSource);
			}
		}

		private void interfacesDefaults_CheckedChanged(object sender, EventArgs e)
		{
			UpdateServerSiteRow();
		}

		private void interfacesSpecific_CheckedChanged(object sender, EventArgs e)
		{
			UpdateServerSiteRow();
		}

		/// <summary>
		/// Fires for every check change, including those made by SetAll and add_LinkClicked, so
		/// each change is saved at once.
		/// </summary>
		private void interfacesList_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			UpdateServerSiteRow();
		}

		private void gvSite_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			DataRowView drv = (DataRowView)e.Row;

			// The grids are bound to the ServerSite table, so each view row wraps a ServerSiteRow.
			ConfigDataSet.ServerSiteRow row = (ConfigDataSet.ServerSiteRow)drv.Row;

            if (e.Column == colSite)
			{
				// Name shown through the row's related site.
				e.Value = row.SiteRow.Name;
			}
			else if (e.Column == colSiteInterfaces)
			{
				string[] interfaces = GetInterfaces(row);

				if (interfaces != null)
				{
					e.Value = CommaSeparatedList.ToString(interfaces);
				}
				else
				{
					e.Value = "All interfaces";
				}
			}
		}

		private void gvServer_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			DataRowView drv = (DataRowView)e.Row;

			ConfigDataSet.ServerSiteRow row = (ConfigDataSet.ServerSiteRow)drv.Row;

			if (e.Column == colServer)
			{
				// Name shown through the row's related server.
				e.Value = row.ServerRow.Name;
			}
			else if (e.Column == colServerInterfaces)
			{
				string[] interfaces = GetInterfaces(row);

				if (interfaces != null)
				{
					e.Value = CommaSeparatedList.ToString(interfaces);
				}
				else
				{
					e.Value = "All interfaces";
				}
			}
		}

		private void serverSiteBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			// No refill before Load, because the controls are not ready yet.
			if (loading)
			    return;

			try
			{
			    filtering = true;

			    UpdateInterfaces();
			}
			finally
			{
			    filtering = false;
			}
		}

		private void interfacesList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// Remove is enabled only while something is selected.
			remove.Enabled = interfacesList.SelectedItems.Count > 0;
		}

		private void interfacesList_Click(object sender, EventArgs e)
		{
			// Any use of the list means the user wants specific addresses, so the "Only" option is
			// turned on, and its CheckedChanged saves the current checks.
			if (!interfacesSome.Checked)
			{
				interfacesSome.Checked = true;
			}
		}

		private void add_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (!interfacesSome.Checked)
			{
				interfacesSome.Checked = true;
			}

			// The validator returns an error message to keep the prompt open, or null to accept.
			// The duplicate check compares exact text. A null result means the prompt was
			// cancelled.
			string interfaceString = InputPrompt.PromptWithValidator(this, "Enter IP address", "Add Interface", "",
			                                               delegate(string s) 
															{
																IPAddress address;

																if (!IPAddress.TryParse(s, out address))
																{
																	return "Invalid IP address.";
																}
			
																foreach (ListViewItem item in interfacesList.Items)
																{
																	if (item.Text == s)
																	{
																		interfacesList.FocusedItem = item;

																		return "This IP address is already in the list.";
																	}
																}

																return null;
															});

			if (interfaceString != null)
			{
                ListViewItem item = interfacesList.Items.Add(interfaceString);
                item.Selected = true;
                // Tag false and "No" mark a manually added address; only such items may be removed
                // later.
                item.SubItems.Add("No");
                item.Tag = false;
                // Checking the item raises ItemChecked, which saves the new address to the row.
                item.Checked = true;
                interfacesList.FocusedItem = item;
			}
		}

		private void remove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (!interfacesSome.Checked)
			{
				interfacesSome.Checked = true;
			}

			List<ListViewItem> removable = new List<ListViewItem>();

			bool removedButNotPermitted = false;

			foreach (ListViewItem item in interfacesList.SelectedItems)
			{
                // Tag true marks an address listed by the server itself; these can only be
                // unchecked.
                if (!(bool)item.Tag)
				{
                    removable.Add(item);
				}
				else
				{
					removedButNotPermitted = true;
				}
			}

            foreach (ListViewItem item in removable)
			{
                interfacesList.Items.Remove(item);
			}

			// Saves the remaining checked items, because removing an item does not raise
			// ItemChecked.
			UpdateServerSiteRow();

			if (removedButNotPermitted)
			{
				MsgBox.Show(this,
						"Cannot remove IP addresses that are currently available on the server.\n" +
                        "Only addresses that have been added manually may be removed.  Addresses\n" +
                        "to which you don't wish to bind should be unchecked instead of removed."
                        , "Error", MessageBoxIcon.Asterisk);
			}
		}

		private void checkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (!interfacesSome.Checked)
			{
				interfacesSome.Checked = true;
			}

			// Each item's change raises ItemChecked, so the row is updated item by item.
			SetAll(true);
		}

		private void uncheckAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (!interfacesSome.Checked)
			{
				interfacesSome.Checked = true;
			}
			
			SetAll(false);
		}

		/// <summary>
		/// Get the applicable interface IPs from the specified server site row.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private string[] GetInterfaces(ConfigDataSet.ServerSiteRow row)
		{
            switch (type)
			{
                case InterfaceType.FTPInterfaces:
                    return row.GetFTPInterfaces();
                case InterfaceType.SFTPInterfaces:
                    return row.GetSFTPInterfaces();
                // HTTPInterfaces and any other value fall through to the HTTP list.
                default:
                    return row.GetHTTPInterfaces();
			}
		}

		/// <summary>
		/// Set the applicable interface IPs to the specified server site row.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private void SetInterfaces(ConfigDataSet.ServerSiteRow row, string[] value)
		{
            switch (type)
			{
                case InterfaceType.FTPInterfaces:
                    row.SetFTPInterfaces(value);
                    break;
                case InterfaceType.SFTPInterfaces:
                    row.SetSFTPInterfaces(value);
                    break;
                // As in GetInterfaces, any type other than FTP or SFTP writes the HTTP list.
                default:
                    row.SetHTTPInterfaces(value);
                    break;
			}
		}
		
		/// <summary>
		/// Assign the interface settings to the UI widgets.
		/// </summary>
		/// <param name="interfaces"></param>
		private void SetInterfaces(string[] interfaces)
		{
		    // Callers set filtering first, so the radio and check changes made here do not write
		    // back to the row.
		    interfacesList.Items.Clear();
			
			if (interfaces == null)
			{
				interfacesAll.Checked = true;
			}
			else
			{
				interfacesSome.Checked = true;
			}

		    List<string> unconfigured = new List<string>(
					CommaSeparatedList.FromString(Row.ServerRow.IPAddresses));

		    List<string> configured = new List<string>();

			if (interfaces != null)
			{
				configured.AddRange(interfaces);
			}

            ListViewItem i;

            foreach (string s in unconfigured)
            {
                i = interfacesList.Items.Add(s);
                i.SubItems.Add("Yes");
                i.Tag = true;
            }

            foreach (string s in configured)
            {
                if (!unconfigured.Contains(s))
                {
                   i = interfacesList.Items.Add(s);
                   i.SubItems.Add("No");
                   i.Tag = false;
                }
            }

		    foreach (ListViewItem item in interfacesList.Items)
		    {
		        // When the setting is "all" (null), configured is empty, so nothing is checked.
		        item.Checked = configured.Contains(item.Text);
		    }
		}

		/// <summary>
		/// Compare the specified interface arrays to see whether they
		/// contain the same IP addresses.
		/// </summary>
		/// <param name="interfaces"></param>
		/// <param name="newInterfaces"></param>
		/// <returns></returns>
		private bool InterfacesAreEqual(string[] interfaces, List<string> newInterfaces)
		{
		    // A null stored list is treated as unequal to any list, even an empty one.
		    if (interfaces == null)
		        return false;

		    if (interfaces.Length != newInterfaces.Count)
		        return false;

		    List<string> list = new List<string>(interfaces);
		    list.Sort();
		    // Sorting changes the caller's list in place, so when the lengths match, a differing
		    // list is stored in sorted order.
		    newInterfaces.Sort();

		    for (int i = 0; i < list.Count; i++)
		    {
		        if (list[i] != newInterfaces[i])
		        {
		            return false;
		        }
		    }

		    return true;
		}

        private void SetAll(bool check)
		{
			foreach (ListViewItem item in interfacesList.Items)
			{
				item.Checked = check;
			}
		}
	}
}
