using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;

namespace SiteConfigPanels
{

	/// <summary>
	/// Configure a site.
	/// </summary>
	internal partial class SiteConfigControl : SiteConfigControlBase, ICompactible
	{
		#region Designer fields
		private RepositoryItemSpinEdit portEditor;
		private RepositoryItemTextEdit timeoutEditor;
		private RepositoryItemLookUpEdit encodingLookUp;
		private BindingSource encodingBindingSource;
		private RepositoryItemPopupContainerEdit sshKexPopupEdit;
		private RepositoryItemPopupContainerEdit sshCipherPopupEdit;
		private RepositoryItemPopupContainerEdit sshCompressionPopupEdit;
		private RepositoryItemPopupContainerEdit sshMacPopupEdit;
		private RepositoryItemPopupContainerEdit sshKeyPopupEdit;
		private Panel defaultPanel;
		private LinkLabel selectDefaultsLink;
		private RepositoryItemButtonEdit rsaKeyEdit;
		private RepositoryItemButtonEdit dsaKeyEdit;
		private RepositoryItemPopupContainerEdit sshAuthMethodPopupEdit;
		private RepositoryItemPopupContainerEdit ftpInterfaceEdit;
		private PopupContainerControl interfacePopup;
		private RepositoryItemPopupContainerEdit sftpInterfaceEdit;
		private RepositoryItemButtonEdit filenameFiltersEdit;
		private RepositoryItemButtonEdit ipFilterEdit;
		private RepositoryItemPopupContainerEdit httpInterfaceEdit;
		private RepositoryItemButtonEdit customMimeTypeEdit;
		private RepositoryItemPopupContainerEdit serversEdit;
		private PopupContainerControl serversPopup;
		private CheckedListBoxControl serversListBox;
		private RepositoryItemButtonEdit htmlTemplateEdit;
		private RepositoryItemButtonEdit webAppEdit;
		private RepositoryItemRadioGroup pasvRedirectSecureEdit;
		private RepositoryItemPopupContainerEdit ftpsCipherPopupEdit;
		private RepositoryItemButtonEdit httpHeaderEdit;
		private EditorRow rowName;
		private EditorRow rowEnabled;
		private CategoryRow catFTP;
		private EditorRow rowFTPEnabled;
		private EditorRow rowFTPSEnabled;
		private EditorRow rowFTPSImplicitEnabled;
		private CategoryRow catAnonymous;
		private EditorRow rowAnonymousEnabled;
		private EditorRow rowAnonymousAccount;
		private EditorRow rowAnonymousMaxConnections;
		private CategoryRow catFTPAdvanced;
		private EditorRow rowPortFTP;
		private EditorRow rowPortFTPSImplicit;
		private EditorRow rowFTPInterfaces;
		private EditorRow rowFTPListingFormat;
		private EditorRow rowEncoding;
		private CategoryRow catPassive;
		private EditorRow rowFTPPASVIP;
		private EditorRow rowPASVRedirectSecure;
		private CategoryRow catPASVPortRange;
		private EditorRow rowPASVPortMin;
		private EditorRow rowPASVPortMax;
		private CategoryRow catFTPSSLSettings;
		private EditorRow rowFTPSVerifyClient;
		private EditorRow rowFTPSCipherSuites;
		private EditorRow rowFTPSMinimumSSLVersion;
		private CategoryRow catSFTP;
		private EditorRow rowSFTPEnabled;
		private EditorRow rowSCPEnabled;
		private EditorRow rowSSHTerminalEnabled;
		private EditorRow rowSSHForwardingEnabled;
		private CategoryRow catAdvancedSFTP;
		private EditorRow rowPortSFTP;
		private EditorRow rowSFTPInterfaces;
		private EditorRow rowFTPSAuthMethods;
		private EditorRow rowSFTPKeyPairRSA;
		private EditorRow rowSFTPKeyPairDSA;
		private CategoryRow catSSHAlgorithms;
		private EditorRow rowSFTPKeyExchange;
		private EditorRow rowSFTPCipher;
		private EditorRow rowSFTPCompression;
		private EditorRow rowSFTPMAC;
		private EditorRow rowSFTPKeyAlgorithms;
		private CategoryRow catHTTP;
		private EditorRow rowHTTPEnabled;
		private EditorRow rowHTTPSEnabled;
		private CategoryRow catAnonymousHTTP;
		private EditorRow rowAnonymousHTTPEnabled;
		private CategoryRow catJSS;
		private EditorRow rowJSSEnabled;
		private CategoryRow catHTTPAdvanced;
		private EditorRow rowPortHTTP;
		private EditorRow rowPortHTTPS;
		private EditorRow rowHTTPInterfaces;
		private EditorRow rowBasicAuthentication;
		private EditorRow rowErrorTemplate;
		private EditorRow rowCustomMimeTypes;
		private CategoryRow catHTTPSSLSettings;
		private EditorRow rowHTTPSCert;
		private EditorRow rowHTTPSCipherSuites;
		private EditorRow rowHTTPMinimumSSLVersion;
		private CategoryRow catFileSharing;
		private CategoryRow catFileSystem;
		private EditorRow rowShowHiddenFiles;
		private EditorRow rowBackslashPathSep;
		private EditorRow rowFilenameFilters;
		private CategoryRow catArchiveNavigation;
		private EditorRow rowArchiveNavEnabled;
		private EditorRow rowArchiveNavSuffix;
		private CategoryRow catIPFiltering;
		private EditorRow rowIPFilter;
		private CategoryRow catAutoBanning;
		private EditorRow rowAutoBanTriggerCount;
		private EditorRow rowAutoBanTriggerPeriod;
		private EditorRow rowAutoBanDuration;
		private CategoryRow catLimits;
		private EditorRow rowTimeoutHTTP;
		private EditorRow rowTimeoutLogin;
		private EditorRow rowTimeoutStalled;
		private EditorRow rowTimeoutIdle;
		private EditorRow rowTimeoutPassiveWait;
		private EditorRow rowMaxLoginAttempts;
		private EditorRow rowMaxConnections;
		private EditorRow rowMaxConnectionsHTTP;
		private EditorRow rowMaxConnectionsPerUser;
		private CategoryRow catText;
		private EditorRow rowWelcomeMessage;
		private EditorRow rowHideProductVersion;
		private EditorRow rowDefaultCulture;
		private CategoryRow catTimestamp;
		private EditorRow rowCreatedTime;
		private EditorRow rowModifiedTime;
		private ToolStripMenuItem genKeyMenuItem;
		private ToolStripMenuItem importKeyMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem exportKeyOpenSSHMenuItem;
		private ToolStripMenuItem exportKeySECSHMenuItem;
		private ToolStripMenuItem showKeyFingerprintMenuItem;
		private ToolStripMenuItem exportPrivateKeySECSHMenuItem;
		private EditorRow rowSFTPAuthTypes;
		#endregion

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SiteConfigControl));
			SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
			SerializableAppearanceObject serializableAppearanceObject5 = new SerializableAppearanceObject();
			settingsGrid = new VGridControl();
			siteBindingSource = new BindingSource(components);
			anonymousUserEditor = new RepositoryItemLookUpEdit();
			webAppBindingSource = new BindingSource(components);
			enabledCheck = new RepositoryItemCheckEdit();
			certificateButton = new RepositoryItemButtonEdit();
			certPasswordEdit = new RepositoryItemTextEdit();
			pasvIpEditor = new RepositoryItemButtonEdit();
			portEditor = new RepositoryItemSpinEdit();
			pasvPortMinEditor = new RepositoryItemSpinEdit();
			pasvPortMaxEditor = new RepositoryItemSpinEdit();
			connectionLimitEditor = new RepositoryItemSpinEdit();
			timeoutEditor = new RepositoryItemTextEdit();
			listFormatLookUp = new RepositoryItemLookUpEdit();
			encodingLookUp = new RepositoryItemLookUpEdit();
			encodingBindingSource = new BindingSource(components);
			commentMemo = new RepositoryItemMemoEdit();
			sshKexPopupEdit = new RepositoryItemPopupContainerEdit();
			sshCipherPopupEdit = new RepositoryItemPopupContainerEdit();
			sshCompressionPopupEdit = new RepositoryItemPopupContainerEdit();
			sshMacPopupEdit = new RepositoryItemPopupContainerEdit();
			sshKeyPopupEdit = new RepositoryItemPopupContainerEdit();
			optionPopup = new PopupContainerControl();
			optionCheckedList = new CheckedListBoxControl();
			defaultPanel = new Panel();
			selectDefaultsLink = new LinkLabel();
			rsaKeyEdit = new RepositoryItemButtonEdit();
			dsaKeyEdit = new RepositoryItemButtonEdit();
			sshAuthMethodPopupEdit = new RepositoryItemPopupContainerEdit();
			ftpInterfaceEdit = new RepositoryItemPopupContainerEdit();
			interfacePopup = new PopupContainerControl();
			interfaceControl = new InterfaceControl();
			sftpInterfaceEdit = new RepositoryItemPopupContainerEdit();
			filenameFiltersEdit = new RepositoryItemButtonEdit();
			ipFilterEdit = new RepositoryItemButtonEdit();
			boolChoiceComboBox = new RepositoryItemComboBox();
			httpInterfaceEdit = new RepositoryItemPopupContainerEdit();
			customMimeTypeEdit = new RepositoryItemButtonEdit();
			serversEdit = new RepositoryItemPopupContainerEdit();
			serversPopup = new PopupContainerControl();
			serversListBox = new CheckedListBoxControl();
			htmlTemplateEdit = new RepositoryItemButtonEdit();
			webAppEdit = new RepositoryItemButtonEdit();
			pasvRedirectSecureEdit = new RepositoryItemRadioGroup();
			ftpsCipherPopupEdit = new RepositoryItemPopupContainerEdit();
			sslVersionLookUp = new RepositoryItemLookUpEdit();
			httpHeaderEdit = new RepositoryItemButtonEdit();
			rowName = new EditorRow();
			rowEnabled = new EditorRow();
			enabledServersRow = new EditorRow();
			catFTP = new CategoryRow();
			rowFTPEnabled = new EditorRow();
			rowFTPSEnabled = new EditorRow();
			rowFTPSImplicitEnabled = new EditorRow();
			catAnonymous = new CategoryRow();
			rowAnonymousEnabled = new EditorRow();
			rowAnonymousAccount = new EditorRow();
			rowAnonymousMaxConnections = new EditorRow();
			catFTPAdvanced = new CategoryRow();
			rowPortFTP = new EditorRow();
			rowPortFTPSImplicit = new EditorRow();
			rowFTPInterfaces = new EditorRow();
			rowFTPListingFormat = new EditorRow();
			rowEncoding = new EditorRow();
			catPassive = new CategoryRow();
			rowFTPPASVIP = new EditorRow();
			rowPASVRedirectSecure = new EditorRow();
			catPASVPortRange = new CategoryRow();
			rowPASVPortMin = new EditorRow();
			rowPASVPortMax = new EditorRow();
			catFTPSSLSettings = new CategoryRow();
			rowFTPSVerifyClient = new EditorRow();
			sslCertificateRow = new EditorRow();
			rowFTPSCipherSuites = new EditorRow();
			rowFTPSMinimumSSLVersion = new EditorRow();
			catSFTP = new CategoryRow();
			rowSFTPEnabled = new EditorRow();
			rowSCPEnabled = new EditorRow();
			rowSSHTerminalEnabled = new EditorRow();
			rowSSHForwardingEnabled = new EditorRow();
			catAdvancedSFTP = new CategoryRow();
			rowPortSFTP = new EditorRow();
			rowSFTPInterfaces = new EditorRow();
			rowFTPSAuthMethods = new EditorRow();
			rowSFTPKeyPairRSA = new EditorRow();
			rowSFTPKeyPairDSA = new EditorRow();
			catSSHAlgorithms = new CategoryRow();
			rowSFTPKeyExchange = new EditorRow();
			rowSFTPCipher = new EditorRow();
			rowSFTPCompression = new EditorRow();
			rowSFTPMAC = new EditorRow();
			rowSFTPKeyAlgorithms = new EditorRow();
			catHTTP = new CategoryRow();
			rowHTTPEnabled = new EditorRow();
			rowHTTPSEnabled = new EditorRow();
			catAnonymousHTTP = new CategoryRow();
			rowAnonymousHTTPEnabled = new EditorRow();
			catJSS = new CategoryRow();
			rowJSSEnabled = new EditorRow();
			catHTTPAdvanced = new CategoryRow();
			rowPortHTTP = new EditorRow();
			rowPortHTTPS = new EditorRow();
			rowHTTPInterfaces = new EditorRow();
			rowBasicAuthentication = new EditorRow();
			webAppsRow = new EditorRow();
			htmlListingRow = new EditorRow();
			rowErrorTemplate = new EditorRow();
			httpHeadersRow = new EditorRow();
			rowCustomMimeTypes = new EditorRow();
			catHTTPSSLSettings = new CategoryRow();
			rowHTTPSCert = new EditorRow();
			rowHTTPSCipherSuites = new EditorRow();
			rowHTTPMinimumSSLVersion = new EditorRow();
			catFileSharing = new CategoryRow();
			sharingEnabledRow = new EditorRow();
			catFileSystem = new CategoryRow();
			readOnlyPermissionRow = new EditorRow();
			rowShowHiddenFiles = new EditorRow();
			rowBackslashPathSep = new EditorRow();
			rowFilenameFilters = new EditorRow();
			catArchiveNavigation = new CategoryRow();
			rowArchiveNavEnabled = new EditorRow();
			rowArchiveNavSuffix = new EditorRow();
			catIPFiltering = new CategoryRow();
			rowIPFilter = new EditorRow();
			catAutoBanning = new CategoryRow();
			rowAutoBanTriggerCount = new EditorRow();
			rowAutoBanTriggerPeriod = new EditorRow();
			rowAutoBanDuration = new EditorRow();
			catLimits = new CategoryRow();
			rowTimeoutHTTP = new EditorRow();
			rowTimeoutLogin = new EditorRow();
			rowTimeoutStalled = new EditorRow();
			rowTimeoutIdle = new EditorRow();
			rowTimeoutPassiveWait = new EditorRow();
			rowMaxLoginAttempts = new EditorRow();
			rowMaxConnections = new EditorRow();
			rowMaxConnectionsHTTP = new EditorRow();
			rowMaxConnectionsPerUser = new EditorRow();
			catText = new CategoryRow();
			rowWelcomeMessage = new EditorRow();
			rowHideProductVersion = new EditorRow();
			rowDefaultCulture = new EditorRow();
			catTimestamp = new CategoryRow();
			rowCreatedTime = new EditorRow();
			rowModifiedTime = new EditorRow();
			gridContextMenu = new ContextMenuStrip(components);
			genKeyMenuItem = new ToolStripMenuItem();
			importKeyMenuItem = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			exportKeyOpenSSHMenuItem = new ToolStripMenuItem();
			exportKeySECSHMenuItem = new ToolStripMenuItem();
			showKeyFingerprintMenuItem = new ToolStripMenuItem();
			exportPrivateKeySECSHMenuItem = new ToolStripMenuItem();
			saveFileDialog = new SaveFileDialog();
			keyFileDialog = new OpenFileDialog();
			rowSFTPAuthTypes = new EditorRow();
			compactLabel = new Label();
			((ISupportInitialize)settingsGrid).BeginInit();
			((ISupportInitialize)siteBindingSource).BeginInit();
			((ISupportInitialize)anonymousUserEditor).BeginInit();
			((ISupportInitialize)webAppBindingSource).BeginInit();
			((ISupportInitialize)enabledCheck).BeginInit();
			((ISupportInitialize)certificateButton).BeginInit();
			((ISupportInitialize)certPasswordEdit).BeginInit();
			((ISupportInitialize)pasvIpEditor).BeginInit();
			((ISupportInitialize)portEditor).BeginInit();
			((ISupportInitialize)pasvPortMinEditor).BeginInit();
			((ISupportInitialize)pasvPortMaxEditor).BeginInit();
			((ISupportInitialize)connectionLimitEditor).BeginInit();
			((ISupportInitialize)timeoutEditor).BeginInit();
			((ISupportInitialize)listFormatLookUp).BeginInit();
			((ISupportInitialize)encodingLookUp).BeginInit();
			((ISupportInitialize)encodingBindingSource).BeginInit();
			((ISupportInitialize)commentMemo).BeginInit();
			((ISupportInitialize)sshKexPopupEdit).BeginInit();
			((ISupportInitialize)sshCipherPopupEdit).BeginInit();
			((ISupportInitialize)sshCompressionPopupEdit).BeginInit();
			((ISupportInitialize)sshMacPopupEdit).BeginInit();
			((ISupportInitialize)sshKeyPopupEdit).BeginInit();
			((ISupportInitialize)optionPopup).BeginInit();
			optionPopup.SuspendLayout();
			((ISupportInitialize)optionCheckedList).BeginInit();
			defaultPanel.SuspendLayout();
			((ISupportInitialize)rsaKeyEdit).BeginInit();
			((ISupportInitialize)dsaKeyEdit).BeginInit();
			((ISupportInitialize)sshAuthMethodPopupEdit).BeginInit();
			((ISupportInitialize)ftpInterfaceEdit).BeginInit();
			((ISupportInitialize)interfacePopup).BeginInit();
			interfacePopup.SuspendLayout();
			((ISupportInitialize)sftpInterfaceEdit).BeginInit();
			((ISupportInitialize)filenameFiltersEdit).BeginInit();
			((ISupportInitialize)ipFilterEdit).BeginInit();
			((ISupportInitialize)boolChoiceComboBox).BeginInit();
			((ISupportInitialize)httpInterfaceEdit).BeginInit();
			((ISupportInitialize)customMimeTypeEdit).BeginInit();
			((ISupportInitialize)serversEdit).BeginInit();
			((ISupportInitialize)serversPopup).BeginInit();
			serversPopup.SuspendLayout();
			((ISupportInitialize)serversListBox).BeginInit();
			((ISupportInitialize)htmlTemplateEdit).BeginInit();
			((ISupportInitialize)webAppEdit).BeginInit();
			((ISupportInitialize)pasvRedirectSecureEdit).BeginInit();
			((ISupportInitialize)ftpsCipherPopupEdit).BeginInit();
			((ISupportInitialize)sslVersionLookUp).BeginInit();
			((ISupportInitialize)httpHeaderEdit).BeginInit();
			gridContextMenu.SuspendLayout();
			SuspendLayout();
			// 
			// settingsGrid
			// 
			settingsGrid.DataSource = siteBindingSource;
			settingsGrid.Dock = DockStyle.Left;
			settingsGrid.LayoutStyle = LayoutViewStyle.SingleRecordView;
			settingsGrid.Location = new Point(0, 22);
			settingsGrid.Name = "siteProperties";
			settingsGrid.RecordWidth = 86;
			settingsGrid.RepositoryItems.AddRange(new RepositoryItem[] {
				anonymousUserEditor, enabledCheck, certificateButton, certPasswordEdit, pasvIpEditor, portEditor,
				pasvPortMinEditor, pasvPortMaxEditor, connectionLimitEditor, timeoutEditor, listFormatLookUp,
				encodingLookUp, commentMemo, sshKexPopupEdit, sshCipherPopupEdit, sshCompressionPopupEdit,
				sshMacPopupEdit, sshKeyPopupEdit, rsaKeyEdit, dsaKeyEdit, sshAuthMethodPopupEdit, ftpInterfaceEdit,
				sftpInterfaceEdit, filenameFiltersEdit, ipFilterEdit, boolChoiceComboBox, httpInterfaceEdit,
				customMimeTypeEdit, serversEdit, htmlTemplateEdit, webAppEdit, pasvRedirectSecureEdit,
				ftpsCipherPopupEdit, sslVersionLookUp, httpHeaderEdit});
			settingsGrid.RowHeaderWidth = 114;
			settingsGrid.Rows.AddRange(new BaseRow[] {
				rowName, rowEnabled, enabledServersRow, catFTP, catSFTP, catHTTP,
				catFileSharing, catFileSystem, catIPFiltering, catLimits, catText, catTimestamp});
			settingsGrid.ScrollVisibility = ScrollVisibility.Auto;
			settingsGrid.Size = new Size(396, 449);
			settingsGrid.TabIndex = 1;
			settingsGrid.TreeButtonStyle = TreeButtonStyle.TreeView;
			settingsGrid.CustomUnboundData += new CustomDataEventHandler(HandleRowCustomData);
			settingsGrid.FocusedRowChanged += new FocusedRowChangedEventHandler(OnFocusedRowChanged);
			settingsGrid.CellValueChanged += new CellValueChangedEventHandler(OnCellValueChanged);
			settingsGrid.ValidatingEditor += new BaseContainerValidateEditorEventHandler(ValidateEditorValue);
			settingsGrid.Enter += new EventHandler(UpdateHelpTopicFromFocus);
			// 
			// siteBindingSource
			// 
			siteBindingSource.DataMember = "Site";
			siteBindingSource.DataSource = new ConfigDataSet();
			// 
			// anonymousUserEditor
			// 
			anonymousUserEditor.AllowNullInput = DefaultBoolean.True;
			anonymousUserEditor.AutoHeight = false;
			anonymousUserEditor.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo),
				new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject1, "", "clearAnonymous", null, true)});
			anonymousUserEditor.Columns.AddRange(new LookUpColumnInfo[] {
				new LookUpColumnInfo("UserName", "UserName", 55, FormatType.None, "", true, HorzAlignment.Near)});
			anonymousUserEditor.DataSource = webAppBindingSource;
			anonymousUserEditor.DisplayMember = "UserName";
			anonymousUserEditor.DropDownRows = 15;
			anonymousUserEditor.Name = "userLookup";
			anonymousUserEditor.NullText = "[Not set]";
			anonymousUserEditor.ShowDropDown = ShowDropDown.DoubleClick;
			anonymousUserEditor.ValueMember = "UserID";
			anonymousUserEditor.ButtonClick += new ButtonPressedEventHandler(ClearAnonymousUser);
			// 
			// webAppBindingSource
			// 
			webAppBindingSource.DataMember = "User";
			webAppBindingSource.DataSource = new ConfigDataSet();
			// 
			// enabledCheck
			// 
			enabledCheck.AutoHeight = false;
			enabledCheck.Name = "anonEnabledEdit";
			enabledCheck.CheckedChanged += new EventHandler(CommitEdits);
			// 
			// certificateButton
			// 
			certificateButton.AutoHeight = false;
			certificateButton.Buttons.AddRange(new EditorButton[] {
				new EditorButton(),
				new EditorButton(ButtonPredefines.Delete)});
			certificateButton.Name = "certEdit";
			certificateButton.NullText = "[Not set]";
			certificateButton.TextEditStyle = TextEditStyles.HideTextEditor;
			certificateButton.ButtonClick += new ButtonPressedEventHandler(HandleSslCertificateButton);
			certificateButton.CustomDisplayText += new CustomDisplayTextEventHandler(DisplaySslCertificateSubject);
			// 
			// certPasswordEdit
			// 
			certPasswordEdit.AutoHeight = false;
			certPasswordEdit.Name = "certPasswordEdit";
			certPasswordEdit.PasswordChar = '*';
			certPasswordEdit.ReadOnly = true;
			// 
			// pasvIpEditor
			// 
			pasvIpEditor.AutoHeight = false;
			pasvIpEditor.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Delete, "Clear", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject2, "", null, null, false)});
			pasvIpEditor.Mask.AutoComplete = AutoCompleteType.None;
			pasvIpEditor.Mask.BeepOnError = true;
			pasvIpEditor.Mask.EditMask = resources.GetString("externalIPEdit.Mask.EditMask");
			pasvIpEditor.Mask.MaskType = MaskType.RegEx;
			pasvIpEditor.Mask.ShowPlaceHolders = false;
			pasvIpEditor.Name = "externalIPEdit";
			pasvIpEditor.ButtonClick += new ButtonPressedEventHandler(ClearPasvIp);
			// 
			// portEditor
			// 
			portEditor.AutoHeight = false;
			portEditor.Buttons.AddRange(new EditorButton[] {
				new EditorButton()});
			portEditor.DisplayFormat.FormatType = FormatType.Numeric;
			portEditor.EditFormat.FormatType = FormatType.Numeric;
			portEditor.IsFloatValue = false;
			portEditor.Mask.EditMask = "N00";
			portEditor.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
			portEditor.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			portEditor.Name = "portEdit";
			// 
			// pasvPortMinEditor
			// 
			pasvPortMinEditor.AutoHeight = false;
			pasvPortMinEditor.Buttons.AddRange(new EditorButton[] {
				new EditorButton(),
				new EditorButton(ButtonPredefines.Delete)});
			pasvPortMinEditor.IsFloatValue = false;
			pasvPortMinEditor.Mask.EditMask = "N00";
			pasvPortMinEditor.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
			pasvPortMinEditor.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			pasvPortMinEditor.Name = "pasvPortMinEdit";
			pasvPortMinEditor.ButtonClick += new ButtonPressedEventHandler(ClearPasvPortMin);
			// 
			// pasvPortMaxEditor
			// 
			pasvPortMaxEditor.AutoHeight = false;
			pasvPortMaxEditor.Buttons.AddRange(new EditorButton[] {
				new EditorButton(),
				new EditorButton(ButtonPredefines.Delete)});
			pasvPortMaxEditor.IsFloatValue = false;
			pasvPortMaxEditor.Mask.EditMask = "N00";
			pasvPortMaxEditor.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
			pasvPortMaxEditor.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			pasvPortMaxEditor.Name = "pasvPortMaxEdit";
			pasvPortMaxEditor.ButtonClick += new ButtonPressedEventHandler(ClearPasvPortMax);
			// 
			// connectionLimitEditor
			// 
			connectionLimitEditor.AutoHeight = false;
			connectionLimitEditor.Buttons.AddRange(new EditorButton[] {
				new EditorButton(),
				new EditorButton(ButtonPredefines.Delete)});
			connectionLimitEditor.IsFloatValue = false;
			connectionLimitEditor.Mask.EditMask = "N00";
			connectionLimitEditor.MaxValue = new decimal(new int[] { 10000000, 0, 0, 0 });
			connectionLimitEditor.Name = "countEdit";
			connectionLimitEditor.ButtonClick += new ButtonPressedEventHandler(ResetLimitToUnlimited);
			connectionLimitEditor.CustomDisplayText += new CustomDisplayTextEventHandler(DisplayUnlimited);
			// 
			// timeoutEditor
			// 
			timeoutEditor.AutoHeight = false;
			timeoutEditor.DisplayFormat.FormatString = "###,###,##0";
			timeoutEditor.DisplayFormat.FormatType = FormatType.Numeric;
			timeoutEditor.Mask.EditMask = "N00";
			timeoutEditor.Name = "timeoutEdit";
			timeoutEditor.ParseEditValue += new ConvertEditValueEventHandler(ParseQuotaValueWithZeroCheck);
			timeoutEditor.FormatEditValue += new ConvertEditValueEventHandler(FormatQuotaValue);
			timeoutEditor.CustomDisplayText += new CustomDisplayTextEventHandler(DisplayQuotaText);
			// 
			// listFormatLookUp
			// 
			listFormatLookUp.AutoHeight = false;
			listFormatLookUp.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			listFormatLookUp.Columns.AddRange(new LookUpColumnInfo[] {
				new LookUpColumnInfo("Name", "Name")});
			listFormatLookUp.Name = "listFormatEdit";
			listFormatLookUp.NullText = "[Not set]";
			// 
			// encodingLookUp
			// 
			encodingLookUp.AutoHeight = false;
			encodingLookUp.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			encodingLookUp.Columns.AddRange(new LookUpColumnInfo[] {
				new LookUpColumnInfo("EncodingName", "Character Set")});
			encodingLookUp.DataSource = encodingBindingSource;
			encodingLookUp.DisplayMember = "EncodingName";
			encodingLookUp.Name = "encodingLookup";
			encodingLookUp.ValueMember = "WebName";
			// 
			// encodingBindingSource
			// 
			encodingBindingSource.DataSource = typeof(System.Text.Encoding);
			// 
			// commentMemo
			// 
			commentMemo.Name = "multilineEdit";
			// 
			// sshKexPopupEdit
			// 
			sshKexPopupEdit.AutoHeight = false;
			sshKexPopupEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			sshKexPopupEdit.Name = "sshKexPopupEdit";
			// 
			// sshCipherPopupEdit
			// 
			sshCipherPopupEdit.AutoHeight = false;
			sshCipherPopupEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			sshCipherPopupEdit.Name = "sshCipherPopupEdit";
			// 
			// sshCompressionPopupEdit
			// 
			sshCompressionPopupEdit.AutoHeight = false;
			sshCompressionPopupEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			sshCompressionPopupEdit.Name = "sshCompressionPopupEdit";
			// 
			// sshMacPopupEdit
			// 
			sshMacPopupEdit.AutoHeight = false;
			sshMacPopupEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			sshMacPopupEdit.Name = "sshMacPopupEdit";
			// 
			// sshKeyPopupEdit
			// 
			sshKeyPopupEdit.AutoHeight = false;
			sshKeyPopupEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			sshKeyPopupEdit.Name = "sshKeyPopupEdit";
			sshKeyPopupEdit.PopupControl = optionPopup;
			// 
			// optionPopup
			// 
			optionPopup.Controls.Add(optionCheckedList);
			optionPopup.Controls.Add(defaultPanel);
			optionPopup.Location = new Point(435, 228);
			optionPopup.Name = "enumPopup";
			optionPopup.Size = new Size(197, 186);
			optionPopup.TabIndex = 3;
			// 
			// optionCheckedList
			// 
			optionCheckedList.CheckOnClick = true;
			optionCheckedList.Dock = DockStyle.Fill;
			optionCheckedList.Location = new Point(0, 0);
			optionCheckedList.Name = "enumCheckedList";
			optionCheckedList.Size = new Size(197, 166);
			optionCheckedList.TabIndex = 0;
			// 
			// defaultPanel
			// 
			defaultPanel.Controls.Add(selectDefaultsLink);
			defaultPanel.Dock = DockStyle.Bottom;
			defaultPanel.Location = new Point(0, 166);
			defaultPanel.Name = "defaultPanel";
			defaultPanel.Size = new Size(197, 20);
			defaultPanel.TabIndex = 1;
			// 
			// selectDefaultsLink
			// 
			selectDefaultsLink.AutoSize = true;
			selectDefaultsLink.Location = new Point(3, 3);
			selectDefaultsLink.Name = "selectDefaults";
			selectDefaultsLink.Size = new Size(77, 13);
			selectDefaultsLink.TabIndex = 0;
			selectDefaultsLink.TabStop = true;
			selectDefaultsLink.Text = "Select defaults";
			// 
			// rsaKeyEdit
			// 
			rsaKeyEdit.AutoHeight = false;
			rsaKeyEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Glyph, "Import", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject3, "Edit RSA key", null, null, false)});
			rsaKeyEdit.Name = "rsaKeyEdit";
			rsaKeyEdit.TextEditStyle = TextEditStyles.HideTextEditor;
			rsaKeyEdit.ButtonClick += new ButtonPressedEventHandler(ShowRsaHostKeyMenu);
			rsaKeyEdit.CustomDisplayText += new CustomDisplayTextEventHandler(DisplayRsaKeyDescription);
			// 
			// dsaKeyEdit
			// 
			dsaKeyEdit.AutoHeight = false;
			dsaKeyEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Glyph, "Import", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject4, "Edit DSA key", null, null, false)});
			dsaKeyEdit.Name = "dsaKeyEdit";
			dsaKeyEdit.TextEditStyle = TextEditStyles.HideTextEditor;
			dsaKeyEdit.ButtonClick += new ButtonPressedEventHandler(ShowDsaHostKeyMenu);
			dsaKeyEdit.CustomDisplayText += new CustomDisplayTextEventHandler(DisplayDsaKeyDescription);
			// 
			// sshAuthMethodPopupEdit
			// 
			sshAuthMethodPopupEdit.AutoHeight = false;
			sshAuthMethodPopupEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			sshAuthMethodPopupEdit.Name = "sshAuthMethodPopupEdit";
			// 
			// ftpInterfaceEdit
			// 
			ftpInterfaceEdit.AutoHeight = false;
			ftpInterfaceEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			ftpInterfaceEdit.CloseOnOuterMouseClick = false;
			ftpInterfaceEdit.Name = "ftpInterfaceEdit";
			ftpInterfaceEdit.PopupControl = interfacePopup;
			ftpInterfaceEdit.PopupFormMinSize = new Size(247, 271);
			ftpInterfaceEdit.QueryDisplayText += new QueryDisplayTextEventHandler(OnFtpDisplayTextQuery);
			ftpInterfaceEdit.QueryCloseUp += new CancelEventHandler(OnInterfacesValidating);
			ftpInterfaceEdit.QueryPopUp += new CancelEventHandler(OnFtpInterfacesDropDown);
			ftpInterfaceEdit.Closed += new ClosedEventHandler(OnInterfacesClosed);
			// 
			// interfacePopup
			// 
			interfacePopup.AutoSize = true;
			interfacePopup.Controls.Add(interfaceControl);
			interfacePopup.Location = new Point(426, 3);
			interfacePopup.Name = "interfacePopup";
			interfacePopup.Size = new Size(276, 248);
			interfacePopup.TabIndex = 4;
			// 
			// interfaceControl
			// 
			interfaceControl.Dock = DockStyle.Fill;
			interfaceControl.Location = new Point(0, 0);
			interfaceControl.Name = "interfaceControl";
			interfaceControl.Size = new Size(276, 248);
			interfaceControl.TabIndex = 0;
			// 
			// sftpInterfaceEdit
			// 
			sftpInterfaceEdit.AutoHeight = false;
			sftpInterfaceEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			sftpInterfaceEdit.CloseOnOuterMouseClick = false;
			sftpInterfaceEdit.Name = "sftpInterfaceEdit";
			sftpInterfaceEdit.PopupFormMinSize = new Size(247, 271);
			sftpInterfaceEdit.QueryDisplayText += new QueryDisplayTextEventHandler(OnSftpDisplayTextQuery);
			sftpInterfaceEdit.QueryCloseUp += new CancelEventHandler(OnInterfacesValidating);
			sftpInterfaceEdit.QueryPopUp += new CancelEventHandler(OnSftpInterfacesDropDown);
			sftpInterfaceEdit.Closed += new ClosedEventHandler(OnInterfacesClosed);
			// 
			// filenameFiltersEdit
			// 
			filenameFiltersEdit.AutoHeight = false;
			filenameFiltersEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(),
				new EditorButton(ButtonPredefines.Delete)});
			filenameFiltersEdit.Name = "filenameFiltersEdit";
			filenameFiltersEdit.NullText = "[Not set]";
			filenameFiltersEdit.TextEditStyle = TextEditStyles.HideTextEditor;
			filenameFiltersEdit.ButtonClick += new ButtonPressedEventHandler(OnFilenameFilterButtonPressed);
			filenameFiltersEdit.CustomDisplayText += new CustomDisplayTextEventHandler(OnFilenameFilterDisplayText);
			// 
			// ipFilterEdit
			// 
			ipFilterEdit.AutoHeight = false;
			ipFilterEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton()});
			ipFilterEdit.Name = "ipFilterEdit";
			ipFilterEdit.TextEditStyle = TextEditStyles.HideTextEditor;
			ipFilterEdit.ButtonClick += new ButtonPressedEventHandler(OnIPFilterButtonPressed);
			ipFilterEdit.CustomDisplayText += new CustomDisplayTextEventHandler(OnIPFilterDisplayText);
			// 
			// boolChoiceComboBox
			// 
			boolChoiceComboBox.AutoHeight = false;
			boolChoiceComboBox.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo),
				new EditorButton(ButtonPredefines.Glyph, "Manage Certs", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject5, "Manage certificates", null, null, false)});
			boolChoiceComboBox.Name = "verifyClientCertEdit";
			boolChoiceComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
			boolChoiceComboBox.ButtonClick += new ButtonPressedEventHandler(OpenCertificateManager);
			boolChoiceComboBox.CustomDisplayText += new CustomDisplayTextEventHandler(DisplayBoolChoice);
			// 
			// httpInterfaceEdit
			// 
			httpInterfaceEdit.AutoHeight = false;
			httpInterfaceEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			httpInterfaceEdit.CloseOnOuterMouseClick = false;
			httpInterfaceEdit.Name = "httpInterfaceEdit";
			httpInterfaceEdit.PopupFormMinSize = new Size(247, 271);
			httpInterfaceEdit.QueryDisplayText += new QueryDisplayTextEventHandler(OnHttpDisplayTextQuery);
			httpInterfaceEdit.QueryCloseUp += new CancelEventHandler(OnInterfacesValidating);
			httpInterfaceEdit.QueryPopUp += new CancelEventHandler(OnHttpInterfacesDropDown);
			httpInterfaceEdit.Closed += new ClosedEventHandler(OnInterfacesClosed);
			// 
			// customMimeTypeEdit
			// 
			customMimeTypeEdit.AutoHeight = false;
			customMimeTypeEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton()});
			customMimeTypeEdit.Name = "customMimeTypeEdit";
			customMimeTypeEdit.TextEditStyle = TextEditStyles.HideTextEditor;
			customMimeTypeEdit.ButtonClick += new ButtonPressedEventHandler(OpenMimeTypeForm);
			// 
			// serversEdit
			// 
			serversEdit.AutoHeight = false;
			serversEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			serversEdit.Name = "serversEdit";
			serversEdit.PopupControl = serversPopup;
			serversEdit.QueryPopUp += new CancelEventHandler(OnServerSitesDropDown);
			// 
			// serversPopup
			// 
			serversPopup.Controls.Add(serversListBox);
			serversPopup.Location = new Point(402, 135);
			serversPopup.Name = "serversPopUp";
			serversPopup.Size = new Size(140, 116);
			serversPopup.TabIndex = 5;
			// 
			// serversListBox
			// 
			serversListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			serversListBox.CheckOnClick = true;
			serversListBox.Location = new Point(3, 6);
			serversListBox.Name = "serversListBox";
			serversListBox.Size = new Size(134, 107);
			serversListBox.TabIndex = 0;
			serversListBox.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(OnServerSiteItemChecked);
			// 
			// htmlTemplateEdit
			// 
			htmlTemplateEdit.AutoHeight = false;
			htmlTemplateEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton()});
			htmlTemplateEdit.Name = "htmlTemplateEdit";
			htmlTemplateEdit.TextEditStyle = TextEditStyles.HideTextEditor;
			htmlTemplateEdit.ButtonClick += new ButtonPressedEventHandler(EditTemplate);
			htmlTemplateEdit.CustomDisplayText += new CustomDisplayTextEventHandler(OnCustomDisplayText);
			// 
			// webAppEdit
			// 
			webAppEdit.AutoHeight = false;
			webAppEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton()});
			webAppEdit.Name = "webAppEdit";
			webAppEdit.TextEditStyle = TextEditStyles.HideTextEditor;
			webAppEdit.ButtonClick += new ButtonPressedEventHandler(OpenWebAppForm);
			// 
			// pasvRedirectSecureEdit
			// 
			pasvRedirectSecureEdit.Items.AddRange(new RadioGroupItem[] {
				new RadioGroupItem(false, "FTP/FTPS"),
				new RadioGroupItem(true, "FTPS only")});
			pasvRedirectSecureEdit.Name = "pasvRedirectSecureEdit";
			// 
			// ftpsCipherPopupEdit
			// 
			ftpsCipherPopupEdit.AutoHeight = false;
			ftpsCipherPopupEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			ftpsCipherPopupEdit.Name = "ftpsCipherPopupEdit";
			// 
			// sslVersionLookUp
			// 
			sslVersionLookUp.AutoHeight = false;
			sslVersionLookUp.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			sslVersionLookUp.Columns.AddRange(new LookUpColumnInfo[] {
				new LookUpColumnInfo("Name", "Available SSL/TLS Versions")});
			sslVersionLookUp.Name = "sslVersionPopupEdit";
			sslVersionLookUp.NullText = "[Not set]";
			// 
			// httpHeaderEdit
			// 
			httpHeaderEdit.AutoHeight = false;
			httpHeaderEdit.Buttons.AddRange(new EditorButton[] {
				new EditorButton()});
			httpHeaderEdit.Name = "httpHeaderEdit";
			httpHeaderEdit.TextEditStyle = TextEditStyles.HideTextEditor;
			httpHeaderEdit.ButtonClick += new ButtonPressedEventHandler(OpenHttpHeaderForm);
			// 
			// rowName
			// 
			rowName.Name = "rowName";
			rowName.OptionsRow.AllowSize = false;
			rowName.Properties.Caption = "Site name";
			rowName.Properties.FieldName = "Name";
			rowName.Visible = false;
			// 
			// rowEnabled
			// 
			rowEnabled.Name = "rowEnabled";
			rowEnabled.OptionsRow.AllowSize = false;
			rowEnabled.Properties.Caption = "Site enabled";
			rowEnabled.Properties.FieldName = "Enabled";
			rowEnabled.Visible = false;
			// 
			// enabledServersRow
			// 
			enabledServersRow.Name = "rowServers";
			enabledServersRow.Properties.Caption = "Enabled on servers";
			enabledServersRow.Properties.FieldName = "rowServers0";
			enabledServersRow.Properties.RowEdit = serversEdit;
			enabledServersRow.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
			enabledServersRow.Visible = false;
			// 
			// catFTP
			// 
			catFTP.Appearance.BackColor = Color.FromArgb(255, 224, 192);
			catFTP.Appearance.BackColor2 = Color.FromArgb(255, 192, 128);
			catFTP.Appearance.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			catFTP.Appearance.Options.UseBackColor = true;
			catFTP.Appearance.Options.UseFont = true;
			catFTP.ChildRows.AddRange(new BaseRow[] {
				rowFTPEnabled, rowFTPSEnabled, rowFTPSImplicitEnabled, catAnonymous, catFTPAdvanced});
			catFTP.Height = 18;
			catFTP.Name = "catFTP";
			catFTP.OptionsRow.AllowSize = false;
			catFTP.Properties.Caption = "FTP / FTPS";
			// 
			// rowFTPEnabled
			// 
			rowFTPEnabled.Name = "rowFTPEnabled";
			rowFTPEnabled.OptionsRow.AllowSize = false;
			rowFTPEnabled.Properties.Caption = "FTP enabled";
			rowFTPEnabled.Properties.FieldName = "FTPEnabled";
			// 
			// rowFTPSEnabled
			// 
			rowFTPSEnabled.Name = "rowFTPSEnabled";
			rowFTPSEnabled.OptionsRow.AllowSize = false;
			rowFTPSEnabled.Properties.Caption = "FTPS explicit enabled (standard FTPS)";
			rowFTPSEnabled.Properties.FieldName = "FTPSEnabled";
			// 
			// rowFTPSImplicitEnabled
			// 
			rowFTPSImplicitEnabled.Name = "rowFTPSImplicitEnabled";
			rowFTPSImplicitEnabled.OptionsRow.AllowSize = false;
			rowFTPSImplicitEnabled.Properties.Caption = "FTPS implicit enabled (legacy FTPS)";
			rowFTPSImplicitEnabled.Properties.FieldName = "FTPSImplicitEnabled";
			// 
			// catAnonymous
			// 
			catAnonymous.Appearance.BackColor = Color.FromArgb(255, 224, 192);
			catAnonymous.Appearance.BackColor2 = Color.FromArgb(255, 192, 128);
			catAnonymous.Appearance.Options.UseBackColor = true;
			catAnonymous.ChildRows.AddRange(new BaseRow[] {
				rowAnonymousEnabled, rowAnonymousAccount, rowAnonymousMaxConnections});
			catAnonymous.Expanded = false;
			catAnonymous.Name = "catAnonymous";
			catAnonymous.OptionsRow.AllowSize = false;
			catAnonymous.Properties.Caption = "Anonymous Logins";
			// 
			// rowAnonymousEnabled
			// 
			rowAnonymousEnabled.Name = "rowAnonymousEnabled";
			rowAnonymousEnabled.OptionsRow.AllowSize = false;
			rowAnonymousEnabled.Properties.Caption = "Anonymous logins enabled";
			rowAnonymousEnabled.Properties.FieldName = "AnonymousEnabled";
			rowAnonymousEnabled.Properties.RowEdit = enabledCheck;
			// 
			// rowAnonymousAccount
			// 
			rowAnonymousAccount.Name = "rowAnonymousAccount";
			rowAnonymousAccount.OptionsRow.AllowSize = false;
			rowAnonymousAccount.Properties.Caption = "Account to use for anonymous logins";
			rowAnonymousAccount.Properties.FieldName = "AnonymousUserID";
			rowAnonymousAccount.Properties.RowEdit = anonymousUserEditor;
			rowAnonymousAccount.Visible = false;
			// 
			// rowAnonymousMaxConnections
			// 
			rowAnonymousMaxConnections.Name = "rowAnonymousMaxConnections";
			rowAnonymousMaxConnections.OptionsRow.AllowSize = false;
			rowAnonymousMaxConnections.Properties.Caption = "Max no. of anonymous connections";
			rowAnonymousMaxConnections.Properties.FieldName = "AnonymousMaxConnections";
			rowAnonymousMaxConnections.Properties.RowEdit = connectionLimitEditor;
			// 
			// catFTPAdvanced
			// 
			catFTPAdvanced.Appearance.BackColor = Color.FromArgb(255, 224, 192);
			catFTPAdvanced.Appearance.BackColor2 = Color.FromArgb(255, 192, 128);
			catFTPAdvanced.Appearance.Options.UseBackColor = true;
			catFTPAdvanced.ChildRows.AddRange(new BaseRow[] {
				rowPortFTP, rowPortFTPSImplicit, rowFTPInterfaces, rowFTPListingFormat, rowEncoding, catPassive, catFTPSSLSettings});
			catFTPAdvanced.Expanded = false;
			catFTPAdvanced.Name = "catFTPAdvanced";
			catFTPAdvanced.OptionsRow.AllowSize = false;
			catFTPAdvanced.Properties.Caption = "Advanced FTP/FTPS Settings";
			// 
			// rowPortFTP
			// 
			rowPortFTP.Height = 16;
			rowPortFTP.Name = "rowPortFTP";
			rowPortFTP.OptionsRow.AllowSize = false;
			rowPortFTP.Properties.Caption = "Port for FTP / FTPS explicit";
			rowPortFTP.Properties.FieldName = "PortFTP";
			rowPortFTP.Properties.RowEdit = portEditor;
			// 
			// rowPortFTPSImplicit
			// 
			rowPortFTPSImplicit.Name = "rowPortFTPSImplicit";
			rowPortFTPSImplicit.OptionsRow.AllowSize = false;
			rowPortFTPSImplicit.Properties.Caption = "Port to use for FTPS implicit";
			rowPortFTPSImplicit.Properties.FieldName = "PortFTPSImplicit";
			rowPortFTPSImplicit.Properties.RowEdit = portEditor;
			// 
			// rowFTPInterfaces
			// 
			rowFTPInterfaces.Name = "rowFTPInterfaces";
			rowFTPInterfaces.OptionsRow.AllowSize = false;
			rowFTPInterfaces.Properties.Caption = "Listening IP addresses";
			rowFTPInterfaces.Properties.FieldName = "Name";
			rowFTPInterfaces.Properties.RowEdit = ftpInterfaceEdit;
			// 
			// rowFTPListingFormat
			// 
			rowFTPListingFormat.Name = "rowFTPListingFormat";
			rowFTPListingFormat.OptionsRow.AllowSize = false;
			rowFTPListingFormat.Properties.Caption = "Folder listing format";
			rowFTPListingFormat.Properties.FieldName = "ListingFormatID";
			rowFTPListingFormat.Properties.RowEdit = listFormatLookUp;
			// 
			// rowEncoding
			// 
			rowEncoding.Name = "rowEncoding";
			rowEncoding.OptionsRow.AllowSize = false;
			rowEncoding.Properties.Caption = "Character set";
			rowEncoding.Properties.FieldName = "Encoding";
			rowEncoding.Properties.RowEdit = encodingLookUp;
			// 
			// catPassive
			// 
			catPassive.Appearance.BackColor = Color.FromArgb(255, 224, 192);
			catPassive.Appearance.BackColor2 = Color.FromArgb(255, 192, 128);
			catPassive.Appearance.Options.UseBackColor = true;
			catPassive.ChildRows.AddRange(new BaseRow[] {
				rowFTPPASVIP, rowPASVRedirectSecure, catPASVPortRange});
			catPassive.Expanded = false;
			catPassive.Name = "catPassive";
			catPassive.OptionsRow.AllowSize = false;
			catPassive.Properties.Caption = "Passive (PASV) Transfer Settings";
			// 
			// rowFTPPASVIP
			// 
			rowFTPPASVIP.Name = "rowFTPPASVIP";
			rowFTPPASVIP.OptionsRow.AllowSize = false;
			rowFTPPASVIP.Properties.Caption = "External IP address";
			rowFTPPASVIP.Properties.FieldName = "PASVIP";
			rowFTPPASVIP.Properties.RowEdit = pasvIpEditor;
			// 
			// rowPASVRedirectSecure
			// 
			rowPASVRedirectSecure.Name = "rowPASVRedirectSecure";
			rowPASVRedirectSecure.Properties.Caption = "Use external IP address for";
			rowPASVRedirectSecure.Properties.FieldName = "RedirectPassiveIPSecureOnly";
			rowPASVRedirectSecure.Properties.RowEdit = pasvRedirectSecureEdit;
			// 
			// catPASVPortRange
			// 
			catPASVPortRange.Appearance.BackColor = Color.FromArgb(255, 224, 192);
			catPASVPortRange.Appearance.BackColor2 = Color.FromArgb(255, 192, 128);
			catPASVPortRange.Appearance.Options.UseBackColor = true;
			catPASVPortRange.ChildRows.AddRange(new BaseRow[] {
				rowPASVPortMin, rowPASVPortMax});
			catPASVPortRange.Name = "catPASVPortRange";
			catPASVPortRange.OptionsRow.AllowSize = false;
			catPASVPortRange.Properties.Caption = "Port Range";
			// 
			// rowPASVPortMin
			// 
			rowPASVPortMin.Name = "rowPASVPortMin";
			rowPASVPortMin.OptionsRow.AllowSize = false;
			rowPASVPortMin.Properties.Caption = "Minimum port number";
			rowPASVPortMin.Properties.FieldName = "PASVPortMin";
			rowPASVPortMin.Properties.RowEdit = pasvPortMinEditor;
			// 
			// rowPASVPortMax
			// 
			rowPASVPortMax.Name = "rowPASVPortMax";
			rowPASVPortMax.OptionsRow.AllowSize = false;
			rowPASVPortMax.Properties.Caption = "Maximum port number";
			rowPASVPortMax.Properties.FieldName = "PASVPortMax";
			rowPASVPortMax.Properties.RowEdit = pasvPortMaxEditor;
			// 
			// catFTPSSLSettings
			// 
			catFTPSSLSettings.Appearance.BackColor = Color.FromArgb(255, 224, 192);
			catFTPSSLSettings.Appearance.BackColor2 = Color.FromArgb(255, 192, 128);
			catFTPSSLSettings.Appearance.Options.UseBackColor = true;
			catFTPSSLSettings.ChildRows.AddRange(new BaseRow[] {
				rowFTPSVerifyClient, sslCertificateRow, rowFTPSCipherSuites, rowFTPSMinimumSSLVersion});
			catFTPSSLSettings.Expanded = false;
			catFTPSSLSettings.Name = "catFTPSSLSettings";
			catFTPSSLSettings.OptionsRow.AllowSize = false;
			catFTPSSLSettings.Properties.Caption = "Security Settings";
			// 
			// rowFTPSVerifyClient
			// 
			rowFTPSVerifyClient.Name = "rowFTPSVerifyClient";
			rowFTPSVerifyClient.OptionsRow.AllowSize = false;
			rowFTPSVerifyClient.Properties.Caption = "Clients must supply certificates";
			rowFTPSVerifyClient.Properties.FieldName = "FTPSVerifyClient";
			rowFTPSVerifyClient.Properties.RowEdit = boolChoiceComboBox;
			// 
			// sslCertificateRow
			// 
			sslCertificateRow.Name = "rowFTPSCert";
			sslCertificateRow.OptionsRow.AllowSize = false;
			sslCertificateRow.Properties.Caption = "Server certificate (also used in HTTPS)";
			sslCertificateRow.Properties.FieldName = "SSLCertificate";
			sslCertificateRow.Properties.RowEdit = certificateButton;
			// 
			// rowFTPSCipherSuites
			// 
			rowFTPSCipherSuites.Name = "rowFTPSCipherSuites";
			rowFTPSCipherSuites.OptionsRow.AllowSize = false;
			rowFTPSCipherSuites.Properties.Caption = "Available Cipher Suites";
			rowFTPSCipherSuites.Properties.FieldName = "SSLCipherSuites";
			rowFTPSCipherSuites.Properties.RowEdit = ftpsCipherPopupEdit;
			// 
			// rowFTPSMinimumSSLVersion
			// 
			rowFTPSMinimumSSLVersion.Name = "rowFTPSMinimumSSLVersion";
			rowFTPSMinimumSSLVersion.OptionsRow.AllowSize = false;
			rowFTPSMinimumSSLVersion.Properties.Caption = "Minimum SSL Version";
			rowFTPSMinimumSSLVersion.Properties.FieldName = "MinimumSSLVersion";
			rowFTPSMinimumSSLVersion.Properties.RowEdit = sslVersionLookUp;
			// 
			// catSFTP
			// 
			catSFTP.Appearance.BackColor = Color.FromArgb(255, 255, 192);
			catSFTP.Appearance.BackColor2 = Color.Yellow;
			catSFTP.Appearance.Options.UseBackColor = true;
			catSFTP.ChildRows.AddRange(new BaseRow[] {
				rowSFTPEnabled, rowSCPEnabled, rowSSHTerminalEnabled, rowSSHForwardingEnabled, catAdvancedSFTP});
			catSFTP.Height = 18;
			catSFTP.Name = "catSFTP";
			catSFTP.OptionsRow.AllowSize = false;
			catSFTP.Properties.Caption = "SFTP";
			// 
			// rowSFTPEnabled
			// 
			rowSFTPEnabled.Name = "rowSFTPEnabled";
			rowSFTPEnabled.OptionsRow.AllowSize = false;
			rowSFTPEnabled.Properties.Caption = "SFTP enabled";
			rowSFTPEnabled.Properties.FieldName = "SFTPEnabled";
			// 
			// rowSCPEnabled
			// 
			rowSCPEnabled.Name = "rowSCPEnabled";
			rowSCPEnabled.OptionsRow.AllowSize = false;
			rowSCPEnabled.Properties.Caption = "SCP enabled";
			rowSCPEnabled.Properties.FieldName = "SCPEnabled";
			// 
			// rowSSHTerminalEnabled
			// 
			rowSSHTerminalEnabled.Name = "rowSSHTerminalEnabled";
			rowSSHTerminalEnabled.OptionsRow.AllowSize = false;
			rowSSHTerminalEnabled.Properties.Caption = "SSH terminal access enabled";
			rowSSHTerminalEnabled.Properties.FieldName = "SSHTerminalEnabled";
			// 
			// rowSSHForwardingEnabled
			// 
			rowSSHForwardingEnabled.Name = "rowSSHForwardingEnabled";
			rowSSHForwardingEnabled.Properties.Caption = "SSH forwarding enabled";
			rowSSHForwardingEnabled.Properties.FieldName = "SSHForwardingEnabled";
			// 
			// catAdvancedSFTP
			// 
			catAdvancedSFTP.Appearance.BackColor = Color.FromArgb(255, 255, 192);
			catAdvancedSFTP.Appearance.BackColor2 = Color.Yellow;
			catAdvancedSFTP.Appearance.Options.UseBackColor = true;
			catAdvancedSFTP.ChildRows.AddRange(new BaseRow[] {
				rowPortSFTP, rowSFTPInterfaces, rowFTPSAuthMethods, rowSFTPKeyPairRSA, rowSFTPKeyPairDSA, catSSHAlgorithms});
			catAdvancedSFTP.Expanded = false;
			catAdvancedSFTP.Name = "catAdvancedSFTP";
			catAdvancedSFTP.OptionsRow.AllowSize = false;
			catAdvancedSFTP.Properties.Caption = "Advanced SFTP Settings";
			// 
			// rowPortSFTP
			// 
			rowPortSFTP.Name = "rowPortSFTP";
			rowPortSFTP.OptionsRow.AllowSize = false;
			rowPortSFTP.Properties.Caption = "Port for SFTP";
			rowPortSFTP.Properties.FieldName = "PortSFTP";
			rowPortSFTP.Properties.RowEdit = portEditor;
			// 
			// rowSFTPInterfaces
			// 
			rowSFTPInterfaces.Name = "rowSFTPInterfaces";
			rowSFTPInterfaces.OptionsRow.AllowSize = false;
			rowSFTPInterfaces.Properties.Caption = "Listening IP addresses";
			rowSFTPInterfaces.Properties.FieldName = "Name";
			rowSFTPInterfaces.Properties.RowEdit = sftpInterfaceEdit;
			// 
			// rowFTPSAuthMethods
			// 
			rowFTPSAuthMethods.Name = "rowFTPSAuthMethods";
			rowFTPSAuthMethods.OptionsRow.AllowSize = false;
			rowFTPSAuthMethods.Properties.Caption = "Authentication methods";
			rowFTPSAuthMethods.Properties.FieldName = "SSHAuthTypes";
			rowFTPSAuthMethods.Properties.RowEdit = sshAuthMethodPopupEdit;
			// 
			// rowSFTPKeyPairRSA
			// 
			rowSFTPKeyPairRSA.Name = "rowSFTPKeyPairRSA";
			rowSFTPKeyPairRSA.OptionsRow.AllowSize = false;
			rowSFTPKeyPairRSA.Properties.Caption = "RSA Key";
			rowSFTPKeyPairRSA.Properties.FieldName = "SSHKeyPairRSA";
			rowSFTPKeyPairRSA.Properties.RowEdit = rsaKeyEdit;
			// 
			// rowSFTPKeyPairDSA
			// 
			rowSFTPKeyPairDSA.Name = "rowSFTPKeyPairDSA";
			rowSFTPKeyPairDSA.OptionsRow.AllowSize = false;
			rowSFTPKeyPairDSA.Properties.Caption = "DSA Key";
			rowSFTPKeyPairDSA.Properties.FieldName = "SSHKeyPairDSA";
			rowSFTPKeyPairDSA.Properties.RowEdit = dsaKeyEdit;
			// 
			// catSSHAlgorithms
			// 
			catSSHAlgorithms.Appearance.BackColor = Color.FromArgb(255, 255, 192);
			catSSHAlgorithms.Appearance.BackColor2 = Color.Yellow;
			catSSHAlgorithms.Appearance.Options.UseBackColor = true;
			catSSHAlgorithms.ChildRows.AddRange(new BaseRow[] {
				rowSFTPKeyExchange, rowSFTPCipher, rowSFTPCompression, rowSFTPMAC, rowSFTPKeyAlgorithms});
			catSSHAlgorithms.Expanded = false;
			catSSHAlgorithms.Name = "catSSHAlgorithms";
			catSSHAlgorithms.OptionsRow.AllowSize = false;
			catSSHAlgorithms.Properties.Caption = "Algorithms";
			// 
			// rowSFTPKeyExchange
			// 
			rowSFTPKeyExchange.Name = "rowSFTPKeyExchange";
			rowSFTPKeyExchange.OptionsRow.AllowSize = false;
			rowSFTPKeyExchange.Properties.Caption = "Available Key Exchange Methods";
			rowSFTPKeyExchange.Properties.FieldName = "SSHKeyExchange";
			rowSFTPKeyExchange.Properties.RowEdit = sshKexPopupEdit;
			// 
			// rowSFTPCipher
			// 
			rowSFTPCipher.Name = "rowSFTPCipher";
			rowSFTPCipher.OptionsRow.AllowSize = false;
			rowSFTPCipher.Properties.Caption = "Available Ciphers";
			rowSFTPCipher.Properties.FieldName = "SSHCipher";
			rowSFTPCipher.Properties.RowEdit = sshCipherPopupEdit;
			// 
			// rowSFTPCompression
			// 
			rowSFTPCompression.Name = "rowSFTPCompression";
			rowSFTPCompression.OptionsRow.AllowSize = false;
			rowSFTPCompression.Properties.Caption = "Compression Algorithms";
			rowSFTPCompression.Properties.FieldName = "SSHCompression";
			rowSFTPCompression.Properties.RowEdit = sshCompressionPopupEdit;
			// 
			// rowSFTPMAC
			// 
			rowSFTPMAC.Name = "rowSFTPMAC";
			rowSFTPMAC.OptionsRow.AllowSize = false;
			rowSFTPMAC.Properties.Caption = "MAC Algorithms";
			rowSFTPMAC.Properties.FieldName = "SSHMAC";
			rowSFTPMAC.Properties.RowEdit = sshMacPopupEdit;
			// 
			// rowSFTPKeyAlgorithms
			// 
			rowSFTPKeyAlgorithms.Name = "rowSFTPKeyAlgorithms";
			rowSFTPKeyAlgorithms.OptionsRow.AllowSize = false;
			rowSFTPKeyAlgorithms.Properties.Caption = "Public Key Algorithms";
			rowSFTPKeyAlgorithms.Properties.FieldName = "SSHKeyAlgorithm";
			rowSFTPKeyAlgorithms.Properties.RowEdit = sshKeyPopupEdit;
			// 
			// catHTTP
			// 
			catHTTP.Appearance.BackColor = Color.FromArgb(192, 255, 192);
			catHTTP.Appearance.BackColor2 = Color.FromArgb(128, 255, 128);
			catHTTP.Appearance.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			catHTTP.Appearance.Options.UseBackColor = true;
			catHTTP.Appearance.Options.UseFont = true;
			catHTTP.ChildRows.AddRange(new BaseRow[] {
				rowHTTPEnabled, rowHTTPSEnabled, catAnonymousHTTP, catJSS, catHTTPAdvanced});
			catHTTP.Name = "catHTTP";
			catHTTP.OptionsRow.AllowSize = false;
			catHTTP.Properties.Caption = "HTTP / HTTPS";
			// 
			// rowHTTPEnabled
			// 
			rowHTTPEnabled.Name = "rowHTTPEnabled";
			rowHTTPEnabled.OptionsRow.AllowSize = false;
			rowHTTPEnabled.Properties.Caption = "HTTP enabled";
			rowHTTPEnabled.Properties.FieldName = "HTTPEnabled";
			// 
			// rowHTTPSEnabled
			// 
			rowHTTPSEnabled.Name = "rowHTTPSEnabled";
			rowHTTPSEnabled.OptionsRow.AllowSize = false;
			rowHTTPSEnabled.Properties.Caption = "HTTPS enabled";
			rowHTTPSEnabled.Properties.FieldName = "HTTPSEnabled";
			// 
			// catAnonymousHTTP
			// 
			catAnonymousHTTP.Appearance.BackColor = Color.FromArgb(192, 255, 192);
			catAnonymousHTTP.Appearance.BackColor2 = Color.FromArgb(128, 255, 128);
			catAnonymousHTTP.Appearance.Options.UseBackColor = true;
			catAnonymousHTTP.ChildRows.AddRange(new BaseRow[] {
				rowAnonymousHTTPEnabled});
			catAnonymousHTTP.Expanded = false;
			catAnonymousHTTP.Name = "catAnonymousHTTP";
			catAnonymousHTTP.OptionsRow.AllowSize = false;
			catAnonymousHTTP.Properties.Caption = "Public Access";
			// 
			// rowAnonymousHTTPEnabled
			// 
			rowAnonymousHTTPEnabled.Name = "rowAnonymousHTTPEnabled";
			rowAnonymousHTTPEnabled.OptionsRow.AllowSize = false;
			rowAnonymousHTTPEnabled.Properties.Caption = "Public HTTP access enabled";
			rowAnonymousHTTPEnabled.Properties.FieldName = "AnonymousHTTPEnabled";
			// 
			// catJSS
			// 
			catJSS.Appearance.BackColor = Color.FromArgb(192, 255, 192);
			catJSS.Appearance.BackColor2 = Color.FromArgb(128, 255, 128);
			catJSS.Appearance.Options.UseBackColor = true;
			catJSS.ChildRows.AddRange(new BaseRow[] {
				rowJSSEnabled});
			catJSS.Expanded = false;
			catJSS.Name = "catJSS";
			catJSS.OptionsRow.AllowSize = false;
			catJSS.Properties.Caption = "Server-side Javascript (JSS)";
			// 
			// rowJSSEnabled
			// 
			rowJSSEnabled.Name = "rowJSSEnabled";
			rowJSSEnabled.OptionsRow.AllowSize = false;
			rowJSSEnabled.Properties.Caption = "JSS enabled";
			rowJSSEnabled.Properties.FieldName = "JSSEnabled";
			// 
			// catHTTPAdvanced
			// 
			catHTTPAdvanced.Appearance.BackColor = Color.FromArgb(192, 255, 192);
			catHTTPAdvanced.Appearance.BackColor2 = Color.FromArgb(128, 255, 128);
			catHTTPAdvanced.Appearance.Options.UseBackColor = true;
			catHTTPAdvanced.ChildRows.AddRange(new BaseRow[] {
				rowPortHTTP, rowPortHTTPS, rowHTTPInterfaces, rowBasicAuthentication, webAppsRow,
				htmlListingRow, rowErrorTemplate, httpHeadersRow, rowCustomMimeTypes, catHTTPSSLSettings});
			catHTTPAdvanced.Expanded = false;
			catHTTPAdvanced.Name = "catHTTPAdvanced";
			catHTTPAdvanced.OptionsRow.AllowSize = false;
			catHTTPAdvanced.Properties.Caption = "Advanced HTTP/HTTPS Settings";
			// 
			// rowPortHTTP
			// 
			rowPortHTTP.Name = "rowPortHTTP";
			rowPortHTTP.OptionsRow.AllowSize = false;
			rowPortHTTP.Properties.Caption = "Port for HTTP";
			rowPortHTTP.Properties.FieldName = "PortHTTP";
			rowPortHTTP.Properties.RowEdit = portEditor;
			// 
			// rowPortHTTPS
			// 
			rowPortHTTPS.Name = "rowPortHTTPS";
			rowPortHTTPS.OptionsRow.AllowSize = false;
			rowPortHTTPS.Properties.Caption = "Port for HTTPS";
			rowPortHTTPS.Properties.FieldName = "PortHTTPS";
			rowPortHTTPS.Properties.RowEdit = portEditor;
			// 
			// rowHTTPInterfaces
			// 
			rowHTTPInterfaces.Name = "rowHTTPInterfaces";
			rowHTTPInterfaces.OptionsRow.AllowSize = false;
			rowHTTPInterfaces.Properties.Caption = "Listening IP addresses";
			rowHTTPInterfaces.Properties.FieldName = "Name";
			rowHTTPInterfaces.Properties.RowEdit = httpInterfaceEdit;
			// 
			// rowBasicAuthentication
			// 
			rowBasicAuthentication.Name = "rowBasicAuthentication";
			rowBasicAuthentication.Properties.Caption = "Use browser-based logins";
			rowBasicAuthentication.Properties.FieldName = "HTTPBasicAuth";
			// 
			// webAppsRow
			// 
			webAppsRow.Name = "rowWebFeatures";
			webAppsRow.Properties.Caption = "Web features";
			webAppsRow.Properties.FieldName = "rowWebApps0";
			webAppsRow.Properties.RowEdit = webAppEdit;
			webAppsRow.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
			// 
			// htmlListingRow
			// 
			htmlListingRow.Name = "rowListingTemplate";
			htmlListingRow.Properties.Caption = "Listing template";
			htmlListingRow.Properties.FieldName = "HTMLListingTemplate";
			htmlListingRow.Properties.RowEdit = htmlTemplateEdit;
			// 
			// rowErrorTemplate
			// 
			rowErrorTemplate.Name = "rowErrorTemplate";
			rowErrorTemplate.Properties.Caption = "Error template";
			rowErrorTemplate.Properties.FieldName = "HTMLErrorTemplate";
			rowErrorTemplate.Properties.RowEdit = htmlTemplateEdit;
			// 
			// httpHeadersRow
			// 
			httpHeadersRow.Name = "rowHttpHeaders";
			httpHeadersRow.Properties.Caption = "Custom headers";
			httpHeadersRow.Properties.FieldName = "rowHttpHeaders0";
			httpHeadersRow.Properties.RowEdit = httpHeaderEdit;
			httpHeadersRow.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
			// 
			// rowCustomMimeTypes
			// 
			rowCustomMimeTypes.Name = "rowCustomMimeTypes";
			rowCustomMimeTypes.Properties.Caption = "Custom MIME types";
			rowCustomMimeTypes.Properties.FieldName = "rowCustomMimeTypes0";
			rowCustomMimeTypes.Properties.RowEdit = customMimeTypeEdit;
			rowCustomMimeTypes.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
			// 
			// catHTTPSSLSettings
			// 
			catHTTPSSLSettings.Appearance.BackColor = Color.FromArgb(192, 255, 192);
			catHTTPSSLSettings.Appearance.BackColor2 = Color.FromArgb(128, 255, 128);
			catHTTPSSLSettings.Appearance.Options.UseBackColor = true;
			catHTTPSSLSettings.ChildRows.AddRange(new BaseRow[] {
				rowHTTPSCert, rowHTTPSCipherSuites, rowHTTPMinimumSSLVersion});
			catHTTPSSLSettings.Expanded = false;
			catHTTPSSLSettings.Name = "catHTTPSSLSettings";
			catHTTPSSLSettings.OptionsRow.AllowSize = false;
			catHTTPSSLSettings.Properties.Caption = "Security Settings (also used in FTPS)";
			// 
			// rowHTTPSCert
			// 
			rowHTTPSCert.Name = "rowHTTPSCert";
			rowHTTPSCert.OptionsRow.AllowSize = false;
			rowHTTPSCert.Properties.Caption = "Server certificate";
			rowHTTPSCert.Properties.FieldName = "SSLCertificate";
			rowHTTPSCert.Properties.RowEdit = certificateButton;
			// 
			// rowHTTPSCipherSuites
			// 
			rowHTTPSCipherSuites.Name = "rowHTTPSCipherSuites";
			rowHTTPSCipherSuites.OptionsRow.AllowSize = false;
			rowHTTPSCipherSuites.Properties.Caption = "Available Cipher Suites";
			rowHTTPSCipherSuites.Properties.FieldName = "SSLCipherSuites";
			rowHTTPSCipherSuites.Properties.RowEdit = ftpsCipherPopupEdit;
			// 
			// rowHTTPMinimumSSLVersion
			// 
			rowHTTPMinimumSSLVersion.Name = "rowHTTPMinimumSSLVersion";
			rowHTTPMinimumSSLVersion.OptionsRow.AllowSize = false;
			rowHTTPMinimumSSLVersion.Properties.Caption = "Minimum SSL Version";
			rowHTTPMinimumSSLVersion.Properties.FieldName = "MinimumSSLVersion";
			rowHTTPMinimumSSLVersion.Properties.RowEdit = sslVersionLookUp;
			// 
			// catFileSharing
			// 
			catFileSharing.ChildRows.AddRange(new BaseRow[] {
				sharingEnabledRow});
			catFileSharing.Name = "catFileSharing";
			catFileSharing.Properties.Caption = "File-Sharing";
			// 
			// sharingEnabledRow
			// 
			sharingEnabledRow.Name = "rowSharingEnabled";
			sharingEnabledRow.Properties.Caption = "Enabled";
			sharingEnabledRow.Properties.FieldName = "SharingEnabled";
			// 
			// catFileSystem
			// 
			catFileSystem.ChildRows.AddRange(new BaseRow[] {
				readOnlyPermissionRow, rowShowHiddenFiles, rowBackslashPathSep, rowFilenameFilters, catArchiveNavigation});
			catFileSystem.Expanded = false;
			catFileSystem.Name = "catFileSystem";
			catFileSystem.Properties.Caption = "File System Settings";
			// 
			// readOnlyPermissionRow
			// 
			readOnlyPermissionRow.Name = "rowReadOnly";
			readOnlyPermissionRow.Properties.Caption = "Read-only";
			readOnlyPermissionRow.Properties.FieldName = "rowReadOnly0";
			readOnlyPermissionRow.Properties.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
			// 
			// rowShowHiddenFiles
			// 
			rowShowHiddenFiles.Name = "rowShowHiddenFiles";
			rowShowHiddenFiles.Properties.Caption = "Show hidden files/folders";
			rowShowHiddenFiles.Properties.FieldName = "ShowHiddenFiles";
			// 
			// rowBackslashPathSep
			// 
			rowBackslashPathSep.Name = "rowBackslashPathSep";
			rowBackslashPathSep.Properties.Caption = "Allow backslash separators";
			rowBackslashPathSep.Properties.FieldName = "BackslashPathSep";
			// 
			// rowFilenameFilters
			// 
			rowFilenameFilters.Name = "rowFilenameFilters";
			rowFilenameFilters.OptionsRow.AllowSize = false;
			rowFilenameFilters.Properties.Caption = "Filename blocking filters";
			rowFilenameFilters.Properties.FieldName = "FilenameFilter";
			rowFilenameFilters.Properties.RowEdit = filenameFiltersEdit;
			// 
			// catArchiveNavigation
			// 
			catArchiveNavigation.ChildRows.AddRange(new BaseRow[] {
				rowArchiveNavEnabled, rowArchiveNavSuffix});
			catArchiveNavigation.Name = "catArchiveNavigation";
			catArchiveNavigation.Properties.Caption = "ZIP-File Navigation";
			// 
			// rowArchiveNavEnabled
			// 
			rowArchiveNavEnabled.Name = "rowArchiveNavEnabled";
			rowArchiveNavEnabled.Properties.Caption = "Enabled";
			rowArchiveNavEnabled.Properties.FieldName = "ArchiveNavEnabled";
			// 
			// rowArchiveNavSuffix
			// 
			rowArchiveNavSuffix.Name = "rowArchiveNavSuffix";
			rowArchiveNavSuffix.Properties.Caption = "ZIP-folder extension";
			rowArchiveNavSuffix.Properties.FieldName = "ArchiveNavSuffix";
			// 
			// catIPFiltering
			// 
			catIPFiltering.ChildRows.AddRange(new BaseRow[] {
				rowIPFilter, catAutoBanning});
			catIPFiltering.Expanded = false;
			catIPFiltering.Name = "catIPFiltering";
			catIPFiltering.OptionsRow.AllowSize = false;
			catIPFiltering.Properties.Caption = "IP Filtering and Auto-Banning";
			// 
			// rowIPFilter
			// 
			rowIPFilter.Name = "rowIPFilter";
			rowIPFilter.OptionsRow.AllowSize = false;
			rowIPFilter.Properties.Caption = "IP filtering";
			rowIPFilter.Properties.FieldName = "IPFilterID";
			rowIPFilter.Properties.RowEdit = ipFilterEdit;
			// 
			// catAutoBanning
			// 
			catAutoBanning.ChildRows.AddRange(new BaseRow[] {
				rowAutoBanTriggerCount, rowAutoBanTriggerPeriod, rowAutoBanDuration});
			catAutoBanning.Expanded = false;
			catAutoBanning.Name = "catAutoBanning";
			catAutoBanning.OptionsRow.AllowSize = false;
			catAutoBanning.Properties.Caption = "Auto-Banning";
			// 
			// rowAutoBanTriggerCount
			// 
			rowAutoBanTriggerCount.Name = "rowAutoBanTriggerCount";
			rowAutoBanTriggerCount.OptionsRow.AllowSize = false;
			rowAutoBanTriggerCount.Properties.Caption = "Number of failures allowed in period";
			rowAutoBanTriggerCount.Properties.FieldName = "AutoBanTriggerCount";
			rowAutoBanTriggerCount.Properties.RowEdit = connectionLimitEditor;
			// 
			// rowAutoBanTriggerPeriod
			// 
			rowAutoBanTriggerPeriod.Name = "rowAutoBanTriggerPeriod";
			rowAutoBanTriggerPeriod.OptionsRow.AllowSize = false;
			rowAutoBanTriggerPeriod.Properties.Caption = "Failure counting period (seconds)";
			rowAutoBanTriggerPeriod.Properties.FieldName = "AutoBanTriggerPeriod";
			rowAutoBanTriggerPeriod.Properties.RowEdit = timeoutEditor;
			// 
			// rowAutoBanDuration
			// 
			rowAutoBanDuration.Name = "rowAutoBanDuration";
			rowAutoBanDuration.OptionsRow.AllowSize = false;
			rowAutoBanDuration.Properties.Caption = "Duration of ban (seconds)";
			rowAutoBanDuration.Properties.FieldName = "AutoBanDuration";
			rowAutoBanDuration.Properties.RowEdit = timeoutEditor;
			// 
			// catLimits
			// 
			catLimits.ChildRows.AddRange(new BaseRow[] {
				rowTimeoutHTTP, rowTimeoutLogin, rowTimeoutStalled, rowTimeoutIdle, rowTimeoutPassiveWait,
				rowMaxLoginAttempts, rowMaxConnections, rowMaxConnectionsHTTP, rowMaxConnectionsPerUser});
			catLimits.Expanded = false;
			catLimits.Name = "catLimits";
			catLimits.OptionsRow.AllowSize = false;
			catLimits.Properties.Caption = "Limits and Timeouts";
			// 
			// rowTimeoutHTTP
			// 
			rowTimeoutHTTP.Name = "rowTimeoutHTTP";
			rowTimeoutHTTP.OptionsRow.AllowSize = false;
			rowTimeoutHTTP.Properties.Caption = "Timeout for HTTP Sessions (seconds)";
			rowTimeoutHTTP.Properties.FieldName = "TimeoutHTTP";
			rowTimeoutHTTP.Properties.RowEdit = timeoutEditor;
			// 
			// rowTimeoutLogin
			// 
			rowTimeoutLogin.Name = "rowTimeoutLogin";
			rowTimeoutLogin.OptionsRow.AllowSize = false;
			rowTimeoutLogin.Properties.Caption = "Timeout for logging in (seconds)";
			rowTimeoutLogin.Properties.FieldName = "TimeoutLogin";
			rowTimeoutLogin.Properties.RowEdit = timeoutEditor;
			// 
			// rowTimeoutStalled
			// 
			rowTimeoutStalled.Name = "rowTimeoutStalled";
			rowTimeoutStalled.OptionsRow.AllowSize = false;
			rowTimeoutStalled.Properties.Caption = "Timeout for stalled transfers (seconds)";
			rowTimeoutStalled.Properties.FieldName = "TimeoutStalled";
			rowTimeoutStalled.Properties.RowEdit = timeoutEditor;
			// 
			// rowTimeoutIdle
			// 
			rowTimeoutIdle.Name = "rowTimeoutIdle";
			rowTimeoutIdle.OptionsRow.AllowSize = false;
			rowTimeoutIdle.Properties.Caption = "Timeout for idle sessions (seconds)";
			rowTimeoutIdle.Properties.FieldName = "TimeoutIdle";
			rowTimeoutIdle.Properties.RowEdit = timeoutEditor;
			// 
			// rowTimeoutPassiveWait
			// 
			rowTimeoutPassiveWait.Name = "rowTimeoutPassiveWait";
			rowTimeoutPassiveWait.OptionsRow.AllowSize = false;
			rowTimeoutPassiveWait.Properties.Caption = "Timeout for PASV wait (seconds)";
			rowTimeoutPassiveWait.Properties.FieldName = "TimeoutPassiveWait";
			rowTimeoutPassiveWait.Properties.RowEdit = timeoutEditor;
			// 
			// rowMaxLoginAttempts
			// 
			rowMaxLoginAttempts.Name = "rowMaxLoginAttempts";
			rowMaxLoginAttempts.OptionsRow.AllowSize = false;
			rowMaxLoginAttempts.Properties.Caption = "Max. allow login attempts";
			rowMaxLoginAttempts.Properties.FieldName = "MaxLoginAttempts";
			rowMaxLoginAttempts.Properties.RowEdit = connectionLimitEditor;
			// 
			// rowMaxConnections
			// 
			rowMaxConnections.Name = "rowMaxConnections";
			rowMaxConnections.OptionsRow.AllowSize = false;
			rowMaxConnections.Properties.Caption = "Max. non-HTTP connections to site";
			rowMaxConnections.Properties.FieldName = "MaxConnections";
			rowMaxConnections.Properties.RowEdit = connectionLimitEditor;
			// 
			// rowMaxConnectionsHTTP
			// 
			rowMaxConnectionsHTTP.Name = "rowMaxConnectionsHTTP";
			rowMaxConnectionsHTTP.OptionsRow.AllowSize = false;
			rowMaxConnectionsHTTP.Properties.Caption = "Max. HTTP connections to site";
			rowMaxConnectionsHTTP.Properties.FieldName = "MaxConnectionsHTTP";
			rowMaxConnectionsHTTP.Properties.RowEdit = connectionLimitEditor;
			// 
			// rowMaxConnectionsPerUser
			// 
			rowMaxConnectionsPerUser.Name = "rowMaxConnectionsPerUser";
			rowMaxConnectionsPerUser.Properties.Caption = "Max. connections per user";
			rowMaxConnectionsPerUser.Properties.FieldName = "MaxConnectionsPerUser";
			rowMaxConnectionsPerUser.Properties.RowEdit = connectionLimitEditor;
			// 
			// catText
			// 
			catText.ChildRows.AddRange(new BaseRow[] {
				rowWelcomeMessage, rowHideProductVersion, rowDefaultCulture});
			catText.Expanded = false;
			catText.Name = "catText";
			catText.OptionsRow.AllowSize = false;
			catText.Properties.Caption = "Messages";
			// 
			// rowWelcomeMessage
			// 
			rowWelcomeMessage.Height = 39;
			rowWelcomeMessage.Name = "rowWelcomeMessage";
			rowWelcomeMessage.Properties.Caption = "Welcome message";
			rowWelcomeMessage.Properties.FieldName = "WelcomeMessage";
			rowWelcomeMessage.Properties.RowEdit = commentMemo;
			// 
			// rowHideProductVersion
			// 
			rowHideProductVersion.Name = "rowHideProductVersion";
			rowHideProductVersion.OptionsRow.AllowSize = false;
			rowHideProductVersion.Properties.Caption = "Hide server product details";
			rowHideProductVersion.Properties.FieldName = "HideProductVersion";
			// 
			// rowDefaultCulture
			// 
			rowDefaultCulture.Name = "rowDefaultCulture";
			rowDefaultCulture.OptionsRow.AllowSize = false;
			rowDefaultCulture.Properties.Caption = "Site language";
			rowDefaultCulture.Properties.FieldName = "DefaultCulture";
			rowDefaultCulture.Visible = false;
			// 
			// catTimestamp
			// 
			catTimestamp.ChildRows.AddRange(new BaseRow[] {
				rowCreatedTime, rowModifiedTime});
			catTimestamp.Name = "catTimestamp";
			catTimestamp.OptionsRow.AllowSize = false;
			catTimestamp.Properties.Caption = "Timestamps";
			catTimestamp.Visible = false;
			// 
			// rowCreatedTime
			// 
			rowCreatedTime.Name = "rowCreatedTime";
			rowCreatedTime.OptionsRow.AllowSize = false;
			rowCreatedTime.Properties.Caption = "Created";
			rowCreatedTime.Properties.FieldName = "CreatedTime";
			// 
			// rowModifiedTime
			// 
			rowModifiedTime.Name = "rowModifiedTime";
			rowModifiedTime.OptionsRow.AllowSize = false;
			rowModifiedTime.Properties.Caption = "Last modified";
			rowModifiedTime.Properties.FieldName = "ModifiedTime";
			// 
			// gridContextMenu
			// 
			gridContextMenu.Items.AddRange(new ToolStripItem[] {
				genKeyMenuItem, importKeyMenuItem, toolStripSeparator1, exportKeyOpenSSHMenuItem,
				exportKeySECSHMenuItem, showKeyFingerprintMenuItem, exportPrivateKeySECSHMenuItem});
			gridContextMenu.Name = "keyExportMenu";
			gridContextMenu.ShowImageMargin = false;
			gridContextMenu.Size = new Size(245, 142);
			// 
			// genKeyMenuItem
			// 
			genKeyMenuItem.Name = "genKeyMenuItem";
			genKeyMenuItem.Size = new Size(244, 22);
			genKeyMenuItem.Text = "Generate new private key";
			genKeyMenuItem.Click += new EventHandler(GenerateHostKey);
			// 
			// importKeyMenuItem
			// 
			importKeyMenuItem.Name = "importKeyMenuItem";
			importKeyMenuItem.Size = new Size(244, 22);
			importKeyMenuItem.Text = "Import private key";
			importKeyMenuItem.Click += new EventHandler(ImportServerPrivateKey);
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new Size(241, 6);
			// 
			// exportKeyOpenSSHMenuItem
			// 
			exportKeyOpenSSHMenuItem.Name = "exportKeyOpenSSHMenuItem";
			exportKeyOpenSSHMenuItem.Size = new Size(244, 22);
			exportKeyOpenSSHMenuItem.Text = "Export public key in OpenSSH format";
			exportKeyOpenSSHMenuItem.Click += new EventHandler(SaveOpenSshKey);
			// 
			// exportKeySECSHMenuItem
			// 
			exportKeySECSHMenuItem.Name = "exportKeySECSHMenuItem";
			exportKeySECSHMenuItem.Size = new Size(244, 22);
			exportKeySECSHMenuItem.Text = "Export public key in SECSH format";
			exportKeySECSHMenuItem.Click += new EventHandler(SaveSecshKey);
			// 
			// showKeyFingerprintMenuItem
			// 
			showKeyFingerprintMenuItem.Name = "showKeyFingerprintMenuItem";
			showKeyFingerprintMenuItem.Size = new Size(244, 22);
			showKeyFingerprintMenuItem.Text = "Show public key fingerprint";
			showKeyFingerprintMenuItem.Click += new EventHandler(ShowPublicKeyFingerprint);
			// 
			// exportPrivateKeySECSHMenuItem
			// 
			exportPrivateKeySECSHMenuItem.Name = "exportPrivateKeySECSHMenuItem";
			exportPrivateKeySECSHMenuItem.Size = new Size(244, 22);
			exportPrivateKeySECSHMenuItem.Text = "Export private key in SECSH format";
			exportPrivateKeySECSHMenuItem.Click += new EventHandler(SaveSecshPrivateKey);
			// 
			// saveFileDialog
			// 
			saveFileDialog.Filter = "All Files (*.*)|*.*";
			saveFileDialog.Title = "Export Server Key";
			// 
			// keyFileDialog
			// 
			keyFileDialog.Filter = "All Files (*.*)|*.*";
			keyFileDialog.Title = "Import Server Private Key";
			// 
			// rowSFTPAuthTypes
			// 
			rowSFTPAuthTypes.Name = "rowSFTPAuthTypes";
			// 
			// compactLabel
			// 
			compactLabel.Dock = DockStyle.Top;
			compactLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			compactLabel.Location = new Point(0, 0);
			compactLabel.Name = "title";
			compactLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			compactLabel.Size = new Size(720, 22);
			compactLabel.TabIndex = 27;
			compactLabel.Text = "Site Properties%SiteName%:";
			compactLabel.TextAlign = ContentAlignment.BottomLeft;
			// 
			// SiteConfigControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(optionPopup);
			Controls.Add(settingsGrid);
			Controls.Add(compactLabel);
			Controls.Add(serversPopup);
			Controls.Add(interfacePopup);
			Name = "SiteConfigControl";
			Size = new Size(720, 471);
			ViewInitializing += new EventHandler(OnNoOp);
			ViewOpening += new CancelEventHandler(OnConfigLoading);
			ViewRefreshing += new EventHandler(OnDataSourceChanged);
			InterfaceSwitched += new InterfaceSwitchedEventHandler(OnInterfaceSwitched);
			Load += new EventHandler(OnGridShown);
			((ISupportInitialize)settingsGrid).EndInit();
			((ISupportInitialize)siteBindingSource).EndInit();
			((ISupportInitialize)anonymousUserEditor).EndInit();
			((ISupportInitialize)webAppBindingSource).EndInit();
			((ISupportInitialize)enabledCheck).EndInit();
			((ISupportInitialize)certificateButton).EndInit();
			((ISupportInitialize)certPasswordEdit).EndInit();
			((ISupportInitialize)pasvIpEditor).EndInit();
			((ISupportInitialize)portEditor).EndInit();
			((ISupportInitialize)pasvPortMinEditor).EndInit();
			((ISupportInitialize)pasvPortMaxEditor).EndInit();
			((ISupportInitialize)connectionLimitEditor).EndInit();
			((ISupportInitialize)timeoutEditor).EndInit();
			((ISupportInitialize)listFormatLookUp).EndInit();
			((ISupportInitialize)encodingLookUp).EndInit();
			((ISupportInitialize)encodingBindingSource).EndInit();
			((ISupportInitialize)commentMemo).EndInit();
			((ISupportInitialize)sshKexPopupEdit).EndInit();
			((ISupportInitialize)sshCipherPopupEdit).EndInit();
			((ISupportInitialize)sshCompressionPopupEdit).EndInit();
			((ISupportInitialize)sshMacPopupEdit).EndInit();
			((ISupportInitialize)sshKeyPopupEdit).EndInit();
			((ISupportInitialize)optionPopup).EndInit();
			optionPopup.ResumeLayout(false);
			((ISupportInitialize)optionCheckedList).EndInit();
			defaultPanel.ResumeLayout(false);
			defaultPanel.PerformLayout();
			((ISupportInitialize)rsaKeyEdit).EndInit();
			((ISupportInitialize)dsaKeyEdit).EndInit();
			((ISupportInitialize)sshAuthMethodPopupEdit).EndInit();
			((ISupportInitialize)ftpInterfaceEdit).EndInit();
			((ISupportInitialize)interfacePopup).EndInit();
			interfacePopup.ResumeLayout(false);
			((ISupportInitialize)sftpInterfaceEdit).EndInit();
			((ISupportInitialize)filenameFiltersEdit).EndInit();
			((ISupportInitialize)ipFilterEdit).EndInit();
			((ISupportInitialize)boolChoiceComboBox).EndInit();
			((ISupportInitialize)httpInterfaceEdit).EndInit();
			((ISupportInitialize)customMimeTypeEdit).EndInit();
			((ISupportInitialize)serversEdit).EndInit();
			((ISupportInitialize)serversPopup).EndInit();
			serversPopup.ResumeLayout(false);
			((ISupportInitialize)serversListBox).EndInit();
			((ISupportInitialize)htmlTemplateEdit).EndInit();
			((ISupportInitialize)webAppEdit).EndInit();
			((ISupportInitialize)pasvRedirectSecureEdit).EndInit();
			((ISupportInitialize)ftpsCipherPopupEdit).EndInit();
			((ISupportInitialize)sslVersionLookUp).EndInit();
			((ISupportInitialize)httpHeaderEdit).EndInit();
			gridContextMenu.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
