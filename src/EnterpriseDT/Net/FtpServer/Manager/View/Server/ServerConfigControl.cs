/*
 * Edits one server row of a ConfigDataSet in a DevExpress vertical grid, with a panel of license
 * links below the grid. Setting SelectedIDs moves serversBindingSource. Its CurrentChanged handler
 * loads the row's encrypted ConnectionInfo into the shared ConnectionEditor and calls
 * OnPrimaryChanged, which updates the links, the sync rows and the splitter. Unbound rows are
 * filled on demand from the row, its license and AppState.ServerLink. Sites and listening
 * interfaces are edited in popups that write straight to the ServerSiteRows. The sync period is
 * stored in milliseconds but shown and edited in seconds, and an activation key is validated
 * before it is written to the row and the config is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager.View.Extension.Gateway;
using EnterpriseDT.Net.FtpServer.Manager.View.Licensing;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Util.License;
using SessionState;
using System.Diagnostics;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Server
{
    /// <summary>
    /// Server configuration form
    /// </summary>
    public class ServerConfigControl : ServerConfigControlBase, ICompactible
    {
        /// <summary>
        /// Shown instead of a number when the sync period is null or zero. The parse handler also
        /// compares typed text against it, so both handlers rely on this one value.
        /// </summary>
        private static string NoSynchronisation = "No sync.";

        /// <summary>
        /// Used only to log exceptions caught in OnPrimaryChanged.
        /// </summary>
        private Logger mLogger;
        /// <summary>
        /// A single editor is reused for every server. CurrentChanged clears its Connection and
        /// reloads it, and each edit in it is encrypted back into the current row.
        /// </summary>
        private ConnectionEditor mConnectionEditor;
        /// <summary>
        /// Holds the designer title with its %ServerName% placeholder, so each selection is
        /// substituted into the template rather than into the previous server's name.
        /// </summary>
        private string mTitle;
        /// <summary>
        /// Backs CompactMode; the only effect of the value shown here is the title's visibility.
        /// </summary>
        private bool mCompactMode;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ServerConfigControl()
        {
            mLogger = Logger.GetLogger("ServerConfigControl");
            // Created ahead of InitializeComponent, so it already exists before any handler wired
            // there can run.
            mConnectionEditor = new ConnectionEditor();
            InitializeComponent();

            // build popup containers
            PopupContainerControl pc;

            // The popup container hosts the connection editor. Once assigned to editConnection, it
            // opens from the Connection grid row.
            pc = new PopupContainerControl();
            // The name field is hidden and credentials are shown, because the row supplies no name
            // of its own.
            mConnectionEditor.NameVisible = false;
            mConnectionEditor.CredentialsVisible = true;
            mConnectionEditor.Dock = DockStyle.Fill;
            // Each change in the connection editor is written back to the current row's
            // ConnectionInfo.
            mConnectionEditor.PropertyChanged += new PropertyChangedEventHandler(ConnectionEditor_PropertyChanged);
            pc.Controls.Add(mConnectionEditor);
            // Must follow InitializeComponent, which creates editConnection.
            editConnection.PopupControl = pc;

            // Set title
            mTitle = title.Text;
            
            // Setup vertical grid
            PrepareVGridControl(serverPropertyGrid);
        }
        #endregion

        #region Properties Accessors/Mutators

        /// <summary>
        /// Enable/disable compact mode
        /// </summary>
        [Category("View")]
        public bool CompactMode
        {
            get { return mCompactMode; }
            set 
            { 
                // Only the flag and the title's visibility change here; the grid and the links are
                // left as they are.
                mCompactMode = value;
                // The title label is shown only in compact mode.
                title.Visible = value;
            }
        }

        public override void SuspendBinding()
        {
        }

        public void ResumeBinding()
        {
        }

        /// <summary>
        /// Closes any in-place grid editor that is open, so a pending cell edit is committed or
        /// dropped before the caller goes on.
        /// </summary>
        public override void CloseEditor()
        {
            serverPropertyGrid.CloseEditor();
        }

        /// <summary>
        /// Set the selected object.
        /// </summary>
        public override IList<Guid> SelectedIDs
        {
            // Accepts zero or one server ID. For example, a list of two IDs throws, an empty list
            // clears the current row, and one ID that is not in the table also gives position -1.
            set
            {
                // only handle single servers
                if (value.Count > 1)
                    throw new ArgumentException("ServerConfigControl does not support multi-server editing");

                // Find returns -1 when no row has that ServerID, and an empty list also gives -1,
                // so the grid is left with no current row rather than a stale one.
                serversBindingSource.Position = 
                    value.Count == 1 ? serversBindingSource.Find("ServerID", value[0]) : -1;

                if (serversBindingSource.Position >= 0)
                {
                    // The title is rewritten only when a row was found. With no selection it keeps
                    // its previous text.
                    title.Text = mTitle.Replace("%ServerName%", SelectedRow.Name);
                }

                // This is called even with no row selected, so OnPrimaryChanged has to cope with a
                // null SelectedRow.
                OnPrimaryChanged(AppState.MainForm.GetEdition());
            }
        }

        /// <summary>
        /// Exposes the grid that the constructor passed to PrepareVGridControl.
        /// </summary>
        public override VGridControl GridControl
        {
            get { return serverPropertyGrid; }
        }

        /// <summary>
        /// Read from serversBindingSource on every access, so it always follows the current
        /// position. With no current row, the code here treats it as null.
        /// </summary>
        public override ConfigDataSet.ServerRow SelectedRow
        {
            get { return GetCurrentRow<ConfigDataSet.ServerRow>(serversBindingSource); }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs whenever the binding source's current item changes, including a change made by the
        /// SelectedIDs setter.
        /// </summary>
        private void serversBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            ConfigDataSet.ServerRow serverRow = GetCurrentRow<ConfigDataSet.ServerRow>(serversBindingSource);
            // Cleared first so that a server with no ConnectionInfo does not show the previous
            // server's connection.
            mConnectionEditor.Connection.ClearProperties();

            // Null or blank ConnectionInfo is never passed to Decompress. The editor then stays
            // empty.
            if (serverRow != null && !serverRow.IsConnectionInfoNull() && serverRow.ConnectionInfo.Trim() != "")
            {
                // ConnectionInfo holds PasswordCipher-encrypted XML. Decrypting it gives the XML
                // that the editor's Connection reads.
                string xml = PasswordCipher.PasswordCipher.Decrypt(serverRow.ConnectionInfo);
                mConnectionEditor.Connection.ReadXml(xml);
            }
            // Uses the edition from the server config, while the SelectedIDs setter passes the
            // main form's edition.
            OnPrimaryChanged(AppState.ServerLink.GetConfig().ConfigEdition);
        }

        /// <summary>
        /// Runs for each property change in the shared editor. The change is encrypted and stored
        /// in the current row's ConnectionInfo, which the grid binds to rowConnectionInfo.
        /// </summary>
        private void ConnectionEditor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ConfigDataSet.ServerRow serverRow = GetCurrentRow<ConfigDataSet.ServerRow>(serversBindingSource);
            // Every editor property change rewrites the whole compressed XML. This assumes a
            // current row exists.
            serverRow.ConnectionInfo = PasswordCipher.PasswordCipher.Encrypt(mConnectionEditor.Connection.GetXml());
        }

        /// <summary>
        /// Serves values only for the unbound rows. A row that matches no branch keeps its value as
        /// set by the grid. The license is looked up again on each call.
        /// </summary>
        private void serverPropertyGrid_CustomUnboundData(object sender, CustomDataEventArgs e)
        {
            // Only reads are served. Set requests are ignored, and edits to the unbound Sites and
            // interface rows go through their popups instead.
            if (!e.IsGetData)
                return;

            // SelectedRow is dereferenced without a null check, so this handler needs a current
            // row.
            LicenseService.ServerLicense licenseRow = SelectedRow.GetLicense();
            // A license that exists but is not licensed is treated like no license, so every
            // license row shows "(none)".
            bool hasLicense = licenseRow != null && licenseRow.IsLicensed();

            if (e.Row == rowLicenseType)
                e.Value = hasLicense ? (licenseRow.IsTrial() ? "Trial" : "Production") : "(none)";
            else if (e.Row == rowPurchaseReference)
                e.Value = hasLicense ? licenseRow.GetPurchaseReference() : "(none)";
            else if (e.Row == rowEdition)
                e.Value = hasLicense ? licenseRow.Edition.ToString() : "(none)";
            else if (e.Row == rowExpiryDate)
            {
                // An expiry year of 9999 is shown as "Never". Any other expiry is shown as a short
                // date in the current culture.
                if (!hasLicense)
                    e.Value = "(none)";
                else if (licenseRow.ExpiryDate.Year == 9999)
                    e.Value = "Never";
                else
                    e.Value = licenseRow.ExpiryDate.ToShortDateString();
            }
            else if (e.Row == rowIPAddresses)
                e.Value = SelectedRow.IPAddresses.Replace(",", ", ");
            else if (e.Row == rowSites)
                e.Value = SelectedRow.EnabledSitesString;
            else if (e.Row == rowLastContactTime)
                e.Value = AppState.ServerLink.GetStatus(SelectedRow.ServerID);
        }

        /// <summary>
        /// The text comes from the shared editor's Connection, not from the encrypted cell value,
        /// so the row shows the connection as it is currently loaded or edited.
        /// </summary>
        private void connectionInfo_DisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = mConnectionEditor.Connection.ToString();
        }

        private void ServerConfigControl_Load(object sender, EventArgs e)
        {
            // The designer gives linkPanel a fixed size, and it fills the control only from Load
            // onward.
            linkPanel.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The event's edition is passed on, so the links are recomputed for the interface that is
        /// now active.
        /// </summary>
        private void ServerConfigControl_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e)
        {
            OnPrimaryChanged(e.Edition);
        }

        private void serverPropertyGrid_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Commits the row edit on every cell change, so bound values reach the DataSet at
            // once.
            SelectedRow.EndEdit();
            // Closing the editor after EndEdit leaves no editor open over the committed value.
            serverPropertyGrid.CloseEditor();
        }

        /// <summary>
        /// The stored value is in milliseconds and is shown in seconds with digit grouping. For
        /// example, 90000000 becomes 90000 seconds and shows as "90,000" with a comma separator. A
        /// non-zero value that is not an int keeps the grid's default text.
        /// </summary>
        private void synchronisationPeriod_DisplayText(object sender, 
            CustomDisplayTextEventArgs e)
        {
            // "Off" if no value or zero value
            if (e.Value == null || e.Value.ToString() == "0")
            {
                // Leaving the handler here keeps the number formatting below from replacing this
                // text.
                e.DisplayText = NoSynchronisation;
                return;
            }

            // format value as integer with separated thousands 
            if(e.Value is int)
                e.DisplayText = string.Format("{0:###,###,##0}", (int)e.Value/1000);
        }

        /// <summary>
        /// Runs when the editor opens. For example, a stored 45000 ms opens as "45". A value that
        /// is not an int is left for the editor's default formatting.
        /// </summary>
        private void synchronisationPeriod_FormatEditValue(object sender, 
            ConvertEditValueEventArgs e)
        {
            // switch milliseconds to seconds for editing
            if(e.Value is int)
            {
                // Uses the same milliseconds-to-seconds conversion as the display text, so the
                // editor opens on the value that was shown.
                e.Value = string.Format("{0:###,###,##0}", (int)e.Value/1000);
                // Handled tells the editor to use this converted value.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs when the user leaves the editor. For example, typed "1,500" parses with
        /// AllowThousands to 1500 and is stored as 1500000. Text that int.Parse cannot read throws
        /// FormatException.
        /// </summary>
        private void synchronisationPeriod_ParseEditValue(object sender, 
            ConvertEditValueEventArgs e)
        {
            // switch seconds to milliseconds for saving
            if(e.Value is string)
            {
                // Empty text, or text matching NoSynchronisation, is saved as 0 rather than
                // parsed.
                bool hasValue = e.Value != null && 
                                e.Value.ToString() != "" && 
                                e.Value.ToString().ToLower() != NoSynchronisation;

                // Converts seconds to milliseconds, so "30" becomes 30000. Blank input becomes 0,
                // which reads as no synchronisation, and negative input is clamped to 0.
                e.Value = hasValue ? 
                    Math.Max(0, int.Parse((string)e.Value, System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowThousands) * 1000) : 0;
                // Handled makes the grid store the converted int rather than the raw string.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Formats the last-contact value that CustomUnboundData took from ServerLink.GetStatus.
        /// Null shows "Unknown", and a value of any other type keeps its default text.
        /// </summary>
        private void synchronisationInterval_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value == null)
                e.DisplayText = "Unknown";
            else if (e.Value is DateTime)
            {
                // For example, a contact earlier today shows only the time, while one from
                // yesterday shows the time followed by the date.
                DateTime date = (DateTime)e.Value;
                // Today's contact shows only the long time. Any other day also gets the short
                // date, both in the current culture.
                e.DisplayText = date.ToString("T");
                
                // Only show the date if it's not today
                if (date.Date != DateTime.Today)
                    e.DisplayText += " " + date.ToString("d");
            }
        }

        /// <summary>
        /// Opens the manual activation dialog, and applies the entered key only when the dialog
        /// returns OK and ValidateActivationKey accepts the key.
        /// </summary>
        private void activateManually_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ActivateManualForm form = new ActivateManualForm();
            // The dialog gets this server's machine ID, the same ID ValidateActivationKey later
            // checks the key against.
            form.MachineID = SelectedRow.GetMachineID();

            // The key is validated before it touches the row, so a cancelled dialog or a rejected
            // key leaves the configuration unchanged.
            if (form.ShowDialog(this) == DialogResult.OK && 
                ValidateActivationKey(form.ActivationKey))
            {
                try
                {
                    // The order matters. The new key sets the row's license, that license's
                    // edition becomes the config edition, and then the server is saved, the
                    // connection reset and the edition applied before the links are refreshed.
                    SelectedRow.ActivationKey = form.ActivationKey;
                    // The config edition is taken from the license that was just set, so it
                    // matches the edition that ValidateActivationKey accepted.
                    AppState.ServerLink.GetConfig().ConfigEdition = SelectedRow.GetLicense().Edition;
                    // SaveConfig is the step that can throw ConfigSaveException. The key has
                    // already been written to the row by then.
                    AppState.ServerLink.SaveConfig();
                    // The connection is reset only after a successful save, and then the main form
                    // applies the new edition.
                    AppState.ServerLink.ResetServerConnection(false);
                    MainForm.Instance.ApplyEdition(AppState.ServerLink.GetConfig().ConfigEdition);
                    OnPrimaryChanged(MainForm.Instance.GetEdition());
                    
                    // Need to to this to refresh sites that are no longer enabled
                    serverPropertyGrid.RefreshDataSource();
                }
                catch (ConfigSaveException csx)
                {
                    // A save failure goes to the main form's handler. The steps after the save are
                    // skipped.
                    AppState.MainForm.HandleConfigSaveError(csx);
                }
            }
        }

        /// <summary>
        /// Returns true only when the key decodes to a valid license for this machine, for an
        /// edition no lower than the configured one. Each failure shows its own message box and
        /// returns false.
        /// </summary>
        private bool ValidateActivationKey(string key)
        {
            // The key is tied to this server's machine ID, so a key made for another machine fails
            // both attempts below.
            string machineID = SelectedRow.GetMachineID();
            // The key is checked against two fixed key strings in turn. The second is tried only
            // when the first gives an invalid license.
            LicenseService.ServerLicense licenseRow = new LicenseService.ServerLicense(
                "0011010001040097BEC4C3BF19A537AFFFA37FCB881A3AA6DF99F12A6068F87199463CBE7414BDA33E49266C485F613510AE63CF735295D9B2513AD29D3419FEF76D0BA7F97E97152218DA5A4050B780894F1BED760FE5327CC27A8A0EB55089D94FD8A9E3BA248FEBCB39218BBD5FCFD07425E4EF1B5DC169F1AFBDD831769C8E86D45F99B6E7",
                key, machineID);

			// Decryption may fail for old pre-10.00 keys
			if ( !licenseRow.IsValid() )
				licenseRow = new LicenseService.ServerLicense(
					"0011010001040081FC3EFE8095FB65477D474EBF3B51C44D681E179104861ABD99A98947B8D1059681239E88E7BACB9A2F27F0CF1B179F18214674CCF734860303EA0904FA14CB6D0652EF1031BF25A8F2BBD59C0653E4CB7BD745B0AAFA5AC734CBAAC919263D9F5027C0206D184F6AEF5574A593DC0F0820C28B7F55FFEE76C3F47498311F17",
					key, machineID);

			// if still invalid after second attempt then bad key
            if (!licenseRow.IsValid())
            {
                MsgBox.Show(this, 
                    "Corrupt license.  Please contact support (support@vendor.example).", 
                        "License Error", MessageBoxIcon.Hand);

                return false;
            }

            // Edition values are compared by enum order. A license for a lower edition than the
            // one configured is rejected, while an equal or higher one is accepted.
            if (licenseRow.Edition < AppState.ServerLink.GetConfig().ConfigEdition)
            {
                // The message names the configured edition first and the license's edition second.
                string message = string.Format(
                    "This license is for a lower edition.  {0} features have been enabled, " + 
                    "but the license is only for the {1} edition.", 
                    AppState.ServerLink.GetConfig().ConfigEdition, licenseRow.Edition);
                MsgBox.Show(this, message, 
                    "License Error", MessageBoxIcon.Hand);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Recomputes which license links show, whether the sync rows can be edited, and where the
        /// splitter sits. It is called after selection, interface switches, activation and upgrade.
        /// Each caller passes the edition it treats as current.
        /// </summary>
        private void OnPrimaryChanged(Edition edition)
        {
            try
            {
                // Layout is suspended so the visibility changes below are laid out together at
                // ResumeLayout.
                flowPanel.SuspendLayout();
                // Height 0 leaves height unlimited. With AutoSize GrowAndShrink, the links wrap at
                // the grid's width and the panel grows downward.
                flowPanel.MaximumSize = new Size(
                    splitContainer1.Panel1.Width, 0);

                // With no server selected the link visibility is left as it was, but the sync rows
                // and the upgrade text are still updated.
                if (SelectedRow != null)
                {
                    // GetLicense can return null. Each test below treats null as having no
                    // license.
                    LicenseService.ServerLicense licenseRow = SelectedRow.GetLicense();
                    
                    // Purchase shows for a trial license or none. Support extension shows only for
                    // a production license. Upgrade needs a license and an edition below
                    // Enterprise.
                    purchaseLink.Visible = licenseRow == null || licenseRow.IsTrial();
                    // Stays visible for any selected server. Only its text changes below.
                    activateManually.Visible = true;
                    // For example, a production license with Enterprise hides this link. A trial,
                    // no license, or any lower edition shows it.
                    editionLink.Visible = licenseRow == null || licenseRow.IsTrial() || edition < Edition.Enterprise;
                    updateSupport.Visible = licenseRow != null && !licenseRow.IsTrial();
                    // For example, a trial license at Standard shows the upgrade link, while no
                    // license or Enterprise hides it.
                    upgradeToPro.Visible = licenseRow != null && edition < Edition.Enterprise;
                    // This compares against local now, so a 9999 expiry never shows EXPIRED.
                    licenseExpired.Visible = licenseRow != null ? 
                        licenseRow.ExpiryDate < DateTime.Now : false;

                    // A production license offers to replace the key, while a trial or no license
                    // offers to apply a purchased one.
                    if (licenseRow != null && !licenseRow.IsTrial())
                        activateManually.Text = "Apply new license";
                    else
                        activateManually.Text = "Apply purchased license";
                }

                // Fix primary grid rows when switching
                rowSyncEnabled.Enabled = rowSyncPeriod.Enabled = SelectedRow == null ||
                    ! SelectedRow.IsPrimary;
                    
                // ResumeLayout lets the AutoSize panel take its new height from the links that are
                // now visible.
                flowPanel.ResumeLayout();
                // This must follow ResumeLayout, which gives flowPanel its final height. The
                // splitter then leaves the lower panel exactly as tall as the links.
                splitContainer1.SplitterDistance = 
                    splitContainer1.Height - flowPanel.Height;
                
                // Offers the next edition up: Standard leads to Professional, and any other
                // edition leads to Enterprise.
                upgradeToPro.Text = string.Format(
                    "Upgrade to {0} edition", edition == Edition.Standard ? "Professional" : "Enterprise");
            }
            catch (Exception x)
            {
                // Any exception during the layout or license checks is logged, and the panel keeps
                // whatever state it had reached.
                mLogger.Error("No license was found for this machine", x);
            }
            
        }

        /// <summary>
        /// Opens the support page through LaunchBrowser, which falls back to a message box.
        /// </summary>
        private void OnSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LaunchBrowser("http://vendor.example/products/completeftp/support/");
        }

        /// <summary>
        /// With no license, the message names Professional as the installed edition.
        /// </summary>
        private void licenseError_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string message = string.Format(
                "The installed license is for a lower edition.  {0} features have been enabled, " + 
                "but the installed license is only for the {1} edition.", 
                AppState.ServerLink.GetConfig().ConfigEdition, 
                SelectedRow.GetLicense() != null ? 
                SelectedRow.GetLicense().Edition : Edition.Professional);
            MsgBox.Show(this, message, 
                "License Error", MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Opens the pricing page through LaunchBrowser.
        /// </summary>
        private void onPurchaseLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LaunchBrowser("http://vendor.example/products/completeftp/pricing/");
        }

        /// <summary>
        /// Opens the edition comparison page through LaunchBrowser.
        /// </summary>
        private void onCompareLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LaunchBrowser("http://vendor.example/products/completeftp/editions/");
        }

        /// <summary>
        /// Any exception from Process.Start is caught, so a failure to open the page never leaves
        /// this method.
        /// </summary>
        private void LaunchBrowser(string url)
        {
            try
            {
                // Process.Start opens the URL with the shell's default handler. If that throws,
                // the URL is shown so the user can open it by hand.
                Process.Start(url);
            }
            catch(Exception)
            {
                MsgBox.Show(this, "Please visit " + url,
                    "Could not launch browser", MessageBoxButtons.OK);
            }            
        }

        /// <summary>
        /// Upgrades in place only for a trial license and only after the user answers Yes.
        /// Otherwise it shows an information message and changes nothing.
        /// </summary>
        private void upgradeToPro_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseService.ServerLicense licenseRow = SelectedRow.GetLicense();
            
            MsgBox msgBox = new MsgBox();
            msgBox.Title = "Upgrade to Professional Edition";

            // Only a trial license can be upgraded in place. Otherwise the user is pointed to
            // sales.
            if (licenseRow != null && licenseRow.IsTrial())
            {
                msgBox.Icon = MessageBoxIcon.Question;
                msgBox.Text = "Are you sure you want to upgrade to CompleteFTP Professional?\nYou will not be able to downgrade without reinstalling and deleting your configuration.";
                msgBox.Buttons = MessageBoxButtons.YesNo;

                if (msgBox.ShowDialog(this) == DialogResult.Yes)
                {
                    // Despite its name, this value is the configured edition, not the edition of
                    // the license.
                    Edition licenseEdition = AppState.ServerLink.GetConfig().ConfigEdition;
                    // Moves up one step from the configured edition: Standard becomes
                    // Professional, and anything else becomes Enterprise.
                    Edition upgradeEdition = (licenseEdition == Edition.Standard) ?
                        Edition.Professional : Edition.Enterprise;

                    // The edition is written as an int into the first Version entry before the
                    // connection is reset and the edition applied.
                    AppState.ServerLink.GetConfig().Version[0].Edition = (int)upgradeEdition;
                    // The connection is reset after the edition number is written into the
                    // config's first Version entry.
                    AppState.ServerLink.ResetServerConnection(false);
                    MainForm.Instance.ApplyEdition(upgradeEdition);
                    OnPrimaryChanged(MainForm.Instance.GetEdition());
                    // Refreshing re-queries the unbound rows, so the license and site rows reflect
                    // the new edition.
                    serverPropertyGrid.RefreshDataSource();
                }
            }
            else
            {
                // Reached for no license or a production license. The box only informs and has no
                // effect.
                msgBox.Icon = MessageBoxIcon.Asterisk;
                msgBox.Text = "Please e-mail sales@vendor.example to ask about upgrading your CompleteFTP license.";
                msgBox.ShowDialog(this);
            }
        }

        /// <summary>
        /// Rebuilds the checklist from the selected server's ServerSiteRows each time the popup
        /// opens, so it never shows another server's sites.
        /// </summary>
        private void sitesPopup_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Clearing first keeps items from accumulating across openings.
            sitesListBox.Items.Clear();
            // Every site link is listed except the admin site. The display text is the site's name
            // and the check state is its Enabled flag.
            foreach (ConfigDataSet.ServerSiteRow siteLink in SelectedRow.GetServerSiteRows())
            {
                // The admin site is never listed, so it cannot be disabled from here.
                if (siteLink.SiteID != SystemGuids.AdminSite)
                {
                    // The ServerSiteRow is stored as the item value, which lets ItemCheck write
                    // Enabled straight back.
                    sitesListBox.Items.Add(
                        siteLink, siteLink.SiteRow.Name, 
                        siteLink.Enabled?CheckState.Checked:CheckState.Unchecked, true);
                }
            }
        }

        private void sitesListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // DevExpress raises ItemCheck after the state has changed, so CheckState here is
            // already the new value. The item value is the ServerSiteRow added in
            // sitesPopup_QueryPopUp.
            CheckedListBoxItem value = sitesListBox.Items[e.Index];
            ((ConfigDataSet.ServerSiteRow)value.Value).Enabled = 
                value.CheckState == CheckState.Checked;

            // Posts the edit so the grid sees the row as changed while the popup is still open.
            serverPropertyGrid.PostEditor();
        }

        private void sitesPopup_Closed(object sender, ClosedEventArgs e)
        {
            // Closing the editor before refreshing makes rowSites re-query its unbound text from
            // the updated ServerSiteRows.
            serverPropertyGrid.CloseEditor();
            serverPropertyGrid.RefreshDataSource();
        }

        /// <summary>
        /// Select the interface popup when the popup is launched.
        /// </summary>
        private void ftpInterfacesPopup_QueryPopUp(object sender, CancelEventArgs e)
        {
            // One interfacesPopup is shared by three editors, and a control can have only one
            // parent. Each QueryPopUp therefore attaches it to its own editor and detaches it from
            // the other two.
            sftpInterfaceEdit.PopupControl = null;
            ftpInterfaceEdit.PopupControl = interfacesPopup;
            httpInterfaceEdit.PopupControl = null;
            
            // select the correct interface panel
            SwitchInterface(InterfaceControl.InterfaceType.FTPInterfaces);
        }

        /// <summary>
        /// Select the interface popup when the popup is launched.
        /// </summary>
        private void sftpInterfacesPopup_QueryPopUp(object sender, CancelEventArgs e)
        {
            sftpInterfaceEdit.PopupControl = interfacesPopup;
            ftpInterfaceEdit.PopupControl = null;
            httpInterfaceEdit.PopupControl = null;

            // select the correct interface panel
            SwitchInterface(InterfaceControl.InterfaceType.SFTPInterfaces);
        }

        /// <summary>
        /// Select the interface popup when the popup is launched.
        /// </summary>
        private void httpInterfacesPopup_QueryPopUp(object sender, CancelEventArgs e)
        {
            sftpInterfaceEdit.PopupControl = null;
            ftpInterfaceEdit.PopupControl = null;
            httpInterfaceEdit.PopupControl = interfacesPopup;

            // select the correct interface panel
            SwitchInterface(InterfaceControl.InterfaceType.HTTPInterfaces);
        }

        /// <summary>
        /// Update the FTP text box display
        /// </summary>
        private void ftpInterfaceEdit_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
        {
            e.DisplayText = GetInterfaceText(InterfaceControl.InterfaceType.FTPInterfaces);
        }

        /// <summary>
        /// Update the SFTP text box display
        /// </summary>
        private void sftpInterfaceEdit_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
        {
            e.DisplayText = GetInterfaceText(InterfaceControl.InterfaceType.SFTPInterfaces);
        }

        /// <summary>
        /// Update the HTTP interfaces text box display
        /// </summary>
        private void httpInterfaceEdit_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
        {
            e.DisplayText = GetInterfaceText(InterfaceControl.InterfaceType.HTTPInterfaces);
        }

        /// <summary>
        /// Validates the interface selections.
        /// </summary>
        private void interfacesPopup_QueryCloseUp(object sender, CancelEventArgs e)
        {
            // validate that each site has an IP selected for at least 1 protocol
            string error = interfaceControl.ValidateInterfaces();
            // A null result means every selection passed. Any other string is the message to show.
            if (error != null)
            {
                // The box is parented to interfaceControl so that it appears over the open popup.
                MsgBox.Show(interfaceControl, error, "Listening IP Addresses", MessageBoxIcon.Hand);
                // Cancelling keeps the popup open, so Closed and UpdateServerSiteRow run only once
                // ValidateInterfaces returns null.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Save changes to the IP interface back to the currently selected server
        /// </summary>
        private void interfacesPopup_Closed(object sender, ClosedEventArgs e)
        {
            // Writes the popup's selections back to the ServerSiteRows. The same handler serves
            // all three interface editors.
            interfaceControl.UpdateServerSiteRow();
        }

        /// <summary>
        /// Update the display pane for the new interface type.  This updates the list restricted to the currently selected server.
        /// </summary>
        private void SwitchInterface(InterfaceControl.InterfaceType type)
        {
            // The filter and type must be set before UpdateInterfaces, because the list is built
            // from both.
            interfaceControl.SetFilter(SelectedRow.ServerID, null);
            interfaceControl.Type = type;
            interfaceControl.UpdateInterfaces();
        }

        /// <summary>
        /// Get text display for currently selected server
        /// </summary>
        private string GetInterfaceText(InterfaceControl.InterfaceType type)
        {
            // Collects one "site: interfaces" line for each enabled site, joined with newlines.
            // With no enabled site the result is an empty string.
            StringBuilder builder = new StringBuilder();

            // Only non-system sites are listed.
            foreach (ConfigDataSet.SiteRow site in AppState.ServerLink.GetConfig().NonSystemSites)
            {
                // Looked up by SiteID. It is null when this server has no link to that site.
                ConfigDataSet.ServerSiteRow serverSite = SelectedRow[site.SiteID];

                // A deleted DataRow throws when its fields are read, so the RowState test must
                // stay ahead of Enabled. Only enabled sites get a line.
                if (serverSite == null || 
                    serverSite.RowState == DataRowState.Deleted || !serverSite.Enabled)
                    continue;

                string [] selectedInterfaces = null;
                // Any other type leaves the array null, which shows as "All available".
                switch (type)
                {
                    case InterfaceControl.InterfaceType.FTPInterfaces:
                        selectedInterfaces = serverSite.GetFTPInterfaces();
                        break;
                    case InterfaceControl.InterfaceType.SFTPInterfaces:
                        selectedInterfaces = serverSite.GetSFTPInterfaces();
                        break;
                    case InterfaceControl.InterfaceType.HTTPInterfaces:
                        selectedInterfaces = serverSite.GetHTTPInterfaces();
                        break;
                }

                // build value string
                string value;
                // A null array from the row means no specific addresses are chosen and is shown as
                // "All available".
                if (selectedInterfaces == null)
                    value = "All available";
                else
                {
                    StringBuilder sb = new StringBuilder();
                    // A sorted copy gives a stable order. The values are compared as text, so "10"
                    // sorts before "9".
                    List<string> list = new List<string>(selectedInterfaces);
                    list.Sort();
                    foreach (string selectedInterface in list)
                    {
                        if (sb.Length > 0)
                            sb.Append(",");

                        sb.Append(selectedInterface);
                    }
                    value = sb.ToString();
                }
                
                // don't pad with leading newline
                if (builder.Length > 0)
                    builder.AppendLine();
                
                // For example, two enabled sites give "Main: All available" and "Backup: a,b" on
                // separate lines.
                builder.Append(site.Name).Append(": ");
                builder.Append(value);
            }

            return builder.ToString();
        }

        #endregion

        /// <summary>
        /// Help follows the focused row. Its designer name, such as "rowSyncPeriod", forms the
        /// second part of the topic path.
        /// </summary>
        private void serverPropertyGrid_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The help topic path is "Server" followed by the focused row's name.
            SetHelpTopic(new string [] {"Server", e.Row.Name });
        }

        private void serverPropertyGrid_Enter(object sender, EventArgs e)
        {
            // With no focused row, the help topic is left unchanged.
            if (serverPropertyGrid.FocusedRow != null)
            {
                SetHelpTopic(new string [] {"Server", serverPropertyGrid.FocusedRow.Name });
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that holds the binding source, which InitializeComponent
            // created with components.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout: the title, then a split container with the grid above and the link
        /// panel below, plus the sites and interfaces popups. It also wires every handler in this
        /// class except ConnectionEditor_PropertyChanged. Rows with UnboundType set are filled by
        /// CustomUnboundData, except the three interface rows, whose text comes from their
        /// QueryDisplayText handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.linkPanel = new DevExpress.XtraEditors.PanelControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.serverPropertyGrid = new DevExpress.XtraVerticalGrid.VGridControl();
            this.serversBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.editConnection = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.editLogLevel = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.editSites = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.sitesPopup = new DevExpress.XtraEditors.PopupContainerControl();
            this.sitesListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.editSyncPeriod = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.editLastContact = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ftpInterfaceEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.sftpInterfaceEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.httpInterfaceEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.rowName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowSites = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catSynchronization = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowSyncEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowSyncPeriod = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowConnectionInfo = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catInterfaces = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowFTPInterfaces = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowSFTPInterfaces = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowHTTPInterfaces = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catMachineInfo = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowLastContactTime = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowMachineName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIPAddresses = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catDiagnostic = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowLoggingLevel = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catLicensing = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowEdition = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowLicenseType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPurchaseReference = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowExpiryDate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.flowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.editionLink = new System.Windows.Forms.LinkLabel();
            this.purchaseLink = new System.Windows.Forms.LinkLabel();
            this.activateManually = new System.Windows.Forms.LinkLabel();
            this.upgradeToPro = new System.Windows.Forms.LinkLabel();
            this.updateSupport = new System.Windows.Forms.LinkLabel();
            this.licenseExpired = new System.Windows.Forms.Label();
            this.licenseError = new System.Windows.Forms.LinkLabel();
            this.title = new System.Windows.Forms.Label();
            this.interfacesPopup = new DevExpress.XtraEditors.PopupContainerControl();
            this.interfaceControl = new EnterpriseDT.Net.FtpServer.Manager.View.Site.InterfaceControl();
            this.expiryDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.linkPanel)).BeginInit();
            this.linkPanel.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serverPropertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serversBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editLogLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sitesPopup)).BeginInit();
            this.sitesPopup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sitesListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSyncPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editLastContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpInterfaceEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sftpInterfaceEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.httpInterfaceEdit)).BeginInit();
            this.flowPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interfacesPopup)).BeginInit();
            this.interfacesPopup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expiryDateEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // linkPanel
            // 
            this.linkPanel.Controls.Add(this.splitContainer1);
            this.linkPanel.Controls.Add(this.title);
            this.linkPanel.Location = new System.Drawing.Point(0, 0);
            this.linkPanel.Name = "panelControl1";
            this.linkPanel.Size = new System.Drawing.Size(230, 487);
            this.linkPanel.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(2, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.serverPropertyGrid);
            this.splitContainer1.Panel2.Controls.Add(this.flowPanel);
            this.splitContainer1.Size = new System.Drawing.Size(226, 461);
            this.splitContainer1.SplitterDistance = 251;
            this.splitContainer1.TabIndex = 26;
            // 
            // serverPropertyGrid
            // 
            this.serverPropertyGrid.DataSource = this.serversBindingSource;
            this.serverPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverPropertyGrid.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.serverPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.serverPropertyGrid.Name = "serverPropertyGrid";
            this.serverPropertyGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.editConnection,
            this.editLogLevel,
            this.editSites,
            this.editSyncPeriod,
            this.editLastContact,
            this.ftpInterfaceEdit,
            this.sftpInterfaceEdit,
            this.httpInterfaceEdit,
            this.expiryDateEdit});
            this.serverPropertyGrid.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowName,
            this.rowSites,
            this.catSynchronization,
            this.catInterfaces,
            this.catMachineInfo,
            this.catDiagnostic,
            this.catLicensing});
            this.serverPropertyGrid.ScrollVisibility = DevExpress.XtraVerticalGrid.ScrollVisibility.Auto;
            this.serverPropertyGrid.Size = new System.Drawing.Size(226, 251);
            this.serverPropertyGrid.TabIndex = 25;
            this.serverPropertyGrid.CustomUnboundData += new DevExpress.XtraVerticalGrid.Events.CustomDataEventHandler(this.serverPropertyGrid_CustomUnboundData);
            this.serverPropertyGrid.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.serverPropertyGrid_FocusedRowChanged);
            this.serverPropertyGrid.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.serverPropertyGrid_CellValueChanged);
            this.serverPropertyGrid.Enter += new System.EventHandler(this.serverPropertyGrid_Enter);
            // 
            // serversBindingSource
            // 
            this.serversBindingSource.DataMember = "Server";
            this.serversBindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
            this.serversBindingSource.CurrentChanged += new System.EventHandler(this.serversBindingSource_CurrentChanged);
            // 
            // editConnection
            // 
            this.editConnection.AutoHeight = false;
            this.editConnection.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editConnection.Name = "editConnection";
            this.editConnection.PopupFormSize = new System.Drawing.Size(275, 275);
            this.editConnection.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.connectionInfo_DisplayText);
            // 
            // editLogLevel
            // 
            this.editLogLevel.AutoHeight = false;
            this.editLogLevel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editLogLevel.Items.AddRange(new object[] {
            "Off",
            "Error",
            "Warning",
            "Information",
            "Debug",
            "Verbose",
            "All"});
            this.editLogLevel.Name = "editLogLevel";
            this.editLogLevel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // editSites
            // 
            this.editSites.AutoHeight = false;
            this.editSites.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editSites.Name = "editSites";
            this.editSites.PopupControl = this.sitesPopup;
            this.editSites.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.sitesPopup_QueryPopUp);
            this.editSites.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.sitesPopup_Closed);
            // 
            // sitesPopup
            // 
            this.sitesPopup.Controls.Add(this.sitesListBox);
            this.sitesPopup.Location = new System.Drawing.Point(378, 25);
            this.sitesPopup.Name = "sitesPopup";
            this.sitesPopup.Size = new System.Drawing.Size(170, 150);
            this.sitesPopup.TabIndex = 1;
            // 
            // sitesListBox
            // 
            this.sitesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sitesListBox.Location = new System.Drawing.Point(0, 0);
            this.sitesListBox.Name = "sitesListBox";
            this.sitesListBox.Size = new System.Drawing.Size(170, 150);
            this.sitesListBox.TabIndex = 0;
            this.sitesListBox.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.sitesListBox_ItemCheck);
            // 
            // editSyncPeriod
            // 
            this.editSyncPeriod.AutoHeight = false;
            this.editSyncPeriod.DisplayFormat.FormatString = "###,###,##0";
            this.editSyncPeriod.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editSyncPeriod.Mask.EditMask = "N00";
            this.editSyncPeriod.Name = "editSyncPeriod";
            this.editSyncPeriod.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.synchronisationPeriod_ParseEditValue);
            this.editSyncPeriod.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.synchronisationPeriod_FormatEditValue);
            this.editSyncPeriod.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.synchronisationPeriod_DisplayText);
            // 
            // editLastContact
            // 
            this.editLastContact.AutoHeight = false;
            this.editLastContact.Name = "editLastContact";
            this.editLastContact.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.synchronisationInterval_CustomDisplayText);
            // 
            // ftpInterfaceEdit
            // 
            this.ftpInterfaceEdit.AutoHeight = false;
            this.ftpInterfaceEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ftpInterfaceEdit.Name = "ftpInterfaceEdit";
            this.ftpInterfaceEdit.QueryDisplayText += new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler(this.ftpInterfaceEdit_QueryDisplayText);
            this.ftpInterfaceEdit.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.interfacesPopup_QueryCloseUp);
            this.ftpInterfaceEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ftpInterfacesPopup_QueryPopUp);
            this.ftpInterfaceEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.interfacesPopup_Closed);
            // 
            // sftpInterfaceEdit
            // 
            this.sftpInterfaceEdit.AutoHeight = false;
            this.sftpInterfaceEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.sftpInterfaceEdit.Name = "sftpInterfaceEdit";
            this.sftpInterfaceEdit.QueryDisplayText += new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler(this.sftpInterfaceEdit_QueryDisplayText);
            this.sftpInterfaceEdit.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.interfacesPopup_QueryCloseUp);
            this.sftpInterfaceEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.sftpInterfacesPopup_QueryPopUp);
            this.sftpInterfaceEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.interfacesPopup_Closed);
            // 
            // httpInterfaceEdit
            // 
            this.httpInterfaceEdit.AutoHeight = false;
            this.httpInterfaceEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.httpInterfaceEdit.Name = "httpInterfaceEdit";
            this.httpInterfaceEdit.QueryDisplayText += new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler(this.httpInterfaceEdit_QueryDisplayText);
            this.httpInterfaceEdit.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.interfacesPopup_QueryCloseUp);
            this.httpInterfaceEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.httpInterfacesPopup_QueryPopUp);
            this.httpInterfaceEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.interfacesPopup_Closed);
            // 
            // rowName
            // 
            this.rowName.Name = "rowName";
            this.rowName.Properties.Caption = "Name";
            this.rowName.Properties.FieldName = "Name";
            // 
            // rowSites
            // 
            this.rowSites.Name = "rowSites";
            this.rowSites.Properties.Caption = "Sites";
            this.rowSites.Properties.FieldName = "rowSites0";
            this.rowSites.Properties.RowEdit = this.editSites;
            this.rowSites.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // catSynchronization
            // 
            this.catSynchronization.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowSyncEnabled,
            this.rowSyncPeriod,
            this.rowConnectionInfo});
            this.catSynchronization.Expanded = false;
            this.catSynchronization.Name = "catSynchronization";
            this.catSynchronization.Properties.Caption = "Synchronization";
            // 
            // rowSyncEnabled
            // 
            this.rowSyncEnabled.Name = "rowSyncEnabled";
            this.rowSyncEnabled.Properties.Caption = "Sync. enabled";
            this.rowSyncEnabled.Properties.FieldName = "SyncEnabled";
            // 
            // rowSyncPeriod
            // 
            this.rowSyncPeriod.Name = "rowSyncPeriod";
            this.rowSyncPeriod.OptionsRow.AllowSize = false;
            this.rowSyncPeriod.Properties.Caption = "Sync. period (seconds)";
            this.rowSyncPeriod.Properties.FieldName = "SyncPeriod";
            this.rowSyncPeriod.Properties.RowEdit = this.editSyncPeriod;
            // 
            // rowConnectionInfo
            // 
            this.rowConnectionInfo.Name = "rowConnectionInfo";
            this.rowConnectionInfo.Properties.Caption = "Connection";
            this.rowConnectionInfo.Properties.FieldName = "ConnectionInfo";
            this.rowConnectionInfo.Properties.RowEdit = this.editConnection;
            // 
            // catInterfaces
            // 
            this.catInterfaces.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowFTPInterfaces,
            this.rowSFTPInterfaces,
            this.rowHTTPInterfaces});
            this.catInterfaces.Expanded = false;
            this.catInterfaces.Name = "catInterfaces";
            this.catInterfaces.Properties.Caption = "Listening IP Addresses";
            // 
            // rowFTPInterfaces
            // 
            this.rowFTPInterfaces.Name = "rowFTPInterfaces";
            this.rowFTPInterfaces.Properties.Caption = "FTP & FTPS";
            this.rowFTPInterfaces.Properties.FieldName = "rowFTPInterfaces0";
            this.rowFTPInterfaces.Properties.RowEdit = this.ftpInterfaceEdit;
            this.rowFTPInterfaces.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // rowSFTPInterfaces
            // 
            this.rowSFTPInterfaces.Name = "rowSFTPInterfaces";
            this.rowSFTPInterfaces.Properties.Caption = "SFTP, SCP & SSH";
            this.rowSFTPInterfaces.Properties.FieldName = "rowSFTPInterfaces0";
            this.rowSFTPInterfaces.Properties.RowEdit = this.sftpInterfaceEdit;
            this.rowSFTPInterfaces.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // rowHTTPInterfaces
            // 
            this.rowHTTPInterfaces.Name = "rowHTTPInterfaces";
            this.rowHTTPInterfaces.Properties.Caption = "HTTP & HTTPS";
            this.rowHTTPInterfaces.Properties.FieldName = "rowHTTPInterfaces0";
            this.rowHTTPInterfaces.Properties.RowEdit = this.httpInterfaceEdit;
            this.rowHTTPInterfaces.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // catMachineInfo
            // 
            this.catMachineInfo.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowLastContactTime,
            this.rowMachineName,
            this.rowIPAddresses});
            this.catMachineInfo.Expanded = false;
            this.catMachineInfo.Name = "catMachineInfo";
            this.catMachineInfo.Properties.Caption = "Machine Info";
            // 
            // rowLastContactTime
            // 
            this.rowLastContactTime.Name = "rowLastContactTime";
            this.rowLastContactTime.Properties.Caption = "Last contact";
            this.rowLastContactTime.Properties.FieldName = "rowLastContactTime0";
            this.rowLastContactTime.Properties.ReadOnly = true;
            this.rowLastContactTime.Properties.RowEdit = this.editLastContact;
            this.rowLastContactTime.Properties.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            // 
            // rowMachineName
            // 
            this.rowMachineName.Name = "rowMachineName";
            this.rowMachineName.Properties.Caption = "Machine-name";
            this.rowMachineName.Properties.FieldName = "MachineName";
            this.rowMachineName.Properties.ReadOnly = true;
            // 
            // rowIPAddresses
            // 
            this.rowIPAddresses.Name = "rowIPAddresses";
            this.rowIPAddresses.Properties.Caption = "IP addresses";
            this.rowIPAddresses.Properties.FieldName = "rowIPAddresses0";
            this.rowIPAddresses.Properties.ReadOnly = true;
            this.rowIPAddresses.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // catDiagnostic
            // 
            this.catDiagnostic.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowLoggingLevel});
            this.catDiagnostic.Expanded = false;
            this.catDiagnostic.Name = "catDiagnostic";
            this.catDiagnostic.Properties.Caption = "Diagnostic";
            // 
            // rowLoggingLevel
            // 
            this.rowLoggingLevel.Name = "rowLoggingLevel";
            this.rowLoggingLevel.Properties.Caption = "Logging level";
            this.rowLoggingLevel.Properties.FieldName = "LogLevel";
            this.rowLoggingLevel.Properties.RowEdit = this.editLogLevel;
            // 
            // catLicensing
            // 
            this.catLicensing.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowEdition,
            this.rowLicenseType,
            this.rowPurchaseReference,
            this.rowExpiryDate});
            this.catLicensing.Expanded = false;
            this.catLicensing.Name = "catLicensing";
            this.catLicensing.Properties.Caption = "License Information";
            // 
            // rowEdition
            // 
            this.rowEdition.Height = 16;
            this.rowEdition.Name = "rowEdition";
            this.rowEdition.Properties.Caption = "Edition";
            this.rowEdition.Properties.FieldName = "Edition";
            this.rowEdition.Properties.ReadOnly = true;
            this.rowEdition.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // rowLicenseType
            // 
            this.rowLicenseType.Name = "rowLicenseType";
            this.rowLicenseType.Properties.Caption = "License-type";
            this.rowLicenseType.Properties.FieldName = "LicenseType";
            this.rowLicenseType.Properties.ReadOnly = true;
            this.rowLicenseType.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // rowPurchaseReference
            // 
            this.rowPurchaseReference.Name = "rowPurchaseReference";
            this.rowPurchaseReference.Properties.Caption = "Purchase ref.";
            this.rowPurchaseReference.Properties.FieldName = "PurchaseReference";
            this.rowPurchaseReference.Properties.ReadOnly = true;
            this.rowPurchaseReference.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // rowExpiryDate
            // 
            this.rowExpiryDate.Name = "rowExpiryDate";
            this.rowExpiryDate.Properties.Caption = "Expiry-date";
            this.rowExpiryDate.Properties.FieldName = "ExpiryDate";
            this.rowExpiryDate.Properties.ReadOnly = true;
            this.rowExpiryDate.Properties.RowEdit = this.expiryDateEdit;
            this.rowExpiryDate.Properties.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            // 
            // flowPanel
            // 
            this.flowPanel.AutoSize = true;
            this.flowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowPanel.Controls.Add(this.editionLink);
            this.flowPanel.Controls.Add(this.purchaseLink);
            this.flowPanel.Controls.Add(this.activateManually);
            this.flowPanel.Controls.Add(this.upgradeToPro);
            this.flowPanel.Controls.Add(this.updateSupport);
            this.flowPanel.Controls.Add(this.licenseExpired);
            this.flowPanel.Controls.Add(this.licenseError);
            this.flowPanel.Location = new System.Drawing.Point(0, 0);
            this.flowPanel.MaximumSize = new System.Drawing.Size(226, 0);
            this.flowPanel.Name = "linkPanel";
            this.flowPanel.Size = new System.Drawing.Size(214, 85);
            this.flowPanel.TabIndex = 24;
            // 
            // editionLink
            // 
            this.editionLink.AutoSize = true;
            this.editionLink.Location = new System.Drawing.Point(3, 0);
            this.editionLink.Name = "editionLink";
            this.editionLink.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.editionLink.Size = new System.Drawing.Size(88, 18);
            this.editionLink.TabIndex = 22;
            this.editionLink.TabStop = true;
            this.editionLink.Text = "Compare editions";
            this.editionLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.onCompareLink);
            // 
            // purchaseLink
            // 
            this.purchaseLink.AutoSize = true;
            this.purchaseLink.Location = new System.Drawing.Point(97, 0);
            this.purchaseLink.Name = "purchaseLink";
            this.purchaseLink.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.purchaseLink.Size = new System.Drawing.Size(97, 18);
            this.purchaseLink.TabIndex = 19;
            this.purchaseLink.TabStop = true;
            this.purchaseLink.Text = "Purchase a license";
            this.purchaseLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.onPurchaseLink);
            // 
            // activateManually
            // 
            this.activateManually.AutoSize = true;
            this.activateManually.Location = new System.Drawing.Point(3, 18);
            this.activateManually.Name = "activateManually";
            this.activateManually.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.activateManually.Size = new System.Drawing.Size(105, 18);
            this.activateManually.TabIndex = 21;
            this.activateManually.TabStop = true;
            this.activateManually.Text = "Activate your license";
            this.activateManually.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.activateManually_LinkClicked);
            // 
            // upgradeToPro
            // 
            this.upgradeToPro.AutoSize = true;
            this.upgradeToPro.Location = new System.Drawing.Point(3, 36);
            this.upgradeToPro.Name = "upgradeToPro";
            this.upgradeToPro.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.upgradeToPro.Size = new System.Drawing.Size(155, 18);
            this.upgradeToPro.TabIndex = 24;
            this.upgradeToPro.TabStop = true;
            this.upgradeToPro.Text = "Upgrade to Professional Edition";
            this.upgradeToPro.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.upgradeToPro_Click);
            // 
            // updateSupport
            // 
            this.updateSupport.AutoSize = true;
            this.updateSupport.Location = new System.Drawing.Point(3, 54);
            this.updateSupport.Name = "updateSupport";
            this.updateSupport.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.updateSupport.Size = new System.Drawing.Size(148, 18);
            this.updateSupport.TabIndex = 23;
            this.updateSupport.TabStop = true;
            this.updateSupport.Text = "Extend update/support period";
            this.updateSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnSupport_LinkClicked);
            // 
            // licenseExpired
            // 
            this.licenseExpired.AutoSize = true;
            this.licenseExpired.ForeColor = System.Drawing.Color.Red;
            this.licenseExpired.Location = new System.Drawing.Point(157, 54);
            this.licenseExpired.Name = "licenseExpired";
            this.licenseExpired.Size = new System.Drawing.Size(54, 13);
            this.licenseExpired.TabIndex = 20;
            this.licenseExpired.Text = "EXPIRED";
            // 
            // licenseError
            // 
            this.licenseError.AutoSize = true;
            this.licenseError.LinkColor = System.Drawing.Color.Red;
            this.licenseError.Location = new System.Drawing.Point(3, 72);
            this.licenseError.Name = "licenseError";
            this.licenseError.Size = new System.Drawing.Size(46, 13);
            this.licenseError.TabIndex = 18;
            this.licenseError.TabStop = true;
            this.licenseError.Text = "ERROR";
            this.licenseError.Visible = false;
            this.licenseError.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.licenseError_LinkClicked);
            // 
            // title
            // 
            this.title.Dock = System.Windows.Forms.DockStyle.Top;
            this.title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title.Location = new System.Drawing.Point(2, 2);
            this.title.Name = "title";
            this.title.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.title.Size = new System.Drawing.Size(226, 22);
            this.title.TabIndex = 26;
            this.title.Text = "Server Properties (%ServerName%):";
            this.title.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // interfacesPopup
            // 
            this.interfacesPopup.Controls.Add(this.interfaceControl);
            this.interfacesPopup.Location = new System.Drawing.Point(240, 91);
            this.interfacesPopup.Name = "interfacesPopUp";
            this.interfacesPopup.Size = new System.Drawing.Size(274, 359);
            this.interfacesPopup.TabIndex = 2;
            // 
            // interfaceControl
            // 
            this.interfaceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.interfaceControl.Location = new System.Drawing.Point(0, 0);
            this.interfaceControl.Name = "interfaceControl";
            this.interfaceControl.Size = new System.Drawing.Size(274, 359);
            this.interfaceControl.TabIndex = 0;
            // 
            // expiryDateEdit
            // 
            this.expiryDateEdit.AutoHeight = false;
            this.expiryDateEdit.Name = "expiryDateEdit";
            this.expiryDateEdit.ReadOnly = true;
            // 
            // ServerConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.interfacesPopup);
            this.Controls.Add(this.sitesPopup);
            this.Controls.Add(this.linkPanel);
            this.Name = "ServerConfigControl";
            this.Size = new System.Drawing.Size(601, 487);
            this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.ServerConfigControl_InterfaceSwitched);
            this.Load += new System.EventHandler(this.ServerConfigControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.linkPanel)).EndInit();
            this.linkPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serverPropertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serversBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editLogLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sitesPopup)).EndInit();
            this.sitesPopup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sitesListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSyncPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editLastContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpInterfaceEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sftpInterfaceEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.httpInterfaceEdit)).EndInit();
            this.flowPanel.ResumeLayout(false);
            this.flowPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.interfacesPopup)).EndInit();
            this.interfacesPopup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expiryDateEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Owns the components created with it, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl linkPanel;
        private System.Windows.Forms.LinkLabel licenseError;
        private System.Windows.Forms.LinkLabel purchaseLink;
        private System.Windows.Forms.Label licenseExpired;
        private System.Windows.Forms.LinkLabel activateManually;
        private System.Windows.Forms.LinkLabel editionLink;
        private System.Windows.Forms.LinkLabel updateSupport;
        /// <summary>
        /// Auto-sizes to its visible links, and OnPrimaryChanged places the splitter from its
        /// height.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowPanel;
        private System.Windows.Forms.LinkLabel upgradeToPro;
        private DevExpress.XtraVerticalGrid.VGridControl serverPropertyGrid;
        /// <summary>
        /// Binds the grid to the "Server" table. Its current item is what SelectedRow returns.
        /// </summary>
        private System.Windows.Forms.BindingSource serversBindingSource;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowName;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowMachineName;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowLoggingLevel;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowPurchaseReference;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowEdition;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowLicenseType;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowExpiryDate;
        /// <summary>
        /// The splitter is fixed for the user and is placed only by OnPrimaryChanged.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowConnectionInfo;
        /// <summary>
        /// Hosts mConnectionEditor through the popup container built in the constructor.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit editConnection;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIPAddresses;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox editLogLevel;
        /// <summary>
        /// Its designer text contains the %ServerName% placeholder that the constructor copies into
        /// mTitle.
        /// </summary>
        private System.Windows.Forms.Label title;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit editSites;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowSites;
        private DevExpress.XtraEditors.PopupContainerControl sitesPopup;
        /// <summary>
        /// Each item's value is a ServerSiteRow, which ItemCheck casts back to write Enabled.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl sitesListBox;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowSyncEnabled;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowSyncPeriod;
        /// <summary>
        /// Carries the three handlers that convert between stored milliseconds and the seconds the
        /// user sees.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editSyncPeriod;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catSynchronization;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catMachineInfo;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catDiagnostic;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catLicensing;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowLastContactTime;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editLastContact;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catInterfaces;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowFTPInterfaces;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowSFTPInterfaces;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowHTTPInterfaces;
        /// <summary>
        /// One popup is shared by the FTP, SFTP and HTTP editors. Each QueryPopUp handler attaches
        /// it to its own editor only.
        /// </summary>
        private DevExpress.XtraEditors.PopupContainerControl interfacesPopup;
        /// <summary>
        /// SwitchInterface filters its list to the selected server and protocol, and it validates
        /// and saves the selections when the popup closes.
        /// </summary>
        private EnterpriseDT.Net.FtpServer.Manager.View.Site.InterfaceControl interfaceControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit ftpInterfaceEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit sftpInterfaceEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit httpInterfaceEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit expiryDateEdit;
    }
}
