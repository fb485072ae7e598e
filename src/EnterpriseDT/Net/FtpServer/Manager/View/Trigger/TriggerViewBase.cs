/*
 * Edits a list of triggers kept as XML in the Configuration column of one plug-in row of the
 * server configuration. OnViewOpening finds that row by PlugInID, reads the XML into a
 * TriggerDataSet, and binds it through configBindingSource and triggerBindingSource to the grid
 * and the editors. Event checkboxes are turned into EventRows by CommitEventTypes, and the user
 * and site combos write sorted GUID lists. CommitConfigXml writes the whole data set back into the
 * plug-in row when it has changes. The shared isUpdating flag keeps selection-driven checkbox
 * updates from being written back as edits, and subclasses supply the row access, names and extra
 * visibility rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Net.FtpServer.Trigger;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using System.Drawing;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger {
    /// <summary>
    /// Base screen for editing triggers stored as XML in one plug-in's configuration row.
    /// Subclasses supply the plug-in ID, the default row, the selected row, row access and trigger
    /// names.
    /// </summary>
    public abstract class TriggerViewBase : ViewBase {
        /// <summary>
        /// Logger for this class
        /// </summary>
        private Logger logger = Logger.GetLogger("TriggerViewBase");

        /// <summary>
        /// Fallback schedule used when none is stored or the stored one cannot be loaded.
        /// </summary>
        private const string DEFAULT_SCHEDULE = "cron: 0 0 */1 * * *";

        #region Fields
        /// <summary>
        /// Created in OnViewOpening, either from the plug-in row's XML or empty plus the subclass's
        /// config row, and bound as configBindingSource's data source.
        /// </summary>
        protected EnterpriseDT.Net.FtpServer.Trigger.TriggerDataSet triggerData;
        /// <summary>
        /// The configuration row whose Configuration column receives the serialised triggerData. It
        /// is set in OnViewOpening and is null before that, which CommitConfigXml checks.
        /// </summary>
        private EnterpriseDT.Net.FtpServer.Config.ConfigDataSet.PlugInRow pluginRow;
        /// <summary>
        /// Re-entrancy guard shared by EvaluateCheckBoxes and CommitEventTypes. While it is set,
        /// the checkbox and visibility handlers return at once.
        /// </summary>
        private bool isUpdating = false;
        /// <summary>
        /// Every CheckEdit found under eventPanel in designer order, including timer nested inside
        /// timerPanel. It is filled once in the constructor and serves as the fixed list of event
        /// checkboxes.
        /// </summary>
        private CheckEdit[] events;
        /// <summary>
        /// Maps each event checkbox to the control whose Visible flag shows that event.
        /// </summary>
        private Dictionary<CheckEdit, Control> eventMap = new Dictionary<CheckEdit, Control>();
        private System.ComponentModel.IContainer components;
        private HelpBrowser helpBrowser;
        private DevExpress.XtraGrid.GridControl triggerGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView triggerGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private System.Windows.Forms.LinkLabel remove;
        private System.Windows.Forms.LinkLabel add;
        private System.Windows.Forms.Button folderFilterMacro;
        private DevExpress.XtraEditors.CheckEdit moveFolder;
        private DevExpress.XtraEditors.CheckEdit moveFile;
        private DevExpress.XtraEditors.CheckEdit deleteFolder;
        private DevExpress.XtraEditors.CheckEdit createFolder;
        private DevExpress.XtraEditors.CheckEdit uploadFile;
        private DevExpress.XtraEditors.CheckEdit deleteFile;
        private DevExpress.XtraEditors.CheckEdit downloadFile;
        private DevExpress.XtraEditors.TextEdit name;
        protected BindingSource configBindingSource;
        protected BindingSource triggerBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colEnabled;
        private CheckEdit onSuccess;
        private CheckEdit onError;
        private LinkLabel copy;
        private CheckEdit logout;
        private CheckEdit login;
        private FlowLayoutPanel topPanel;
        private FlowLayoutPanel bottomPanel;
        private LinkLabel moveUp;
        private LinkLabel moveDown;
        private RepositoryItemCheckEdit enabledEditor;
        private LinkLabel setTimer;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel errorsPanel;
        private LayoutControlItem errorsItem;
        private LayoutControlItem folderFilterItem;
        protected EmptySpaceItem spacerItem;
        protected BindingSource userBindingSource;
        private ConfigDataSet configDataSet1;
        protected BindingSource siteBindingSource;
        private EmptySpaceItem emptySpaceItem2;
        private EnterpriseDT.Net.FtpServer.Config.ConfigDataSetTableAdapters.SiteTableAdapter siteTableAdapter;
        private EnterpriseDT.Net.FtpServer.Config.ConfigDataSetTableAdapters.UserTableAdapter userTableAdapter;
        private Panel siteFilterPanel;
        private Panel userFilterPanel;
        private LayoutControlItem userFilterItem;
        private LayoutControlItem siteFilterItem;
        private CheckEdit siteFilterInverse;
        private CheckedComboBoxEdit siteFilter;
        private CheckEdit userFilterInverse;
        private CheckedComboBoxEdit userFilter;
        private CheckEdit folderFilterInverse;
        private SplitContainer helpSplit;
        private PanelControl eventTypePanel;
        private LayoutControlItem eventsItem;
        private Button addEvent;
        private ContextMenuStrip eventMenu;
        private CheckEdit startServer;
        private CheckEdit stopServer;
        private CheckEdit siteStart;
        private CheckEdit siteStop;
        private CheckEdit autoBan;
        private CheckEdit certExpired;
        private CheckEdit clusterSyncFailed;
        protected LayoutControl triggerPanel;
        protected SplitContainer listSplit;
        private ContextMenuStrip macroMenu;
        private Panel folderFilterPanel;
        protected LayoutControlGroup triggerLayoutGroup;
        /// <summary>
        /// Holds the timer checkbox and the schedule link. For the Timer event this panel, not the
        /// checkbox, is shown or hidden.
        /// </summary>
        protected System.Windows.Forms.Panel timerPanel;
        protected FlowLayoutPanel eventPanel;
        protected LayoutControlItem nameItem;
        protected CheckEdit timer;
        protected TextEdit folderFilter;
        /// <summary>
        /// Turns each comma-separated entry of a filter value into a Guid through ParseGuid.
        /// </summary>
        private static ItemParser<Guid> guidParser;
        #endregion

        #region Construction/disposal
        /// <summary>
        /// The order of steps matters. InitializeComponent creates the controls that LoadEvents
        /// walks, and eventMap must be filled before the VisibleChanged hooks are added and before
        /// ConnectAllControls runs on Load.
        /// </summary>
        public TriggerViewBase() {
            InitializeComponent();
            events = LoadEvents();

            PrepareGridView(triggerGridView);
            triggerPanel.UseLocalBindingContext = true;

            // Map CheckEdit controls to associated control (Panel)
            eventMap[timer] = timerPanel;
            // Timer is skipped here so that its mapping to timerPanel is not overwritten with the
            // checkbox itself.
            foreach (CheckEdit c in events) {
                if (c != timer) {
                    eventMap[c] = c;
                }
            }

            // Subscribe to the VisibleChanged event of all associated controls
            foreach (Control control in eventMap.Values) {
                // These handlers refit the events item's height whenever a mapped control appears
                // or hides, except while isUpdating is set.
                control.VisibleChanged += new EventHandler(OnEventVisibilityChanged);
            }

            // Lets the events item shrink below its designer height of 132. FitEventPanel then
            // pins the exact height.
            eventsItem.MinSize = new Size(eventsItem.MinSize.Width, 1);

            // Sizes the item once before any data is loaded, while the designer has the event
            // controls hidden.
            FitEventPanel();
        }


        #endregion

        #region Event handlers
        /// <summary>
        /// Hooks commit handlers onto every control under triggerPanel, recursively. Controls
        /// outside triggerPanel, such as the grid and its links, are not wired here.
        /// </summary>
        private void OnLoad(object sender, EventArgs e) {
            ConnectAllControls(triggerPanel);
        }

        /// <summary>
        /// Runs when the view is about to open. It finds the plug-in row, loads or creates the
        /// trigger data, binds it, then refreshes layout and the schedule link. The CancelEventArgs
        /// is left untouched, so failure surfaces only as the thrown exception.
        /// </summary>
        private void OnViewOpening(object sender, CancelEventArgs e) {

            // Load config
            try {
                // No matching plug-in row makes the [0] index throw. Any failure here becomes one
                // ApplicationException, and the original exception is not kept.
                pluginRow = (ConfigDataSet.PlugInRow)SessionState.AppState.ServerLink.GetConfig().PlugIn.Select("PlugInID='" + PlugInID + "'")[0];
            } catch {
                throw new ApplicationException("Could not load trigger configuration.");
            }

            // Read XML
            triggerData = new TriggerDataSet();
            // A null or whitespace-only configuration gets a default row from the subclass instead
            // of parsed XML.
            if ((!pluginRow.IsConfigurationNull()) && pluginRow.Configuration.Trim() != "") {
                triggerData.ReadXml(new StringReader(pluginRow.Configuration));
            } else {
                // The subclass supplies the parent row. Without one, position 0 has no row and the
                // trigger list stays empty.
                CreateConfigRow();
            }

            // Connect data source
            configBindingSource.DataSource = triggerData;
            // triggerBindingSource follows the EmailConfig_EmailNotification relation under this
            // position, so the first configuration row supplies the trigger list.
            configBindingSource.Position = 0;

            // Sets item visibility for the newly bound data. With no current trigger this hides
            // the name, events and filter items.
            EnableControls();

            // Shows the selected trigger's schedule, or the default text when no trigger is
            // selected.
            ShowSchedule();
        }

        /// <summary>
        /// The plugin ID that owns the configuration
        /// </summary>
        protected abstract Guid PlugInID {
            get;
        }

        /// <summary>
        /// Called from OnViewOpening when the stored configuration is null or blank. It must put
        /// the starting configuration row into triggerData.
        /// </summary>
        protected abstract void CreateConfigRow();

        /// <summary>
        /// Collapses the help panel when the help browser is switched off, then re-runs
        /// EnableControls, which reads the current server access level.
        /// </summary>
        private void OnInterfaceSwitched(object sender, InterfaceSwitchedEventArgs e) {
            helpSplit.Panel2Collapsed = !e.ShowHelpBrowser;                       
            EnableControls();
        }

      
        #endregion

        #region Initialization and disposal

        private void ConnectAllControls(Control control) {
            // Text editors and editors derived from TextEdit commit on Leave. Only event
            // checkboxes in eventMap get OnEventChanged; the Inverse checkboxes are wired to
            // OnConfigEdited in the designer. eventMap must already be filled, as the constructor
            // does, before this runs on Load.
            if (control is TextEdit || control is NumericUpDown) {
                control.Leave += new EventHandler(OnConfigEdited);
            } else if (control is CheckEdit && eventMap.ContainsKey((CheckEdit)control)) {
                ((CheckEdit)control).CheckedChanged += new EventHandler(OnEventChanged);
            }

            // Do any recursive stuff
            foreach (Control child in control.Controls) {
                ConnectAllControls(child);
            }
        }

        /// <summary>
        /// EndEdit only writes pending control values into triggerData rows. It does not touch
        /// pluginRow itself.
        /// </summary>
        protected void OnConfigEdited(object sender, EventArgs e) {
            EndEdit();
        }

        /// <summary>
        /// Ends edits on both sources, so the current config row and the current trigger row both
        /// receive pending values.
        /// </summary>
        protected void EndEdit() {
            configBindingSource.EndEdit();
            triggerBindingSource.EndEdit();
        }

        /// <summary>
        /// Handler for a table's new-row event. It re-serialises the data set into pluginRow.
        /// </summary>
        protected void OnRowAdded(object sender, DataTableNewRowEventArgs e) {
            CommitConfigXml();
        }

        /// <summary>
        /// Handler for row-change events. Each change re-serialises the whole data set if it has
        /// changes.
        /// </summary>
        protected void OnConfigChanged(object sender, DataRowChangeEventArgs e) {
            CommitConfigXml();
        }

        /// <summary>
        /// Loads the selected trigger's event rows into the checkboxes. A box is checked, and its
        /// mapped control shown, exactly when some EventRow's EventType equals the box's Tag. It is
        /// called on selection change and after a copy.
        /// </summary>
        private void EvaluateCheckBoxes() {
            if (isUpdating) {
                return;
            }

            try {
                isUpdating = true;

                if (SelectedTriggerRow != null) {
                    // Display only events applicable to current rule
                    foreach (CheckEdit c in events) {
                        bool isEnabled = false;
                        foreach (EventRow e in SelectedTriggerRow.GetEventRows()) {
                            if (e.EventType == (string)c.Tag) {
                                isEnabled = true;
                                break;
                            }
                        }
                        // For the timer the visible control is timerPanel, so the schedule link
                        // shows and hides with it. isUpdating makes OnEventChanged and
                        // OnEventVisibilityChanged return early here, and FitEventPanel runs once
                        // in the finally block.
                        eventMap[c].Visible = c.Checked = isEnabled;
                    }
                } else {
                    // With no selection, every box is cleared and every mapped control hidden,
                    // including timerPanel.
                    foreach (CheckEdit c in events) {
                        eventMap[c].Visible = c.Checked = false;
                    }
                }
            } finally {
                isUpdating = false;
                FitEventPanel();
            }
        }

        /// <summary>
        /// Recurses so that the timer checkbox inside timerPanel is found. Example: with the
        /// controls InitializeComponent adds, it returns 17 boxes, and the Choose button and the
        /// schedule link are not included.
        /// </summary>
        private CheckEdit[] LoadEvents() {
            List<CheckEdit> items = new List<CheckEdit>();
            ProcessEventPanel(eventPanel.Controls, items);
            return items.ToArray();
        }

        /// <summary>
        /// Tests by exact, case-sensitive match against EventType. It reads the row, not the
        /// checkboxes.
        /// </summary>
        protected bool IsEventEnabled(string eventName) {
            bool result = false;
            
                // SelectedTriggerRow must be non-null here; it is dereferenced without a check.
                foreach (EventRow e in SelectedTriggerRow.GetEventRows()) {
                    if (e.EventType == eventName) {
                        result = true;
                        break;
                    }
                }
            return result;
        }

        /// <summary>
        /// Depth-first: a CheckEdit is collected and not searched further, and any other control
        /// with children is searched. The result therefore follows the designer's Controls order.
        /// </summary>
        private void ProcessEventPanel(Control.ControlCollection collection, List<CheckEdit> events) {
            foreach (Control c in collection) {
                if (c is CheckEdit) {
                    events.Add((CheckEdit)c);
                } else if (c.Controls.Count > 0) {
                    ProcessEventPanel(c.Controls, events);
                }
            }
        }

        /// <summary>
        /// Runs on addEvent's Click. It builds eventMenu from the events not yet chosen and shows
        /// it at the button's centre.
        /// </summary>
        private void triggerMenu_Popup(object sender, EventArgs e) {
            eventMenu.Items.Clear();

            foreach (CheckEdit c in events) {
                // The menu is rebuilt on each click and lists only permitted events that are not
                // already checked.
                if (IsEventEnabled(c) && !c.Checked) {
                    ToolStripMenuItem item = new ToolStripMenuItem(c.Text);
                    // The Tag carries the checkbox so the click handler can check it directly.
                    item.Tag = c;
                    item.Click += new EventHandler(triggerMenuItem_Click);
                    eventMenu.Items.Add(item);
                }
            }

            // Zero items means every permitted event is already checked. Below SystemEvents
            // access, the three restricted events are not counted.
            if (eventMenu.Items.Count == 0) {
                MsgBox.Show(this, "All events are enabled.", "All Events Enabled",
                    MessageBoxIcon.Information);
            } else {
                // Left and Top are relative to the button's parent, so the menu centre is
                // converted through the parent to screen coordinates.
                Point p = new Point(addEvent.Left + addEvent.Width / 2, addEvent.Top + addEvent.Height / 2);
                eventMenu.Show(addEvent.Parent.PointToScreen(p));
            }
        }

        protected virtual bool IsEventEnabled(CheckEdit c) {
            // Cluster sync failure and site start or stop are offered only at SystemEvents access
            // or above. All other events are always offered unless a subclass overrides this.
            return (int)SessionState.AppState.MainForm.ServerAccess >= (int)ServerAccess.SystemEvents ||
                (c != clusterSyncFailed && c != siteStop && c != siteStart);
        }

        private void triggerMenuItem_Click(object sender, EventArgs e) {
            CheckEdit c = (CheckEdit)((ToolStripMenuItem)sender).Tag;
            // Setting Checked raises CheckedChanged, so OnEventChanged shows the control and
            // commits the event row.
            c.Checked = true;
        }

        /// <summary>
        /// Runs when the user toggles a box or when triggerMenuItem_Click sets one. It is ignored
        /// while EvaluateCheckBoxes fills the boxes. The visibility change raises
        /// OnEventVisibilityChanged, which refits the panel.
        /// </summary>
        private void OnEventChanged(object sender, EventArgs e) {
            if (isUpdating) {
                return;
            }

            CheckEdit c = (CheckEdit)sender;

            eventMap[c].Visible = c.Checked;
            CommitEventTypes();
            EnableControls();
        }

        private void OnEventVisibilityChanged(object sender, EventArgs e) {
            if (isUpdating) {
                return;
            }

            FitEventPanel();
        }

        private void FitEventPanel() {
            // The height is measured at the panel's current width, with 1000 as an upper bound,
            // and 9 is added for the item's padding. Example: a preferred height of 124 gives an
            // item height of 133.
            System.Drawing.Size optimalSize = eventPanel.GetPreferredSize(new Size(eventPanel.Width, 1000));
            // A width of 0, as in the designer's MaxSize values, leaves the width unconstrained so
            // only the height is pinned.
            Size requiredSize = new Size(0, optimalSize.Height + 9);
            if (eventsItem.Size != requiredSize) {
                // Setting Size, MinSize and MaxSize to the same value fixes the height. The check
                // skips a relayout when nothing changed.
                eventsItem.Size = eventsItem.MinSize = eventsItem.MaxSize = requiredSize;
            }
        }

        /// <summary>
        /// The refit is needed on resize because the flow panel wraps its boxes into more or fewer
        /// rows as its width changes, which changes the preferred height.
        /// </summary>
        private void triggerPanel_SizeChanged(object sender, EventArgs e) {
            if (DesignMode) {
                return;
            }

            FitEventPanel();
        }

        /// <summary>
        /// The trigger row the editors act on, or null. Most handlers test it first. Remove, copy,
        /// the Schedule setter, IsEventEnabled(string) and the filter setter read it without a
        /// check and rely on a row being selected.
        /// </summary>
        protected abstract TriggerRow SelectedTriggerRow {
            get;
        }

        /// <summary>
        /// Writes checkbox state into the selected trigger's event rows. Example: with Upload and
        /// Timer checked and rows for Upload and LogIn, a Timer row is added, the LogIn row is
        /// deleted, and Upload is left alone.
        /// </summary>
        private void CommitEventTypes() {
            if (isUpdating) {
                return;
            }

            try {
                isUpdating = true;

                bool modified = false;

                if (SelectedTriggerRow != null) {
                    Dictionary<TriggerEventType, EventRow> enabledRows = GetEnabledEventRows();
                    Dictionary<TriggerEventType, CheckEdit> checkedEditors = GetEventCheckEdits();
                    

                    // Reconciles checkbox state with the row's event rows for every event type: a
                    // checked box with no row adds one, and an unchecked box with a row deletes
                    // it. isUpdating stops row changes from feeding back into the checkboxes.
                    foreach (TriggerEventType e in Enum.GetValues(typeof(TriggerEventType))) {
                        if (checkedEditors.ContainsKey(e) && !enabledRows.ContainsKey(e)) {
                            // Add event
                            SelectedTriggerRow.AddEventRow(e);
                            modified = true;

                        } else if (!checkedEditors.ContainsKey(e) && enabledRows.ContainsKey(e)) {
                            // Remove event
                            enabledRows[e].Delete();
                            modified = true;
                        }
                    }
                }

                // The XML is rewritten only when an event row was actually added or deleted.
                if (modified)
                {
                    CommitConfigXml();
                }
            } finally {
                isUpdating = false;
            }

            // Runs even when nothing changed, so visibility keeps following the boxes.
            EnableControls();
        }

        /// <summary>
        /// Keyed by event type, so it lists the checked boxes. Its Count drives hasEvent and
        /// hasSchedule in EnableControls.
        /// </summary>
        private Dictionary<TriggerEventType, CheckEdit> GetEventCheckEdits() {
            Dictionary<TriggerEventType, CheckEdit> checkedEditors = new Dictionary<TriggerEventType, CheckEdit>();
            foreach (CheckEdit c in events) {
                if (c.Checked) {
                    // Each event checkbox's Tag must be an exact TriggerEventType name, or
                    // Enum.Parse throws ArgumentException.
                    checkedEditors[(TriggerEventType)Enum.Parse(typeof(TriggerEventType), (string)c.Tag)] = c;
                }
            }
            
            return checkedEditors;
        }

        /// <summary>
        /// Reads only the selected trigger's rows. Its one caller, CommitEventTypes, has already
        /// checked SelectedTriggerRow for null.
        /// </summary>
        private Dictionary<TriggerEventType, EventRow> GetEnabledEventRows()
        {
            Dictionary<TriggerEventType, EventRow> enabledEvents = new Dictionary<TriggerEventType, EventRow>();
            foreach (EventRow e in SelectedTriggerRow.GetEventRows()) {
                // EventType must be an exact TriggerEventType name or Enum.Parse throws. If two
                // rows share a type, only the last is kept in the map.
                enabledEvents[(TriggerEventType) Enum.Parse(typeof(TriggerEventType), e.EventType)] = e;
            }

            return enabledEvents;
        }

        /// <summary>
        /// Opens ScheduleForm on the current schedule and stores the confirmed result in the
        /// selected row. Example: a row with no schedule opens on the default text, and confirming
        /// it unchanged writes nothing, so the row stays null.
        /// </summary>
        protected void OnScheduleClick(object sender, LinkLabelLinkClickedEventArgs e) {
            ScheduleForm form = new ScheduleForm();
            try {
                // The setter may throw on a stored schedule it cannot parse. The dialog then opens
                // on the default. The row keeps its old value unless the user confirms a different
                // one.
                form.Schedule = Schedule;
            } catch (Exception ex) {
                logger.Error(ex);
                MsgBox.Show(this, "Invalid schedule in configuration.  Setting to default",
                    "Schedule Format Error", MessageBoxIcon.Error);
                form.Schedule = DEFAULT_SCHEDULE;
            }

            if (form.ShowDialog(this) == DialogResult.OK && Schedule != form.Schedule) {
                Schedule = form.Schedule;
                ShowSchedule();
            }
        }

        private string Schedule {
            get {
                // With no selected row or no stored schedule, the default is shown. The setter
                // needs a selected row.
                if (SelectedTriggerRow == null || SelectedTriggerRow.IsScheduleNull()) {
                    return DEFAULT_SCHEDULE;
                } else {
                    return SelectedTriggerRow.Schedule;
                }
            }

            set {
                SelectedTriggerRow.Schedule = value;
            }
        }

        /// <summary>
        /// Fits the description into setTimer's current width. This is why Resize calls it again.
        /// </summary>
        private void ShowSchedule() {
            string schedule = EventSchedule.GetDescription(Schedule);
            // Tag keeps the full description, because the shown text may be shortened below.
            setTimer.Tag = schedule;

            // Continually remove last character from the description until it fits
            Graphics g = CreateGraphics();
            string fmt = "({0}{1} - change)";
            string suffix = "";
            // Each pass drops one character from the description and adds "..." once any trimming
            // has happened. The label must be wide enough for the text with an empty description.
            // Otherwise Substring is eventually called with length -1 and throws.
            while (g.MeasureString(String.Format(fmt, schedule, suffix), setTimer.Font).Width > setTimer.Width) {
                schedule = schedule.Substring(0, schedule.Length - 1);
                suffix = "...";
            }

            // Insert description, '(change' link
            setTimer.Text = String.Format(fmt, schedule, suffix);
            // LinkArea starts just after " - " and covers the word "change", leaving out the
            // closing parenthesis. Example: "(Every 6 hours - change)" has 24 characters, so the
            // link starts at 24 - 6 - 1 = 17 and is 6 long.
            setTimer.LinkArea = new LinkArea(setTimer.Text.Length - "change".Length - 1, "change".Length);
        }

        private void CommitConfigXml() {
            // pluginRow is null until the view has opened. The configuration is only assigned when
            // the XML differs, so an unchanged plug-in row is not marked modified.
            if (pluginRow != null && triggerData.HasChanges()) {
                // GetXml serialises every table of triggerData, so a change anywhere rewrites the
                // whole configuration string.
                string xml = triggerData.GetXml();
                if (pluginRow.IsConfigurationNull() || xml != pluginRow.Configuration) {
                    pluginRow.Configuration = xml;
                }
            }
        }

        /// <summary>
        /// Derives visibility from the access level, whether a trigger is selected, and the checked
        /// event boxes, then calls the subclass hook. Example: at SystemEvents access with Upload
        /// checked, the name, events, errors, folder, user and site filter items all show. Below
        /// that access, the site filter stays hidden.
        /// </summary>
        protected void EnableControls() {

            bool isEnt = (int) SessionState.AppState.MainForm.ServerAccess >=
                    (int) ServerAccess.SystemEvents;

            bool ruleSelected = SelectedTriggerRow != null;

            // Copy and remove depend only on selection. The move links are handled separately by
            // EvaluateMoveLabels.
            remove.Enabled = copy.Enabled = ruleSelected;

            Dictionary<TriggerEventType, CheckEdit> checkEdits = GetEventCheckEdits();

            // A schedule on its own does not count as an event. Example: only Timer checked gives
            // false, which hides the errors and filter items. Timer plus Log in gives true.
            bool hasEvent = checkEdits.Count > 1 ||
                checkEdits.Count == 1 && !checkEdits.ContainsKey(TriggerEventType.Timer);
            // True when any box, Timer or not, is checked. Example: only Timer checked gives
            // hasEvent false but this true.
            bool hasSchedule = checkEdits.Count > 0;

            // Change layout depending on existence of different event types

            // Suspend layout to reduce flicker
            try {
                SuspendLayout();

                // The events item follows only the selection, so a new trigger with no events
                // still shows its empty panel and the Choose button.
                SetVisibility(ruleSelected, nameItem, eventsItem);
                SetVisibility(ruleSelected && hasEvent, errorsItem, folderFilterItem, userFilterItem);
                SetVisibility(ruleSelected && hasEvent && isEnt, siteFilterItem);

                // Runs after EvaluateCheckBoxes and overrides it, so these three stay hidden below
                // SystemEvents access even when the row holds them.
                clusterSyncFailed.Visible = ruleSelected && checkEdits.ContainsKey(TriggerEventType.ClusterSyncFailed) && isEnt;
                siteStart.Visible = ruleSelected && checkEdits.ContainsKey(TriggerEventType.StartSite) && isEnt;
                siteStop.Visible = ruleSelected && checkEdits.ContainsKey(TriggerEventType.StopSite) && isEnt;

                // Subclasses receive whether any event at all is checked, and the number of
                // trigger rows.
                EnableSpecificControls(isEnt, ruleSelected, hasSchedule, triggerBindingSource.Count);
                
                // it's odd that we need to call this on the triggerPanel but not on any
                // component of the LayoutControl - otherwise layout doesn't update fully
                triggerPanel.PerformLayout();
            } finally {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Hook called at the end of each EnableControls pass, inside the layout suspension. The
        /// base does nothing, and its hasEvent argument carries the caller's hasSchedule.
        /// </summary>
        protected virtual void EnableSpecificControls(bool isEnt,
            bool ruleSelected, bool hasEvent, int ruleCount) { }

        /// <summary>
        /// Maps the flag to Always or Never on each listed item.
        /// </summary>
        protected void SetVisibility(bool visible, params LayoutControlItem[] items) {
            foreach (LayoutControlItem item in items) {
                item.Visibility = visible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always :
                    DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Wired to hover on many controls and to Enter on the name and filter editors, so keyboard
        /// focus also changes the help topic.
        /// </summary>
        protected virtual void OnMouseHover(object sender, EventArgs e) {
            SetHelpTopic(sender);
        }

        /// <summary>
        /// Both the name and the new row come from the subclass.
        /// </summary>
        private void add_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
           AddTrigger(GetNewTriggerName());
        }

        protected abstract void AddTrigger(string name);

        /// <summary>
        /// The source row's event rows are fetched first, before AddTriggerRow can change which row
        /// is selected. Each EventType is parsed as TriggerEventType, so an unknown type throws.
        /// </summary>
        private void copy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Get the events from the selected item
            IEnumerable<EventRow> eventRows = SelectedTriggerRow.GetEventRows();
            
            // Add a new row
            TriggerRow newRow = AddTriggerRow(SelectedTriggerRow);
            
            // Copy the events
            foreach (EventRow e1 in eventRows) {
                // Event rows are child rows, so they are copied here one by one after the subclass
                // has created the new trigger row.
                newRow.AddEventRow((TriggerEventType) Enum.Parse(typeof(TriggerEventType), e1.EventType));
            }

            // Update the type listings 
            EvaluateCheckBoxes();
            // EnableControls runs after EvaluateCheckBoxes so that visibility matches the
            // refreshed boxes.
            EnableControls();
        }

        /// <summary>
        /// Receives the row to copy and returns the new row. Copying its event rows is done by the
        /// caller.
        /// </summary>
        protected abstract TriggerRow AddTriggerRow(TriggerRow triggerRow);

        /// <summary>
        /// Scans the visible grid rows through GetTriggerRow. Example: orders 1, null, 5 give 5.
        /// </summary>
        protected int GetMaxRowOrder() {
            // Starts at 0, so no rows or all-null orders give 0.
            int maxRowOrder = 0;
            for (int i=0 ;i<triggerGridView.RowCount ;i++) {
                TriggerRow triggerRow = GetTriggerRow(i);
                if (!triggerRow.IsRowOrderNull() && triggerRow.RowOrder > maxRowOrder) {
                    maxRowOrder = triggerRow.RowOrder;
                }
            }
            return maxRowOrder;
        }

        /// <summary>
        /// The subclass maps an index to a trigger row. GetMaxRowOrder and EnsureRowOrders pass
        /// visible indices from 0 to RowCount - 1.
        /// </summary>
        protected abstract TriggerRow GetTriggerRow(int i);

        protected DataRow GetDataRow(int i) {
            // Maps a visible index to a row handle before reading the data row.
            return triggerGridView.GetDataRow(triggerGridView.GetVisibleRowHandle(i));
        }

        /// <summary>
        /// Gives every visible row a RowOrder before a move, so the swap has two values to
        /// exchange. An empty grid returns at once.
        /// </summary>
        protected void EnsureRowOrders() {
            if (triggerGridView.RowCount == 0) {
                return;
            }
            int rowOrder = GetMaxRowOrder();
            
            for (int i=0 ;i<triggerGridView.RowCount ;i++) {
                TriggerRow triggerRow = GetTriggerRow(i);
                if (triggerRow.IsRowOrderNull()) {
                    // Missing orders are numbered from the current maximum. Example: orders 1, 3,
                    // null, null become 1, 3, 3, 4.
                    triggerRow.RowOrder = rowOrder++;
                }
            }
        }

        /// <summary>
        /// Called by add_LinkClicked. The overload with an int and GetCopiedTriggerName are helpers
        /// for building the text.
        /// </summary>
        protected abstract string GetNewTriggerName();

        protected string GetNewTriggerName(int n) {
            // Example: with GetTriggerName returning "X" and n of 2 this gives "New X 2". A copy
            // of "Name" with n of 2 gives "Name (2)".
            return "New " + GetTriggerName() + " " + n;
        }

        protected string GetCopiedTriggerName(string name, int n) {
            return name + " (" + n + ")";
        }

        /// <summary>
        /// ConfirmDelete receives the subclass's trigger name for its prompt.
        /// </summary>
        private void remove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (ConfirmDelete(GetTriggerName())) {
                // remove is disabled by EnableControls when no row is selected, so a row exists
                // here.
                SelectedTriggerRow.Delete();
            }
        }

        /// <summary>
        /// Used in new names and in the delete prompt.
        /// </summary>
        protected abstract string GetTriggerName();

        /// <summary>
        /// Offers only the two wildcards and the regex prefix. The anonymous delegate ties the
        /// insert to folderFilter.
        /// </summary>
        private void folderFilterMacro_Click(object sender, EventArgs e) {
            Controls2.Placeholder[] items = new Controls2.Placeholder[] {
                EventLogPlaceholders.PlaceholderTokens.WildcardAny,
                EventLogPlaceholders.PlaceholderTokens.WildcardSingle,
                EventLogPlaceholders.PlaceholderTokens.RegexPrefix };
            ShowMacroMenu(folderFilterMacro, items,
                new MacroInsertHandler<string, bool>(delegate(string macro, bool placeAtStart) {
                    InsertMacro(folderFilter, macro, placeAtStart);
                }));
        }

        /// <summary>
        /// Base text for a placeholder is its name. Subclasses can override it to change what is
        /// inserted.
        /// </summary>
        internal virtual string GetMacro(Controls2.Placeholder itemInfo) {
            return itemInfo.GetName();
        }

        /// <summary>
        /// Rebuilds macroMenu on each call and pops it up at the button's centre. The items carry
        /// their Placeholder, and the menu's Tag carries the insert action.
        /// </summary>
        internal void ShowMacroMenu(Button button, Controls2.Placeholder[] items, MacroInsertHandler<string, bool> macroAction) {
            string macro;

            // Create macro menu
            macroMenu.Items.Clear();
            foreach (Controls2.Placeholder item in items) {
                // Regex items show their raw name in the menu. The text inserted always comes from
                // GetMacro in macroItem_Click.
                if (item.IsRegex()) {
                    macro = item.GetName();
                } else {
                    macro = GetMacro(item);
                }

                // Label format is the macro text, then " - ", then the placeholder's description.
                ToolStripMenuItem menuItem = new ToolStripMenuItem(macro + " - " + item.Description);
                menuItem.Tag = item;
                menuItem.Click += new EventHandler(macroItem_Click);
                macroMenu.Items.Add(menuItem);
            }

            // Store the macro action delegate
            macroMenu.Tag = macroAction;

            // Show the macro menu underneath the macro button
            Point p = new Point(button.Left + button.Width / 2,
                    button.Top + button.Height / 2);
            macroMenu.Show(button.Parent.PointToScreen(p));
        }

        private void macroItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            Controls2.Placeholder itemInfo = (Controls2.Placeholder)menuItem.Tag;

            // Get the item macro
            string macro = GetMacro(itemInfo);

            // Execute the macro action
            MacroInsertHandler<string, bool> action = (MacroInsertHandler<string, bool>)macroMenu.Tag;
            // The action is whichever one the most recent ShowMacroMenu stored in the menu Tag,
            // since one menu serves every macro button.
            action(macro, itemInfo.IsWildcard());
        }

        /// <summary>
        /// Example: text "abc" with the caret at 2 and placeAtStart gives "*abc" for macro "*",
        /// with the caret moved to 3.
        /// </summary>
        protected void InsertMacro(TextEdit edit, string macro, bool placeAtStart) {
            int start = edit.SelectionStart;

            // Wildcard items go before the whole text regardless of the caret. Others are pasted
            // at the caret through the clipboard, which replaces the clipboard contents.
            if (placeAtStart) {
                edit.Text = macro + edit.Text;
            } else {
                Clipboard.SetText(macro);
                // Paste replaces any selected text, so a selection is overwritten by the macro.
                edit.Paste();
            }

            
            // With focus back on the editor, the next Leave commits the new text through
            // OnConfigEdited.
            edit.Focus();

            // The caret moves by the macro length. Example: caret at 4 and a 2-character macro
            // give 6.
            edit.SelectionStart = start + macro.Length;
            edit.SelectionLength = 0;
        }

        /// <summary>
        /// Repopulates the editors that data binding does not fill for the new current trigger: the
        /// event boxes, the success and error boxes, the schedule link, and the user and site
        /// filters.
        /// </summary>
        private void triggerBindingSource_CurrentChanged(object sender, EventArgs e) {
            if (SelectedTriggerRow != null) {
                EvaluateCheckBoxes();
                EnableControls();

                // A null OnSuccess counts as true and a null OnError as false. The handlers below
                // use the same defaults.
                onSuccess.Checked = SelectedTriggerRow.IsOnSuccessNull() || SelectedTriggerRow.OnSuccess;
                onError.Checked = !SelectedTriggerRow.IsOnErrorNull() && SelectedTriggerRow.OnError;

                ShowSchedule();

                // EnableControls runs again because the subclass hook may change state that it
                // reads.
                OnCurrentChanged();
                EnableControls();

                // The list is rebuilt from the server configuration on each selection, so added or
                // removed users and sites appear.
                userFilter.Properties.Items.Clear();
                foreach (ConfigDataSet.UserRow u in SessionState.AppState.ServerLink.GetConfig().User) {
                    userFilter.Properties.Items.Add(u.UserID, u.UserName);
                }
                // A null filter shows every item checked, which displays as the all-items text.
                if (SelectedTriggerRow.IsUserFilterNull()) {
                    // Example: with users A and B and a null filter, both IDs are set, so every
                    // item shows checked and the custom display text applies.
                    userFilter.SetEditValue(CommaSeparatedList.ToString(GetAllCheckedComboBoxElems(userFilter)));
                } else {
                    userFilter.SetEditValue(SelectedTriggerRow.UserFilter);
                }

                siteFilter.Properties.Items.Clear();
                foreach (ConfigDataSet.SiteRow s in SessionState.AppState.ServerLink.GetConfig().Site) {
                    siteFilter.Properties.Items.Add(s.SiteID, s.Name);
                }

                if (SelectedTriggerRow.IsSiteFilterNull()) {
                    siteFilter.SetEditValue(CommaSeparatedList.ToString(GetAllCheckedComboBoxElems(siteFilter)));
                } else {
                    siteFilter.SetEditValue(SelectedTriggerRow.SiteFilter);
                }
            } else {
                // With no current trigger the boxes go false, and their handlers return early
                // because SelectedTriggerRow is null, so nothing is written.
                EnableControls();

                onSuccess.Checked = false;
                onError.Checked = false;
            }
        }

        /// <summary>
        /// Hook run after the base editors are filled and before the filter lists are rebuilt.
        /// </summary>
        protected virtual void OnCurrentChanged() {}

        private void onSuccess_CheckedChanged(object sender, EventArgs e) {
            if (SelectedTriggerRow == null) {
                return;
            }

            // Writing only when the box differs from the effective value means setting Checked in
            // triggerBindingSource_CurrentChanged does not modify the row.
            bool isChecked = SelectedTriggerRow.IsOnSuccessNull() || SelectedTriggerRow.OnSuccess;

            if (onSuccess.Checked == isChecked) {
                return;
            }

            SelectedTriggerRow.OnSuccess = onSuccess.Checked;
            // Commits the current trigger row so the change is not left pending.
            triggerBindingSource.EndEdit();
        }

        /// <summary>
        /// Same pattern as onSuccess, except that null counts as false.
        /// </summary>
        private void onError_CheckedChanged(object sender, EventArgs e) {
            if (SelectedTriggerRow == null) {
                return;
            }

            bool isChecked = !SelectedTriggerRow.IsOnErrorNull() && SelectedTriggerRow.OnError;

            if (onError.Checked == isChecked) {
                return;
            }

            SelectedTriggerRow.OnError = onError.Checked;
            triggerBindingSource.EndEdit();
        }

        private void triggerGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            EvaluateMoveLabels();
        }

        private void triggerGridView_RowCountChanged(object sender, EventArgs e) {
            EvaluateMoveLabels();
        }

        private void EvaluateMoveLabels() {
            int row = triggerGridView.GetVisibleIndex(triggerGridView.FocusedRowHandle);
            int count = triggerGridView.RowCount;
            // A visible index of -1 means no focused row and disables both links. Example: with 3
            // rows, index 0 enables only Move down and index 2 only Move up.
            moveUp.Enabled = row > 0;
            moveDown.Enabled = row >= 0 && row < count - 1;
        }

        /// <summary>
        /// Enabled only when the focused row has a row above it, so rowIndex - 1 is at least 0.
        /// </summary>
        private void moveUp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            EnsureRowOrders();

            // Get the row handle and index for currently selected row
            int rowHandle = triggerGridView.FocusedRowHandle;
            // Swapping the RowOrder values leaves the row handles alone. EnsureRowOrders has
            // already given every visible row an order, so neither value is null.
            int rowIndex = triggerGridView.GetVisibleIndex(rowHandle);

            TriggerRow rule1 = GetTriggerRow(rowHandle);

            // Swap the trigger rows, being careful that the row 
            // handles are unaffected
            int rowHandle2 = triggerGridView.GetVisibleRowHandle(rowIndex - 1);
            TriggerRow rule2 = GetTriggerRow(rowHandle2);

            int temp = rule1.RowOrder;
            rule1.RowOrder = rule2.RowOrder;
            rule2.RowOrder = temp;
        }

        /// <summary>
        /// Mirror of moveUp using the row below. It is enabled only when rowIndex + 1 is below
        /// RowCount.
        /// </summary>
        private void moveDown_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            EnsureRowOrders();
            
            // Get the row handle and index for currently selected row
            int rowHandle = triggerGridView.FocusedRowHandle;
            int rowIndex = triggerGridView.GetVisibleIndex(rowHandle);

            TriggerRow rule1 = GetTriggerRow(rowHandle);

            // Swap the trigger rows, being careful that the row 
            // handles are unaffected
            int rowHandle2 = triggerGridView.GetVisibleRowHandle(rowIndex + 1);
            TriggerRow rule2 = GetTriggerRow(rowHandle2);

            int temp = rule1.RowOrder;
            rule1.RowOrder = rule2.RowOrder;
            rule2.RowOrder = temp;
        }

        private void enabledEditor_CheckedChanged(object sender, EventArgs e) {
            // CloseEditor posts the in-grid checkbox value to the row first, so EndEdit commits
            // the toggle at once rather than on focus change.
            triggerGridView.CloseEditor();
            triggerBindingSource.EndEdit();
        }

        private void TriggerViewBase_Resize(object sender, EventArgs e) {
            // Skipped until the view is initialized, and in the designer.
            if (!IsInitialized || DesignMode) {
                return;
            }

            ShowSchedule();
        }

        /// <summary>
        /// Hooked to the view's own SizeChanged. After initialization it refits the events item's
        /// height.
        /// </summary>
        private void listSplit_SizeChanged(object sender, EventArgs e) {
            if (!IsInitialized) {
                return;
            }

            FitEventPanel();
        }

        /// <summary>
        /// Both combos share SetSelectedTriggerFilter. The binding source passed in supplies the
        /// total count used to detect "all selected".
        /// </summary>
        private void userFilter_EditValueChanged(object sender, EventArgs e) {
            SetSelectedTriggerFilter(userFilter, userBindingSource, "UserFilter");
        }

        private void siteFilter_EditValueChanged(object sender, EventArgs e) {
            SetSelectedTriggerFilter(siteFilter, siteBindingSource, "SiteFilter");
        }

        private void checkedComboBoxEdit_CustomDisplayText(object sender, 
            DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e) {
            CheckedComboBoxEdit cc = (CheckedComboBoxEdit)sender;
            // Selecting none and selecting all both show NullText, "(All users)" or "(All sites)",
            // matching how both are stored as null.
            int eValueNum = GetTriggerFilterIDList(e.Value).Length;
            if (eValueNum == 0 || eValueNum == cc.Properties.Items.Count) {
                e.DisplayText = cc.Properties.NullText;
            }
        }

        /// <summary>
        /// Parses the combo's current EditValue. A non-string value gives an empty array.
        /// </summary>
        private Guid[] GetCheckedComboBoxElems(CheckedComboBoxEdit cc) {
            return GetTriggerFilterIDList(cc.EditValue);
        }

        /// <summary>
        /// Item values are cast to Guid, so the combo items must hold Guid values, as added in the
        /// CurrentChanged handler.
        /// </summary>
        private Guid[] GetAllCheckedComboBoxElems(CheckedComboBoxEdit cc) {
            List<Guid> ls = new List<Guid>();

            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem chbi in cc.Properties.Items) {
                ls.Add((Guid)chbi.Value);
            }
            return ls.ToArray();
        }

        /// <summary>
        /// Extracts the list of filter IDs from the underlying value of a 
        /// CheckedComboBoxEdit.
        /// </summary>
        /// <param name="editValue">Value of the CheckedComboBoxEdit</param>
        /// <returns>An array of GUIDs.</returns>
        private Guid[] GetTriggerFilterIDList(object editValue) {
            // If null or empty string, return the default behaviour
            if (String.IsNullOrEmpty(editValue as string)) {
                // A non-string or empty value gives no IDs.
                return new Guid[0];
            } else {
                string values = editValue.ToString();
                // One parser is created lazily and shared by all instances.
                if (guidParser == null) {
                    guidParser = new ItemParser<Guid>(ParseGuid);
                }
                // Any entry that is not a valid GUID makes the Guid constructor throw
                // FormatException.
                return CommaSeparatedList.FromString(values, guidParser, ",", null, null);
            }
        }

        /// <summary>
        /// Selecting all items or none is stored as null, meaning no filter. IDs are sorted first
        /// so the same selection always gives the same string. Example: with 3 sites, checking 2
        /// stores their two sorted GUIDs, and checking all 3 stores null.
        /// </summary>
        private void SetSelectedTriggerFilter(CheckedComboBoxEdit cbe, 
            BindingSource datasource, string property) {
            // If E did not originate from a Property Editor Control 
            // Control.Modified will be false.
            // So in this case, do nothing.
            if (!cbe.IsModified) {
                // This also stops the SetEditValue calls in triggerBindingSource_CurrentChanged
                // from writing back into the newly selected row.
                return;
            }

            // get the values out of the CheckedComboBoxEdit
            Guid[] paramIDList = GetCheckedComboBoxElems(cbe);

            // sort it
            Array.Sort(paramIDList);


            // create ParamFilter string
            string paramFilter = (paramIDList.Length == 0 || paramIDList.Length == 
                datasource.Count) ? null : CommaSeparatedList.ToString(paramIDList);

            // commit it 
            if ((SelectedTriggerRow[property] as string) != paramFilter) {
                // The row is written only when the string differs, so reselecting the same items
                // does not mark it changed.
                SelectedTriggerRow[property] = paramFilter;
            }

            // Runs even when the value was unchanged. CommitConfigXml itself does nothing when the
            // data set has no changes.
            CommitConfigXml();
        }

        /// <summary>
        /// Disposes the designer container, which owns the binding sources, the tooltip and the
        /// menus.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Static, so the shared static parser holds no reference to any view instance.
        /// </summary>
        private static Guid ParseGuid(string value) {
            return new Guid(value);
        }

        /// <summary>
        /// Designer-built layout: the grid and its links sit on the left of listSplit, with the
        /// trigger editor above the help browser in helpSplit on the right. triggerBindingSource
        /// reads the EmailConfig_EmailNotification relation under configBindingSource's EmailConfig
        /// table. Each event checkbox's Tag holds the text that is compared with EventType and
        /// parsed as TriggerEventType.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerViewBase));
            this.helpBrowser = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
            this.triggerGrid = new DevExpress.XtraGrid.GridControl();
            this.triggerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.configBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.triggerGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.enabledEditor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.name = new DevExpress.XtraEditors.TextEdit();
            this.triggerPanel = new DevExpress.XtraLayout.LayoutControl();
            this.eventTypePanel = new DevExpress.XtraEditors.PanelControl();
            this.eventPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.uploadFile = new DevExpress.XtraEditors.CheckEdit();
            this.downloadFile = new DevExpress.XtraEditors.CheckEdit();
            this.moveFile = new DevExpress.XtraEditors.CheckEdit();
            this.deleteFile = new DevExpress.XtraEditors.CheckEdit();
            this.createFolder = new DevExpress.XtraEditors.CheckEdit();
            this.moveFolder = new DevExpress.XtraEditors.CheckEdit();
            this.deleteFolder = new DevExpress.XtraEditors.CheckEdit();
            this.login = new DevExpress.XtraEditors.CheckEdit();
            this.logout = new DevExpress.XtraEditors.CheckEdit();
            this.timerPanel = new System.Windows.Forms.Panel();
            this.setTimer = new System.Windows.Forms.LinkLabel();
            this.timer = new DevExpress.XtraEditors.CheckEdit();
            this.startServer = new DevExpress.XtraEditors.CheckEdit();
            this.stopServer = new DevExpress.XtraEditors.CheckEdit();
            this.siteStart = new DevExpress.XtraEditors.CheckEdit();
            this.siteStop = new DevExpress.XtraEditors.CheckEdit();
            this.autoBan = new DevExpress.XtraEditors.CheckEdit();
            this.certExpired = new DevExpress.XtraEditors.CheckEdit();
            this.clusterSyncFailed = new DevExpress.XtraEditors.CheckEdit();
            this.addEvent = new System.Windows.Forms.Button();
            this.siteFilterPanel = new System.Windows.Forms.Panel();
            this.siteFilterInverse = new DevExpress.XtraEditors.CheckEdit();
            this.siteFilter = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.userFilterPanel = new System.Windows.Forms.Panel();
            this.userFilterInverse = new DevExpress.XtraEditors.CheckEdit();
            this.userFilter = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.errorsPanel = new System.Windows.Forms.Panel();
            this.onSuccess = new DevExpress.XtraEditors.CheckEdit();
            this.onError = new DevExpress.XtraEditors.CheckEdit();
            this.folderFilterPanel = new System.Windows.Forms.Panel();
            this.folderFilterInverse = new DevExpress.XtraEditors.CheckEdit();
            this.folderFilter = new DevExpress.XtraEditors.TextEdit();
            this.folderFilterMacro = new System.Windows.Forms.Button();
            this.triggerLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.nameItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.folderFilterItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.userFilterItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.siteFilterItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.eventsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.siteBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.configDataSet1 = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
            this.userBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.topPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.add = new System.Windows.Forms.LinkLabel();
            this.remove = new System.Windows.Forms.LinkLabel();
            this.copy = new System.Windows.Forms.LinkLabel();
            this.bottomPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.moveUp = new System.Windows.Forms.LinkLabel();
            this.moveDown = new System.Windows.Forms.LinkLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.siteTableAdapter = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSetTableAdapters.SiteTableAdapter();
            this.userTableAdapter = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSetTableAdapters.UserTableAdapter();
            this.listSplit = new System.Windows.Forms.SplitContainer();
            this.helpSplit = new System.Windows.Forms.SplitContainer();
            this.eventMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.macroMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.triggerGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.configBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enabledEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerPanel)).BeginInit();
            this.triggerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eventTypePanel)).BeginInit();
            this.eventTypePanel.SuspendLayout();
            this.eventPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uploadFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moveFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moveFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.login.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logout.Properties)).BeginInit();
            this.timerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteStop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoBan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.certExpired.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clusterSyncFailed.Properties)).BeginInit();
            this.siteFilterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.siteFilterInverse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteFilter.Properties)).BeginInit();
            this.userFilterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userFilterInverse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userFilter.Properties)).BeginInit();
            this.errorsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.onSuccess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onError.Properties)).BeginInit();
            this.folderFilterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.folderFilterInverse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderFilterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userFilterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteFilterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.configDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).BeginInit();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.listSplit.Panel1.SuspendLayout();
            this.listSplit.Panel2.SuspendLayout();
            this.listSplit.SuspendLayout();
            this.helpSplit.Panel1.SuspendLayout();
            this.helpSplit.Panel2.SuspendLayout();
            this.helpSplit.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpBrowser
            // 
            this.helpBrowser.CloseVisible = true;
            this.helpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpBrowser.Location = new System.Drawing.Point(0, 0);
            this.helpBrowser.Name = "helpBrowser1";
            this.helpBrowser.Size = new System.Drawing.Size(556, 103);
            this.helpBrowser.TabIndex = 0;
            this.helpBrowser.Topic = null;
            // 
            // triggerGrid
            // 
            this.triggerGrid.DataSource = this.triggerBindingSource;
            this.triggerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.triggerGrid.Location = new System.Drawing.Point(0, 23);
            this.triggerGrid.MainView = this.triggerGridView;
            this.triggerGrid.Name = "triggerGrid";
            this.triggerGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.enabledEditor});
            this.triggerGrid.Size = new System.Drawing.Size(186, 597);
            this.triggerGrid.TabIndex = 4;
            this.triggerGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.triggerGridView});
            this.triggerGrid.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // triggerBindingSource
            // 
            this.triggerBindingSource.DataMember = "EmailConfig_EmailNotification";
            this.triggerBindingSource.DataSource = this.configBindingSource;
            this.triggerBindingSource.CurrentChanged += new System.EventHandler(this.triggerBindingSource_CurrentChanged);
            // 
            // configBindingSource
            // 
            this.configBindingSource.DataMember = "EmailConfig";
            this.configBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Trigger.TriggerDataSet);
            // 
            // triggerGridView
            // 
            this.triggerGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colEnabled});
            this.triggerGridView.GridControl = this.triggerGrid;
            this.triggerGridView.Name = "triggerGridView";
            this.triggerGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.triggerGridView.OptionsView.ShowDetailButtons = false;
            this.triggerGridView.OptionsView.ShowGroupPanel = false;
            this.triggerGridView.OptionsView.ShowHorzLines = false;
            this.triggerGridView.OptionsView.ShowIndicator = false;
            this.triggerGridView.OptionsView.ShowVertLines = false;
            this.triggerGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.triggerGridView_FocusedRowChanged);
            this.triggerGridView.RowCountChanged += new System.EventHandler(this.triggerGridView_RowCountChanged);
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 163;
            // 
            // colEnabled
            // 
            this.colEnabled.Caption = "Enabled";
            this.colEnabled.ColumnEdit = this.enabledEditor;
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEnabled.OptionsColumn.FixedWidth = true;
            this.colEnabled.ToolTip = "Enabled";
            this.colEnabled.Visible = true;
            this.colEnabled.VisibleIndex = 0;
            this.colEnabled.Width = 55;
            // 
            // enabledEditor
            // 
            this.enabledEditor.AutoHeight = false;
            this.enabledEditor.Name = "enabledEditor";
            this.enabledEditor.CheckedChanged += new System.EventHandler(this.enabledEditor_CheckedChanged);
            // 
            // name
            // 
            this.name.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.triggerBindingSource, "Name", true));
            this.name.Location = new System.Drawing.Point(66, 4);
            this.name.Name = "name";
            this.name.Size = new System.Drawing.Size(483, 20);
            this.name.StyleController = this.triggerPanel;
            this.name.TabIndex = 2;
            this.name.Enter += new System.EventHandler(this.OnMouseHover);
            this.name.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // triggerPanel
            // 
            this.triggerPanel.Controls.Add(this.eventTypePanel);
            this.triggerPanel.Controls.Add(this.siteFilterPanel);
            this.triggerPanel.Controls.Add(this.userFilterPanel);
            this.triggerPanel.Controls.Add(this.errorsPanel);
            this.triggerPanel.Controls.Add(this.name);
            this.triggerPanel.Controls.Add(this.folderFilterPanel);
            this.triggerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.triggerPanel.Location = new System.Drawing.Point(0, 0);
            this.triggerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.triggerPanel.Name = "triggerPanel";
            this.triggerPanel.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1055, 199, 250, 642);
            this.triggerPanel.Root = this.triggerLayoutGroup;
            this.triggerPanel.Size = new System.Drawing.Size(556, 535);
            this.triggerPanel.TabIndex = 37;
            this.triggerPanel.Text = "processPanel";
            this.triggerPanel.SizeChanged += new System.EventHandler(this.triggerPanel_SizeChanged);
            // 
            // eventTypePanel
            // 
            this.eventTypePanel.Controls.Add(this.eventPanel);
            this.eventTypePanel.Location = new System.Drawing.Point(66, 30);
            this.eventTypePanel.Name = "eventTypePanel";
            this.eventTypePanel.Size = new System.Drawing.Size(483, 128);
            this.eventTypePanel.TabIndex = 33;
            // 
            // eventPanel
            // 
            this.eventPanel.Controls.Add(this.uploadFile);
            this.eventPanel.Controls.Add(this.downloadFile);
            this.eventPanel.Controls.Add(this.moveFile);
            this.eventPanel.Controls.Add(this.deleteFile);
            this.eventPanel.Controls.Add(this.createFolder);
            this.eventPanel.Controls.Add(this.moveFolder);
            this.eventPanel.Controls.Add(this.deleteFolder);
            this.eventPanel.Controls.Add(this.login);
            this.eventPanel.Controls.Add(this.logout);
            this.eventPanel.Controls.Add(this.timerPanel);
            this.eventPanel.Controls.Add(this.startServer);
            this.eventPanel.Controls.Add(this.stopServer);
            this.eventPanel.Controls.Add(this.siteStart);
            this.eventPanel.Controls.Add(this.siteStop);
            this.eventPanel.Controls.Add(this.autoBan);
            this.eventPanel.Controls.Add(this.certExpired);
            this.eventPanel.Controls.Add(this.clusterSyncFailed);
            this.eventPanel.Controls.Add(this.addEvent);
            this.eventPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventPanel.Location = new System.Drawing.Point(2, 2);
            this.eventPanel.Name = "eventPanel";
            this.eventPanel.Size = new System.Drawing.Size(479, 124);
            this.eventPanel.TabIndex = 0;
            // 
            // uploadFile
            // 
            this.uploadFile.Location = new System.Drawing.Point(0, 5);
            this.uploadFile.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.uploadFile.Name = "uploadFile";
            this.uploadFile.Properties.Caption = "Upload file";
            this.uploadFile.Size = new System.Drawing.Size(90, 19);
            this.uploadFile.TabIndex = 6;
            this.uploadFile.Tag = "UploadFile";
            this.uploadFile.Visible = false;
            this.uploadFile.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // downloadFile
            // 
            this.downloadFile.Location = new System.Drawing.Point(90, 5);
            this.downloadFile.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.downloadFile.Name = "downloadFile";
            this.downloadFile.Properties.Caption = "Download file";
            this.downloadFile.Size = new System.Drawing.Size(90, 19);
            this.downloadFile.TabIndex = 7;
            this.downloadFile.Tag = "DownloadFile";
            this.downloadFile.Visible = false;
            this.downloadFile.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // moveFile
            // 
            this.moveFile.Location = new System.Drawing.Point(180, 5);
            this.moveFile.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.moveFile.Name = "moveFile";
            this.moveFile.Properties.Caption = "Move file";
            this.moveFile.Size = new System.Drawing.Size(90, 19);
            this.moveFile.TabIndex = 9;
            this.moveFile.Tag = "MoveFile";
            this.moveFile.Visible = false;
            this.moveFile.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // deleteFile
            // 
            this.deleteFile.Location = new System.Drawing.Point(270, 5);
            this.deleteFile.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.deleteFile.Name = "deleteFile";
            this.deleteFile.Properties.Caption = "Delete file";
            this.deleteFile.Size = new System.Drawing.Size(90, 19);
            this.deleteFile.TabIndex = 8;
            this.deleteFile.Tag = "DeleteFile";
            this.deleteFile.Visible = false;
            this.deleteFile.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // createFolder
            // 
            this.createFolder.Location = new System.Drawing.Point(360, 5);
            this.createFolder.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.createFolder.Name = "createFolder";
            this.createFolder.Properties.Caption = "Create folder";
            this.createFolder.Size = new System.Drawing.Size(90, 19);
            this.createFolder.TabIndex = 10;
            this.createFolder.Tag = "CreateFolder";
            this.createFolder.Visible = false;
            this.createFolder.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // moveFolder
            // 
            this.moveFolder.Location = new System.Drawing.Point(0, 29);
            this.moveFolder.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.moveFolder.Name = "moveFolder";
            this.moveFolder.Properties.Caption = "Move folder";
            this.moveFolder.Size = new System.Drawing.Size(90, 19);
            this.moveFolder.TabIndex = 12;
            this.moveFolder.Tag = "MoveFolder";
            this.moveFolder.Visible = false;
            this.moveFolder.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // deleteFolder
            // 
            this.deleteFolder.Location = new System.Drawing.Point(90, 29);
            this.deleteFolder.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.deleteFolder.Name = "deleteFolder";
            this.deleteFolder.Properties.Caption = "Delete folder";
            this.deleteFolder.Size = new System.Drawing.Size(90, 19);
            this.deleteFolder.TabIndex = 11;
            this.deleteFolder.Tag = "DeleteFolder";
            this.deleteFolder.Visible = false;
            this.deleteFolder.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // login
            // 
            this.login.Location = new System.Drawing.Point(180, 29);
            this.login.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.login.Name = "login";
            this.login.Properties.Caption = "Log in";
            this.login.Size = new System.Drawing.Size(90, 19);
            this.login.TabIndex = 13;
            this.login.Tag = "LogIn";
            this.login.Visible = false;
            this.login.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // logout
            // 
            this.logout.Location = new System.Drawing.Point(270, 29);
            this.logout.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.logout.Name = "logout";
            this.logout.Properties.Caption = "Log out";
            this.logout.Size = new System.Drawing.Size(90, 19);
            this.logout.TabIndex = 14;
            this.logout.Tag = "LogOut";
            this.logout.Visible = false;
            this.logout.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // timerPanel
            // 
            this.timerPanel.Controls.Add(this.setTimer);
            this.timerPanel.Controls.Add(this.timer);
            this.timerPanel.Location = new System.Drawing.Point(0, 53);
            this.timerPanel.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.timerPanel.Name = "timerPanel";
            this.timerPanel.Size = new System.Drawing.Size(270, 19);
            this.timerPanel.TabIndex = 15;
            this.timerPanel.Visible = false;
            // 
            // setTimer
            // 
            this.setTimer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.setTimer.LinkArea = new System.Windows.Forms.LinkArea(18, 6);
            this.setTimer.Location = new System.Drawing.Point(70, 0);
            this.setTimer.Margin = new System.Windows.Forms.Padding(0);
            this.setTimer.Name = "setTimer";
            this.setTimer.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.setTimer.Size = new System.Drawing.Size(200, 19);
            this.setTimer.TabIndex = 5;
            this.setTimer.TabStop = true;
            this.setTimer.Text = "(Every 06 hours - change)";
            this.setTimer.UseCompatibleTextRendering = true;
            this.setTimer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnScheduleClick);
            this.setTimer.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // timer
            // 
            this.timer.Dock = System.Windows.Forms.DockStyle.Left;
            this.timer.Location = new System.Drawing.Point(0, 0);
            this.timer.Margin = new System.Windows.Forms.Padding(0);
            this.timer.Name = "timer";
            this.timer.Properties.Caption = "Scheduled";
            this.timer.Size = new System.Drawing.Size(70, 19);
            this.timer.TabIndex = 4;
            this.timer.Tag = "Timer";
            this.timer.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // startServer
            // 
            this.startServer.Location = new System.Drawing.Point(270, 53);
            this.startServer.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.startServer.Name = "startServer";
            this.startServer.Properties.Caption = "Server start";
            this.startServer.Size = new System.Drawing.Size(90, 19);
            this.startServer.TabIndex = 22;
            this.startServer.Tag = "StartServer";
            this.startServer.Visible = false;
            this.startServer.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // stopServer
            // 
            this.stopServer.Location = new System.Drawing.Point(360, 53);
            this.stopServer.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.stopServer.Name = "stopServer";
            this.stopServer.Properties.Caption = "Server stop";
            this.stopServer.Size = new System.Drawing.Size(90, 19);
            this.stopServer.TabIndex = 23;
            this.stopServer.Tag = "StopServer";
            this.stopServer.Visible = false;
            this.stopServer.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // siteStart
            // 
            this.siteStart.Location = new System.Drawing.Point(0, 77);
            this.siteStart.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.siteStart.Name = "siteStart";
            this.siteStart.Properties.Caption = "Site start";
            this.siteStart.Size = new System.Drawing.Size(90, 19);
            this.siteStart.TabIndex = 24;
            this.siteStart.Tag = "StartSite";
            this.siteStart.Visible = false;
            this.siteStart.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // siteStop
            // 
            this.siteStop.Location = new System.Drawing.Point(90, 77);
            this.siteStop.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.siteStop.Name = "siteStop";
            this.siteStop.Properties.Caption = "Site stop";
            this.siteStop.Size = new System.Drawing.Size(90, 19);
            this.siteStop.TabIndex = 25;
            this.siteStop.Tag = "StopSite";
            this.siteStop.Visible = false;
            this.siteStop.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // autoBan
            // 
            this.autoBan.Location = new System.Drawing.Point(180, 77);
            this.autoBan.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.autoBan.Name = "autoBan";
            this.autoBan.Properties.Caption = "Auto-ban";
            this.autoBan.Size = new System.Drawing.Size(90, 19);
            this.autoBan.TabIndex = 26;
            this.autoBan.Tag = "AutoBan";
            this.autoBan.Visible = false;
            this.autoBan.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // certExpired
            // 
            this.certExpired.Location = new System.Drawing.Point(270, 77);
            this.certExpired.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.certExpired.Name = "certExpired";
            this.certExpired.Properties.Caption = "SSL/TLS certificate expired";
            this.certExpired.Size = new System.Drawing.Size(180, 19);
            this.certExpired.TabIndex = 27;
            this.certExpired.Tag = "CertificateExpired";
            this.certExpired.Visible = false;
            this.certExpired.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // clusterSyncFailed
            // 
            this.clusterSyncFailed.Location = new System.Drawing.Point(0, 101);
            this.clusterSyncFailed.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.clusterSyncFailed.Name = "clusterSyncFailed";
            this.clusterSyncFailed.Properties.Caption = "Cluster synchronization failed";
            this.clusterSyncFailed.Size = new System.Drawing.Size(180, 19);
            this.clusterSyncFailed.TabIndex = 28;
            this.clusterSyncFailed.Tag = "ClusterSyncFailed";
            this.clusterSyncFailed.Visible = false;
            this.clusterSyncFailed.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // addEvent
            // 
            this.addEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addEvent.Image = ((System.Drawing.Image)(resources.GetObject("addEvent.Image")));
            this.addEvent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addEvent.Location = new System.Drawing.Point(183, 99);
            this.addEvent.Name = "addEvent";
            this.addEvent.Size = new System.Drawing.Size(63, 22);
            this.addEvent.TabIndex = 21;
            this.addEvent.Text = "Choose";
            this.addEvent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addEvent.UseVisualStyleBackColor = true;
            this.addEvent.Click += new System.EventHandler(this.triggerMenu_Popup);
            // 
            // siteFilterPanel
            // 
            this.siteFilterPanel.Controls.Add(this.siteFilterInverse);
            this.siteFilterPanel.Controls.Add(this.siteFilter);
            this.siteFilterPanel.Location = new System.Drawing.Point(66, 238);
            this.siteFilterPanel.Name = "siteFilterPanel";
            this.siteFilterPanel.Size = new System.Drawing.Size(486, 22);
            this.siteFilterPanel.TabIndex = 26;
            // 
            // siteFilterInverse
            // 
            this.siteFilterInverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.siteFilterInverse.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.triggerBindingSource, "SiteFilterInverse", true));
            this.siteFilterInverse.Location = new System.Drawing.Point(423, 0);
            this.siteFilterInverse.Name = "siteFilterInverse";
            this.siteFilterInverse.Properties.Caption = "Inverse";
            this.siteFilterInverse.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.siteFilterInverse.Size = new System.Drawing.Size(60, 19);
            this.siteFilterInverse.TabIndex = 24;
            this.siteFilterInverse.CheckedChanged += new System.EventHandler(this.OnConfigEdited);
            this.siteFilterInverse.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // siteFilter
            // 
            this.siteFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.siteFilter.Location = new System.Drawing.Point(0, 0);
            this.siteFilter.Name = "siteFilter";
            this.siteFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.siteFilter.Properties.NullText = "(All sites)";
            this.siteFilter.Size = new System.Drawing.Size(422, 20);
            this.siteFilter.TabIndex = 21;
            this.siteFilter.EditValueChanged += new System.EventHandler(this.siteFilter_EditValueChanged);
            this.siteFilter.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.checkedComboBoxEdit_CustomDisplayText);
            this.siteFilter.Enter += new System.EventHandler(this.OnMouseHover);
            // 
            // userFilterPanel
            // 
            this.userFilterPanel.Controls.Add(this.userFilterInverse);
            this.userFilterPanel.Controls.Add(this.userFilter);
            this.userFilterPanel.Location = new System.Drawing.Point(66, 212);
            this.userFilterPanel.Name = "userFilterPanel";
            this.userFilterPanel.Size = new System.Drawing.Size(486, 22);
            this.userFilterPanel.TabIndex = 26;
            // 
            // userFilterInverse
            // 
            this.userFilterInverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.userFilterInverse.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.triggerBindingSource, "UserFilterInverse", true));
            this.userFilterInverse.Location = new System.Drawing.Point(423, 0);
            this.userFilterInverse.Name = "userFilterInverse";
            this.userFilterInverse.Properties.Caption = "Inverse";
            this.userFilterInverse.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.userFilterInverse.Size = new System.Drawing.Size(60, 19);
            this.userFilterInverse.TabIndex = 23;
            this.userFilterInverse.CheckedChanged += new System.EventHandler(this.OnConfigEdited);
            this.userFilterInverse.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // userFilter
            // 
            this.userFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userFilter.Location = new System.Drawing.Point(0, 0);
            this.userFilter.Name = "userFilter";
            this.userFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.userFilter.Properties.NullText = "(All users)";
            this.userFilter.Properties.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.checkedComboBoxEdit_CustomDisplayText);
            this.userFilter.Size = new System.Drawing.Size(422, 20);
            this.userFilter.TabIndex = 22;
            this.userFilter.EditValueChanged += new System.EventHandler(this.userFilter_EditValueChanged);
            this.userFilter.Enter += new System.EventHandler(this.OnMouseHover);
            // 
            // errorsPanel
            // 
            this.errorsPanel.Controls.Add(this.onSuccess);
            this.errorsPanel.Controls.Add(this.onError);
            this.errorsPanel.Location = new System.Drawing.Point(66, 162);
            this.errorsPanel.Name = "errorsPanel";
            this.errorsPanel.Size = new System.Drawing.Size(486, 20);
            this.errorsPanel.TabIndex = 24;
            // 
            // onSuccess
            // 
            this.onSuccess.Location = new System.Drawing.Point(6, 0);
            this.onSuccess.Name = "onSuccess";
            this.onSuccess.Properties.Caption = "Trigger on success";
            this.onSuccess.Size = new System.Drawing.Size(116, 19);
            this.onSuccess.TabIndex = 16;
            this.onSuccess.CheckedChanged += new System.EventHandler(this.onSuccess_CheckedChanged);
            this.onSuccess.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // onError
            // 
            this.onError.Location = new System.Drawing.Point(128, 0);
            this.onError.Name = "onError";
            this.onError.Properties.Caption = "Trigger on error";
            this.onError.Size = new System.Drawing.Size(98, 19);
            this.onError.TabIndex = 17;
            this.onError.CheckedChanged += new System.EventHandler(this.onError_CheckedChanged);
            this.onError.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // folderFilterPanel
            // 
            this.folderFilterPanel.Controls.Add(this.folderFilterInverse);
            this.folderFilterPanel.Controls.Add(this.folderFilter);
            this.folderFilterPanel.Controls.Add(this.folderFilterMacro);
            this.folderFilterPanel.Location = new System.Drawing.Point(66, 186);
            this.folderFilterPanel.Name = "folderFilterPanel";
            this.folderFilterPanel.Size = new System.Drawing.Size(486, 22);
            this.folderFilterPanel.TabIndex = 25;
            // 
            // folderFilterInverse
            // 
            this.folderFilterInverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.folderFilterInverse.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.triggerBindingSource, "PathFilterInverse", true));
            this.folderFilterInverse.Location = new System.Drawing.Point(423, 0);
            this.folderFilterInverse.Name = "folderFilterInverse";
            this.folderFilterInverse.Properties.Caption = "Inverse";
            this.folderFilterInverse.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.folderFilterInverse.Size = new System.Drawing.Size(60, 19);
            this.folderFilterInverse.TabIndex = 21;
            this.folderFilterInverse.CheckedChanged += new System.EventHandler(this.OnConfigEdited);
            this.folderFilterInverse.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // folderFilter
            // 
            this.folderFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.folderFilter.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.triggerBindingSource, "PathFilter", true));
            this.folderFilter.Location = new System.Drawing.Point(0, 0);
            this.folderFilter.Name = "folderFilter";
            this.folderFilter.Size = new System.Drawing.Size(399, 20);
            this.folderFilter.TabIndex = 19;
            this.folderFilter.Enter += new System.EventHandler(this.OnMouseHover);
            this.folderFilter.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // folderFilterMacro
            // 
            this.folderFilterMacro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.folderFilterMacro.Image = ((System.Drawing.Image)(resources.GetObject("folderFilterMacro.Image")));
            this.folderFilterMacro.Location = new System.Drawing.Point(402, 0);
            this.folderFilterMacro.Name = "folderFilterMacro";
            this.folderFilterMacro.Size = new System.Drawing.Size(20, 20);
            this.folderFilterMacro.TabIndex = 20;
            this.folderFilterMacro.UseVisualStyleBackColor = true;
            this.folderFilterMacro.Click += new System.EventHandler(this.folderFilterMacro_Click);
            this.folderFilterMacro.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // triggerLayoutGroup
            // 
            this.triggerLayoutGroup.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.triggerLayoutGroup.AppearanceItemCaption.Options.UseFont = true;
            this.triggerLayoutGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.triggerLayoutGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.triggerLayoutGroup.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.triggerLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.triggerLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.triggerLayoutGroup.GroupBordersVisible = false;
            this.triggerLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.nameItem,
            this.errorsItem,
            this.folderFilterItem,
            this.spacerItem,
            this.userFilterItem,
            this.siteFilterItem,
            this.eventsItem});
            this.triggerLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.triggerLayoutGroup.Name = "triggerLayoutGroup";
            this.triggerLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.triggerLayoutGroup.Size = new System.Drawing.Size(556, 535);
            this.triggerLayoutGroup.Text = "triggerLayoutGroup";
            this.triggerLayoutGroup.TextVisible = false;
            // 
            // nameItem
            // 
            this.nameItem.Control = this.name;
            this.nameItem.CustomizationFormText = "Name";
            this.nameItem.Location = new System.Drawing.Point(0, 0);
            this.nameItem.MaxSize = new System.Drawing.Size(0, 26);
            this.nameItem.MinSize = new System.Drawing.Size(1, 26);
            this.nameItem.Name = "nameItem";
            this.nameItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 2, 2);
            this.nameItem.Size = new System.Drawing.Size(552, 26);
            this.nameItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.nameItem.Text = "Name:";
            this.nameItem.TextSize = new System.Drawing.Size(59, 13);
            // 
            // errorsItem
            // 
            this.errorsItem.Control = this.errorsPanel;
            this.errorsItem.CustomizationFormText = "Errors";
            this.errorsItem.Location = new System.Drawing.Point(0, 158);
            this.errorsItem.MaxSize = new System.Drawing.Size(0, 24);
            this.errorsItem.MinSize = new System.Drawing.Size(192, 24);
            this.errorsItem.Name = "errorsItem";
            this.errorsItem.Size = new System.Drawing.Size(552, 24);
            this.errorsItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.errorsItem.Text = "Errors:";
            this.errorsItem.TextSize = new System.Drawing.Size(59, 13);
            // 
            // folderFilterItem
            // 
            this.folderFilterItem.Control = this.folderFilterPanel;
            this.folderFilterItem.CustomizationFormText = "Folder filter";
            this.folderFilterItem.Location = new System.Drawing.Point(0, 182);
            this.folderFilterItem.MaxSize = new System.Drawing.Size(0, 26);
            this.folderFilterItem.MinSize = new System.Drawing.Size(1, 26);
            this.folderFilterItem.Name = "folderFilterItem";
            this.folderFilterItem.Size = new System.Drawing.Size(552, 26);
            this.folderFilterItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.folderFilterItem.Text = "Folder filter:";
            this.folderFilterItem.TextSize = new System.Drawing.Size(59, 13);
            // 
            // spacerItem
            // 
            this.spacerItem.AllowHotTrack = false;
            this.spacerItem.CustomizationFormText = "emptySpaceItem1";
            this.spacerItem.Location = new System.Drawing.Point(0, 260);
            this.spacerItem.Name = "emptySpaceItem1";
            this.spacerItem.Size = new System.Drawing.Size(552, 271);
            this.spacerItem.Text = "emptySpaceItem1";
            this.spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // userFilterItem
            // 
            this.userFilterItem.Control = this.userFilterPanel;
            this.userFilterItem.CustomizationFormText = "User filter";
            this.userFilterItem.Location = new System.Drawing.Point(0, 208);
            this.userFilterItem.MaxSize = new System.Drawing.Size(0, 26);
            this.userFilterItem.MinSize = new System.Drawing.Size(192, 26);
            this.userFilterItem.Name = "userFilterItem";
            this.userFilterItem.Size = new System.Drawing.Size(552, 26);
            this.userFilterItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.userFilterItem.Text = "User filter:";
            this.userFilterItem.TextSize = new System.Drawing.Size(59, 13);
            // 
            // siteFilterItem
            // 
            this.siteFilterItem.Control = this.siteFilterPanel;
            this.siteFilterItem.CustomizationFormText = "Site filter";
            this.siteFilterItem.Location = new System.Drawing.Point(0, 234);
            this.siteFilterItem.MaxSize = new System.Drawing.Size(0, 26);
            this.siteFilterItem.MinSize = new System.Drawing.Size(192, 26);
            this.siteFilterItem.Name = "siteFilterItem";
            this.siteFilterItem.Size = new System.Drawing.Size(552, 26);
            this.siteFilterItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.siteFilterItem.Text = "Site filter:";
            this.siteFilterItem.TextSize = new System.Drawing.Size(59, 13);
            // 
            // eventsItem
            // 
            this.eventsItem.Control = this.eventTypePanel;
            this.eventsItem.CustomizationFormText = "Events:";
            this.eventsItem.Location = new System.Drawing.Point(0, 26);
            this.eventsItem.MaxSize = new System.Drawing.Size(0, 132);
            this.eventsItem.MinSize = new System.Drawing.Size(169, 132);
            this.eventsItem.Name = "eventsItem";
            this.eventsItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 5, 2, 2);
            this.eventsItem.Size = new System.Drawing.Size(552, 132);
            this.eventsItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.eventsItem.Text = "Events:";
            this.eventsItem.TextSize = new System.Drawing.Size(59, 13);
            // 
            // siteBindingSource
            // 
            this.siteBindingSource.DataMember = "Site";
            this.siteBindingSource.DataSource = this.configDataSet1;
            // 
            // configDataSet1
            // 
            this.configDataSet1.DataSetName = "ConfigDataSet";
            this.configDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.configDataSet1.TimestampingEnabled = false;
            // 
            // userBindingSource
            // 
            this.userBindingSource.DataMember = "User";
            this.userBindingSource.DataSource = this.configDataSet1;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.add);
            this.topPanel.Controls.Add(this.remove);
            this.topPanel.Controls.Add(this.copy);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(186, 23);
            this.topPanel.TabIndex = 0;
            // 
            // add
            // 
            this.add.Image = ((System.Drawing.Image)(resources.GetObject("add.Image")));
            this.add.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.add.Location = new System.Drawing.Point(3, 0);
            this.add.Name = "add";
            this.add.Size = new System.Drawing.Size(45, 20);
            this.add.TabIndex = 1;
            this.add.TabStop = true;
            this.add.Text = "Add";
            // The links are left-aligned: Mono draws a right-aligned link's text outside the label.
            this.add.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.add.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.add_LinkClicked);
            this.add.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // remove
            // 
            this.remove.Image = ((System.Drawing.Image)(resources.GetObject("remove.Image")));
            this.remove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.remove.Location = new System.Drawing.Point(54, 0);
            this.remove.Name = "remove";
            this.remove.Size = new System.Drawing.Size(64, 20);
            this.remove.TabIndex = 2;
            this.remove.TabStop = true;
            this.remove.Text = "Remove";
            this.remove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.remove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.remove_LinkClicked);
            this.remove.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // copy
            // 
            this.copy.Enabled = false;
            this.copy.Image = ((System.Drawing.Image)(resources.GetObject("copy.Image")));
            this.copy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.copy.Location = new System.Drawing.Point(124, 0);
            this.copy.Name = "copy";
            this.copy.Size = new System.Drawing.Size(49, 20);
            this.copy.TabIndex = 3;
            this.copy.TabStop = true;
            this.copy.Text = "Copy";
            this.copy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.copy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.copy_LinkClicked);
            this.copy.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.moveUp);
            this.bottomPanel.Controls.Add(this.moveDown);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 620);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(186, 22);
            this.bottomPanel.TabIndex = 10;
            // 
            // moveUp
            // 
            this.moveUp.Enabled = false;
            this.moveUp.Image = ((System.Drawing.Image)(resources.GetObject("moveUp.Image")));
            this.moveUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.moveUp.Location = new System.Drawing.Point(3, 0);
            this.moveUp.Name = "moveUp";
            this.moveUp.Size = new System.Drawing.Size(67, 20);
            this.moveUp.TabIndex = 5;
            this.moveUp.TabStop = true;
            this.moveUp.Text = "Move up";
            this.moveUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.moveUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.moveUp_LinkClicked);
            this.moveUp.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // moveDown
            // 
            this.moveDown.Enabled = false;
            this.moveDown.Image = ((System.Drawing.Image)(resources.GetObject("moveDown.Image")));
            this.moveDown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.moveDown.Location = new System.Drawing.Point(76, 0);
            this.moveDown.Name = "moveDown";
            this.moveDown.Size = new System.Drawing.Size(81, 20);
            this.moveDown.TabIndex = 6;
            this.moveDown.TabStop = true;
            this.moveDown.Text = "Move down";
            this.moveDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.moveDown.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.moveDown_LinkClicked);
            this.moveDown.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 603);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(534, 23);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // siteTableAdapter
            // 
            this.siteTableAdapter.ClearBeforeFill = true;
            // 
            // userTableAdapter
            // 
            this.userTableAdapter.ClearBeforeFill = true;
            // 
            // listSplit
            // 
            this.listSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.listSplit.Location = new System.Drawing.Point(0, 0);
            this.listSplit.Name = "listSplit";
            // 
            // listSplit.Panel1
            // 
            this.listSplit.Panel1.Controls.Add(this.triggerGrid);
            this.listSplit.Panel1.Controls.Add(this.bottomPanel);
            this.listSplit.Panel1.Controls.Add(this.topPanel);
            // 
            // listSplit.Panel2
            // 
            this.listSplit.Panel2.Controls.Add(this.helpSplit);
            this.listSplit.Size = new System.Drawing.Size(746, 642);
            this.listSplit.SplitterDistance = 186;
            this.listSplit.TabIndex = 38;
            // 
            // helpSplit
            // 
            this.helpSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.helpSplit.Location = new System.Drawing.Point(0, 0);
            this.helpSplit.Name = "helpSplit";
            this.helpSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // helpSplit.Panel1
            // 
            this.helpSplit.Panel1.Controls.Add(this.triggerPanel);
            // 
            // helpSplit.Panel2
            // 
            this.helpSplit.Panel2.Controls.Add(this.helpBrowser);
            this.helpSplit.Size = new System.Drawing.Size(556, 642);
            this.helpSplit.SplitterDistance = 535;
            this.helpSplit.TabIndex = 0;
            // 
            // eventMenu
            // 
            this.eventMenu.Name = "eventMenu";
            this.eventMenu.ShowImageMargin = false;
            this.eventMenu.Size = new System.Drawing.Size(36, 4);
            // 
            // macroMenu
            // 
            this.macroMenu.Name = "macroMenu";
            this.macroMenu.ShowImageMargin = false;
            this.macroMenu.Size = new System.Drawing.Size(36, 4);
            // 
            // TriggerViewBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listSplit);
            this.HelpBrowser = this.helpBrowser;
            this.Name = "TriggerViewBase";
            this.Size = new System.Drawing.Size(1336, 645);
            this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.OnViewOpening);
            this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.OnInterfaceSwitched);
            this.Load += new System.EventHandler(this.OnLoad);
            this.SizeChanged += new System.EventHandler(this.listSplit_SizeChanged);
            this.Resize += new System.EventHandler(this.TriggerViewBase_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.triggerGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.configBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enabledEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerPanel)).EndInit();
            this.triggerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eventTypePanel)).EndInit();
            this.eventTypePanel.ResumeLayout(false);
            this.eventPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uploadFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moveFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moveFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.login.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logout.Properties)).EndInit();
            this.timerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteStop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoBan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.certExpired.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clusterSyncFailed.Properties)).EndInit();
            this.siteFilterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.siteFilterInverse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteFilter.Properties)).EndInit();
            this.userFilterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userFilterInverse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userFilter.Properties)).EndInit();
            this.errorsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.onSuccess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onError.Properties)).EndInit();
            this.folderFilterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.folderFilterInverse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderFilterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userFilterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteFilterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.configDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.listSplit.Panel1.ResumeLayout(false);
            this.listSplit.Panel2.ResumeLayout(false);
            this.listSplit.ResumeLayout(false);
            this.helpSplit.Panel1.ResumeLayout(false);
            this.helpSplit.Panel2.ResumeLayout(false);
            this.helpSplit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// T1 is the macro text and T2 says whether to place it at the start of the text.
        /// </summary>
        internal delegate void MacroInsertHandler<T1, T2>(T1 t1, T2 t2);
    }

}
