using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Ssl;
using EnterpriseDT.Net.Ssh;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension.Gateway
{
	public class ConnectionEditor : ViewBase 
	{
		private System.ComponentModel.IContainer components;
		
		private Label label1;
		private EnterpriseDT.Net.Ftp.SecureFTPConnection secureFTPConnection;
		private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl1;

		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catBasic;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowName;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowUserName;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowPassword;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowServerAddress;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowServerPort;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowServerDirectory;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowProtocol;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catFTPEncoding;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowDetectUTF8;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowAutoPassiveIPSubstitution;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowSynchronizePassiveConnections;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowConnectMode;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowAccountInfo;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catFTP;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catFTPSecurity;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowAutoSecure;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowCipherSuites;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowClientCertificate;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowServerCommonName;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowServerValidationCertificate;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowUseUnencryptedCommands;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowMaxSSLVersion;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowMinSSLVersion;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catFTPDirList;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowParsingCulture;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowShowHiddenFiles;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowTimeDifference;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catFTPIP;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowActivePortRange;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowForceConnectModeExtensions;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowPublicIPAddress;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowKeepAliveIdle;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowKeepAliveTransfer;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowKeepAlivePeriodSecs;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catSFTP;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catSFTPSecurity;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowAuthenticationMethod;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowClientPrivateKeyBytes;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowClientPrivateKeyPassphrase;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowKnownHosts;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowUMask;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowKBIPrompts;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catAlgorithms;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowPreferredCompressionAlgorithms;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowPreferredHostKeyAlgorithms;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowPreferredKeyExchangeMethods;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowPreferredMACAlgorithms;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowPreferredCipherAlgorithms;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catSFTPProtocol;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowParallelTransferMode;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowSendInitialWindowAdjust;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowServerLineTerminator;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowSSHMaxPacketSize;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowSSHWindowSize;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catAdvanced;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catEncoding;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowCommandEncoding;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowDataEncoding;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catDirList;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowCacheListings;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catSecurity;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowServerCompatibility;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowServerValidation;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryTransfer;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catRetry;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowRetryCount;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowRetryDelay;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowCompressionPreferred;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowDetectTransferMode;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowMaxTransferRate;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowTransferBufferSize;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowTransferType;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow catIP;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowProxySettings;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow rowTimeout;

		private List<DevExpress.XtraVerticalGrid.Rows.BaseRow> ftpCategories;
		private List<DevExpress.XtraVerticalGrid.Rows.BaseRow> sftpCategories;
		private bool _disableEvent;
		private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup protocolEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup yesNoEdit;

		public ConnectionEditor()
		{	
			ftpCategories = new List<DevExpress.XtraVerticalGrid.Rows.BaseRow>();
			sftpCategories = new List<DevExpress.XtraVerticalGrid.Rows.BaseRow>();

			InitializeComponent();

			this.protocolEdit.Items[0].Value = FileTransferProtocol.FTP;
			this.protocolEdit.Items[1].Value = FileTransferProtocol.SFTP;
			this.protocolEdit.Items[2].Value = FileTransferProtocol.FTPSExplicit;
			this.protocolEdit.Items[3].Value = FileTransferProtocol.FTPSImplicit;
			this.protocolEdit.Items[4].Value = FileTransferProtocol.HTTP;

			PopulateFtpCategories(catFTP, ftpCategories);
			CombineProperties(catFTP, catAdvanced);

			PopulateFtpCategories(catSFTP, sftpCategories);
			CombineProperties(catSFTP, catAdvanced);

			SortCategory(catAdvanced);
			SetVisibleProtocol(secureFTPConnection.Protocol);
		}

		public bool HeaderVisible
		{
			get
			{
				return this.label1.Visible;
			}
			set
			{
				this.label1.Visible = value;
			}
		}
		public bool NameVisible
		{
			get
			{
				return this.rowName.Visible;
			}
			set
			{
				this.rowName.Visible = value;
			}
		}
		public bool CredentialsVisible
		{
			get
			{
				return this.rowUserName.Visible;
			}
			set
			{
				this.rowUserName.Visible = this.rowPassword.Visible = 
					this.rowAccountInfo.Visible = 
					this.rowAuthenticationMethod.Visible = 
					this.rowClientPrivateKeyBytes.Visible = 
					this.rowClientPrivateKeyPassphrase.Visible = value;
			}
		}
	
		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ConnectionName
		{
			get
			{
				return secureFTPConnection.Name;
			}
		}

		[System.ComponentModel.Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SecureFTPConnection Connection
		{
			get 
			{
				return this.secureFTPConnection;
			}
			set
			{
				try 
				{
					_disableEvent = true;
					if (secureFTPConnection != null)
						secureFTPConnection.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.secureFTPConnection_PropertyChanged);
					this.propertyGridControl1.SelectedObject = secureFTPConnection = value;
					if (secureFTPConnection != null)
						secureFTPConnection.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.secureFTPConnection_PropertyChanged);
					SetVisibleProtocol(this.secureFTPConnection.Protocol);
				}
				finally
				{
					_disableEvent = false;
				}
			}
		}
        internal void RefreshProtocol()
        {
            SetVisibleProtocol(this.secureFTPConnection.Protocol);
        }
		#region visibility setting
		private void SortCategory(DevExpress.XtraVerticalGrid.Rows.CategoryRow category)
		{
			List<DevExpress.XtraVerticalGrid.Rows.BaseRow> rows = new List<DevExpress.XtraVerticalGrid.Rows.BaseRow>();

			foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow child in category.ChildRows)
			{
				rows.Add(child);
			}

			// Sort the rows
			rows.Sort(delegate(DevExpress.XtraVerticalGrid.Rows.BaseRow a, DevExpress.XtraVerticalGrid.Rows.BaseRow b)
			{
				return string.Compare(a.Properties.Caption, b.Properties.Caption);
			});

			// Remove the unsorted rows
			category.ChildRows.Clear();

			// Add in the sorted rows
			foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow sorted in rows)
			{
				category.ChildRows.Add(sorted);
			}
		}
		
		private void CombineProperties(DevExpress.XtraVerticalGrid.Rows.BaseRow root, DevExpress.XtraVerticalGrid.Rows.BaseRow combined)
		{
			foreach(DevExpress.XtraVerticalGrid.Rows.BaseRow child in root.ChildRows)
			{
				if (child is DevExpress.XtraVerticalGrid.Rows.CategoryRow && FindByCaption(combined, child.Properties.Caption) != null)
				{
					DevExpress.XtraVerticalGrid.Rows.BaseRow existing = FindByCaption(combined, child.Properties.Caption);
					if (existing != null)
					{
						foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow category in child.ChildRows)
						{
							existing.ChildRows.Add(category);
						}
					}
				}
				else
				{
					combined.ChildRows.Add(child);
				}
			}
		}

		private DevExpress.XtraVerticalGrid.Rows.BaseRow FindByCaption(DevExpress.XtraVerticalGrid.Rows.BaseRow root, string caption)
		{
			foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow child in root.ChildRows)
			{
				if (child.Properties.Caption.ToLower() == caption.ToLower())
				{
					return child;
				}
			}
			return null;
		}

		private void PopulateFtpCategories(DevExpress.XtraVerticalGrid.Rows.BaseRow root, List<DevExpress.XtraVerticalGrid.Rows.BaseRow> arr)
		{
			foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow cat in root.ChildRows)
			{
				if (cat.Visible)
				{
					arr.Add(cat);
				}
				PopulateFtpCategories(cat, arr);
			}
		}

		private void SetVisibleProtocol(FileTransferProtocol protocol)
		{
			// FTP related categories
			ftpCategories.ForEach(delegate(DevExpress.XtraVerticalGrid.Rows.BaseRow r) { r.Visible = protocol != FileTransferProtocol.SFTP; });
			// SFTP related categories
			sftpCategories.ForEach(delegate(DevExpress.XtraVerticalGrid.Rows.BaseRow r) { r.Visible = protocol == FileTransferProtocol.SFTP; });
			// Security settings are hidden for plain FTP
			this.catSecurity.Visible = protocol != FileTransferProtocol.FTP;
		}
		#endregion
		
		#region Wire up events

		private void protocolChecked(object sender, EventArgs e)
		{
			this.propertyGridControl1.CloseEditor();
		}
		private void protocolEdit_EditValueChanged(object sender, EventArgs e)
		{
			this.propertyGridControl1.CloseEditor();
			SetVisibleProtocol(this.secureFTPConnection.Protocol);
		}
		private void propertyGridControl1_FocusedRowChanged(object sender, DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventArgs e)
		{
			SetHelpTopic(e.Row);
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private void secureFTPConnection_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (!_disableEvent && PropertyChanged != null)
				PropertyChanged(this, e);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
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
			this.label1 = new System.Windows.Forms.Label();
			this.propertyGridControl1 = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			this.catBasic = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowName = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowProtocol = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowServerAddress = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowServerPort = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowUserName = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowPassword = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowServerDirectory = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.secureFTPConnection = new EnterpriseDT.Net.Ftp.SecureFTPConnection(this.components);
			this.protocolEdit = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
			this.yesNoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
			this.catAdvanced = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.catEncoding = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowCommandEncoding = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowDataEncoding = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.catDirList = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowCacheListings = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.catSecurity = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowServerCompatibility = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowServerValidation = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.categoryTransfer = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.catRetry = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowRetryCount = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowRetryDelay = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowCompressionPreferred = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowDetectTransferMode = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowMaxTransferRate = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowTransferBufferSize = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowTransferType = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.catIP = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowProxySettings = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowTimeout = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowKeepAliveIdle = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowKeepAliveTransfer = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowKeepAlivePeriodSecs = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.catSFTP = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.catSFTPSecurity = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowAuthenticationMethod = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowClientPrivateKeyBytes = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowClientPrivateKeyPassphrase = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowKnownHosts = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowUMask = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowKBIPrompts = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.catAlgorithms = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowPreferredCompressionAlgorithms = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowPreferredHostKeyAlgorithms = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowPreferredKeyExchangeMethods = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowPreferredMACAlgorithms = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowPreferredCipherAlgorithms = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.catSFTPProtocol = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowParallelTransferMode = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowSendInitialWindowAdjust = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowServerLineTerminator = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowSSHMaxPacketSize = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowSSHWindowSize = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.catFTP = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.catFTPSecurity = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowAutoSecure = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowCipherSuites = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowClientCertificate = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowServerCommonName = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowServerValidationCertificate = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowUseUnencryptedCommands = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowMaxSSLVersion = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowMinSSLVersion = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.catFTPDirList = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowParsingCulture = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowShowHiddenFiles = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowTimeDifference = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.catFTPEncoding = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowDetectUTF8 = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.catFTPIP = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.rowActivePortRange = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowAutoPassiveIPSubstitution = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowForceConnectModeExtensions = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowPublicIPAddress = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowSynchronizePassiveConnections = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowConnectMode = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.rowAccountInfo = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.protocolEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yesNoEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.label1.Size = new System.Drawing.Size(331, 22);
			this.label1.TabIndex = 2;
			this.label1.Text = "Connection Properties:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// propertyGridControl1
			// 
            this.propertyGridControl1.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.yesNoEdit)});
			this.propertyGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridControl1.Location = new System.Drawing.Point(0, 22);
			this.propertyGridControl1.Name = "propertyGridControl1";
			this.propertyGridControl1.RecordWidth = 93;
			this.propertyGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.protocolEdit,
            this.yesNoEdit});
			this.propertyGridControl1.RowHeaderWidth = 107;
			this.propertyGridControl1.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.catBasic,
            this.catAdvanced,
            this.catFTP,
            this.catSFTP});
			this.propertyGridControl1.SelectedObject = this.secureFTPConnection;
			this.propertyGridControl1.Size = new System.Drawing.Size(331, 357);
			this.propertyGridControl1.TabIndex = 3;
			this.propertyGridControl1.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.propertyGridControl1_FocusedRowChanged);
			// 
			// catBasic
			// 
            this.catBasic.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowName,
            this.rowProtocol,
            this.rowServerAddress,
            this.rowServerPort,
            this.rowUserName,
            this.rowPassword,
            this.rowServerDirectory});
			this.catBasic.Name = "catBasic";
			this.catBasic.Properties.Caption = "Basic";
			this.catBasic.Properties.Value = this.secureFTPConnection;
			// 
			// rowName
			// 
			this.rowName.Name = "rowName";
			this.rowName.Properties.Caption = "Name";
			this.rowName.Properties.FieldName = "Name";
			// 
			// rowProtocol
			// 
			this.rowProtocol.Height = 78;
			this.rowProtocol.Name = "rowProtocol";
			this.rowProtocol.Properties.Caption = "Protocol";
			this.rowProtocol.Properties.FieldName = "Protocol";
			this.rowProtocol.Properties.RowEdit = this.protocolEdit;
			this.rowProtocol.Properties.Value = EnterpriseDT.Net.Ftp.FileTransferProtocol.FTP;
			// 
			// rowServerAddress
			// 
			this.rowServerAddress.Name = "rowServerAddress";
			this.rowServerAddress.Properties.Caption = "Server address";
			this.rowServerAddress.Properties.FieldName = "ServerAddress";
			// 
			// rowServerPort
			// 
			this.rowServerPort.Name = "rowServerPort";
			this.rowServerPort.Properties.Caption = "Server port";
			this.rowServerPort.Properties.FieldName = "ServerPort";
			this.rowServerPort.Properties.Value = 21;
			// 
			// rowUserName
			// 
			this.rowUserName.Name = "rowUserName";
			this.rowUserName.Properties.Caption = "User-name";
			this.rowUserName.Properties.FieldName = "UserName";
			this.rowUserName.Visible = false;
			// 
			// rowPassword
			// 
			this.rowPassword.Name = "rowPassword";
			this.rowPassword.Properties.Caption = "Password";
			this.rowPassword.Properties.FieldName = "Password";
			this.rowPassword.Visible = false;
			// 
			// rowServerDirectory
			// 
			this.rowServerDirectory.Name = "rowServerDirectory";
			this.rowServerDirectory.Properties.Caption = "Initial directory";
			this.rowServerDirectory.Properties.FieldName = "ServerDirectory";
			// 
			// secureFTPConnection
			// 
			this.secureFTPConnection.ClientPrivateKeyBytes = null;
			this.secureFTPConnection.ParentControl = null;
			this.secureFTPConnection.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.secureFTPConnection_PropertyChanged);
			// 
			// protocolEdit
			// 
            this.protocolEdit.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "FTP"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "SFTP"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Standard FTPS (explicit)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Legacy FTPS (implicit)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "HTTP")});
			this.protocolEdit.Name = "protocolEdit";
			this.protocolEdit.EditValueChanged += new System.EventHandler(this.protocolEdit_EditValueChanged);
			// 
			// yesNoEdit
			// 
            this.yesNoEdit.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Yes"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "No")});
			this.yesNoEdit.Name = "yesNoEdit";
			// 
			// catAdvanced
			// 
            this.catAdvanced.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.catEncoding,
            this.catDirList,
            this.catSecurity,
            this.categoryTransfer,
            this.catIP});
			this.catAdvanced.Expanded = false;
			this.catAdvanced.Name = "catAdvanced";
			this.catAdvanced.Properties.Caption = "Advanced";
			this.catAdvanced.Properties.Value = this.secureFTPConnection;
			// 
			// catEncoding
			// 
            this.catEncoding.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowCommandEncoding,
            this.rowDataEncoding});
			this.catEncoding.Expanded = false;
			this.catEncoding.Name = "catEncoding";
			this.catEncoding.Properties.Caption = "Character Encoding";
			this.catEncoding.Properties.Value = this.secureFTPConnection;
			// 
			// rowCommandEncoding
			// 
			this.rowCommandEncoding.Name = "rowCommandEncoding";
			this.rowCommandEncoding.Properties.Caption = "Command encoding";
			this.rowCommandEncoding.Properties.FieldName = "CommandEncoding";
			// 
			// rowDataEncoding
			// 
			this.rowDataEncoding.Name = "rowDataEncoding";
			this.rowDataEncoding.Properties.Caption = "Data encoding";
			this.rowDataEncoding.Properties.FieldName = "DataEncoding";
			// 
			// catDirList
			// 
            this.catDirList.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowCacheListings});
			this.catDirList.Expanded = false;
			this.catDirList.Name = "catDirList";
			this.catDirList.Properties.Caption = "Directory listings";
			this.catDirList.Properties.Value = this.secureFTPConnection;
			// 
			// rowCacheListings
			// 
			this.rowCacheListings.Name = "rowCacheListings";
			this.rowCacheListings.Properties.Caption = "Cache listings";
			this.rowCacheListings.Properties.FieldName = "CacheListings";
			this.rowCacheListings.Properties.Value = false;
			// 
			// catSecurity
			// 
            this.catSecurity.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowServerCompatibility,
            this.rowServerValidation});
			this.catSecurity.Expanded = false;
			this.catSecurity.Name = "catSecurity";
			this.catSecurity.Properties.Caption = "Security";
			this.catSecurity.Properties.Value = this.secureFTPConnection;
			// 
			// rowServerCompatibility
			// 
			this.rowServerCompatibility.Name = "rowServerCompatibility";
			this.rowServerCompatibility.Properties.Caption = "Server compatibility";
			this.rowServerCompatibility.Properties.FieldName = "ServerCompatibility";
			this.rowServerCompatibility.Properties.Value = EnterpriseDT.Net.Ftp.SecureFTPCompatibilityFlags.Standard;
			// 
			// rowServerValidation
			// 
			this.rowServerValidation.Name = "rowServerValidation";
			this.rowServerValidation.Properties.Caption = "Server validation";
			this.rowServerValidation.Properties.FieldName = "ServerValidation";
			this.rowServerValidation.Properties.Value = EnterpriseDT.Net.Ftp.SecureFTPServerValidationType.None;
			// 
			// categoryTransfer
			// 
            this.categoryTransfer.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.catRetry,
            this.rowCompressionPreferred,
            this.rowDetectTransferMode,
            this.rowMaxTransferRate,
            this.rowTransferBufferSize,
            this.rowTransferType});
			this.categoryTransfer.Expanded = false;
			this.categoryTransfer.Name = "categoryTransfer";
			this.categoryTransfer.Properties.Caption = "Transfer";
			this.categoryTransfer.Properties.Value = this.secureFTPConnection;
			// 
			// catRetry
			// 
            this.catRetry.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowRetryCount,
            this.rowRetryDelay});
			this.catRetry.Expanded = false;
			this.catRetry.Height = 15;
			this.catRetry.Name = "catRetry";
			this.catRetry.Properties.Caption = "Tranfer Retry";
			this.catRetry.Properties.Value = this.secureFTPConnection;
			// 
			// rowRetryCount
			// 
			this.rowRetryCount.Name = "rowRetryCount";
			this.rowRetryCount.Properties.Caption = "Retry count";
			this.rowRetryCount.Properties.FieldName = "RetryCount";
			this.rowRetryCount.Properties.Value = 3;
			// 
			// rowRetryDelay
			// 
			this.rowRetryDelay.Name = "rowRetryDelay";
			this.rowRetryDelay.Properties.Caption = "Retry delay";
			this.rowRetryDelay.Properties.FieldName = "RetryDelay";
			this.rowRetryDelay.Properties.Value = 5000;
			// 
			// rowCompressionPreferred
			// 
			this.rowCompressionPreferred.Name = "rowCompressionPreferred";
			this.rowCompressionPreferred.Properties.Caption = "Compression preferred";
			this.rowCompressionPreferred.Properties.FieldName = "CompressionPreferred";
			this.rowCompressionPreferred.Properties.Value = false;
			// 
			// rowDetectTransferMode
			// 
			this.rowDetectTransferMode.Name = "rowDetectTransferMode";
			this.rowDetectTransferMode.Properties.Caption = "Detect transfer-mode";
			this.rowDetectTransferMode.Properties.FieldName = "DetectTransferMode";
			this.rowDetectTransferMode.Properties.Value = true;
			// 
			// rowMaxTransferRate
			// 
			this.rowMaxTransferRate.Name = "rowMaxTransferRate";
			this.rowMaxTransferRate.Properties.Caption = "Max transfer-rate";
			this.rowMaxTransferRate.Properties.FieldName = "MaxTransferRate";
			this.rowMaxTransferRate.Properties.Value = -1;
			// 
			// rowTransferBufferSize
			// 
			this.rowTransferBufferSize.Name = "rowTransferBufferSize";
			this.rowTransferBufferSize.Properties.Caption = "Transfer buffer-size";
			this.rowTransferBufferSize.Properties.FieldName = "TransferBufferSize";
			this.rowTransferBufferSize.Properties.Value = 65535;
			// 
			// rowTransferType
			// 
			this.rowTransferType.Name = "rowTransferType";
			this.rowTransferType.Properties.Caption = "Transfer type";
			this.rowTransferType.Properties.FieldName = "TransferType";
			this.rowTransferType.Properties.Value = EnterpriseDT.Net.Ftp.FTPTransferType.BINARY;
			// 
			// catIP
			// 
            this.catIP.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowProxySettings,
            this.rowTimeout,
            this.rowKeepAliveIdle,
            this.rowKeepAliveTransfer,
            this.rowKeepAlivePeriodSecs});
			this.catIP.Expanded = false;
			this.catIP.Name = "catIP";
			this.catIP.Properties.Caption = "Connections";
			this.catIP.Properties.Value = this.secureFTPConnection;
			// 
			// rowProxySettings
			// 
			this.rowProxySettings.Expanded = false;
			this.rowProxySettings.IsChildRowsLoaded = false;
			this.rowProxySettings.Name = "rowProxySettings";
			this.rowProxySettings.Properties.Caption = "Proxy Settings";
			this.rowProxySettings.Properties.FieldName = "ProxySettings";
			this.rowProxySettings.Properties.Value = this.secureFTPConnection.ProxySettings;
			// 
			// rowTimeout
			// 
			this.rowTimeout.Name = "rowTimeout";
			this.rowTimeout.Properties.Caption = "Timeout";
			this.rowTimeout.Properties.FieldName = "Timeout";
			this.rowTimeout.Properties.Value = 120000;
			// 
			// rowKeepAliveIdle
			// 
			this.rowKeepAliveIdle.Name = "rowKeepAliveIdle";
			this.rowKeepAliveIdle.Properties.Caption = "Keep-alive when idle";
			this.rowKeepAliveIdle.Properties.FieldName = "KeepAliveIdle";
			this.rowKeepAliveIdle.Properties.Value = true;
			this.rowKeepAliveIdle.Visible = false;
			// 
			// rowKeepAliveTransfer
			// 
			this.rowKeepAliveTransfer.Name = "rowKeepAliveTransfer";
			this.rowKeepAliveTransfer.Properties.Caption = "Keep-alive while transferring";
			this.rowKeepAliveTransfer.Properties.FieldName = "KeepAliveTransfer";
			this.rowKeepAliveTransfer.Properties.Value = false;
			this.rowKeepAliveTransfer.Visible = false;
			// 
			// rowKeepAlivePeriodSecs
			// 
			this.rowKeepAlivePeriodSecs.Name = "rowKeepAlivePeriodSecs";
			this.rowKeepAlivePeriodSecs.Properties.Caption = "Keep-alive period (sec)";
			this.rowKeepAlivePeriodSecs.Properties.FieldName = "KeepAlivePeriodSecs";
			this.rowKeepAlivePeriodSecs.Properties.Value = 30;
			// 
			// catFTP
			// 
            this.catFTP.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.catFTPEncoding,
            this.catFTPDirList,
            this.catFTPIP,
            this.catFTPSecurity,
            this.rowAccountInfo});
			this.catFTP.Expanded = false;
			this.catFTP.Name = "catFTP";
			this.catFTP.Properties.Caption = "FTP";
			this.catFTP.Properties.Value = this.secureFTPConnection;
			this.catFTP.Visible = false;
			// 
			// catFTPSecurity
			// 
            this.catFTPSecurity.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowAutoSecure,
            this.rowCipherSuites,
            this.rowClientCertificate,
            this.rowServerCommonName,
            this.rowServerValidationCertificate,
            this.rowUseUnencryptedCommands,
            this.rowMaxSSLVersion,
            this.rowMinSSLVersion});
			this.catFTPSecurity.Expanded = false;
			this.catFTPSecurity.Name = "catFTPSecurity";
			this.catFTPSecurity.Properties.Caption = "Security";
			this.catFTPSecurity.Properties.Value = this.secureFTPConnection;
			// 
			// rowAutoSecure
			// 
			this.rowAutoSecure.Name = "rowAutoSecure";
			this.rowAutoSecure.Properties.Caption = "Auto-secure";
			this.rowAutoSecure.Properties.FieldName = "AutoSecure";
			this.rowAutoSecure.Properties.Value = true;
			this.rowAutoSecure.Visible = false;
			// 
			// rowCipherSuites
			// 
			this.rowCipherSuites.Name = "rowCipherSuites";
			this.rowCipherSuites.Properties.Caption = "Cipher suites";
			this.rowCipherSuites.Properties.FieldName = "CipherSuites";
			this.rowCipherSuites.Properties.Value = EnterpriseDT.Net.Ftp.Ssl.SSLFTPCipherSuite.SECURE_CIPHERS;
			// 
			// rowClientCertificate
			// 
			this.rowClientCertificate.Name = "rowClientCertificate";
			this.rowClientCertificate.Properties.Caption = "Client certificate";
			this.rowClientCertificate.Properties.FieldName = "ClientCertificate";
			this.rowClientCertificate.Visible = false;
			// 
			// rowServerCommonName
			// 
			this.rowServerCommonName.Name = "rowServerCommonName";
			this.rowServerCommonName.Properties.Caption = "Server common name (CN)";
			this.rowServerCommonName.Properties.FieldName = "ServerCommonName";
			// 
			// rowServerValidationCertificate
			// 
			this.rowServerValidationCertificate.Name = "rowServerValidationCertificate";
			this.rowServerValidationCertificate.Properties.Caption = "Server validation certificate";
			this.rowServerValidationCertificate.Properties.FieldName = "ServerValidationCertificate";
			// 
			// rowUseUnencryptedCommands
			// 
			this.rowUseUnencryptedCommands.Name = "rowUseUnencryptedCommands";
			this.rowUseUnencryptedCommands.Properties.Caption = "Use unencrypted commands";
			this.rowUseUnencryptedCommands.Properties.FieldName = "UseUnencryptedCommands";
			this.rowUseUnencryptedCommands.Properties.Value = false;
			// 
			// rowMaxSSLVersion
			// 
			this.rowMaxSSLVersion.Name = "rowMaxSSLVersion";
			this.rowMaxSSLVersion.Properties.Caption = "Max SSL version";
			this.rowMaxSSLVersion.Properties.FieldName = "MaxSSLVersion";
			this.rowMaxSSLVersion.Properties.Value = EnterpriseDT.Net.Ftp.Ssl.SSLFTPSSLVersion.DETECT;
			// 
			// rowMinSSLVersion
			// 
			this.rowMinSSLVersion.Name = "rowMaxSSLVersion";
			this.rowMinSSLVersion.Properties.Caption = "Min SSL version";
			this.rowMinSSLVersion.Properties.FieldName = "MinSSLVersion";
			this.rowMinSSLVersion.Properties.Value = EnterpriseDT.Net.Ftp.Ssl.SSLFTPSSLVersion.DETECT;
			// 
			// catFTPDirList
			// 
            this.catFTPDirList.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowParsingCulture,
            this.rowShowHiddenFiles,
            this.rowTimeDifference});
			this.catFTPDirList.Expanded = false;
			this.catFTPDirList.Name = "catFTPDirList";
			this.catFTPDirList.Properties.Caption = "Directory Listings";
			this.catFTPDirList.Properties.Value = this.secureFTPConnection;
			// 
			// rowParsingCulture
			// 
			this.rowParsingCulture.Name = "rowParsingCulture";
			this.rowParsingCulture.Properties.Caption = "Parsing culture";
			this.rowParsingCulture.Properties.FieldName = "ParsingCulture";
			this.rowParsingCulture.Properties.Value = new System.Globalization.CultureInfo("");
			// 
			// rowShowHiddenFiles
			// 
			this.rowShowHiddenFiles.Name = "rowShowHiddenFiles";
			this.rowShowHiddenFiles.Properties.Caption = "Show hidden files";
			this.rowShowHiddenFiles.Properties.FieldName = "ShowHiddenFiles";
			this.rowShowHiddenFiles.Properties.Value = false;
			// 
			// rowTimeDifference
			// 
			this.rowTimeDifference.Name = "rowTimeDifference";
			this.rowTimeDifference.Properties.Caption = "Time difference";
			this.rowTimeDifference.Properties.FieldName = "TimeDifference";
			this.rowTimeDifference.Properties.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// catFTPEncoding
			// 
            this.catFTPEncoding.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowDetectUTF8});
			this.catFTPEncoding.Expanded = false;
			this.catFTPEncoding.Name = "catFTPEncoding";
			this.catFTPEncoding.Properties.Caption = "Character Encoding";
			this.catFTPEncoding.Properties.Value = this.secureFTPConnection;
			// 
			// rowDetectUTF8
			// 
			this.rowDetectUTF8.Name = "rowDetectUTF8";
			this.rowDetectUTF8.Properties.Caption = "Detect UTF8";
			this.rowDetectUTF8.Properties.FieldName = "AutoFeatures";
			this.rowDetectUTF8.Properties.Value = false;
			// 
			// catFTPIP
			// 
            this.catFTPIP.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowActivePortRange,
            this.rowAutoPassiveIPSubstitution,
            this.rowForceConnectModeExtensions,
            this.rowPublicIPAddress,
            this.rowSynchronizePassiveConnections,
            this.rowConnectMode});
			this.catFTPIP.Expanded = false;
			this.catFTPIP.Name = "catFTPIP";
			this.catFTPIP.Properties.Caption = "Connections";
			this.catFTPIP.Properties.Value = this.secureFTPConnection;
			// 
			// rowActivePortRange
			// 
			this.rowActivePortRange.Expanded = false;
			this.rowActivePortRange.IsChildRowsLoaded = false;
			this.rowActivePortRange.Name = "rowActivePortRange";
			this.rowActivePortRange.Properties.Caption = "Active port-range";
			this.rowActivePortRange.Properties.FieldName = "ActivePortRange";
			// 
			// rowAutoPassiveIPSubstitution
			// 
			this.rowAutoPassiveIPSubstitution.Name = "rowAutoPassiveIPSubstitution";
			this.rowAutoPassiveIPSubstitution.Properties.Caption = "Auto passive IP substitution";
			this.rowAutoPassiveIPSubstitution.Properties.FieldName = "AutoPassiveIPSubstitution";
			this.rowAutoPassiveIPSubstitution.Properties.Value = true;
			// 
			// rowForceConnectModeExtensions
			// 
			this.rowForceConnectModeExtensions.Name = "rowForceConnectModeExtensions";
			this.rowForceConnectModeExtensions.Properties.Caption = "Force connect mode extensions";
			this.rowForceConnectModeExtensions.Properties.FieldName = "ForceConnectModeExtensions";
			this.rowForceConnectModeExtensions.Properties.Value = false;
			// 
			// rowPublicIPAddress
			// 
			this.rowPublicIPAddress.Name = "rowPublicIPAddress";
			this.rowPublicIPAddress.Properties.Caption = "Public IP address";
			this.rowPublicIPAddress.Properties.FieldName = "PublicIPAddress";
			this.rowPublicIPAddress.Properties.Value = "";
			// 
			// rowSynchronizePassiveConnections
			// 
			this.rowSynchronizePassiveConnections.Name = "rowSynchronizePassiveConnections";
			this.rowSynchronizePassiveConnections.Properties.Caption = "Synchronize passive connections";
			this.rowSynchronizePassiveConnections.Properties.FieldName = "SynchronizePassiveConnections";
			this.rowSynchronizePassiveConnections.Properties.Value = false;
			// 
			// rowConnectMode
			// 
			this.rowConnectMode.Name = "rowConnectMode";
			this.rowConnectMode.Properties.Caption = "Connect mode";
			this.rowConnectMode.Properties.FieldName = "ConnectMode";
			this.rowConnectMode.Properties.Value = EnterpriseDT.Net.Ftp.FTPConnectMode.PASV;
			// 
			// rowAccountInfo
			// 
			this.rowAccountInfo.Name = "rowAccountInfo";
			this.rowAccountInfo.Properties.Caption = "Account info";
			this.rowAccountInfo.Properties.FieldName = "AccountInfo";
			this.rowAccountInfo.Visible = false;
			// 
			// catSFTP
			// 
            this.catSFTP.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.catSFTPSecurity,
            this.catAlgorithms,
            this.catSFTPProtocol});
			this.catSFTP.Expanded = false;
			this.catSFTP.Name = "catSFTP";
			this.catSFTP.Properties.Caption = "SFTP";
			this.catSFTP.Properties.Value = this.secureFTPConnection;
			this.catSFTP.Visible = false;
			// 
			// catSFTPSecurity
			// 
            this.catSFTPSecurity.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowAuthenticationMethod,
            this.rowClientPrivateKeyBytes,
            this.rowClientPrivateKeyPassphrase,
            this.rowKnownHosts,
            this.rowUMask,
            this.rowKBIPrompts});
			this.catSFTPSecurity.Expanded = false;
			this.catSFTPSecurity.Name = "catSFTPSecurity";
			this.catSFTPSecurity.Properties.Caption = "Security";
			this.catSFTPSecurity.Properties.Value = this.secureFTPConnection;
			// 
			// rowAuthenticationMethod
			// 
			this.rowAuthenticationMethod.Name = "rowAuthenticationMethod";
			this.rowAuthenticationMethod.Properties.Caption = "Authentication method";
			this.rowAuthenticationMethod.Properties.FieldName = "AuthenticationMethod";
			this.rowAuthenticationMethod.Properties.Value = EnterpriseDT.Net.Ssh.AuthenticationType.Password;
			this.rowAuthenticationMethod.Visible = false;
			// 
			// rowClientPrivateKeyBytes
			// 
			this.rowClientPrivateKeyBytes.Name = "rowClientPrivateKeyBytes";
			this.rowClientPrivateKeyBytes.Properties.Caption = "Client private-key byte";
			this.rowClientPrivateKeyBytes.Properties.FieldName = "ClientPrivateKeyBytes";
			this.rowClientPrivateKeyBytes.Visible = false;
			// 
			// rowClientPrivateKeyPassphrase
			// 
			this.rowClientPrivateKeyPassphrase.Name = "rowClientPrivateKeyPassphrase";
			this.rowClientPrivateKeyPassphrase.Properties.Caption = "Client private-key passphrase";
			this.rowClientPrivateKeyPassphrase.Properties.FieldName = "ClientPrivateKeyPassphrase";
			this.rowClientPrivateKeyPassphrase.Visible = false;
			// 
			// rowKnownHosts
			// 
			this.rowKnownHosts.Expanded = false;
			this.rowKnownHosts.IsChildRowsLoaded = false;
			this.rowKnownHosts.Name = "rowKnownHosts";
			this.rowKnownHosts.Properties.Caption = "Known hosts";
			this.rowKnownHosts.Properties.FieldName = "KnownHosts";
			this.rowKnownHosts.Properties.Value = this.secureFTPConnection.KnownHosts;
			// 
			// rowUMask
			// 
			this.rowUMask.Name = "rowUMask";
			this.rowUMask.Properties.Caption = "U-mask";
			this.rowUMask.Properties.FieldName = "UMask";
			this.rowUMask.Properties.Value = "0022";
			// 
			// rowKBIPrompts
			// 
			this.rowKBIPrompts.Name = "rowKBIPrompts";
			this.rowKBIPrompts.Properties.Caption = "KBI prompts";
			this.rowKBIPrompts.Properties.FieldName = "KBIPrompts";
			this.rowKBIPrompts.Visible = false;
			// 
			// catAlgorithms
			// 
            this.catAlgorithms.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowPreferredCompressionAlgorithms,
            this.rowPreferredHostKeyAlgorithms,
            this.rowPreferredKeyExchangeMethods,
            this.rowPreferredMACAlgorithms,
            this.rowPreferredCipherAlgorithms});
			this.catAlgorithms.Expanded = false;
			this.catAlgorithms.Name = "catAlgorithms";
			this.catAlgorithms.Properties.Caption = "Algorithms";
			this.catAlgorithms.Properties.Value = this.secureFTPConnection;
			// 
			// rowPreferredCompressionAlgorithms
			// 
			this.rowPreferredCompressionAlgorithms.Name = "rowPreferredCompressionAlgorithms";
			this.rowPreferredCompressionAlgorithms.Properties.Caption = "Compression algorithms";
			this.rowPreferredCompressionAlgorithms.Properties.FieldName = "PreferredCompressionAlgorithms";
			this.rowPreferredCompressionAlgorithms.Properties.Value = EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.All;
			// 
			// rowPreferredHostKeyAlgorithms
			// 
			this.rowPreferredHostKeyAlgorithms.Name = "rowPreferredHostKeyAlgorithms";
			this.rowPreferredHostKeyAlgorithms.Properties.Caption = "Host-key algorithms";
			this.rowPreferredHostKeyAlgorithms.Properties.FieldName = "PreferredHostKeyAlgorithms";
			this.rowPreferredHostKeyAlgorithms.Properties.Value = EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.ALL;
			// 
			// rowPreferredKeyExchangeMethods
			// 
			this.rowPreferredKeyExchangeMethods.Name = "rowPreferredKeyExchangeMethods";
			this.rowPreferredKeyExchangeMethods.Properties.Caption = "Key-exchange methods";
			this.rowPreferredKeyExchangeMethods.Properties.FieldName = "PreferredKeyExchangeMethods";
			this.rowPreferredKeyExchangeMethods.Properties.Value = ((EnterpriseDT.Net.Ssh.SSHKeyExchangeMethod)((EnterpriseDT.Net.Ssh.SSHKeyExchangeMethod.DiffieHellmanGroup1Sha1 | EnterpriseDT.Net.Ssh.SSHKeyExchangeMethod.DiffieHellmanGroup14Sha1)));
			// 
			// rowPreferredMACAlgorithms
			// 
			this.rowPreferredMACAlgorithms.Name = "rowPreferredMACAlgorithms";
			this.rowPreferredMACAlgorithms.Properties.Caption = "MAC algorithms";
			this.rowPreferredMACAlgorithms.Properties.FieldName = "PreferredMACAlgorithms";
			this.rowPreferredMACAlgorithms.Properties.Value = ((EnterpriseDT.Net.Ssh.SSHMACAlgorithm)((EnterpriseDT.Net.Ssh.SSHMACAlgorithm.HMACSHA1 | EnterpriseDT.Net.Ssh.SSHMACAlgorithm.HMACMD5)));
			// 
			// rowPreferredCipherAlgorithms
			// 
			this.rowPreferredCipherAlgorithms.Name = "rowPreferredCipherAlgorithms";
			this.rowPreferredCipherAlgorithms.Properties.Caption = "Cipher algorithms";
			this.rowPreferredCipherAlgorithms.Properties.FieldName = "PreferredCipherAlgorithms";
			this.rowPreferredCipherAlgorithms.Properties.Value = EnterpriseDT.Net.Ssh.SSHCipherAlgorithm.All;
			// 
			// catSFTPProtocol
			// 
            this.catSFTPProtocol.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowParallelTransferMode,
            this.rowSendInitialWindowAdjust,
            this.rowServerLineTerminator,
            this.rowSSHMaxPacketSize,
            this.rowSSHWindowSize});
			this.catSFTPProtocol.Expanded = false;
			this.catSFTPProtocol.Name = "catSFTPProtocol";
			this.catSFTPProtocol.Properties.Caption = "SSH Protocol Tweaks";
			this.catSFTPProtocol.Properties.Value = this.secureFTPConnection;
			// 
			// rowParallelTransferMode
			// 
			this.rowParallelTransferMode.Name = "rowParallelTransferMode";
			this.rowParallelTransferMode.Properties.Caption = "Parallel transfer-mode";
			this.rowParallelTransferMode.Properties.FieldName = "ParallelTransferMode";
			this.rowParallelTransferMode.Properties.Value = true;
			// 
			// rowSendInitialWindowAdjust
			// 
			this.rowSendInitialWindowAdjust.Name = "rowSendInitialWindowAdjust";
			this.rowSendInitialWindowAdjust.Properties.Caption = "Send initial window adjust";
			this.rowSendInitialWindowAdjust.Properties.FieldName = "SendInitialWindowAdjust";
			this.rowSendInitialWindowAdjust.Properties.Value = true;
			// 
			// rowServerLineTerminator
			// 
			this.rowServerLineTerminator.Name = "rowServerLineTerminator";
			this.rowServerLineTerminator.Properties.Caption = "Server line terminator";
			this.rowServerLineTerminator.Properties.FieldName = "ServerLineTerminator";
			this.rowServerLineTerminator.Properties.Value = EnterpriseDT.Net.Ftp.LineTerminatorType.Automatic;
			// 
			// rowSSHMaxPacketSize
			// 
			this.rowSSHMaxPacketSize.Name = "rowSSHMaxPacketSize";
			this.rowSSHMaxPacketSize.Properties.Caption = "SSH max. packet-size";
			this.rowSSHMaxPacketSize.Properties.FieldName = "SSHMaxPacketSize";
			this.rowSSHMaxPacketSize.Properties.Value = 65535;
			// 
			// rowSSHWindowSize
			// 
			this.rowSSHWindowSize.Name = "rowSSHWindowSize";
			this.rowSSHWindowSize.Properties.Caption = "SSH window-size";
			this.rowSSHWindowSize.Properties.FieldName = "SSHWindowSize";
			this.rowSSHWindowSize.Properties.Value = 131071;
			// 
			// ConnectionEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.propertyGridControl1);
			this.Controls.Add(this.label1);
			this.Name = "ConnectionEditor";
			this.Size = new System.Drawing.Size(331, 379);
			((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.protocolEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yesNoEdit)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
    }
}
