/*
 * Edits the settings for authenticating FTP users against a database: the provider, a connection
 * string, a query containing the %UserName% macro, and whether stored passwords are hashed.
 * Initialize parses a saved configuration string into the fields and remembers it as the baseline.
 * On Load, the provider list is fetched from the server on a worker thread and the combo is filled
 * on the GUI thread, preselecting the provider that Initialize set. Configuration rebuilds the
 * string from the current fields, and HasChanged compares it with the baseline. The test buttons
 * send the connection string, the selected provider and a query to the server, then report the
 * outcome in message boxes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web.Security;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Extensions.DBAuth;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using EnterpriseDT.Net.FtpServer.Utility;
using SessionState;
using PasswordSecurity;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension.DBAuth
{
	/// <summary>
	/// Plug-in to authenticate a user using a database.
	/// </summary>
	public class DBAuthEditor : System.Windows.Forms.UserControl, IAuthenticatorPlugInEdit
	{
		/// <summary>
		/// Failures from the server link are shown and logged through this logger.
		/// </summary>
		private Logger logger;
		/// <summary>
		/// Holds the raw string passed to Initialize, and stays null when Initialize received no
		/// configuration.
		/// </summary>
		private string originalConfiguration;
		private const string defaultDBProviderName = "System.Data.OleDb";
		/// <summary>
		/// Read only once, when the provider list arrives, to choose the initial combo entry. Later
		/// combo changes do not update it; GetSelectedProvider and Configuration read the combo
		/// instead.
		/// </summary>
		private string selectedProvider;
		public event EventHandler Changed;

		/// <summary>
		/// InitializeComponent must run first, because CollapseHelpBrowser resizes by the
		/// splitter's second panel.
		/// </summary>
		public DBAuthEditor()
		{
			logger = Logger.GetLogger("DBAuthEditor");
			InitializeComponent();

			// Set-up the help browser
			if(MainForm.Instance != null && !MainForm.Instance.ShowHelpBrowser)
			{
				CollapseHelpBrowser();
			}
		}

		/// <summary>
		/// The plug-in info carries nothing this editor needs; all setup happens in the
		/// IAuthInitInfo overload.
		/// </summary>
		public void Initialize(IPlugInInfo info)
		{
			//No initialization.
		}

		/// <summary>
		/// With a null configuration the text boxes and radio buttons keep their designer defaults,
		/// which are empty fields with plain text checked.
		/// </summary>
		public void Initialize(IAuthInitInfo info)
		{
			if(info.Configuration != null)
			{
				// Kept as the baseline for HasChanged.
				originalConfiguration = info.Configuration;
				string connectionString, query;
				bool isPasswordHashed;
				DatabaseAuthenticator.ParseConfiguration(info.Configuration, 
					out selectedProvider, out connectionString, out query, out isPasswordHashed);
				this.connectionString.Text = connectionString;
				this.query.Text = query;
				this.passwordHashed.Checked = isPasswordHashed;
			}

			// Covers a missing configuration or a parse that left the provider null, so later
			// lookups always have a name.
			if(selectedProvider == null)
			{
				//Should never be true (but just in case), default to OLE DB.
				selectedProvider = defaultDBProviderName;
			}
		}

		private void DBAuthEditor_Load(object sender, System.EventArgs e)
		{
			// Providers are fetched from the server off the GUI thread; the combo is filled back
			// on the GUI thread.
			AsyncRunner.NewSequence()
				.OnWorkerThread(LoadDatabaseProviders)
				.OnGuiThread(OnGetDatabaseProvidersComplete)
				.Execute();
		}

		/// <summary>
		/// Passed straight through to the text box; Configuration embeds the text as typed, without
		/// trimming.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return connectionString.Text;
			}
			set
			{
				connectionString.Text = value;
			}
		}

		public string Query
		{
			get
			{
				return query.Text;
			}
			set
			{
				query.Text = value;
			}
		}

		public bool IsPasswordHashed
		{
			get
			{
				return passwordHashed.Checked;
			}
			set
			{
				passwordHashed.Checked = value;
				// Both radio buttons are set so the pair stays consistent even when the value is
				// unchanged.
				plainPassword.Checked = !value;
			}
		}

		/// <summary>
		/// Only the connection string is checked here, not the query. If no provider is selected,
		/// GetSelectedProvider throws inside the try block and the error is reported like a failed
		/// connection.
		/// </summary>
		private void TestConnection(object sender, EventArgs e)
		{
			if (!ValidateConnectionString())
			{
				return;
			}
			try
			{
				AppState.ServerLink.TestConnectionString(connectionString.Text, GetSelectedProvider());
				MsgBox.Show(this, "Connection successful", "Testing database connection", MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				MsgBox.ShowAndLog(this, ex, logger);
			}
		}

		private void userName_KeyUp(object sender, KeyEventArgs e)
		{
			// Also wired to the password box, so Enter in either field runs the test login.
			if(e.KeyCode == Keys.Return)
			{
				testLogin.PerformClick();
			}
		}

		/// <summary>
		/// Tests the current, unsaved field values and the provider chosen in the combo. It
		/// validates first, then requires a user name and password, runs the query on the server
		/// and checks the password in the first returned row.
		/// </summary>
		private void testLogin_Click(object sender, System.EventArgs e)
		{
			//Check this works first.
			if (!ValidateConfiguration())
			{
				return;
			}

			if (userName.Text.Trim() == "")
			{
				MsgBox.Show(this, "Please enter a user-name", "Testing database connection", MessageBoxIcon.Error);
				return;
			}

			// Only the blank check trims; the password is compared as typed.
			if (password.Text.Trim() == "")
			{
				MsgBox.Show(this, "Please enter a password", "Testing database connection", MessageBoxIcon.Error);
				return;
			}

			try
			{
				// Single quotes in the user name are doubled before it replaces every %UserName%
				// in the query, so O'Brien goes in as O''Brien.
				string runQuery = query.Text.Replace("%UserName%", userName.Text.Replace("'", "''"));
				DataSet authData = new DataSet();
				// The server returns the result set as XML, and ReadXml rebuilds it into tables,
				// so column order follows the query's select list.
				string xml = AppState.ServerLink.ExecuteAdHocQuery(connectionString.Text, GetSelectedProvider(), runQuery);
				authData.ReadXml(new System.IO.StringReader(xml));
				// The result comes back as XML. No table or no row means the user is not found,
				// and only the first row is checked.
				if(authData.Tables.Count == 0 || authData.Tables[0].Rows.Count == 0)
				{
					MsgBox.Show(this, "User not found", "Testing database connection", MessageBoxIcon.Error);
					return;
				}
				DataRow authDataRow = authData.Tables[0].Rows[0];
				// Column 0 must hold the password; a null or DBNull stops the test here.
				if(authDataRow[0] == null || authDataRow[0] is DBNull)
				{
					MsgBox.Show(this, "User found but no password returned", "Testing database connection", MessageBoxIcon.Error);
					return;
				}

				//Try to get the salt
				string passwordSalt = "";
				// Result columns are read by position: 0 password, 1 home folder, 2 groups, 3
				// salt. The salt is used only when a fourth column exists; otherwise it is empty.
				if (authDataRow.ItemArray.Length >= 4)
				{
					passwordSalt = authDataRow[3].ToString();
				}

				string encryptedPasswordHexString = authDataRow[0].ToString();
				// Verification is tried whatever the hashed setting is, with an empty salt when
				// the row has fewer than four columns.
				bool success = PasswordHasher.VerifyPassword(encryptedPasswordHexString, passwordSalt, password.Text);
				// A login passes if the stored value equals the typed password or verifies as its
				// hash. The hashed setting is then switched to match, which changes Configuration
				// and so HasChanged.
				if (password.Text == encryptedPasswordHexString || success)
				{
					string hashedPwString = "";
					// Trace: with hashing unchecked, a stored value that verifies as a hash checks
					// hashing. With hashing checked, a stored value equal to the typed password
					// unchecks it. In any other passing case the setting is left alone.
					if(success && this.IsPasswordHashed == false)
					{
						this.IsPasswordHashed = true;
						hashedPwString = "\n\nThe password in the data-source was hashed so hashing has been enabled.";
					}
					else if(password.Text == encryptedPasswordHexString && this.IsPasswordHashed)
					{
						this.IsPasswordHashed = false;
						hashedPwString = "\n\nThe password in the data-source was not hashed so hashing has been disabled.";
					}

					string homeFolderString = null;
					// The home folder and groups are optional, so a one-column result still
					// authenticates, with no extra lines in the message.
					if (authDataRow.ItemArray.Length > 1 && authDataRow[1] != null && !(authDataRow[1] is DBNull))
					{
						homeFolderString = "\nHome folder is " + authDataRow[1];
					}
					else
					{
						homeFolderString = "";
					}

					string groupsString = null;
					if (authDataRow.ItemArray.Length > 2 && authDataRow[2] != null && !(authDataRow[2] is DBNull))
					{
						string g = authDataRow[2].ToString();
						List<string> groups = new List<string>();
						try
						{
							// Groups must be comma-separated. A parse failure replaces the whole
							// group line with a message, and names the server does not know are
							// listed as warnings only.
							groups.AddRange(CommaSeparatedList.FromString(g));
							groupsString = "\nGroup-list: " + CommaSeparatedList.ToString(groups);
							foreach (string group in groups)
							{
								// The server configuration is requested again for each group name,
								// and a null entry marks the name as unknown.
								if (AppState.ServerLink.GetConfig().Group[group] == null)
								{
									groupsString += "\n  Warning: " + group + " is not a known group";
								}
							}
						}
						catch(Exception)
						{
							groupsString = "\nGroup-list could not be parsed.  It must be comma-separated.";
						}
					}
					else
					{
						groupsString = "";
					}
					MsgBox.Show(this, "User authenticated successfully" + homeFolderString + groupsString + hashedPwString, "Testing database connection", MessageBoxIcon.Information);
				}
				else
				{
					MsgBox.Show(this, "User found but password was not matched.", "Testing database connection", MessageBoxIcon.Error);
				}
			}
			catch(Exception ex)
			{
				MsgBox.ShowAndLog(this, ex, logger);
			}
		}
		
		/// <summary>
		/// Shows its own error box, so callers just return when it yields false.
		/// </summary>
		private bool ValidateConnectionString()
		{
			if(connectionString.Text.Trim() == "")
			{
				MsgBox.Show(this, "Please enter a connection-string", "Testing database connection", MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Stops at the first failing check, so only one message is shown. The macro test uses
		/// Contains, which is case-sensitive, so %username% is rejected.
		/// </summary>
		public bool ValidateConfiguration()
		{
			if (!ValidateConnectionString())
			{
				return false;
			}
			if (query.Text.Trim() == "")
			{
				MsgBox.Show(this, "Please enter a query", "Testing database connection", MessageBoxIcon.Error);
				return false;
			}
			if (!query.Text.Contains("%UserName%"))
			{
				MsgBox.Show(this, "Query must contain user-name macro, %UserName%", "Testing database connection", MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Wired to most controls; the hovered control is passed as the sender so the help pane can
		/// show its topic.
		/// </summary>
		private void OnMouseHover(object sender, EventArgs e)
		{
			this.helpBrowser.SetTopic(this, (Control)sender);
		}

		private void helpBrowser_CloseClicked(object sender, EventArgs e)
		{
			CollapseHelpBrowser();
		}

		private void CollapseHelpBrowser()
		{
			this.SuspendLayout();
			// The control shrinks by the help pane's height before collapsing it, so the editing
			// area keeps its size.
			this.Height -= this.splitter.Panel2.Height;
			this.splitter.Panel2Collapsed = true;
			this.ResumeLayout();
		}

		#region IAuthenticatorPlugInEdit Members

		/// <summary>
		/// Always true, so the host lets the user edit this authenticator's settings.
		/// </summary>
		public bool IsUserConfigurable
		{
			get { return true; }
		}

		/// <summary>
		/// The host embeds the editor by taking this control itself.
		/// </summary>
		public System.Windows.Forms.Control Control
		{
			get { return this; }
		}

		public bool HasChanged
		{
			get
			{
				// Compared with the string saved by Initialize. Both are null for a new, empty
				// panel, so it reports no change.
				return originalConfiguration != this.Configuration;
			}
		}

		/// <summary>
		/// A null result also matches a null baseline, so a panel left blank reports no change
		/// through HasChanged.
		/// </summary>
		public string Configuration
		{
			get
			{
				// A blank connection string or query yields null rather than a partial string.
				if (connectionString.Text.Trim() == "" || query.Text.Trim() == "")
				{
					return null;
				}

				// When nothing is selected, for example because the provider list failed to match,
				// the provider is treated as the default and the string has three parts.
				DatabaseProviderInfo provider = providerCombo.SelectedItem != null ? (DatabaseProviderInfo)((ListBoxItem)providerCombo.SelectedItem).Tag : null;
				// The default OLE DB provider is left out of the saved string, giving three parts,
				// e.g. "cs-&&-q-&&-1", while other providers add a fourth, e.g.
				// "cs-&&-q-&&-0-&&-System.Data.SqlServerCe.3.5".
				string providerName = provider != null && provider.Name != defaultDBProviderName ? provider.Name : null;
				return connectionString.Text + "-&&-" + query.Text + "-&&-" +
					(passwordHashed.Checked ? "1" : "0") + (providerName != null ? "-&&-" + providerName : "");
			}
		}


		/// <summary>
		/// Runs on the worker thread and touches no controls; it only stores the result or the
		/// exception for the GUI-thread handler.
		/// </summary>
		private void LoadDatabaseProviders(Sequence s)
		{
			try
			{
				providers = AppState.ServerLink.GetDatabaseProviders();
			}
			catch(Exception ex)
			{
				exception = ex;
			}
		}

		/// <summary>
		/// Hand-off fields between LoadDatabaseProviders on the worker thread and
		/// OnGetDatabaseProvidersComplete on the GUI thread.
		/// </summary>
		DatabaseProviderInfo [] providers;
		Exception exception;

		/// <summary>
		/// Runs on the GUI thread after the worker step, so it may update the combo and close the
		/// parent form.
		/// </summary>
		private void OnGetDatabaseProvidersComplete(Sequence s)
		{
			// Without a provider list the panel cannot work, so the parent dialog is closed as
			// cancelled.
			if(exception != null)
			{
				MsgBox.ShowAndLog(this, exception, logger);
				ParentForm.DialogResult = DialogResult.Cancel;
				ParentForm.Close();
				return;
			}			

			if(providers != null)
			{
				foreach(DatabaseProviderInfo info in providers)
				{
					string desc = info.Description;
					// The replacements shorten provider descriptions for display; for instance
					// ".NET Framework Data Provider for Odbc" becomes " Odbc", which Trim turns
					// into "Odbc".
					desc = desc.Replace(".NET Framework Data Provider for", "");
					desc = desc.Replace(" Data Provider", "");
					// SqlClient is replaced before Client, so "SqlClient" becomes "SQL Server"
					// rather than "Sql".
					desc = desc.Replace("SqlClient", "SQL Server");
					desc = desc.Replace("Client", "");
					desc = desc.Replace("Microsoft", "");
					// Only this provider name gets " 3.5" appended to its label.
					if(info.Name == "System.Data.SqlServerCe.3.5")
					{
						desc += " 3.5";
					}
					
					// The item keeps the provider info as its Tag, which Configuration and
					// GetSelectedProvider cast back to read the provider name.
					ListBoxItem item = new ListBoxItem(desc.Trim(), info);
					providerCombo.Items.Add(item);

					// Preselects the configured provider; if none matches, the warning below is
					// shown and nothing is selected.
					if(info.Name == this.selectedProvider)
					{
						providerCombo.SelectedItem = item;
					}
				}

				if(providerCombo.SelectedItem == null)
				{
					MsgBox.Show
						(
						this, 
						"The configured connection-string type is not available on the server", 
						"Unsupported Connection-String", 
						MessageBoxIcon.Warning
						);
				}
			}
		}

		#endregion

		private string GetSelectedProvider()
		{
			// Requires a selected item; with none, the casts throw, which the calling handlers
			// catch and report.
			return ((DatabaseProviderInfo)((ListBoxItem)providerCombo.SelectedItem).Tag).Name;
		}

		#region Dispose()

		//Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// The designer components are disposed only on an explicit dispose, not from a
			// finalizer.
			if(disposing)
			{			
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region UI

		/// <summary>
		/// Only displays fixed sample strings in a message box; nothing is copied into the
		/// connection-string box.
		/// </summary>
		private void connectionStringExamples_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string cs = "";
			cs += "SQL Server:\nServer=myServerAddress;Database=myDatabase;User Id=myUsername;Password=myPassword;\n\n";
			cs += "ODBC:\nDSN=myDataSource;UID=myUserName;PWD=myPassword\n\n";
			cs += "OLEDB (SQL Server Compact):\nProvider=Microsoft.SQLSERVER.CE.OLEDB.3.5;Data Source=C:\\myDirectory\\myDatabase.sdf\n\n";
			cs += "OLEDB (Excel 98):\nProvider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\myDiretory\\mySpreadsheet.xls;Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\";\n\n";
			cs += "MySQL (requires installation of MySQL Connector/Net):\nServer=localhost;Database=myDatabase;Uid=myUsername;Pwd=myPassword;";
			MsgBox.Show(this, cs, "Connection string examples");
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.Button testConnection;
		/// <summary>
		/// These two text boxes are read directly by Configuration, the validators and both test
		/// handlers, so their text is the single source of the edited values.
		/// </summary>
		private System.Windows.Forms.TextBox connectionString;
		private System.Windows.Forms.TextBox query;
		private System.Windows.Forms.Button testLogin;
		private System.Windows.Forms.TextBox userName;
		private System.Windows.Forms.RadioButton plainPassword;
		private System.Windows.Forms.RadioButton passwordHashed;
		private System.Windows.Forms.Label passwordEncodingLabel;
		private System.Windows.Forms.TextBox password;
		private EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser helpBrowser;
		private System.Windows.Forms.SplitContainer splitter;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.FlowLayoutPanel passwordPanel;
		private System.Windows.Forms.ComboBox providerCombo;
		private System.Windows.Forms.LinkLabel connectionStringExamples;

		#region InitializeComponent()

		//Initializes the view.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBAuthEditor));
			System.Windows.Forms.GroupBox groupBox2;
			System.Windows.Forms.Label label5;
			System.Windows.Forms.Label descriptionLabel;
			System.Windows.Forms.Label label6;
			System.Windows.Forms.Label passwordLabel;
			System.Windows.Forms.Label databaseTypeLabel;
			System.Windows.Forms.Label queryLabel;
			this.password = new System.Windows.Forms.TextBox();
			this.testLogin = new System.Windows.Forms.Button();
			this.userName = new System.Windows.Forms.TextBox();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.splitter = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.connectionStringExamples = new System.Windows.Forms.LinkLabel();
			this.providerCombo = new System.Windows.Forms.ComboBox();
			databaseTypeLabel = new System.Windows.Forms.Label();
			passwordLabel = new System.Windows.Forms.Label();
			this.connectionString = new System.Windows.Forms.TextBox();
			this.testConnection = new System.Windows.Forms.Button();
			this.passwordEncodingLabel = new System.Windows.Forms.Label();
			this.passwordPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.plainPassword = new System.Windows.Forms.RadioButton();
			this.passwordHashed = new System.Windows.Forms.RadioButton();
			queryLabel = new System.Windows.Forms.Label();
			this.query = new System.Windows.Forms.TextBox();
			this.helpBrowser = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
			groupBox2 = new System.Windows.Forms.GroupBox();
			label5 = new System.Windows.Forms.Label();
			descriptionLabel = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.splitter.Panel1.SuspendLayout();
			this.splitter.Panel2.SuspendLayout();
			this.splitter.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.passwordPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			groupBox2.Controls.Add(this.password);
			groupBox2.Controls.Add(passwordLabel);
			groupBox2.Controls.Add(this.testLogin);
			groupBox2.Controls.Add(this.userName);
			groupBox2.Controls.Add(label5);
			groupBox2.Location = new System.Drawing.Point(487, 57);
			groupBox2.Name = "testLoginPanel";
			groupBox2.Size = new System.Drawing.Size(130, 99);
			groupBox2.TabIndex = 7;
			groupBox2.TabStop = false;
			groupBox2.Text = "Test login";
			groupBox2.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// password
			// 
			this.password.Location = new System.Drawing.Point(66, 40);
			this.password.Name = "password";
			this.password.PasswordChar = '*';
			this.password.Size = new System.Drawing.Size(56, 20);
			this.password.TabIndex = 2;
			this.password.KeyUp += new System.Windows.Forms.KeyEventHandler(this.userName_KeyUp);
			this.password.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// passwordLabel
			// 
			passwordLabel.AutoSize = true;
			passwordLabel.Location = new System.Drawing.Point(7, 43);
			passwordLabel.Name = "passwordLabel";
			passwordLabel.Size = new System.Drawing.Size(53, 13);
			passwordLabel.TabIndex = 9;
			passwordLabel.Text = "Password";
			passwordLabel.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// testLogin
			// 
			this.testLogin.Location = new System.Drawing.Point(41, 66);
			this.testLogin.Name = "testLogin";
			this.testLogin.Size = new System.Drawing.Size(81, 23);
			this.testLogin.TabIndex = 3;
			this.testLogin.Text = "Test login";
			this.testLogin.UseVisualStyleBackColor = true;
			this.testLogin.Click += new System.EventHandler(this.testLogin_Click);
			this.testLogin.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// userName
			// 
			this.userName.Location = new System.Drawing.Point(66, 14);
			this.userName.Name = "userName";
			this.userName.Size = new System.Drawing.Size(56, 20);
			this.userName.TabIndex = 1;
			this.userName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.userName_KeyUp);
			this.userName.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(7, 17);
			label5.Name = "userNameLabel";
			label5.Size = new System.Drawing.Size(58, 13);
			label5.TabIndex = 0;
			label5.Text = "User-name";
			label5.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.splitter);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(632, 425);
			this.panelControl1.TabIndex = 0;
			// 
			// splitter
			// 
			this.splitter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitter.Location = new System.Drawing.Point(2, 2);
			this.splitter.Name = "splitContainer1";
			this.splitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitter.Panel1
			// 
			this.splitter.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitter.Panel2
			// 
			this.splitter.Panel2.Controls.Add(this.helpBrowser);
			this.splitter.Size = new System.Drawing.Size(628, 421);
			this.splitter.SplitterDistance = 312;
			this.splitter.TabIndex = 14;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.connectionStringExamples);
			this.splitContainer2.Panel1.Controls.Add(this.providerCombo);
			this.splitContainer2.Panel1.Controls.Add(databaseTypeLabel);
			this.splitContainer2.Panel1.Controls.Add(label6);
			this.splitContainer2.Panel1.Controls.Add(this.connectionString);
			this.splitContainer2.Panel1.Controls.Add(this.testConnection);
			this.splitContainer2.Panel1.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.passwordEncodingLabel);
			this.splitContainer2.Panel2.Controls.Add(this.passwordPanel);
			this.splitContainer2.Panel2.Controls.Add(queryLabel);
			this.splitContainer2.Panel2.Controls.Add(this.query);
			this.splitContainer2.Panel2.Controls.Add(groupBox2);
			this.splitContainer2.Panel2.Controls.Add(descriptionLabel);
			this.splitContainer2.Panel2.MouseHover += new System.EventHandler(this.OnMouseHover);
			this.splitContainer2.Size = new System.Drawing.Size(628, 312);
			this.splitContainer2.SplitterDistance = 109;
			this.splitContainer2.TabIndex = 13;
			// 
			// connectionStringExamples
			// 
			this.connectionStringExamples.AutoSize = true;
			this.connectionStringExamples.Location = new System.Drawing.Point(124, 52);
			this.connectionStringExamples.Name = "examples";
			this.connectionStringExamples.Size = new System.Drawing.Size(51, 13);
			this.connectionStringExamples.TabIndex = 9;
			this.connectionStringExamples.TabStop = true;
			this.connectionStringExamples.Text = "examples";
			this.connectionStringExamples.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.connectionStringExamples_LinkClicked);
			// 
			// providerCombo
			// 
			this.providerCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.providerCombo.FormattingEnabled = true;
			this.providerCombo.Location = new System.Drawing.Point(12, 25);
			this.providerCombo.MaxDropDownItems = 20;
			this.providerCombo.Name = "provider";
			this.providerCombo.Size = new System.Drawing.Size(208, 21);
			this.providerCombo.TabIndex = 8;
			this.providerCombo.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// databaseTypeLabel
			// 
			databaseTypeLabel.AutoSize = true;
			databaseTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			databaseTypeLabel.Location = new System.Drawing.Point(12, 9);
			databaseTypeLabel.Name = "label5";
			databaseTypeLabel.Size = new System.Drawing.Size(89, 13);
			databaseTypeLabel.TabIndex = 7;
			databaseTypeLabel.Text = "Database type";
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label6.Location = new System.Drawing.Point(12, 52);
			label6.Name = "label1";
			label6.Size = new System.Drawing.Size(106, 13);
			label6.TabIndex = 0;
			label6.Text = "Connection-string";
			// 
			// connectionString
			// 
			this.connectionString.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.connectionString.Location = new System.Drawing.Point(12, 68);
			this.connectionString.Multiline = true;
			this.connectionString.Name = "connectionString";
			this.connectionString.Size = new System.Drawing.Size(523, 38);
			this.connectionString.TabIndex = 1;
			this.connectionString.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// testConnection
			// 
			this.testConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.testConnection.Location = new System.Drawing.Point(541, 68);
			this.testConnection.Name = "testConnection";
			this.testConnection.Size = new System.Drawing.Size(76, 39);
			this.testConnection.TabIndex = 2;
			this.testConnection.Text = "Test connection";
			this.testConnection.UseVisualStyleBackColor = true;
			this.testConnection.Click += new System.EventHandler(this.TestConnection);
			this.testConnection.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// descriptionLabel
			// 
			descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			descriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			descriptionLabel.Location = new System.Drawing.Point(12, 13);
			descriptionLabel.Name = "label3";
			descriptionLabel.Size = new System.Drawing.Size(608, 43);
			descriptionLabel.TabIndex = 5;
			descriptionLabel.Text = resources.GetString("label3.Text");
			// 
			// passwordEncodingLabel
			// 
			this.passwordEncodingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.passwordEncodingLabel.AutoSize = true;
			this.passwordEncodingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.passwordEncodingLabel.Location = new System.Drawing.Point(10, 159);
			this.passwordEncodingLabel.Name = "passwordEncodingLabel";
			this.passwordEncodingLabel.Size = new System.Drawing.Size(117, 13);
			this.passwordEncodingLabel.TabIndex = 8;
			this.passwordEncodingLabel.Text = "Password encoding";
			// 
			// passwordPanel
			// 
			this.passwordPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.passwordPanel.AutoSize = true;
			this.passwordPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.passwordPanel.Controls.Add(this.plainPassword);
			this.passwordPanel.Controls.Add(this.passwordHashed);
			this.passwordPanel.Location = new System.Drawing.Point(12, 171);
			this.passwordPanel.Name = "passwordPanel";
			this.passwordPanel.Size = new System.Drawing.Size(187, 23);
			this.passwordPanel.TabIndex = 16;
			// 
			// plainPassword
			// 
			this.plainPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.plainPassword.AutoSize = true;
			this.plainPassword.Checked = true;
			this.plainPassword.Location = new System.Drawing.Point(3, 3);
			this.plainPassword.Name = "plain";
			this.plainPassword.Size = new System.Drawing.Size(68, 17);
			this.plainPassword.TabIndex = 9;
			this.plainPassword.TabStop = true;
			this.plainPassword.Text = "Plain text";
			this.plainPassword.UseVisualStyleBackColor = true;
			this.plainPassword.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// passwordHashed
			// 
			this.passwordHashed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.passwordHashed.AutoSize = true;
			this.passwordHashed.Location = new System.Drawing.Point(77, 3);
			this.passwordHashed.Name = "passwordHashed";
			this.passwordHashed.Size = new System.Drawing.Size(107, 17);
			this.passwordHashed.TabIndex = 10;
			this.passwordHashed.Text = "MD5/SHA1 hash";
			this.passwordHashed.UseVisualStyleBackColor = true;
			this.passwordHashed.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// queryLabel
			// 
			queryLabel.AutoSize = true;
			queryLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			queryLabel.Location = new System.Drawing.Point(12, 0);
			queryLabel.Name = "label2";
			queryLabel.Size = new System.Drawing.Size(183, 13);
			queryLabel.TabIndex = 3;
			queryLabel.Text = "Query for authenticating a user";
			// 
			// query
			// 
			this.query.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.query.Location = new System.Drawing.Point(12, 57);
			this.query.Multiline = true;
			this.query.Name = "query";
			this.query.Size = new System.Drawing.Size(469, 99);
			this.query.TabIndex = 4;
			this.query.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// helpBrowser
			// 
			this.helpBrowser.CloseVisible = true;
			this.helpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpBrowser.Location = new System.Drawing.Point(0, 0);
			this.helpBrowser.Name = "helpBrowser";
			this.helpBrowser.Size = new System.Drawing.Size(628, 105);
			this.helpBrowser.TabIndex = 13;
			this.helpBrowser.Topic = "DBAuthEditor";
			this.helpBrowser.CloseClicked += new System.EventHandler(this.helpBrowser_CloseClicked);
			// 
			// DBAuthEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl1);
			this.Name = "DBAuthEditor";
			this.Size = new System.Drawing.Size(632, 425);
			this.Load += new System.EventHandler(this.DBAuthEditor_Load);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.splitter.Panel1.ResumeLayout(false);
			this.splitter.Panel2.ResumeLayout(false);
			this.splitter.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			this.splitContainer2.ResumeLayout(false);
			this.passwordPanel.ResumeLayout(false);
			this.passwordPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

	}
}
