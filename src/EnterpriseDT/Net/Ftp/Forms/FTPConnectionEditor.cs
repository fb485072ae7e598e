/*
 * Windows Forms control, marked obsolete, that shows an FTP connection's settings in a docked
 * PropertyGrid through a PropertyGridBinder filled from the connection and an
 * FTPConnectionProperties selection. Setting Connection, directly, through LinkComponent or on
 * designer Load, wires the connection's events, rebuilds the binder and refreshes the grid.
 * Connection events are posted to the UI thread with BeginInvoke to disable the grid while
 * connecting or connected and enable it on close. A context menu offers Reset for the selected
 * row, and private helpers reach the grid's non-public child controls by reflection.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Designer code for this control comes from the named CodeDom serializer, and Connection is
	/// the property the designer selects first.
	/// </summary>
	[DesignerSerializer(typeof(FtpDesignerSerializers.FtpConnectionEditorCodeSerializer), typeof(CodeDomSerializer))] 
	
	[ToolboxBitmap(typeof(FTPConnectionEditor))]
	[DefaultProperty("Connection")]
	[Obsolete("This component is no longer supported.")]
	public class FTPConnectionEditor : FTPControl
	{		
		/// <summary>
		/// Fills the control; its context menu holds the Reset item built in the constructor.
		/// </summary>
		private System.Windows.Forms.PropertyGrid _propertiesGrid;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label _warningLabel;
		/// <summary>
		/// Chooses which connection properties are shown; it is replaced by a fresh instance on
		/// every non-null Connection assignment.
		/// </summary>
		private FTPConnectionProperties _properties;
		/// <summary>
		/// The object actually handed to the grid as SelectedObject; it is refilled from the
		/// connection and _properties on each Connection assignment and Refresh.
		/// </summary>
		private PropertyGridBinder _propertyGridItem;
		private ToolStripMenuItem _resetToolStripMenuItem;

		public FTPConnectionEditor() 
		{						
			_propertyGridItem = new PropertyGridBinder();

			InitializeComponent();
			
			// create context menu
			_resetToolStripMenuItem = new ToolStripMenuItem();
			_resetToolStripMenuItem.Name = "resetToolStripMenuItem";
			_resetToolStripMenuItem.Size = new System.Drawing.Size(77, 22);
			_resetToolStripMenuItem.Text = "Reset";
			// Whether Reset is enabled is decided anew each time the menu opens, in
			// contextMenu_Opening.
			_resetToolStripMenuItem.Click += new EventHandler(resetToolStripMenuItem_Click);

			
			ContextMenuStrip contextMenu = new ContextMenuStrip();
			contextMenu.Items.Add(_resetToolStripMenuItem);
			contextMenu.Name = "menu";
			contextMenu.RenderMode = ToolStripRenderMode.System;
			contextMenu.ShowImageMargin = false;			
			contextMenu.Size = new System.Drawing.Size(78, 26);
			
			contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
			
			// The menu belongs to the inner grid, not to this control; the ContextMenuStrip
			// override reads and writes this same slot.
			_propertiesGrid.ContextMenuStrip = contextMenu;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) 
			{
				if(components != null) 
				{
					components.Dispose();
				}

				// Assigning null runs the setter, which outside design mode detaches every handler
				// this control added to the connection.
				if (Connection != null)
				{
					Connection = null;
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
			this._propertiesGrid = new System.Windows.Forms.PropertyGrid();
			this._warningLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();


			// _propertiesGrid
			this._propertiesGrid.CommandsVisibleIfAvailable = false;
			this._propertiesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this._propertiesGrid.LargeButtons = false;
			this._propertiesGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this._propertiesGrid.Location = new System.Drawing.Point(0, 0);
			this._propertiesGrid.Name = "propGrid";
			this._propertiesGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this._propertiesGrid.Size = new System.Drawing.Size(216, 207);
			this._propertiesGrid.TabIndex = 0;
			this._propertiesGrid.Text = "propertyGrid1";
			this._propertiesGrid.ToolbarVisible = false;
			this._propertiesGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this._propertiesGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;	
			
			// label
			this._warningLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._warningLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._warningLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._warningLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this._warningLabel.ForeColor = System.Drawing.Color.Red;
			this._warningLabel.Location = new System.Drawing.Point(-4, -5);
			this._warningLabel.Name = "warningLabel";
			this._warningLabel.Size = new System.Drawing.Size(184, 23);
			this._warningLabel.TabIndex = 8;
			this._warningLabel.Text = "FTP Connection property not set";
			this._warningLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this._warningLabel.Visible = false;

			// sub-class
			this.Controls.Add(_propertiesGrid);
			this.Controls.Add(_warningLabel);

			this.Name = "FTPConnectionEditor";
			this.Size = new System.Drawing.Size(216, 207);
			this.Load += new System.EventHandler(this.FTPConnectionEditor_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Currently select connection
		/// </summary><value>
		/// Editable business entity</value><remarks>
		/// </remarks>
		[Category("Behavior")]
		[Description("Currently select connection.")]	
		[RefreshProperties(System.ComponentModel.RefreshProperties.All)]		
		public override ExFTPConnection Connection
		{
			get
			{
				return base.Connection;
			}
			set
			{
				// Reassigning the same connection returns at once, so handlers are never attached
				// twice.
				if (Connection == value)
				{
					return;
				}

				// Event wiring happens only at run time; in the designer the connection is stored
				// but its events are not observed.
				if (!DesignMode)
				{
					// Connection still returns the old value here because base.Connection is
					// replaced only further down; removing a freshly created delegate works
					// because delegates compare by target and method.
					if (Connection != null)
					{
						Connection.Connecting			-= new FTPConnectionEventHandler(Connection_Connecting);
						Connection.Connected			-= new FTPConnectionEventHandler(Connection_Connected);
						Connection.Closed				-= new FTPConnectionEventHandler(Connection_Closed);
						Connection.PropertiesLoaded		-= new FTPLoadSaveEventHandler(Connection_ConnectionPropertiesLoaded);						
						Connection.PropertyChanged		-= new PropertyChangedEventHandler(Connection_PropertyChanged);
					}

					if (value != null)
					{
						value.Connecting				+= new FTPConnectionEventHandler(Connection_Connecting);
						value.Connected					+= new FTPConnectionEventHandler(Connection_Connected);
						value.Closed					+= new FTPConnectionEventHandler(Connection_Closed);
						value.PropertiesLoaded			+= new FTPLoadSaveEventHandler(Connection_ConnectionPropertiesLoaded);						
						value.PropertyChanged			+= new PropertyChangedEventHandler(Connection_PropertyChanged);

						value.ParentControl				=  this;
					}
				}
				
				base.Connection = value;

				if (Connection != null)
				{
					// Each new connection gets a new default property selection, discarding any
					// Properties value set before.
					_properties	= new FTPConnectionProperties();
					_propertyGridItem.UpdateFromConnection(Connection, _properties);

					_propertiesGrid.SelectedObject	= _propertyGridItem;					
					Refresh();
				}
				else
				{
					_propertyGridItem.Reset();
					_propertiesGrid.SelectedObject = null;
				}

				// Only in the designer is the warning label used: it is raised over the grid while
				// no connection is set and sent behind it otherwise.
				if (DesignMode)
				{		
					this._warningLabel.Visible = (Connection == null);

					if (Connection == null)
					{
						this._warningLabel.BringToFront();
					}
					else
					{
						this._warningLabel.SendToBack();
					}
				}
			}
		}

		/// <summary>
		/// Matches PropertyChangedInvoker so that method can be passed to InvokeDelegate with its
		/// one argument packed in an object array.
		/// </summary>
		private delegate void PropertyChangedRelay(System.ComponentModel.PropertyChangedEventArgs e);

		private void Connection_PropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			object [] args = new object[1];
			args[0] = e;

			// The change is relayed through the connection's InvokeDelegate helper rather than
			// raised directly; the array must hold exactly the one argument PropertyChangedRelay
			// expects.
			Connection.InvokeDelegate(true,true, new PropertyChangedRelay(PropertyChangedInvoker),args);
		}

		/// <summary>
		/// Re-raises the connection's change with this editor as sender; nothing happens when no
		/// handler is subscribed.
		/// </summary>
		private void PropertyChangedInvoker(System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this,e);
			}
		}

		private void Connection_ConnectionPropertiesLoaded(Object sender, FTPLoadSaveEventArgs e)
		{			
			// An empty argument array matches MethodInvoker's lack of parameters; the refresh
			// rebuilds the grid from the newly loaded values.
			Connection.InvokeDelegate(true, true,
				new MethodInvoker( RefreshProperties	), new object[0]);
		}

		private void RefreshProperties( )
		{
			Refresh();
		}

		
		/// <summary>
		/// Configrable properties
		/// </summary>
		[Category("Behavior")]
		[Description("Controls which properties are displayed.")]
		[DefaultValue(null)]
		[Editor(typeof(ConnectionPropertiesEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public FTPConnectionProperties Properties
		{
			get
			{
				return _properties;
			}
			set
			{
				// With a connection present, null is replaced by a default selection, so Refresh
				// always has one to build the binder from.
				if (Connection != null)
				{
					if (value == null)
					{
						_properties = new FTPConnectionProperties();
					}
					else
					{
						_properties = value;
					}

					_propertiesGrid.SelectedObject	= _propertyGridItem;					
					Refresh();

				}
				else
				{
					// Without a connection the value is kept as given, even null, and the grid is
					// cleared; the next non-null Connection assignment overwrites it.
					_properties	= value;
					_propertyGridItem.Reset();
					_propertiesGrid.SelectedObject = null;
				}				
			}
		}
		
		/// <summary>
		/// Property Display Area
		/// </summary>
		public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip
		{
			get
			{
				// The menu lives on the inner grid, so assigning here replaces the Reset menu
				// built in the constructor.
				return this._propertiesGrid.ContextMenuStrip;
			}
			set
			{
				this._propertiesGrid.ContextMenuStrip = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the editor automatically scrolls to display controls are not currently visible.
		/// </summary>
		[Browsable(false)]
		public override bool AutoScroll
		{
			get
			{
				return base.AutoScroll;
			}
			set
			{
				base.AutoScroll = value;
			}
		}

		/// <summary>
		/// Gets or sets the background color for the control.
		/// </summary>
		public override System.Drawing.Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				this._propertiesGrid.BackColor = value;
				base.BackColor = value;
			}
		}


		/// <summary>
		/// Gets or sets the image displayed in the background of the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override System.Drawing.Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		/// <summary>
		/// Gets the default location at which to display the context menu.
		/// </summary>
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Location at which the context menu will be displayed.")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public System.Drawing.Point ContextMenuDefaultLocation
		{
			get
			{
				return this._propertiesGrid.ContextMenuDefaultLocation;
			}
		}

      

		/// <summary>
		/// Gets or sets the foreground color for the control.
		/// </summary>
		[Browsable(false)]
		public override System.Drawing.Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the background color of the help pane.
		/// </summary>
		[Category("Appearance")]
		[Description("Background color of the help pane.")]
		public System.Drawing.Color HelpBackColor
		{
			get
			{
				// This and the Help, Line, PropertySort, Toolbar and View properties only forward
				// to the inner grid, so their values are held there, not in this control.
				return this._propertiesGrid.HelpBackColor;
			}
			set
			{
				this._propertiesGrid.HelpBackColor = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the foreground color of the help pane.
		/// </summary>
		[Category("Appearance")]
		[Description("Foreground color of the help pane.")]
		public System.Drawing.Color HelpForeColor
		{
			get
			{
				return this._propertiesGrid.HelpForeColor;
			}
			set
			{
				this._propertiesGrid.HelpForeColor = value;
			}
		}
		
		/// <summary>
		/// Gets or sets whether the help pane is visible.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Determines whether or not the help pane is visible.")]
		[Localizable(true)]
		public virtual bool HelpVisible
		{
			get
			{
				return this._propertiesGrid.HelpVisible;
			}
			set
			{
				this._propertiesGrid.HelpVisible = value;
			}
		}
      
		/// <summary>
		/// Gets or sets the color of lines displayed in the control.
		/// </summary>
		[Category("Appearance")]
		[Description("Color of lines used within editor.")]
		public System.Drawing.Color LineColor
		{
			get
			{
				return this._propertiesGrid.LineColor;
			}
			set
			{
				this._propertiesGrid.LineColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the method by which properties are being sorted.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(System.Windows.Forms.PropertySort.Categorized)]
		[Description("Method by which properties are sorted.")]		
		public System.Windows.Forms.PropertySort PropertySort
		{
			get
			{
				return this._propertiesGrid.PropertySort;
			}
			set
			{
				this._propertiesGrid.PropertySort = value;
			}
		}

		/// <summary>
		/// Gets the GridItem that is currently selected in the grid.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Windows.Forms.GridItem SelectedGridItem
		{
			get
			{
				// Null when no row is selected, which contextMenu_Opening checks for.
				return this._propertiesGrid.SelectedGridItem;
			}
			set
			{
				this._propertiesGrid.SelectedGridItem = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the toolbar is visible.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(false)]
		[Description("Determines whether or not the toolbar is visible.")]
		public virtual bool ToolbarVisible
		{
			get
			{
				return this._propertiesGrid.ToolbarVisible;
			}
			set
			{
				this._propertiesGrid.ToolbarVisible = value;
			}
		}

		/// <summary>
		/// Gets or sets the background color of the property display area.
		/// </summary>
		[Category("Appearance")]
		[Description("Background color of the property display area.")]
		public System.Drawing.Color ViewBackColor
		{
			get
			{
				return this._propertiesGrid.ViewBackColor;
			}
			set
			{
				this._propertiesGrid.ViewBackColor = value;
			}
		}
      
		/// <summary>
		/// Gets or sets the foreground color of the property display area.
		/// </summary>
		[Category("Appearance")]
		[Description("Foreground color of the property display area.")]
		public System.Drawing.Color ViewForeColor
		{
			get
			{
				return this._propertiesGrid.ViewForeColor;
			}
			set
			{
				this._propertiesGrid.ViewForeColor = value;
			}
		}

		/// <summary>
		/// Event raised when a property has just changed.
		/// </summary> 
		[Category("Property Changed")]
		[Description("Occurs when a property is changed.")]
		public event PropertyChangedEventHandler PropertyChanged;

		
		private void Connection_Connecting(Object sender, FTPConnectionEventArgs e)
		{
			// BeginInvoke queues the change to run on the thread that owns this control and
			// returns without waiting for it.
			this.BeginInvoke(new MethodInvoker(DisableView));
		}

		private void Connection_Closed(Object sender, FTPConnectionEventArgs e)
		{
			this.BeginInvoke(new MethodInvoker( EnableView));
		}

		private void Connection_Connected(Object sender, FTPConnectionEventArgs e)
		{
			// The grid state is read from IsConnected when the queued call runs, not fixed now: a
			// connected connection keeps editing disabled.
			this.BeginInvoke(new MethodInvoker(SetEnabledStatus));
		}

		private void FTPConnectionEditor_Load(object sender, System.EventArgs e)
		{
			
			if (this.DesignMode)
			{
				// The warning stays visible in the designer until a connection is linked.
				this._warningLabel.Visible = Connection == null;

				// Links the first ExFTPConnection among the container's components; later ones are
				// ignored, and a connection that is already set is left alone.
				if (this.Container != null && Connection == null)
				{
					foreach (Object cmp in this.Container.Components)
					{
						if (cmp is ExFTPConnection)
						{
							Connection = (ExFTPConnection)cmp;
							break;
						}
					}
				}
			}

			// Refresh rebuilds the binder only if the grid already shows an object; the splitter
			// is then moved to position 130 through reflection.
			Refresh();
			SetSplitterPos(130);
		}

		private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			System.Windows.Forms.GridItem selectedGridItem = this.SelectedGridItem;
			// With no selected row, or a row without a property descriptor, Reset is disabled.
			PropertyDescriptor descriptor = (selectedGridItem != null) ? selectedGridItem.PropertyDescriptor : null;
			if (descriptor == null)
			{
				_resetToolStripMenuItem.Enabled = false;
				return;
			}
		
			// Reset is offered only when the descriptor can reset the value on Connection and the
			// current value differs from the DefaultValueAttribute value; for example default 21
			// with current 21 disables it, while current 2121 enables it.
			if (descriptor.CanResetValue(Connection))
			{
				try
				{
					// Only the first DefaultValueAttribute is used; if there is none, the item
					// keeps the Enabled state left by the previous opening.
					foreach (Attribute temp in descriptor.Attributes)
					{
						if (temp is DefaultValueAttribute)
						{					
							object	currentValue		= descriptor.GetValue(Connection);
							object	defaultValue		= ((DefaultValueAttribute)temp).Value;				

							_resetToolStripMenuItem.Enabled = !object.Equals(currentValue, defaultValue);						
							break;
						}
					}
				}
				catch (Exception)
				{
					// Any exception while reading the attributes or the value disables Reset, so
					// the menu still opens.
					_resetToolStripMenuItem.Enabled = false;
				}
			}
			else
			{
				_resetToolStripMenuItem.Enabled = false;
			}
		}

		private void resetToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.GridItem selectedGridItem = this.SelectedGridItem;
			PropertyDescriptor descriptor = selectedGridItem.PropertyDescriptor;
		
			// The check is made again at click time; ResetValue restores the descriptor's default
			// on Connection, and the row is then selected again.
			if (descriptor.CanResetValue(Connection))
			{
				descriptor.ResetValue(Connection);
				selectedGridItem.Select();
			}
		}

		/// <summary>
		/// Updates the values shown by the propertygrid.
		/// </summary>
		/// <remarks>
		/// This is useful if you make a change to the properties of an item that's selected in the propertygrid;
		/// the propertygrid won't reflect the changes.
		/// </remarks>
		public override void Refresh()
		{
			// When the grid shows nothing, there is no binder to refill and the control only
			// repaints.
			if (_propertiesGrid.SelectedObject != null)
			{				
				_propertyGridItem.UpdateFromConnection(Connection, _properties);								
				// Clearing first makes the next assignment a change of object, so the grid
				// rebuilds its rows from the refilled binder.
				this._propertiesGrid.SelectedObject = null;
				this._propertiesGrid.SelectedObject = _propertyGridItem;
			}

			base.Refresh();
		}

		private void SetHelpPaneLines(int pos)
		{
			// Gets the grid's child controls through reflection and looks for the help pane by its
			// runtime type name, DocComment.
			PropertyInfo controlsProperty = this._propertiesGrid.GetType().GetProperty("Controls");
			ControlCollection cc = (ControlCollection) controlsProperty.GetValue(this._propertiesGrid, null);

			foreach (Control c in cc)
			{
				Type t = c.GetType();
				if (t.Name == "DocComment")
				{
					PropertyInfo linesProperty = t.GetProperty("Lines");
					// Sets the pane's height to pos text lines and marks it user-sized through a
					// non-public field of its base type; if no child has that type name, nothing
					// changes.
					linesProperty.SetValue(c, pos, null);
					FieldInfo fi = t.BaseType.GetField("userSized", BindingFlags.NonPublic | BindingFlags.Instance);
					fi.SetValue(c, true);
					break;
				}
			}
		}

		private void SetSplitterPos(int pos)
		{
			PropertyInfo controlsProperty = this._propertiesGrid.GetType().GetProperty("Controls");
			ControlCollection cc = (ControlCollection) controlsProperty.GetValue(this._propertiesGrid, null);

			foreach (Control c in cc)
			{
				Type t = c.GetType();
				// Finds the grid's inner view by type name and calls its non-public MoveSplitterTo
				// with pos; if no child matches, the loop ends without effect.
				if (t.Name == "PropertyGridView")
				{
					MethodInfo dynMethod = t.GetMethod("MoveSplitterTo", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
					PropertyInfo widthProperty = t.GetProperty("Width");
					dynMethod.Invoke(c, new object[] {pos});
					break;
				}
			}
		}
		
		/// <summary>
		/// Links an FTPConnection component to this editor.
		/// </summary>
		/// <param name="component">The <see cref="IFTPComponent"/> to connect this editor to</param>
		public override void LinkComponent(IFTPComponent component)
		{
			// Components of any other type are ignored, and the current connection is kept.
			if (component is ExFTPConnection)
			{
				Connection	= (ExFTPConnection)component;
			}
		}
        
		private void DisableView()
		{
			this._propertiesGrid.Enabled = false;
		}

		private void EnableView()
		{
			this._propertiesGrid.Enabled = true;
		}

		private void SetEnabledStatus()
		{
			// Runs on the UI thread, queued by Connection_Connected; editing is allowed only while
			// the connection reports it is not connected.
			this._propertiesGrid.Enabled = !Connection.IsConnected;
		}				
	}
}
