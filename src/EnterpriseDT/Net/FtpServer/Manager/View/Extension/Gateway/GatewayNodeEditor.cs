/*
 * Edits a gateway folder node's settings in a modal form and serves as the plug-in that opens that
 * form. ShowConfigDialog parses the node's XML configuration into a GatewayDataSet, copies its
 * first row into a new editor instance's properties, shows it, and on OK writes the properties
 * back as XML. Inside the form, every radio-button change runs OnConnectionChange to keep control
 * enabled states consistent, and FormClosing checks the input before an OK close.
 * GetNodeConfigDescription and ShowConfigDialog share a per-node description cache guarded by a
 * lock.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Extensions.Gateway;
using EnterpriseDT.Net.FtpServer.FileSystem;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension.Gateway
{
	public partial class GatewayNodeEditor : System.Windows.Forms.Form, PluginConfig.PlugInEditor, IPlugIn
	{	
		/// <summary>
		/// Maps each node to its connection's ToString text. GetNodeConfigDescription fills it
		/// lazily, and ShowConfigDialog refreshes it when it saves a specified connection.
		/// </summary>
		private Dictionary<IFileSystemNode, string> cachedNodeDescriptions = new Dictionary<IFileSystemNode, string>();

		public GatewayNodeEditor() 
		{
			InitializeComponent();

			// The editor and this form share one connection object, so edits made in the editor
			// are what SpecifiedConnection returns and saves.
			this.connectionEditor.Connection = this.secureFTPConnection1;
			// Matches enabled states to the designer defaults: gateway connection and
			// working-directory mapping are checked, so specDir and the connection popup start
			// disabled.
			OnConnectionChange();
		}

		public string GatewayName
		{
			get { return this.name.Text; }
			set { this.name.Text = value; }
		}

		public bool UseGatewayConnection
		{
			get { return this.useGateway.Checked; }
			set
			{
				this.useGateway.Checked = value;
				// Radio buttons aren't off, so set manually
				OnConnectionChange();
			}
		}

		public bool MapToGatewayWorkDir
		{
			get { return this.mapGatewayWorkDir.Checked; }
			set
			{
				this.mapGatewayWorkDir.Checked = value;	
				OnConnectionChange();						
			}
		}

		public bool MapToSpecificDir
		{
			get { return this.mapSpecDir.Checked; }
			set
			{
				this.mapSpecDir.Checked = value;
				OnConnectionChange();
			}
		}

		public string SpecifiedDir
		{
			get { return this.specDir.Text; }
			set { this.specDir.Text = value; }
		}

		public bool UseSpecifiedConnection
		{
			get { return this.useSpecified.Checked; }
			set
			{
				this.useSpecified.Checked = value;
				// Radio buttons aren't off, so set manually
				OnConnectionChange();
			}
		}

		public SecureFTPConnection SpecifiedConnection
		{
			get { return secureFTPConnection1; }
			set { 
				// Detaches the old connection first so it no longer triggers popup repaints. The
				// value must not be null, because the line after next dereferences it.
				this.secureFTPConnection1.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.connection_PropertyChanged);
				// Also handed to the editor so the form and editor keep sharing one object.
				this.secureFTPConnection1 = connectionEditor.Connection = value; 
				this.secureFTPConnection1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.connection_PropertyChanged);
			}
		}

		// populate the popup panel width to match the edit box width
		private void connectionPopup_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.connectionPopupContainer.Width = this.connectionPopup.Width;
		}

		private void connectionPopup_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
		{
			// The closed popup shows the connection's ToString text. connection_PropertyChanged
			// invalidates the popup so this text is re-queried after edits.
			e.DisplayText = this.secureFTPConnection1.ToString();
		}
		
		private void connection_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{		
			this.connectionPopup.Invalidate();
		}

		private void useGateway_CheckedChanged(object sender, System.EventArgs e)
		{
			this.OnConnectionChange();
		}
		
		private void OnConnectionChange()
		{
			// Example: with useSpecified checked, specDir and both map options are disabled and
			// only the connection popup is enabled.
			this.specDir.Enabled = this.useGateway.Checked && this.mapSpecDir.Checked;			
			this.mapSpecDir.Enabled = this.mapGatewayWorkDir.Enabled = this.useGateway.Checked;			
			this.connectionPopup.Enabled = this.useSpecified.Checked;
		}

		private void RefreshConnectionEditor()
		{
			this.connectionEditor.RefreshProtocol();
		}

		public void Initialize(IPlugInInfo info)
		{
		}

		public bool IsUserConfigurable
		{ 
			get { return true; }
		}

		public bool ShowConfigDialog(IWin32Window parent, IFileSystemNode node)
		{
			// A fresh dialog is shown. This instance only holds the description cache.
			GatewayNodeEditor dlg = new GatewayNodeEditor();

			// load the configuration
			GatewayDataSet config = new GatewayDataSet();
			// With empty configuration the dataset has no rows, so the dialog keeps its designer
			// defaults.
			if(!string.IsNullOrEmpty(node.Configuration))
				config.ReadXml( new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(node.Configuration)));
			dlg.GatewayName = node.Name;
			if(config.Node.Count > 0)
			{
				GatewayDataSet.NodeRow nodeRow = config.Node[0];
				dlg.MapToSpecificDir = nodeRow.MapToSpecificDir;
				dlg.SpecifiedDir = nodeRow.SpecifiedDir;				
				// Setting a radio button to true unchecks its siblings in the same container. A
				// stored false leaves the default gateway option checked.
				dlg.UseSpecifiedConnection = nodeRow.UseSpecifiedConnection;
				if (!string.IsNullOrEmpty(nodeRow.SpecifiedConnection))
				{
					try
					{
						dlg.SpecifiedConnection.Load( new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(nodeRow.SpecifiedConnection)));
						dlg.RefreshConnectionEditor();
					}
					catch (System.Exception e)
					{
						// The error is reported, but the dialog still opens with whatever
						// connection state resulted.
						MsgBox.ShowAndLog(this, "Could not load connection information.", "Loading Error", e, null);
					}
				}

			}

			if (dlg.ShowDialog(parent) == DialogResult.OK)
			{
				node.Name = dlg.GatewayName;
				// On first save a row with a new Guid and blank defaults is created, then
				// overwritten below.
				if (config.Node.Count == 0)
					config.Node.AddNodeRow(System.Guid.NewGuid(), false, "", false, "");
				
				// save the properties
				GatewayDataSet.NodeRow nodeRow = config.Node[0];
				nodeRow.MapToSpecificDir = dlg.MapToSpecificDir;
				nodeRow.SpecifiedDir = dlg.SpecifiedDir;
				nodeRow.UseSpecifiedConnection = dlg.UseSpecifiedConnection;
				// When no specified connection is used, the previously stored connection string is
				// left in the row.
				if (dlg.UseSpecifiedConnection)
				{
					System.IO.MemoryStream memout = new System.IO.MemoryStream();
					dlg.SpecifiedConnection.Save(memout);
					nodeRow.SpecifiedConnection = System.Text.Encoding.UTF8.GetString(memout.ToArray());

					// update the description cache
					lock(cachedNodeDescriptions)
						cachedNodeDescriptions[node] = dlg.SpecifiedConnection.ToString();
				}
				nodeRow.EndEdit();

				string nodeConfig = "";
				using (System.IO.MemoryStream memout = new System.IO.MemoryStream())
				{
					config.WriteXml(memout);
					nodeConfig = System.Text.Encoding.UTF8.GetString(memout.ToArray());
				}
				node.Configuration = nodeConfig;
				return true;
			} 
			else
				return false;
		}

		public string GetNodeConfigDescription(IFileSystemNode node)
		{			
			lock(cachedNodeDescriptions)
			{
				// Returning "" for empty configuration, no rows or a blank connection stores
				// nothing, so such nodes are re-parsed on every call.
				if (!this.cachedNodeDescriptions.ContainsKey(node))
				{
					GatewayDataSet config = new GatewayDataSet();

					// load the configuration
					if (string.IsNullOrEmpty(node.Configuration))
						return "";
					config.ReadXml( new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(node.Configuration)) );
					if (config.Node.Count == 0)
						return "";

					// load the properties
					GatewayDataSet.NodeRow nodeRow = config.Node[0];
					if (nodeRow.SpecifiedConnection.Trim() == "")
						return "";
					SecureFTPConnection connection = new SecureFTPConnection();
					connection.Load( new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(nodeRow.SpecifiedConnection)) );

					this.cachedNodeDescriptions[node] = connection.ToString();
				}

				return cachedNodeDescriptions[node];
			}
		}

		private void GatewayNodeEditor_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only an OK close is checked. Cancel always closes.
			if(this.DialogResult == DialogResult.OK)
			{
				string errorMsg = null;
				if (this.UseGatewayConnection && this.MapToSpecificDir && this.SpecifiedDir.Trim() == "")
					errorMsg = "If 'Map to specific directory' is checked then a directory path must be entered.";
				// These checks run after the directory check, so a connection message replaces the
				// directory message when both apply.
				if( UseSpecifiedConnection )
				{
					if( this.secureFTPConnection1.ServerAddress == null ||
						this.secureFTPConnection1.ServerAddress.Trim() == "" )
					{
						errorMsg = "Please enter a server address.";
					}
					else
						if( SpecifiedConnection.Protocol != FileTransferProtocol.HTTP &&
							( this.secureFTPConnection1.UserName == null ||
							 this.secureFTPConnection1.UserName.Trim() == "" ) )
					{
						errorMsg = "Please enter a user-name.";
						
					}
				}
				if( errorMsg != null )
				{
					MsgBox.Show(this, errorMsg, "Configuration Error", System.Windows.Forms.MessageBoxIcon.Error);
					// Cancelling the close keeps the dialog open so the user can correct the
					// input.
					e.Cancel = true;
				}
			}
		}
	}
}
