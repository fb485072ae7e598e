/*
 * Builds the licence panel for the server manager. It shows the current licence state and edition,
 * and lets the user switch editions, activate or release a licence, and open product web pages.
 * RefreshLicense runs on the InterfaceSwitched event and sets which labels and links are visible.
 * It works from one licence read, the main form's edition and the edition passed in.
 * SwitchEditions confirms downgrades using the static feature table, then ExecuteSwitch calls
 * HandleFreeFeatures, which steps the config down one tier at a time by disabling sites,
 * converting folders and removing or converting users. Activation shows modal forms, checks the
 * returned key against the machine ID, stores it on the server row and starts an asynchronous
 * config save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using DevExpress.XtraEditors;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Admin;
using EnterpriseDT.Net.FtpServer.Manager.View.User;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using EnterpriseDT.Util.License;
using EnterpriseDT.Net.FtpServer.Utility;
using AuthorizationTypes;
using SessionState;
using ViewGroups;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Licensing
{
    /// <summary>
    /// Licence panel. Edition comparisons throughout assume the Edition enum is ordered Free &lt;
    /// Standard &lt; Professional &lt; Enterprise, with consecutive values.
    /// </summary>
    public class LicenseView : ViewBase, ICompactible
    {
        /// <summary>
        /// Each list holds only the features that edition adds over the one below it.
        /// ConfirmDowngrade joins the lists of every tier above the target, so every edition from
        /// Free to Enterprise needs an entry or the lookup throws.
        /// </summary>
        static LicenseView()
        {
            // The dictionary has no locking. It is written only here, during type initialization,
            // which the runtime runs once per type before first use.
            availableFeatures = new Dictionary<Edition, string[]>();
            // These entries appear in a downgrade confirmation only when the downgrade starts at
            // Enterprise, because the loop in ConfirmDowngrade stops at fromEdition.
            availableFeatures[Edition.Enterprise] = new string[] {
                "Multiple sites", "Clustering", "Multi-protocol gateway", "Custom filesystem extensions",
                "Custom authentication extensions", "Custom event extensions", "Custom site command extensions"
            };
            // These entries are listed when a Professional or Enterprise config is taken down to
            // Standard or Free.
            availableFeatures[Edition.Professional] = new string[] {
                "HTTP/HTTPS", "Web-based File Manager", "SCP", "Windows domain users", "External users (OLE DB)",
                "Email notifications", "Process triggers", "Disk and bandwidth quotas", "SSH terminal access",
                "ZIP-file navigation", "Performance charts", "Auditing", "FTPS client certificates",
                "Advanced file permissions", "File-sharing client"
            };
            // These entries appear only when the downgrade target is Free, because the loop starts
            // one tier above the target.
            availableFeatures[Edition.Standard] = new string[] {
                "SFTP", "Windows users", "Network/macro folders", "File-name filtering"
            };
            availableFeatures[Edition.Free] = new string[] {
                "FTP/FTPS", "Non-windows users", "Unlimited users", "Virtual file system"
            };
        }

        public LicenseView()
        {
            // The logger is used by RefreshLicense's error path, by the downgrade steps' progress
            // messages and by the save callbacks that show and log failures.
            logger = Logger.GetLogger("LicenseView");
            // Creates and wires every control, so the control fields read just below are null
            // until this returns.
            InitializeComponent();

            // The designer texts are format templates ("{0} day{1}"). They are kept here because
            // RefreshLicense overwrites Text, and a later refresh would otherwise have no
            // placeholders left to fill.
            existingTrialText = trialDaysLeft.Text;
            // This template has two placeholders: the kind of reference, and the reference itself.
            existingPurchaseText = purchaseRef.Text;
            // This template uses the same day-count and plural placeholders as the trial template,
            // and RefreshLicense fills both with the same values.
            existingActivateText = activateFree.Text;

            // Built after InitializeComponent, since it wraps the finished control tree.
            compositeView = new CompositeView(this);
        }

        #region Properties
        /// <summary>
        /// Named logger for this view, set once in the constructor and never replaced.
        /// </summary>
        Logger logger;
        bool compactMode;
        /// <summary>
        /// Unformatted copies taken in the constructor. RefreshLicense formats from these and never
        /// from a label's current Text.
        /// </summary>
        string existingTrialText;
        string existingPurchaseText;
        string existingActivateText;
        /// <summary>
        /// Static and shared by all instances. It is filled once in the static constructor and only
        /// read afterwards, by ConfirmDowngrade.
        /// </summary>
        static Dictionary<Edition, string[]> availableFeatures;
        /// <summary>
        /// Wraps this view's control tree. Link_MouseHover passes each hovered link to it so a help
        /// topic can be shown.
        /// </summary>
        CompositeView compositeView;

        /// <summary>
        /// DefaultValue(false) matches the field's initial value, so the designer does not write
        /// the property out while it is false.
        /// </summary>
        [DefaultValue(false), Category("View")]
        public bool CompactMode
        {
            get { return compactMode; }
            // Compact mode collapses the help panel. LicenseView_InterfaceSwitched also keeps the
            // help browser hidden while this is set.
            set { 
                compactMode = value;
                // Panel2 holds only helpBrowser, so collapsing it hides the whole help pane.
                // Leaving compact mode restores the pane but not helpBrowser.Visible, which is
                // recomputed only on the next interface switch.
                splitContainer.Panel2Collapsed = value;
            }
        }

        /// <summary>
        /// Read from the server on every access, so it reflects a newly stored key. It may be null
        /// when no licence exists, so callers check it first.
        /// </summary>
        LicenseService.ServerLicense CurrentLicense
        {
            get
            {
                // The chain of calls is repeated on each read. RefreshLicense and Activate
                // therefore copy the value to a local and test that one copy.
                return AppState.ServerLink.GetConfig().MachineServerRow.GetLicense();
            }
        }

        ConfigDataSet.ServerRow ServerRow
        {
            get
            {
                // This is the same row that CurrentLicense reads its licence from, so
                // AutoActivate's write of ActivationKey through it changes what CurrentLicense
                // returns next.
                return AppState.ServerLink.GetConfig().MachineServerRow;
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// With the designer width of 327 pixels, the cap becomes 307 by 1000. The handler reads
        /// only this.Width and ignores its arguments.
        /// </summary>
        void flowLayout_SizeChanged(object sender, EventArgs e)
        {
            // Wired to the view's Resize, not the panel's. It caps the auto-sizing flow panel at
            // 20 pixels narrower than the view so its labels wrap inside the visible area.
            flowLayout.MaximumSize = new System.Drawing.Size(this.Width - 20, 1000);
        }

        /// <summary>
        /// The event supplies two things: the edition to display, and whether the help browser is
        /// wanted. Both are applied on every switch.
        /// </summary>
        void LicenseView_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs e)
        {
            RefreshLicense(e.Edition);
            // Help is shown only when the event asks for it and compact mode is off. Otherwise it
            // stays hidden even if Panel2 is visible.
            helpBrowser.Visible = e.ShowHelpBrowser && !CompactMode;
        }

        void Link_MouseHover(object sender, EventArgs e)
        {
            // Every LinkLabel in InitializeComponent wires its MouseHover event to this handler,
            // so each link can bring up help. The hovered control is passed unchanged.
            compositeView.ShowHelpTopic(sender);
        }
        #endregion

        #region Refresh methods
        /// <summary>
        /// Shows or hides each link for the current licence state. Any exception is logged with the
        /// same message and leaves the controls as they were.
        /// </summary>
        void RefreshLicense(Edition edition)
        {
            try
            {
                // All the flags below come from this one read, so the visible links stay
                // consistent with each other within one refresh.
                LicenseService.ServerLicense license = CurrentLicense;
                
                bool licenseExists = license != null;
                // isKeyValid gates only the release and extend-support links. A licence whose key
                // fails this check still shows all the other links.
                bool isKeyValid = licenseExists && license.IsKeyValid();
                // Counts whole calendar days, so a licence expiring today gives 0 and still counts
                // as running. It is -1 when there is no licence, though isTrial is then false
                // anyway.
                int licenseDays = licenseExists ? (license.ExpiryDate.Date - DateTime.Today).Days : -1;

                // When a licence exists, exactly one of isTrial and isLicensed is true. With no
                // licence both are false, so the only things shown are the edition label and,
                // outside Free, the activate link.
                bool isTrial = licenseExists && license.IsTrial();
                bool isLicensed = licenseExists && !license.IsTrial();

                // Free/Enterprise come from the main form's edition, while the edition label and
                // switch links use the edition passed in.
                bool isFreeEdition = AppState.MainForm.GetEdition() == Edition.Free;
                // GetEdition is called once per flag, and the two flags test different members, so
                // at most one of them is true.
                bool isEnterprise = AppState.MainForm.GetEdition() == Edition.Enterprise;

                // These four labels are mutually exclusive during a trial. Free versus other
                // editions picks the pair, and the sign of licenseDays picks the label within it.
                trialDaysLeft.Visible = isTrial && !isFreeEdition
                    && licenseDays >= 0;
                trialExpired.Visible = isTrial && !isFreeEdition
                    && licenseDays < 0;
                // Worked case: a Free trial with 3 days left shows activateFree as "Please
                // activate for free within 3 days." and hides the other three trial labels.
                activateFree.Visible = isTrial && isFreeEdition == true
                    && licenseDays >= 0;
                freeTrialExpired.Visible = isTrial && isFreeEdition == true
                    && licenseDays < 0;
                // Both templates are formatted for any running trial, even when one of the two
                // labels is hidden. A trial ending today gives 0, and because 0 is not above 1 no
                // "s" is added.
                if (isTrial && licenseDays >= 0)
                {
                    // The plural suffix is added only above one day: 1 gives "1 day left", 5 gives
                    // "5 days left".
                    trialDaysLeft.Text = String.Format(existingTrialText, licenseDays, licenseDays > 1 ? "s" : "");
                    activateFree.Text = String.Format(existingActivateText, licenseDays, licenseDays > 1 ? "s" : "");
                }

                // For trials and when there is no licence, the label is hidden and its text is not
                // rewritten, so it keeps whatever it last showed.
                purchaseRef.Visible = isLicensed;
                if (isLicensed)
                {
                    // Free Edition licences show their reference as a licence ID, paid ones as a
                    // purchase reference.
                    purchaseRef.Text = String.Format(
                        existingPurchaseText, 
                        isFreeEdition ? "license ID" : "purchase reference", 
                        license.GetPurchaseReference()
                    );
                }

                // Enum ToString gives the member name. For example, Edition.Professional shows as
                // "Professional Edition".
                currentEdition.Text = edition + " Edition";

                // During a trial this link is hidden, but the switch panel has its own Compare
                // link wired to the same handler.
                compareEditions.Visible = isLicensed && !isEnterprise;
                
                // Switching editions is offered only during a trial. A licensed server changes
                // edition through a new licence.
                switchPanel.Visible = isTrial;
                // Only the link for the edition being shown is disabled, so the user cannot switch
                // to the current edition. For example, Standard disables only switchToStandard and
                // leaves the other three enabled.
                switchToEnterprise.Enabled = edition != Edition.Enterprise;
                switchToProfessional.Enabled = edition != Edition.Professional;
                switchToStandard.Enabled = edition != Edition.Standard;
                switchToFree.Enabled = edition != Edition.Free;

                // Paid-edition trials get the purchase link. Free trials are offered activateFree
                // instead.
                purchaseLicense.Visible = isTrial && !isFreeEdition;
                upgradeLicense.Visible = isLicensed && !isEnterprise;
                // The activate link shows for any non-Free server without a paid licence, whether
                // it is in a trial or has no licence at all.
                activate.Visible = !isLicensed && !isFreeEdition;
                applyNewLicense.Visible = isLicensed;
                // Release and extend both need a paid licence whose key is valid on this machine.
                // deactivateFree_Click checks the key again when the link is clicked.
                releaseActivation.Visible = isLicensed && isKeyValid == true && !isFreeEdition;
                extendSupport.Visible = isLicensed == true && isKeyValid == true && !isFreeEdition;
                // Free licences get purchaseSupport and paid ones may get extendSupport.
                // isFreeEdition splits the two, so they never show together.
                purchaseSupport.Visible = isLicensed == true && isFreeEdition;
            }
            catch (Exception exception)
            {
                logger.Error("No license was found for this machine", exception);
            }
        }
        #endregion

        /// <summary>
        /// InitializeComponent sets the tags to "Enterprise", "Professional", "Standard" and
        /// "Free". The sender is cast to Control, so only controls may raise this event.
        /// </summary>
        void SwitchEvent_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's Tag must match an Edition member name exactly, or Enum.Parse throws.
            SwitchEditions((Edition)Enum.Parse(typeof(Edition), ((Control)sender).Tag.ToString()));
        }

        #region Licensing methods
        /// <summary>
        /// Downgrades need confirmation and stay unsaved until the user applies changes. Upgrades
        /// and same-level switches are saved straight away.
        /// </summary>
        public void SwitchEditions(Edition toEdition)
        {
            LicenseService.ServerLicense license = CurrentLicense;
            // The old edition comes from the config, not from the main form's GetEdition, which
            // RefreshLicense and Activate use.
            Edition oldEdition = AppState.ServerLink.GetConfig().ConfigEdition;

            // ask user to confirm if told to downgrade
            if (oldEdition > toEdition && !ConfirmDowngrade(oldEdition, toEdition))
            {
                // A cancelled confirmation returns before anything is touched, so the config and
                // the main form keep the old edition.
                return;
            }

            // switch edition
            ExecuteSwitch(license, oldEdition, toEdition);
    
            // tell user how a downgrade can still be undone
            if (oldEdition > toEdition)
            {
                // oldEdition is a local copy, so this test still sees the edition from before the
                // switch, although ExecuteSwitch has since rewritten ConfigEdition.
                MsgBox.Show(
                    this,
                    "CompleteFTP Manager has been downgraded from " + oldEdition + " Edition to " + toEdition
                    + " Edition.\n\nThe downgrade will not be applied to the server until you click 'Apply Changes', "
                    + "so you can still cancel the downgrade by clicking the undo button (to the right of 'Apply Changes')",
                    "Downgraded Edition"
                );
            }
            else
            {
                // quick save
                MainForm.Instance.BeginSaveConfig(
                    delegate(Exception ex) { EnterpriseDT.Net.FtpServer.Utility.AsyncRunner.RunGUI(delegate()
                    {
                        // The save result arrives in a callback and is shown through
                        // AsyncRunner.RunGUI.
                        if (ex != null)
                        {
                            // A non-null ex is shown and logged. The edition that ExecuteSwitch
                            // already put in the config is not reverted here.
                            MsgBox.ShowAndLog(
                                this,
                                ex,
                                logger
                            );
                        }
                        else
                        {
                            // Success is reported with the target edition name, for example "You
                            // are now running Standard Edition".
                            MsgBox.Show(
                                this, 
                                "You are now running " + toEdition + " Edition", 
                                "Edition Switched",
                                MessageBoxIcon.Information
                            );
                        }
                    });  }
                );
            }
        }

        /// <summary>
        /// Returns true to go ahead. It is called only when fromEdition is above toEdition, so the
        /// loop below always runs at least once.
        /// </summary>
        bool ConfirmDowngrade(Edition fromEdition, Edition toEdition)
        {
            MsgBox msgBox = new MsgBox();

            msgBox.Title = "Downgrading from " + fromEdition + " Edition to " + toEdition + " Edition";
            msgBox.Text = "The features shown below will be removed after the downgrade.\n\n"
                + "Are you sure you want to downgrade?";
            // The detail area is opened and its toggle hidden, so the feature list is always
            // visible in this dialog.
            msgBox.DetailExpanded = true;
            msgBox.DetailButtonVisible = false;
            msgBox.Detail = "The following features are not available in " + toEdition + " Edition:";
            // Lists every tier above the target. For example, Enterprise to Standard lists the
            // Professional and Enterprise features.
            for (Edition edition = toEdition + 1; edition <= fromEdition; edition++)
            {
                // Worked case: Professional to Free visits Standard, then Professional, and lists
                // 4 and then 15 features, 19 lines in all. Lower tiers are listed first.
                string[] features = availableFeatures[edition];
                foreach (string feature in features)
                {
                    // Each feature goes on its own dash-prefixed line under the heading set above.
                    msgBox.Detail += "\n - " + feature;
                }
            }
            msgBox.Button1Text = "Downgrade";
            msgBox.Button2Text = "Cancel";
            msgBox.DefaultButton = MessageBoxDefaultButton.Button1;
            msgBox.Buttons = MessageBoxButtons.OKCancel;
            msgBox.Icon = MessageBoxIcon.Question;
            // Only the Downgrade button returns OK. Closing the dialog counts as cancel.
            return msgBox.ShowDialog(this) == DialogResult.OK;
        }

        /// <summary>
        /// Applies toEdition to the config and the main form. A ConfigSaveException from these
        /// steps goes to the main form and does not reach SwitchEditions, which then continues to
        /// its message or save.
        /// </summary>
        void ExecuteSwitch(LicenseService.ServerLicense license, Edition fromEdition, Edition toEdition)
        {
            // On an upgrade or a switch to the same edition nothing is removed, and only the
            // edition changes.
            if (fromEdition > toEdition)
            {
                // Runs before ConfigEdition is changed, because HandleFreeFeatures reads the
                // current edition as the starting point.
                HandleFreeFeatures(toEdition);
            }
            // change config
            try
            {
                // After a downgrade, HandleFreeFeatures has already left ConfigEdition equal to
                // toEdition. This write therefore changes the value only on upgrades.
                AppState.ServerLink.GetConfig().ConfigEdition = toEdition;
                // These run only after the config write succeeds. A ConfigSaveException from any
                // one of the three skips the ones after it.
                MainForm.Instance.ApplyEdition(toEdition);
                MainForm.Instance.RefreshLicenseState();
            }
            catch (ConfigSaveException exception)
            {
                AppState.MainForm.HandleConfigSaveError(exception);
            }
        }

        /// <summary>
        /// Steps down one tier at a time. oldEdition is captured once, so a multi-tier downgrade
        /// runs every step below it even though each step rewrites ConfigEdition. Enterprise to
        /// Free runs all three steps, and Enterprise to Professional runs only the first.
        /// </summary>
        void HandleFreeFeatures(Edition toEdition)
        {
            // switch based on free features from- and toEdition
            Edition oldEdition = AppState.ServerLink.GetConfig().ConfigEdition;
            // The three tests are separate ifs, not else-ifs, so one call can run several steps in
            // order from the top tier down.
            if (oldEdition == Edition.Enterprise)
            {
                DisableFreeFeaturesEnterprise();
            }
            // Professional adds no conversions here, only the edition change.
            if (oldEdition >= Edition.Professional && toEdition <= Edition.Standard)
            {
                // Tested against oldEdition, not the ConfigEdition that the Enterprise step has
                // just lowered. For example, Enterprise to Free passes this test as well.
                DisableFreeFeaturesProfessional();
            }
            if (toEdition == Edition.Free)
            {
                // This step depends only on the target, so Standard to Free runs just this step,
                // and every downgrade to Free runs it last.
                DisableFreeFeaturesStandard();
            }
        }

        void DisableFreeFeaturesEnterprise()
        {
            // This step only informs the user and asks nothing. Confirmation, when there is any,
            // happens before it is called.
            logger.Info("Downgrading from Enterprise to Professional");
            // disable other sites
            foreach (ConfigDataSet.SiteRow row in AppState.ServerLink.GetConfig().Site)
            {
                // don't disable the reserved sites
                if (row.SiteID == SystemGuids.AdminSite || row.SiteID == SystemGuids.DefaultSite)
                {
                    // The admin and default sites are left in whatever state they are in. Every
                    // other site is disabled, even one that is already off.
                    continue;
                }
                logger.Info("Disabling site {0}", row.Name);
                // Sites are disabled, not deleted, so their rows and settings stay in the config.
                row.Enabled = false;
            }

            // convert folders of types that Professional Edition doesn't support
            Guid[] supportedFolderTypes = new Guid[] {
                SystemGuids.WindowsFolder,
                SystemGuids.WindowsSpecialFolderType,
                SystemGuids.VirtualFolder,
                SystemGuids.AdminFolderType,
                SystemGuids.NetworkMacroFolder
            };
            List<string> convertedTypes = new List<string>();
            // Every node is checked. Folders that are already virtual match the supported list and
            // are left alone.
            foreach (ConfigDataSet.NodeRow nodeRow in AppState.ServerLink.GetConfig().Node)
            {
                // System nodes are never converted. Any other folder whose type is not in the list
                // becomes a virtual folder.
                bool isSupported = Array.IndexOf<Guid>(supportedFolderTypes, nodeRow.NodeTypeID) >= 0;
                if (!nodeRow.System && !isSupported)
                {
                    // The type name is read through the parent type row before NodeTypeID changes.
                    // Read afterwards, it would name the virtual folder type.
                    string typeName = nodeRow.NodeTypeRow.Name;
                    nodeRow.NodeTypeID = SystemGuids.VirtualFolder;
                    // One message per folder type, not per folder.
                    if (!convertedTypes.Contains(typeName))
                    {
                        MsgBox.Show(
                            this,
                            "Folders of type " + typeName + " have been converted to virtual folders.",
                            "Folders Converted"
                        );
                        // The name is recorded after the message, so later folders of the same
                        // type convert without another dialog.
                        convertedTypes.Add(typeName);
                    }
                }
            }

            // Each step leaves ConfigEdition at its own target tier, and ExecuteSwitch then sets
            // the final edition.
            AppState.ServerLink.GetConfig().ConfigEdition = Edition.Professional;
        }

        void DisableFreeFeaturesProfessional()
        {
            // Each step logs its own tier, so an Enterprise to Free chain leaves three lines in
            // the log.
            logger.Info("Downgrading from Professional to Standard");
            // Professional's own features need no row changes here, so lowering the recorded
            // edition is the only effect.
            AppState.ServerLink.GetConfig().ConfigEdition = Edition.Standard;
        }

        void DisableFreeFeaturesStandard()
        {
            // Order matters here. The expiry handling can delete user rows, and the Windows-user
            // loop further down must skip those rows.
            logger.Info("Downgrading from Standard to Free");

            // count Windows users and users with expiry dates
            int windowsUsers = 0, expiryUsers = 0;
            // The two counts use different filters. The Windows count excludes system users and
            // the default Windows user, while the expiry count includes every row with a date set.
            foreach (ConfigDataSet.UserRow userRow in AppState.ServerLink.GetConfig().User)
            {
                // System users and the default Windows user are not counted and are never deleted
                // or converted below.
                if (userRow.AuthenticationTypeID == AuthorizationType.WINDOWS.ID
                    && !userRow.System
                    && userRow.UserID != SystemGuids.DefaultWindowsUser)
                {
                    windowsUsers++;
                }
                if (!userRow.IsExpiryDateNull())
                {
                    expiryUsers++;    
                }
            }

            // Stays false when no user has an expiry date, because the prompt is then skipped.
            bool deleteExpired = false;
            if (expiryUsers > 0)
            {
                // Only Yes, from the button relabelled Delete, sets this. Keep, or any other
                // result, leaves expired users in place.
                deleteExpired = new MsgBox()
                {
                    Icon = MessageBoxIcon.Question,
                    Title = "Delete Expired Users",
                    Text = "User expiry is not supported in the Free Edition.  There "
                        + (expiryUsers == 1 ? "is one user with an expiry date" :
                            "are " + expiryUsers + " users with expiry dates") +
                        ".  These dates will be cleared.  Would you like to delete or keep users that have already expired?",
                    Button1Text = "Delete",
                    Button2Text = "Keep",
                    Buttons = MessageBoxButtons.YesNo
                }.ShowDialog(this) == DialogResult.Yes;
                
                // Every non-system user with a date is changed. For example, after Delete a user
                // who expired yesterday is deleted, and one expiring next month only loses the
                // date. Keep clears both dates.
                foreach (ConfigDataSet.UserRow userRow in AppState.ServerLink.GetConfig().User)
                {
                    if (userRow.System || userRow.IsExpiryDateNull())
                    {
                        continue;
                    }
                    // delete or clear expiries
                    if (deleteExpired && userRow.ExpiryDate < DateTime.UtcNow)
                    {
                        UserListView.DeleteUserRow(userRow);
                    }
                    else
                    {
                        userRow.SetExpiryDateNull();
                    }
                }
            }

            // The prompt is skipped when the only Windows accounts are system users or the default
            // Windows user, since those were not counted.
            if (windowsUsers > 0)
            {
                // Yes, from the button relabelled Delete, deletes the users. Convert, or any other
                // result, turns them into server-authenticated users.
                bool deleteWindowsUsers = new MsgBox()
                {
                    Icon = MessageBoxIcon.Question,
                    Title = "Downgrade Windows Users",
                    Text = "Windows users are not supported in the Free Edition.  There " +
                        (windowsUsers == 1 ? "is one Windows user" :
                        "are " + windowsUsers + " Windows users") +
                        ".  Would you like to delete " + (windowsUsers == 1 ? "it" : "them") + 
                        " or convert " + (windowsUsers == 1 ? "it" : "them") + " to non-Windows users?",
                    Button1Text = "Delete",
                    Button2Text = "Convert",
                    Buttons = MessageBoxButtons.YesNo
                }.ShowDialog(this) == DialogResult.Yes;

                // delete or convert windows users
                foreach (ConfigDataSet.UserRow userRow in AppState.ServerLink.GetConfig().User)
                {
                    // Rows marked deleted in the expiry step are skipped, since reading columns of
                    // a deleted DataRow throws.
                    if (userRow.RowState != System.Data.DataRowState.Deleted
                        && userRow.AuthenticationTypeID == AuthorizationType.WINDOWS.ID
                        && !userRow.System
                        && userRow.UserID != SystemGuids.DefaultWindowsUser
                    )
                    {
                        // One answer applies to every matching user. There is no prompt per user.
                        if (deleteWindowsUsers)
                        {
                            UserListView.DeleteUserRow(userRow);
                        }
                        else
                        {
                            // Converted users have no usable password until one is set, hence the
                            // notice below.
                            userRow.AuthenticationTypeID = AuthorizationType.SERVER.ID;
                        }
                    }
                }

                // Shown once after the loop, and only when the users were converted.
                if (!deleteWindowsUsers)
                {
                    MsgBox.Show(
                        this,
                        "Passwords will need to be set for these users since CompleteFTP relied on Windows to check them.",
                        "Passwords Not Set"
                    );
                }
            }

            // check separate network/macro folder
            bool foldersConverted = false;
            // Network/macro folders are a Standard feature, so they are converted here and not in
            // the Enterprise step, whose supported list keeps them.
            foreach (ConfigDataSet.NodeRow nodeRow in AppState.ServerLink.GetConfig().Node)
            {
                // The extension folder and the database users' home node keep their network/macro
                // type.
                if (!nodeRow.System && nodeRow.NodeTypeID == SystemGuids.NetworkMacroFolder
                    && nodeRow.NodeID != SystemGuids.ExtensionFolder
                    && nodeRow.NodeID != SystemGuids.DatabaseUserHomeNode
                )
                {
                    nodeRow.NodeTypeID = SystemGuids.VirtualFolder;
                    // One message covers all the converted folders. It is shown on the first
                    // conversion and not repeated.
                    if (!foldersConverted)
                    {
                        MsgBox.Show(
                            this,
                            "Network/macro folders have been converted to virtual folders.",
                            "Folders Converted"                            
                        );
                        foldersConverted = true;
                    }
                }
            }

            // Set last, once users and folders have been adjusted. ExecuteSwitch or AutoActivate
            // then write the final edition over it.
            AppState.ServerLink.GetConfig().ConfigEdition = Edition.Free;
        }
        
        void activateFree_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both the activateFree link and the freeTrialExpired link are wired to this handler.
            Activate();
        }

        void activate_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Activate();
        }

        void applyNewLicense_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Applying a new licence uses the same flow as a first activation. Activate picks the
            // form from the current licence state.
            Activate();
        }

        /// <summary>
        /// Free Edition trials may register instead of activating. Every other case goes straight
        /// to automatic activation.
        /// </summary>
        public void Activate()
        {
            // Every branch that goes on to AutoActivate assigns this. The Cancel path returns
            // before it is used.
            ActivateForm activateForm = null;
            LicenseService.ServerLicense license = CurrentLicense;
            bool licenseExists = license != null;
            bool isTrial = licenseExists && license.IsTrial();
            // Uses the main form's edition, like AutoActivate and RefreshLicense, not
            // ConfigEdition.
            Edition currentEdition = AppState.MainForm.GetEdition();
            bool isFreeEdition = currentEdition == Edition.Free;

            // trial users of the Free Edition may register a new account
            if (isTrial && isFreeEdition)
            {
                // Yes leads to the automatic activation form, and No leads to the registration
                // form.
                DialogResult accountResult = MsgBox.Ask(
                    this,
                    "Do you already have an account with EnterpriseDT?",
                    "Existing Account?",
                    MessageBoxButtons.YesNoCancel
                );
                switch (accountResult)
                {
                    case DialogResult.Yes:
                        activateForm = new ActivateAutoForm();
                        break;
                    case DialogResult.No:
                        activateForm = new RegistrationForm();
                        break;
                    // Cancel or closing the question opens no form.
                    default:
                        return;
                }
            }
            else
            {
                activateForm = new ActivateAutoForm();
            }

            // automatically try to update the license
            switch (AutoActivate(activateForm))
            {
                // Abort from the first form falls back to the manual form once, and the manual
                // form's own result is not acted on.
                case DialogResult.Abort:
                    AutoActivate(new ActivateManualForm());
                    break;
                // Retry runs the automatic form again, and Abort from that second try falls back
                // to the manual form. Any other second result ends the flow.
                case DialogResult.Retry:
                    if (AutoActivate(new ActivateAutoForm()) == DialogResult.Abort)
                    {
                        AutoActivate(new ActivateManualForm());
                    }
                    break;
                // OK, Cancel and any other result end the flow here. A key that verified has
                // already been stored inside AutoActivate.
                default:
                    return;
            }
        }

        /// <summary>
        /// Returns the form's DialogResult for Activate to choose a fallback from. The form is
        /// modal, so its fields are read only after the user closes it.
        /// </summary>
        DialogResult AutoActivate(ActivateForm activateForm)
        {
            // prepare the activate form
            activateForm.ActivationEdition = AppState.MainForm.GetEdition();
            // The "trialuser" placeholder reference is not offered as a purchase reference.
            activateForm.PurchaseReference = CurrentLicense != null ? (CurrentLicense.GetPurchaseReference() != "trialuser" ? CurrentLicense.GetPurchaseReference() : "") : "";
            // The edition, reference and machine ID are all set before ShowDialog, because the
            // form shows them while it is open.
            activateForm.MachineID = AppState.ServerLink.GetConfig().MachineServerRow.GetMachineID();

            // show form
            DialogResult result = activateForm.ShowDialog(this);
            // The dialog result is returned even when the key fails verification, so Activate
            // decides its fallback on the dialog result alone.
            if (result == DialogResult.OK 
                && VerifyActivationKey(activateForm.ActivationKey)
            )
            {
                // The key is stored before CurrentLicense is read again, so the edition applied
                // below comes from the new licence on the same server row.
                ServerRow.ActivationKey = activateForm.ActivationKey;
                // When the new licence is lower, VerifyActivationKey has already stepped the
                // features down. Either way, this write leaves ConfigEdition at the licence's
                // edition.
                AppState.ServerLink.GetConfig().ConfigEdition = CurrentLicense.Edition;
                // The edition is read back from the config just written, so the main form gets the
                // same value as the config.
                MainForm.Instance.ApplyEdition(AppState.ServerLink.GetConfig().ConfigEdition);
                MainForm.Instance.RefreshLicenseState();
                // quick save
                MainForm.Instance.BeginSaveConfig(
                    delegate(Exception ex) { EnterpriseDT.Net.FtpServer.Utility.AsyncRunner.RunGUI(delegate()
                    {
                        // Uses the same quick-save pattern as SwitchEditions. A failure is shown
                        // and logged, and success gets a confirmation message.
                        if (ex != null)
                        {
                            MsgBox.ShowAndLog(
                                this,
                                ex,
                                logger
                            );
                        }
                        else
                        {
                            MsgBox.Show(
                                this, 
                                "The server activation has been applied.", 
                                "Activation Applied"
                            );
                        }
                    });  }
                );
            }
            // For example, if the user presses OK but the key is rejected, Activate receives OK,
            // reaches its default case and stops after the error message.
            return result;
        }

        /// <summary>
        /// Checks the key against this machine's ID. On a downgrade it removes the features the
        /// licence lacks before the key is stored.
        /// </summary>
        bool VerifyActivationKey(string activationKey)
        {
            // Builds a ServerLicense from a fixed key string, the entered key and this machine's
            // ID, and checks it. A second fixed string is tried if the first does not validate.
            LicenseService.ServerLicense license;
            string machineID = AppState.ServerLink.GetConfig().MachineID;
            // check the key
            license = new LicenseService.ServerLicense(
                "0011010001040097BEC4C3BF19A537AFFFA37FCB881A3AA6DF99F12A6068F87199463CBE7414" +
                "BDA33E49266C485F613510AE63CF735295D9B2513AD29D3419FEF76D0BA7F97E97152218DA5" +
                "A4050B780894F1BED760FE5327CC27A8A0EB55089D94FD8A9E3BA248FEBCB39218BBD5FCFD0" +
                "7425E4EF1B5DC169F1AFBDD831769C8E86D45F99B6E7", 
                activationKey, 
                machineID);
            // The second attempt replaces license, so the validity and edition checked below come
            // from whichever attempt ran last.
            if (!license.IsValid())
            {
                // try the old public key too
                license = new LicenseService.ServerLicense(
                    "0011010001040081FC3EFE8095FB65477D474EBF3B51C44D681E179104861ABD99A989" +
                    "47B8D1059681239E88E7BACB9A2F27F0CF1B179F18214674CCF734860303EA0904FA" +
                    "14CB6D0652EF1031BF25A8F2BBD59C0653E4CB7BD745B0AAFA5AC734CBAAC91926" +
                    "3D9F5027C0206D184F6AEF5574A593DC0F0820C28B7F55FFEE76C3F47498311F17",
                    activationKey, 
                    machineID);
            }
            // Neither public key accepted the key, so nothing is stored.
            if (!license.IsValid())
            {
                MsgBox.Show(this, "Corrupt license.  Please contact support (support@vendor.example).", "License Error", MessageBoxIcon.Error);
                // Returning false stops AutoActivate from storing the key or changing the edition.
                return false;
            }
            // Compared with ConfigEdition, not the main form's edition that the rest of the
            // activation flow uses.
            Edition currentEdition = AppState.ServerLink.GetConfig().ConfigEdition;
            Edition licenseEdition = license.Edition;
            // Runs while ConfigEdition still holds the higher edition, so HandleFreeFeatures
            // starts from it. For example, a Standard key on an Enterprise config runs the
            // Enterprise and Professional steps.
            if (licenseEdition < currentEdition)
            {
                string message = String.Format(
                    "This license is for the {0} edition, but {1} features have been enabled. They will now be disabled.",
                    licenseEdition,
                    currentEdition
                );
                // This message only informs. The user cannot cancel the feature removal that
                // follows.
                MsgBox.Show(this, message, "License ", MessageBoxIcon.Asterisk);
                HandleFreeFeatures(licenseEdition);
            }
            // Returns true for any valid key, whether its edition is above, below or equal to the
            // current one.
            return true;
        }

        /// <summary>
        /// Releases this server's activation after confirmation. The link is shown only for a
        /// licensed, non-Free server whose key is valid.
        /// </summary>
        void deactivateFree_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseService.ServerLicense license = CurrentLicense;
            // A key that is not valid here means the activation belongs to another machine, so
            // release is refused.
            if (!license.IsKeyValid())
            {
                MsgBox.Show(
                    this,
                    "Please make sure you release the activation on the same machine that was originally activated.",
                    "Activation Key Mismatch",
                    MessageBoxIcon.Error
                );
                return;
            }
            string message = 
                "When moving a CompleteFTP instance from one server to another, it's important to " +
                "release the license activation on the old server so that the same license may " +
                "be activated on the new server.\n\n" +
                "IMPORTANT!  Once you have released the activation on a server it cannot be " +
                "reactivated without help from EnterpriseDT Support.\n\n" +
                "When you release an activation the old server will switch to fully operational " +
                "'migration mode'.  This gives you a 30-day period to complete the migration to " +
                "the new server before the old one will switch to 'deactivated mode' where it will " +
                "only accept local connections.\n\n" +
                "Would you like to release the activation on this server now?";
            // Answering No returns before any form is shown, so the activation stays in place.
            bool result = MsgBox.Ask(this, message, "Release Server Activation");
            if (!result)
            {
                return;
            }
            // Abort from the automatic form falls back to the manual form, and the licence state
            // is refreshed only when release succeeds. Cancel changes nothing.
            switch (AutoDeactivate(new DeactivateAutoForm()))
            {
                case DialogResult.OK:
                    MainForm.Instance.RefreshLicenseState();
                    return;
                case DialogResult.Abort:
                    if (AutoDeactivate(new DeactivateManualForm()) == DialogResult.OK)
                    {
                        MainForm.Instance.RefreshLicenseState();
                    }
                    break;
                case DialogResult.Cancel:
                default:
                    break;
            }
        }

        /// <summary>
        /// Prepares the form the same way AutoActivate does, except that the purchase reference is
        /// passed unchanged, "trialuser" included. The result is returned and nothing else is done.
        /// </summary>
        DialogResult AutoDeactivate(ActivateForm activateForm)
        {
            // prepare the activate form
            activateForm.ActivationEdition = AppState.MainForm.GetEdition();
            activateForm.PurchaseReference = CurrentLicense != null ? CurrentLicense.GetPurchaseReference() : "";
            activateForm.MachineID = AppState.ServerLink.GetConfig().MachineServerRow.GetMachineID();

            // show form
            return activateForm.ShowDialog(this);
        }

        void switchToPricing_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both Compare links, the one in the switch panel and compareEditions, open this
            // editions page.
            LicenseView.OpenUrl(this, "http://www.vendor.example/products/completeftp/editions/");
        }

        void upgradeLicense_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The upgrade link and the purchase link open the same pricing page.
            LicenseView.OpenUrl(this, "http://www.vendor.example/products/completeftp/pricing/");
        }

        void purchaseLicense_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseView.OpenUrl(this, "http://www.vendor.example/products/completeftp/pricing/");
        }

        void extendSupport_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The extend link and the purchase-support link open the same support page.
            LicenseView.OpenUrl(this, "http://www.vendor.example/products/completeftp/support/");
        }

        void purchaseSupport_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LicenseView.OpenUrl(this, "http://www.vendor.example/products/completeftp/support/");
        }

        /// <summary>
        /// If no browser can be started, the URL is shown so the user can open it by hand.
        /// </summary>
        internal static void OpenUrl(IWin32Window owner, string url)
        {
            try
            {
                // Process.Start with a URL leaves the choice of browser to the shell. An exception
                // of any type leads to the fallback message.
                Process.Start(url);
            }
            catch (Exception)
            {
                MsgBox.Show(owner, "Please visit " + url, "Could not launch browser", MessageBoxButtons.OK);
            }
        }

        private void lvTrialExpiryLabel_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shown from the trialExpired link, which is visible only for expired trials outside
            // Free Edition.
            string text = 
                "The 30-day trial period has ended and CompleteFTP has switched to Developer Mode." +
                "\nThis means that it won't accept connections from other machines." +
                "\nYou can start accepting external connections again by:" +
                "\n\n 1. Purchasing a license for Standard, Professional or Enterprise Edition and applying it, or" +
                "\n 2. Selecting Free Edition and activating for free.";
            MsgBox.Show(
                this,
                text,
                "Trial Period Ended",
                MessageBoxIcon.Information
            );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Nothing in InitializeComponent assigns this field, so it stays null and Dispose skips
        /// it.
        /// </summary>
        private IContainer components = null;
        private XtraScrollableControl scrollControl;
        private System.Windows.Forms.LinkLabel compareEditions;
        private System.Windows.Forms.Label currentEdition;
        private System.Windows.Forms.LinkLabel switchToProfessional;
        private System.Windows.Forms.LinkLabel switchToStandard;
        private System.Windows.Forms.Label trialDaysLeft;
        private System.Windows.Forms.LinkLabel switchToFree;
        private System.Windows.Forms.FlowLayoutPanel flowLayout;
        private System.Windows.Forms.Panel currentPanel;
        private System.Windows.Forms.Panel switchPanel;
        private System.Windows.Forms.LinkLabel switchToEnterprise;
        private System.Windows.Forms.LinkLabel activateFree;
        private System.Windows.Forms.LinkLabel purchaseLicense;
        private System.Windows.Forms.LinkLabel upgradeLicense;
        private System.Windows.Forms.LinkLabel activate;
        private System.Windows.Forms.LinkLabel applyNewLicense;
        private System.Windows.Forms.LinkLabel releaseActivation;
        private System.Windows.Forms.LinkLabel extendSupport;
        private System.Windows.Forms.LinkLabel purchaseSupport;
        private EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser helpBrowser;
        private System.Windows.Forms.Label purchaseRef;
        private System.Windows.Forms.LinkLabel compare;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel trialExpired;
        private System.Windows.Forms.LinkLabel freeTrialExpired;
        private System.Windows.Forms.SplitContainer splitContainer;

        /// <summary>
        /// Child controls are disposed by the base class through its Controls collection. Only the
        /// component container needs disposing here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a split container with the scrolling link list above and the help browser
        /// below. Panel2 is fixed, so resizing the view changes only the list's height, and the
        /// view's Resize event drives the width cap on the flow panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.switchToEnterprise = new System.Windows.Forms.LinkLabel();
            this.switchToProfessional = new System.Windows.Forms.LinkLabel();
            this.switchToStandard = new System.Windows.Forms.LinkLabel();
            this.switchToFree = new System.Windows.Forms.LinkLabel();
            this.scrollControl = new DevExpress.XtraEditors.XtraScrollableControl();
            this.flowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.trialDaysLeft = new System.Windows.Forms.Label();
            this.trialExpired = new System.Windows.Forms.LinkLabel();
            this.purchaseRef = new System.Windows.Forms.Label();
            this.currentPanel = new System.Windows.Forms.Panel();
            this.currentEdition = new System.Windows.Forms.Label();
            this.activateFree = new System.Windows.Forms.LinkLabel();
            this.freeTrialExpired = new System.Windows.Forms.LinkLabel();
            this.switchPanel = new System.Windows.Forms.Panel();
            this.compare = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.compareEditions = new System.Windows.Forms.LinkLabel();
            this.purchaseLicense = new System.Windows.Forms.LinkLabel();
            this.upgradeLicense = new System.Windows.Forms.LinkLabel();
            this.activate = new System.Windows.Forms.LinkLabel();
            this.applyNewLicense = new System.Windows.Forms.LinkLabel();
            this.releaseActivation = new System.Windows.Forms.LinkLabel();
            this.extendSupport = new System.Windows.Forms.LinkLabel();
            this.purchaseSupport = new System.Windows.Forms.LinkLabel();
            this.helpBrowser = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel editionsPanel = new System.Windows.Forms.FlowLayoutPanel();
            editionsPanel.SuspendLayout();
            this.scrollControl.SuspendLayout();
            this.flowLayout.SuspendLayout();
            this.currentPanel.SuspendLayout();
            this.switchPanel.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(86, 13);
            label1.TabIndex = 5;
            label1.Text = "Currently running";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(0, 2);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(54, 13);
            label2.TabIndex = 1;
            label2.Text = "Switch to:";
            // 
            // editionsPanel
            // 
            editionsPanel.AutoSize = true;
            editionsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            editionsPanel.Controls.Add(this.switchToEnterprise);
            editionsPanel.Controls.Add(this.switchToProfessional);
            editionsPanel.Controls.Add(this.switchToStandard);
            editionsPanel.Controls.Add(this.switchToFree);
            editionsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            editionsPanel.Location = new System.Drawing.Point(47, 0);
            editionsPanel.Name = "editionsPanel";
            editionsPanel.Size = new System.Drawing.Size(105, 58);
            editionsPanel.TabIndex = 12;
            // 
            // switchToEnterprise
            // 
            this.switchToEnterprise.AutoSize = true;
            this.switchToEnterprise.Location = new System.Drawing.Point(3, 0);
            this.switchToEnterprise.Name = "switchToEnterprise";
            this.switchToEnterprise.Size = new System.Drawing.Size(89, 13);
            this.switchToEnterprise.TabIndex = 13;
            this.switchToEnterprise.TabStop = true;
            this.switchToEnterprise.Tag = "Enterprise";
            this.switchToEnterprise.Text = "Enterprise Edition";
            this.switchToEnterprise.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SwitchEvent_Click);
            this.switchToEnterprise.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // switchToProfessional
            // 
            this.switchToProfessional.AutoSize = true;
            this.switchToProfessional.Location = new System.Drawing.Point(3, 15);
            this.switchToProfessional.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.switchToProfessional.Name = "switchToProfessional";
            this.switchToProfessional.Size = new System.Drawing.Size(99, 13);
            this.switchToProfessional.TabIndex = 7;
            this.switchToProfessional.TabStop = true;
            this.switchToProfessional.Tag = "Professional";
            this.switchToProfessional.Text = "Professional Edition";
            this.switchToProfessional.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SwitchEvent_Click);
            this.switchToProfessional.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // switchToStandard
            // 
            this.switchToStandard.AutoSize = true;
            this.switchToStandard.Location = new System.Drawing.Point(3, 30);
            this.switchToStandard.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.switchToStandard.Name = "switchToStandard";
            this.switchToStandard.Size = new System.Drawing.Size(85, 13);
            this.switchToStandard.TabIndex = 6;
            this.switchToStandard.TabStop = true;
            this.switchToStandard.Tag = "Standard";
            this.switchToStandard.Text = "Standard Edition";
            this.switchToStandard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SwitchEvent_Click);
            this.switchToStandard.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // switchToFree
            // 
            this.switchToFree.AutoSize = true;
            this.switchToFree.Location = new System.Drawing.Point(3, 45);
            this.switchToFree.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.switchToFree.Name = "switchToFree";
            this.switchToFree.Size = new System.Drawing.Size(63, 13);
            this.switchToFree.TabIndex = 3;
            this.switchToFree.TabStop = true;
            this.switchToFree.Tag = "Free";
            this.switchToFree.Text = "Free Edition";
            this.switchToFree.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SwitchEvent_Click);
            this.switchToFree.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // scrollControl
            // 
            this.scrollControl.Appearance.BackColor = System.Drawing.Color.White;
            this.scrollControl.Appearance.Options.UseBackColor = true;
            this.scrollControl.Controls.Add(this.flowLayout);
            this.scrollControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollControl.Location = new System.Drawing.Point(0, 0);
            this.scrollControl.Name = "scrollControl";
            this.scrollControl.Size = new System.Drawing.Size(327, 406);
            this.scrollControl.TabIndex = 0;
            // 
            // flowLayout
            // 
            this.flowLayout.AutoSize = true;
            this.flowLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayout.Controls.Add(this.trialDaysLeft);
            this.flowLayout.Controls.Add(this.trialExpired);
            this.flowLayout.Controls.Add(this.purchaseRef);
            this.flowLayout.Controls.Add(this.currentPanel);
            this.flowLayout.Controls.Add(this.activateFree);
            this.flowLayout.Controls.Add(this.freeTrialExpired);
            this.flowLayout.Controls.Add(this.switchPanel);
            this.flowLayout.Controls.Add(this.compareEditions);
            this.flowLayout.Controls.Add(this.purchaseLicense);
            this.flowLayout.Controls.Add(this.upgradeLicense);
            this.flowLayout.Controls.Add(this.activate);
            this.flowLayout.Controls.Add(this.applyNewLicense);
            this.flowLayout.Controls.Add(this.releaseActivation);
            this.flowLayout.Controls.Add(this.extendSupport);
            this.flowLayout.Controls.Add(this.purchaseSupport);
            this.flowLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayout.Location = new System.Drawing.Point(0, 0);
            this.flowLayout.Name = "flowLayout";
            this.flowLayout.Size = new System.Drawing.Size(260, 330);
            this.flowLayout.TabIndex = 11;
            // 
            // trialDaysLeft
            // 
            this.trialDaysLeft.AutoSize = true;
            this.trialDaysLeft.Location = new System.Drawing.Point(3, 0);
            this.trialDaysLeft.Name = "trialDaysLeft";
            this.trialDaysLeft.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.trialDaysLeft.Size = new System.Drawing.Size(168, 17);
            this.trialDaysLeft.TabIndex = 4;
            this.trialDaysLeft.Text = "CompleteFTP Trial ({0} day{1} left)";
            // 
            // trialExpired
            // 
            this.trialExpired.AutoSize = true;
            this.trialExpired.LinkArea = new System.Windows.Forms.LinkArea(40, 9);
            this.trialExpired.Location = new System.Drawing.Point(3, 17);
            this.trialExpired.Name = "trialExpired";
            this.trialExpired.Size = new System.Drawing.Size(251, 17);
            this.trialExpired.TabIndex = 43;
            this.trialExpired.TabStop = true;
            this.trialExpired.Text = "Your 30-day trial period has finished.  What now?";
            this.trialExpired.UseCompatibleTextRendering = true;
            this.trialExpired.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lvTrialExpiryLabel_Click);
            this.trialExpired.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // purchaseRef
            // 
            this.purchaseRef.AutoSize = true;
            this.purchaseRef.Location = new System.Drawing.Point(3, 34);
            this.purchaseRef.Name = "purchaseRef";
            this.purchaseRef.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.purchaseRef.Size = new System.Drawing.Size(76, 17);
            this.purchaseRef.TabIndex = 42;
            this.purchaseRef.Text = "Your {0} is {1}.";
            // 
            // currentPanel
            // 
            this.currentPanel.AutoSize = true;
            this.currentPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.currentPanel.Controls.Add(this.currentEdition);
            this.currentPanel.Controls.Add(label1);
            this.currentPanel.Location = new System.Drawing.Point(3, 54);
            this.currentPanel.Name = "currentPanel";
            this.currentPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.currentPanel.Size = new System.Drawing.Size(192, 15);
            this.currentPanel.TabIndex = 12;
            // 
            // currentEdition
            // 
            this.currentEdition.AutoSize = true;
            this.currentEdition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentEdition.Location = new System.Drawing.Point(82, 0);
            this.currentEdition.Name = "currentEdition";
            this.currentEdition.Size = new System.Drawing.Size(107, 13);
            this.currentEdition.TabIndex = 8;
            this.currentEdition.Text = "Enterprise Edition";
            // 
            // activateFree
            // 
            this.activateFree.AutoSize = true;
            this.activateFree.LinkArea = new System.Windows.Forms.LinkArea(7, 17);
            this.activateFree.Location = new System.Drawing.Point(3, 72);
            this.activateFree.Name = "activateFree";
            this.activateFree.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.activateFree.Size = new System.Drawing.Size(207, 21);
            this.activateFree.TabIndex = 38;
            this.activateFree.TabStop = true;
            this.activateFree.Text = "Please activate for free within {0} day{1}.";
            this.activateFree.UseCompatibleTextRendering = true;
            this.activateFree.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.activateFree_Click);
            this.activateFree.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // freeTrialExpired
            // 
            this.freeTrialExpired.AutoSize = true;
            this.freeTrialExpired.LinkArea = new System.Windows.Forms.LinkArea(42, 17);
            this.freeTrialExpired.Location = new System.Drawing.Point(3, 93);
            this.freeTrialExpired.Name = "freeTrialExpired";
            this.freeTrialExpired.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.freeTrialExpired.Size = new System.Drawing.Size(254, 34);
            this.freeTrialExpired.TabIndex = 44;
            this.freeTrialExpired.TabStop = true;
            this.freeTrialExpired.Text = "CompleteFTP is in developer mode.\r\nPlease activate for free to restore full functionality.";
            this.freeTrialExpired.UseCompatibleTextRendering = true;
            this.freeTrialExpired.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.activateFree_Click);
            this.freeTrialExpired.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // switchPanel
            // 
            this.switchPanel.AutoSize = true;
            this.switchPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.switchPanel.Controls.Add(this.compare);
            this.switchPanel.Controls.Add(this.label3);
            this.switchPanel.Controls.Add(label2);
            this.switchPanel.Controls.Add(editionsPanel);
            this.switchPanel.Location = new System.Drawing.Point(3, 130);
            this.switchPanel.Name = "switchPanel";
            this.switchPanel.Size = new System.Drawing.Size(217, 61);
            this.switchPanel.TabIndex = 13;
            // 
            // compare
            // 
            this.compare.AutoSize = true;
            this.compare.Location = new System.Drawing.Point(165, 15);
            this.compare.Name = "compare";
            this.compare.Size = new System.Drawing.Size(49, 13);
            this.compare.TabIndex = 14;
            this.compare.TabStop = true;
            this.compare.Text = "Compare";
            this.compare.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.switchToPricing_Click);
            this.compare.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(147, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 39);
            this.label3.TabIndex = 13;
            this.label3.Text = "]";
            // 
            // compareEditions
            // 
            this.compareEditions.AutoSize = true;
            this.compareEditions.Location = new System.Drawing.Point(3, 194);
            this.compareEditions.Name = "compareEditions";
            this.compareEditions.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.compareEditions.Size = new System.Drawing.Size(152, 17);
            this.compareEditions.TabIndex = 9;
            this.compareEditions.TabStop = true;
            this.compareEditions.Text = "View Edition comparison matrix";
            this.compareEditions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.switchToPricing_Click);
            this.compareEditions.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // purchaseLicense
            // 
            this.purchaseLicense.AutoSize = true;
            this.purchaseLicense.Location = new System.Drawing.Point(3, 211);
            this.purchaseLicense.Name = "purchaseLicense";
            this.purchaseLicense.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.purchaseLicense.Size = new System.Drawing.Size(152, 17);
            this.purchaseLicense.TabIndex = 30;
            this.purchaseLicense.TabStop = true;
            this.purchaseLicense.Text = "View prices / purchase license";
            this.purchaseLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.purchaseLicense_Click);
            this.purchaseLicense.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // upgradeLicense
            // 
            this.upgradeLicense.AutoSize = true;
            this.upgradeLicense.Location = new System.Drawing.Point(3, 228);
            this.upgradeLicense.Name = "upgradeLicense";
            this.upgradeLicense.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.upgradeLicense.Size = new System.Drawing.Size(126, 17);
            this.upgradeLicense.TabIndex = 37;
            this.upgradeLicense.TabStop = true;
            this.upgradeLicense.Text = "Upgrade to higher edition";
            this.upgradeLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.upgradeLicense_Click);
            this.upgradeLicense.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // activate
            // 
            this.activate.AutoSize = true;
            this.activate.Location = new System.Drawing.Point(3, 245);
            this.activate.Name = "activate";
            this.activate.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.activate.Size = new System.Drawing.Size(122, 17);
            this.activate.TabIndex = 31;
            this.activate.TabStop = true;
            this.activate.Text = "Apply purchased license";
            this.activate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.activate_Click);
            this.activate.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // applyNewLicense
            // 
            this.applyNewLicense.AutoSize = true;
            this.applyNewLicense.Location = new System.Drawing.Point(3, 262);
            this.applyNewLicense.Name = "applyNewLicense";
            this.applyNewLicense.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.applyNewLicense.Size = new System.Drawing.Size(92, 17);
            this.applyNewLicense.TabIndex = 35;
            this.applyNewLicense.TabStop = true;
            this.applyNewLicense.Text = "Apply new license";
            this.applyNewLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.applyNewLicense_Click);
            this.applyNewLicense.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // releaseActivation
            // 
            this.releaseActivation.AutoSize = true;
            this.releaseActivation.Location = new System.Drawing.Point(3, 279);
            this.releaseActivation.Name = "releaseActivation";
            this.releaseActivation.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.releaseActivation.Size = new System.Drawing.Size(95, 17);
            this.releaseActivation.TabIndex = 39;
            this.releaseActivation.TabStop = true;
            this.releaseActivation.Text = "Release activation";
            this.releaseActivation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.deactivateFree_Click);
            this.releaseActivation.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // extendSupport
            // 
            this.extendSupport.AutoSize = true;
            this.extendSupport.Location = new System.Drawing.Point(3, 296);
            this.extendSupport.Name = "extendSupport";
            this.extendSupport.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.extendSupport.Size = new System.Drawing.Size(165, 17);
            this.extendSupport.TabIndex = 33;
            this.extendSupport.TabStop = true;
            this.extendSupport.Text = "Extend/renew support agreement";
            this.extendSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.extendSupport_Click);
            this.extendSupport.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // purchaseSupport
            // 
            this.purchaseSupport.AutoSize = true;
            this.purchaseSupport.Location = new System.Drawing.Point(3, 313);
            this.purchaseSupport.Name = "purchaseSupport";
            this.purchaseSupport.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.purchaseSupport.Size = new System.Drawing.Size(143, 17);
            this.purchaseSupport.TabIndex = 36;
            this.purchaseSupport.TabStop = true;
            this.purchaseSupport.Text = "Purchase support agreement";
            this.purchaseSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.purchaseSupport_Click);
            this.purchaseSupport.MouseHover += new System.EventHandler(this.Link_MouseHover);
            // 
            // helpBrowser
            // 
            this.helpBrowser.CloseVisible = true;
            this.helpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpBrowser.Location = new System.Drawing.Point(0, 0);
            this.helpBrowser.Name = "helpBrowser";
            this.helpBrowser.Size = new System.Drawing.Size(327, 99);
            this.helpBrowser.TabIndex = 41;
            this.helpBrowser.Topic = "LicenseView";
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.scrollControl);
            this.splitContainer.Panel2.Controls.Add(this.helpBrowser);
            this.splitContainer.Size = new System.Drawing.Size(327, 509);
            this.splitContainer.SplitterDistance = 406;
            this.splitContainer.TabIndex = 42;
            // 
            // LicenseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.splitContainer);
            this.HelpBrowser = this.helpBrowser;
            this.Name = "LicenseView";
            this.Size = new System.Drawing.Size(327, 509);
            this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.LicenseView_InterfaceSwitched);
            this.Resize += new System.EventHandler(this.flowLayout_SizeChanged);
            editionsPanel.ResumeLayout(false);
            editionsPanel.PerformLayout();
            this.scrollControl.ResumeLayout(false);
            this.scrollControl.PerformLayout();
            this.flowLayout.ResumeLayout(false);
            this.flowLayout.PerformLayout();
            this.currentPanel.ResumeLayout(false);
            this.currentPanel.PerformLayout();
            this.switchPanel.ResumeLayout(false);
            this.switchPanel.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
