/*
 * Lets the user edit one site's settings in a vertical settings grid that is bound to a single
 * site row through siteBindingSource. SelectedRow reads that row from the binding source on every
 * call, so setting SelectedIDs has to come before any handler that uses SelectedRow. The FTP, SFTP
 * and HTTP interface editors share one interfacePopup and one interfaceControl. Each dropdown
 * takes ownership of the popup and reloads the control for its own interface type, and closing the
 * popup writes the choices back to the server-site rows. The other handlers export SSH keys to
 * files, edit the filename filter and the IP filter, toggle the servers a site runs on, and show
 * or hide grid rows depending on the product edition.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Util;
using EnterpriseDT.Util.License;
using System.Windows.Forms;
using EnterpriseDT.Net.Ssh;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;
using EnterpriseDT.Net.FtpServer.Manager.Utility;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using EnterpriseDT.Net.FtpServer.Manager.View.Site.IPFilter;
using EnterpriseDT.Net.FtpServer.Manager.View;
using DevExpress.XtraEditors.Controls;
using EnterpriseDT.Net.FtpServer.Manager.View.Site.FilenameFilter;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid;
using SessionState;
using FileFiltering;

namespace SiteConfigPanels {
    /// <summary>
    ///   A site configuration control.
    /// </summary>
    partial class SiteConfigControl : SiteConfigControlBase, ICompactible {

        /// <summary>
        ///   Helper for the export public key event handler.
        /// </summary>
        /// <param name="format">One the strings "OpenSSH" or "SECSH".</param>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportPublicKey( string format ) {
            // The context menu's Tag must hold the algorithm of the key row the menu was opened
            // on, or the cast fails.
            SSHPublicKeyAlgorithm alg = (SSHPublicKeyAlgorithm)gridContextMenu.Tag;

            // Check key is available
            switch( alg ) {
                case SSHPublicKeyAlgorithm.RSA:
                    // The key is checked before the save dialog opens, so the user is never asked
                    // for a file name when there is no key to write.
                    if( SelectedRow.IsSSHKeyPairRSANull() ) {
                        MsgBox.Show( this, "No RSA key has been set", "Export Public Key", MessageBoxIcon.Warning );
                        return;
                    }
                    break;
                case SSHPublicKeyAlgorithm.DSA:
                    if( SelectedRow.IsSSHKeyPairDSANull() ) {
                        MsgBox.Show( this, "No DSA key has been set", "Export Public Key", MessageBoxIcon.Warning );
                        return;
                    }
                    break;
                default:
                    // Only RSA and DSA are handled, and any other algorithm value throws instead
                    // of exporting anything.
                    throw new ApplicationException( "Unknown key-type: " + alg );
            }

            // The file is created only after the user confirms, and FileMode.Create truncates a
            // file that already exists at that path.
            if( saveFileDialog.ShowDialog( this ) == DialogResult.OK ) {
                using( FileStream fs = new FileStream( saveFileDialog.FileName, FileMode.Create ) ) {
                    // Only the public half of the pair is written, and the site name is passed
                    // along with the chosen format.
                    KeyPair keyPair = KeyCertUtilities.GetServerKeyPair( SelectedRow, alg );
                    byte[] buf;
                    switch( format ) {
                        case "OpenSSH":
                            buf = keyPair.PublicKey.ToByteArrayOpenSSH( SelectedRow.Name );
                            break;
                        case "SECSH":
                            buf = keyPair.PublicKey.ToByteArraySECSH( SelectedRow.Name );
                            break;
                        default:
                            // This throw happens inside the using block, so the stream is disposed
                            // and the file just created is left empty.
                            throw new ApplicationException( "Unknown format: " + format );
                    }
                    fs.Write( buf, 0, buf.Length );
                }
                // The confirmation appears only after the using block has closed the stream, so
                // the bytes have been written by then.
                MsgBox.Show( this, alg + " public key exported to " + saveFileDialog.FileName, "Export Public Key", MessageBoxIcon.Information );
            }
        }

        /// <summary>
        ///   Helper for the export private key event handler.
        /// </summary>
        /// <param name="format">One the strings "OpenSSH" or "SECSH".</param>
        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        private void ExportPrivateKey( string format ) {
            SSHPublicKeyAlgorithm alg = (SSHPublicKeyAlgorithm)gridContextMenu.Tag;

            // Check key is available
            switch( alg ) {
                // The checks are the same as in ExportPublicKey, with only the dialog caption
                // changed.
                case SSHPublicKeyAlgorithm.RSA:
                    if( SelectedRow.IsSSHKeyPairRSANull() ) {
                        MsgBox.Show( this, "No RSA key has been set", "Export Private Key", MessageBoxIcon.Warning );
                        return;
                    }
                    break;
                case SSHPublicKeyAlgorithm.DSA:
                    if( SelectedRow.IsSSHKeyPairDSANull() ) {
                        MsgBox.Show( this, "No DSA key has been set", "Export Private Key", MessageBoxIcon.Warning );
                        return;
                    }
                    break;
                default:
                    throw new ApplicationException( "Unknown key-type: " + alg );
            }

            // With strength checking off, the form accepts any password the user enters.
            PasswordForm passwordForm = new PasswordForm();
            passwordForm.CheckPasswordStrength = false;

            // The file dialog comes first and the password dialog second, and cancelling either
            // one writes nothing.
            if( saveFileDialog.ShowDialog( this ) == DialogResult.OK ) {
                if( passwordForm.ShowDialog(this) == DialogResult.OK ) {
                    // The whole key is encoded before the file is opened, so an exception from the
                    // export leaves any existing file untouched.
                    byte[] keyBuf = KeyCertUtilities.ExportKeyPair( SelectedRow, alg, format, passwordForm.Password );
                    using( FileStream fs = new FileStream( saveFileDialog.FileName, FileMode.Create ) ) {
                        fs.Write( keyBuf, 0, keyBuf.Length );
                    }
                    MsgBox.Show( this, alg + " private key exported to " + saveFileDialog.FileName, "Export Private Key", MessageBoxIcon.Information );
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFtpInterfacesDropDown( object sender, System.ComponentModel.CancelEventArgs e ){
            // Only one editor owns the shared popup at a time, so the other two are cleared before
            // this one takes it, and the shared control is then reloaded with FTP interfaces.
            sftpInterfaceEdit.PopupControl = null;
            ftpInterfaceEdit.PopupControl = interfacePopup;
            httpInterfaceEdit.PopupControl = null;
            LoadInterfaces( InterfaceControl.InterfaceType.FTPInterfaces );
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnSftpInterfacesDropDown( object sender, System.ComponentModel.CancelEventArgs e ) {
            // This matches the FTP dropdown, but the SFTP editor takes the popup and the control
            // lists SFTP interfaces.
            sftpInterfaceEdit.PopupControl = interfacePopup;
            ftpInterfaceEdit.PopupControl = null;
            httpInterfaceEdit.PopupControl = null;
            LoadInterfaces( InterfaceControl.InterfaceType.SFTPInterfaces );
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnHttpInterfacesDropDown( object sender, System.ComponentModel.CancelEventArgs e ) {
            // This matches the FTP dropdown, but the HTTP editor takes the popup and the control
            // lists HTTP interfaces.
            sftpInterfaceEdit.PopupControl = null;
            ftpInterfaceEdit.PopupControl = null;
            httpInterfaceEdit.PopupControl = interfacePopup;
            LoadInterfaces( InterfaceControl.InterfaceType.HTTPInterfaces );
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnFtpDisplayTextQuery(object sender, DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs e) {
            // The closed editor shows a summary built from the stored rows and not from the popup
            // contents.
            e.DisplayText = GetInterfaceDisplayText( InterfaceControl.InterfaceType.FTPInterfaces );
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnSftpDisplayTextQuery(object sender, DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs e) {
            e.DisplayText = GetInterfaceDisplayText( InterfaceControl.InterfaceType.SFTPInterfaces );
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnHttpDisplayTextQuery(object sender, DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs e) {
            e.DisplayText = GetInterfaceDisplayText( InterfaceControl.InterfaceType.HTTPInterfaces );
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnInterfacesValidating( object sender, System.ComponentModel.CancelEventArgs e ) {
            // A null message means the selection is valid. Any other text is shown, and the close
            // is cancelled so the user stays in the popup to correct it.
            string validationMsg = interfaceControl.ValidateInterfaces();
            if( validationMsg != null ) {
                MsgBox.Show(interfaceControl, validationMsg, "Listening IP Addresses", MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnInterfacesClosed( object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e ) {
            // The popup's edits reach the server-site rows only here, when the popup closes.
            interfaceControl.UpdateServerSiteRow();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void LoadInterfaces( InterfaceControl.InterfaceType type ) {
            Guid? serverID = null;
            // When there is a single server, or the configuration edition is below Enterprise, the
            // control is limited to this machine's server. Otherwise serverID stays null.
            if (AppState.ServerLink.GetConfig().Server.Count == 1 || (int)AppState.ServerLink.GetConfig().ConfigEdition < (int)Edition.Enterprise) {
                serverID = AppState.ServerLink.GetConfig().MachineServerRow.ServerID;
            }
            
            interfaceControl.SetFilter(serverID, SelectedRow.SiteID );
            interfaceControl.Type = type;
            // The filter and the type are set first, and UpdateInterfaces is called after both.
            interfaceControl.UpdateInterfaces();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private string GetInterfaceDisplayText( InterfaceControl.InterfaceType type ) {
            // A per-server line with a server-name prefix is used only in Enterprise and above
            // with more than one server. Otherwise one line describes just this machine's server.
            bool showServerColumn = (int)AppState.MainForm.GetEdition() >= (int)Edition.Enterprise && AppState.ServerLink.GetConfig().Server.Count > 1;
            List<ConfigDataSet.ServerRow> rows = new List<ConfigDataSet.ServerRow>();
            if( showServerColumn ) {
                foreach( ConfigDataSet.ServerRow row in AppState.ServerLink.GetConfig().Server ) {
                    rows.Add( row );
                }
            }
            else {
                rows.Add(AppState.ServerLink.GetConfig().MachineServerRow);
            }
            
            StringBuilder sb = new StringBuilder();
            foreach( ConfigDataSet.ServerRow row in rows ) {
                // The site row's indexer takes a server ID and returns that server's link row for
                // this site, or null. A null row is logged and skipped.
                ConfigDataSet.ServerSiteRow serverSiteRow = SelectedRow[row.ServerID];
                if( serverSiteRow == null ) {
                    logger.Warn("No ServerSite row found pair server={0} and site={1} (may be because we're partway through merge", row.Name, SelectedRow.Name);
                    continue;
                }
                // Servers the site is disabled on add no line at all, so the result can be an
                // empty string.
                if( !serverSiteRow.Enabled ) continue;
                string[] str = null;
                switch( type ) {
                    case InterfaceControl.InterfaceType.FTPInterfaces:
                        str = serverSiteRow.GetFTPInterfaces();
                        break;
                    case InterfaceControl.InterfaceType.SFTPInterfaces:
                        str = serverSiteRow.GetSFTPInterfaces();
                        break;
                    case InterfaceControl.InterfaceType.HTTPInterfaces:
                        str = serverSiteRow.GetHTTPInterfaces();
                        break;
                }
                string txt;
                // A null array is shown as "All available", while an empty array produces empty
                // text for that server.
                if( str == null ) {
                    txt = "All available";
                }
                else {
                    StringBuilder interfaceBuf = new StringBuilder();
                    List<string> interfacesList = new List<string>( str );
                    interfacesList.Sort();
                    foreach( string anInterface in interfacesList ) {
                        if( interfaceBuf.Length > 0 ) {
                            interfaceBuf.Append( "," );
                        }
                        interfaceBuf.Append( anInterface );
                    }
                    txt = interfaceBuf.ToString();
                }
                if( sb.Length > 0 ) {
                    sb.AppendLine();
                }
                if( showServerColumn ) {
                    sb.Append( row.Name ).Append( ": " );
                }
                sb.Append( txt );
            }
            return sb.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnFilenameFilterButtonPressed( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e ) {
            // The ellipsis button opens the filter editor, and the result is stored on the site
            // row as the XML text from FileFilterData.ToXml.
            if( e.Button.Kind == ButtonPredefines.Ellipsis ) {
                FilenameFilterForm filenameFilterForm = new FilenameFilterForm();
                filenameFilterForm.Site = SelectedRow;
                if( filenameFilterForm.ShowDialog( this ) == DialogResult.OK ) {
                    FileFilterData filter = filenameFilterForm.FilenameFilterData;
                    SelectedRow.FilenameFilter = filter.ToXml();
                }
            }
            else if( e.Button.Kind == ButtonPredefines.Delete ) {
                if( new MsgBox {
                    Title = "Deleting filename filters",
                    Text = "Are you sure you want to delete all filename filters?",
                    Icon = MessageBoxIcon.Question,
                    Buttons = MessageBoxButtons.YesNo 
                }.ShowDialog( this ) == DialogResult.Yes ) {
                    // A null column means no filters, which OnFilenameFilterDisplayText shows as
                    // "[Not set]".
                    SelectedRow.SetFilenameFilterNull();
                }
                // The editor is closed whether or not the user confirmed, which ends editing of
                // the cell.
                GridControl.CloseEditor();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnFilenameFilterDisplayText( object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e ) {
            // Any string value counts as set, even an empty one. Null or DBNull shows "[Not set]".
            if( e.Value is string ) {
                e.DisplayText = "Filters set";
            }
            else {
                e.DisplayText = "[Not set]";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnIPFilterDisplayText( object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e ) {
            // A null filter ID is shown as "Allow all", and otherwise the linked filter row's own
            // text is shown.
            e.DisplayText = SelectedRow.IsIPFilterIDNull() ? "Allow all" : SelectedRow.IPFilterRow.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnIPFilterButtonPressed( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e ) {
            // A null result means the user cancelled choosing a filter, so no form is shown.
            IPFilterForm ipFilterForm = SelectIPFilter();
            if( ipFilterForm != null ) {
                ipFilterForm.ShowDialog( this );
            }
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private IPFilterForm SelectIPFilter() {

            // Select IP filter
            if( SelectedRow.IsIPFilterIDNull() ) {
                ListSelectionForm chooserForm = new ListSelectionForm();
                foreach( ConfigDataSet.IPFilterRow row in AppState.ServerLink.GetConfig().IPFilter ) {
                    // Each list item carries its filter row, and the selected item's Tag is cast
                    // back to that row below.
                    chooserForm.Items.Add( row.Name, row );
                }
                chooserForm.Title = "IP Filter";
                chooserForm.Prompt = "Select an IP filter";
                if( chooserForm.ShowDialog(this) != DialogResult.OK ) {
                    return null;
                }
                SelectedRow.IPFilterRow = (ConfigDataSet.IPFilterRow)chooserForm.SelectedItem.Tag;
            }

            IPFilterForm ipFilterForm = new IPFilterForm();
            ipFilterForm.ConfigDataSet = AppState.ServerLink.GetConfig();
            // The form shows only one filter, the one for the site passed to SelectSiteRow.
            ipFilterForm.ShowSingleFilter = true;
            ipFilterForm.ShowHelpBrowser = EnterpriseDT.Net.FtpServer.Properties.Settings.Default.ShowHelpBrowser;
            ipFilterForm.SelectSiteRow( SelectedRow );

            return ipFilterForm;
        }

        /// <summary>
        /// Stop updatging the grid's data source for UI speed.
        /// </summary>
        public override void SuspendBinding() {
            // This pairs with ResumeBinding, and each suspend needs a matching resume or the grid
            // stops repainting.
            GridControl.BeginUpdate();
        }

        /// <summary>
        /// Start updating the grid's data source again.
        /// </summary>
        public override void ResumeBinding() {
            GridControl.EndUpdate();
        }

        /// <summary>
        /// Stop editing if it in progress.
        /// </summary>
        public override void CloseEditor() {
            GridControl.CloseEditor();
        }
        
        /// <summary>
        /// Sets the IDs of the sites to show in this control.
        /// </summary>
        public override IList<Guid> SelectedIDs {
            set {
                // Only zero or one site can be shown, and any longer list throws.
                if( value.Count > 1) {
                    throw new ArgumentException( "SiteConfigControl does not support multi-site editing" );
                }
                // An empty list gives position -1, so no row is current and SelectedRow returns
                // null. An ID that is not found gives -1 from Find as well.
                siteBindingSource.Position = value.Count == 1 ? siteBindingSource.Find( "SiteID", value[0] ) : -1;
                // The title and the row visibility depend on SelectedRow, so they are refreshed
                // after every change of position.
                UpdateTitle();
                UpdateSiteRowsVisibility( AppState.MainForm.GetEdition() );
                UpdateAdvancedSftpVisibility( AppState.MainForm.GetEdition() );
            }
        }

        public override VGridControl GridControl {
            get {
                return settingsGrid;
            }
        }

        /// <summary>
        /// Returns the currently bound row, or null if no row is bound yet.
        /// </summary>
        public override ConfigDataSet.SiteRow SelectedRow {
            get {
                // This is read fresh on each access, so it always follows the binding source's
                // current position.
                return ViewBase.GetCurrentRow<ConfigDataSet.SiteRow>( this.siteBindingSource );
            }
        }

        /// <summary>
        /// Display the site name in the title
        /// </summary>
        private void UpdateTitle() {
            // The site name appears only in the Enterprise edition itself. For a site named
            // "Main", "%SiteName%" becomes " (Main)", and otherwise the placeholder is removed.
            if( SelectedRow != null && AppState.MainForm.GetEdition() == Edition.Enterprise ) {
                compactLabel.Text = originalLabelText.Replace( "%SiteName%", " (" + SelectedRow.Name + ")" );
            }
            else {
                compactLabel.Text = originalLabelText.Replace( "%SiteName%", "" );
            }
        }

        /// <summary>
        /// Show the rows that depend on several sites or servers being configured.
        /// </summary>
        private void UpdateSiteRowsVisibility( Edition edition ) {
            // The row is shown only in Enterprise or higher with more than one server, and never
            // for the admin site. A null row counts as not being the admin site.
            enabledServersRow.Visible = (int)edition >= (int)Edition.Enterprise &&
                                            AppState.ServerLink.GetConfig().Server.Count > 1 &&
                                            ( SelectedRow == null || SelectedRow.SiteID != SystemGuids.AdminSite );
        }

        /// <summary>
        /// Show the advanced SFTP settings.
        /// </summary>
        private void UpdateAdvancedSftpVisibility( Edition edition ) {
            // The advanced SFTP category needs Professional or higher and is always hidden for the
            // admin site.
            catAdvancedSFTP.Visible = (int)edition >= (int)Edition.Professional && 
                                       (SelectedRow == null || SelectedRow.SiteID != SystemGuids.AdminSite );
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnGridShown( object sender, EventArgs e ) {
            // The grid is docked to fill the control and brought in front of its siblings once it
            // is shown.
            this.settingsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsGrid.BringToFront();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnNoOp( object sender, EventArgs e ) {
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnConfigLoading( object sender, System.ComponentModel.CancelEventArgs e ) {

            // The anonymous-user editor is bound to the web-app list before the configuration
            // loads.
            this.anonymousUserEditor.DataSource = webAppBindingSource;

            // The empty choice is labelled with the name of the default encoding, so a null value
            // has a clear meaning to the user.
            encodingLookUp.NullText = "Default - " + Constants.DefaultEncoding.EncodingName;

            // The encoding lookup is filled from GetEncodingChoices.
            encodingLookUp.DataSource = GetEncodingChoices();

            // Hide the rows that are not in the list
            if( showDetails ) {
                // In detail mode this list is the set of rows that may stay visible.
                List<BaseRow> rows = new List<BaseRow>();
                rows.AddRange(new BaseRow[]{
                    catFTP,
                    rowSFTPInterfaces,
                    rowFTPEnabled,
                    rowFTPSEnabled,
                    rowFTPSImplicitEnabled,
                    catFTPAdvanced,
                    rowPortFTP,
                    rowPortFTPSImplicit,
                    rowFTPInterfaces,
                    sslCertificateRow,
                    rowPortSFTP,
                    catSFTP,
                    rowSFTPEnabled,
                    catAdvancedSFTP,
                    rowSFTPKeyPairRSA,
                    rowSFTPKeyPairDSA,
                    catFTPSSLSettings,
                    catIPFiltering,
                    rowIPFilter,
                    catAutoBanning,
                    catLimits,
                    rowTimeoutLogin,
                    rowTimeoutIdle,
                    rowMaxLoginAttempts,
                    catText,
                    rowWelcomeMessage,
                    rowHideProductVersion
                });
                // Only settingsGrid.Rows is walked here. Because the current Visible value is kept
                // in the AND, this loop only ever hides rows and never reveals one.
                foreach( BaseRow row in settingsGrid.Rows ) {
                    row.Visible = rows.Contains(row) && row.Visible;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining ) ]
        private void OnInterfaceSwitched(object sender, InterfaceSwitchedEventArgs e) {
            // Standard and higher show SFTP. Professional and higher also show SCP, SSH, HTTP,
            // archive navigation, client verification and file sharing.
            bool showSFTPSCPRows = (int)e.Edition >= (int)Edition.Standard;
            rowSFTPInterfaces.Visible = catSFTP.Visible = showSFTPSCPRows;

            bool atLeastPro = (int)e.Edition >= (int)Edition.Professional;
            catHTTP.Visible = rowSCPEnabled.Visible = rowSSHTerminalEnabled.Visible = rowSSHForwardingEnabled.Visible = catArchiveNavigation.Visible = rowFTPSVerifyClient.Visible = sharingEnabledRow.Visible = catFileSharing.Visible = atLeastPro;

            // SCP is named in the captions only when the edition has it.
            rowSFTPInterfaces.Properties.Caption = atLeastPro ? "SFTP / SCP" : "SFTP";
            catAdvancedSFTP.Properties.Caption = atLeastPro ? "Advanced SFTP/SCP Settings" : "Advanced SFTP Settings";
            rowPortSFTP.Properties.Caption = atLeastPro ? "Port for SFTP/SCP/SSH" : "Port for SFTP";
            // The new edition comes from the event, because the main form's edition may not have
            // been updated yet.
            UpdateSiteRowsVisibility(e.Edition);
            UpdateAdvancedSftpVisibility(e.Edition);
            // The second button of the shared yes/no combo is visible only when the server link
            // reports this option as enabled.
            boolChoiceComboBox.Buttons[1].Visible = AppState.ServerLink.IsInterfaceServersForThisSiteAsStringEnabled();
            UpdateTitle();
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDataSourceChanged( object sender, EventArgs e ) {
            // The grid is refreshed so it shows data from the newly assigned source.
            settingsGrid.RefreshDataSource();
        }

        [
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
        ]
        private void OnServerSitesDropDown(object sender, System.ComponentModel.CancelEventArgs e) {
            serversListBox.Items.Clear();
            // The list is rebuilt on every dropdown. Each item holds its server-site row, shows
            // the server name and starts checked when the row is enabled.
            foreach( ConfigDataSet.ServerSiteRow serverSiteRow in this.SelectedRow.GetServerSiteRows() ) {
                serversListBox.Items.Add( serverSiteRow, serverSiteRow.ServerRow.Name, serverSiteRow.Enabled ? CheckState.Checked : CheckState.Unchecked, true);
            }
        }


        [
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
        ]
        private void OnServerSiteItemChecked(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) {
            // Each check is written straight to the server-site row, and PostEditor then pushes
            // the open editor's value to the grid.
            DevExpress.XtraEditors.Controls.CheckedListBoxItem checkedItem = serversListBox.Items[e.Index];
            ((ConfigDataSet.ServerSiteRow)checkedItem.Value).Enabled = checkedItem.CheckState == CheckState.Checked;
            settingsGrid.PostEditor();
        }

        [
            System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
        ]
        private void OnServerSitesClosed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e) {
            // After the editor closes, the refresh makes the cell's display text reflect the
            // changed enabled flags.
            settingsGrid.CloseEditor();
            settingsGrid.RefreshDataSource();
        }
    }
}
