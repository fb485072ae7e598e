/*
 * Runs the manager's extension editor. On the left is a grid of plug-in rows bound to the server
 * configuration. On the right are a tab for JavaScript (JSS) extensions, a tab for .NET extensions
 * and a placeholder tab for when no row is current. When the grid's current row changes,
 * plugInBindingSource_CurrentChanged picks the tab, rebuilds the Code snippet menu, loads the
 * script text and starts an asynchronous activation-status query. A script lives either in the
 * row's Configuration column or in a server file named by ConfigurationPath; file scripts are
 * edited through per-plug-in ItemWithPath editors from SourceCodeManager. Path changes are saved
 * to the configuration before the file is opened or written, and are rolled back if that save
 * fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using FastColoredTextBoxNS;
using SessionState;
using ViewGroups;
using FtpFolderBrowser;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension
{
	/// <summary>
	/// Defines the plugin view.
	/// </summary>
	public class PlugInView : ViewBase
	{
		/// <summary>
		/// Code snippets keyed by PlugInTypeID. Types without an entry get no Code menu (see
		/// LoadJSSPlugIn).
		/// </summary>
		private static Dictionary<int, List<CodeSnippet>> snippets;
		private Logger log = Logger.GetLogger("PlugInView");
		/// <summary>
		/// Written on a worker thread by LoadPlugIn and read on the GUI thread by LoadPlugIn's GUI
		/// step and status_Click. It describes whichever plug-in was loaded last. Null means that
		/// plug-in has no load information, which status_Click reports as never activated.
		/// </summary>
		private PlugInLoadInfo loadInfo;
		/// <summary>
		/// Set only by plugInBindingSource_CurrentChanged, and null while the grid has no current
		/// row. The file and save handlers read it without a null check. They are reached from the
		/// JSS tab, which CurrentChanged replaces with noExtTab when the row is null.
		/// </summary>
		private ConfigDataSet.PlugInRow selectedPlugIn;
		/// <summary>
		/// Set while LoadSourceCode or ShowMessage replaces the editor text. codeEdit_TextChanged
		/// then ignores that text rather than writing it back into the row or the file editor.
		/// </summary>
		private bool isReplacingCodeText;
		/// <summary>
		/// One open file editor per plug-in ID. Entries survive selection changes, so unsaved edits
		/// to a file-based script are not lost when another extension is selected. Close an entry
		/// through SourceCodeManager.Close with OnSourceCodeChange before removing it.
		/// </summary>
		private Dictionary<Guid, ItemWithPath> sourceCodeEditors =
			new Dictionary<Guid, ItemWithPath>();
		/// <summary>
		/// Holds the name the row had when it became current. An emptied name reverts to this
		/// value. It is not refreshed after a successful rename, so clearing the name later
		/// restores the name from selection time, not the latest one.
		/// </summary>
		private string oldName;
		/// <summary>
		/// Re-entrancy guard between codeEdit_TextChanged and jssConfiguration_TextChanged. Each
		/// copies text into the other through the bound Configuration column, and without it they
		/// would keep calling each other.
		/// </summary>
		private bool updatingSourceCode;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Source for the grid and for every bound box on both tabs. Its Position is the selected
		/// extension, and its Filter decides whether system extensions are listed.
		/// </summary>
		private System.Windows.Forms.BindingSource plugInBindingSource;
		private DevExpress.XtraGrid.GridControl plugInGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView plugInGridView;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		/// <summary>
		/// Feeds plugInTypeLookUpEdit with the type rows, filtered and sorted again in the
		/// constructor once the real configuration is attached.
		/// </summary>
		private System.Windows.Forms.BindingSource plugInTypeBindingSource;
		private System.Windows.Forms.SplitContainer mainSplit;
		/// <summary>
		/// Fills the lower pane of mainSplit. InterfaceSwitched collapses that pane when the base
		/// view reports the help browser hidden.
		/// </summary>
		private EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser helpBrowser;
		private System.Windows.Forms.SplitContainer plugInSplit;
		/// <summary>
		/// Holds the JSS, .NET and no-extension pages. The page shown also decides which status
		/// link LoadPlugIn updates.
		/// </summary>
		private DevExpress.XtraTab.XtraTabControl tabControl;
		private DevExpress.XtraTab.XtraTabPage dotNetExtTab;
		private DevExpress.XtraTab.XtraTabPage jssExtTab;
		private DevExpress.XtraTab.XtraTabPage noExtTab;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit plugInTypeLookUpEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit configEdit;
		private DevExpress.XtraEditors.SimpleButton dotNetAssemblyBrowse;
		/// <summary>
		/// Bound to EditorClassName. Each edit is committed at once through
		/// dotNetName_EditValueChanged.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit dotNetEditorClass;
		private DevExpress.XtraEditors.TextEdit dotNetClass;
		/// <summary>
		/// Bound to AssemblyPath but read-only, so it changes only through the browse buttons and
		/// ChooseAssemblyAndClass.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit dotnetAssemblyPath;
		/// <summary>
		/// Bound to the same Configuration column as the hidden jssConfiguration box. For .NET
		/// extensions the column is free text, edited directly.
		/// </summary>
		private DevExpress.XtraEditors.MemoEdit dotNetConfiguration;
		private DevExpress.XtraEditors.TextEdit dotNetName;
		/// <summary>
		/// Name box of the JSS tab, bound to Name. Like dotNetName, it is checked by
		/// typeName_Validating.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit name;
		/// <summary>
		/// One editor shared by all JSS extensions. LoadSourceCode swaps its text whenever the
		/// selection or the storage location changes.
		/// </summary>
		private FastColoredTextBoxNS.FastColoredTextBox codeEdit;
		private DevExpress.XtraEditors.PanelControl jssSourcePanel;
		private System.Windows.Forms.MenuStrip jssSourceCodeMenu;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink addPlugIn;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink removePlugIn;
		/// <summary>
		/// Popup shown by the Add extension link, holding the JSS and .NET submenus that the
		/// constructor fills from the type rows.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem addJssExtMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addDotNetExtMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem collapseSelectedBlockToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem increaseIndentSiftTabToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem decreaseIndentTabToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem commentSelectedLinesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem uncommentSelectedLinesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem goBackwardCtrlToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem goForwardCtrlShiftToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem autoIndentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem macroToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem startStopMacroRecordingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem executeMacroToolStripMenuItem;
		/// <summary>
		/// Opens the server message window. It is enabled only while the log channel has entries
		/// (see LogChannel_Cleared).
		/// </summary>
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink jssShowLogging;
		/// <summary>
		/// Read-only type box on the JSS tab. It is not bound; CurrentChanged writes the type name
		/// into it.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit type;
		/// <summary>
		/// Rebuilt on every JSS selection from the static snippets table. It is hidden for types
		/// without snippets.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem codeToolStripMenuItem;
		/// <summary>
		/// Image list shared by jssActivationStatus and dotNetStatus. LoadPlugIn chooses an index
		/// from it.
		/// </summary>
		private System.Windows.Forms.ImageList loadingImages;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink jssActivationStatus;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink dotNetStatus;
		/// <summary>
		/// Submenu for moving the script to a new storage location, either the configuration or a
		/// server file.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem saveToMenuItem;
		/// <summary>
		/// Submenu for loading the script from a server file instead of the configuration.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem openFromMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openFromFileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveInConfigMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveInFileMenuItem;
		private System.Windows.Forms.StatusStrip fileStatusBar;
		/// <summary>
		/// Reports where the script is stored, for example "Stored in server configuration" or
		/// "Stored in" followed by the file path.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel statusMessageLabel;
		/// <summary>
		/// Shows open and save failures in red. Most code paths clear it before acting.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel errorMessageLabel;
		private DevExpress.XtraEditors.TextEdit dotNetType;
		/// <summary>
		/// Hidden text box bound to Configuration. It exists so that changes to the row's script
		/// raise jssConfiguration_TextChanged.
		/// </summary>
		private System.Windows.Forms.TextBox jssConfiguration;
		/// <summary>
		/// Shown only for file-system scripts. It shares EditFolderType with dotNetFolderType.
		/// </summary>
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink jssFolderType;
		private EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink dotNetFolderType;
		/// <summary>
		/// Hidden by the constructor, which keeps showSystem out of reach and the system filter in
		/// place.
		/// </summary>
		private System.Windows.Forms.Panel systemPanel;
		private DevExpress.XtraEditors.CheckEdit showSystem;
		private System.Windows.Forms.Panel addRemovePanel;
		/// <summary>
		/// Shares dotNetClassBrowse_Click with dotNetAssemblyBrowse, so either button picks the
		/// assembly and the class together.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton dotNetClassBrowse;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label jssPlugInNameLabel;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;

		/// <summary>
		/// Builds the snippet table once per process. LoadJSSPlugIn reads it on every JSS
		/// selection. Types 1 and 7 get no entry, so the Code menu is hidden for them.
		/// </summary>
		static PlugInView()
		{
			snippets = new Dictionary<int, List<CodeSnippet>>();

			// Key 3 matches the authenticator script type in AddNewJSSPlugIn. "&" marks the menu
			// mnemonic.
			snippets[3] = new List<CodeSnippet>();
			// Each CodeSnippet pairs a menu label with template text. The verbatim strings begin
			// with a line break, so an inserted template starts on a new line below the caret.
			snippets[3].Add(new CodeSnippet("&Simple authentication",
@"
// Use simple authentication when the password, password-hash or public key are known
// by the authenticator.
//
// Returns authentication information for the user with the given user-name.
// The second argument, userInfo, has the following fields:
//   userName - the user-name being presented by the client
//   siteName - the name of the site that the client is connecting to
//   remoteEndPoint - object with two fields, ip and port.
//   session - object containing information about the session (see documentation)
// The function may either return the password-hash or an object containing any 
// of the following fields:
//   password - the password of the user
//   passwordHash - the password hash (either MD5 or SHA)
//   passwordSalt - the salt of the password hash
//   homeDirectory - home directory to be used (Windows path)
//   groups - list of groups that the user is to be a member of
//   dsaPublicKey - an DSA key (in any common format)
//   dsaPublicKeys - an array of DSA keys if there are more than one
//   rsaPublicKey - an RSA key (in any common format)
//   rsaPublicKeys - an array of RSA keys if there are more than one
//   mustChangePassword - force the user to change their password (SSH only)
function loadUserInfo(userName, userInfo) {
}
"));
			// Second template for key 3. Snippets appear in the Code menu in the order they are
			// added to the list.
			snippets[3].Add(new CodeSnippet("&Advanced authentication",
@"
// Use advanced authentication when the password or password hash are unknown by the 
// authenticator; usually when authentication is being handled by an external system.
//
// Indicates whether or not the given user-name is valid.  If true is returned
// the CompleteFTP won't allow other authenticators to try to authenticate this user.
// The second argument, userInfo, has the following fields:
//   userName - the user-name being presented by the client
//   siteName - the name of the site that the client is connecting to
//   remoteEndPoint - object with two fields, ip and port.
//   session - object containing information about the session (see documentation)
function checkUserName(userName, userInfo) {
	return false;
}

// Authenticates the client.  This method will only be called if checkUserName return true.
// The third argument, authInfo, has the following fields.
//   userName - the user-name being presented by the client
//   password - the password being presented by the client
//   siteName - the name of the site that the client is connecting to
//   remoteEndPoint - object with two fields, ip and port.
//   session - object containing information about the session (see documentation)
//   authenticationMethod - authentication method being used - either 'Password' or 'PublicKey'
//   keyAlgorithm - the key algorithm - either 'DSA' or 'RSA'
// This method may return either a boolean or an object containing the following fields:
//   isCorrectPassword - indicates whether or not the password is correct (only used if
//                       authenticationMethod is 'Password')
//   isValidKey - indicates whether or not the public key is correct (only used if
//                authenticationMethod is 'PublicKey')
//   homeDirectory - home directory to be used (Windows path)
//   mustChangePassword - indicates whether or not the user will be forced to change their 
//                        password (SFTP/SCP only)
// The methods isValidDSAKey(key) and isValidRSAKey(key) may be used to check keys.  The
// argument must be a public key in a common format.
function authenticate(userName, password, authInfo) {
	return false;
}
"));

			// Key 2 matches the trigger script type.
			snippets[2] = new List<CodeSnippet>();
			// The trigger script type has a single template, so its Code menu holds one item.
			snippets[2].Add(new CodeSnippet("Handle event",
@"
// Handle the event.  The argument, eventInfo, has the following fields:
//  eventType - one of 'LogIn', 'LogOut', 'ChangeDirectory', 'UploadFile', 'DownloadFile', 'MoveFile', 
//              'DeleteFile', 'CreateFolder', 'DeleteFolder', 'MoveFolder', 'Timer'
//  succeeded - true if the operation succeeded
//  path - Path of file or folder (if any)
//  oldPath - Path of file or folder in MoveFile; null otherwise
//  exception - Error message if succeeded is falsel null otherwise
//  bytesTransferred - Number of bytes transferred, if any; 0 otherwise
//  session - Session information (see documentation)
function handleEvent(eventInfo) {
}
"));

			// Key 0 matches the file-system script type.
			snippets[0] = new List<CodeSnippet>();
			// Key 0 has the most templates, one per group of file-system functions. Every function
			// body except getBaseType forwards to base, so behaviour is inherited until the
			// template is edited.
			snippets[0].Add(new CodeSnippet("Folder &listing",
@"
// Return a directory listing as an array of objects.  The objects may have the following fields:
//   name - string,
//   isFolder - boolean,
//   length - number (optional),
//   modifiedTime - Date  (optional),
//   createdTime - Date  (optional),
function getFileInfos(path, session, node) {
	return base.getFileInfos();
}
"));
			snippets[0].Add(new CodeSnippet("File &reading",
@"
// Read the file at the given path.  Return one of the following:
//   { file: 'path-of-file' }, 
//   { text: 'text-content' } or
//   { base64: 'base64-encoded-bytes' }
function read(path, session, node) {
	return base.read();
}

// Release any used resources at the end of a read operation (optional)
function onReadEnd(path, session, node) {
	return base.onReadEnd();
}
"));
			snippets[0].Add(new CodeSnippet("File &writing",
@"
// Instructs CompleteFTP what to do with the file that's being written.  Return one of the following:
//   { type: 'file', path: 'path-of-file' },
//   { type: 'text' } or
//   { type: 'base64' }
// If type is 'text' or 'base64' are returned then the content will be passed to the write function once 
// the content has been streamed to the server.
function onWriteBegin(path, session, node) {
	return base.onWriteBegin();
}

// Called when a file has finished streaming to the server.  
// If the onWriteBegin method specified the type as 'text' then the second argument, data, is the 
// text and the third argument, length, is the number of characters.  If the type is 'base64' then
// data is base64-encoded bytes and length is the number of bytes prior to encoding.  If the type
// is 'file' then data is null and length is the size of the file.
function write(path, data, length, session, node) {
	base.write();
}
"));
			snippets[0].Add(new CodeSnippet("File &attributes",
@"
// Indicate whether or not the file-length is known (only used for HTTP requests)
function isFileLengthKnown(path, session, node) {
	return base.isFileLengthKnown();
}

// Return the file-length in bytes of the file at the given path.  If this method is not provided 
// then getFileInfos is called to get the file-length.
function getFileLength(path, session, node) {
	return base.getFileLength();
}

// Return the time when the file at the given path was last modified.  If this method is not 
// provided then getFileInfos is called to get the timestamp.
function getModifiedTime(path, session, node) {
	return base.getModifiedTime();
}

// Return the time when the file at the given path was created.
function setModifiedTime(path, session, node) {
	base.setModifiedTime();
}

// Return a string that canonically defines the given virtual file-system path from the point of 
// view of this adapter (e.g. a Windows adapter returns the Windows path)
function getAdapterFilePath(path, session, node) {
	return base.getAdapterFilePath();
}
"));
			// The doubled quotes inside the verbatim string put "windows" in the inserted script,
			// quoted.
			snippets[0].Add(new CodeSnippet("&Inheritance",
@"
// Return the type of file-system adapter to inherit functionality from
function getBaseType() {
	return ""windows"";
}

// Return the Windows path of the file/folder at the given virtual file-system path.
function getWindowsPath(path, session, node) {
	return base.getWindowsPath();
}
"));
			snippets[0].Add(new CodeSnippet("&Existence/deletion/creation",
@"
// Indicate whether or not a file exists
function fileExists(path, session, node) {
	return base.fileExists();
}

// Delete the file at the given path
function deleteFile(path, session, node) {
	base.deleteFile();
}

// Indicate whether or not a file exists
function directoryExists(path, session, node) {
	return base.directoryExists();
}

// Delete the directory at the given path
function deleteDirectory(path, session, node) {
	base.deleteDirectory();
}

// Create a directory at the given path
function createDirectory(path, session, node) {
	base.createDirectory();
}
"));
			// Last group for key 0. Move and copy take two paths and two nodes, unlike the
			// single-path templates above.
			snippets[0].Add(new CodeSnippet("Rename/&move/copy",
@"
// Move/rename the file at fromPath to toPath
function moveFile(fromPath, toPath, session, fromNode, toNode) {
	base.moveFile();
}

// Copy the file at fromPath to toPath
function copyFile(fromPath, toPath, session, fromNode, toNode) {
	base.copyFile();
}
"));
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PlugInView()
		{
			// Must run first, because it creates every control field used below.
			InitializeComponent();
			// Tab headers are hidden; plugInBindingSource_CurrentChanged switches pages in code.
			tabControl.ShowTabHeader = DefaultBoolean.False;
			// Hides the image column on the add popup and on each editor submenu, whose items
			// carry no images.
			contextMenuStrip.ShowImageMargin = false;
			((ToolStripDropDownMenu) addJssExtMenuItem.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu) addDotNetExtMenuItem.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu) fileToolStripMenuItem.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu) editToolStripMenuItem.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu) searchToolStripMenuItem.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu) macroToolStripMenuItem.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu) openFromMenuItem.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu) saveToMenuItem.DropDown).ShowImageMargin = false;
			// Without a server link the add menus stay empty and no log or stop events are
			// subscribed.
			if (AppState.ServerLink != null)
			{
				// The sources get the configuration and their tables again, then filter and sort:
				// Mono drops a member named against the designer's type and refuses a sort before
				// the columns exist.
				this.plugInTypeBindingSource.DataSource = null;
				this.plugInTypeBindingSource.DataMember = "PlugInType";
				this.plugInTypeBindingSource.DataSource = AppState.ServerLink.GetConfig();
				// The filter and sort from the designer are reapplied, because resetting
				// DataSource on the previous line came first.
				this.plugInTypeBindingSource.Filter = "PlugInTypeID<>4";
				this.plugInTypeBindingSource.Sort = "Name";
				this.plugInBindingSource.DataSource = null;
				this.plugInBindingSource.DataMember = "PlugIn";
				this.plugInBindingSource.DataSource = AppState.ServerLink.GetConfig();
				// Starts with system extensions hidden, matching the unchecked showSystem box.
				this.plugInBindingSource.Filter = "NOT System";
				this.plugInBindingSource.Sort = "Name";
				// Builds both Add submenus from the configuration's type rows. Each item keeps its
				// row in Tag, and the add handlers read the row from there.
				foreach (ConfigDataSet.PlugInTypeRow pRow in
					AppState.ServerLink.GetConfig().PlugInType)
				{
					// Only these types are offered as JavaScript extensions.
					if (pRow.PlugInTypeID == 3
						|| pRow.PlugInTypeID == 0
						|| pRow.PlugInTypeID == 1
						|| pRow.PlugInTypeID == 2
						|| pRow.PlugInTypeID == 7)
					{
						// The menu text is the type row's Name, and the same name reappears in the
						// new extension's default name.
						ToolStripItem item = this.addJssExtMenuItem.DropDownItems.Add(pRow.Name);
						item.Click += AddNewJSSPlugIn;
						item.Tag = pRow;
					}
					// Type 4 is left out, as in the "PlugInTypeID<>4" filter on
					// plugInTypeBindingSource.
					if (pRow.PlugInTypeID != 4)
					{
						// Worked example: type 3 gets an item in both submenus, type 4 in neither,
						// and type 5 only in the .NET submenu.
						ToolStripItem item = this.addDotNetExtMenuItem.DropDownItems.Add(pRow.Name);
						item.Click += AddNewNETPlugIn;
						item.Tag = pRow;
					}
				}
				// Enables the Show log link only while the log has entries.
				AppState.ServerLink.LogChannel.StartSendingEvents(LogChannel_Cleared);
				// ServerStopped only clears the error label of the script editor.
				AppState.ServerLink.Stopped += ServerStopped;
			}
			// Clears the designer's placeholder texts.
			this.errorMessageLabel.Text = this.statusMessageLabel.Text = "";

			// Keeps the system-extension toggle hidden, so the "NOT System" filter stays in force.
			this.systemPanel.Visible = false;
		}

		/// <summary>
		/// Null when no plug-in is selected or no file editor is open for it. The setter
		/// dereferences selectedPlugIn, so a plug-in must be selected. Setting null only forgets
		/// the editor; callers close it first.
		/// </summary>
		private ItemWithPath SelectedSourceCodeEditor
		{
			// Looks up by the current row's ID, so changing the selection changes the result
			// without touching the dictionary.
			get
			{
				if (this.selectedPlugIn == null
					|| !this.sourceCodeEditors.ContainsKey(this.selectedPlugIn.PlugInID))
				{
					return null;
				} 
				else
				{
					return this.sourceCodeEditors[this.selectedPlugIn.PlugInID];
				}
			}
			set
			{
				if (value != null)
				{
					// Overwrites any entry for the same ID without closing it. Callers close the
					// previous editor first, as SaveCodeToFile does through
					// UnregisterVariableListener.
					this.sourceCodeEditors[selectedPlugIn.PlugInID] = value;
				}
				else
				{
					this.sourceCodeEditors.Remove(selectedPlugIn.PlugInID);
				}
			}
		}

		private void InterfaceSwitched(object sender, 
			InterfaceSwitchedEventArgs e)
		{
			// The help pane is collapsed when the base view reports the help browser hidden.
			this.mainSplit.Panel2Collapsed = !e.ShowHelpBrowser;
		}
		
		/// <summary>
		/// Handle the ViewOpening event.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">Empty event arguments.</param>
		private void ViewOpening(object sender, CancelEventArgs e)
		{
			
		}
		
		/// <summary>
		/// Handle the ViewRefreshing event.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">Empty event arguments.</param>
		private void ViewRefreshing(object sender, EventArgs e)
		{
			// Refreshing re-queries the activation status only.
			if (this.selectedPlugIn != null)
			{
				// The status link changes only when the worker step finishes, and the link is
				// chosen from the tab shown at this moment.
				this.LoadPlugIn(this.selectedPlugIn);
			}
		}

		/// <summary>
		/// Called when the add plug-in button is clicked.
		/// </summary>
		private void addPlugIn_Click(object sender, System.EventArgs e)
		{
			// Opens the menu at the link's right edge, halfway down.
			this.contextMenuStrip.Show(this.addPlugIn, 
				this.addPlugIn.Width, this.addPlugIn.Height / 2);
		}

		/// <summary>
		/// Handle the adding of a new JavaScript plug-in.
		/// </summary>
		/// <param name="sender2">Sender of the event.</param>
		/// <param name="e2">Event arguments.</param>
		private void AddNewJSSPlugIn(object sender2, EventArgs e2)
		{
			// Cancel abandons the add; any other answer goes ahead.
			if (!AppState.ServerLink.GetConfig().HasChanges()
				|| EnterpriseDT.Util.MsgBox.Ask(this, 
					"Your configuration changes must be saved.", 
					"Save Changes?", 
					System.Windows.Forms.MessageBoxButtons.OKCancel) 
				!= DialogResult.Cancel)
			{
				// The Tag set in the constructor gives the type row behind the clicked menu item.
				ConfigDataSet.PlugInTypeRow pRow = 
					(ConfigDataSet.PlugInTypeRow) ((ToolStripItem) sender2).Tag;
				// NewPlugInRow creates a detached row. The grid shows nothing until AddPlugInRow
				// below.
				ConfigDataSet.PlugInRow plugIn = 
					AppState.ServerLink.GetConfig().PlugIn.NewPlugInRow();
				plugIn.PlugInID = Guid.NewGuid();
				plugIn.PlugInTypeID = pRow.PlugInTypeID;
				// The prefix is "JSS ", the type name and a space. The resulting name also becomes
				// the folder-type name for type 0.
				string name = ConfigDataSet.GetNewName(
					AppState.ServerLink.GetConfig().PlugIn, "Name", 
					"JSS " + pRow.Name + " ");
				plugIn.Name = name;

				// Only file-system scripts (type 0) get a folder type. It is named after the
				// extension and can have children.
				ConfigDataSet.NodeTypeRow node = null;
				bool enableAuthenticator = false;
				// The JSS submenu offers only types 0, 1, 2, 3 and 7, so every type that can
				// arrive here has a case. Each case sets the script host class that the row names.
				switch (pRow.PlugInTypeID)
				{
					case 0:
						plugIn.ClassName = 
							"EnterpriseDT.Net.FtpServer.Extensions.Javascript.FileSystemScript";
						node = AppState.ServerLink.GetConfig().NodeType.NewNodeTypeRow();
						node.NodeTypeID = Guid.NewGuid();
						node.Name = name;
						node.PlugInRow = plugIn;
						node.CanHaveChildren = true;
						break;
					case 1:
						plugIn.ClassName = 
							"EnterpriseDT.Net.FtpServer.Extensions.Javascript.CustomCommandScript";
						break;
					case 2:
						plugIn.ClassName = 
							"EnterpriseDT.Net.FtpServer.Extensions.Javascript.TriggerScript";
						break;
					case 3:
						plugIn.ClassName = 
							"EnterpriseDT.Net.FtpServer.Extensions.Javascript.AuthenticatorScript";

						// The question is asked before any row is added. Authenticator rows are
						// created only after the plug-in row exists.
						string msg = "Would you like to enable this authenticator immediately?" +
							"\n\nYou can also do this later by clicking General user " +
							"settings in the Users panel.";
						if (EnterpriseDT.Util.MsgBox.Ask(this, msg, "Enable Authenticator"))
						{
							enableAuthenticator = true;
						}
						break;
					case 7:
						plugIn.ClassName = 
							"EnterpriseDT.Net.FtpServer.Extensions.Javascript.IPFilterScript";
						break;
				}

				// The same MinimumEdition value is written for new .NET extensions in
				// AddNewNETPlugIn.
				plugIn.MinimumEdition = 3;

				// The plug-in row is added before the folder-type and authenticator rows that
				// reference it.
				AppState.ServerLink.GetConfig().PlugIn.AddPlugInRow(plugIn);
				// node is non-null only for type 0. It references plugIn, which was added just
				// above.
				if (node != null)
				{
					AppState.ServerLink.GetConfig().NodeType.AddNodeTypeRow(node);
				}

				// enableAuthenticator is true only for type 3 after a yes answer.
				if (enableAuthenticator)
				{
					// One authenticator row per non-system site, each tied to the extension user.
					foreach (ConfigDataSet.SiteRow sRow in 
						AppState.ServerLink.GetConfig().Site.Rows)
					{
						if (!sRow.System)
						{
							// The extension user is looked up once per non-system site, and its
							// row is passed to each authenticator row.
							ConfigDataSet.UserRow extUserRow = 
								AppState.ServerLink.GetConfig().User.FindByUserID(
									SystemGuids.ExtensionUser);
							// The new plug-in row and the site row are passed as references, and
							// both timestamp arguments get the current local time.
							AppState.ServerLink.GetConfig().Authenticator.AddAuthenticatorRow(
								plugIn, sRow, extUserRow, null, DateTime.Now, DateTime.Now, 
								true, null);
						}
					}
				}

				// Selecting the new row raises CurrentChanged, which loads it into the editor.
				plugInBindingSource.Position = 
					this.plugInBindingSource.Find("PlugInID", plugIn.PlugInID);
			}
		}

		/// <summary>
		/// Handle the adding of a new .NET plug-in.
		/// </summary>
		/// <param name="sender2">Sender of the event.</param>
		/// <param name="e2">Event arguments.</param>
		private void AddNewNETPlugIn(object sender2, EventArgs e2)
		{
			// The type row comes from the clicked item's Tag, as in the JSS add path.
			ConfigDataSet.PlugInTypeRow pRow = 
				(ConfigDataSet.PlugInTypeRow) ((ToolStripItem) sender2).Tag;
			string assemblyPath;
			string className;
			// Cancelling at any step (file, class list or dialog) adds nothing.
			if (!ChooseAssemblyAndClass(pRow, out assemblyPath, out className))
			{
				return;
			}

			// The row is created only after an assembly and class were chosen, so a cancelled
			// choice leaves no trace.
			ConfigDataSet.PlugInRow plugIn = 
				AppState.ServerLink.GetConfig().PlugIn.NewPlugInRow();
			plugIn.PlugInID = Guid.NewGuid();
			// Unlike the JSS path, the prefix is just the type name and a space, with no "JSS " in
			// front.
			plugIn.Name = ConfigDataSet.GetNewName(
				AppState.ServerLink.GetConfig().PlugIn, 
				"Name", 
				pRow.Name + " ");
			plugIn.PlugInTypeID = pRow.PlugInTypeID;
			plugIn.AssemblyPath = assemblyPath;
			plugIn.ClassName = className;
			plugIn.MinimumEdition = 3;
			// Added before the folder-type row, which references it through PlugInRow.
			AppState.ServerLink.GetConfig().PlugIn.AddPlugInRow(plugIn);

			// File-system .NET extensions also get a folder type, as in the JavaScript path.
			if (pRow.PlugInTypeID == 0)
			{
				ConfigDataSet.NodeTypeRow node = null;
				node = AppState.ServerLink.GetConfig().NodeType.NewNodeTypeRow();
				node.NodeTypeID = Guid.NewGuid();
				node.Name = plugIn.Name;
				node.PlugInRow = plugIn;
				node.CanHaveChildren = true;
				AppState.ServerLink.GetConfig().NodeType.AddNodeTypeRow(node);
			}

			// Selecting the new row raises CurrentChanged, which shows the .NET tab for it.
			plugInBindingSource.Position = 
				this.plugInBindingSource.Find("PlugInID", plugIn.PlugInID);
		}

		/// <summary>
		/// Choose an assembly and class.
		/// </summary>
		/// <param name="pRow">The plug-in row being edited.</param>
		/// <param name="assemblyPath">The path of the assembly</param>
		/// <param name="className">The name of the class.</param>
		/// <returns>True if the user clicked the okay button; false otherwise.</returns>
		private bool ChooseAssemblyAndClass(ConfigDataSet.PlugInTypeRow pRow, 
			out string assemblyPath, out string className)
		{
			// className stays null on every false return.
			className = null;
			// Opens the server file chooser limited to dll files. A file inside the extensions
			// directory comes back as a relative path.
			assemblyPath = this.SelectFile(null, "Select .NET Assembly", false, "dll");
			if (assemblyPath == null)
			{
				return false;
			}

			// The type ID is sent with the path, so the list offered depends on the extension
			// type.
			string[] classes = AppState.ServerLink.GetPlugInClassesInAssembly(
				assemblyPath, pRow.PlugInTypeID);
			// A null list aborts the add; an empty array shows an empty list.
			if (classes == null)
			{
				return false;
			}

			// The list form shows each class name as an item.
			ListSelectionForm form = new ListSelectionForm();
			// Widened to make room for namespace-qualified class names.
			form.Width *= 2;
			form.Title = "Select the class of the extension";
			foreach (string c in classes)
			{
				form.Items.Add(c);
			}
			// Anything but OK counts as a cancel and returns false with className still null.
			if (form.ShowDialog(this) != DialogResult.OK)
			{
				return false;
			}
			// The chosen item's Label is the class name exactly as the server listed it.
			className = form.SelectedItem.Label;
			return true;
		}

		/// <summary>
		/// Remove a plug-in.
		/// </summary>
		private void removePlugIn_Click(object sender, System.EventArgs e)
		{
			// Assumes a current row; removePlugIn is disabled when nothing is selected.
			ConfigDataSet.PlugInRow pRow = CompositeView.GetCurrentRow<ConfigDataSet.PlugInRow>(
				this.plugInBindingSource);

			// A file-system extension cannot be removed while any folder uses one of its folder
			// types.
			if (pRow.PlugInTypeID == 0)
			{
				// Set once any folder type of the extension has at least one folder.
				bool foundFolders = false;
				// Checks every folder type. One folder on any of them blocks removal.
				foreach (ConfigDataSet.NodeTypeRow nRow in pRow.GetNodeTypeRows())
				{
					if (nRow.GetNodeRows().Length > 0)
					{
						foundFolders = true;
						break;
					}
				}
				if (foundFolders)
				{
					EnterpriseDT.Util.MsgBox.Show(this, 
						"There are folders that use this extension.  Please delete these" 
							+ " before deleting this extension.", 
						"Extension is in use", 
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
			}

			// The ID is read before PromptAndDelete, because ADO.NET throws when the columns of a
			// deleted row are read.
			Guid plugInId = pRow.PlugInID;
			ItemWithPath sourceCodeEditor;
			// The editor is looked up before deletion for the same reason; it is closed only if
			// the user confirmed.
			this.sourceCodeEditors.TryGetValue(plugInId, out sourceCodeEditor);
			// The editor is closed only if the user confirmed the deletion.
			if (this.PromptAndDelete(this.plugInBindingSource, "Extension")
				&& sourceCodeEditor != null)
			{
				// Closed with the same handler that Open or Create registered, then forgotten, so
				// no notifications arrive for the deleted plug-in.
				AppState.ServerLink.SourceCodeManager.Close(
					sourceCodeEditor, this.OnSourceCodeChange);
				this.sourceCodeEditors.Remove(plugInId);
			}
		}

		/// <summary>
		/// Called when the selected plug-in changes.
		/// </summary>
		private void plugInBindingSource_CurrentChanged(object sender, System.EventArgs e)
		{
			// Null when the filtered list is empty or has no current position.
			ConfigDataSet.PlugInRow pRow = CompositeView.GetCurrentRow<ConfigDataSet.PlugInRow>(
				this.plugInBindingSource);
			// Repeated CurrentChanged events for the same row would otherwise reload the code and
			// reset the editor.
			if (pRow == this.selectedPlugIn)
			{
				return;
			}

			// Assigned before the tab loads, because LoadJSSPlugIn, LoadPlugInCode and the
			// SelectedSourceCodeEditor property all read it.
			this.selectedPlugIn = pRow;
			// Remove is enabled exactly when a row is current, which removePlugIn_Click relies on.
			this.removePlugIn.Enabled = this.selectedPlugIn != null;

			if (this.selectedPlugIn != null)
			{
				// Both read-only type boxes get the type name because neither is bound to the grid
				// source.
				this.dotNetType.EditValue = this.type.EditValue = this.selectedPlugIn.PlugInTypeRow.Name;

				if (this.selectedPlugIn.IsJss)
				{
					this.tabControl.SelectedTabPage = this.jssExtTab;
					// Rebuilds the Code menu for this type, then LoadPlugInCode fills the editor
					// from the configuration or from a file.
					this.LoadJSSPlugIn(this.selectedPlugIn);
					this.LoadPlugInCode();
					// The folder-type link is shown only for type 0, the file-system script type.
					this.jssFolderType.Visible = pRow.PlugInTypeID == 0;
				}
				else
				{
					this.tabControl.SelectedTabPage = this.dotNetExtTab;
					// The .NET tab shows the folder-type link under the same type-0 rule as the
					// JSS tab.
					this.dotNetFolderType.Visible = pRow.PlugInTypeID == 0;
				}

				// Called after the tab is selected, because LoadPlugIn chooses the status link
				// from the selected tab.
				this.LoadPlugIn(this.selectedPlugIn);

				// Remembered so typeName_Validating can restore it when the name is cleared.
				this.oldName = 
					ViewBase.GetCurrentRow<ConfigDataSet.PlugInRow>(this.plugInBindingSource).Name;
			}
			else
			{
				// Only the page changes. Editors and dictionary entries for other plug-ins stay
				// open.
				this.tabControl.SelectedTabPage = this.noExtTab;
			}
		}

		/// <summary>
		/// Load the plug-in.
		/// </summary>
		/// <param name="pRow">The row of the plug-in to be loaded.</param>
		private void LoadPlugIn(ConfigDataSet.PlugInRow pRow)
		{
			// The link is chosen on the GUI thread before the worker runs, based on the tab
			// selected by the caller.
			ImageLink status = (this.tabControl.SelectedTabPage == this.dotNetExtTab 
				? this.dotNetStatus : this.jssActivationStatus);
			// A two-step sequence: the server call runs on a worker thread, then the link is
			// updated on the GUI thread. pRow and status are captured here, so a later selection
			// does not change which row is queried.
			AsyncRunner.NewSequence()
				.OnWorkerThread(delegate(Sequence s)
				{
					// Runs on a worker thread. The field is then read on the GUI thread, here and
					// in status_Click; null means the extension has not been activated.
					this.loadInfo = 
						AppState.ServerLink.GetPlugInLoadInfo(pRow.PlugInID);
				})
				.OnGuiThread(delegate(Sequence s)
				{
					// Example: load info with ErrorMessage set gives "Errors while activating" and
					// image 2. Null load info gives "Not yet activated" and image 0.
					string caption;
					int imageIndex;
					// Image indexes follow loadingImages: 0 information, 1 accept, 2 exclamation.
					if (this.loadInfo == null)
					{
						caption = "Not yet activated";
						imageIndex = 0;
					} 
					else if (this.loadInfo.ErrorMessage != null)
					{
						caption = "Errors while activating";
						imageIndex = 2;
					} 
					else
					{
						caption = "Activated successfully";
						imageIndex = 1;
					}
					// Caption and image are assigned only when they differ, so a refresh that
					// finds no change leaves the link untouched.
					if (status.Caption != caption)
					{
						status.Caption = caption;
					}
					if (status.ImageIndex != imageIndex)
					{
						status.ImageIndex = imageIndex;
					}
				})
				.Execute();
		}
		
		/// <summary>
		/// Called when the status is clicked.
		/// </summary>
		private void status_Click(object sender, System.EventArgs e)
		{
			// Uses the load info from the most recent LoadPlugIn run, which CurrentChanged and
			// ViewRefreshing start for the current row.
			if (this.loadInfo != null)
			{
				// Builds the message as up to three labelled sections: the time, the source and,
				// if present, the error.
				StringBuilder message = new StringBuilder();
				message.AppendFormat("Activated at:\n  {0}\n", this.loadInfo.LoadTime);
				string path;
				if (this.selectedPlugIn.IsJss)
				{
					// For scripts, shows the file path or "server configuration"; for .NET
					// extensions, the assembly path the server loaded.
					path = (! this.selectedPlugIn.IsConfigurationPathNull()
						? this.selectedPlugIn.ConfigurationPath
						: "server configuration");
				} 
				else
				{
					// For .NET extensions, the path comes from the server's load info, not from
					// the row's AssemblyPath.
					path = this.loadInfo.AssemblyPath;
				}
				message.AppendFormat("Loaded from:\n  {0}\n", path);
				if (this.loadInfo.ErrorMessage != null)
				{
					message.AppendFormat("Error while activating:\n  {0}\n", 
						this.loadInfo.ErrorMessage);
				}
				EnterpriseDT.Util.MsgBox.Show(this,
					message.ToString(),
					"Extension Activation Information",
					MessageBoxIcon.Information);
			}
			else
			{
				// Shown whenever loadInfo is null, including while the first status query is still
				// running.
				string message = "No attempts have been made to activate this" 
					+ " extension.";
				// Read from the binding source, not from selectedPlugIn; after CurrentChanged both
				// are the same row.
				ConfigDataSet.PlugInRow pRow = CompositeView.GetCurrentRow<ConfigDataSet.PlugInRow>(
					this.plugInBindingSource);
				// Extra activation hints are given only for file-system (0) and authenticator (3)
				// types.
				switch (pRow.PlugInTypeID)
				{
					case 0:
						message += "\n\n" 
							+ "File-system extensions are activated when a user tries to access a " 
							+ "\n folder of the type that uses the extension.";
						break;
					case 3:
						message += "\n\n" 
							+ "Authentication extensions are activated when a user tries to log in," 
							+ "\nbut only if the authenticator is enabled and no other authenticator has" 
							+ "\nhandled the request.";
						break;
				}
				// A single information box; nothing in the row changes.
				EnterpriseDT.Util.MsgBox.Show(this,
					message,
					"Extension Activation Information",
					MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Reopen the script stored in the server configuration.
		/// </summary>
		private void jssNewLine_Click(object sender, System.EventArgs e)
		{
			this.RevertToConfigBasedCode();
		}

		/// <summary>
		/// Called when the JSS open file menu item is clicked.
		/// </summary>
		private void openFromFileMenuItem_Click(object sender, EventArgs e)
		{
			// Starts the chooser at the current script file, or at the extensions directory when
			// the script lives in the configuration.
			string path = (this.selectedPlugIn.IsConfigurationPathNull()
				? null : this.selectedPlugIn.ConfigurationPath);
			// Open mode: no overwrite prompt, and only files with the jss extension are offered.
			path = this.SelectFile(path, "Select a JSS file", false, "jss");
			if (path == null)
			{
				return;
			}

			// The one-argument overload saves the path to the configuration before the file is
			// opened.
			this.ChangeToFileBasedSource(path);
		}

		/// <summary>
		/// Save the JSS source where it is currently stored.
		/// </summary>
		private void jssTempStorage_Click(object sender, EventArgs e)
		{
			// Save writes to wherever the script lives now: the file when ConfigurationPath is
			// set, otherwise the server configuration.
			if (! this.selectedPlugIn.IsConfigurationPathNull())
			{
				this.SaveCodeToFile();
			}
			else
			{
				this.StoreCodeInConfiguration();
			}
		}

		/// <summary>
		/// Called when the store in configuration menu item is clicked.
		/// </summary>
		private void saveInConfigMenuItem_Click(object sender, EventArgs e)
		{
			// Moves the script into the configuration even if it was stored in a file, and clears
			// the path.
			this.StoreCodeInConfiguration();
		}

		/// <summary>
		/// Called when the save in file menu item is clicked.
		/// </summary>
		private void saveInFileMenuItem_Click(object sender, EventArgs e)
		{
			string path = (this.selectedPlugIn.IsConfigurationPathNull()
				? null : this.selectedPlugIn.ConfigurationPath);
			// Save mode turns on overwrite confirmation in the chooser.
			path = this.SelectFile(path, "Select a JSS file", true, "jss");
			if (path == null)
			{
				return;
			}

			// A path equal to the current one only writes the file. Any other path is saved to the
			// configuration first.
			this.StoreCodeInFile(path);
		}

		/// <summary>
		/// Load the JSS extension properties.
		/// </summary>
		/// <param name="pRow">The row of the extension being loaded.</param>
		private void LoadJSSPlugIn(ConfigDataSet.PlugInRow pRow)
		{
			// Cleared first so items from the previous selection don't accumulate.
			this.codeToolStripMenuItem.DropDownItems.Clear();
			// Types without snippets get a hidden Code menu rather than an empty one.
			if (snippets.ContainsKey(pRow.PlugInTypeID))
			{
				this.codeToolStripMenuItem.Visible = true;
				foreach (CodeSnippet snippet in snippets[pRow.PlugInTypeID])
				{
					// Copied to a local so each click handler captures its own snippet. Older C#
					// compilers shared one foreach variable across iterations.
					CodeSnippet itemSnippet = snippet;
					// The menu item shows the snippet's label, including any "&" mnemonic.
					ToolStripMenuItem tItem 
						= new ToolStripMenuItem(itemSnippet.Label);
					tItem.Click += delegate(object sender2, EventArgs e2)
					{
						// InsertText puts the template at the caret as a normal edit, so
						// codeEdit_TextChanged stores it like typed text.
						this.codeEdit.InsertText(itemSnippet.Code);
					};
					// The items are owned by the menu and are dropped by the Clear call on the
					// next JSS selection.
					this.codeToolStripMenuItem.DropDownItems.Add(tItem);
				}
			} 
			else
			{
				// Types 1 and 7, and any type not in the table, end up here.
				this.codeToolStripMenuItem.Visible = false;
			}
		}

		/// <summary>
		/// Called when the find menu item is clicked.
		/// </summary>
		private void findToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// These Edit, Search and Macro handlers pass straight through to the
			// FastColoredTextBox commands.
			this.codeEdit.ShowFindDialog();
		}

		/// <summary>
		/// Called when the replace menu item is clicked.
		/// </summary>
		private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.codeEdit.ShowReplaceDialog();
		}

		/// <summary>
		/// Called when the collapse selected block menu item is selected.
		/// </summary>
		private void collapseSelectedBlockToolStripMenuItem_Click(
			object sender, EventArgs e)
		{
			// Passes the line numbers of the selection's start and end positions.
			this.codeEdit.CollapseBlock(
				this.codeEdit.Selection.Start.iLine, 
				this.codeEdit.Selection.End.iLine);
		}

		/// <summary>
		/// Called when the increase indent menu item is clicked.
		/// </summary>
		private void increaseIndentSiftTabToolStripMenuItem_Click(
			object sender, EventArgs e)
		{
			this.codeEdit.IncreaseIndent();
		}

		/// <summary>
		/// Called when the decrease indent menu item is clicked.
		/// </summary>
		private void decreaseIndentTabToolStripMenuItem_Click(
			object sender, EventArgs e)
		{
			this.codeEdit.DecreaseIndent();
		}

		/// <summary>
		/// Comment the selected lines.
		/// </summary>
		private void commentSelectedLinesToolStripMenuItem_Click(
			object sender, EventArgs e)
		{
			// Uses the editor's own CommentPrefix, so commenting and uncommenting add and remove
			// the same marker.
			this.codeEdit.InsertLinePrefix(this.codeEdit.CommentPrefix);
		}

		/// <summary>
		/// Uncomment the selected lines.
		/// </summary>
		private void uncommentSelectedLinesToolStripMenuItem_Click(
			object sender, EventArgs e)
		{
			this.codeEdit.RemoveLinePrefix(this.codeEdit.CommentPrefix);
		}

		/// <summary>
		/// Go backward in the JSS source code.
		/// </summary>
		private void goBackwardCtrlToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.codeEdit.NavigateBackward();
		}

		/// <summary>
		/// Go forward in the JSS source code.
		/// </summary>
		private void goForwardCtrlShiftToolStripMenuItem_Click(
			object sender, EventArgs e)
		{
			this.codeEdit.NavigateForward();
		}

		/// <summary>
		/// Auto-indent a selected section of the code.
		/// </summary>
		private void autoIndentToolStripMenuItem_Click(
			object sender, EventArgs e)
		{
			this.codeEdit.DoAutoIndent();
		}

		/// <summary>
		/// Print the source code.
		/// </summary>
		private void printToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Asks for the print preview dialog to be shown before printing.
			PrintDialogSettings settings = new PrintDialogSettings();
			settings.ShowPrintPreviewDialog = true;
			this.codeEdit.Print(settings);
		}

		/// <summary>
		/// Toggle macro recording.
		/// </summary>
		private void startStopMacroRecordingToolStripMenuItem_Click(
			object sender, EventArgs e)
		{
			// One menu item both starts and stops recording by flipping the current state.
			this.codeEdit.MacrosManager.IsRecording 
				= ! this.codeEdit.MacrosManager.IsRecording;
		}

		/// <summary>
		/// Execute a recorded macro.
		/// </summary>
		private void executeMacroToolStripMenuItem_Click(
			object sender, EventArgs e)
		{
			// Replays the recorded keystrokes in the code editor.
			this.codeEdit.MacrosManager.ExecuteMacros();
		}

		/// <summary>
		/// Load the JSS extension code.
		/// </summary>
		private void LoadPlugInCode()
		{
			// A set ConfigurationPath means the script lives in a server file rather than in
			// Configuration.
			if (! this.selectedPlugIn.IsConfigurationPathNull())
			{
				// Reuses an open editor for this plug-in if there is one, so unsaved file edits
				// reappear.
				this.ChangeToFileBasedSource();
			}
			else
			{
				// Also used when nothing is stored at all: a null Configuration loads as an empty
				// script.
				this.RevertToConfigBasedCode();
			}
		}

		/// <summary>
		/// Revert back to storing the source code in the configuration.
		/// </summary>
		private void RevertToConfigBasedCode()
		{
			// Prompts only when a file editor exists with unsaved changes. Declining leaves the
			// editor, the path and the text unchanged.
			if (this.SelectedSourceCodeEditor != null 
				&& this.SelectedSourceCodeEditor.SourceCodeChanged 
				&& ! EnterpriseDT.Util.MsgBox.Ask(this, 
					"Your changes will be lost.  Are you sure you want to open "
						+ "the script stored in the server configuration?", 
					"Opening Script"))
			{
				// Nothing is closed and the editor keeps showing the file text.
				return;
			}

			// Closes the file editor so its notifications stop. A null Configuration loads as an
			// empty script.
			this.UnregisterVariableListener();
			// While the script lived in a file, typing did not touch Configuration. This loads the
			// text as it last stood in the configuration.
			this.LoadSourceCode(! this.selectedPlugIn.IsConfigurationNull()
				? this.selectedPlugIn.Configuration : "");
			// The status bar switches even if the loaded text equals the editor text and
			// LoadSourceCode changes nothing.
			this.statusMessageLabel.Text = "Stored in server configuration";
		}

		/// <summary>
		/// Change from configuration-based source to file-based source.
		/// </summary>
		private void ChangeToFileBasedSource(string path)
		{
			// Choosing the current file again does nothing.
			if (! this.selectedPlugIn.IsConfigurationPathNull()
				&& path == this.selectedPlugIn.ConfigurationPath)
			{
				// Compared with ==, so a path differing only in letter case counts as a different
				// file.
				return;
			}

			// Declining leaves the stored path unchanged.
			if (this.SelectedSourceCodeEditor != null 
				&& this.SelectedSourceCodeEditor.SourceCodeChanged 
				&& ! EnterpriseDT.Util.MsgBox.Ask(this, 
					"Your changes will be lost.  Are you sure you want to open "
						+ "the script stored in " + path + "?", 
					"Opening Script"))
			{
				// The prompt covers only this plug-in's open file editor, not any other plug-in's.
				return;
			}

			// Kept for rollback if the configuration save fails; null means the script was stored
			// in the configuration.
			string oldPath = (! this.selectedPlugIn.IsConfigurationPathNull()
				? this.selectedPlugIn.ConfigurationPath : null);
			// The new path is written to the row before saving. If the save fails, the callback
			// restores the old path (or null) and saves again; only on success is the file opened.
			this.selectedPlugIn.ConfigurationPath = path;
			// SaveConfig is asynchronous. The callback runs after the save ends, with an exception
			// on failure and null otherwise.
			this.SaveConfig(delegate(Exception ex)
			{
				if (ex != null)
				{
					if (oldPath != null)
					{
						this.selectedPlugIn.ConfigurationPath = oldPath;
					} 
					else
					{
						this.selectedPlugIn.SetConfigurationPathNull();
					}
					// The rollback save runs without a handler, so its result is not checked.
					this.SaveConfig(null);
				} 
				else
				{
					// The parameterless overload opens the file through SourceCodeManager using
					// the path now stored in the row.
					this.ChangeToFileBasedSource();
				}
			});
		}

		/// <summary>
		/// Open the file-based source.
		/// </summary>
		private void ChangeToFileBasedSource()
		{
			// Every failure below is reported in the status bar, not thrown to the caller.
			try
			{
				this.errorMessageLabel.Text = "";
				ItemWithPath sce;
				// An existing editor is reused so unsaved edits survive reselection. Otherwise a
				// new one is opened and registered with OnSourceCodeChange.
				if (this.sourceCodeEditors.TryGetValue(this.selectedPlugIn.PlugInID, 
					out sce))
				{
					// Re-assigning the found editor only rewrites the same dictionary entry.
					this.SelectedSourceCodeEditor = sce;
				}
				else
				{
					// Open takes the row, the editor's tab length and the change callback. If it
					// throws, nothing is stored in the dictionary.
					this.SelectedSourceCodeEditor =
						AppState.ServerLink.SourceCodeManager.Open(
							this.selectedPlugIn, 
							this.codeEdit.TabLength, 
							this.OnSourceCodeChange);
				}
				// The editor's buffer may hold unsaved typing from an earlier visit, and that text
				// is what gets shown.
				this.LoadSourceCode(this.SelectedSourceCodeEditor.SourceCode);
				this.statusMessageLabel.Text = "Stored in "
					+ this.selectedPlugIn.ConfigurationPath;
			}
			catch (FileNotFoundException)
			{
				// Only the status bar shows the failure. codeEdit keeps whatever text it showed
				// before.
				this.errorMessageLabel.Text = "Error: File not found - " 
					+ this.selectedPlugIn.ConfigurationPath;
			}
			catch (Exception x)
			{
				this.errorMessageLabel.Text = "Error: " + x.Message;
			}
		}

		/// <summary>
		/// Store the source code in the configuration.
		/// </summary>
		private void StoreCodeInConfiguration()
		{
			this.errorMessageLabel.Text = "";
			// The file editor is closed before the path is cleared, so file notifications stop
			// reaching this view.
			this.UnregisterVariableListener();
			// Copies the editor text even when Configuration already matches. The save below runs
			// either way.
			this.selectedPlugIn.Configuration = this.codeEdit.Text;
			// Clearing the path makes codeEdit_TextChanged mirror typing into Configuration from
			// now on.
			this.selectedPlugIn.SetConfigurationPathNull();
			// Calls BeginSaveConfig directly rather than through SaveConfig. The status text is
			// set when the save completes, whatever its outcome.
			AppState.MainForm.BeginSaveConfig(delegate(Exception ex)
			{
				this.statusMessageLabel.Text = "Stored in server configuration";
			});
		}

		/// <summary>
		/// Store the source code in a file.
		/// </summary>
		private void StoreCodeInFile(string path)
		{
			// Any earlier error message is cleared before the new attempt.
			this.errorMessageLabel.Text = "";
			// Same file as now: only the file contents are written and the configuration is
			// untouched.
			if (! this.selectedPlugIn.IsConfigurationPathNull()
				&& path == this.selectedPlugIn.ConfigurationPath)
			{
				// Writes the editor text to the current file and leaves the configuration alone.
				this.SaveCodeToFile();
				return;
			}
			// Same rollback pattern as ChangeToFileBasedSource: the old path is restored if saving
			// the configuration fails, and the file is written only after a successful save.
			string oldPath = (! this.selectedPlugIn.IsConfigurationPathNull()
				? this.selectedPlugIn.ConfigurationPath : null);
			// The row holds the new path while the save runs, so SaveCodeToFile later creates the
			// editor for that path.
			this.selectedPlugIn.ConfigurationPath = path;
			this.SaveConfig(delegate(Exception ex)
			{
				if (ex != null)
				{
					if (oldPath != null)
					{
						this.selectedPlugIn.ConfigurationPath = oldPath;
					}
					else
					{
						this.selectedPlugIn.SetConfigurationPathNull();
					}
					this.SaveConfig(null);
				}
				else
				{
					// Runs only after the configuration has the new path, so the file is written
					// to the place the configuration names.
					this.SaveCodeToFile();
				}
			});
		}

		/// <summary>
		/// Save the source code to the file that it is stored in.
		/// </summary>
		private void SaveCodeToFile()
		{
			try
			{
				// Any earlier error message is cleared before the new attempt.
				this.errorMessageLabel.Text = "";
				// Any open editor is closed first. A new one is then created for the current
				// ConfigurationPath, and the editor text is written through it.
				this.UnregisterVariableListener();
				// Create, not Open, is used, so the target file need not exist yet. The new editor
				// is registered under the plug-in ID.
				this.SelectedSourceCodeEditor =
					AppState.ServerLink.SourceCodeManager.Create(
						this.selectedPlugIn, 
						this.codeEdit.TabLength, 
						this.OnSourceCodeChange);
				// The editor text is copied into the new editor's buffer, and Save writes it out.
				this.SelectedSourceCodeEditor.SourceCode = this.codeEdit.Text;
				this.SelectedSourceCodeEditor.Save();
				this.statusMessageLabel.Text = "Stored in "
					+ this.selectedPlugIn.ConfigurationPath;
			}
			catch (FileNotFoundException)
			{
				// Failures leave the configuration path as it is; only the status bar reports
				// them.
				this.errorMessageLabel.Text = "Error: File not found - " 
					+ this.selectedPlugIn.ConfigurationPath;
			}
			catch (Exception x)
			{
				this.errorMessageLabel.Text = "Error: " + x.Message;
			}
		}

		/// <summary>
		/// Closes and forgets the current plug-in's file editor, and does nothing when none is
		/// open. Every storage switch calls it first, so each ID has at most one registered editor.
		/// </summary>
		private void UnregisterVariableListener()
		{
			// Closes with the same handler that Open and Create registered. Setting the property
			// to null then removes the dictionary entry.
			if (this.SelectedSourceCodeEditor != null)
			{
				AppState.ServerLink.SourceCodeManager.Close(
					this.SelectedSourceCodeEditor, this.OnSourceCodeChange);
				this.SelectedSourceCodeEditor = null;
			}
		}

		/// <summary>
		/// Called when the code loaded by the code editor changes.
		/// </summary>
		private void codeEdit_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Any edit, including a programmatic one, clears a stale error message.
			this.errorMessageLabel.Text = "";
			// Ignores programmatic loads and the case where no plug-in is selected.
			if (this.isReplacingCodeText || this.selectedPlugIn == null)
			{
				return; 
			}

			// Keeps the file editor's buffer in step with what is typed.
			if (this.SelectedSourceCodeEditor != null)
			{
				// This updates only the editor's buffer. The file is written by SaveCodeToFile
				// through Save.
				this.SelectedSourceCodeEditor.SourceCode = this.codeEdit.Text;
			}

			// For configuration-stored scripts, typing is mirrored into the bound Configuration
			// column. The guard keeps jssConfiguration_TextChanged from copying it back.
			if (this.selectedPlugIn.IsConfigurationPathNull()
				&& ! this.updatingSourceCode)
			{
				try
				{
					this.updatingSourceCode = true;
					// Assigning the column also updates the bound jssConfiguration box, which
					// raises jssConfiguration_TextChanged while the flag is still set.
					this.selectedPlugIn.Configuration = this.codeEdit.Text;
				} 
				finally
				{
					this.updatingSourceCode = false;
				}
			}
		}

		/// <summary>
		/// Called when the configuration text field for the selected plug-in changes.
		/// </summary>
		private void jssConfiguration_TextChanged(object sender, System.EventArgs e)
		{
			// The hidden jssConfiguration box is bound to Configuration. When the row's value
			// changes, this copies it into the editor for configuration-stored scripts.
			if (this.selectedPlugIn.IsConfigurationPathNull()
				&& ! this.updatingSourceCode)
			{
				try
				{
					this.updatingSourceCode = true;
					// This raises codeEdit_TextChanged, which sees the flag and does not write the
					// column back.
					this.codeEdit.Text = jssConfiguration.Text;
				} 
				finally
				{
					this.updatingSourceCode = false;
				}
			}
		}

		/// <summary>
		/// Called when the server stops.
		/// </summary>
		private void ServerStopped(object sender, EventArgs e)
		{
			this.errorMessageLabel.Text = "";
		}

		/// <summary>
		/// Called when source code changes.
		/// </summary>
		private void OnSourceCodeChange(object sender, EventArgs e)
		{
			// Scripts stored in the configuration ignore file notifications.
			if (this.selectedPlugIn.IsConfigurationPathNull())
			{
				return;
			}
			// The notification may arrive on another thread, so the reload is marshalled to the
			// GUI thread.
			AsyncRunner.RunGUI(new Runner(delegate
			{
				// The sender is the ItemWithPath that Open or Create registered with this
				// callback.
				ItemWithPath editor = (ItemWithPath) sender;
				// Late notifications from an editor that is no longer the selected one are
				// dropped.
				if (this.SelectedSourceCodeEditor != editor)
				{
					return;
				}
				this.errorMessageLabel.Text = "";
				// The editor's buffer already holds text typed here, so a notification caused by
				// typing compares equal and LoadSourceCode leaves the control alone.
				this.LoadSourceCode(editor.SourceCode);
			}));
		}

		/// <summary>
		/// Saves the script when Ctrl+S is pressed.
		/// </summary>
		private void codeEdit_KeyUp(object sender, KeyEventArgs e)
		{
			// Ctrl+S does the same as the Save menu item.
			if (e.Control && e.KeyCode == Keys.S)
			{
				// The KeyEventArgs is passed on as plain EventArgs, which the save handler does
				// not read.
				this.jssTempStorage_Click(sender, e);
			}
		}

		/// <summary>
		/// Commits edits of the .NET extension fields.
		/// </summary>
		private void dotNetName_EditValueChanged(object sender, EventArgs e)
		{
			// Commits at once so the row reflects each edit and HasChanges sees it.
			this.plugInBindingSource.EndEdit();
		}

		/// <summary>
		/// The JSS and .NET folder-type links share EditFolderType.
		/// </summary>
		private void jssFolderType_Click(object sender, EventArgs e)
		{
			this.EditFolderType(sender, e);
		}

		private void dotNetFolderType_Click(object sender, EventArgs e)
		{
			this.EditFolderType(sender, e);
		}

		/// <summary>
		/// Let the user edit the folder-type of the selected extension.
		/// </summary>
		private void EditFolderType(object sender, EventArgs e)
		{
			// The form gets the extension name, any existing folder-type settings and the names it
			// must refuse.
			FolderTypeForm form = new FolderTypeForm();
			ConfigDataSet.PlugInRow pRow = ViewBase.GetCurrentRow<ConfigDataSet.PlugInRow>(
				this.plugInBindingSource);
			form.ExtensionName = pRow.Name;
			// Only the first folder type of the extension is edited.
			ConfigDataSet.NodeTypeRow[] nodeTypes = pRow.GetNodeTypeRows();
			// Without a folder type, the dialog opens with its own defaults, and OK creates one
			// below.
			if (nodeTypes != null && nodeTypes.Length > 0)
			{
				ConfigDataSet.NodeTypeRow nodeType = nodeTypes[0];
				form.FolderTypeName = nodeType.Name;
				form.IsVisible = nodeType.Visible;
				form.CanHaveChildren = nodeType.CanHaveChildren;
				form.IsSystem = nodeType.System;
			}
			// Scans every folder type in the configuration, not just this extension's.
			foreach (ConfigDataSet.NodeTypeRow nRow in 
				AppState.ServerLink.GetConfig().NodeType.Rows)
			{
				// Names used by other extensions' folder types are disallowed, so names stay
				// unique across extensions.
				if (nRow.PlugInRow != pRow)
				{
					// Example: for extensions A and B with folder types "A" and "B", editing A
					// disallows "B" but allows keeping "A".
					form.Disallowednames.Add(nRow.Name);
				}
			}

			// Cancel leaves the configuration untouched.
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				if (nodeTypes != null && nodeTypes.Length > 0)
				{
					ConfigDataSet.NodeTypeRow nodeType = nodeTypes[0];
					// Each field is assigned only when it differs, so an unchanged dialog does not
					// modify the row.
					if (nodeType.Name != form.FolderTypeName)
					{
						nodeType.Name = form.FolderTypeName;
					}
					if (nodeType.Visible != form.IsVisible)
					{
						nodeType.Visible = form.IsVisible;
					}
					if (nodeType.CanHaveChildren != form.CanHaveChildren)
					{
						nodeType.CanHaveChildren = form.CanHaveChildren;
					}
					if (nodeType.System != form.IsSystem)
					{
						nodeType.System = form.IsSystem;
					}
				}
				else
				{
					// An extension with no folder type gets a new one with a fresh ID.
					AppState.ServerLink.GetConfig().NodeType.AddNodeTypeRow(
						Guid.NewGuid(), form.FolderTypeName, form.CanHaveChildren, pRow, 
						DateTime.Now, DateTime.Now, form.IsSystem, form.IsVisible, null);
				}
			}
		}

		/// <summary>
		/// Show or hide the system extensions.
		/// </summary>
		private void showSystem_CheckedChanged(object sender, EventArgs e)
		{
			// An empty filter shows all rows; "NOT System" hides system extensions.
			this.plugInBindingSource.Filter = this.showSystem.Checked ? "" : "NOT System";
		}

		/// <summary>
		/// Choose the assembly and class of the selected .NET extension.
		/// </summary>
		private void dotNetClassBrowse_Click(object sender, EventArgs e)
		{
			// The current row is a .NET extension, since only the .NET tab shows the browse
			// buttons.
			ConfigDataSet.PlugInRow pRow = ViewBase.GetCurrentRow<ConfigDataSet.PlugInRow>(
				this.plugInBindingSource);
			string assemblyPath;
			string className;
			// Both browse buttons land here, and the assembly and class are chosen together.
			if (!ChooseAssemblyAndClass(pRow.PlugInTypeRow, out assemblyPath, out className))
			{
				return;
			}
			if (assemblyPath != null)
			{
				// Assigning the bound columns updates the read-only path and class boxes.
				pRow.AssemblyPath = assemblyPath;
			}
			else
			{
				pRow.SetAssemblyPathNull();
			}
			// The class box's EditValueChanged handler then commits the edit.
			pRow.ClassName = className;
		}

		/// <summary>
		/// Show the log window.
		/// </summary>
		private void showPluginsLogging_Click(object sender, EventArgs e)
		{
			// Opens the server message window that jssShowLogging advertises.
			AppState.MainForm.ShowMessageWindow();
		}

		/// <summary>
		/// Validate the name of the extension.
		/// </summary>
		private void typeName_Validating(object sender, CancelEventArgs e)
		{
			// Used by both name boxes, so the row is read from the binding source instead of from
			// the sender.
			ConfigDataSet.PlugInRow pRow = ViewBase.GetCurrentRow<ConfigDataSet.PlugInRow>(
				this.plugInBindingSource);
			// Validating can fire with no row or after the row was deleted, and reading a deleted
			// row throws.
			if (pRow == null || pRow.RowState == DataRowState.Deleted)
			{
				return;
			}

			// The sender is whichever name box lost focus, jssName or dotNetName.
			TextEdit edit = (TextEdit) sender;
			// An empty name is refused: the previous name is restored and committed.
			if (edit.EditValue.ToString() == "")
			{
				EnterpriseDT.Util.MsgBox.Show(this, 
					"The extension must have a name.   Restoring previous value.", 
					"Name Missing", 
					MessageBoxIcon.Stop);
				// The old name goes back through the bound box, and EndEdit pushes it into the
				// row.
				edit.EditValue = this.oldName;
				this.plugInBindingSource.EndEdit();
				return;
			}
			// The new name is committed before the folder-type check compares it below.
			this.plugInBindingSource.EndEdit();

			// The folder-type rename is offered only for file-system extensions with exactly one
			// folder type whose name differs.
			if (pRow.PlugInTypeID != 0)
			{
				return;
			}
			ConfigDataSet.NodeTypeRow[] nodeTypes = pRow.GetNodeTypeRows();
			// With no folder type, or more than one, no rename is offered.
			if (nodeTypes.Length != 1)
			{
				return;
			}
			ConfigDataSet.NodeTypeRow nodeType = nodeTypes[0];
			// Example: renaming "Files" to "Docs" asks only if the folder type is still called
			// something other than "Docs".
			if (edit.EditValue.ToString() == nodeType.Name)
			{
				return;
			}
			if (!EnterpriseDT.Util.MsgBox.Ask(this, 
				"Would you like to change the name of the associated folder-type to match" 
					+ " the new name of this extension?", 
				"Folder-Type Name"))
			{
				return;
			}
			// The folder-type row is renamed directly; its name column is not bound to any box
			// here.
			nodeType.Name = edit.EditValue.ToString();
			this.plugInTypeBindingSource.EndEdit();
		}

		/// <summary>
		/// Called when the log channel changes.
		/// </summary>
		private void LogChannel_Cleared(object sender, EventArgs e)
		{
			// Recomputed from IsEmpty on every event, so the link is right whatever change caused
			// the event.
			this.jssShowLogging.Enabled = ! AppState.ServerLink.LogChannel.IsEmpty();
		}

		/// <summary>
		/// Save the server configuration.
		/// </summary>
		/// <param name="handler">Called when the save has completed; may be null.</param>
		private void SaveConfig(MainForm.ConfigSaveHandler handler)
		{
			// StoreCodeInConfiguration calls BeginSaveConfig directly; the other saves in this
			// view come through here.
			AppState.MainForm.BeginSaveConfig(handler);
		}
		
		/// <summary>
		/// Set the contents of the code edit.
		/// </summary>
		/// <param name="code">The contents</param>
		private void LoadSourceCode(string code)
		{
			// The finally block below clears isReplacingCodeText even if the control throws.
			try
			{
				// Identical text is left alone, which keeps the undo history and caret.
				if (this.codeEdit.Text == code)
				{
					return;
				}
				// Suppresses codeEdit_TextChanged during the replacement. ClearUndo stops undo
				// from reverting into the previously loaded script.
				this.isReplacingCodeText = true;
				// Switched back to JS because ShowMessage sets the language to Custom.
				this.codeEdit.Language = Language.JS;
				this.codeEdit.Text = code;
				this.codeEdit.ClearUndo();
				// Undoes the word wrap and read-only state that ShowMessage sets.
				this.codeEdit.WordWrap = false;
				this.codeEdit.ReadOnly = false;
				// Restores the editable look that the designer's read-only "Loading..." state and
				// ShowMessage replace.
				this.codeEdit.BackColor = Color.White;
			} 
			finally
			{
				// Cleared in finally so an exception from the control cannot leave later typing
				// ignored.
				this.isReplacingCodeText = false;
			}
		}

		/// <summary>
		/// Set the contents of the code edit.
		/// </summary>
		/// <param name="message">The message</param>
		/// <param name="isError">
		///	    Indicates whether or not the message should be formatted as an 
		///     error
		/// </param>
		private void ShowMessage(string message, bool isError)
		{
			try
			{
				// Uses the same flag as LoadSourceCode, so the message never reaches the row or a
				// file editor.
				this.isReplacingCodeText = true;
				// Custom language turns off the JS colouring for plain message text.
				this.codeEdit.Language = Language.Custom;
				this.codeEdit.Text = message;
				this.codeEdit.ClearUndo();
				this.codeEdit.WordWrap = true;
				this.codeEdit.ReadOnly = true;
				// Red marks an error and black any other message. The light background marks the
				// editor as not holding code.
				this.codeEdit.ForeColor = (isError ? Color.Red : Color.Black);
				this.codeEdit.BackColor = Color.WhiteSmoke;
			} 
			finally
			{
				this.isReplacingCodeText = false;
			}
		}

		/// <summary>
		/// Prompt the user to choose a file.
		/// </summary>
		/// <param name="path">
		///     The current value of the path; may be null.
		/// </param>
		/// <param name="title">The title of the dialog.</param>
		/// <param name="isSaving">
		///     Boolean indicating whether or not the file is chosen
		///     for saving.
		/// </param>
		/// <param name="defaultExt">The default extension.</param>
		/// <returns>The path of the file; null if not chosen.</returns>
		private string SelectFile(string path, string title, bool isSaving, 
			string defaultExt)
		{
			// The root is made to end in a backslash so that the prefix test below also strips the
			// separator. For example, root "C:\Ext" becomes "C:\Ext\", and a selection of
			// "C:\Ext\a.jss" is returned as "a.jss". Paths outside the root stay absolute.
			string root = AppState.ServerLink.GetVariableValue("ExtensionsDirectoryPath");
			if (! root.EndsWith("\\"))
			{
				root += "\\";
			}
			// Relative stored paths are resolved against the extensions directory, so the dialog
			// opens on the right file.
			if (path != null && ! Path.IsPathRooted(path))
			{
				// Example: stored path "scripts\a.jss" with root "C:\Ext\" opens the chooser on
				// "C:\Ext\scripts\a.jss".
				path = Path.Combine(root, path);
			}
			// The chooser browses through the server link, so paths are on the server, not on the
			// local disk.
			FtpFolderBrowserDialog chooser = 
				new FtpFolderBrowserDialog(AppState.ServerLink);
			chooser.Text = title;
			chooser.SetNewFolderVisible(true);
			chooser.SetShowFiles(true);
			chooser.SetSaveMode(isSaving);
			chooser.SetConfirmOverwrite(isSaving);
			// Only the one given extension is offered, for example "jss" for scripts or "dll" for
			// assemblies.
			chooser.SetAllowedExtensions(new string[] { defaultExt });
			// With no current path, the chooser starts in the extensions directory.
			chooser.SetSelectedPath(path != null ? path : root);

			if (chooser.ShowDialog(this) != DialogResult.OK)
			{
				// Null tells every caller that the user cancelled.
				return null;
			}

			path = chooser.GetSelectedPath();
			// string.StartsWith(string) is case-sensitive, so a selection whose root differs only
			// in letter case is returned as an absolute path.
			if (path.StartsWith(root))
			{
				// Only the part after the root is kept, which gives the relative form.
				path = path.Substring(root.Length);
			}
			return path;
		}

		private void helpControl_MouseHover(object sender, EventArgs e)
		{
			// Also wired to Enter on several boxes, so moving focus with the keyboard updates the
			// help topic too.
			this.SetHelpTopic(sender);
		}

		private void grid_MouseMove(object sender, MouseEventArgs e)
		{
			// Turns the mouse position into a grid hit.
			GridHitInfo info = this.plugInGridView.CalcHitInfo(e.Location);
			// Column is null away from any column, and that null is passed on as the topic source.
			this.SetHelpTopic(info.Column);
		}

		/// <summary>
		/// Dispose of the resources used by this view.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds the binding sources, the image list and the popup, which are
			// disposed with the view.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// This method is required for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlugInView));
			this.plugInTypeLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.plugInTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.configEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
			this.plugInBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.plugInGrid = new DevExpress.XtraGrid.GridControl();
			this.plugInGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.mainSplit = new System.Windows.Forms.SplitContainer();
			this.plugInSplit = new System.Windows.Forms.SplitContainer();
			this.systemPanel = new System.Windows.Forms.Panel();
			this.showSystem = new DevExpress.XtraEditors.CheckEdit();
			this.addRemovePanel = new System.Windows.Forms.Panel();
			this.addPlugIn = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.removePlugIn = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.tabControl = new DevExpress.XtraTab.XtraTabControl();
			this.jssExtTab = new DevExpress.XtraTab.XtraTabPage();
			this.jssFolderType = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.jssConfiguration = new System.Windows.Forms.TextBox();
			this.jssActivationStatus = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.loadingImages = new System.Windows.Forms.ImageList(this.components);
			this.type = new DevExpress.XtraEditors.TextEdit();
			this.jssShowLogging = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.jssSourcePanel = new DevExpress.XtraEditors.PanelControl();
			this.codeEdit = new FastColoredTextBoxNS.FastColoredTextBox();
			this.fileStatusBar = new System.Windows.Forms.StatusStrip();
			this.statusMessageLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.errorMessageLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.jssSourceCodeMenu = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFromMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFromFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveInConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveInFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.collapseSelectedBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.increaseIndentSiftTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.decreaseIndentTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.commentSelectedLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uncommentSelectedLinesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.goBackwardCtrlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.goForwardCtrlShiftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.autoIndentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.codeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.macroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startStopMacroRecordingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.executeMacroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label2 = new System.Windows.Forms.Label();
			this.name = new DevExpress.XtraEditors.TextEdit();
			this.label10 = new System.Windows.Forms.Label();
			this.dotNetExtTab = new DevExpress.XtraTab.XtraTabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dotNetStatus = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.dotNetFolderType = new EnterpriseDT.Net.FtpServer.Manager.Utility.ImageLink();
			this.dotNetClassBrowse = new DevExpress.XtraEditors.SimpleButton();
			this.dotNetName = new DevExpress.XtraEditors.TextEdit();
			this.dotNetAssemblyBrowse = new DevExpress.XtraEditors.SimpleButton();
			this.dotNetEditorClass = new DevExpress.XtraEditors.TextEdit();
			this.dotNetClass = new DevExpress.XtraEditors.TextEdit();
			this.dotnetAssemblyPath = new DevExpress.XtraEditors.TextEdit();
			this.dotNetConfiguration = new DevExpress.XtraEditors.MemoEdit();
			this.dotNetType = new DevExpress.XtraEditors.TextEdit();
			this.noExtTab = new DevExpress.XtraTab.XtraTabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.helpBrowser = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addJssExtMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addDotNetExtMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.jssPlugInNameLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.plugInTypeLookUpEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.plugInTypeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.configEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.plugInBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.plugInGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.plugInGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			this.mainSplit.Panel1.SuspendLayout();
			this.mainSplit.Panel2.SuspendLayout();
			this.mainSplit.SuspendLayout();
			this.plugInSplit.Panel1.SuspendLayout();
			this.plugInSplit.Panel2.SuspendLayout();
			this.plugInSplit.SuspendLayout();
			this.systemPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.showSystem.Properties)).BeginInit();
			this.addRemovePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.jssExtTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.type.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.jssSourcePanel)).BeginInit();
			this.jssSourcePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.codeEdit)).BeginInit();
			this.fileStatusBar.SuspendLayout();
			this.jssSourceCodeMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.name.Properties)).BeginInit();
			this.dotNetExtTab.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dotNetName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dotNetEditorClass.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dotNetClass.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dotnetAssemblyPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dotNetConfiguration.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dotNetType.Properties)).BeginInit();
			this.noExtTab.SuspendLayout();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(31, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Type";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 97);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(267, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "DLL location (use full path if not in Extensions directory)";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 140);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(189, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "Extension class (including namespace)";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 183);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(170, 13);
			this.label6.TabIndex = 6;
			this.label6.Text = "Editor class (including namespace)";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(12, 226);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(69, 13);
			this.label7.TabIndex = 8;
			this.label7.Text = "Configuration";
			// 
			// jssPlugInNameLabel
			// 
			this.jssPlugInNameLabel.AutoSize = true;
			this.jssPlugInNameLabel.Location = new System.Drawing.Point(12, 11);
			this.jssPlugInNameLabel.Name = "jssNameLabel";
			this.jssPlugInNameLabel.Size = new System.Drawing.Size(35, 13);
			this.jssPlugInNameLabel.TabIndex = 2;
			this.jssPlugInNameLabel.Text = "Name";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 13);
			this.label2.TabIndex = 11;
			this.label2.Text = "Name";
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(223, 6);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(223, 6);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(223, 6);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(223, 6);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(184, 11);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(31, 13);
			this.label10.TabIndex = 4;
			this.label10.Text = "Type";
			// 
			// plugInTypeLookUpEdit
			// 
			this.plugInTypeLookUpEdit.AutoHeight = false;
			this.plugInTypeLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.plugInTypeLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 33, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
			this.plugInTypeLookUpEdit.DataSource = this.plugInTypeBindingSource;
			this.plugInTypeLookUpEdit.DisplayMember = "Name";
			this.plugInTypeLookUpEdit.Name = "plugInTypeLookUpEdit";
			this.plugInTypeLookUpEdit.NullText = "";
			this.plugInTypeLookUpEdit.ValueMember = "PlugInTypeID";
			// 
			// plugInTypeBindingSource
			// 
			this.plugInTypeBindingSource.DataMember = "PlugInType";
			this.plugInTypeBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet);
			this.plugInTypeBindingSource.Filter = "PlugInTypeID<>4";
			// 
			// configEdit
			// 
			this.configEdit.AutoHeight = false;
			this.configEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.configEdit.Name = "configEdit";
			// 
			// plugInBindingSource
			// 
			this.plugInBindingSource.DataMember = "PlugIn";
			this.plugInBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Config.ConfigDataSet);
			this.plugInBindingSource.Filter = "NOT System";
			this.plugInBindingSource.CurrentChanged += new System.EventHandler(this.plugInBindingSource_CurrentChanged);
			// 
			// plugInGrid
			// 
			this.plugInGrid.DataSource = this.plugInBindingSource;
			this.plugInGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plugInGrid.Location = new System.Drawing.Point(0, 23);
			this.plugInGrid.MainView = this.plugInGridView;
			this.plugInGrid.Name = "plugInGrid";
			this.plugInGrid.Size = new System.Drawing.Size(190, 354);
			this.plugInGrid.TabIndex = 0;
			this.plugInGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.plugInGridView,
            this.gridView2});
			this.plugInGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grid_MouseMove);
			// 
			// plugInGridView
			// 
			this.plugInGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName});
			this.plugInGridView.GridControl = this.plugInGrid;
			this.plugInGridView.Name = "plugInGridView";
			this.plugInGridView.NewItemRowText = "Click here to add a new plug-in";
			this.plugInGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.plugInGridView.OptionsView.ShowDetailButtons = false;
			this.plugInGridView.OptionsView.ShowGroupPanel = false;
			this.plugInGridView.OptionsView.ShowHorzLines = false;
			this.plugInGridView.OptionsView.ShowIndicator = false;
			this.plugInGridView.OptionsView.ShowVertLines = false;
			// 
			// colName
			// 
			this.colName.Caption = "Name";
			this.colName.FieldName = "Name";
			this.colName.Name = "colName";
			this.colName.OptionsColumn.AllowEdit = false;
			this.colName.OptionsColumn.FixedWidth = true;
			this.colName.OptionsColumn.ReadOnly = true;
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			this.colName.Width = 90;
			// 
			// gridView2
			// 
			this.gridView2.GridControl = this.plugInGrid;
			this.gridView2.Name = "gridView2";
			// 
			// mainSplit
			// 
			this.mainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.mainSplit.Location = new System.Drawing.Point(0, 0);
			this.mainSplit.Name = "splitContainer1";
			this.mainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// mainSplit.Panel1
			// 
			this.mainSplit.Panel1.Controls.Add(this.plugInSplit);
			// 
			// mainSplit.Panel2
			// 
			this.mainSplit.Panel2.Controls.Add(this.helpBrowser);
			this.mainSplit.Size = new System.Drawing.Size(948, 495);
			this.mainSplit.SplitterDistance = 399;
			this.mainSplit.TabIndex = 3;
			// 
			// plugInSplit
			// 
			this.plugInSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plugInSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.plugInSplit.Location = new System.Drawing.Point(0, 0);
			this.plugInSplit.Name = "splitContainer2";
			// 
			// plugInSplit.Panel1
			// 
			this.plugInSplit.Panel1.Controls.Add(this.plugInGrid);
			this.plugInSplit.Panel1.Controls.Add(this.systemPanel);
			this.plugInSplit.Panel1.Controls.Add(this.addRemovePanel);
			// 
			// plugInSplit.Panel2
			// 
			this.plugInSplit.Panel2.Controls.Add(this.tabControl);
			this.plugInSplit.Size = new System.Drawing.Size(948, 399);
			this.plugInSplit.SplitterDistance = 190;
			this.plugInSplit.TabIndex = 12;
			// 
			// systemPanel
			// 
			this.systemPanel.Controls.Add(this.showSystem);
			this.systemPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.systemPanel.Location = new System.Drawing.Point(0, 377);
			this.systemPanel.Name = "systemPanel";
			this.systemPanel.Size = new System.Drawing.Size(190, 22);
			this.systemPanel.TabIndex = 15;
			// 
			// showSystem
			// 
			this.showSystem.Location = new System.Drawing.Point(3, 1);
			this.showSystem.Name = "showSystem";
			this.showSystem.Properties.Caption = "Show system extensions";
			this.showSystem.Size = new System.Drawing.Size(158, 19);
			this.showSystem.TabIndex = 0;
			this.showSystem.CheckedChanged += new System.EventHandler(this.showSystem_CheckedChanged);
			this.showSystem.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// addRemovePanel
			// 
			this.addRemovePanel.Controls.Add(this.addPlugIn);
			this.addRemovePanel.Controls.Add(this.removePlugIn);
			this.addRemovePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.addRemovePanel.Location = new System.Drawing.Point(0, 0);
			this.addRemovePanel.Name = "addRemovePanel";
			this.addRemovePanel.Size = new System.Drawing.Size(190, 23);
			this.addRemovePanel.TabIndex = 14;
			// 
			// addPlugIn
			// 
			this.addPlugIn.Caption = "Add extension";
			this.addPlugIn.Image = ((System.Drawing.Image)(resources.GetObject("add.Image")));
			this.addPlugIn.Location = new System.Drawing.Point(3, 3);
			this.addPlugIn.Name = "add";
			this.addPlugIn.Size = new System.Drawing.Size(90, 16);
			this.addPlugIn.TabIndex = 12;
			this.addPlugIn.Click += new System.EventHandler(this.addPlugIn_Click);
			this.addPlugIn.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// removePlugIn
			// 
			this.removePlugIn.Caption = "Remove";
			this.removePlugIn.Image = ((System.Drawing.Image)(resources.GetObject("remove.Image")));
			this.removePlugIn.Location = new System.Drawing.Point(98, 3);
			this.removePlugIn.Name = "remove";
			this.removePlugIn.Size = new System.Drawing.Size(63, 16);
			this.removePlugIn.TabIndex = 13;
			this.removePlugIn.Click += new System.EventHandler(this.removePlugIn_Click);
			this.removePlugIn.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedTabPage = this.jssExtTab;
			this.tabControl.Size = new System.Drawing.Size(754, 399);
			this.tabControl.TabIndex = 0;
			this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.jssExtTab,
            this.dotNetExtTab,
            this.noExtTab});
			// 
			// jssExtTab
			// 
			this.jssExtTab.Controls.Add(this.jssFolderType);
			this.jssExtTab.Controls.Add(this.jssConfiguration);
			this.jssExtTab.Controls.Add(this.jssActivationStatus);
			this.jssExtTab.Controls.Add(this.type);
			this.jssExtTab.Controls.Add(this.jssShowLogging);
			this.jssExtTab.Controls.Add(this.jssSourcePanel);
			this.jssExtTab.Controls.Add(this.name);
			this.jssExtTab.Controls.Add(this.jssPlugInNameLabel);
			this.jssExtTab.Controls.Add(this.label10);
			this.jssExtTab.Name = "jssExtTab";
			this.jssExtTab.Size = new System.Drawing.Size(748, 373);
			this.jssExtTab.Text = "Javascript Extension";
			// 
			// jssFolderType
			// 
			this.jssFolderType.AutoSize = false;
			this.jssFolderType.Caption = "Set folder-type";
			this.jssFolderType.Image = ((System.Drawing.Image)(resources.GetObject("jssFolderType.Image")));
			this.jssFolderType.ImageIndex = 0;
			this.jssFolderType.Location = new System.Drawing.Point(449, 9);
			this.jssFolderType.Name = "jssFolderType";
			this.jssFolderType.Size = new System.Drawing.Size(97, 19);
			this.jssFolderType.TabIndex = 20;
			this.jssFolderType.Click += new System.EventHandler(this.jssFolderType_Click);
			this.jssFolderType.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// jssConfiguration
			// 
			this.jssConfiguration.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.plugInBindingSource, "Configuration", true));
			this.jssConfiguration.Location = new System.Drawing.Point(620, 9);
			this.jssConfiguration.Name = "jssConfiguration";
			this.jssConfiguration.Size = new System.Drawing.Size(25, 20);
			this.jssConfiguration.TabIndex = 19;
			this.jssConfiguration.Visible = false;
			this.jssConfiguration.TextChanged += new System.EventHandler(this.jssConfiguration_TextChanged);
			// 
			// jssActivationStatus
			// 
			this.jssActivationStatus.AutoSize = false;
			this.jssActivationStatus.Caption = "Activation status";
			this.jssActivationStatus.Image = ((System.Drawing.Image)(resources.GetObject("jssActivationStatus.Image")));
			this.jssActivationStatus.ImageIndex = 0;
			this.jssActivationStatus.ImageList = this.loadingImages;
			this.jssActivationStatus.Location = new System.Drawing.Point(315, 9);
			this.jssActivationStatus.Name = "jssActivationStatus";
			this.jssActivationStatus.Size = new System.Drawing.Size(127, 19);
			this.jssActivationStatus.TabIndex = 18;
			this.jssActivationStatus.Click += new System.EventHandler(this.status_Click);
			this.jssActivationStatus.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// loadingImages
			// 
			this.loadingImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("loadingImages.ImageStream")));
			this.loadingImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// type
			// 
			this.type.Location = new System.Drawing.Point(214, 8);
			this.type.Name = "jssType";
			this.type.Properties.ReadOnly = true;
			this.type.Size = new System.Drawing.Size(95, 20);
			this.type.TabIndex = 17;
			this.type.Enter += new System.EventHandler(this.helpControl_MouseHover);
			this.type.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// jssShowLogging
			// 
			this.jssShowLogging.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.jssShowLogging.Caption = "Show log";
			this.jssShowLogging.Image = ((System.Drawing.Image)(resources.GetObject("showLogging.Image")));
			this.jssShowLogging.Location = new System.Drawing.Point(671, 9);
			this.jssShowLogging.Name = "showLogging";
			this.jssShowLogging.Size = new System.Drawing.Size(67, 16);
			this.jssShowLogging.TabIndex = 0;
			this.jssShowLogging.Click += new System.EventHandler(this.showPluginsLogging_Click);
			this.jssShowLogging.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// jssSourcePanel
			// 
			this.jssSourcePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.jssSourcePanel.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			this.jssSourcePanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
			this.jssSourcePanel.Appearance.Options.UseBackColor = true;
			this.jssSourcePanel.Controls.Add(this.codeEdit);
			this.jssSourcePanel.Controls.Add(this.fileStatusBar);
			this.jssSourcePanel.Controls.Add(this.jssSourceCodeMenu);
			this.jssSourcePanel.Location = new System.Drawing.Point(15, 35);
			this.jssSourcePanel.Name = "jssSourcePanel";
			this.jssSourcePanel.Size = new System.Drawing.Size(723, 328);
			this.jssSourcePanel.TabIndex = 14;
			// 
			// codeEdit
			// 
			this.codeEdit.AutoCompleteBracketsList = new char[] {
        '(',
        ')',
        '{',
        '}',
        '[',
        ']',
        '\"',
        '\"',
        '\'',
        '\''};
			this.codeEdit.AutoIndentChars = false;
			this.codeEdit.AutoIndentCharsPatterns = "\r\n^\\s*[\\w\\.]+(\\s\\w+)?\\s*(?<range>=)\\s*(?<range>[^;]+);\r\n";
			this.codeEdit.AutoScrollMinSize = new System.Drawing.Size(95, 12);
			this.codeEdit.BackBrush = null;
			this.codeEdit.BackColor = System.Drawing.Color.WhiteSmoke;
			this.codeEdit.BracketsHighlightStrategy = FastColoredTextBoxNS.BracketsHighlightStrategy.Strategy2;
			this.codeEdit.CharHeight = 12;
			this.codeEdit.CharWidth = 7;
			this.codeEdit.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.codeEdit.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.codeEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.codeEdit.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.codeEdit.IsReplaceMode = false;
			this.codeEdit.Language = FastColoredTextBoxNS.Language.JS;
			this.codeEdit.LeftBracket = '(';
			this.codeEdit.LeftBracket2 = '{';
			this.codeEdit.Location = new System.Drawing.Point(2, 26);
			this.codeEdit.Name = "jssSourceCode";
			this.codeEdit.Paddings = new System.Windows.Forms.Padding(0);
			this.codeEdit.ReadOnly = true;
			this.codeEdit.RightBracket = ')';
			this.codeEdit.RightBracket2 = '}';
			this.codeEdit.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			this.codeEdit.ServiceColors = ((FastColoredTextBoxNS.ServiceColors)(resources.GetObject("jssSourceCode.ServiceColors")));
			this.codeEdit.Size = new System.Drawing.Size(719, 278);
			this.codeEdit.TabIndex = 13;
			this.codeEdit.Text = "Loading...";
			this.codeEdit.Zoom = 100;
			this.codeEdit.TextChanged += new System.EventHandler<FastColoredTextBoxNS.TextChangedEventArgs>(this.codeEdit_TextChanged);
			this.codeEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.codeEdit_KeyUp);
			// 
			// fileStatusBar
			// 
			this.fileStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusMessageLabel,
            this.errorMessageLabel});
			this.fileStatusBar.Location = new System.Drawing.Point(2, 304);
			this.fileStatusBar.Name = "jssFileStatusBar";
			this.fileStatusBar.Size = new System.Drawing.Size(719, 22);
			this.fileStatusBar.TabIndex = 15;
			// 
			// statusMessageLabel
			// 
			this.statusMessageLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
			this.statusMessageLabel.ForeColor = System.Drawing.Color.DimGray;
			this.statusMessageLabel.Name = "jssStorageInfo";
			this.statusMessageLabel.Size = new System.Drawing.Size(163, 17);
			this.statusMessageLabel.Text = "Stored in server configuration";
			// 
			// errorMessageLabel
			// 
			this.errorMessageLabel.ForeColor = System.Drawing.Color.Red;
			this.errorMessageLabel.Name = "jssMessage";
			this.errorMessageLabel.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
			this.errorMessageLabel.Size = new System.Drawing.Size(52, 17);
			this.errorMessageLabel.Text = "Error";
			// 
			// jssSourceCodeMenu
			// 
			this.jssSourceCodeMenu.BackColor = System.Drawing.Color.WhiteSmoke;
			this.jssSourceCodeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.codeToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.macroToolStripMenuItem});
			this.jssSourceCodeMenu.Location = new System.Drawing.Point(2, 2);
			this.jssSourceCodeMenu.Name = "jssSourceCodeMenu";
			this.jssSourceCodeMenu.Size = new System.Drawing.Size(719, 24);
			this.jssSourceCodeMenu.TabIndex = 14;
			this.jssSourceCodeMenu.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFromMenuItem,
            this.saveMenuItem,
            this.saveToMenuItem,
            this.toolStripSeparator1,
            this.printToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// openFromMenuItem
			// 
			this.openFromMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFromFileMenuItem});
			this.openFromMenuItem.Name = "openFromMenuItem";
			this.openFromMenuItem.Size = new System.Drawing.Size(142, 22);
			this.openFromMenuItem.Text = "&Open from";
			// 
			// openFromFileMenuItem
			// 
			this.openFromFileMenuItem.Name = "openFromFileMenuItem";
			this.openFromFileMenuItem.Size = new System.Drawing.Size(152, 22);
			this.openFromFileMenuItem.Text = "File on server...";
			this.openFromFileMenuItem.Click += new System.EventHandler(this.openFromFileMenuItem_Click);
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Name = "saveMenuItem";
			this.saveMenuItem.Size = new System.Drawing.Size(142, 22);
			this.saveMenuItem.Text = "&Save [Ctrl+S]";
			this.saveMenuItem.Click += new System.EventHandler(this.jssTempStorage_Click);
			// 
			// saveToMenuItem
			// 
			this.saveToMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveInConfigMenuItem,
            this.saveInFileMenuItem});
			this.saveToMenuItem.Name = "saveToMenuItem";
			this.saveToMenuItem.Size = new System.Drawing.Size(142, 22);
			this.saveToMenuItem.Text = "Save &to";
			// 
			// saveInConfigMenuItem
			// 
			this.saveInConfigMenuItem.Name = "saveInConfigMenuItem";
			this.saveInConfigMenuItem.Size = new System.Drawing.Size(181, 22);
			this.saveInConfigMenuItem.Text = "Server configuration";
			this.saveInConfigMenuItem.Click += new System.EventHandler(this.saveInConfigMenuItem_Click);
			// 
			// saveInFileMenuItem
			// 
			this.saveInFileMenuItem.Name = "saveInFileMenuItem";
			this.saveInFileMenuItem.Size = new System.Drawing.Size(181, 22);
			this.saveInFileMenuItem.Text = "File on server...";
			this.saveInFileMenuItem.Click += new System.EventHandler(this.saveInFileMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(139, 6);
			// 
			// printToolStripMenuItem
			// 
			this.printToolStripMenuItem.Name = "print";
			this.printToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.printToolStripMenuItem.Text = "&Print...";
			this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.collapseSelectedBlockToolStripMenuItem,
            this.toolStripMenuItem3,
            this.increaseIndentSiftTabToolStripMenuItem,
            this.decreaseIndentTabToolStripMenuItem,
            this.toolStripMenuItem10,
            this.commentSelectedLinesToolStripMenuItem,
            this.uncommentSelectedLinesToolStripMenuItem,
            this.toolStripMenuItem4,
            this.goBackwardCtrlToolStripMenuItem,
            this.goForwardCtrlShiftToolStripMenuItem,
            this.toolStripMenuItem5,
            this.autoIndentToolStripMenuItem});
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
			this.editToolStripMenuItem.Text = "&Edit";
			// 
			// collapseSelectedBlockToolStripMenuItem
			// 
			this.collapseSelectedBlockToolStripMenuItem.Name = "collapseSelectedBlockToolStripMenuItem";
			this.collapseSelectedBlockToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.collapseSelectedBlockToolStripMenuItem.Text = "Collapse selected block";
			this.collapseSelectedBlockToolStripMenuItem.Click += new System.EventHandler(this.collapseSelectedBlockToolStripMenuItem_Click);
			// 
			// increaseIndentSiftTabToolStripMenuItem
			// 
			this.increaseIndentSiftTabToolStripMenuItem.Name = "increaseIndentSiftTabToolStripMenuItem";
			this.increaseIndentSiftTabToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.increaseIndentSiftTabToolStripMenuItem.Text = "Increase Indent [Tab]";
			this.increaseIndentSiftTabToolStripMenuItem.Click += new System.EventHandler(this.increaseIndentSiftTabToolStripMenuItem_Click);
			// 
			// decreaseIndentTabToolStripMenuItem
			// 
			this.decreaseIndentTabToolStripMenuItem.Name = "decreaseIndentTabToolStripMenuItem";
			this.decreaseIndentTabToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.decreaseIndentTabToolStripMenuItem.Text = "Decrease Indent [Shift + Tab]";
			this.decreaseIndentTabToolStripMenuItem.Click += new System.EventHandler(this.decreaseIndentTabToolStripMenuItem_Click);
			// 
			// commentSelectedLinesToolStripMenuItem
			// 
			this.commentSelectedLinesToolStripMenuItem.Name = "commentSelectedLinesToolStripMenuItem";
			this.commentSelectedLinesToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.commentSelectedLinesToolStripMenuItem.Text = "Comment selected lines";
			this.commentSelectedLinesToolStripMenuItem.Click += new System.EventHandler(this.commentSelectedLinesToolStripMenuItem_Click);
			// 
			// uncommentSelectedLinesToolStripMenuItem
			// 
			this.uncommentSelectedLinesToolStripMenuItem.Name = "uncommentSelectedLinesToolStripMenuItem";
			this.uncommentSelectedLinesToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.uncommentSelectedLinesToolStripMenuItem.Text = "Uncomment selected lines";
			this.uncommentSelectedLinesToolStripMenuItem.Click += new System.EventHandler(this.uncommentSelectedLinesToolStripMenuItem_Click);
			// 
			// goBackwardCtrlToolStripMenuItem
			// 
			this.goBackwardCtrlToolStripMenuItem.Name = "goBackwardCtrlToolStripMenuItem";
			this.goBackwardCtrlToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.goBackwardCtrlToolStripMenuItem.Text = "Go Backward [Ctrl+ -]";
			this.goBackwardCtrlToolStripMenuItem.Click += new System.EventHandler(this.goBackwardCtrlToolStripMenuItem_Click);
			// 
			// goForwardCtrlShiftToolStripMenuItem
			// 
			this.goForwardCtrlShiftToolStripMenuItem.Name = "goForwardCtrlShiftToolStripMenuItem";
			this.goForwardCtrlShiftToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.goForwardCtrlShiftToolStripMenuItem.Text = "Go Forward [Ctrl+Shift+ -]";
			this.goForwardCtrlShiftToolStripMenuItem.Click += new System.EventHandler(this.goForwardCtrlShiftToolStripMenuItem_Click);
			// 
			// autoIndentToolStripMenuItem
			// 
			this.autoIndentToolStripMenuItem.Name = "autoIndentToolStripMenuItem";
			this.autoIndentToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
			this.autoIndentToolStripMenuItem.Text = "Auto Indent selected text";
			this.autoIndentToolStripMenuItem.Click += new System.EventHandler(this.autoIndentToolStripMenuItem_Click);
			// 
			// codeToolStripMenuItem
			// 
			this.codeToolStripMenuItem.Name = "codeToolStripMenuItem";
			this.codeToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
			this.codeToolStripMenuItem.Text = "&Code";
			// 
			// searchToolStripMenuItem
			// 
			this.searchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findToolStripMenuItem,
            this.replaceToolStripMenuItem});
			this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
			this.searchToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
			this.searchToolStripMenuItem.Text = "&Search";
			// 
			// findToolStripMenuItem
			// 
			this.findToolStripMenuItem.Name = "findToolStripMenuItem";
			this.findToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.findToolStripMenuItem.Text = "&Find [Ctrl+F]";
			this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
			// 
			// replaceToolStripMenuItem
			// 
			this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
			this.replaceToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
			this.replaceToolStripMenuItem.Text = "&Replace [Ctrl+H]";
			this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);
			// 
			// macroToolStripMenuItem
			// 
			this.macroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startStopMacroRecordingToolStripMenuItem,
            this.executeMacroToolStripMenuItem});
			this.macroToolStripMenuItem.Name = "macroToolStripMenuItem";
			this.macroToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
			this.macroToolStripMenuItem.Text = "&Macro";
			// 
			// startStopMacroRecordingToolStripMenuItem
			// 
			this.startStopMacroRecordingToolStripMenuItem.Name = "startStopMacroRecordingToolStripMenuItem";
			this.startStopMacroRecordingToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
			this.startStopMacroRecordingToolStripMenuItem.Text = "Start/stop &macro recording [Ctrl+M]";
			this.startStopMacroRecordingToolStripMenuItem.Click += new System.EventHandler(this.startStopMacroRecordingToolStripMenuItem_Click);
			// 
			// executeMacroToolStripMenuItem
			// 
			this.executeMacroToolStripMenuItem.Name = "executeMacroToolStripMenuItem";
			this.executeMacroToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
			this.executeMacroToolStripMenuItem.Text = "&Execute macro [Ctrl+E]";
			this.executeMacroToolStripMenuItem.Click += new System.EventHandler(this.executeMacroToolStripMenuItem_Click);
			// 
			// name
			// 
			this.name.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.plugInBindingSource, "Name", true));
			this.name.Location = new System.Drawing.Point(46, 8);
			this.name.Name = "jssName";
			this.name.Size = new System.Drawing.Size(132, 20);
			this.name.TabIndex = 3;
			this.name.Enter += new System.EventHandler(this.helpControl_MouseHover);
			this.name.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			this.name.Validating += new System.ComponentModel.CancelEventHandler(this.typeName_Validating);
			// 
			// dotNetExtTab
			// 
			this.dotNetExtTab.Controls.Add(this.panel1);
			this.dotNetExtTab.Controls.Add(this.dotNetClassBrowse);
			this.dotNetExtTab.Controls.Add(this.dotNetName);
			this.dotNetExtTab.Controls.Add(this.label2);
			this.dotNetExtTab.Controls.Add(this.dotNetAssemblyBrowse);
			this.dotNetExtTab.Controls.Add(this.label7);
			this.dotNetExtTab.Controls.Add(this.dotNetEditorClass);
			this.dotNetExtTab.Controls.Add(this.label6);
			this.dotNetExtTab.Controls.Add(this.dotNetClass);
			this.dotNetExtTab.Controls.Add(this.label5);
			this.dotNetExtTab.Controls.Add(this.dotnetAssemblyPath);
			this.dotNetExtTab.Controls.Add(this.label4);
			this.dotNetExtTab.Controls.Add(this.label3);
			this.dotNetExtTab.Controls.Add(this.dotNetConfiguration);
			this.dotNetExtTab.Controls.Add(this.dotNetType);
			this.dotNetExtTab.Name = "dotNetExtTab";
			this.dotNetExtTab.Size = new System.Drawing.Size(748, 373);
			this.dotNetExtTab.Text = ".NET Extension";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.dotNetStatus);
			this.panel1.Controls.Add(this.dotNetFolderType);
			this.panel1.Location = new System.Drawing.Point(15, 346);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(715, 24);
			this.panel1.TabIndex = 23;
			// 
			// dotNetStatus
			// 
			this.dotNetStatus.AutoSize = false;
			this.dotNetStatus.Caption = "Load status";
			this.dotNetStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dotNetStatus.Image = ((System.Drawing.Image)(resources.GetObject("dotNetStatus.Image")));
			this.dotNetStatus.ImageIndex = 0;
			this.dotNetStatus.ImageList = this.loadingImages;
			this.dotNetStatus.Location = new System.Drawing.Point(97, 0);
			this.dotNetStatus.Name = "dotNetStatus";
			this.dotNetStatus.Size = new System.Drawing.Size(618, 24);
			this.dotNetStatus.TabIndex = 19;
			this.dotNetStatus.Click += new System.EventHandler(this.status_Click);
			this.dotNetStatus.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// dotNetFolderType
			// 
			this.dotNetFolderType.AutoSize = false;
			this.dotNetFolderType.Caption = "Set folder-type";
			this.dotNetFolderType.Dock = System.Windows.Forms.DockStyle.Left;
			this.dotNetFolderType.Image = ((System.Drawing.Image)(resources.GetObject("dotNetFolderType.Image")));
			this.dotNetFolderType.ImageIndex = 0;
			this.dotNetFolderType.Location = new System.Drawing.Point(0, 0);
			this.dotNetFolderType.Name = "dotNetFolderType";
			this.dotNetFolderType.Size = new System.Drawing.Size(97, 24);
			this.dotNetFolderType.TabIndex = 21;
			this.dotNetFolderType.Click += new System.EventHandler(this.dotNetFolderType_Click);
			this.dotNetFolderType.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// dotNetClassBrowse
			// 
			this.dotNetClassBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dotNetClassBrowse.Location = new System.Drawing.Point(710, 155);
			this.dotNetClassBrowse.Name = "dotNetClassBrowse";
			this.dotNetClassBrowse.Size = new System.Drawing.Size(20, 20);
			this.dotNetClassBrowse.TabIndex = 22;
			this.dotNetClassBrowse.Text = "...";
			this.dotNetClassBrowse.Click += new System.EventHandler(this.dotNetClassBrowse_Click);
			this.dotNetClassBrowse.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// dotNetName
			// 
			this.dotNetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dotNetName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.plugInBindingSource, "Name", true));
			this.dotNetName.Location = new System.Drawing.Point(15, 26);
			this.dotNetName.Name = "dotNetName";
			this.dotNetName.Size = new System.Drawing.Size(715, 20);
			this.dotNetName.TabIndex = 12;
			this.dotNetName.EditValueChanged += new System.EventHandler(this.dotNetName_EditValueChanged);
			this.dotNetName.Enter += new System.EventHandler(this.helpControl_MouseHover);
			this.dotNetName.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			this.dotNetName.Validating += new System.ComponentModel.CancelEventHandler(this.typeName_Validating);
			// 
			// dotNetAssemblyBrowse
			// 
			this.dotNetAssemblyBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dotNetAssemblyBrowse.Location = new System.Drawing.Point(710, 112);
			this.dotNetAssemblyBrowse.Name = "dotNetAssemblyBrowse";
			this.dotNetAssemblyBrowse.Size = new System.Drawing.Size(20, 20);
			this.dotNetAssemblyBrowse.TabIndex = 10;
			this.dotNetAssemblyBrowse.Text = "...";
			this.dotNetAssemblyBrowse.Click += new System.EventHandler(this.dotNetClassBrowse_Click);
			this.dotNetAssemblyBrowse.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// dotNetEditorClass
			// 
			this.dotNetEditorClass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dotNetEditorClass.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.plugInBindingSource, "EditorClassName", true));
			this.dotNetEditorClass.Location = new System.Drawing.Point(15, 198);
			this.dotNetEditorClass.Name = "dotNetEditorClass";
			this.dotNetEditorClass.Size = new System.Drawing.Size(715, 20);
			this.dotNetEditorClass.TabIndex = 7;
			this.dotNetEditorClass.EditValueChanged += new System.EventHandler(this.dotNetName_EditValueChanged);
			this.dotNetEditorClass.Enter += new System.EventHandler(this.helpControl_MouseHover);
			this.dotNetEditorClass.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// dotNetClass
			// 
			this.dotNetClass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dotNetClass.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.plugInBindingSource, "ClassName", true));
			this.dotNetClass.Location = new System.Drawing.Point(15, 155);
			this.dotNetClass.Name = "dotNetClass";
			this.dotNetClass.Properties.ReadOnly = true;
			this.dotNetClass.Size = new System.Drawing.Size(690, 20);
			this.dotNetClass.TabIndex = 5;
			this.dotNetClass.EditValueChanged += new System.EventHandler(this.dotNetName_EditValueChanged);
			this.dotNetClass.Enter += new System.EventHandler(this.helpControl_MouseHover);
			this.dotNetClass.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// dotnetAssemblyPath
			// 
			this.dotnetAssemblyPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dotnetAssemblyPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.plugInBindingSource, "AssemblyPath", true));
			this.dotnetAssemblyPath.Location = new System.Drawing.Point(15, 112);
			this.dotnetAssemblyPath.Name = "dotnetAssemblyPath";
			this.dotnetAssemblyPath.Properties.ReadOnly = true;
			this.dotnetAssemblyPath.Size = new System.Drawing.Size(690, 20);
			this.dotnetAssemblyPath.TabIndex = 3;
			this.dotnetAssemblyPath.Enter += new System.EventHandler(this.helpControl_MouseHover);
			this.dotnetAssemblyPath.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// dotNetConfiguration
			// 
			this.dotNetConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dotNetConfiguration.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.plugInBindingSource, "Configuration", true));
			this.dotNetConfiguration.Location = new System.Drawing.Point(15, 241);
			this.dotNetConfiguration.Name = "dotNetConfiguration";
			this.dotNetConfiguration.Size = new System.Drawing.Size(715, 99);
			this.dotNetConfiguration.TabIndex = 9;
			this.dotNetConfiguration.EditValueChanged += new System.EventHandler(this.dotNetName_EditValueChanged);
			this.dotNetConfiguration.Enter += new System.EventHandler(this.helpControl_MouseHover);
			this.dotNetConfiguration.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// dotNetType
			// 
			this.dotNetType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dotNetType.Location = new System.Drawing.Point(15, 69);
			this.dotNetType.Name = "dotNetType";
			this.dotNetType.Properties.ReadOnly = true;
			this.dotNetType.Size = new System.Drawing.Size(715, 20);
			this.dotNetType.TabIndex = 1;
			this.dotNetType.Enter += new System.EventHandler(this.helpControl_MouseHover);
			this.dotNetType.MouseHover += new System.EventHandler(this.helpControl_MouseHover);
			// 
			// noExtTab
			// 
			this.noExtTab.Controls.Add(this.label1);
			this.noExtTab.Name = "noExtTab";
			this.noExtTab.Size = new System.Drawing.Size(748, 373);
			this.noExtTab.Text = "No Extension";
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(277, 172);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(194, 26);
			this.label1.TabIndex = 0;
			this.label1.Text = "No extensions have been added.\r\nClick \'Add extension\' to add one.";
			// 
			// helpBrowser
			// 
			this.helpBrowser.CloseVisible = true;
			this.helpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpBrowser.Location = new System.Drawing.Point(0, 0);
			this.helpBrowser.Name = "helpBrowser1";
			this.helpBrowser.Size = new System.Drawing.Size(948, 92);
			this.helpBrowser.TabIndex = 0;
			this.helpBrowser.Topic = null;
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addJssExtMenuItem,
            this.addDotNetExtMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip1";
			this.contextMenuStrip.Size = new System.Drawing.Size(206, 48);
			// 
			// addJssExtMenuItem
			// 
			this.addJssExtMenuItem.Name = "addJssExtMenuItem";
			this.addJssExtMenuItem.Size = new System.Drawing.Size(205, 22);
			this.addJssExtMenuItem.Text = "Javascript (JSS) extension";
			// 
			// addDotNetExtMenuItem
			// 
			this.addDotNetExtMenuItem.Name = "addDotNetExtMenuItem";
			this.addDotNetExtMenuItem.Size = new System.Drawing.Size(205, 22);
			this.addDotNetExtMenuItem.Text = ".NET extension";
			// 
			// PlugInView
			// 
			this.AutoRefresh = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainSplit);
			this.HelpBrowser = this.helpBrowser;
			this.Name = "PlugInView";
			this.Size = new System.Drawing.Size(948, 495);
			base.ViewOpening += new System.ComponentModel.CancelEventHandler(this.ViewOpening);
			base.ViewRefreshing += new System.EventHandler(this.ViewRefreshing);
			base.InterfaceSwitched += new EnterpriseDT.Net.FtpServer.Manager.View.InterfaceSwitchedEventHandler(this.InterfaceSwitched);
			((System.ComponentModel.ISupportInitialize)(this.plugInTypeLookUpEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.plugInTypeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.configEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.plugInBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.plugInGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.plugInGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			this.mainSplit.Panel1.ResumeLayout(false);
			this.mainSplit.Panel2.ResumeLayout(false);
			this.mainSplit.ResumeLayout(false);
			this.plugInSplit.Panel1.ResumeLayout(false);
			this.plugInSplit.Panel2.ResumeLayout(false);
			this.plugInSplit.ResumeLayout(false);
			this.systemPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.showSystem.Properties)).EndInit();
			this.addRemovePanel.ResumeLayout(false);
			this.addRemovePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.jssExtTab.ResumeLayout(false);
			this.jssExtTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.type.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.jssSourcePanel)).EndInit();
			this.jssSourcePanel.ResumeLayout(false);
			this.jssSourcePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.codeEdit)).EndInit();
			this.fileStatusBar.ResumeLayout(false);
			this.fileStatusBar.PerformLayout();
			this.jssSourceCodeMenu.ResumeLayout(false);
			this.jssSourceCodeMenu.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.name.Properties)).EndInit();
			this.dotNetExtTab.ResumeLayout(false);
			this.dotNetExtTab.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dotNetName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dotNetEditorClass.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dotNetClass.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dotnetAssemblyPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dotNetConfiguration.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dotNetType.Properties)).EndInit();
			this.noExtTab.ResumeLayout(false);
			this.noExtTab.PerformLayout();
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
