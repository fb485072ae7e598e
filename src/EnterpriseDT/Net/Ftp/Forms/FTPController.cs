/*
 * Binds Windows Forms components to an FTP connection so that their Click events connect, close,
 * refresh, stop a transfer, or load and save connection settings. It also keeps each component's
 * Enabled state in step with the connection. Click handlers and Enabled values are both reached by
 * reflection, so any component with a Click event or a writable boolean Enabled property can act
 * as a source. When the parent form loads, all states are computed once from the connection; after
 * that, the connection's events toggle them. Load and Save share the two file dialogs and
 * MostRecentFile, and each one primes the other dialog's directory so the next dialog opens where
 * the last file was.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Design;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Handles a FTPConnection,
	/// </summary>
	/// 
	[ToolboxBitmap(typeof(EnterpriseDT.Net.Ftp.Forms.FTPController))]
	[Obsolete("This component is no longer supported.")]
	[DefaultProperty("Connection")]
	public class FTPController : Component, IFTPComponent
	{
		/// <summary>
		/// Holds designer-created child components; it is disposed along with this controller.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Each event-source field holds the component whose Click starts one action and whose
		/// Enabled property this controller toggles.
		/// </summary>
		private System.ComponentModel.Component connectEventSource = null;
		private System.ComponentModel.Component closeEventSource = null;
		private System.ComponentModel.Component refreshEventSource = null;
		private System.ComponentModel.Component stopEventSource = null;
		private System.ComponentModel.Component loadEventSource = null;
		private System.ComponentModel.Component saveEventSource = null;
		private ExFTPConnection connection = null;
		/// <summary>
		/// Ensures a Form.Load handler is attached only once, so only the first non-null form
		/// passed to Subscribe(Form) ever triggers UpdateEnabledProperty.
		/// </summary>
		private bool subscribed = false;
		private bool showErrors = true;
		/// <summary>
		/// Serves as the owner window for both file dialogs, and its top-level controls are
		/// searched for FTPConnectionEditor instances after a load.
		/// </summary>
		private System.Windows.Forms.Form parentForm = null;
		private OpenFileDialog openFileDialog1;
		private SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Path of the last file loaded or saved; it seeds the dialogs' FileName and is what Reload
		/// reads.
		/// </summary>
		private string mostRecentFile;

		public FTPController(IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			showErrors = true;
			// Adding to the container lets the container dispose this controller with the rest of
			// its components.
			container.Add(this);
			InitializeComponent();
		}

		public FTPController()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			showErrors = true;
			InitializeComponent();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (this.Connection != null) 
				{
					// Assigning through the property rather than the field lets the setter detach
					// this controller's handlers from the connection, outside design mode.
					this.Connection = null;
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.CheckFileExists = true;
			this.openFileDialog1.DefaultExt = "ftp";
			this.openFileDialog1.Filter = "FTP Files (*.ftp)|*.ftp|All Files (*.*)|*.*";
			this.openFileDialog1.Title = "Load FTP Server Details";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.CheckPathExists = true;
			this.saveFileDialog1.DefaultExt = "ftp";
			this.saveFileDialog1.Filter = "FTP Files (*.ftp)|*.ftp|All Files (*.*)|*.*";
			this.saveFileDialog1.OverwritePrompt = true;
			this.saveFileDialog1.ShowHelp = false;
			this.saveFileDialog1.Title = "Save FTP Server Details";
			this.saveFileDialog1.ValidateNames = true;

		}
		#endregion
		#region Properties

		[RefreshProperties(RefreshProperties.All)]
		public override ISite Site
		{
			get { return base.Site; }
			// In the designer, the parent form and connection come from site services, so a
			// dropped controller wires itself up without manual property setting.
			set
			{
				base.Site  = value;
				if (this.DesignMode)
				{	// In designer mode, so find the parent form and register the listener
					// GetService returns null when no Form service exists; the cast of null
					// succeeds and ParentForm simply stays unset.
					this.ParentForm = (Form)value.GetService(typeof(Form));
					this.Connection = (ExFTPConnection)value.GetService(typeof(ExFTPConnection));
					DesignServices.RegisterListener(value, this);
				}
			}
		}

		/// <summary>
		/// The form that will provide the message loop for the component.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Windows.Forms.Form ParentForm
		{
			get { return parentForm; }
			set
			{
				// The setter also subscribes to the form's Load, but that has effect only for the
				// first non-null form, because of the subscribed flag.
				this.parentForm = value;
				this.Subscribe(this.parentForm);
			}
		}

		[Category("Click-Event Sources"), DefaultValue(null), Editor(typeof(EventSourceEditor), typeof(UITypeEditor)), Description("Control (or other component) whose Click event will initiate an FTP connection.")]
		public System.ComponentModel.Component ConnectEventSource
		{
			get { return connectEventSource; }
			set
			{
				// Returning early on the same value keeps repeated assignments from attaching the
				// Click handler a second time.
				if (this.connectEventSource == value)
				{
					return;
				}
				this.connectEventSource  = value;
				if (this.connectEventSource != null)
				{
					// When this component is already the close source, no Connect handler is added
					// here; with one shared component, only the setter called first attaches its
					// Click handler.
					if (this.connectEventSource != this.closeEventSource)
					{				
						this.Subscribe(this.connectEventSource, new EventHandler(ConnectEvent_Click));	
					}
					// ParentChanged is watched so that a control placed on a form later still
					// leads to that form's Load being subscribed.
					if(this.connectEventSource is Control)
					{
						((Control)this.connectEventSource).ParentChanged += new System.EventHandler(this.EventSource_ParentChanged);

						// In design mode this can pick up the first ExFTPConnection in the
						// container if none is set yet.
						this.Subscribe(((Control)this.connectEventSource));

					}
				}
			}
		}


		[Category("Click-Event Sources"), DefaultValue(null), Editor(typeof(EventSourceEditor), typeof(UITypeEditor)), Description("Control (or other component) whose Click event will close an FTP connection.")]
		public System.ComponentModel.Component CloseEventSource
		{
			get { return closeEventSource; }
			set
			{
				if (this.closeEventSource == value)
				{
					return;
				}
				this.closeEventSource  = value;
				if (this.closeEventSource != null)
				{
					// Mirrors the connect-source check: a component shared with ConnectEventSource
					// gets no Close handler from this setter.
					if (this.connectEventSource != this.closeEventSource)
					{				
						this.Subscribe(this.closeEventSource, new EventHandler(CloseEvent_Click));	
					}
					if(this.closeEventSource is Control)
					{
						((Control)this.closeEventSource).ParentChanged += new System.EventHandler(this.EventSource_ParentChanged);

						this.Subscribe(((Control)this.closeEventSource));

					}
				}
			}
		}

		[Category("Click-Event Sources"), DefaultValue(null), Editor(typeof(EventSourceEditor), typeof(UITypeEditor)), Description("Control (or other component) whose Click event will cause a refresh.")]
		public System.ComponentModel.Component RefreshEventSource
		{
			get { return refreshEventSource; }
			set
			{
				if (this.refreshEventSource == value)
				{
					return;
				}
				this.refreshEventSource  = value;
				if (this.refreshEventSource != null)
				{
					// Unlike connect and close, refresh has no shared-component check, so its
					// handler is always attached.
					this.Subscribe(this.refreshEventSource, new EventHandler(RefreshEvent_Click));	
					if(this.refreshEventSource is Control)
					{
						((Control)this.refreshEventSource).ParentChanged += new System.EventHandler(this.EventSource_ParentChanged);

						this.Subscribe(((Control)this.refreshEventSource));

					}
				}
			}
		}

		[Category("Click-Event Sources"), DefaultValue(null), Editor(typeof(EventSourceEditor), typeof(UITypeEditor)), Description("Control (or other component) whose Click event will stop a file-transfer.")]
		public System.ComponentModel.Component StopEventSource
		{
			get { return stopEventSource; }
			set
			{
				if (this.stopEventSource == value)
				{
					return;
				}
				this.stopEventSource  = value;
				if (this.stopEventSource != null)
				{
					this.Subscribe(this.stopEventSource, new EventHandler(StopEvent_Click));	
					if(this.stopEventSource is Control)
					{
						((Control)this.stopEventSource).ParentChanged += new System.EventHandler(this.EventSource_ParentChanged);

						this.Subscribe(((Control)this.stopEventSource));

					}
				}
			}
		}

		[Category("Click-Event Sources"), DefaultValue(null), Editor(typeof(EventSourceEditor), typeof(UITypeEditor)), Description("Control (or other component) whose Click event will open a dialog-box to select a file from which connection properties will be loaded.")]
		public System.ComponentModel.Component LoadEventSource
		{
			get { return loadEventSource; }
			set
			{
				if (this.loadEventSource == value)
				{
					return;
				}
				this.loadEventSource  = value;
				if (this.loadEventSource != null)
				{
					this.Subscribe(this.loadEventSource, new EventHandler(LoadEvent_Click));	
					if(this.loadEventSource is Control)
					{
						((Control)this.loadEventSource).ParentChanged += new System.EventHandler(this.EventSource_ParentChanged);

						this.Subscribe(((Control)this.loadEventSource));

					}
				}
			}
		}

		[Category("Click-Event Sources"), DefaultValue(null), Editor(typeof(EventSourceEditor), typeof(UITypeEditor)), Description("Control (or other component) whose Click event will open a dialog-box to select a file to which connection properties will be saved.")]
		public System.ComponentModel.Component SaveEventSource
		{
			get { return saveEventSource; }
			set
			{
				if (this.saveEventSource == value)
				{
					return;
				}
				this.saveEventSource  = value;
				if (this.saveEventSource != null)
				{
					this.Subscribe(this.saveEventSource, new EventHandler(SaveEvent_Click));	
					if(this.saveEventSource is Control)
					{
						((Control)this.saveEventSource).ParentChanged += new System.EventHandler(this.EventSource_ParentChanged);

						this.Subscribe(((Control)this.saveEventSource));

					}
				}
			}
		}

		[Category("Behavior"), Editor(typeof(ConnectionEditor2), typeof(UITypeEditor)), Description("FTP connection being controlled.")]
		public ExFTPConnection Connection
		{
			get { return connection; }
			set
			{
				if (this.connection == value)
				{
					return;
				}
				// Handlers are attached only at run time; in design mode only the field changes,
				// so the designer never reacts to connection events.
				if(!this.DesignMode)
				{
					if(this.connection != null)
					{
						// The removals must mirror the additions below exactly, including
						// Uploading mapped to connection_DownloadUploadStarting. Otherwise the old connection
						// keeps calling into this controller.
						this.connection.Connecting -= new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(connection_Connecting);
						this.connection.Connected -= new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(connection_Connected);
						this.connection.Closing -= new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(connection_Closing);
						this.connection.Closed -= new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(connection_Closed);
						this.connection.Downloading -= new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(connection_DownloadUploadStarting);
						this.connection.Uploading -= new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(connection_DownloadUploadStarting);
						this.connection.Downloaded -= new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(connection_DownloadUploadFinished);
						this.connection.Uploaded -= new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(connection_DownloadUploadFinished);
						this.connection.Error -= new EnterpriseDT.Net.Ftp.FTPErrorEventHandler(connection_Error);
						this.connection.DirectoryListing -= new Net.Ftp.FTPDirectoryListEventHandler(connection_DirectoryListing);
						this.connection.DirectoryListed -= new Net.Ftp.FTPDirectoryListEventHandler(connection_DirectoryListed);
					}
					if(value != null)
					{
						value.Connecting += new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(connection_Connecting);
						value.Connected += new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(connection_Connected);
						value.Closing += new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(connection_Closing);
						value.Closed += new EnterpriseDT.Net.Ftp.FTPConnectionEventHandler(connection_Closed);
						value.Downloading += new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(connection_DownloadUploadStarting);
						value.Uploading += new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(connection_DownloadUploadStarting);
						// Downloaded and Uploaded both route to one finished handler, which
						// disables the stop source after either kind of transfer.
						value.Downloaded += new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(connection_DownloadUploadFinished);
						value.Uploaded += new EnterpriseDT.Net.Ftp.FTPFileTransferEventHandler(connection_DownloadUploadFinished);
						value.Error += new EnterpriseDT.Net.Ftp.FTPErrorEventHandler(connection_Error);
						value.DirectoryListing += new Net.Ftp.FTPDirectoryListEventHandler(connection_DirectoryListing);
						value.DirectoryListed += new Net.Ftp.FTPDirectoryListEventHandler(connection_DirectoryListed);
					}
				}
				this.connection  = value;
			}
		}

		/// <summary>
		/// Besides the message box for connection errors, this flag decides whether Load and Save
		/// show their exceptions or rethrow them.
		/// </summary>
		[Category("Behavior"), DefaultValue(true), Description("Determines whether FTP errors will be shown in a message-box.")]
		public bool ShowErrors
		{
			get { return showErrors; }
			set
			{
				showErrors = value;
			}
		}

		/// <summary>
		/// Content serialization makes the designer persist the dialog's own property settings
		/// rather than replace the dialog object.
		/// </summary>
		[Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Dialog that is displayed when the LoadEventSource is clicked.")]
		public System.Windows.Forms.OpenFileDialog LoadDialog
		{
			get { return openFileDialog1; }
		}

		[Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Dialog that is displayed when the SaveEventSource is clicked.")]
		public System.Windows.Forms.SaveFileDialog SaveDialog
		{
			get { return saveFileDialog1; }
		}

		[Category("Behavior"), Description("Most recently loaded or save file.")]
		public String MostRecentFile
		{
			get
			{
				return this.mostRecentFile;
			}
			set
			{
				this.mostRecentFile = value;
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// FindForm returns null while the control is not yet on a form; subscription then waits
		/// for a later ParentChanged.
		/// </summary>
		private void EventSource_ParentChanged(object sender, EventArgs e)
		{
			Control control = (Control) sender;
			if (control.FindForm() != null)
			{
				this.Subscribe(control.FindForm());
			}
		}

		/// <summary>
		/// Runs on the form's Load. Example: with a connection that is not connected and not
		/// transferring, connect and load become enabled while close, refresh and stop become
		/// disabled. The save source is never touched here.
		/// </summary>
		private void UpdateEnabledProperty(object sender, System.EventArgs e)
		{
			SetEnabledProperty(closeEventSource, connection != null && connection.IsConnected);
			SetEnabledProperty(connectEventSource,  connection != null && !connection.IsConnected);
			SetEnabledProperty(refreshEventSource, connection != null && connection.IsConnected);
			SetEnabledProperty(stopEventSource, connection != null && connection.IsTransferring);
			SetEnabledProperty(loadEventSource, connection != null && !connection.IsConnected);
		}

		private void ConnectEvent_Click(object sender, System.EventArgs e)
		{
			this.Connect();
		}

		private void CloseEvent_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void RefreshEvent_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
		}

		private void StopEvent_Click(object sender, System.EventArgs e)
		{
			this.Stop();
		}

		private void LoadEvent_Click(object sender, System.EventArgs e)
		{
			this.Load();
		}

		private void SaveEvent_Click(object sender, System.EventArgs e)
		{
			this.Save();
		}

		/// <summary>
		/// Every source except save is disabled while a connect is in progress, which blocks a
		/// second connect or a close mid-attempt.
		/// </summary>
		private void connection_Connecting(object sender, EnterpriseDT.Net.Ftp.FTPConnectionEventArgs e)
		{
			SetEnabledProperty(this.connectEventSource, false);
			SetEnabledProperty(this.closeEventSource, false);
			SetEnabledProperty(this.refreshEventSource, false);
			SetEnabledProperty(this.stopEventSource, false);
			SetEnabledProperty(this.loadEventSource, false);
		}

		/// <summary>
		/// The branch follows IsConnected when the event fires; if it reports false, connect is
		/// re-enabled instead of close. The load source stays disabled until Closed.
		/// </summary>
		private void connection_Connected(object sender, EnterpriseDT.Net.Ftp.FTPConnectionEventArgs e)
		{
			if (connection.IsConnected)
			{
				SetEnabledProperty(this.connectEventSource, false);
				SetEnabledProperty(this.closeEventSource, true);
			}
			else
			{
				SetEnabledProperty(this.closeEventSource, false);
				SetEnabledProperty(this.connectEventSource, true);
			}
			SetEnabledProperty(this.refreshEventSource, connection.IsConnected);
			SetEnabledProperty(this.stopEventSource, false);
		}

		/// <summary>
		/// Refresh is disabled during a listing and re-enabled by DirectoryListed, so overlapping
		/// refreshes cannot be started from the UI.
		/// </summary>
		private void connection_DirectoryListing(object sender, EnterpriseDT.Net.Ftp.FTPDirectoryListEventArgs e)
		{
			SetEnabledProperty(this.refreshEventSource, false);
		}

		private void connection_DirectoryListed(object sender, EnterpriseDT.Net.Ftp.FTPDirectoryListEventArgs e)
		{
			SetEnabledProperty(this.refreshEventSource, true);
		}

		private void connection_DownloadUploadStarting(object sender, EnterpriseDT.Net.Ftp.FTPFileTransferEventArgs e)
		{
			SetEnabledProperty(this.stopEventSource, true);
		}

		private void connection_DownloadUploadFinished(object sender, EnterpriseDT.Net.Ftp.FTPFileTransferEventArgs e)
		{
			SetEnabledProperty(this.stopEventSource, false);
		}

		private void connection_Closing(object sender, EnterpriseDT.Net.Ftp.FTPConnectionEventArgs e)
		{
			SetEnabledProperty(this.connectEventSource, false);
			SetEnabledProperty(this.closeEventSource, false);
			SetEnabledProperty(this.refreshEventSource, false);
			// The stop source stays enabled if a transfer is still running while closing, so that
			// transfer can still be cancelled.
			SetEnabledProperty(this.stopEventSource, connection.IsTransferring);
		}

		/// <summary>
		/// Restores the disconnected layout: connect and load are enabled, while close, refresh and
		/// stop are disabled.
		/// </summary>
		private void connection_Closed(object sender, EnterpriseDT.Net.Ftp.FTPConnectionEventArgs e)
		{
			SetEnabledProperty(this.closeEventSource, false);
			SetEnabledProperty(this.connectEventSource, true);
			SetEnabledProperty(this.refreshEventSource, false);
			SetEnabledProperty(this.stopEventSource, false);
			SetEnabledProperty(this.loadEventSource, true);
		}

		/// <summary>
		/// With ShowErrors off, the error is dropped here without any message.
		/// </summary>
		private void connection_Error(object sender, EnterpriseDT.Net.Ftp.FTPErrorEventArgs e)
		{
			if (showErrors)
			{
				MessageBox.Show(e.Exception.Message, "FTP Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initiates connection to the FTP server.
		/// </summary>
		public void Connect()
		{
			// BeginConnect starts an asynchronous connect with no callback; the outcome reaches
			// the UI only through the connection events. Any exception thrown while starting it is
			// swallowed.
			try
			{
				if (this.connection != null && !this.connection.IsConnected)
				{
					this.connection.BeginConnect(null, null);
				}
			}
			catch
			{}
		}
		
		/// <summary>
		/// Cloes connection to the FTP server.
		/// </summary>
		public void Close()
		{
			// A connection that is not connected makes this a no-op; otherwise the close is
			// asynchronous, and exceptions while starting it are swallowed.
			try
			{
				if (this.connection != null)
				{
					if(!this.connection.IsConnected) 
					{
						return;
					}
					else 
					{
						this.connection.BeginClose(null, null);
					}
				}
			}
			catch
			{}
		}
		
		/// <summary>
		/// Refreshes connection.
		/// </summary>
		public void Refresh()
		{
			// There is no IsConnected check or try block here, so exceptions from
			// BeginGetFileInfos reach the caller.
			if (this.connection != null)
			{
				this.connection.BeginGetFileInfos(null, null);
			}
		}
		
		/// <summary>
		/// Stops ongoing file transfers.
		/// </summary>
		public void Stop()
		{
			// CancelTransfer is called only while IsTransferring is true; exceptions are
			// swallowed.
			try
			{
				if (this.connection != null)
				{
					if (this.connection.IsTransferring)
					{
						this.connection.CancelTransfer();
					}
				}
			}
			catch
			{}
		}
		
		/// <summary>
		/// Opens LoadDialog to select and load file.
		/// </summary>
		public void Load()
		{
			// The dialog is pre-filled with the last file; it can be null, which leaves the name
			// box empty.
			this.openFileDialog1.FileName = MostRecentFile;
			if (this.openFileDialog1.ShowDialog(this.parentForm) == DialogResult.OK)
			{
				try
				{
					this.Connection.Load(this.openFileDialog1.FileName);
					this.MostRecentFile = this.openFileDialog1.FileName;
					// The save dialog is primed with the loaded file's folder and name, so a later
					// Save defaults to overwriting the same file.
					this.saveFileDialog1.InitialDirectory = Path.GetDirectoryName(this.openFileDialog1.FileName);
					this.saveFileDialog1.FileName = this.openFileDialog1.FileName;
					if (parentForm != null)
					{
						// Only direct children of the form are checked; editors nested inside
						// panels or other containers are not refreshed.
						foreach(Control control in parentForm.Controls)
						{
							if (control is FTPConnectionEditor)
							{
								control.Refresh();
							}
						}
					}
				}
				catch(Exception ex)
				{
					// With ShowErrors off, the exception propagates to whoever called Load, such
					// as a Click handler.
					if(showErrors)
					{
						MessageBox.Show(ex.Message, "FTP Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Reloads file that was load or saved most recently.
		/// </summary>
		public void Reload()
		{
			// A null or whitespace-only path is skipped. No dialog is shown, and exceptions from
			// Connection.Load propagate to the caller.
			if (this.MostRecentFile != null && this.MostRecentFile.Trim().Length > 0)
			{
				this.Connection.Load(this.MostRecentFile); 
			}
		}

		/// <summary>
		/// Opens SaveDialog to select and save to file.
		/// </summary>
		public void Save()
		{
			// Passing two nulls makes the dialog default to MostRecentFile and leaves its initial
			// directory unchanged.
			this.Save(null, null);
		}


		/// <summary>
		/// Opens SaveDialog to select and save to file.
		/// </summary>
		public void Save(string defaultFileName, string initialDirectory)
		{
			// The directory is applied only if it exists on disk, but it is still combined into
			// FileName below even when it does not.
			if (initialDirectory != null && Directory.Exists(initialDirectory))
			{
				this.saveFileDialog1.InitialDirectory = initialDirectory;
			}
			if (defaultFileName != null)
			{
				// Example: ("site.ftp", @"C:\cfg") gives FileName C:\cfg\site.ftp; with a null
				// directory, FileName is just "site.ftp".
				this.saveFileDialog1.FileName = initialDirectory != null ? Path.Combine(initialDirectory, defaultFileName) : defaultFileName;
			}
			else
			{
				this.saveFileDialog1.FileName = MostRecentFile;
			}
			if (this.saveFileDialog1.ShowDialog(this.parentForm) == DialogResult.OK)
			{
				try
				{
					this.Connection.Save(this.saveFileDialog1.FileName);
					this.MostRecentFile = this.saveFileDialog1.FileName;
					// This primes the load dialog's folder with the saved file's directory, so the
					// next Load opens there.
					this.openFileDialog1.InitialDirectory = Path.GetDirectoryName(this.saveFileDialog1.FileName);
					this.openFileDialog1.FileName = this.openFileDialog1.FileName;
				}
				catch(Exception ex)
				{
					if(showErrors)
					{
						MessageBox.Show(ex.Message, "FTP Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						throw;
					}
				}
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Acts only in design mode, once the control sits on a form and no connection is set; it
		/// then adopts the first ExFTPConnection found in this component's container.
		/// </summary>
		private void Subscribe(System.Windows.Forms.Control parentControl)
		{
			Form form = parentControl.FindForm();

			if(this.DesignMode && form != null && connection == null)
			{
				foreach(Component c in Container.Components)
				{
					if (c is ExFTPConnection)
					{
						this.Connection = (ExFTPConnection) c;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Attaches UpdateEnabledProperty to the form's Load at most once over the controller's
		/// lifetime.
		/// </summary>
		private void Subscribe(System.Windows.Forms.Form parentForm)
		{
			if(subscribed == false && parentForm != null)
			{
				parentForm.Load += new System.EventHandler(this.UpdateEnabledProperty);
				subscribed  = true;
			}

		}

		/// <summary>
		/// Looks up a public event named Click by reflection, so non-Control components with a
		/// Click event also work. It returns false when the type has no such event.
		/// </summary>
		private bool Subscribe(object eventSource, EventHandler eventHandler)
		{
			EventInfo eventInfo = eventSource.GetType().GetEvent("Click");
			if (eventInfo == null)
			{
				return false;
			}
			eventInfo.AddEventHandler(eventSource, eventHandler);
			return true;
		}

		/// <summary>
		/// This applies only when the type has a writable bool Enabled property. With a
		/// ParentControl, BeginInvoke queues the change to run on the thread that owns that
		/// control; otherwise the value is set directly. Exceptions are swallowed, and true is
		/// returned even if setting the value failed.
		/// </summary>
		private bool SetEnabledProperty(object obj, bool value)
		{
			if (obj == null)
			{
				return false;
			}
			PropertyInfo enabledProperty = obj.GetType().GetProperty("Enabled");
			if (enabledProperty != null && enabledProperty.CanWrite && enabledProperty.PropertyType == typeof(bool))
			{
				try
				{
					if (this.connection.ParentControl != null)
					{
						this.connection.ParentControl.BeginInvoke(new MethodInvoker(delegate
						{
							enabledProperty.SetValue(obj, value, null);
						}
						));
					}
					else
					{
						enabledProperty.SetValue(obj, value, null);
					}
				}
				catch (Exception)
				{}
				return true;
			}
			return false;
		}


		#endregion

		#region IFTPComponent Members


		/// <summary>
		/// Only an ExFTPConnection is accepted; any other IFTPComponent is ignored.
		/// </summary>
		public void LinkComponent(IFTPComponent component)
		{
			if (component is ExFTPConnection)
			{
				this.Connection = (ExFTPConnection) component;
			}
		}

		#endregion
	}
}
