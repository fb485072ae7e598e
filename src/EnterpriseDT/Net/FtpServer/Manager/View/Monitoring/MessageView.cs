/*
 * A user control that shows server log messages in a sortable, filterable grid. When started, it
 * registers handlers on the server link's log channel. Each arriving batch of messages is queued
 * under a lock, and a 200 ms timer drains the queue into a bound list. On the way in, messages are
 * filtered against the chosen display level, the number added per tick is capped, and the list
 * length is capped. The display-level combo is kept within the server's own log level, both when
 * the view is built and whenever the server row changes. Stop removes the channel handlers again
 * and runs when the view closes.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.Monitoring
{
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using EnterpriseDT.Net.FtpServer.Admin;
    using EnterpriseDT.Net.FtpServer.Manager.Utility;
    using EnterpriseDT.Net.FtpServer.Properties;
    using EnterpriseDT.Util;
    using EnterpriseDT.Util.Debug;
    using SessionState;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// A view of the log messages.
    /// </summary>
    public class MessageView : ViewBase
	{
        #region STATIC MEMBERS
        /// <summary>
        /// Indexes into imageList1 for the start/stop button; SetButton falls back to no image when
        /// the list holds too few images.
        /// </summary>
        private const int REFRESH_START_IMAGE_INDEX = 0;
        private const int REFRESH_STOP_IMAGE_INDEX = 2;
        /// <summary>
        /// Most messages added to the grid in one timer tick; accepted messages beyond this in the
        /// same tick are counted and dropped, not kept for later.
        /// </summary>
        private const int MAX_BUFFERING = 500;
        /// <summary>
        /// Cap on the bound list; the oldest row is removed before each add once this is reached.
        /// </summary>
        private const int MAX_MESSAGES = 1000;
        #endregion

        #region MEMBERS
        private Logger log = Logger.GetLogger("MessageView");

		private LogChannel logChannel;
        /// <summary>
        /// Batches handed over by HandleLogMessage and drained by HandleMessageTimerTick; both
        /// enqueue and dequeue lock on this queue.
        /// </summary>
        private Queue<LogMessage[]> messageQueue;
        private BindingList<LogMessage> messages;
        private bool isRunning;
        /// <summary>
        /// Most verbose level shown: a message is kept only when this level IsGreaterOrEqual its
        /// own level.
        /// </summary>
        private Level displayLevel;
        /// <summary>
        /// Running count of rows added since the last forced collection.
        /// </summary>
        private long messagesSinceCollect;
		#endregion

		#region CONSTRUCTION
		public MessageView()
		{
            messageQueue = new Queue<LogMessage[]>();
            messages = new BindingList<LogMessage>();

            InitializeComponent();

            // Must follow InitializeComponent, which binds the grid to messageBindingSource; this
            // rebinds it to the live list instead.
            gridControl1.DataSource = messages;

			// The images are missing (blank) when the image list is empty.
			imageLink1.Image = imageList1.Images.Count > REFRESH_START_IMAGE_INDEX ? imageList1.Images[REFRESH_START_IMAGE_INDEX] : null;

			if(AppState.ServerLink != null)
			{
				//register for log messages from server
                this.logChannel = AppState.ServerLink.LogChannel;

                //register for filter events
                this.messages.ListChanged += new ListChangedEventHandler(HandleMessagesChanged);
				
				//reset log level from server link
				AppState.ServerLink.GetConfig().MachineServerRow.Changed += new EventHandler(HandleServerRowChanged);
                // A server level of INFO and a saved view level of DEBUG satisfy the test below,
                // so the saved setting is lowered to INFO; an equal level is simply reassigned.
                Level serverLevel = Level.GetLevel(
                    LogLevelHelper.GetLogLevel(AppState.ServerLink.GetConfig().MachineServerRow.LogLevel));

                // If message level is set to OFF and the server level is not OFF, reset to the
                // current server level setting.
                Level messageLevel = Level.GetLevel(
                    LogLevelHelper.GetLogLevel(Settings.Default.MessageViewLogLevel));
                if (messageLevel.IsGreaterOrEqual(serverLevel))
                {
                    Settings.Default.MessageViewLogLevel
                        = AppState.ServerLink.GetConfig().MachineServerRow.LogLevel;
                }
			}

			//add the column list to the menu with the click handler
            GridColumn[] columns = new GridColumn[] { colCategory, colConnection, colUserName };
            // Filter-menu entries are built only for these three columns; each item's Tag holds
            // its column so OnFilterSelected can find it.
            foreach (GridColumn column in columns)
            {
                ToolStripMenuItem menuItem
                    = new ToolStripMenuItem(column.Caption, null, OnFilterSelected);
                menuItem.Tag = column;
                filterMenu.Items.Add(menuItem);
            }

            this.filterMenu.ShowImageMargin = false;
		}
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Gets or sets whether to show the 'open in window' button.
        /// </summary>
        public bool IsShowLogWindowButtonVisible
        {
            get { return this.showLogWindow.Visible; }
            set { this.showLogWindow.Visible = value; }
        }
        #endregion

        #region EVENTS HANDLING

        /// <summary>
        /// Seeds the display level from the combo's text each time the view opens, before any tick
        /// filters messages.
        /// </summary>
        private void HandleViewOpening(object sender, CancelEventArgs e)
        {
            this.displayLevel = EnterpriseDT.Util.Debug.Level.GetLevel(
                EnterpriseDT.Util.Debug.LogLevelHelper.GetLogLevel(this.logLevel.Text));
        }

        private void HandleViewClosing(object sender, CancelEventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Event fired when the filter menu is clicked to select a sort
        /// target.
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Event arguments</param>
        public void OnFilterSelected(object sender, EventArgs e)
        {
            // Scans only the rows the grid currently shows, stopping at the first non-empty value,
            // so that an empty filter popup is never opened.
            GridColumn column = ((ToolStripMenuItem)sender).Tag as GridColumn;
            // don't do anything if there are no values.
            bool valuesExist = false;
            for (int i = 0; i < this.messageGridView.RowCount; i++)
            {
                object value = this.messageGridView.GetRowCellValue(i, column);
                if ((value != null) && !"".Equals(value.ToString()))
                {
                    valuesExist = true;
                    break;
                }
            }

            if (valuesExist)
            {
                this.messageGridView.ShowFilterPopup(column);
            }
            else
            {
                MsgBox.Show(this, "This column has no values to filter on yet.",
                    "Can't Filter");
            }
        }

        /// <summary>
        /// Gets or sets the filter for the grid.
        /// </summary>
        public string Filter
        {
            get
            {
                return this.messageGridView.ActiveFilterString;
            }
            set
            {
                this.messageGridView.ActiveFilterString = value;
            }
        }
        #endregion
        #region METHODS
        /// <summary>
        /// Start the message view.
        /// </summary>
        public void Start()
        {
			//check if logging is turned on
            if (!this.logChannel.IsLoggingOn())
            {
                // With logging off, the button is disabled until HandleChannelStatusChanged sees
                // the channel reach Running and re-enables it as Pause.
                SetButton("Connecting...", false, false);
			}
			else
			{
                SetButton("Pause", true, false);
			}

            this.logChannel.AddStatusHandler(new EventHandler(HandleChannelStatusChanged));
            this.logChannel.AddMessageHandler(new LogMessageEventHandler(HandleLogMessage));
            this.isRunning = true;
            this.imageLink3.Enabled = true;
        }

        /// <summary>
        /// Stop the message view.
        /// </summary>
        public void Stop()
        {
            // Handlers are removed by passing new delegates for the same methods; this only
            // detaches them if the channel compares delegates by target and method.
            this.logChannel.RemoveMessageHandler(new LogMessageEventHandler(HandleLogMessage));
            this.logChannel.RemoveStatusHandler(new EventHandler(HandleChannelStatusChanged));
            this.isRunning = false;
            SetButton("Resume", true, true);
            this.imageLink3.Enabled = false;
        }


		private void btStartStop_Click(object sender, System.EventArgs e)
		{
			if (!this.isRunning)
			{
                Start();
			}
			else
			{
                Stop();
			}
		}

        /// <summary>
        /// Sets the start/stop link's caption and enabled state; isStart chooses image 0, otherwise
        /// image 2.
        /// </summary>
        private void SetButton(string caption, bool enabled, bool isStart)
		{
			imageLink1.Caption = caption;
			imageLink1.Enabled = enabled;
			int index = isStart
				? REFRESH_START_IMAGE_INDEX
				: REFRESH_STOP_IMAGE_INDEX;
			imageLink1.Image = imageList1.Images.Count > index ? imageList1.Images[index] : null;
		}

		/// <summary>
		/// A message has arrived over the log channel.
		/// </summary>
		/// <param name="sender">Sender of event</param>
		/// <param name="e">Event arguments</param>
		private void HandleLogMessage(object sender, LogMessageEventArgs e)
		{
            // Runs whenever the channel raises a batch; it only queues the array, so all grid
            // updates happen later on the timer tick.
            lock(this.messageQueue)
			{
                this.messageQueue.Enqueue(e.Messages);
			}
		}

		/// <summary>
		/// Uses a timer to process incoming log messages.
		/// </summary>
		/// <param name="sender">Sender of event</param>
		/// <param name="e">Event arguments</param>
        private void HandleMessageTimerTick(object sender, EventArgs e)
		{
            // Cheap early exit, taken without the lock, when nothing has arrived since the last
            // tick.
            if (this.messageQueue.Count == 0)
			{
				return;
			}

            // The timer is paused while a tick works so ticks cannot overlap; the finally block
            // always turns it back on, even after an exception.
            this.messageTimer.Enabled = false;
			int messageCount = 0;
            int msgBuffered = 0;

            try
			{
                lock(this.messageQueue)
				{ 
					// don't add all the messages if we have a lot of them.
                    while (this.messageQueue.Count > 0)
					{
						//dequeue all available messages
                        LogMessage[] messageArray = this.messageQueue.Dequeue();
						// Example: three queued batches of 400 accepted messages give 500 added
						// and 700 counted in msgBuffered for this tick.
						foreach (LogMessage m in messageArray) 
						{ 
							//only add if accepts level
                            if (this.displayLevel.IsGreaterOrEqual(m.LogLevel))
							{
								if (messageCount < MAX_BUFFERING)
								{
									//trim if too long
                                    if (this.messages.Count >= MAX_MESSAGES)
									{
                                        // Dropping the oldest row before adding keeps the list at
                                        // or below MAX_MESSAGES.
                                        this.messages.RemoveAt(
											0);
									}

									//add the message
                                    this.messages.Add(m);
									messageCount++;
								}
								else
								{
									msgBuffered++;
								}
							} 
						}
					}
					//if too many log messages
					if (msgBuffered > 0)
					{
                        // At least MAX_BUFFERING rows were added before any message was counted as
                        // omitted, so the list is not empty here. Removing one row makes room for
                        // the notice without going past the cap.
                        this.messages.RemoveAt(0);
                        LogMessage prevMsg = this.messages[this.messages.Count - 1];
                        // The grid sorts ascending by Timestamp, so one millisecond past the last
                        // added message puts the notice after it.
                        DateTime dt = prevMsg.Timestamp.AddMilliseconds(1);
                        this.messages.Add(new LogMessage(dt,  "INFO", "Log", "", 
                            "Too many messages to display" 
                            + " - omitting " + msgBuffered + ".  Recommend reducing Display Level."));
					} 

					// clean memory that can get used like crazy by this grid - ick.
                    this.messagesSinceCollect += messageCount;
                    // After more than 20000 rows have been added across ticks, a full collection
                    // is forced and the count starts again.
                    if (this.messagesSinceCollect > 20000)
					{ 
                        this.messagesSinceCollect = 0;
						GC.Collect(); 
					}
				}
			}
			catch(Exception ex)
			{
                this.log.Error(ex);
			} 
			finally
			{
				try
				{					
					//scroll the view to display new content
					if (messageCount > 0)
					{
                        // Only scrolls when this tick added rows, so a tick that adds nothing
                        // leaves the user's scroll position alone.
                        FocusLastRow();
					}
				}
				catch(Exception xe)
				{
                    this.log.Error(xe);
				}
				
				//allow processes to happen naturally
                this.messageTimer.Enabled = true;
			}
		}

        /// <summary>
        /// Turns the list index of the newest message into a grid row handle, so the row is found
        /// even when the grid sorts or filters rows differently from list order.
        /// </summary>
        private void FocusLastRow()
        {
            this.messageGridView.MakeRowVisible(
                 this.messageGridView.GetRowHandle(this.messages.Count - 1));
        }

        /// <summary>
        /// The status of the log channel has changed. We need to reset the button
        /// to a pause if it is running.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleChannelStatusChanged(object sender, EventArgs e)
        {
            // Passes isStart true, so the button shows image 0 here, whereas Start shows image 2
            // with the same caption.
            if (this.logChannel.Status == LogChannelStatus.Running)
            {
                SetButton("Pause", true, true);
            }
        }

		/// <summary>
		/// Sets the color of the row based on the log message serverity.
		/// </summary>
		/// <param name="sender">Sender of event.</param>
		/// <param name="e">Event arguments.</param>
		private void HandleRowStyle(object sender, RowStyleEventArgs e) 
		{	
			//fix weird first row bug
			if (e.RowHandle < 0)
			{
				// Negative handles do not map to list rows, so they keep their default appearance.
				return;
			}

			LogMessage message = messageGridView.GetRow(e.RowHandle) as LogMessage;
			if (message != null) 
			{ 
				e.Appearance.ForeColor = message.Color;
			} 
		}

        /// <summary>
        /// Enable the copy button when there are selected rows.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
            // Copy is only enabled while at least one row is selected.
            this.copy.Enabled = this.messageGridView.SelectedRowsCount > 0;
		}

        private void HandleMessagesChanged(object sender, ListChangedEventArgs e)
        {
            // Fires on every list change, including Clear, so Clear and Filter are enabled only
            // while rows exist; this also overrides what Start and Stop set on the filter link.
            this.clear.Enabled 
                = this.imageLink3.Enabled = this.messages.Count > 0;
        }

		/// <summary>
		/// Copy to clipboard.
		/// </summary>
		/// <param name="sender">Sender of event.</param>
		/// <param name="e">Event arguments.</param>
		private void HandleCopyClick(object sender, EventArgs e)
		{
            lock (this.messages)
			{
				StringBuilder buffer = new StringBuilder();
                // Selected row handles are mapped to data-source indexes because grid order can
                // differ from list order. Each message's Line is appended without any separator
                // added here.
                foreach (int selected in this.messageGridView.GetSelectedRows())
                {
                    LogMessage m = this.messages[
                        this.messageGridView.GetDataSourceRowIndex(selected)];
                    buffer.Append(m.Line);
                }

                Clipboard.SetText(buffer.ToString());
			}
		}

        private void showLogWindow_Click(object sender, EventArgs e)
        {
            AppState.MainForm.ShowMessageWindow();
        }

		/// <summary>
		/// Clear the grid.
		/// </summary>
		/// <param name="sender">Sender of event.</param>
		/// <param name="e">Event arguments.</param>
		private void HandleClearClick(object sender, EventArgs e)
		{
            this.messages.Clear();
		}

        private void HandleFilterClick(object sender, EventArgs e)
        {
            // Opens the column menu built in the constructor at the cursor; choosing an item calls
            // OnFilterSelected.
            this.filterMenu.Show(Control.MousePosition);
        }

        /// <summary>
        /// Hides the all filter on the drop down list.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleShowFilterPopupCheckedListBox(object sender, FilterPopupCheckedListBoxEventArgs e)
        {
            // Hides the select-all entry in the checked-list filter popups.
            e.CheckedComboBox.SelectAllItemVisible = false;
        }

        /// <summary>
        /// Check if server logging is off on the drop down, and alert the user.
        /// </summary>
        private void HandleLogLevelPopUp(object sender, CancelEventArgs e)
        {
            EnterpriseDT.Util.Debug.Level serverLevel = Level.GetLevel(
                    LogLevelHelper.GetLogLevel(AppState.ServerLink.GetConfig().MachineServerRow.LogLevel));

            // When the server's level is OFF, the popup is cancelled so no level can be chosen.
            if (serverLevel == EnterpriseDT.Util.Debug.Level.OFF)
            {
                MsgBox.Show(this, "Logging is currently turned off.  " 
                    + "You can reenable it by changing the server's logging level in the Diagnostics tab.",
                    "Logging is Off");
                e.Cancel = true;
                return;
            }

            // fixes bug where you couldn't put it below the server level previously set
            this.logLevel.Properties.Items.Clear();
            // The item list is rebuilt on every open and offers only levels up to the server's
            // own, so a server at INFO offers Error, Warning and Information.
            if (serverLevel.IsGreaterOrEqual(Level.ERROR))
            { 
                this.logLevel.Properties.Items.Add((LogLevel.Error).ToString()); 
            }

            if (serverLevel.IsGreaterOrEqual(Level.WARN))
            { 
                this.logLevel.Properties.Items.Add((LogLevel.Warning).ToString());  
            }

            if (serverLevel.IsGreaterOrEqual(Level.INFO))
            { 
                this.logLevel.Properties.Items.Add((LogLevel.Information).ToString()); 
            }

            if (serverLevel.IsGreaterOrEqual(Level.DEBUG))
            { 
                this.logLevel.Properties.Items.Add((LogLevel.Debug).ToString()); 
            }
        }

        /// <summary>
        /// If server logging level changes, update the log level on the screen
        /// and notify the user that messages will not get through with lessor levels.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleServerRowChanged(object sender, EventArgs e)
        {
            try
            {
                LogLevel serverLevel = LogLevelHelper.GetLogLevel(
                    AppState.ServerLink.GetConfig().MachineServerRow.LogLevel);

                EnterpriseDT.Util.Debug.Level serverDebugLevel
                    = EnterpriseDT.Util.Debug.Level.GetLevel(serverLevel);

                // Assigning EditValue raises EditValueChanged, so HandleLogLevelChanged then
                // updates displayLevel and adds a notice row. A display level at or above the
                // server's is lowered to the server level.
                if (this.displayLevel.IsGreaterOrEqual(serverDebugLevel))
                {
                    this.logLevel.EditValue = (serverLevel).ToString();
                }
                else if(this.displayLevel == EnterpriseDT.Util.Debug.Level.OFF 
                        && serverDebugLevel != EnterpriseDT.Util.Debug.Level.OFF)
                {
                    // if server level is no longer off, set the message log level
                    // to handle troubleshooting from off to anything.
                    this.logLevel.EditValue = (LogLevel.Error).ToString();
                }
            }
            catch (Exception err)
            {
                this.log.Error(err);
            }
        }

        /// <summary>
        /// Reparses the combo value, adds an INFO notice naming the new level, and refreshes the
        /// grid so row styles are recomputed.
        /// </summary>
        private void HandleLogLevelChanged(object sender, EventArgs e)
        {
            this.displayLevel = EnterpriseDT.Util.Debug.Level.GetLevel(
                EnterpriseDT.Util.Debug.LogLevelHelper.GetLogLevel(this.logLevel.EditValue.ToString()));
            lock (this.messages)
            {
                this.messages.Add(new LogMessage(
                    DateTime.Now, "INFO", "Log", "",
                    "Logging level set to " + this.displayLevel.GetLevel()));
            }
            this.messageGridView.RefreshData();
        }

       

        /// <summary>
        /// Shared hover/enter handler for many controls; it passes the control itself to
        /// SetHelpTopic.
        /// </summary>
        private void imageLink1_Click(object sender, EventArgs e)
        {
            SetHelpTopic(sender);
        }

        /// <summary>
        /// Passes the column under the cursor, which may be null when no column is hit.
        /// </summary>
        private void gridControl1_MouseMove(object sender, MouseEventArgs e)
        {
            // Set description banner for column.
            SetHelpTopic(this.messageGridView.CalcHitInfo(e.Location).Column);
        }
        #endregion

        #region CLEANUP
        /// <summary>
        /// The components container owns the timer, image list, filter menu and binding source, so
        /// disposing it releases all of them.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #endregion

        #region CODE
        #region WINDOWS FORM DESIGNER
        private System.Windows.Forms.Label level;
        private System.Windows.Forms.Timer messageTimer;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView messageGridView;
        private System.Windows.Forms.BindingSource messageBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colTimestamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colConnection;
        private DevExpress.XtraGrid.Columns.GridColumn colUserName;
        private DevExpress.XtraGrid.Columns.GridColumn colLevel;
        private System.Windows.Forms.Panel refreshPanel;
        private ImageLink imageLink1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colSource;
        private DevExpress.XtraGrid.Columns.GridColumn colIPAddress;
        private ImageLink copy;
        private ImageLink clear;
        private ImageLink imageLink3;
        private System.Windows.Forms.ContextMenuStrip filterMenu;
        private DevExpress.XtraEditors.ComboBoxEdit logLevel;
        private ImageLink showLogWindow;

        /// <summary>
        /// Initialise the component.
        /// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageView));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.messageBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.messageGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTimestamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIPAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConnection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSource = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.refreshPanel = new System.Windows.Forms.Panel();
            this.showLogWindow = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
            this.level = new System.Windows.Forms.Label();
            this.logLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.imageLink3 = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
            this.clear = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
            this.copy = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
            this.imageLink1 = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.filterMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.messageTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageGridView)).BeginInit();
            this.refreshPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logLevel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.messageBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 23);
            this.gridControl1.MainView = this.messageGridView;
            this.gridControl1.Name = "messageGrid";
            this.gridControl1.Size = new System.Drawing.Size(846, 337);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.messageGridView});
            this.gridControl1.MouseHover += new System.EventHandler(this.imageLink1_Click);
            // 
            // messageBindingSource
            // 
            this.messageBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Admin.LogMessage);
            // 
            // messageGridView
            // 
            this.messageGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTimestamp,
            this.colLevel,
            this.colIPAddress,
            this.colConnection,
            this.colUserName,
            this.colMessage,
            this.colSource,
            this.colCategory});
            this.messageGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.messageGridView.GridControl = this.gridControl1;
            this.messageGridView.Name = "messageGridView";
            this.messageGridView.OptionsBehavior.Editable = false;
            this.messageGridView.OptionsBehavior.ReadOnly = true;
            this.messageGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.messageGridView.OptionsSelection.MultiSelect = true;
            this.messageGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.messageGridView.OptionsView.ShowGroupPanel = false;
            this.messageGridView.OptionsView.ShowHorzLines = false;
            this.messageGridView.OptionsView.ShowIndicator = false;
            this.messageGridView.OptionsView.ShowVertLines = false;
            this.messageGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTimestamp, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.messageGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.HandleRowStyle);
            this.messageGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.HandleSelectionChanged);
            this.messageGridView.ShowFilterPopupCheckedListBox += new DevExpress.XtraGrid.Views.Grid.FilterPopupCheckedListBoxEventHandler(this.HandleShowFilterPopupCheckedListBox);
            this.messageGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseMove);
            // 
            // colTimestamp
            // 
            this.colTimestamp.Caption = "Time";
            this.colTimestamp.DisplayFormat.FormatString = "HH:mm:ss,fff";
            this.colTimestamp.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colTimestamp.FieldName = "Timestamp";
            this.colTimestamp.Name = "colTimestamp";
            this.colTimestamp.OptionsColumn.FixedWidth = true;
            this.colTimestamp.OptionsColumn.ReadOnly = true;
            this.colTimestamp.OptionsFilter.AllowFilter = false;
            this.colTimestamp.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.Date;
            this.colTimestamp.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.colTimestamp.Visible = true;
            this.colTimestamp.VisibleIndex = 0;
            this.colTimestamp.Width = 80;
            // 
            // colLevel
            // 
            this.colLevel.Caption = "Level";
            this.colLevel.FieldName = "Level";
            this.colLevel.Name = "colLevel";
            this.colLevel.OptionsColumn.FixedWidth = true;
            this.colLevel.OptionsFilter.AllowFilter = false;
            this.colLevel.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colLevel.Visible = true;
            this.colLevel.VisibleIndex = 1;
            this.colLevel.Width = 45;
            // 
            // colIPAddress
            // 
            this.colIPAddress.Caption = "IP Address";
            this.colIPAddress.FieldName = "IPAddress";
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.OptionsColumn.FixedWidth = true;
            this.colIPAddress.OptionsColumn.ReadOnly = true;
            this.colIPAddress.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colIPAddress.Visible = true;
            this.colIPAddress.VisibleIndex = 3;
            this.colIPAddress.Width = 95;
            // 
            // colConnection
            // 
            this.colConnection.AppearanceCell.Options.UseTextOptions = true;
            this.colConnection.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colConnection.AppearanceHeader.Options.UseTextOptions = true;
            this.colConnection.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colConnection.Caption = "Session";
            this.colConnection.FieldName = "Connection";
            this.colConnection.Name = "colConnection";
            this.colConnection.OptionsColumn.FixedWidth = true;
            this.colConnection.OptionsColumn.ReadOnly = true;
            this.colConnection.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colConnection.Visible = true;
            this.colConnection.VisibleIndex = 4;
            this.colConnection.Width = 50;
            // 
            // colUserName
            // 
            this.colUserName.Caption = "User";
            this.colUserName.FieldName = "UserName";
            this.colUserName.Name = "colUserName";
            this.colUserName.OptionsColumn.FixedWidth = true;
            this.colUserName.OptionsColumn.ReadOnly = true;
            this.colUserName.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colUserName.Visible = true;
            this.colUserName.VisibleIndex = 5;
            this.colUserName.Width = 60;
            // 
            // colMessage
            // 
            this.colMessage.Caption = "Message";
            this.colMessage.FieldName = "Message";
            this.colMessage.Name = "colMessage";
            this.colMessage.OptionsColumn.ReadOnly = true;
            this.colMessage.OptionsFilter.AllowFilter = false;
            this.colMessage.Visible = true;
            this.colMessage.VisibleIndex = 6;
            this.colMessage.Width = 439;
            // 
            // colSource
            // 
            this.colSource.Caption = "Source";
            this.colSource.FieldName = "Source";
            this.colSource.Name = "colSource";
            this.colSource.OptionsFilter.AllowFilter = false;
            this.colSource.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colSource.Width = 52;
            // 
            // colCategory
            // 
            this.colCategory.Caption = "Category";
            this.colCategory.FieldName = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.OptionsColumn.FixedWidth = true;
            this.colCategory.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colCategory.Visible = true;
            this.colCategory.VisibleIndex = 2;
            // 
            // refreshPanel
            // 
            this.refreshPanel.Controls.Add(this.showLogWindow);
            this.refreshPanel.Controls.Add(this.level);
            this.refreshPanel.Controls.Add(this.logLevel);
            this.refreshPanel.Controls.Add(this.imageLink3);
            this.refreshPanel.Controls.Add(this.clear);
            this.refreshPanel.Controls.Add(this.copy);
            this.refreshPanel.Controls.Add(this.imageLink1);
            this.refreshPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.refreshPanel.Location = new System.Drawing.Point(0, 0);
            this.refreshPanel.Name = "refreshPanel";
            this.refreshPanel.Size = new System.Drawing.Size(846, 23);
            this.refreshPanel.TabIndex = 7;
            // 
            // showLogWindow
            // 
            this.showLogWindow.Caption = "Open in window";
            this.showLogWindow.ForeColor = System.Drawing.Color.Blue;
            this.showLogWindow.Image = ((System.Drawing.Image)(resources.GetObject("showLogWindow.Image")));
            this.showLogWindow.Location = new System.Drawing.Point(505, 2);
            this.showLogWindow.Name = "showLogWindow";
            this.showLogWindow.Size = new System.Drawing.Size(99, 16);
            this.showLogWindow.TabIndex = 6;
            this.showLogWindow.Click += new System.EventHandler(this.showLogWindow_Click);
            // 
            // level
            // 
            this.level.AutoSize = true;
            this.level.Location = new System.Drawing.Point(98, 4);
            this.level.Name = "level";
            this.level.Size = new System.Drawing.Size(66, 13);
            this.level.TabIndex = 5;
            this.level.Text = "Display level";
            // 
            // logLevel
            // 
            this.logLevel.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "MessageViewLogLevel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.logLevel.EditValue = global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default.MessageViewLogLevel;
            this.logLevel.Location = new System.Drawing.Point(167, 1);
            this.logLevel.Name = "logLevel";
            this.logLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.logLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.logLevel.Size = new System.Drawing.Size(78, 20);
            this.logLevel.TabIndex = 4;
            this.logLevel.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.HandleLogLevelPopUp);
            this.logLevel.EditValueChanged += new System.EventHandler(this.HandleLogLevelChanged);
            this.logLevel.Enter += new System.EventHandler(this.imageLink1_Click);
            this.logLevel.MouseHover += new System.EventHandler(this.imageLink1_Click);
            // 
            // imageLink3
            // 
            this.imageLink3.Caption = "Filter";
            this.imageLink3.Enabled = false;
            this.imageLink3.ForeColor = System.Drawing.Color.Blue;
            this.imageLink3.Image = ((System.Drawing.Image)(resources.GetObject("filter.Image")));
            this.imageLink3.Location = new System.Drawing.Point(273, 2);
            this.imageLink3.Name = "filter";
            this.imageLink3.Size = new System.Drawing.Size(45, 16);
            this.imageLink3.TabIndex = 3;
            this.imageLink3.Click += new System.EventHandler(this.HandleFilterClick);
            this.imageLink3.MouseHover += new System.EventHandler(this.imageLink1_Click);
            // 
            // clear
            // 
            this.clear.Caption = "Clear";
            this.clear.Enabled = false;
            this.clear.ForeColor = System.Drawing.Color.Blue;
            this.clear.Image = ((System.Drawing.Image)(resources.GetObject("clear.Image")));
            this.clear.Location = new System.Drawing.Point(342, 2);
            this.clear.Name = "clear";
            this.clear.Size = new System.Drawing.Size(47, 16);
            this.clear.TabIndex = 2;
            this.clear.Click += new System.EventHandler(this.HandleClearClick);
            this.clear.MouseHover += new System.EventHandler(this.imageLink1_Click);
            // 
            // copy
            // 
            this.copy.Caption = "Copy to clipboard";
            this.copy.Enabled = false;
            this.copy.ForeColor = System.Drawing.Color.Blue;
            this.copy.Image = ((System.Drawing.Image)(resources.GetObject("copy.Image")));
            this.copy.Location = new System.Drawing.Point(394, 2);
            this.copy.Name = "copy";
            this.copy.Size = new System.Drawing.Size(105, 16);
            this.copy.TabIndex = 1;
            this.copy.Click += new System.EventHandler(this.HandleCopyClick);
            this.copy.MouseHover += new System.EventHandler(this.imageLink1_Click);
            // 
            // imageLink1
            // 
            this.imageLink1.Caption = "Show";
            this.imageLink1.ForeColor = System.Drawing.Color.Blue;
            this.imageLink1.Image = ((System.Drawing.Image)(resources.GetObject("startStop.Image")));
            this.imageLink1.Location = new System.Drawing.Point(3, 2);
            this.imageLink1.Name = "startStop";
            this.imageLink1.Size = new System.Drawing.Size(50, 16);
            this.imageLink1.TabIndex = 0;
            this.imageLink1.Click += new System.EventHandler(this.btStartStop_Click);
            this.imageLink1.MouseHover += new System.EventHandler(this.imageLink1_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // filterMenu
            // 
            this.filterMenu.Name = "filterMenu";
            this.filterMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // messageTimer
            // 
            this.messageTimer.Enabled = true;
            this.messageTimer.Interval = 200;
            this.messageTimer.Tick += new System.EventHandler(this.HandleMessageTimerTick);
            // 
            // MessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.refreshPanel);
            this.Name = "MessageView";
            this.Size = new System.Drawing.Size(846, 360);
            this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.HandleViewOpening);
            this.ViewClosing += new System.ComponentModel.CancelEventHandler(this.HandleViewClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageGridView)).EndInit();
            this.refreshPanel.ResumeLayout(false);
            this.refreshPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logLevel.Properties)).EndInit();
            this.ResumeLayout(false);

		}		


		#endregion
        #endregion
    }
}
