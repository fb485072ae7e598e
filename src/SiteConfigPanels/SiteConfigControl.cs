/*
 * Shows a site's configuration in a DevExpress vertical grid, inside a Windows Forms control that
 * can also switch into a compact mode. The constructor runs the designer setup, fills the choice
 * lists and lookups, and records the labels for the port rows. It then builds sample macro sets
 * and finally wires up the flags popup editors through PrepareListBoxes. Each flags editor binds
 * one site field through siteBindingSource, and all of them share a single popup container and
 * checked list. Cell edits are committed through OnCellValueChanged, which ends the pending edit
 * on the selected row and then closes the grid's active editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraEditors.Repository;

using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Net.FtpServer.Manager.Utility;

using FlagsEditor;
using SessionState;


namespace SiteConfigPanels
{
	/// <summary>
	///	Displays site configuration
	/// </summary>
	internal partial class SiteConfigControl : SiteConfigControlBase, ICompactible
	{
		private static string NoTimeoutLabel;
		/// <summary>
		/// Its one use in the shown code is the warning written when Windows-1252 cannot be loaded
		/// while the encoding list is built.
		/// </summary>
		private Logger logger = Logger.GetLogger("SiteConfigControl");

		/// <summary>
		/// Each of these seven editors is created in PrepareListBoxes and binds one flags-typed
		/// site field. All seven share optionPopup and optionCheckedList and differ only in the
		/// grid edit item, enum type and default passed in.
		/// </summary>
		FlagsPopupEditor cipherSuitesBinder;
		FlagsPopupEditor authTypesBinder;
		FlagsPopupEditor keyExchangeBinder;
		FlagsPopupEditor cipherBinder;
		FlagsPopupEditor compressionBinder;
		FlagsPopupEditor macBinder;
		FlagsPopupEditor keyAlgorithmBinder;

		/// <summary>
		/// Backing field for ShowDetails; the property stores and returns it without any other
		/// effect.
		/// </summary>
		private bool showDetails;
		/// <summary>
		/// Backing field for CompactMode; the setter also copies the value to compactLabel's
		/// visibility, so the two stay in step only when changed through the property.
		/// </summary>
		bool compactMode = false;
		/// <summary>
		/// Set in the constructor right after InitializeComponent, so it holds compactLabel's
		/// designer text before anything else changes the label.
		/// </summary>
		private string originalLabelText;
		/// <summary>
		/// Maps each port row to its display label. The constructor fills five entries, one per
		/// FTP, implicit FTPS, HTTP, HTTPS and SFTP port row.
		/// </summary>
		private Dictionary<BaseRow, string> portRowLabels = new Dictionary<BaseRow, string>();
		/// <summary>
		/// Stays null when no server link or manager was available at construction, so any reader
		/// must allow for null.
		/// </summary>
		private MacroSet listingMacros;
		/// <summary>
		/// Always created in the constructor and filled with fixed sample values, with no server
		/// connection needed.
		/// </summary>
		private MacroSet errorMacros;

		private IContainer components;
		private BindingSource siteBindingSource;
		private BindingSource webAppBindingSource;
		private RepositoryItemLookUpEdit anonymousUserEditor;
		private RepositoryItemCheckEdit enabledCheck;
		private RepositoryItemButtonEdit certificateButton;
		private RepositoryItemTextEdit certPasswordEdit;
		private EditorRow editorRow1;
		private EditorRow editorRow2;
		private CategoryRow categoryRow1;
		private EditorRow ftpPortRow;
		private EditorRow editorRow3;
		private EditorRow editorRow4;
		private EditorRow editorRow5;
		private EditorRow sslCertificateRow;
		private EditorRow editorRow6;
		private EditorRow implicitFtpsPortRow;
		private CategoryRow categoryRow2;
		private EditorRow editorRow7;
		private EditorRow sshPortRow;
		private CategoryRow categoryRow3;
		private EditorRow editorRow8;
		private EditorRow editorRow9;
		private EditorRow editorRow10;
		private CategoryRow categoryRow4;
		private EditorRow editorRow11;
		private EditorRow editorRow12;
		private EditorRow editorRow13;
		private EditorRow editorRow14;
		private EditorRow editorRow15;
		private EditorRow editorRow16;
		private EditorRow editorRow17;
		private EditorRow editorRow18;
		private CategoryRow categoryRow5;
		private EditorRow editorRow19;
		private EditorRow editorRow20;
		private EditorRow editorRow21;
		private CategoryRow categoryRow6;
		private EditorRow editorRow22;
		private EditorRow editorRow23;
		/// <summary>
		/// Passed to PrepareVGridControl in the constructor and to every FlagsPopupEditor, which
		/// ties each popup to this grid.
		/// </summary>
		private VGridControl settingsGrid;
		private CategoryRow categoryRow7;
		private EditorRow editorRow24;
		private CategoryRow categoryRow8;
		private EditorRow editorRow25;
		private EditorRow editorRow26;
		private RepositoryItemButtonEdit pasvIpEditor;
		private RepositoryItemSpinEdit spinEdit1;
		private RepositoryItemSpinEdit pasvPortMinEditor;
		private RepositoryItemSpinEdit pasvPortMaxEditor;
		private RepositoryItemSpinEdit connectionLimitEditor;
		private RepositoryItemTextEdit textEdit1;
		private EditorRow editorRow27;
		private RepositoryItemLookUpEdit listFormatLookUp;
		private RepositoryItemLookUpEdit sslVersionLookUp;
		private EditorRow editorRow28;
		private RepositoryItemLookUpEdit lookUpEdit1;
		private BindingSource bindingSource1;
		private RepositoryItemMemoEdit commentMemo;
		private CheckedListBoxControl optionCheckedList;
		private PopupContainerControl optionPopup;
		private RepositoryItemPopupContainerEdit keyExchangePopupEdit;
		private RepositoryItemPopupContainerEdit cipherPopupEdit;
		private EditorRow editorRow29;
		private EditorRow editorRow30;
		private EditorRow editorRow31;
		private EditorRow editorRow32;
		private EditorRow editorRow33;
		private RepositoryItemPopupContainerEdit compressionPopupEdit;
		private RepositoryItemPopupContainerEdit macPopupEdit;
		private RepositoryItemPopupContainerEdit keyAlgorithmPopupEdit;
		private EditorRow editorRow34;
		private EditorRow editorRow35;
		private EditorRow editorRow36;
		private EditorRow editorRow37;
		private CategoryRow categoryRow9;
		private EditorRow editorRow38;
		private RepositoryItemButtonEdit buttonEdit1;
		private RepositoryItemButtonEdit buttonEdit2;
		private EditorRow editorRow39;
		private ContextMenuStrip gridContextMenu;
		private ToolStripMenuItem menuItem1;
		private ToolStripMenuItem menuItem2;
		private ToolStripMenuItem menuItem3;
		private SaveFileDialog saveFileDialog;
		private OpenFileDialog keyFileDialog;
		private ToolStripMenuItem menuItem4;
		private ToolStripMenuItem menuItem5;
		private ToolStripSeparator menuSeparator1;
		private RepositoryItemPopupContainerEdit authTypesPopupEdit;
		private CategoryRow categoryRow10;
		private CategoryRow categoryRow11;
		private EditorRow editorRow40;
		private EditorRow editorRow41;
		private EditorRow editorRow42;
		private RepositoryItemPopupContainerEdit popupEdit1;
		private PopupContainerControl popupContainer1;
		private RepositoryItemPopupContainerEdit popupEdit2;
		private EditorRow editorRow43;
		private CategoryRow categoryRow12;
		private EditorRow editorRow44;
		private RepositoryItemButtonEdit buttonEdit3;
		private EditorRow editorRow45;
		private CategoryRow categoryRow13;
		private RepositoryItemComboBox boolChoiceComboBox;
		private CategoryRow categoryRow14;
		private EditorRow editorRow46;
		private EditorRow editorRow47;
		private EditorRow editorRow48;
		private EditorRow editorRow49;
		private CategoryRow categoryRow15;
		private EditorRow editorRow50;
		private EditorRow editorRow51;
		private EditorRow httpPortRow;
		private EditorRow httpsPortRow;
		private CategoryRow categoryRow16;
		private EditorRow editorRow52;
		private CategoryRow categoryRow17;
		private EditorRow editorRow53;
		private CategoryRow categoryRow18;
		private RepositoryItemPopupContainerEdit popupEdit3;
		private EditorRow editorRow54;
		private ToolStripMenuItem menuItem6;
		private CategoryRow categoryRow19;
		private EditorRow editorRow55;
		private EditorRow editorRow56;
		private RepositoryItemButtonEdit buttonEdit4;
		private RepositoryItemButtonEdit buttonEdit5;
		private EditorRow editorRow57;
		private InterfaceControl interfaceControl;
		private EditorRow enabledServersRow;
		private RepositoryItemPopupContainerEdit popupEdit4;
		private PopupContainerControl popupContainer2;
		private CheckedListBoxControl checkedList1;
		private Label compactLabel;
		private RepositoryItemButtonEdit buttonEdit6;
		private EditorRow htmlListingRow;
		private CategoryRow categoryRow20;
		private EditorRow editorRow58;
		private EditorRow editorRow59;
		private EditorRow editorRow60;
		private RepositoryItemButtonEdit buttonEdit7;
		private EditorRow webAppsRow;
		private CategoryRow categoryRow21;
		private EditorRow sharingEnabledRow;
		private EditorRow editorRow61;
		private RepositoryItemRadioGroup radioGroup1;
		private EditorRow editorRow62;
		private EditorRow editorRow63;
		private EditorRow editorRow64;
		private EditorRow editorRow65;
		private CategoryRow categoryRow22;
		private EditorRow editorRow66;
		private EditorRow readOnlyPermissionRow;
		private RepositoryItemPopupContainerEdit cipherSuitesPopupEdit;
		private Panel linkPanel;
		private LinkLabel siteLink;
		private EditorRow editorRow67;
		private RepositoryItemButtonEdit buttonEdit8;
		private EditorRow httpHeadersRow;
		private static ItemToString<ConfigDataSet.SiteWebAppRow> webAppToString;

		/// <summary>
		/// The cast throws InvalidCastException if the hosting form is not a MainForm, and returns
		/// null when the control has no parent form yet.
		/// </summary>
		private MainForm GetMainForm()
		{
			return (MainForm)this.ParentForm;
		}

		/// <summary>
		/// Gets or sets whether details are shown
		/// </summary>
		[DefaultValue(false)]
		[Category("View")]
		public bool ShowDetails
		{
			// Changing this value has no effect here beyond storing it.
			get { return showDetails; }
			set { showDetails = value; }
		}

		#region ICompactible Members

		/// <summary>
		/// Not initialised from compactLabel, so at construction the label shows its designer
		/// visibility until this property is set.
		/// </summary>
		[Category("View")]
		public bool CompactMode
		{
			get
			{
				return compactMode;
			}
			set
			{
				// The field is stored first and then the label visibility follows, so compactLabel
				// is shown exactly when compact mode is on.
				compactMode = value;
				this.compactLabel.Visible = value;
			}
		}
		#endregion

		/// <summary>
		/// Builds the encoding list in a fixed order: the default encoding, then ASCII, then
		/// Windows-1252 if the platform provides it, then every system encoding sorted by display
		/// name. The three leading entries are added before the sorted part and are not removed
		/// from it.
		/// </summary>
		private List<Encoding> GetEncodingChoices()
		{
			List<Encoding> encodings = new List<Encoding>();
			// add default encoding
			encodings.Add(Constants.DefaultEncoding);
			// add ASCII
			encodings.Add(System.Text.Encoding.ASCII);
			// UI works only on Windows machine or mono/.NET 2.0 with Windows codepages installed
			Encoding windows1252 = null;
			// GetEncoding throws when the code page is unavailable; the exception is logged and
			// the list continues without Windows-1252 instead of failing.
			try
			{
				// add Windows-1252
				windows1252 = Encoding.GetEncoding("Windows-1252");
				encodings.Add(windows1252);
			}
			catch (Exception)
			{
				logger.Warn("Encoding Windows-1252 not available");
			}

			// sort the remaining ones
			SortedList<string, Encoding> sortedEncodings = new SortedList<string, Encoding>();
			Encoding enc;
			// Each EncodingInfo is turned into a full Encoding by code page, so that EncodingName
			// can be used as the sort key.
			foreach (System.Text.EncodingInfo encInfo in System.Text.Encoding.GetEncodings())
			{
				enc = System.Text.Encoding.GetEncoding(encInfo.CodePage);
				// SortedList.Add throws on a duplicate key. Checking first means that when two
				// code pages share a display name, only the first one listed by GetEncodings is
				// kept.
				if(!sortedEncodings.ContainsKey(enc.EncodingName))
				        sortedEncodings.Add(enc.EncodingName, enc);
			}
			// Values come back in key order, so this part of the list is alphabetical by
			// EncodingName under the default string comparer.
			foreach (Encoding e in sortedEncodings.Values)
				encodings.Add(e);

			return encodings;
		}

		/// <summary>
		/// Creates the seven flags editors. Each call passes the binding source, the bound field
		/// name, the shared popup and list, its grid edit item, the grid, the flags enum type, a
		/// default enum value, a protocol label, an item noun, and an int array of composite enum
		/// members such as All.
		/// </summary>
		private void PrepareListBoxes()
		{
			// prepare lists
			this.optionCheckedList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(HandleItemCheck);
			// Routes the defaults link to the same click handler used for other site buttons.
			selectDefaultsLink.Click += new EventHandler(HandleSiteButtonClick);

			// FTPS cipher suites default to SECURE_CIPHERS, and three composite values are listed:
			// ALL, TLS12_CIPHERS and SECURE_CIPHERS.
			cipherSuitesBinder = new FlagsPopupEditor(
				this.siteBindingSource, 
				"SSLCipherSuites",
				this.optionPopup, 
				this.optionCheckedList, 
				this.ftpsCipherPopupEdit, 
				this.settingsGrid, 
				typeof(EnterpriseDT.Net.Ftp.Ssl.SSLFTPCipherSuite),
				EnterpriseDT.Net.Ftp.Ssl.SSLFTPCipherSuite.SECURE_CIPHERS,
				"FTPS",
				"cipher",
				new int[] { (int)EnterpriseDT.Net.Ftp.Ssl.SSLFTPCipherSuite.ALL, (int)EnterpriseDT.Net.Ftp.Ssl.SSLFTPCipherSuite.TLS12_CIPHERS, (int)EnterpriseDT.Net.Ftp.Ssl.SSLFTPCipherSuite.SECURE_CIPHERS });

			authTypesBinder = new FlagsPopupEditor(
				this.siteBindingSource, 
				"SSHAuthTypes",
				this.optionPopup, 
				this.optionCheckedList, 
				this.sshAuthMethodPopupEdit, 
				this.settingsGrid, 
				typeof(EnterpriseDT.Net.Ssh.SSHAuthenticationType),
				EnterpriseDT.Net.Ssh.SSHAuthenticationType.All,
				"SFTP/SCP/SSH",
				"authentication algorithm",
				new int[] { (int)EnterpriseDT.Net.Ssh.SSHAuthenticationType.All });

			keyExchangeBinder = new FlagsPopupEditor(
				this.siteBindingSource, 
				"SSHKeyExchange",
				this.optionPopup, 
				this.optionCheckedList, 
				this.sshKexPopupEdit, 
				this.settingsGrid, 
				typeof(EnterpriseDT.Net.Ssh.SSHKeyExchangeMethod),
				EnterpriseDT.Net.Ssh.SSHKeyExchangeMethod.All,
				"SFTP/SCP/SSH",
				"key exchange algorithm",
				new int[] { (int)EnterpriseDT.Net.Ssh.SSHKeyExchangeMethod.All });

            cipherBinder = new FlagsPopupEditor(
				this.siteBindingSource, 
				"SSHCipher",
				this.optionPopup, 
				this.optionCheckedList, 
				this.sshCipherPopupEdit, 
				this.settingsGrid, 
				typeof(EnterpriseDT.Net.Ssh.SSHCipherAlgorithm),
				EnterpriseDT.Net.Ssh.SSHCipherAlgorithm.All,
				"SFTP/SCP/SSH",
				"cipher",
				new int[] { (int)EnterpriseDT.Net.Ssh.SSHCipherAlgorithm.All });

			macBinder = new FlagsPopupEditor(
				this.siteBindingSource, 
				"SSHMAC",
				this.optionPopup, 
				this.optionCheckedList, 
				this.sshMacPopupEdit, 
				this.settingsGrid, 
				typeof(EnterpriseDT.Net.Ssh.SSHMACAlgorithm),
				EnterpriseDT.Net.Ssh.SSHMACAlgorithm.All,
				"SFTP/SCP/SSH",
				"MAC algorithm",
				new int[] { (int)EnterpriseDT.Net.Ssh.SSHMACAlgorithm.All });

			// This is one of only two editors that list a second composite value, here
			// AllPreferRSA alongside ALL.
			keyAlgorithmBinder = new FlagsPopupEditor(
				this.siteBindingSource, 
				"SSHKeyAlgorithm",
				this.optionPopup, 
				this.optionCheckedList, 
				this.sshKeyPopupEdit, 
				this.settingsGrid, 
				typeof(EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm),
				EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.ALL,
				"SFTP/SCP/SSH",
				"key algorithm",
				new int[] { (int)EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.ALL, (int)EnterpriseDT.Net.Ssh.SSHPublicKeyAlgorithm.AllPreferRSA });

			// Compression lists AllPreferZlib alongside All as its composite values.
			compressionBinder = new FlagsPopupEditor(
				this.siteBindingSource, 
				"SSHCompression",
				this.optionPopup, 
				this.optionCheckedList, 
				this.sshCompressionPopupEdit, 
				this.settingsGrid, 
				typeof(EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm),
				EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.All,
				"SFTP/SCP/SSH",
				"key algorithm",
				new int[] { (int)EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.All, (int)EnterpriseDT.Net.Ssh.SSHCompressionAlgorithm.AllPreferZlib });
		}


		/// <summary>
		/// Displays site configuration
		/// </summary>
		public SiteConfigControl()
		{
			// Must run first, because every statement below uses components created by the
			// designer code.
			InitializeComponent();

			// Each combo entry pairs a label with a bool value, so the bound field receives true
			// or false rather than the text.
			this.boolChoiceComboBox.Items.Add(new ListBoxItem("Require valid certificate", true));
			this.boolChoiceComboBox.Items.Add(new ListBoxItem("Don't require valid certificate", false));

			// Applied before the lookups are configured, so that the grid setup comes ahead of
			// editor data sources.
			PrepareVGridControl(this.settingsGrid);

			// The grid stores the ID of the chosen listing format and shows its Name. The bound field
			// must hold values matching ProtocolChoice IDs.
			listFormatLookUp.DataSource = ProtocolChoice.All;
			listFormatLookUp.DisplayMember = "Name";
			listFormatLookUp.ValueMember = "ID";

			// Same ID/Name mapping as the listing-format lookup, using the HomeModeChoice IDs.
			sslVersionLookUp.DataSource = HomeModeChoice.All;
			sslVersionLookUp.DisplayMember = "Name";
			sslVersionLookUp.ValueMember = "ID";

			originalLabelText = compactLabel.Text;

			// prepare labels of the port rows
			this.portRowLabels[this.rowPortFTP] = "FTP and FTPS (explicit/standard)";
			this.portRowLabels[this.rowPortFTPSImplicit] = "FTPS (implicit/legacy)";
			this.portRowLabels[this.rowPortHTTP] = "HTTP";
			this.portRowLabels[this.rowPortHTTPS] = "HTTPS";
			this.portRowLabels[this.rowPortSFTP] = "SFTP, SCP and SSH";

			// prepare fake details
			if (AppState.ServerLink != null && AppState.ServerLink.GetManager() != null)
			{
				this.listingMacros = AppState.ServerLink.GetManager().CreateMacroSet();
            	this.listingMacros.AddExtraItem("%FolderPath%", "/Home/User1/");
            	this.listingMacros.AddExtraItem("%FolderName%", "User1");
            	this.listingMacros.AddExtraItem("%TimeZoneName%", System.TimeZone.CurrentTimeZone.StandardName);
				// Hours takes only the whole-hour part of the offset from DateTime.Now. For
				// example, UTC+5:30 gives 5 and UTC-3:30 gives -3, and the value can change across
				// daylight-saving boundaries.
				this.listingMacros.AddExtraItem("%TimeZoneOffset%", System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours);
			}

			// create fake template data
			this.errorMacros = new MacroSet();
			this.errorMacros.SetWizardMode(false);
			this.errorMacros.AddExtraItem("%ErrorCode%", "403");
			this.errorMacros.AddExtraItem("%ErrorName%", "Forbidden");
			this.errorMacros.AddExtraItem("%ErrorMessage%", "No folder-list permission for /Folder1");
			this.errorMacros.AddExtraItem("%UserHomePath%", "/Home/User1");
			this.errorMacros.AddExtraItem("%FolderPath%", "/Folder1");
			this.errorMacros.AddExtraItem("%FolderName%", "Folder1");
			this.errorMacros.AddExtraItem("%TimeZoneName%", System.TimeZone.CurrentTimeZone.StandardName);
			this.errorMacros.AddExtraItem("%TimeZoneOffset%", System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours);

			// Runs last, after the grid and binding sources are ready, because each
			// FlagsPopupEditor is given these objects.
			PrepareListBoxes();
		}

        /// <summary>
        /// Ends the edit on SelectedRow before closing the grid editor, so the changed value is
        /// committed to the row first and then the editor is dismissed.
        /// </summary>
        void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            SelectedRow.EndEdit();

            this.settingsGrid.CloseEditor();

        }
	}
}
