#region Using ...
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Collections.Specialized;
using EnterpriseDT.Net.Ftp;
using System.Drawing;
#endregion

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Component that display the messages on a FTP connection.
	/// </summary>
	[Obsolete("This component is no longer supported.")]
	[DefaultProperty("Connection")]
	public abstract class FTPMessageView : FTPControl
	{
		////////////////////////////////////////////////////////////////
		//                                                            //
		// Members                                                    //
		//                                                            //
		////////////////////////////////////////////////////////////////

		/// <summary>
		/// ListBox containing the messages.
		/// </summary>
		private System.Windows.Forms.ListBox messageListBox;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label warningLabel;

		/// <summary>
		/// Maximum number of messages to display.
		/// </summary>
		private int maxMessages = 2000;

		/// <summary>
		/// Activate autoscroll of message view.
		/// </summary>
		private bool autoScroll = true;

		/// <summary>
		/// Context menu shown on right-click.
		/// </summary>
		private ContextMenu menu;

		/// <summary>
		/// Menu-item for clear action.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemClear;

		/// <summary>
		/// Menu-item for copy action.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemCopy;

		/// <summary>
		/// Menu-item representing 'freeze'
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemFreeze;

		/// <summary>
		/// Menu-item representing 'select all'
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemSelectAll;

		/// <summary>
		/// Menu-item representing 'clear selection'
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemClearSelection;

		/// <summary>
		/// Hidden text-box used for copying to the clipboard.
		/// </summary>
		private System.Windows.Forms.TextBox clipboardTextBox;

		/// <summary>
		/// Delegate used to print messages on the GUI thread.
		/// </summary>
		private PrintMessageHandler printMessageMethod;

		/// <summary>
		/// Set while the freeze-state is being updated programmatically.
		/// </summary>
		private bool isUpdating;

		////////////////////////////////////////////////////////////////
		//                                                            //
		// Nested classes                                             //
		//                                                            //
		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Delegate used for async calls to print text.
		/// </summary>
		private delegate void PrintMessageHandler(string message);

		////////////////////////////////////////////////////////////////
		//                                                            //
		// Constructors                                               //
		//                                                            //
		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Initializes a new instance of the <see cref="FTPMessageView"/> class.
		/// </summary>
		public FTPMessageView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Prepare async message printer.
			printMessageMethod = new PrintMessageHandler(PrintMessage);
		}

		////////////////////////////////////////////////////////////////
		//                                                            //
		// Properties                                                 //
		//                                                            //
		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Determines whether or not to allow a shell-menu on right-click.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(true)]
		[Description("Allow context menu on right-click.")]
		public bool AllowContextMenu 
		{
			get {return allowContextMenu;}
			set {allowContextMenu = value;}
		}
		private bool allowContextMenu = true;

		/// <summary>
		/// ExFTPConnection instance for this component.
		/// </summary>
		[Category("Behavior")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The FTP connection whose messages should be displayed.")]
		public override ExFTPConnection Connection
		{
			get { return base.Connection; }
			set
			{
				// Reassigning the same connection is a no-op, so the Connecting handler is never
				// subscribed twice.
				if (Connection == value)
					return;

				//////////////////////////////////////////////////////////
				// If not in design-time - redirect event to connection //
				//////////////////////////////////////////////////////////
				if (!DesignMode)
				{
					//////////////////////////////////////////////////////
					// If there is already bound a FTPConnection - unreg//
					//////////////////////////////////////////////////////
					if (Connection != null)
					{
						// Detaches from the previous connection first, so it can no longer clear
						// this view.
						Connection.Connecting-= new FTPConnectionEventHandler(ftpConnection_Connecting);
					}

					///////////////////////////////////////////////////
					// Register event handler for the FTPConnection. //
					///////////////////////////////////////////////////
					if (value != null)
					{
						value.Connecting += new FTPConnectionEventHandler(ftpConnection_Connecting);
						value.ParentControl = this;

					}

				}

				///////////////////////////////////////////////////////
				// Set the internal variabel to the new FTPConnection. //
				///////////////////////////////////////////////////////
				base.Connection = value;
				// At design time the warning label is shown only while no connection is set.
				if (DesignMode)
				{
					warningLabel.Visible = Connection == null;
					warningLabel.BringToFront();
				}
			}
		}

		/// <summary>
		/// Controls whether or not messages are cleared when an FTP connection is opened.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(true)]
		[Description("Controls whether or not messages are cleared when an FTP connection is opened.")]
		public bool ClearOnReconnect
		{
			get { return clearOnReconnect; }
			set { clearOnReconnect = value; }
		}
		private	bool clearOnReconnect = true;

		/// <summary>
		/// Message buffer size in messages.
		/// Once this amount of messages has been printed, printing will
		/// continue and the oldest messages will be removed from buffer.
		/// Default value is 2000.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(2000)]
		[Description("Maximum number of messages what will be displayed.")]
		public int MaxMessages
		{
			get { return maxMessages; }
			// Values below 1 are clamped, so 0 or -5 become 1 and the list always keeps at least
			// the newest line.
			set { maxMessages = Math.Max(1, value); }
		}

		/// <summary>
		/// Controls whether or not the control will keep the latest line visible.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(true)]
		[Description("Determines whether or not the control will keep the latest line visible.")]
		public override bool AutoScroll
		{
			get { return autoScroll; }
			// Turning autoscroll on jumps straight to the newest line if nothing is selected.
			set { autoScroll = value; ScrollToLastLine();}
		}

		/// <summary>
		/// Returns all messages.
		/// </summary>
		[Browsable(false)]
		[Description("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StringCollection Messages
		{
			get
			{
				StringCollection c = new StringCollection();
				// Returns a snapshot copy, so changing the collection does not affect the list.
				foreach (string s in messageListBox.Items)
				{
					c.Add(s);
				}
				return c;
			}
		}

		/// <summary>
		/// Returns the selected messages.
		/// </summary>
		[Browsable(false)]
		[Description("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StringCollection SelectedMessages
		{
			get
			{
				StringCollection c = new StringCollection();
				foreach (string s in messageListBox.SelectedItems)
				{
					c.Add(s);
				}
				return c;
			}
		}

		/// <summary>
		/// Returns the selected messages.
		/// </summary>
		[Browsable(false)]
		[Description("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ListBox.SelectedIndexCollection SelectedIndices
		{
			// This is the ListBox's live collection, not a copy.
			get { return messageListBox.SelectedIndices; }
		}

		/// <summary>
		/// Gets ors sets the selected index.
		/// </summary>
		[Browsable(false)]
		[Description("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get { return messageListBox.SelectedIndex; }
			set { messageListBox.SelectedIndex = value; }
		}

		/// <summary>
		/// Gets ors sets the selected message.
		/// </summary>
		[Browsable(false)]
		[Description("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedMessage
		{
			// Returns null when nothing is selected.
			get { return (string)messageListBox.SelectedItem; }
			set { messageListBox.SelectedItem = value; }
		}

		/// <summary>
		/// Gets ors sets whether or not to enable a horizontal scrollbar
		/// </summary>
		[DefaultValue(false)]
		[Description("")]
		[Category("")]
		public bool HorizontalScrollbar
		{
			get {return messageListBox.HorizontalScrollbar;}
			set {messageListBox.HorizontalScrollbar = value;}
		}

		/// <summary>
		/// Gets ors sets the ItemHeight.
		/// </summary>
		[DefaultValue(13)]
		[Category("")]
		[Description("")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public virtual int ItemHeight
		{
			get {return messageListBox.ItemHeight;}
			set {messageListBox.ItemHeight = value;}
		}

		/// <summary>
		/// Gets ors sets the selection mode
		/// </summary>
		[DefaultValue(SelectionMode.MultiExtended)]
		[Category("")]
		[Description("")]
		public virtual SelectionMode SelectionMode
		{
			get {return messageListBox.SelectionMode;}
			set {messageListBox.SelectionMode = value;}
		}

		/// <summary>
		/// The text content of this controls is the selected message
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override string Text
		{
			// Text maps to the selected message, empty with no selection.
			get {return SelectedMessage ?? string.Empty;}
			set {SelectedMessage = value;}
		}

		/// <summary>
		/// Gets or sets the top index.
		/// </summary>
		[Browsable(false)]
		[Description("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int TopIndex
		{
			get { return messageListBox.TopIndex; }
			set { messageListBox.TopIndex = value;}
		}

		/// <summary>
		/// Context-menu shown when right-clicking on control.
		/// </summary>
		[Description("Context menu shown on right-click.")]
		[Category("Components")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ContextMenu Menu
		{
			get { return menu; }
		}

		/// <summary>
		/// The menu-item that represents the clear-action.
		/// </summary>
		[Category("Components")]
		[Description("Menu-item representing clear.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuItem MenuItemUpload
		{
			get { return menuItemClear; }
		}

		/// <summary>
		/// The menu-item that represents the copy-action.
		/// </summary>
		[Category("Components")]
		[Description("Menu-item representing copy.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuItem MenuItemDownload
		{
			get { return menuItemCopy; }
		}

		/// <summary>
		/// The menu-item that represents the Freeze-action.
		/// </summary>
		[Category("Components")]
		[Description("Menu-item representing 'freeze'.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuItem MenuItemFreeze
		{
			get { return menuItemFreeze; }
		}

		/// <summary>
		/// The menu-item that represents the Select-All-action.
		/// </summary>
		[Category("Components")]
		[Description("Menu-item representing 'select all'.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuItem MenuItemSelectAll
		{
			get { return menuItemSelectAll; }
		}

		/// <summary>
		/// The menu-item that represents the Clear-Selection-action.
		/// </summary>
		[Category("Components")]
		[Description("Menu-item representing 'clear selection'.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuItem MenuItemClearSelection
		{
			get { return menuItemClearSelection; }
		}

		//////////////////////////////////////////////////////////////////////////
		//																		//
		// Methods																//
		//																		//
		//////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Disposes of all resources associated with this FTPMessageView instance.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Assigning null detaches the Connecting handler outside design mode, so the
				// connection no longer calls into the disposed view.
				if(Connection != null)	
					Connection = null;

			}
			base.Dispose(disposing);
		}

		///<summary>
		/// Creates all the components
		/// </summary>
		private void InitializeComponent()
		{
			this.messageListBox = new System.Windows.Forms.ListBox();
			warningLabel = new System.Windows.Forms.Label();

			this.menu = new ContextMenu();
			this.menuItemClear = new MenuItem();
			this.menuItemCopy = new MenuItem();
			this.menuItemFreeze = new MenuItem();
			this.menuItemSelectAll = new MenuItem();
			this.menuItemClearSelection = new MenuItem();

			this.clipboardTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
		
			// Message list-box
			this.messageListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.messageListBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.messageListBox.HorizontalScrollbar = true;
			this.messageListBox.IntegralHeight = false;
			this.messageListBox.ItemHeight = 14;
			this.messageListBox.Location = new System.Drawing.Point(0, 0);
			this.messageListBox.Name = "messageListBox";
			this.messageListBox.ScrollAlwaysVisible = true;
			this.messageListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.messageListBox.Size = new System.Drawing.Size(328, 96);
			this.messageListBox.TabIndex = 7;
			this.messageListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.messageListBox_MouseUp);

			// Warning label
			this.warningLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.warningLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.warningLabel.ForeColor = System.Drawing.Color.Red;
			this.warningLabel.Location = new System.Drawing.Point(0, 0);
			this.warningLabel.Name = "warningLabel";
			this.warningLabel.Size = new System.Drawing.Size(328, 16);
			this.warningLabel.TabIndex = 8;
			this.warningLabel.Text = "FTP Connection property not set";
			this.warningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.warningLabel.Visible = false;

			// Context-menu for list-box
			this.menu.MenuItems.AddRange(new MenuItem[] {this.menuItemClear,
			this.menuItemCopy,this.menuItemSelectAll,this.menuItemClearSelection,this.menuItemFreeze});

			this.menuItemClear.Index = 0;
			this.menuItemClear.Text = "C&lear";
			this.menuItemClear.Click+=new EventHandler(menuItemClear_Click);

			this.menuItemCopy.Index = 1;
			this.menuItemCopy.Text = "&Copy";
			this.menuItemCopy.Click+=new EventHandler(menuItemCopy_Click);

			this.menuItemFreeze.Index = 2;
			this.menuItemFreeze.Text = "&Freeze";
			this.menuItemFreeze.Click+=new EventHandler(menuItemFreeze_Click);

			this.menuItemSelectAll.Index = 3;
			this.menuItemSelectAll.Text = "Select &All";
			this.menuItemSelectAll.Click+=new EventHandler(menuItemSelectAll_Click);

			this.menuItemClearSelection.Index = 4;
			this.menuItemClearSelection.Text = "Clear &Selection";
			this.menuItemClearSelection.Click+=new EventHandler(menuItemClearSelection_Click);

			// HTextBox for copying to/from clipboard
			this.clipboardTextBox.Location = new System.Drawing.Point(112, 40);
			this.clipboardTextBox.Multiline = true;
			this.clipboardTextBox.Name = "clipboardTextBox";
			this.clipboardTextBox.TabIndex = 9;
			this.clipboardTextBox.Text = "";

			// Add warning and message list-box to control
			this.Controls.Add(this.warningLabel);
			this.Controls.Add(this.messageListBox);
			this.Controls.Add(this.clipboardTextBox);
			
			// This control and its main controls
			this.Name = "FTPMessageView";
			this.Size = new System.Drawing.Size(328, 96);
			this.VisibleChanged +=new EventHandler(FTPMessageView_VisibleChanged);
			this.Load += new EventHandler(FTPMessageView_Load);
			
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Called when instance of a FTPConnection is connecting to an FTP Connection.
		/// </summary>
		private void ftpConnection_Connecting(object sender, FTPConnectionEventArgs e)
		{
			// Connecting can be raised off the GUI thread. In that case Clear is posted with
			// BeginInvoke and runs later, after any GUI calls queued before it.
			if (clearOnReconnect)
			{
				// Clear messages if we're on the GUI thread
				if(e.IsGuiThread)
					Clear();
				else
					this.BeginInvoke(new MethodInvoker(Clear));
			}
		}

		/// <summary>
		/// Called when control is initialized, or on when value
		/// of Connection, property is assigned.
		/// </summary>
		private void FTPMessageView_Load(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				warningLabel.Visible = Connection == null;

				// Check for control on super-form
				if (Container != null && Connection == null)
				{
					// At design time the first ExFTPConnection in the container is bound
					// automatically, and any others are ignored.
					foreach (object o in Container.Components)
					{
						if (o is ExFTPConnection)
						{
							Connection = (ExFTPConnection) o;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Ensures in autoscroll is enabled that we always view latest message.
		/// </summary>
		private void FTPMessageView_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				// Catches up on scrolling that happened while the control was hidden.
				ScrollToLastLine();
			}
		}

		/// <summary>
		/// Called when the clear-menu-item is clicked.
		/// Clears all messages.
		/// </summary>
		private void menuItemClear_Click(object sender, System.EventArgs e)
		{
			Clear();
		}

		/// <summary>
		/// Called when the copy-menu-item is clicked.
		/// Copies all messages to clipboard.
		/// </summary>
		private void menuItemCopy_Click(object sender, System.EventArgs e)
		{
			Copy();
		}

		/// <summary>
		/// Called when the freeze-menu-item is clicked.
		/// Freezes and unfreezes message-view.
		/// </summary>
		private void menuItemFreeze_Click(object sender, System.EventArgs e)
		{
			// The menu toggles freeze only when no programmatic update is in progress.
			if (!isUpdating)
				menuItemFreeze.Checked = !menuItemFreeze.Checked;
		}

		/// <summary>
		/// Called when the select-all-menu-item is clicked.
		/// Selects all items.
		/// </summary>
		private void menuItemSelectAll_Click(object sender, System.EventArgs e)
		{
			SelectAll();
		}

		/// <summary>
		/// Called when the clear-selection-menu-item is clicked.
		/// Clears the selection.
		/// </summary>
		private void menuItemClearSelection_Click(object sender, System.EventArgs e)
		{
			ClearSelection();
		}

		/// <summary>
		/// Called when mouse button is released over message-box.
		/// </summary>
		private void messageListBox_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && AllowContextMenu)
			{
				// Enable or disable context-menu depending on message status.
				menuItemCopy.Enabled = menuItemClear.Enabled = messageListBox.Items.Count > 0;

				// Show context-menu
				menu.Show(messageListBox, new Point(e.X, e.Y));
			}
			else
			{
				// A left click, or a right click when the menu is disallowed, resyncs freeze with
				// the new selection. Clicking a line therefore stops new messages from appearing.
				RelayoutFreezeState();
			}
		}

		/// <summary>
		/// Clears all messages.
		/// </summary>
		public void Clear()
		{
			messageListBox.Items.Clear();
		}

		/// <summary>
		/// Copies all messages to clipboard.
		/// </summary>
		public void Copy()
		{
			StringBuilder sb = new StringBuilder();
			// Copies the selected lines if there are any, otherwise every line. Each line ends
			// with CRLF, including the last, so "A" and "B" give "A\r\nB\r\n".
			foreach (string s in messageListBox.SelectedItems.Count > 0 ? messageListBox.SelectedItems : (ICollection)messageListBox.Items)
			{
				sb.Append(s).Append("\r\n");
			}
			// The text is put in the text box and fully selected, and TextBox.Copy sends that
			// selection to the clipboard, replacing what was there.
			clipboardTextBox.Text = sb.ToString();
			clipboardTextBox.SelectAll();
			clipboardTextBox.Copy();
		}

		/// <summary>
		/// Turn selection on or off
		/// </summary>
		public void SetSelection(int index, bool select)
		{
			// The index must lie within the current item range. The freeze state then follows the
			// new selection.
			messageListBox.SetSelected(index, select);
			RelayoutFreezeState();
		}

		/// <summary>
		/// Selects all items.
		/// </summary>
		public void SelectAll()
		{
			// SetSelected throws when SelectionMode is None. Selecting every line also freezes the
			// view through RelayoutFreezeState.
			for (int i = 0; i < messageListBox.Items.Count; i++)
				messageListBox.SetSelected(i, true);

			RelayoutFreezeState();
		}

		/// <summary>
		/// Clears selection
		/// </summary>
		public void ClearSelection()
		{
			// Emptying the selection unfreezes the view. Scrolling to the bottom resumes only with
			// the next printed message or visibility change.
			for (int i = 0; i < messageListBox.Items.Count; i++)
				messageListBox.SetSelected(i, false);

			RelayoutFreezeState();
		}

		/// <summary>
		/// Freezes message-view.
		/// </summary>
		public void Freeze()
		{
			try
			{
				// A later selection change or mouse-up overrides this through RelayoutFreezeState.
				isUpdating = true;
				menuItemFreeze.Checked = true;
			}
			finally
			{
				isUpdating = false;
			}
		}

		/// <summary>
		/// Unfreezes message-view.
		/// </summary>
		public void Unfreeze()
		{
			try
			{
				isUpdating = true;
				menuItemFreeze.Checked = false;
			}
			finally
			{
				isUpdating = false;
			}
		}

		// Print single message to control. Note that this method may be invoked on
		// a none GUI thread. For that reason we use BeginInvoke to show messages.
		protected void PrintMessage(string message)
		{
			// While frozen, incoming messages are discarded rather than buffered, so unfreezing
			// does not bring back lines that arrived in between.
			if (menuItemFreeze.Checked)
				return;

			// BeginInvoke queues the call on the GUI thread and returns at once, so the calling
			// thread does not wait for the list to update.
			if (InvokeRequired)
			{
				BeginInvoke(printMessageMethod, new object[] {message});
			}
			else
			{
				Print(message);
			}
		}

		// Prints text to control.
		private void Print(string message)
		{
			// Carriage returns are dropped and the text is split on line feeds, so
			// "A\r\n\r\nB\r\n" becomes the two items "A" and "B". Blank lines and the empty piece
			// after a trailing newline are never added.
			message = message.Replace("\r", "");
			foreach (string s in message.Split('\n'))
			{
				if (s.Length > 0)
					messageListBox.Items.Add(s);
			}

			// Enforce message buffer size.
			while (messageListBox.Items.Count > maxMessages)
			{
				messageListBox.Items.RemoveAt(0);
			}

			// Check for autoscroll
			ScrollToLastLine();
		}

		// If autoscroll is activ and nothing is selected, scroll to 
		// bottom of message box.
		private void ScrollToLastLine()
		{
			// Scrolls only while nothing is selected, so a selected line stays in view. Setting
			// TopIndex to the last index makes the ListBox show the newest line at or near the
			// bottom. The Count check keeps TopIndex from being set to -1 on an empty list.
			if (autoScroll && SelectedIndices.Count == 0 && messageListBox.Items.Count > 0)
				messageListBox.TopIndex = messageListBox.Items.Count - 1;
		}

		// Updates the freeze-property to match that of the selection
		private void RelayoutFreezeState()
		{
			try
			{
				isUpdating = true;
				// Freeze is tied to the selection. Selecting any line freezes the view, and an
				// empty selection unfreezes it. The flag makes menuItemFreeze_Click ignore clicks
				// during the update, and finally resets the flag even if the assignment throws.
				menuItemFreeze.Checked = SelectedIndices.Count > 0;
			}
			finally
			{
				isUpdating = false;
			}
		}

		////////////////////////////////////////////////////////////////
		//																//
		// IFTPComponent IMPLEMENTATION									//
		//																//
		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Links a component to this communication control.
		/// </summary>
		/// <param name="component"></param>
		public override void LinkComponent(IFTPComponent component)
		{
			// Components other than ExFTPConnection are ignored.
			if (component is ExFTPConnection)
				Connection = (ExFTPConnection)component;
		}
	}
}
