/*
 * Shows the configured servers in a grid bound to the Server table of the configuration data set,
 * with add and remove links, a right-click menu and a compact mode. While the view is open it
 * listens for connection pulses and server row changes, so the status icon, site list and
 * last-contact columns are recomputed on each refresh. Those three columns are unbound:
 * CustomUnboundColumnData supplies their values, CustomColumnDisplayText turns them into text and
 * RowCellStyle colours them. Add, remove, force-update and promote actions check first whether the
 * connected machine's row is the primary or is among the targets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Collections;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using EnterpriseDT.Net.FtpServer;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using ManagerViews;
using ServerSetup;
using SessionState;
using ViewGroups;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Server
{
    /// <summary>
    /// Displays the list of servers.
    /// </summary>
    public class ServerListView : ViewBase, IPropertiesManagerView, IView, ICompactible
    {
        public event EventHandler PropertiesRequested;

        private Logger log = Logger.GetLogger("ServerListView");

        private IPropertyView propertyView;

        /// <summary>
        /// Right edge of the add link, recorded on the first layout pass; -1 means not yet
        /// measured. Once the panel's right edge is no longer past it, the caption is hidden.
        /// </summary>
        private int collapsedThreshold = -1;
        /// <summary>
        /// The same threshold for the remove link; -1 means not yet measured.
        /// </summary>
        private int removeCollapsedThreshold = -1;

        private bool compactMode = false;
        /// <summary>
        /// Each column's Visible value as set by the designer, captured in the constructor and
        /// restored when compact mode is turned off.
        /// </summary>
        private Dictionary<GridColumn, bool> savedColumnVisibility;

        private System.ComponentModel.IContainer components;
        private ImageLink addServer;
        private ImageLink removeServer;
        private DevExpress.XtraGrid.GridControl serverGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView serverGridView;
        private System.Windows.Forms.BindingSource serverBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colServerID;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colMachineName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTime;
        private DevExpress.XtraGrid.Columns.GridColumn colModifiedTime;
        private DevExpress.XtraGrid.Columns.GridColumn colActivationKey;
        private DevExpress.XtraGrid.Columns.GridColumn colLogLevel;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem addServerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeServerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesMenuItem;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.FlowLayoutPanel regPanel;
        private DevExpress.XtraGrid.Columns.GridColumn colSites;
        private System.Windows.Forms.ToolStripMenuItem overwriteConfigMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem primaryMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn colLastContact;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private System.Windows.Forms.ImageList statusImages;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox editStatus;

        #region Constructors

        /// <summary></summary>
        public ServerListView()
        {
            // Must run before the snapshot below so the saved visibility reflects the designer
            // settings.
            InitializeComponent();

            // Remember column vis prefs.
            savedColumnVisibility = new Dictionary<GridColumn, bool>();
            foreach (GridColumn col in serverGridView.Columns)
            {
                savedColumnVisibility[col] = col.Visible;
            }

            // Prepare the datagrid.
            PrepareGridView(serverGridView);
        }

        /// <summary>
        /// Subscribes to the connection pulse and to server row changes for as long as the view is
        /// open, then sets the initial button and column state.
        /// </summary>
        void ServerListView_ViewOpening(object sender, CancelEventArgs e)
        {
            UpdateButtonStates();
            AppState.ServerLink.TestingConnectionPulse += new EventHandler(CheckMachineId);
            AppState.ServerLink.GetConfig().Server.RowChanged += new DataRowChangeEventHandler(ConnectionServerRow_RowChanged);
            SetServerDisplaySpecifics();
        }

        private void ServerListView_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e)
        {
        }

        void ServerListView_ViewClosing(object sender, CancelEventArgs e)
        {
            // Removing a newly created delegate works because delegates for the same target and
            // method compare equal, so this undoes the subscriptions made in
            // ServerListView_ViewOpening and a closed view stops refreshing.
            AppState.ServerLink.TestingConnectionPulse -= new EventHandler(CheckMachineId);
            AppState.ServerLink.GetConfig().Server.RowChanged -= new DataRowChangeEventHandler(ConnectionServerRow_RowChanged);
        }
        
        void ConnectionServerRow_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            SetServerDisplaySpecifics();
        }

        /// <summary>
        /// Shows the status column only when the connected machine is the primary. Last contact
        /// also needs compact mode to be off. With no machine row the columns keep their current
        /// visibility.
        /// </summary>
        void SetServerDisplaySpecifics()
        {
            if (AppState.ServerLink.GetConfig().MachineServerRow == null)
            {
                return;
            }

            this.colStatus.Visible =
                AppState.ServerLink.GetConfig().MachineServerRow.IsPrimary;
            this.colLastContact.Visible = !CompactMode && 
                AppState.ServerLink.GetConfig().MachineServerRow.IsPrimary;
        }

        /// <summary>
        /// Runs on each testing-connection pulse. RefreshDataSource makes the grid ask again for
        /// the unbound status and last-contact values, which depend on the pulse dates.
        /// </summary>
        void CheckMachineId(object sender, EventArgs e)
        {
            // Refresh the data source here to get the last-contact information.
            serverGrid.RefreshDataSource();
        }

        void ViewBase_Layout(object sender, LayoutEventArgs e)
        {
            int w1 = this.addServer.Margin.Left;
            int w2 = this.addServer.Image.Width;
            // The thresholds are captured once, while both captions are still shown. With the
            // designer sizes, add ends at 3 + 74 = 77 and remove at 83 + 63 = 146.
            if (collapsedThreshold < 0)
            {
                collapsedThreshold = addServer.Right;
            }
            if (removeCollapsedThreshold < 0)
            {
                removeCollapsedThreshold = removeServer.Right;
            }
            addServer.CaptionVisible = this.regPanel.Right > collapsedThreshold;
            removeServer.CaptionVisible = this.regPanel.Right > removeCollapsedThreshold;
        }
        #endregion

        #region Event Handling

        private void addServer_Click(object sender, EventArgs e)
        {
            AddServer();
        }

        private void removeServer_Click(object sender, EventArgs e)
        {
            DeleteSelectedRow();
        }

        // Copied to address bug in DataGridView/BindingSource wherein CurrentRow is not
        // changed when a row is right-clicked on.
        private void serverGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a data row with a non-negative handle opens the menu. The focused handle is
            // converted to a list index before the server row is looked up.
            if (e.Button == MouseButtons.Right
                && serverGridView.FocusedRowHandle >= 0)
            {
                int sourceIndex = serverGridView.GetDataSourceRowIndex(serverGridView.FocusedRowHandle);

                ConfigDataSet.ServerRow row = GetRow<ConfigDataSet.ServerRow>(serverBindingSource, sourceIndex);
                // Select-as-primary and force-update make sense only for a non-primary row. This
                // overrides the force-update state that UpdateButtonStates set from the whole
                // selection.
                this.overwriteConfigMenuItem.Enabled = this.primaryMenuItem.Enabled = 
                    !row.IsPrimary;
                this.contextMenu.Show(
                    serverGrid,
                    e.Location);
            }
        }

        private void addServerMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the add link, the menu item refuses outright unless the connected machine is
            // the primary server.
            if (AppState.ServerLink.GetConfig().MachineServerRow.IsPrimary)
            {
                AddServer();
            }
            else
            {
                MsgBox.Show(this, "You can only add a server while connected to the primary server.",
                    "Cannot Add Server", MessageBoxIcon.Error);
            }
        }

        private void removeServerMenuItem_Click(object sender, EventArgs e)
        {
            if (AppState.ServerLink.GetConfig().MachineServerRow.IsPrimary)
            {
                DeleteSelectedRow();
            }
            else
            {
                MsgBox.Show(this, "You can only remove a server while connected to the primary server.",
                    "Cannot Remove Server", MessageBoxIcon.Error);
            }
        }

        private void propertiesMenuItem_Click(object sender, EventArgs e)
        {
            if (PropertiesRequested != null)
            {
                PropertiesRequested(this, new EventArgs());
            }
        }

        private void overwriteConfigMenuItem_Click(object sender, EventArgs e)
        {
            ForceOverwriteSelectedSecondaries();
        }

        private void primaryMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Acts on the focused row, not the whole selection.
                int sourceIndex = serverGridView.GetDataSourceRowIndex(serverGridView.FocusedRowHandle);
                ConfigDataSet.ServerRow row = GetRow<ConfigDataSet.ServerRow>(serverBindingSource, sourceIndex);

                // Promotion applies only to the server the manager is connected to. Any other row
                // is refused before the user is asked to confirm.
                if (row != AppState.ServerLink.GetConfig().MachineServerRow)
                {
                    MsgBox.Show(this,
                        "Please connect directly to this server before attempting to select it as the primary.",
                        "Select as Primary", MessageBoxIcon.Error);
                    return;
                }

                bool ret = MsgBox.Ask(this,
                    "Are you sure you want this server to be the primary?",
                    "Select as Primary");
                if (ret)
                {
                    AppState.MainForm.PromoteToPrimary();
                }
            }
            catch (Exception ex)
            {
                // Any failure during lookup or promotion is reported here rather than thrown to
                // the menu handler.
                AppState.MainForm.BeginShowMessage("Error while promoting secondary to primary", ex);
            }
        }

        void serverGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateButtonStates();
        }

        /// <summary>
        /// Enables the remove and update commands if any secondary server is selected.
        /// </summary>
        private void UpdateButtonStates()
        {
            // Deleted rows are skipped because rows removed through the grid can stay in the table
            // as Deleted. For example, selecting the primary and one secondary gives a count of 1
            // and enables the commands, while selecting only the primary disables them.
            int secondaryCount = 0;
            foreach (ConfigDataSet.ServerRow row in GetSelectedRows())
            {
                if (row.RowState != DataRowState.Deleted && !row.IsPrimary)
                {
                    secondaryCount++;
                }
            }
            removeServer.Enabled = removeServerMenuItem.Enabled = overwriteConfigMenuItem.Enabled = secondaryCount > 0;
        }

        private void serverBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            // Keeps the attached property view showing the server that is now current. Nothing is
            // pushed when no view is attached or there is no current row.
            if (propertyView != null && CurrentRow != null)
            {
                propertyView.SelectedIDs = new Guid[] { CurrentRow.ServerID };
            }
        }
        #endregion
        #region Interface ordering properties

        #region IPropertyView Interface

        /// <summary> Returns the control for this view</summary>
        public IPropertyView PropertyView
        {
            get
            {
                return propertyView;
            }
            set
            {
                // The new view is stored first and is then given the current row's ID at once, so
                // it does not wait for the next CurrentChanged.
                propertyView = value;
                if (CurrentRow != null)
                {
                    propertyView.SelectedIDs = new Guid[] { CurrentRow.ServerID };
                }
            }
        }

        ConfigDataSet.ServerRow CurrentRow
        {
            get
            {
                // Resolves the binding source's current item as a typed server row, using the
                // helper from ViewBase.
                return GetCurrentRow<ConfigDataSet.ServerRow>(serverBindingSource);
            }
        }

        /// <summary> Returns the type of the property view to use for this object </summary>
        public Type PropertyViewType
        {
            get
            {
                return typeof(ServerConfigControl);
            }
        }

        #endregion

        /// <summary>
        /// Shows the server registration form once pending changes are saved.
        /// </summary>
        private void AddServer()
        {
            // Nothing happens unless the user deals with pending changes first.
            if (ConfigBuilder.ConfirmSaveChanges(this))
            {
                // When the machine's row has no stored connection info, the current connection's
                // XML is encrypted into it and saved. A failed save is handled and the
                // registration form is not shown.
                if (AppState.ServerLink.GetConfig().MachineServerRow.IsConnectionInfoNull())
                {
                    AppState.ServerLink.GetConfig().MachineServerRow.ConnectionInfo =
                        PasswordCipher.PasswordCipher.Encrypt(AppState.ServerLink.Connection.GetXml());
                    try
                    {
                        AppState.ServerLink.SaveConfig();
                    }
                    catch (ConfigSaveException ex)
                    {
                        AppState.MainForm.HandleConfigSaveError(ex);
                        return;
                    }
                }

                new ServerRegForm().ShowDialog(this);
                // The dialog may have added rows, so button states are recomputed after it closes.
                UpdateButtonStates();
            }
        }

        /// <summary>
        /// Forces a configuration update on each selected secondary server.
        /// </summary>
        private void ForceOverwriteSelectedSecondaries()
        {
            // Row handles from the grid's selection are mapped to their underlying server rows.
            foreach (int targetRow in serverGridView.GetSelectedRows())
            {
                DataRowView drv = (DataRowView)serverGridView.GetRow(targetRow);
                ConfigDataSet.ServerRow sr = (ConfigDataSet.ServerRow)drv.Row;

                // The connected machine's own row is skipped, so the overwrite is requested only
                // for the other selected servers.
                if (sr != AppState.ServerLink.GetConfig().MachineServerRow)
                {
                    AppState.ServerLink.ForceOverwrite(sr.ServerID);
                }
            }

            UpdateButtonStates();
        }

        /// <summary>
        /// Deletes the server (prompting the user) that is currently selected.
        /// </summary>
        private void DeleteSelectedRow()
        {
            // Get the selected rows of servers.
            foreach (int targetRow in serverGridView.GetSelectedRows())
            {
                // Checks every selected row before deleting any. If one of them is the connected
                // server, the whole operation stops and nothing is removed.
                DataRowView drv = serverGridView.GetRow(targetRow) as DataRowView;
                ConfigDataSet.ServerRow sr = drv.Row as ConfigDataSet.ServerRow;

                if (sr == AppState.ServerLink.GetConfig().MachineServerRow)
                {
                    MsgBox.Show(this,
                        "The server to which you're currently connected cannot be deregistered.",
                        "Cannot Deregister", MessageBoxIcon.Error);
                    return;
                }
            }

            // Delete selected server rows.
            if (ConfirmDelete("server", "servers", serverGridView.SelectedRowsCount, "remove"))
            {
                // Confirmation uses the selected-row count, so the prompt can choose between the
                // singular and plural wording.
                serverGridView.DeleteSelectedRows();
                UpdateButtonStates();
            }
        }

        /// <summary>
        /// Gets the list of selected rows.
        /// </summary>
        /// <returns></returns>
        List<ConfigDataSet.ServerRow> GetSelectedRows()
        {
            // Returns the rows in the grid's selection order and may include rows marked Deleted.
            // Callers such as UpdateButtonStates filter them.
            List<ConfigDataSet.ServerRow> selectedRows = new List<ConfigDataSet.ServerRow>();

            foreach (int targetRow in serverGridView.GetSelectedRows())
            {
                DataRowView drv = serverGridView.GetRow(targetRow) as DataRowView;
                selectedRows.Add(drv.Row as ConfigDataSet.ServerRow);
            }

            return selectedRows;
        }

        private void _serverGrid_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Status values: -1 when pulse collection is unavailable, 0 for in contact and 1 for
            // late or never contacted. Values 0 and 1 match the two editStatus items and so pick
            // the first or second image in statusImages.
            if (e.Column == this.colStatus)
            {
                if (!AppState.ServerLink.IsCollectServerPulseImplemented())
                {
                    e.Value = -1;
                    return;
                }

                ConfigDataSet.ServerRow serverRow =
                    GetRow<ConfigDataSet.ServerRow>(serverBindingSource, e.ListSourceRowIndex);
                DateTime? lastContact = AppState.ServerLink.GetTestingPulseDate(serverRow.ServerID);

                if (lastContact != null && lastContact.Value != DateTime.MinValue)
                {
                    // Lateness means more than 1.5 sync periods have passed since the last pulse,
                    // with SyncPeriod read in milliseconds. For example, a SyncPeriod of 10000 and
                    // a pulse 16000 ms ago gives 16000 > 15000, so the row counts as late.
                    double ms = (DateTime.Now - lastContact.Value).TotalMilliseconds;

                    // With sync disabled a server with a pulse date is never marked late, however
                    // old the pulse is.
                    if (serverRow.SyncEnabled && ms > serverRow.SyncPeriod * 1.5)
                    {
                        // Only show as late if sync is enabled.
                        e.Value = 1;
                    }
                    else
                    {
                        e.Value = 0;
                    }
                }
                else
                {
                    // A missing pulse date or DateTime.MinValue counts as late.
                    e.Value = 1;
				}
            }
            else if (e.Column == this.colSites)
            {
                // Enabled sites
                ConfigDataSet.ServerRow serverRow =
                    GetRow<ConfigDataSet.ServerRow>(serverBindingSource, e.ListSourceRowIndex);
                // The sites text comes straight from the row's EnabledSitesString.
                e.Value = serverRow.EnabledSitesString;

            }
            else if (e.Column == this.colLastContact)
            {
                // Last Contact
                if (!AppState.ServerLink.IsCollectServerPulseImplemented())
                {
                    // No value when pulse collection is unavailable. The display handler also
                    // blanks the text in that case.
                    e.Value = null;
                    return;
                }

                ConfigDataSet.ServerRow serverRow =
                    GetRow<ConfigDataSet.ServerRow>(serverBindingSource, e.ListSourceRowIndex);
                DateTime? lastContact = AppState.ServerLink.GetTestingPulseDate(serverRow.ServerID);

                if (lastContact != null)
                {
                    // DateTime.MinValue is passed through unchanged here. The display and style
                    // handlers treat it like null.
                    e.Value = lastContact.Value;
                }
                else
                {
                    e.Value = null;
                }
            }
        }

        void gridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == colName)
            {
                ConfigDataSet.ServerRow row =
                    GetRow<ConfigDataSet.ServerRow>(serverBindingSource, e.ListSourceRowIndex);
                // The name column marks the primary server, for example "Alpha (primary)".
                e.DisplayText = row.Name +
                    (row.IsPrimary ? " (primary)" : "");
                return;
            }

            if (e.Column == this.colLastContact)
            {
                if (!AppState.ServerLink.IsCollectServerPulseImplemented())
                {
                    e.DisplayText = "";
                    return;
                }

                // Null and DateTime.MinValue both mean no pulse has been seen.
                if (e.Value == null || Object.Equals(e.Value, DateTime.MinValue))
                {
                    e.DisplayText = "Not since last restart";
                    return;
                }

                if (e.Value is DateTime)
                {
                    DateTime lastContact = (DateTime)e.Value;

                    // Long time pattern from the current culture. The short date is appended only
                    // when the contact was not today, for example yesterday's 14:05:09 shows as
                    // the time followed by the date.
                    e.DisplayText = lastContact.ToString("T");
                    // Display the date too if it's not today
                    if (lastContact.Date != DateTime.Today)
                    {
                        e.DisplayText += " " + lastContact.ToString("d");
                    }

                    // Display-text events give a row handle, so it is converted to a list index
                    // before the server row is fetched.
                    int sourceIndex = serverGridView.GetDataSourceRowIndex(e.RowHandle);
                    ConfigDataSet.ServerRow serverRow =
                        GetRow<ConfigDataSet.ServerRow>(serverBindingSource, sourceIndex);

                    double ms = (DateTime.Now - lastContact).TotalMilliseconds;

                    // Uses the same 1.5-period rule as the status column. Keep the two in step,
                    // along with RowCellStyle.
                    if (serverRow.SyncEnabled)
                    {
                        // Only show as late if sync is enabled.
                        if (ms > serverRow.SyncPeriod * 1.5)
                        {
                            e.DisplayText += " (late)";
                        }
                    }
                    else
                    {
                        // With sync off the text notes this instead of judging lateness.
                        e.DisplayText += " (sync off)";
                    }
                }
            }
        }

        void serverGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == this.colLastContact)
            {
                if (e.CellValue == null || Object.Equals(e.CellValue, DateTime.MinValue))
                {
                    // No pulse yet is shown in red, matching status value 1.
                    e.Appearance.ForeColor = Color.Red;
                }
                else if (e.CellValue is DateTime)
                {
                    DateTime lastContact = (DateTime)e.CellValue;

                    int sourceIndex = serverGridView.GetDataSourceRowIndex(e.RowHandle);
                    ConfigDataSet.ServerRow serverRow =
                        GetRow<ConfigDataSet.ServerRow>(serverBindingSource, sourceIndex);

                    double ms = (DateTime.Now - lastContact).TotalMilliseconds;

                    // Red for late with sync enabled, black otherwise, using the same rule as the
                    // status and display-text handlers.
                    if (serverRow.SyncEnabled && ms > serverRow.SyncPeriod * 1.5)
                    {
                        // Only show as late if sync is enabled.
                        e.Appearance.ForeColor = Color.Red;
                    } 
                    else
                    {
                        e.Appearance.ForeColor = Color.Black;
                    }
                }
            }
        }
        #endregion



        /// <summary>
        /// Shows the list in compact mode.
        /// </summary>
        public bool CompactMode
        {
            get { return compactMode; }
            set 
            {
                // Hides the headers and leaves only the name and status columns. Turning compact
                // mode off restores the visibility captured in the constructor.
                compactMode = value;
                serverGridView.OptionsView.ShowColumnHeaders = !compactMode;

                foreach (GridColumn col in serverGridView.Columns)
                {
                    if (compactMode)
                    {
                        // In compact mode only the name and status columns stay visible.
                        col.Visible = (col == this.colName) ||
                            (col == this.colStatus);
                    }
                    else
                    {
                        col.Visible = savedColumnVisibility[col];
                    }
                }
            }
        }

        private void item_MouseHover(object sender, EventArgs e)
        {
            // The help topic comes from the hovered link, menu item or separator itself.
            SetHelpTopic(sender);
        }

        private void serverGrid_MouseMove(object sender, MouseEventArgs e)
        {
            // In compact mode the whole grid gives the help topic. Otherwise the column under the
            // pointer does, which may be null away from any column.
            if (CompactMode)
            {
                SetHelpTopic(sender);
                return;
            }

            SetHelpTopic(serverGridView.CalcHitInfo(e.Location).Column);
        }

        #region Testing

        /// <summary>
        /// Test step sequence. The registration form is shown modelessly so the GUI can update
        /// before the form's own test steps run with the host names joined into one comma-separated
        /// string.
        /// </summary>
        public IEnumerable<RunInfo> TestAddServer(string[] hostNames, int port, string userName, string password)
        {
            yield return RunInfo.Trace("Showing add-server form");
            
            ServerRegForm dlg = new ServerRegForm();
            // Show rather than ShowDialog, so this iterator keeps control and can yield while the
            // form is open.
            dlg.Show(this);

            yield return RunInfo.UpdateGUI();
            
            yield return RunInfo.Run(dlg.Test(CommaSeparatedList.ToString(hostNames), port, userName, password));
        }

        /// <summary>
        /// Selects every server except the connected one and clicks Remove, then applies the
        /// changes. Silent mode is turned on for the run.
        /// </summary>
        public IEnumerable<RunInfo> TestRemoveSecondaryServers()
        {
            try
            {
                CompositeView.SetSilentMode(true);

                yield return RunInfo.Trace("Select secondaries");

                SelectSecondaryServers();
                this.removeServer.PerformClick();

                yield return RunInfo.UpdateGUI();
                yield return RunInfo.Run(Manager.Debug.Tester.ApplyChanges("Removed server"));
            }
            finally
            {
                // In an iterator the finally runs when enumeration completes or the enumerator is
                // disposed, so silent mode is reset even if the run stops early.
                CompositeView.SetSilentMode(false);
            }
        }

        private void SelectSecondaryServers()
        {
            serverGridView.ClearSelection();

            // Walks the grid's row handles from 0 to RowCount - 1, selecting each row other than
            // the connected machine's. That row must stay unselected or DeleteSelectedRow would
            // refuse the whole removal.
            for (int i = 0; i < serverGridView.RowCount; i++)
            {
                ConfigDataSet.ServerRow row = (ConfigDataSet.ServerRow)serverGridView.GetDataRow(i);
                if (row != AppState.ServerLink.GetConfig().MachineServerRow)
                {
                    serverGridView.SelectRow(i);
                }
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container, which owns the binding source, image list, context menu
        /// and tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The binding source starts on an empty ConfigDataSet's Server table
        /// sorted by Name. The status, sites and last-contact columns are unbound and get their
        /// values from CustomUnboundColumnData. The grid is read-only and allows selecting more
        /// than one row. The remove link starts disabled until UpdateButtonStates runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerListView));
            this.addServer = new ImageLink();
            this.removeServer = new ImageLink();
            this.serverGrid = new DevExpress.XtraGrid.GridControl();
            this.serverBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.serverGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.editStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.statusImages = new System.Windows.Forms.ImageList(this.components);
            this.colServerID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMachineName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colActivationKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLogLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSites = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addServerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeServerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.primaryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overwriteConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.regPanel = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.serverGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editStatus)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.regPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addServer
            // 
            this.addServer.Caption = "Add server";
            this.addServer.Image = ((System.Drawing.Image)(resources.GetObject("addServer.Image")));
            this.addServer.Location = new System.Drawing.Point(3, 3);
            this.addServer.Name = "addServer";
            this.addServer.Size = new System.Drawing.Size(74, 16);
            this.addServer.TabIndex = 8;
            this.toolTip.SetToolTip(this.addServer, "Add a new server");
            this.addServer.Click += new System.EventHandler(this.addServer_Click);
            this.addServer.MouseHover += new System.EventHandler(this.item_MouseHover);
            // 
            // removeServer
            // 
            this.removeServer.Caption = "Remove";
            this.removeServer.Enabled = false;
            this.regPanel.SetFlowBreak(this.removeServer, true);
            this.removeServer.Image = ((System.Drawing.Image)(resources.GetObject("removeServer.Image")));
            this.removeServer.Location = new System.Drawing.Point(83, 3);
            this.removeServer.Name = "removeServer";
            this.removeServer.Size = new System.Drawing.Size(63, 16);
            this.removeServer.TabIndex = 9;
            this.toolTip.SetToolTip(this.removeServer, "Remove the selected server(s)");
            this.removeServer.Click += new System.EventHandler(this.removeServer_Click);
            this.removeServer.MouseHover += new System.EventHandler(this.item_MouseHover);
            // 
            // serverGrid
            // 
            this.serverGrid.DataSource = this.serverBindingSource;
            this.serverGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverGrid.Location = new System.Drawing.Point(0, 0);
            this.serverGrid.MainView = this.serverGridView;
            this.serverGrid.Name = "serverGrid";
            this.serverGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.editStatus});
            this.serverGrid.Size = new System.Drawing.Size(341, 296);
            this.serverGrid.TabIndex = 10;
            this.serverGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.serverGridView});
            this.serverGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.serverGrid_MouseMove);
            this.serverGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.serverGrid_MouseUp);
            // 
            // serverBindingSource
            // 
            this.serverBindingSource.DataMember = "Server";
            this.serverBindingSource.DataSource = new ConfigDataSet();
            this.serverBindingSource.CurrentChanged += new System.EventHandler(this.serverBindingSource_CurrentChanged);
            // 
            // serverGridView
            // 
            this.serverGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatus,
            this.colServerID,
            this.colName,
            this.colMachineName,
            this.colCreatedTime,
            this.colModifiedTime,
            this.colActivationKey,
            this.colLogLevel,
            this.colSites,
            this.colLastContact});
            this.serverGridView.GridControl = this.serverGrid;
            this.serverGridView.Name = "serverGridView";
            this.serverGridView.OptionsBehavior.Editable = false;
            this.serverGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.serverGridView.OptionsSelection.MultiSelect = true;
            this.serverGridView.OptionsView.ShowDetailButtons = false;
            this.serverGridView.OptionsView.ShowGroupPanel = false;
            this.serverGridView.OptionsView.ShowHorzLines = false;
            this.serverGridView.OptionsView.ShowIndicator = false;
            this.serverGridView.OptionsView.ShowVertLines = false;
            this.serverGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.serverGridView_RowCellStyle);
            this.serverGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.serverGridView_SelectionChanged);
            this.serverGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this._serverGrid_CustomUnboundColumnData);
            this.serverGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            // 
            // colStatus
            // 
            this.colStatus.ColumnEdit = this.editStatus;
            this.colStatus.FieldName = "colStatus";
            this.colStatus.MinWidth = 16;
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.AllowSize = false;
            this.colStatus.OptionsColumn.FixedWidth = true;
            this.colStatus.OptionsColumn.ReadOnly = true;
            this.colStatus.OptionsColumn.ShowCaption = false;
            this.colStatus.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 0;
            this.colStatus.Width = 20;
            // 
            // editStatus
            // 
            this.editStatus.AutoHeight = false;
            this.editStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editStatus.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1)});
            this.editStatus.Name = "editStatus";
            this.editStatus.ReadOnly = true;
            this.editStatus.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.editStatus.SmallImages = this.statusImages;
            // 
            // statusImages
            // 
            this.statusImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("statusImages.ImageStream")));
            this.statusImages.TransparentColor = System.Drawing.Color.Transparent;
            this.statusImages.Images.Add("accept-noantialias.png", new System.Drawing.Bitmap(16, 16));
            this.statusImages.Images.Add("exclamation-noantialias.png", new System.Drawing.Bitmap(16, 16));
            // 
            // colServerID
            // 
            this.colServerID.FieldName = "ServerID";
            this.colServerID.Name = "colServerID";
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 104;
            // 
            // colMachineName
            // 
            this.colMachineName.FieldName = "MachineName";
            this.colMachineName.Name = "colMachineName";
            // 
            // colCreatedTime
            // 
            this.colCreatedTime.FieldName = "CreatedTime";
            this.colCreatedTime.Name = "colCreatedTime";
            // 
            // colModifiedTime
            // 
            this.colModifiedTime.FieldName = "ModifiedTime";
            this.colModifiedTime.Name = "colModifiedTime";
            // 
            // colActivationKey
            // 
            this.colActivationKey.FieldName = "ActivationKey";
            this.colActivationKey.Name = "colActivationKey";
            // 
            // colLogLevel
            // 
            this.colLogLevel.FieldName = "LogLevel";
            this.colLogLevel.Name = "colLogLevel";
            // 
            // colSites
            // 
            this.colSites.Caption = "Sites";
            this.colSites.FieldName = "gridColumn1";
            this.colSites.Name = "colSites";
            this.colSites.OptionsColumn.AllowEdit = false;
            this.colSites.OptionsColumn.ReadOnly = true;
            this.colSites.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colSites.Visible = true;
            this.colSites.VisibleIndex = 2;
            this.colSites.Width = 104;
            // 
            // colLastContact
            // 
            this.colLastContact.Caption = "Last Contact";
            this.colLastContact.FieldName = "colLastContact";
            this.colLastContact.Name = "colLastContact";
            this.colLastContact.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.colLastContact.Visible = true;
            this.colLastContact.VisibleIndex = 3;
            this.colLastContact.Width = 111;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addServerMenuItem,
            this.removeServerMenuItem,
            this.propertiesMenuItem,
            this.toolStripMenuItem1,
            this.primaryMenuItem,
            this.overwriteConfigMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.ShowImageMargin = false;
            this.contextMenu.Size = new System.Drawing.Size(194, 120);
            // 
            // addServerMenuItem
            // 
            this.addServerMenuItem.Name = "addServerMenuItem";
            this.addServerMenuItem.Size = new System.Drawing.Size(193, 22);
            this.addServerMenuItem.Text = "&Add server";
            this.addServerMenuItem.Click += new System.EventHandler(this.addServerMenuItem_Click);
            this.addServerMenuItem.MouseHover += new System.EventHandler(this.item_MouseHover);
            // 
            // removeServerMenuItem
            // 
            this.removeServerMenuItem.Name = "removeServerMenuItem";
            this.removeServerMenuItem.Size = new System.Drawing.Size(193, 22);
            this.removeServerMenuItem.Text = "&Remove server";
            this.removeServerMenuItem.Click += new System.EventHandler(this.removeServerMenuItem_Click);
            this.removeServerMenuItem.MouseHover += new System.EventHandler(this.item_MouseHover);
            // 
            // propertiesMenuItem
            // 
            this.propertiesMenuItem.Name = "propertiesMenuItem";
            this.propertiesMenuItem.Size = new System.Drawing.Size(193, 22);
            this.propertiesMenuItem.Text = "&Properties";
            this.propertiesMenuItem.Click += new System.EventHandler(this.propertiesMenuItem_Click);
            this.propertiesMenuItem.MouseHover += new System.EventHandler(this.item_MouseHover);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(190, 6);
            this.toolStripMenuItem1.MouseHover += new System.EventHandler(this.item_MouseHover);
            // 
            // primaryMenuItem
            // 
            this.primaryMenuItem.Name = "primaryMenuItem";
            this.primaryMenuItem.Size = new System.Drawing.Size(193, 22);
            this.primaryMenuItem.Text = "Select as pr&imary";
            this.primaryMenuItem.Click += new System.EventHandler(this.primaryMenuItem_Click);
            this.primaryMenuItem.MouseHover += new System.EventHandler(this.item_MouseHover);
            // 
            // overwriteConfigMenuItem
            // 
            this.overwriteConfigMenuItem.Name = "overwriteConfigMenuItem";
            this.overwriteConfigMenuItem.Size = new System.Drawing.Size(193, 22);
            this.overwriteConfigMenuItem.Text = "&Force configuration update";
            this.overwriteConfigMenuItem.Click += new System.EventHandler(this.overwriteConfigMenuItem_Click);
            this.overwriteConfigMenuItem.MouseHover += new System.EventHandler(this.item_MouseHover);
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // regPanel
            // 
            this.regPanel.Controls.Add(this.addServer);
            this.regPanel.Controls.Add(this.removeServer);
            this.regPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.regPanel.Location = new System.Drawing.Point(0, 296);
            this.regPanel.Name = "regPanel";
            this.regPanel.Size = new System.Drawing.Size(341, 22);
            this.regPanel.TabIndex = 12;
            this.regPanel.WrapContents = false;
            // 
            // ServerListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.serverGrid);
            this.Controls.Add(this.regPanel);
            this.Name = "ServerListView";
            this.Size = new System.Drawing.Size(341, 318);
            this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.ServerListView_ViewOpening);
            this.ViewClosing += new System.ComponentModel.CancelEventHandler(this.ServerListView_ViewClosing);
            this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.ServerListView_InterfaceSwitched);
            ((System.ComponentModel.ISupportInitialize)(this.serverGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverBindingSource)).EndInit();
            this.serverBindingSource.Sort = "Name";
            ((System.ComponentModel.ISupportInitialize)(this.serverGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editStatus)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.regPanel.ResumeLayout(false);
            this.regPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
