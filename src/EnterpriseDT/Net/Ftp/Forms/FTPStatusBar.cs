using System;
using System.Text;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Timers;
using System.Drawing;
using System.IO;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net.FtpServer.Utility;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Implements a status bar that can act as a transfer monitor for an ExFTPConnection.
	/// </summary>
	[ DefaultProperty( "Connection" ), ToolboxBitmap( typeof( FTPStatusBar ) ) ]
	[ Obsolete( "This component is no longer supported." ) ]
	public class FTPStatusBar : FTPControl
	{
		#region Class variables
		/// <summary>
		/// Contains component designer variables.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Logger log = Logger.GetLogger( "FTPStatusBar" );

		private bool			m_visibleWhenIdle 			= true;
		private ButtonState	_buttonState					= ButtonState.Inactive;
		/// <summary>
		/// True while the current transfer is a download, false for an upload.
		/// </summary>
		private bool			isDownload;

		/// <summary>
		/// Time history of the transfer.
		/// </summary>
		private Queue			samples = new Queue();

		/// <summary>
		/// Time the current transfer started.
		/// </summary>
		private DateTime		startTime = DateTime.MinValue;

		private bool			transferVisibleWhenIdle = false;
		private bool			speedVisible 			= true;
		private bool			sizeVisible 			= true;
		private bool			transferVisible 		= true;

		private Panel			transferPanel;
		private ProgressBar		progressBar;
		private Button			stopButton;
		private Label			timeLeftLabel;
		private Label			percentageLabel;
		private Label			speedLabel;
		private Label			statusLabel;
		private Label			sizeLabel;

		/// <summary>
		/// Smoothed transfer rate in bytes per second.
		/// </summary>
		private double			transferRate;

		/// <summary>
		/// Last time action occurred.
		/// </summary>
		private DateTime		lastActionTime = DateTime.MinValue;

		/// <summary>
		/// This stays -1 until a transfer begins; any negative size is treated as unknown.
		/// </summary>
		private long			taskByteCountTotal = -1;
		private bool			timeLeftVisible = true;
		private bool			percentageVisible = true;
		private string			errorText = "FTP Connection property not set";
		private Messages		userMessages = new Messages();
		private int				taskId = -1;
		
		#endregion
	
		/// <summary>
		/// Constructor. Initializes class variables and UI design.
		/// </summary>
		public FTPStatusBar()
		{
			// Initialise visual design and components
			InitializeComponent();

			// Set the current _state
			_buttonState = ButtonState.Inactive;

			// Update texts
			errorText = StatusText;

			statusLabel.AutoEllipsis = true;
		}

		/// <summary>
		/// Dispose of all used resources.
		/// </summary>
		/// <param name="disposing">True if they are to be disposed, false otherwise.</param>
		protected override void Dispose( bool disposing )
		{
			// Setting Connection to null goes through its setter, which detaches this control's
			// handlers from the connection.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			
				// Remove all event handlers
				if (Connection != null)
					Connection = null;
			}
			base.Dispose( disposing );
		}
	
		/// <summary>
		/// Initialise UI components and layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.transferPanel = new Panel();
			this.statusLabel = new System.Windows.Forms.Label();
			this.sizeLabel = new System.Windows.Forms.Label();
			this.speedLabel = new System.Windows.Forms.Label();
			this.percentageLabel = new System.Windows.Forms.Label();
			this.timeLeftLabel = new System.Windows.Forms.Label();
			this.stopButton = new System.Windows.Forms.Button();
			this.progressBar = new ProgressBar();
			this.transferPanel.SuspendLayout();
			SuspendLayout();
			
			// transferPanel
			this.transferPanel.Controls.Add( this.progressBar);
			this.transferPanel.Controls.Add( this.stopButton );
			this.transferPanel.Controls.Add( this.timeLeftLabel );
			this.transferPanel.Controls.Add( this.percentageLabel );
			this.transferPanel.Controls.Add( this.speedLabel );
			this.transferPanel.Controls.Add( this.sizeLabel );
			this.transferPanel.Dock = DockStyle.Right;
			this.transferPanel.Location = new System.Drawing.Point( 210, 0 );
			this.transferPanel.Name = "transferPanel";
			this.transferPanel.Size = new System.Drawing.Size( 332, 16 );
			this.transferPanel.TabIndex = 17;
			
			// statusLabel
			this.statusLabel.BackColor = System.Drawing.SystemColors.Control;
			this.statusLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusLabel.Location = new System.Drawing.Point(0, 0);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(154, 16);
			this.statusLabel.TabIndex = 19;
			this.statusLabel.Text = "FTPConnection property not set.";
			
			// sizeLabel
			this.sizeLabel.BackColor = System.Drawing.SystemColors.Control;
			this.sizeLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.sizeLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.sizeLabel.Location = new System.Drawing.Point(0, 0);
			this.sizeLabel.Name = "sizeLabel";
			this.sizeLabel.Size = new System.Drawing.Size(56, 16);
			this.sizeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.sizeLabel.TabIndex = 18;
			
			// speedLabel
			this.speedLabel.BackColor = System.Drawing.SystemColors.Control;
			this.speedLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.speedLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.speedLabel.Location = new System.Drawing.Point(0, 0);
			this.speedLabel.Name = "speedLabel";
			this.speedLabel.Size = new System.Drawing.Size(66, 16);
			this.speedLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.speedLabel.TabIndex = 20;

			// percentageLabel
			this.percentageLabel.BackColor = System.Drawing.SystemColors.Control;
			this.percentageLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.percentageLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.percentageLabel.Location = new System.Drawing.Point(66, 0);
			this.percentageLabel.Name = "percentageLabel";
			this.percentageLabel.Size = new System.Drawing.Size(35, 16);
			this.percentageLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.percentageLabel.TabIndex = 21;
			this.percentageLabel.Text = "0%";
			
			// timeLeftLabel
			this.timeLeftLabel.BackColor = System.Drawing.SystemColors.Control;
			this.timeLeftLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.timeLeftLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.timeLeftLabel.Location = new System.Drawing.Point(101, 0);
			this.timeLeftLabel.Name = "timeLeftLabel";
			this.timeLeftLabel.Size = new System.Drawing.Size(59, 16);
			this.timeLeftLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.timeLeftLabel.TabIndex = 22;
			this.timeLeftLabel.Text = "00:00:00";

			// stopButton
			this.stopButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.stopButton.Location = new System.Drawing.Point(160, 0);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(17, 16);
			this.stopButton.TabIndex = 23;
			this.stopButton.Click += new EventHandler(stopButton_Click );
			this.stopButton.Paint += new PaintEventHandler(stopButton_Paint );
			this.stopButton.MouseDown  += new MouseEventHandler(stopButton_MouseDown );
			this.stopButton.MouseUp  += new MouseEventHandler(stopButton_MouseUp );
			this.stopButton.MouseLeave += new EventHandler(stopButton_MouseLeave);
			
			// progressBar
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBar.Location = new System.Drawing.Point(177, 0);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(155, 16);
			this.progressBar.TabIndex = 24;
				
			// Add the status and transferPanel to the Control's own collection
			this.Controls.Add(this.statusLabel);
			this.Controls.Add( this.transferPanel );

			// FTPStatusBar
			Dock = DockStyle.Bottom;
			Name = "FTPStatusBar";
			this.Size = new Size( 500, 16 );

			// Hook up the load event handler
			this.Load += new EventHandler( FTPStatusBar_Load );
			this.transferPanel.ResumeLayout(false);
			ResumeLayout(false);

		}

		#region Properties

		/// <summary>
		/// Indicates the Panel containing the Transfer progress fields of this status bar.
		/// </summary>
		[
		Category( "Components" ),
		Description( "Contains TimeLeftLabel, PercentageLabel, SpeedLabel, StopButton and ProgressBar." ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Panel TransferPanel
		{
			get { return transferPanel; }
		}

		/// <summary>
		/// Indicates the ProgressBar showing the completion progress of the current file-transfer.
		/// </summary>
		[
		Category( "Components" ),
		Description( "ProgressBar showing how much of the current transfer is complete."),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public ProgressBar ProgressBar
		{
			get { return progressBar; }
		}

		/// <summary>
		/// Indicates the Button responsible for cancelling the current file-transfer.
		/// </summary>
		[
		Category( "Components" ),
		Description( "Button that allows the user to interrupt the current transfer." ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Button StopButton
		{
			get { return stopButton; }
		}

		/// <summary>
		/// Indicates the Label showing the estimate completion time of the current file-transfer.
		/// </summary>
		[
		Category( "Components" ),
		Description( "Label showing the estimate time left for the current transfer." ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Label TimeLeftLabel
		{
			get { return timeLeftLabel; }
		}

		/// <summary>
		/// Indicates the Label showing the percentage-completion of the current file-transfer.
		/// </summary>
		[
		Category( "Components" ),
		Description( "Label showing the percentage of completion of the current transfer." ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Label PercentageLabel
		{
			get { return percentageLabel; }
		}

		/// <summary>
		/// Indicates the Label showing the speed of the current file-transfer.
		/// </summary>
		[
		Category( "Components" ),
		Description( "Label showing the approximate current transfer speed." ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Label SpeedLabel
		{
			get { return speedLabel; }
		}

		/// <summary>
		/// Indicates the Label showing the current status of the selected file or transfer.
		/// </summary>
		[
		Category( "Components" ),
		Description( "Label showing various status messages."),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Label StatusLabel
		{
			get { return statusLabel; }
		}

		/// <summary>
		/// Indicates the Label showing the size of the current file.
		/// </summary>
		[
		Category( "Components" ),
		Description( "Label showing the size of the currently selected file." ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public Label FileSizeLabel
		{
			get { return sizeLabel; }
		}

		/// <summary>
		///		Hidden from the designer.
		/// </summary>
		[
		Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )
		]
		public override Image BackgroundImage
		{

			get { return base.BackgroundImage; }
			set{ base.BackgroundImage = value; }

		}

		/// <summary>
		///		Hidden from the designer.
		/// </summary>
		[
		Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )
		]
		public override string Text
		{

			get { return base.Text; }
			set{ base.Text = value; }

		}

		/// <summary>
		/// Text shown in the status label. Setting it updates the label
		/// in the GUI thread.
		/// </summary>
		private string StatusText
		{
			get { return statusLabel.Text; }
			set
			{
				// The assignment goes through RunGUI, so the label is changed on the GUI thread
				// whichever thread sets this property.
				RunGUI
				(
					new Runner
					(
						delegate
						{
							statusLabel.Text = value;
						}
					)
				);
			}
		}

		/// <summary>
		/// The connection indicator text
		/// </summary>
		private string ConnectionText
		{
			get
			{
				return string.Format( "{0}:{1} {2}", Connection.ServerAddress, Connection.ServerPort, Connection.ServerDirectory );
			}
		}

		/// <summary>
		/// Docking position of the status bar; left and right are not allowed.
		/// </summary>
		[DefaultValue( DockStyle.Bottom ),
		Localizable( true )]
		public override DockStyle Dock
		{

			get { return base.Dock; }
			set{
				// Only Top, Bottom, Fill or None are accepted; docking left or right throws
				// ApplicationException.
				if ( value == DockStyle.Left || value == DockStyle.Right ) throw
					new ApplicationException( "" + this.GetType().Name +
					" cannot be docked left or right." );
				base.Dock = value;
			}
		}

		/// <summary>
		/// Sets or returns the FTPConnection object that the status bar is associated with.
		/// This implementation will automatically register a listener on the connection to
		/// update itself.
		/// </summary>
		[
		Category( "Behavior" ),
		Description( "FTP connection for which to show status information." )
		]
		public override ExFTPConnection Connection
		{
			get { return base.Connection; }
			set
			{
				// Handlers are detached from the old connection before base.Connection changes,
				// because RemoveEventHandlers reads the current Connection. In design mode no
				// handlers are attached, and only the status text shows whether a connection is
				// set.
				if ( base.Connection != value )
				{
					// Deassociate with current connection
					if ( !DesignMode )
					{
						if ( Connection != null ) RemoveEventHandlers();
						if ( value != null ) AddEventHandlers( value );
					}
					base.Connection = value;

					if ( DesignMode )
						statusLabel.Text = (Connection != null) ? "" : errorText;
				}
			}
		}

		/// <summary>
		/// Determines whether or not the status bar should be visible when not in use.
		/// </summary>
		[
		Category( "Behavior" ),
		Description( "Controls whether or not the status-bar will be shown when no transfers are taking place." ),
		DefaultValue( true )
		]
		public bool VisibleWhenIdle
		{
			get { return m_visibleWhenIdle; }
			set { m_visibleWhenIdle = value; }
		}

		/// <summary>
		/// Determines whether or not the transfer progress-banner should be visible when not in use.
		/// </summary>
		[
		Category( "Behavior" ),
		Description( "Controls whether or not the transfer-specific section of the status-bar will be shown when no transfers are taking place." ),
		DefaultValue( false ),
		RefreshProperties( RefreshProperties.All )
		]
		public bool TransferVisibleWhenIdle
		{
			get { return transferVisibleWhenIdle; }
			set
			{
				// In the designer, switching this on while it was off also makes the transfer
				// panel visible, so the change can be seen at once.
				if ( DesignMode && !transferVisibleWhenIdle )
				{
					if ( value ) TransferVisible = true;
				}
				transferVisibleWhenIdle = value;
			}
		}

		/// <summary>
		/// Determines whether the transfer-progress banner should be visible
		/// at present, or whether it should instead be hidden for the time being.
		/// </summary>
		[
		Category( "Behavior" ),
		Description( "Controls whether or not the transfer-specific section of the status-bar will be shown." ),
		DefaultValue( true ),
		]
		public bool TransferVisible
		{
			get { return transferVisible; }
			// The field and the panel's Visible are assigned together, so the field keeps the
			// setting even while the whole control is hidden.
			set { transferVisible = transferPanel.Visible = value; }
		}

		/// <summary>
		/// Determines whether the time-left field should be visible or not.
		/// </summary>
		[
		Category( "Behavior" ),
		Description( "Controls whether or not the time-left field is visible." ),
		DefaultValue( true )
		]
		public bool TimeLeftVisible
		{
			get { return timeLeftVisible; }
			set { timeLeftVisible = timeLeftLabel.Visible = value; }
		}

		/// <summary>
		/// Determines whether the speed field should be visible or not.
		/// </summary>
		[
		Category( "Behavior" ),
		Description( "Controls whether or not the speed field is visible." ),
		DefaultValue( true )
		]
		public bool SpeedVisible
		{
			get { return speedVisible; }
			set { speedVisible = speedLabel.Visible = value; }
		}

		/// <summary>
		/// Determines whether the size field should be visible or not.
		/// </summary>
		[
		Category( "Behavior" ),
		Description( "Controls whether or not the size field is visible." ),
		DefaultValue( true )
		]
		public bool FileSizeVisible
		{
			get { return sizeVisible; }
			set { sizeVisible = sizeLabel.Visible = value; }
		}

		/// <summary>
		/// Determines whether the percentage field should be visible or not.
		/// </summary>
		[
		Category( "Behavior" ),
		Description( "Controls whether or not the percentage field is visible." ),
		DefaultValue( true )
		]
		public bool PercentageVisible
		{
			get { return percentageVisible; }
			set { percentageVisible = percentageLabel.Visible = value; }
		}

		/// <summary>
		///		Hidden from the designer.
		/// </summary>
		[
		Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )
		]
		new public ImeMode ImeMode
		{
			get { return base.ImeMode; }
			set{ base.ImeMode = value; }
		}

		[
		DefaultValue( false )
		]
		public bool TabStop
		{
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}

		/// <summary>
		/// Status label configuration to display to users.
		/// </summary>
		[
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		TypeConverter( typeof( ExpandableObjectConverter ) ),
		Category( "Behavior" ),
		Description( "Status messages displayed to users." )
		]
		public Messages UserMessages
		{
			get{ return userMessages; }
		}
		#endregion

		#region Events

		/// <summary>
		/// Event triggered when the connection has reported an exception.
		/// </summary>
		[
		Category( "Behavior" ),
		Description( "Occurs the component encounters an error." )
		]
		public virtual event FTPErrorEventHandler Error;
		#endregion

		#region Event propagators

		internal void ConnectionUploading( object sender, FTPFileTransferEventArgs e )
		{
			// The task ID is stored before the handler runs, so the handler's task filter accepts
			// this event and the later events of the same task.
			taskId = e.TaskID;
			connection_Uploading( sender, e );
		}

		internal void HandleDownloadStarting( object sender, FTPFileTransferEventArgs e )
		{
			taskId = e.TaskID;
			connection_Downloading( sender, e );
		}

		internal void ResetTaskId()
		{
			this.taskId = -1;
		}

		/// <summary>
		/// A task ID of -1 means no task is tracked.
		/// </summary>
		internal bool HasTask() { return ( this.taskId != -1 ); }

		#endregion

		#region Event handlers

		private void FTPStatusBar_Load( object sender, EventArgs e )
		{
			// Set visibility to show result if no Connection is set now.
			this.Visible = DesignMode || VisibleWhenIdle;
			// The designer shows fixed sample values so the layout can be judged. At run time the
			// fields are reset only when no task is tracked, so a task set before load keeps its
			// display.
			if ( DesignMode )
			{
				StatusText = userMessages.TextDownload + " filename";
				this.transferPanel.Visible = transferVisible;
				this.sizeLabel.Text = ByteSizeFormatter.Format( 12345 ); 
				this.speedLabel.Text = ByteSizeFormatter.Format( 3456 ) + "/s";
				this.percentageLabel.Text = "28%";
				this.timeLeftLabel.Text = (new TimeSpan( 0, 3, 45 )).ToString();
				this.progressBar.Value = 28;
			}
			else
			{
				if ( taskId < 0 )
				{
					StatusText = "";
					this.timeLeftLabel.Text = "0:00";
					this.sizeLabel.Text = "0 KB";
					this.percentageLabel.Text = "0%"; 
					this.speedLabel.Text = "0 KB/s";
					this.transferPanel.Visible = this.transferVisibleWhenIdle;
					this.progressBar.Value = 0;
				}
			}

			// If connection has not been set, look for it
			if ( DesignMode && Container != null && Connection == null )
			{
				// Search for a connection in the container
				foreach ( object component in Container.Components )
				{
					// In the designer, the first ExFTPConnection found in the container is linked
					// automatically when none is set.
					if ( component is ExFTPConnection )
					{
						this.Connection = (ExFTPConnection) component;
						break;
					}
				}
			}
		}

		private void connection_Connecting( object sender, FTPConnectionEventArgs e )
		{
			// While a task is tracked (taskId not -1), events from other tasks on the same
			// connection are ignored; with -1 every event is shown. The same check opens each
			// handler below.
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			StatusText = userMessages.TextConnecting + " " + e.ServerAddress + ":" + e.ServerPort;
		}

		private void connection_Connected( object sender, FTPConnectionEventArgs e )
		{
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			string sType;
			if ( e.IsConnected )
				sType = userMessages.TextConnected;
			else
				sType = userMessages.TextConnectionFailure;
			StatusText = sType + " " + e.ServerAddress + ":" + e.ServerPort;
		}

		private void connection_Closed( object sender, FTPConnectionEventArgs e )
		{
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			StatusText = "";
		}

		private void connection_ServerDirectoryChanged( object sender, FTPDirectoryEventArgs e )
		{
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			StatusText = ConnectionText;
		}

		private void connection_DirectoryListing( object sender, FTPDirectoryListEventArgs e )
		{
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			StatusText = userMessages.TextListing + " " + e.DirectoryPath;
		}

		private void connection_DirectoryListed( object sender, FTPDirectoryListEventArgs e )
		{
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			StatusText = ConnectionText;
		}

		private void connection_Uploading( object sender, FTPFileTransferEventArgs e )
		{
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			// isDownload is false for uploads and true for downloads; the Beginning,
			// Completed and Cancelled texts choose upload or download wording from it.
			isDownload = false;

			// Track the number of bytes to be transferred
			taskByteCountTotal = e.LocalFileSize;

			string fileName = PathUtil.Combine( Connection.ServerDirectory, Path.GetFileName(e.LocalFile ) );
			UpdateBar( State.Beginning, fileName, 0 );
		}

		private void connection_Downloading( object sender, FTPFileTransferEventArgs e )
		{
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			// Track the number of bytes to be transferred
			taskByteCountTotal = e.RemoteFileSize;
			isDownload = true;

			// Without a local file name the remote path is shown instead. In either case only the
			// part after the last '/' is displayed.
			string fileName = ( e.LocalFile != null ) ? PathUtil.Combine( Connection.ServerDirectory, e.LocalFile ) : e.RemotePath;
			UpdateBar( State.Beginning, fileName, 0 );
		}

		private void connection_BytesTransferred( object sender, BytesTransferredEventArgs e )
		{
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			// Adding the resume offset counts bytes already present from an earlier attempt, so a
			// transfer resumed at 4,000 bytes that has moved 1,000 more shows 5,000.
			UpdateBar( State.Transferring, e.RemoteFile, e.ByteCount + e.ResumeOffset );
		}

		private void connection_Uploaded( object sender, FTPFileTransferEventArgs e )
		{
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			UpdateBar( e.Cancel ? State.Cancelled : State.Completed, e.RemoteFile, this.taskByteCountTotal );

			// Clearing the ID after the final update lets the bar follow any task again.
			ResetTaskId();
		}

		private void connection_Downloaded( object sender, FTPFileTransferEventArgs e )
		{
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			UpdateBar( e.Cancel ? State.Cancelled : State.Completed, e.RemoteFile, this.taskByteCountTotal );

			ResetTaskId();
		}

		private void connection_Error( object sender, FTPErrorEventArgs e )
		{
			if ( this.taskId >= 0 && e.TaskID != this.taskId )
				return;

			if( Error != null )
			{
				// Error is raised again on the GUI thread with this control as sender, so
				// subscribers can update controls directly.
				RunGUI
				(
					new Runner
					(
						delegate
						{
							Error( this, e );
						}
					)
				);
			}
		}

		private void stopButton_Click( object sender, EventArgs e )
		{
			// A tracked task is cancelled by its ID; otherwise the connection's current transfer
			// is cancelled.
			if ( taskId >= 0 )
				Connection.CancelTask( taskId );
			else
				Connection.CancelTransfer();
		}

		private void stopButton_Paint( object sender, PaintEventArgs e )
		{
			System.Windows.Forms.ControlPaint.DrawButton( e.Graphics, 0, 0,
				stopButton.Width, stopButton.Height, _buttonState );

			// The stop square is black only in the Normal state and grey when pushed or inactive.
			// It is inset 5 pixels on each side.
			Brush brush = (_buttonState == ButtonState.Normal) ?
				Brushes.Black : Brushes.Gray;
			e.Graphics.FillRectangle( brush, 5, 5,
				stopButton.Width - 10, stopButton.Height - 10 );
		}

		private void stopButton_MouseDown( object sender, MouseEventArgs e )
		{
			// An inactive button ignores the mouse. It becomes Normal when a transfer begins and
			// Inactive again when the transfer completes or is cancelled.
			if ( _buttonState != ButtonState.Inactive )
			{
				_buttonState = ButtonState.Pushed;
				stopButton.Invalidate();
			}
		}

		private void stopButton_MouseUp( object sender, MouseEventArgs e )
		{
			if ( _buttonState != ButtonState.Inactive )
			{
				_buttonState = ButtonState.Normal;
				stopButton.Invalidate();
			}
		}

		private void stopButton_MouseLeave( object sender, EventArgs e )
		{
			if ( _buttonState != ButtonState.Inactive )
			{
				_buttonState = ButtonState.Normal;
				stopButton.Invalidate();
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Links the listeners to a new connection.
		/// </summary>
		private void AddEventHandlers( ExFTPConnection c )
		{
			log.Debug( "Adding event-handlers to {1}.{2} for connection {0}", c.Tag, ParentForm != null ? ParentForm.Name : "?", Name );
			c.Connecting				+= new FTPConnectionEventHandler(connection_Connecting);
			c.Connected					+= new FTPConnectionEventHandler(connection_Connected);
			c.Closed					+= new FTPConnectionEventHandler(connection_Closed);
			c.ServerDirectoryChanged	+= new FTPDirectoryEventHandler(connection_ServerDirectoryChanged);
			c.DirectoryListing			+= new FTPDirectoryListEventHandler(connection_DirectoryListing);
			c.DirectoryListed			+= new FTPDirectoryListEventHandler(connection_DirectoryListed);
			c.Uploading					+= new FTPFileTransferEventHandler(connection_Uploading);
			c.Uploaded					+= new FTPFileTransferEventHandler(connection_Uploaded);
			c.Downloading				+= new FTPFileTransferEventHandler(connection_Downloading);
			c.Downloaded				+= new FTPFileTransferEventHandler(connection_Downloaded);
			c.BytesTransferred			+= new BytesTransferredHandler(connection_BytesTransferred);
			c.Error						+= new FTPErrorEventHandler(connection_Error);
			c.ParentControl = this;
		}

		/// <summary>
		/// Unlinks the listeners from a connection.
		/// </summary>
		private void RemoveEventHandlers()
		{
			log.Debug( "Removing event-handlers from {1}.{2} for connection {0}", Connection.Tag, ParentForm != null ? ParentForm.Name : "?", Name );
			Connection.Connecting				-= new FTPConnectionEventHandler(connection_Connecting);
			Connection.Connected				-= new FTPConnectionEventHandler(connection_Connected);
			Connection.Closed					-= new FTPConnectionEventHandler(connection_Closed);
			Connection.ServerDirectoryChanged	-= new FTPDirectoryEventHandler(connection_ServerDirectoryChanged );
			Connection.DirectoryListing			-= new FTPDirectoryListEventHandler(connection_DirectoryListing);
			Connection.DirectoryListed			-= new FTPDirectoryListEventHandler(connection_DirectoryListed);
			Connection.Uploading				-= new FTPFileTransferEventHandler(connection_Uploading);
			Connection.Uploaded					-= new FTPFileTransferEventHandler(connection_Uploaded);
			Connection.Downloading				-= new FTPFileTransferEventHandler(connection_Downloading);
			Connection.Downloaded				-= new FTPFileTransferEventHandler(connection_Downloaded);
			Connection.BytesTransferred			-= new BytesTransferredHandler(connection_BytesTransferred);
			Connection.Error					-= new FTPErrorEventHandler(connection_Error);
		}

		// Switches the progress bar's marquee mode on or off; to be executed in the GUI thread.
		private void SetMarquee( bool value )
		{
			// The bar animates only in the marquee style, one step each MarqueeAnimationSpeed
			// milliseconds.
			progressBar.MarqueeAnimationSpeed = 100;
			progressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
		}

		/// <summary>
		/// Moves the display to the given state on the GUI thread. bytesTransferred is the running
		/// count, including any resume offset. After every state the progress bar is set to
		/// bytesTransferred × 100 / total, clamped to 0–100, but only when the total is positive,
		/// so an unknown or zero size never divides by zero. For example, 250,000 of 1,000,000
		/// gives 25. Returns at once if the control is already disposed, so no update is queued for
		/// it.
		/// </summary>
		private void UpdateBar( State state, string fileName, long bytesTransferred )
		{
			if ( this.IsDisposed )
				return;

			RunGUI
			(
				new Runner
				(
					delegate
					{
						// Make sure file is not prefixed with directory 
						if (fileName != null &&
							fileName.IndexOf('/') >= 0 &&
							fileName.Length > fileName.LastIndexOf('/') + 1)
						{
							// Only the text after the last '/' is kept. A name ending in '/' is
							// left whole, because the part after it would be empty.
							fileName = fileName.Substring(fileName.LastIndexOf('/') + 1);
						}
		
						switch (state)
						{
							case State.Beginning:
								// Update text
								StatusText = isDownload ? userMessages.TextDownload : userMessages.TextUpload;
								StatusText += " " + fileName;
		
								timeLeftLabel.Text = "";
								percentageLabel.Text = "0%";
								speedLabel.Text = "0 KB/s";
								// The name is kept in the label's Tag so the Completed and
								// Cancelled states show this name rather than the one carried by
								// the finishing event.
								this.statusLabel.Tag = fileName;
								this.transferPanel.Visible = transferVisible;
		
								// Update the cancel button
								_buttonState = ButtonState.Normal;
								// A negative total means the size is unknown. The bar switches to
								// marquee mode, and the percentage, time-left, size and speed
								// fields are hidden for this transfer; otherwise each field
								// follows its own visibility setting.
								bool sizeUnknown = taskByteCountTotal < 0;
								SetMarquee( sizeUnknown );
								percentageLabel.Visible = percentageVisible && !sizeUnknown;
								timeLeftLabel.Visible = timeLeftVisible && !sizeUnknown;
								sizeLabel.Visible = sizeVisible && !sizeUnknown;
								speedLabel.Visible = speedVisible && !sizeUnknown;
		
								// Reset transfer rate queue
								this.samples.Clear();
								// A zero rate marks the speed as not yet measured. startTime is
								// the base for the time taken shown on completion.
								this.transferRate = 0;
								this.startTime = DateTime.Now;
								break;
		
							case State.Transferring:
								if ( transferVisible )
								{
									// Calculate speed over last five one-second periods
									// Add transfer sample
									samples.Enqueue( new TransferSample( DateTime.Now, bytesTransferred ) );
		
									// Only once there is enough history
									if ( samples.Count > 5 )
									{
										// Drop off the oldest sample class
										TransferSample s = (TransferSample) samples.Dequeue();
										// After this dequeue the queue holds five samples, so the
										// window spans the last five progress events rather than a
										// fixed time. Its length in seconds depends on how often
										// the connection reports.
										System.TimeSpan timeDiff = DateTime.Now - s.Time;
		
										// Update transfer speed display
										double transferRate;
										// A zero span, meaning two events in the same clock tick,
										// is skipped and leaves the previous rate in place, so
										// there is no division by zero here.
										if ( timeDiff.TotalSeconds > 0 )
										{
											// The rate over the window is the bytes gained since
											// the dequeued sample divided by the seconds since it
											// was taken. For example, 300,000 bytes in 1.5 s gives
											// 200,000 bytes/s.
											transferRate = ( bytesTransferred - s.GetBytes() ) / timeDiff.TotalSeconds;
											// A stored rate of zero means there is no estimate
											// yet, so the first window value is taken as is. After
											// that each new value moves the average a fifth of the
											// way: a stored 100,000 and a new 200,000 give 100,000
											// × 0.8 + 200,000 × 0.2 = 120,000 bytes/s.
											if ( this.transferRate == 0 )
												// First proper transfer rate value
												this.transferRate = transferRate;
											else
												// Factor in previous transfer rates to try to give more general
												// indication of speed.
												this.transferRate = this.transferRate * 0.8 + transferRate * 0.2;
										}
		
										// The labels refresh at most about once per second even
										// when events arrive faster. lastActionTime starts at
										// DateTime.MinValue and is not reset per transfer, so the
										// first full window refreshes at once.
										System.TimeSpan timeSinceLastAction = DateTime.Now - lastActionTime;
										if ( timeSinceLastAction.TotalSeconds > 1 )
										{
											lastActionTime = DateTime.Now;
		
											// Update size
											sizeLabel.Text = ByteSizeFormatter.Format( bytesTransferred );
		
											// Update transfer rate
											speedLabel.Text = ByteSizeFormatter.Format( (long) this.transferRate ) + "/s";
		
											// Update estimation
											if ( taskByteCountTotal >= 0 )
											{
												// This runs only when the size is known; with a
												// negative total the estimate and percentage are
												// left alone. For example, a total of 1,000,000 with
												// 400,000 done at 120,000 bytes/s leaves 600,000
												// bytes, which is 5 s.
												long byteCountRemaining = taskByteCountTotal - bytesTransferred;
												double timeRemaining = byteCountRemaining / this.transferRate;
												// The estimate is truncated to whole seconds. The
												// percentage below multiplies by 100 before the
												// integer division, so 400,000 of 1,000,000 gives 40
												// rather than 0.
												System.TimeSpan timeLeft = new System.TimeSpan( 0, 0, (int) timeRemaining );
		
												// Update percentage complete
												percentageLabel.Text = (100 * bytesTransferred / taskByteCountTotal) + "%";
		
												// A zero estimate leaves the previous time-left text
												// in place.
												if ( timeLeft.Ticks > 0 )
												{
													timeLeftLabel.Text = timeLeft.ToString();
												}
											}
										}
									}
								}
								break;
		
							case State.Completed:
								// Ensure we have the right string in the above else. e.g. the download path and not remote name
								fileName = (string) this.statusLabel.Tag;
		
								// Fix size label
								sizeLabel.Text = ByteSizeFormatter.Format( taskByteCountTotal );
		
								// Update text
								StatusText = isDownload ? userMessages.TextDownloadComplete : userMessages.TextUploadComplete;
		
								if ( transferVisible )
								{
									// Fix size label
									sizeLabel.Text = ByteSizeFormatter.Format( bytesTransferred );
		
									percentageLabel.Text = "100%";
									this.progressBar.Value = 100;
		
									// Update the cancel button
									_buttonState = ButtonState.Inactive;
									stopButton.Invalidate();
									// After completion the panel stays visible only if
									// TransferVisibleWhenIdle is set.
									this.transferPanel.Visible = transferVisible && transferVisibleWhenIdle;
		
									// Update time taken
									System.TimeSpan timeTaken = (DateTime.Now - this.startTime);
									string sTimeTaken = timeTaken.ToString();
									// TimeSpan.ToString appends fractional seconds after a '.',
									// and they are cut off here, so 00:01:05.2500000 shows as
									// 00:01:05.
									if ( sTimeTaken.IndexOf(".") >= 0 ) 
										sTimeTaken = sTimeTaken.Substring( 0, sTimeTaken.IndexOf(".") );
									timeLeftLabel.Text = sTimeTaken;
		
									// This is guarded against a zero span. The average rate over
									// the whole transfer replaces the smoothed one: 10,000,000
									// bytes in 4 s gives 2,500,000 bytes/s.
									if ( timeTaken.TotalSeconds > 0 )
									{
										// Update transfer rate
										long transferRate = (long) (taskByteCountTotal / timeTaken.TotalSeconds);
										speedLabel.Text = ByteSizeFormatter.Format( transferRate ) + "/s";
									}
								}
								break;
		
							case State.Cancelled:
								// Ensure we have the right string in the above else. e.g. the download path and not remote name
								fileName = (string) this.statusLabel.Tag;
		
								// Fix size label
								sizeLabel.Text = ByteSizeFormatter.Format( taskByteCountTotal );
		
								// Update text
								StatusText = fileName + ": " +
									( isDownload ? userMessages.TextDownloadCancelled : userMessages.TextUploadCancelled );
		
								if ( transferVisible )
								{
									// Fix size label
									sizeLabel.Text = ByteSizeFormatter.Format( taskByteCountTotal );
		
									// Update the cancel button
									_buttonState = ButtonState.Inactive;
									stopButton.Invalidate();
									this.transferPanel.Visible = transferVisible && transferVisibleWhenIdle;
								}
								break;
						}
		
						// Update progress bar
						if ( transferVisible && progressBar.Visible && taskByteCountTotal > 0 )
							progressBar.Value = Math.Max( 0, Math.Min( 100, (int) (bytesTransferred * 100 / taskByteCountTotal )));
		
						// If the status-bar should not always be visible, update status-bar
						if ( !m_visibleWhenIdle && this.Visible != Connection.IsTransferring )
						{
							// When VisibleWhenIdle is false, the bar follows the connection and is
							// shown only while the connection reports a transfer in progress.
							this.Visible = Connection.IsTransferring;
						}
					}
				)
			);
		}
		#endregion

		#region Public methods
		/// <summary>Link the component to another component which needs to know about
		/// this one.  Typically because the second component depends on this one, such
		/// as the FTPStatusBar links to the FTPConnection and monitors its bytes transferred
		/// and connection state in order to do its job.  This is done by getting classes
		/// which inherit from FTPControl to inspect whether they wish to link to the component
		/// and if so registering for events they require.
		/// </summary>
		/// <param name="component">An IFTPComponent with which this class wishes to link.
		/// </param>
		public override void LinkComponent( IFTPComponent component )
		{
			if ( component is ExFTPConnection )
			{
				Connection = (ExFTPConnection) component;
			}
		}
		#endregion

		#region Private types
		/// <summary>
		/// Holds one progress reading: the clock time and the running byte count at one
		/// BytesTransferred event.
		/// </summary>
		private class TransferSample
		{
			private DateTime time;
			private long bytesTransferred;

			public TransferSample( DateTime time, long bytesTransferred )
			{
				this.time = time;
				this.bytesTransferred = bytesTransferred;
			}

			public DateTime Time { get { return time; } set { time = value; } }
			public long GetBytes() { return bytesTransferred; }
			public void SetBytes( long value ) { bytesTransferred = value; }
		}

		/// <summary>
		/// Text messages shown to end users on this component.
		/// </summary>
		public class Messages
		{
			/// <summary>
			/// These texts are prefixes. Handlers append a space and a server address, path or file
			/// name. The completion texts are shown alone, and the cancel texts follow "name: ".
			/// </summary>
			private string textConnecting			= "Connecting to";
			private string textConnected			= "Connected to";
			private string textConnectionFailure	= "Failed to connect to";
			private string textList					= "Listing";
			private string textDownload				= "Downloading";
			private string textDownloadComplete		= "Download complete";
			private string textDownloadCancelled 	= "Download cancelled";
			private string textUpload				= "Uploading";
			private string textUploadComplete		= "Upload complete";
			private string textUploadCancelled 		= "Upload cancelled";

			/// <summary>
			/// Text displayed when connecting to a server.
			/// </summary>
			[
			Category( "Text" ),
			Description( "Text displayed when connecting to a server." ),
			DefaultValue( "Connecting to" ),
			Localizable( true )
			]
			public string TextConnecting
			{
				get{ return textConnecting; }
				set{ textConnecting = value; }
			}

			/// <summary>
			/// Text displayed when a connection has been established.
			/// </summary>
			[
			Category( "Text" ),
			Description( "Text displayed when a connection has been established." ),
			DefaultValue( "Connected to" ),
			Localizable( true )
			]
			public string TextConnected
			{
				get{ return textConnected; }
				set{ textConnected = value; }
			}

			/// <summary>
			/// Text displayed when an attempt to connect has failed.
			/// </summary>
			[
			Category( "Text" ),
			Description( "Text displayed when an attempt to connect has failed." ),
			DefaultValue( "Failed to connect to" ),
			Localizable( true )
			]
			public string TextConnectionFailure
			{
				get{ return textConnectionFailure; }
				set{ textConnectionFailure = value; }
			}

			/// <summary>
			/// Text displayed when a directory listing is being fetched.
			/// </summary>
			[
			Category( "Text" ),
			Description( "Text displayed when a directory listing is being fetched." ),
			DefaultValue( "Listing" ),
			Localizable( true )
			]
			public string TextListing
			{
				get{ return textList; }
				set{ textList = value; }
			}

			/// <summary>
			/// Text displayed when a file is being downloaded.
			/// </summary>
			[
			Category( "Text" ),
			Description( "Text displayed when a file is being downloaded." ),
			DefaultValue( "Downloading" ),
			Localizable( true )
			]
			public string TextDownload
			{
				get{ return textDownload; }
				set{ textDownload = value; }
			}

			/// <summary>
			/// Text displayed when a file has been downloaded.
			/// </summary>
			[
			Category( "Text" ),
			Description( "Text displayed when a file has been downloaded." ),
			DefaultValue( "Download complete" ),
			Localizable( true )
			]
			public string TextDownloadComplete
			{
				get{ return textDownloadComplete; }
				set{ textDownloadComplete = value; }
			}

			/// <summary>
			/// Text displayed when a download has been cancelled.
			/// </summary>
			[
			Category( "Text" ),
			Description( "Text displayed when a download has been cancelled." ),
			DefaultValue( "Download cancelled" ),
			Localizable( true )
			]
			public string TextDownloadCancelled
			{
				get{ return textDownloadCancelled; }
				set{ textDownloadCancelled = value; }
			}

			/// <summary>
			/// Text displayed when a file is being uploaded.
			/// </summary>
			[
			Category( "Text" ),
			Description( "Text displayed when a file is being uploaded." ),
			DefaultValue( "Uploading" ),
			Localizable( true )
			]
			public string TextUpload
			{
				get{ return textUpload; }
				set{ textUpload = value; }
			}

			/// <summary>
			/// Text displayed when a file has been uploaded.
			/// </summary>
			[
			Category( "Text" ),
			Description( "Text displayed when a file has been uploaded." ),
			DefaultValue( "Upload complete" ),
			Localizable( true )
			]
			public string TextUploadComplete
			{
				get{ return textUploadComplete; }
				set{ textUploadComplete = value; }
			}

			/// <summary>
			/// Text displayed when an upload has been cancelled.
			/// </summary>
			[
			Category( "Text" ),
			Description( "Text displayed when a download has been cancelled." ),
			DefaultValue( "Upload cancelled" ),
			Localizable( true )
			]
			public string TextUploadCancelled
			{
				get{ return textUploadCancelled; }
				set{ textUploadCancelled = value; }
			}
		}

		/// <summary>
		/// These are the stages passed to UpdateBar: Beginning once per file, Transferring for each
		/// progress event, then Completed or Cancelled.
		/// </summary>
		private enum State
		{
			/// <summary>
			/// Beginning state.
			/// </summary>
			Beginning,

			/// <summary>
			/// Transferring state.
			/// </summary>
			Transferring,

			/// <summary>
			/// Completed state.
			/// </summary>
			Completed,

			/// <summary>
			/// Cancelled state.
			/// </summary>
			Cancelled
		}
		#endregion
	}
}
