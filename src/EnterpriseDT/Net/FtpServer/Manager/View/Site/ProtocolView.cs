/*
 * A Windows Forms user control that shows one site's protocol check boxes, bound through the sites
 * BindingSource to the Site table of a ConfigDataSet, with system sites filtered out and rows
 * sorted by CreatedTime. The row at the binding source's current position is the one every check
 * box edits, so the site lookup moves that position and passes the chosen SiteID to the attached
 * SiteConfigControl. Each check box change runs ProtocolsChanged, which commits the edit to the
 * row and refreshes the property view. Interface edition switches hide protocols and the site
 * selector by edition level, and the "Show all properties" link raises PropertiesRequested.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Util.Debug;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using SiteConfigPanels;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site
{
	/// <summary>
	/// View for selecting a site and enabling its protocols.
	/// </summary>
	public class ProtocolView : ViewBase, ManagerViews.IPropertiesManagerView, IView
	{
		private Logger logger = Logger.GetLogger("ProtocolView");
		/// <summary>
		/// Null until PropertyView is assigned, so handlers that use it through SiteConfigControl
		/// test for null first.
		/// </summary>
		private IPropertyView propertyView;
		/// <summary>
		/// Backing delegate for the custom PropertiesRequested accessors; it is null while nothing
		/// is subscribed.
		/// </summary>
		private EventHandler propertiesRequestedHandler;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit ftp;
        private DevExpress.XtraEditors.CheckEdit ftps;
        private DevExpress.XtraEditors.CheckEdit sftp;
        private DevExpress.XtraEditors.CheckEdit scp;
        private DevExpress.XtraEditors.CheckEdit http;
        private DevExpress.XtraEditors.CheckEdit sshTerminal;
        private DevExpress.XtraEditors.CheckEdit https;
        private System.Windows.Forms.ToolTip siteToolTips;
        private DevExpress.XtraEditors.CheckEdit ftpsImplicit;
        private System.Windows.Forms.FlowLayoutPanel protocolsPanel;
        /// <summary>
        /// Shared by the lookup and all check box bindings; its Position decides which site row the
        /// check boxes read and write.
        /// </summary>
        private System.Windows.Forms.BindingSource sites;
        /// <summary>
        /// Its value is the SiteID of the chosen row, and its display text is the site Name.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit siteSelector;
        private System.Windows.Forms.Panel spacer1;
        private System.Windows.Forms.Panel spacer2;
        /// <summary>
        /// Holds the selector and its label so HandleSwitch can hide both together.
        /// </summary>
        private System.Windows.Forms.Panel siteControl;
        private System.Windows.Forms.Label siteLabel;
        private System.Windows.Forms.LinkLabel siteSettings;
        private System.Windows.Forms.Panel spacer4;
        private System.Windows.Forms.Label protocolLabel;
        private DevExpress.XtraEditors.CheckEdit sshForward;
        private System.Windows.Forms.Panel spacer3;
        private DevExpress.XtraEditors.CheckEdit sharing;
        private DevExpress.XtraEditors.XtraScrollableControl scrollPanel;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ProtocolView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
 		}

	    /// <summary>
		/// The properties control for the view
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IPropertyView PropertyView
		{
			// The cast throws InvalidCastException if an IPropertyView of another type was
			// assigned, and returns null if none was.
			get{ return (SiteConfigControl)propertyView; }
			set 
            { 
			    propertyView = value;
                // preset the selected IDs, since we are setting this after
                // all the data binding events have fired, which include listeners
                // that set the selected IDs
                ConfigDataSet.SiteRow site = GetCurrentRow<ConfigDataSet.SiteRow>(sites);
                // Null when GetCurrentRow finds no current site, for example when the filtered
                // list is empty; the IDs are then left unset.
                if (site != null)
                {
                    propertyView.SelectedIDs = new Guid[]{site.SiteID};
                }
            }
		}

        /// <summary>
        /// Return the type of the associated property view
        /// </summary>
        public Type PropertyViewType
        {
            // Matches the cast used by PropertyView and SiteConfigControl, so only a
            // SiteConfigControl may be assigned.
            get { return typeof(SiteConfigControl); }
        }

		/// <summary>
		/// The properties control for the view
		/// </summary>
		private SiteConfigControl SiteConfigControl
		{
			get{ return (SiteConfigControl)propertyView; }
		}

        /// <summary>
        /// Whether to show the 'Site settings' link
        /// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SiteSettingsVisible
        {
            // The designer starts this link hidden, so it shows only once a caller sets this to
            // true.
            get { return siteSettings.Visible; }
            set { siteSettings.Visible = value; }
        }

        /// <summary>
        /// Raised when the view wants the associated properties view displayed
        /// </summary>
        [Description("View wants the associated properties view displayed (collection views only)."),
        Category("View")]
        public event EventHandler PropertiesRequested
        {
            add { propertiesRequestedHandler += value; }
            remove { propertiesRequestedHandler -= value; }
        }

        /// <summary>
        /// Event handler that is invoked whenever the interface edition is switched.
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">EventArgs on event</param>
        void HandleSwitch(object sender, InterfaceSwitchedEventArgs e) 
        {
            // Editions are compared as integers: at edition 3 the selector shows only with two or
            // more non-system sites, so a single site keeps it hidden. SSH, SCP, HTTP, HTTPS and
            // sharing need edition 2 or more, and SFTP needs 1 or more. FTP and FTPS are never
            // hidden here.
            siteControl.Visible = ( ((int)e.Edition) >= 3 && SessionState.AppState.ServerLink.GetConfig().NonSystemSites.Length > 1);  
            sshTerminal.Visible = sshForward.Visible = scp.Visible = http.Visible = 
                https.Visible = sharing.Visible = ((int)e.Edition) >= 2; 
            sftp.Visible = ((int)e.Edition) >= 1;  
        }

        /// <summary>
        /// React to change in selected site
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">EventArgs on event</param>
        private void SiteChanged(object sender, EventArgs e)
        {
            // EditValue can be null before a site is chosen; only a Guid moves the binding
            // position.
            if (siteSelector.EditValue is Guid)
            {
                Guid siteID = (Guid)siteSelector.EditValue;

                // need to move the site binding source onto the data 
                // for the site being viewed since the 'standard' protocols control didn't
                // do this (we don't want it to).
                sites.Position = sites.Find("SiteID", siteID);

                // if the site control is loaded - update its selected ID
                if (SiteConfigControl != null)
                {
                    // Keeps the property view showing the same site as the check boxes, which now
                    // follow the new position.
                    SiteConfigControl.SelectedIDs = new Guid[]{siteID};
                }
            }
        }

        /// <summary>
        /// React to protocol checkbox changes
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">EventArgs on event</param>
        private void ProtocolsChanged(object sender, EventArgs e)
        {
            // Commits the check box value to the site row first, so RefreshView and the
            // SharingEnabled test below see the new value and not the old one.
            sites.EndEdit();

            // now update the properties view if it's showing :)
            if (SiteConfigControl != null)
            {
                SiteConfigControl.RefreshView();
            }

            // Only the sharing box has the extra rule; the other protocols are committed and
            // refreshed with no further checks.
            if (sender == sharing)
            {
                ConfigDataSet.SiteRow site = GetCurrentRow<ConfigDataSet.SiteRow>(sites);
                if (site.SharingEnabled)
                {
                    // sharing relies on SFTP and HTTPS - if they can't be ensured, disable it
                    if (!SiteConfigControl.EnsureSftpAndHttps(site))
                    {
                        // Reverts the row when SFTP and HTTPS could not be ensured. If this raises
                        // CheckedChanged again through the binding, that pass reads false and
                        // skips the check.
                        site.SharingEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// React to the View opening by setting the selected site on the
        /// ProtocolView.
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">EventArgs on event</param>
        private void SiteViewOpening(object sender, CancelEventArgs e)
        {
            // Runs when the view opens, after data binding has set the current row.
            ConfigDataSet.SiteRow siteRow = GetCurrentRow<ConfigDataSet.SiteRow>(sites);
            if (siteRow != null)
            {
                // Setting EditValue raises EditValueChanged, which runs SiteChanged, so the
                // property view's selected IDs follow too.
                siteSelector.EditValue = siteRow.SiteID;
            }
        }

        /// <summary>
        /// Sets the help topic based on the control the mouse is over
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">EventArgs on event</param>
        private void HelpTopicSet(object sender, System.EventArgs e)
        {
            SetHelpTopic(sender);
        }

        /// <summary>
        /// Handle the site settings link clicked - socialize the event
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">EventArgs on event</param>
        private void SitePropertiesLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // No subscribers leaves the delegate null, and a click then does nothing.
            if (propertiesRequestedHandler != null)
            {
                propertiesRequestedHandler(this, new EventArgs());
            }
        }

        /// <summary>
        /// This click sets the focus, so that pending edits are flushed from the
        /// edit controls.
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">EventArgs on event</param>
        private void PanelClicked(object sender, EventArgs e)
        {
            this.Focus();
        }

        /// <summary>
        /// This click sets the focus, so that pending edits are flushed from the
        /// edit controls.
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">EventArgs on event</param>
        private void viewClicked(object sender, EventArgs e)
        {
            this.Focus();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // components owns the sites BindingSource and the tooltip, so they are released only
            // on an explicit Dispose and not during finalization.
            if (disposing && components != null)
                components.Dispose();
            
            base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.protocolsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.siteControl = new System.Windows.Forms.Panel();
            this.siteSelector = new DevExpress.XtraEditors.LookUpEdit();
            this.sites = new System.Windows.Forms.BindingSource(this.components);
            this.siteLabel = new System.Windows.Forms.Label();
            this.protocolLabel = new System.Windows.Forms.Label();
            this.ftp = new DevExpress.XtraEditors.CheckEdit();
            this.ftps = new DevExpress.XtraEditors.CheckEdit();
            this.ftpsImplicit = new DevExpress.XtraEditors.CheckEdit();
            this.spacer1 = new System.Windows.Forms.Panel();
            this.sftp = new DevExpress.XtraEditors.CheckEdit();
            this.scp = new DevExpress.XtraEditors.CheckEdit();
            this.sshTerminal = new DevExpress.XtraEditors.CheckEdit();
            this.sshForward = new DevExpress.XtraEditors.CheckEdit();
            this.spacer2 = new System.Windows.Forms.Panel();
            this.http = new DevExpress.XtraEditors.CheckEdit();
            this.https = new DevExpress.XtraEditors.CheckEdit();
            this.spacer3 = new System.Windows.Forms.Panel();
            this.sharing = new DevExpress.XtraEditors.CheckEdit();
            this.spacer4 = new System.Windows.Forms.Panel();
            this.siteSettings = new System.Windows.Forms.LinkLabel();
            this.siteToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.scrollPanel = new DevExpress.XtraEditors.XtraScrollableControl();
            this.protocolsPanel.SuspendLayout();
            this.siteControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.siteSelector.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpsImplicit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sftp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sshTerminal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sshForward.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.http.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.https.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharing.Properties)).BeginInit();
            this.scrollPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // protocolsPanel
            // 
            this.protocolsPanel.AutoSize = true;
            this.protocolsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.protocolsPanel.Controls.Add(this.siteControl);
            this.protocolsPanel.Controls.Add(this.protocolLabel);
            this.protocolsPanel.Controls.Add(this.ftp);
            this.protocolsPanel.Controls.Add(this.ftps);
            this.protocolsPanel.Controls.Add(this.ftpsImplicit);
            this.protocolsPanel.Controls.Add(this.spacer1);
            this.protocolsPanel.Controls.Add(this.sftp);
            this.protocolsPanel.Controls.Add(this.scp);
            this.protocolsPanel.Controls.Add(this.sshTerminal);
            this.protocolsPanel.Controls.Add(this.sshForward);
            this.protocolsPanel.Controls.Add(this.spacer2);
            this.protocolsPanel.Controls.Add(this.http);
            this.protocolsPanel.Controls.Add(this.https);
            this.protocolsPanel.Controls.Add(this.spacer3);
            this.protocolsPanel.Controls.Add(this.sharing);
            this.protocolsPanel.Controls.Add(this.spacer4);
            this.protocolsPanel.Controls.Add(this.siteSettings);
            this.protocolsPanel.Location = new System.Drawing.Point(0, 0);
            this.protocolsPanel.MaximumSize = new System.Drawing.Size(104, 1000);
            this.protocolsPanel.Name = "protocolsPanel";
            this.protocolsPanel.Size = new System.Drawing.Size(102, 305);
            this.protocolsPanel.TabIndex = 16;
            this.protocolsPanel.Click += new System.EventHandler(this.PanelClicked);
            // 
            // siteControl
            // 
            this.siteControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.siteControl.Controls.Add(this.siteSelector);
            this.siteControl.Controls.Add(this.siteLabel);
            this.protocolsPanel.SetFlowBreak(this.siteControl, true);
            this.siteControl.Location = new System.Drawing.Point(3, 3);
            this.siteControl.Name = "siteControl";
            this.siteControl.Size = new System.Drawing.Size(92, 38);
            this.siteControl.TabIndex = 1;
            // 
            // siteSelector
            // 
            this.siteSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.siteSelector.Location = new System.Drawing.Point(0, 14);
            this.siteSelector.Name = "siteSelector";
            this.siteSelector.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.siteSelector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.siteSelector.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.siteSelector.Properties.DataSource = this.sites;
            this.siteSelector.Properties.DisplayMember = "Name";
            this.siteSelector.Properties.NullText = "None selected";
            this.siteSelector.Properties.ShowHeader = false;
            this.siteSelector.Properties.ValueMember = "SiteID";
            this.siteSelector.Size = new System.Drawing.Size(92, 20);
            this.siteSelector.TabIndex = 0;
            this.siteSelector.EditValueChanged += new System.EventHandler(this.SiteChanged);
            this.siteSelector.MouseHover += new System.EventHandler(this.HelpTopicSet);
            // 
            // sites
            // 
            this.sites.DataMember = "Site";
            this.sites.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
            this.sites.Filter = "NOT System";
            // 
            // siteLabel
            // 
            this.siteLabel.AutoSize = true;
            this.siteLabel.Location = new System.Drawing.Point(-2, 0);
            this.siteLabel.Name = "siteLabel";
            this.siteLabel.Size = new System.Drawing.Size(25, 13);
            this.siteLabel.TabIndex = 3;
            this.siteLabel.Text = "Site";
            // 
            // protocolLabel
            // 
            this.protocolsPanel.SetFlowBreak(this.protocolLabel, true);
            this.protocolLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.protocolLabel.Location = new System.Drawing.Point(0, 44);
            this.protocolLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.protocolLabel.Name = "protocolLabel";
            this.protocolLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.protocolLabel.Size = new System.Drawing.Size(86, 22);
            this.protocolLabel.TabIndex = 2;
            this.protocolLabel.Text = "Protocols:";
            this.protocolLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ftp
            // 
            this.ftp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sites, "FTPEnabled", true));
            this.ftp.Location = new System.Drawing.Point(0, 66);
            this.ftp.Margin = new System.Windows.Forms.Padding(0);
            this.ftp.Name = "ftp";
            this.ftp.Properties.Caption = "FTP";
            this.ftp.Size = new System.Drawing.Size(89, 19);
            this.ftp.TabIndex = 0;
            this.ftp.CheckedChanged += new System.EventHandler(this.ProtocolsChanged);
            this.ftp.MouseHover += new System.EventHandler(this.HelpTopicSet);
            // 
            // ftps
            // 
            this.ftps.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sites, "FTPSEnabled", true));
            this.ftps.Location = new System.Drawing.Point(0, 85);
            this.ftps.Margin = new System.Windows.Forms.Padding(0);
            this.ftps.Name = "ftps";
            this.ftps.Properties.Caption = "FTPS";
            this.ftps.Size = new System.Drawing.Size(89, 19);
            this.ftps.TabIndex = 1;
            this.ftps.CheckedChanged += new System.EventHandler(this.ProtocolsChanged);
            this.ftps.MouseHover += new System.EventHandler(this.HelpTopicSet);
            // 
            // ftpsImplicit
            // 
            this.ftpsImplicit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sites, "FTPSImplicitEnabled", true));
            this.protocolsPanel.SetFlowBreak(this.ftpsImplicit, true);
            this.ftpsImplicit.Location = new System.Drawing.Point(0, 104);
            this.ftpsImplicit.Margin = new System.Windows.Forms.Padding(0);
            this.ftpsImplicit.Name = "ftpsImplicit";
            this.ftpsImplicit.Properties.Caption = "FTPS implicit";
            this.ftpsImplicit.Size = new System.Drawing.Size(89, 19);
            this.ftpsImplicit.TabIndex = 13;
            this.ftpsImplicit.CheckedChanged += new System.EventHandler(this.ProtocolsChanged);
            this.ftpsImplicit.MouseHover += new System.EventHandler(this.HelpTopicSet);
            // 
            // spacer1
            // 
            this.protocolsPanel.SetFlowBreak(this.spacer1, true);
            this.spacer1.Location = new System.Drawing.Point(3, 126);
            this.spacer1.Name = "spacer1";
            this.spacer1.Size = new System.Drawing.Size(89, 3);
            this.spacer1.TabIndex = 14;
            // 
            // sftp
            // 
            this.sftp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sites, "SFTPEnabled", true));
            this.sftp.Location = new System.Drawing.Point(0, 132);
            this.sftp.Margin = new System.Windows.Forms.Padding(0);
            this.sftp.Name = "sftp";
            this.sftp.Properties.Caption = "SFTP";
            this.sftp.Size = new System.Drawing.Size(89, 19);
            this.sftp.TabIndex = 2;
            this.sftp.CheckedChanged += new System.EventHandler(this.ProtocolsChanged);
            this.sftp.MouseHover += new System.EventHandler(this.HelpTopicSet);
            // 
            // scp
            // 
            this.scp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sites, "SCPEnabled", true));
            this.scp.Location = new System.Drawing.Point(0, 151);
            this.scp.Margin = new System.Windows.Forms.Padding(0);
            this.scp.Name = "scp";
            this.scp.Properties.Caption = "SCP";
            this.scp.Size = new System.Drawing.Size(89, 19);
            this.scp.TabIndex = 3;
            this.scp.CheckedChanged += new System.EventHandler(this.ProtocolsChanged);
            this.scp.MouseHover += new System.EventHandler(this.HelpTopicSet);
            // 
            // sshTerminal
            // 
            this.sshTerminal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sites, "SSHTerminalEnabled", true));
            this.protocolsPanel.SetFlowBreak(this.sshTerminal, true);
            this.sshTerminal.Location = new System.Drawing.Point(0, 170);
            this.sshTerminal.Margin = new System.Windows.Forms.Padding(0);
            this.sshTerminal.Name = "sshTerminal";
            this.sshTerminal.Properties.Caption = "SSH terminal";
            this.sshTerminal.Size = new System.Drawing.Size(89, 19);
            this.sshTerminal.TabIndex = 10;
            this.sshTerminal.CheckedChanged += new System.EventHandler(this.ProtocolsChanged);
            this.sshTerminal.MouseHover += new System.EventHandler(this.HelpTopicSet);
            // 
            // sshForward
            // 
            this.sshForward.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sites, "SSHForwardingEnabled", true));
            this.protocolsPanel.SetFlowBreak(this.sshForward, true);
            this.sshForward.Location = new System.Drawing.Point(0, 189);
            this.sshForward.Margin = new System.Windows.Forms.Padding(0);
            this.sshForward.Name = "sshForward";
            this.sshForward.Properties.Caption = "SSH forwarding";
            this.sshForward.Size = new System.Drawing.Size(99, 19);
            this.sshForward.TabIndex = 19;
            this.sshForward.CheckedChanged += new System.EventHandler(this.ProtocolsChanged);
            // 
            // spacer2
            // 
            this.protocolsPanel.SetFlowBreak(this.spacer2, true);
            this.spacer2.Location = new System.Drawing.Point(3, 211);
            this.spacer2.Name = "spacer2";
            this.spacer2.Size = new System.Drawing.Size(89, 3);
            this.spacer2.TabIndex = 15;
            // 
            // http
            // 
            this.http.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sites, "HTTPEnabled", true));
            this.http.Location = new System.Drawing.Point(0, 217);
            this.http.Margin = new System.Windows.Forms.Padding(0);
            this.http.Name = "http";
            this.http.Properties.Caption = "HTTP";
            this.http.Size = new System.Drawing.Size(89, 19);
            this.http.TabIndex = 11;
            this.http.CheckedChanged += new System.EventHandler(this.ProtocolsChanged);
            this.http.MouseHover += new System.EventHandler(this.HelpTopicSet);
            // 
            // https
            // 
            this.https.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sites, "HTTPSEnabled", true));
            this.protocolsPanel.SetFlowBreak(this.https, true);
            this.https.Location = new System.Drawing.Point(0, 236);
            this.https.Margin = new System.Windows.Forms.Padding(0);
            this.https.Name = "https";
            this.https.Properties.Caption = "HTTPS";
            this.https.Size = new System.Drawing.Size(89, 19);
            this.https.TabIndex = 12;
            this.https.CheckedChanged += new System.EventHandler(this.ProtocolsChanged);
            this.https.MouseHover += new System.EventHandler(this.HelpTopicSet);
            // 
            // spacer3
            // 
            this.protocolsPanel.SetFlowBreak(this.spacer3, true);
            this.spacer3.Location = new System.Drawing.Point(3, 258);
            this.spacer3.Name = "spacer3";
            this.spacer3.Size = new System.Drawing.Size(89, 3);
            this.spacer3.TabIndex = 18;
            // 
            // sharing
            // 
            this.sharing.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.sites, "SharingEnabled", true));
            this.protocolsPanel.SetFlowBreak(this.sharing, true);
            this.sharing.Location = new System.Drawing.Point(0, 264);
            this.sharing.Margin = new System.Windows.Forms.Padding(0);
            this.sharing.Name = "sharing";
            this.sharing.Properties.Caption = "File-sharing";
            this.sharing.Size = new System.Drawing.Size(89, 19);
            this.sharing.TabIndex = 20;
            this.sharing.CheckedChanged += new System.EventHandler(this.ProtocolsChanged);
            this.sharing.MouseHover += new System.EventHandler(this.HelpTopicSet);
            // 
            // spacer4
            // 
            this.protocolsPanel.SetFlowBreak(this.spacer4, true);
            this.spacer4.Location = new System.Drawing.Point(3, 286);
            this.spacer4.Name = "spacer4";
            this.spacer4.Size = new System.Drawing.Size(89, 3);
            this.spacer4.TabIndex = 17;
            // 
            // siteSettings
            // 
            this.siteSettings.AutoSize = true;
            this.siteSettings.Location = new System.Drawing.Point(3, 292);
            this.siteSettings.Name = "siteSettings";
            this.siteSettings.Size = new System.Drawing.Size(96, 13);
            this.siteSettings.TabIndex = 16;
            this.siteSettings.TabStop = true;
            this.siteSettings.Text = "Show all properties";
            this.siteSettings.Visible = false;
            this.siteSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SitePropertiesLink);
            this.siteSettings.MouseHover += new System.EventHandler(this.HelpTopicSet);
            // 
            // scrollPanel
            // 
            this.scrollPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.scrollPanel.Appearance.Options.UseBackColor = true;
            this.scrollPanel.Controls.Add(this.protocolsPanel);
            this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollPanel.Location = new System.Drawing.Point(0, 0);
            this.scrollPanel.Margin = new System.Windows.Forms.Padding(0);
            this.scrollPanel.Name = "scrollPanel";
            this.scrollPanel.Size = new System.Drawing.Size(112, 358);
            this.scrollPanel.TabIndex = 17;
            this.scrollPanel.Click += new System.EventHandler(this.viewClicked);
            // 
            // ProtocolView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scrollPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ProtocolView";
            this.Size = new System.Drawing.Size(112, 358);
            this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.SiteViewOpening);
            this.InterfaceSwitched += new InterfaceSwitchedEventHandler(this.HandleSwitch);
            this.protocolsPanel.ResumeLayout(false);
            this.protocolsPanel.PerformLayout();
            this.siteControl.ResumeLayout(false);
            this.siteControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.siteSelector.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sites)).EndInit();
            this.sites.Sort = "CreatedTime";
            ((System.ComponentModel.ISupportInitialize)(this.ftp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpsImplicit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sftp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sshTerminal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sshForward.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.http.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.https.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sharing.Properties)).EndInit();
            this.scrollPanel.ResumeLayout(false);
            this.scrollPanel.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
    }
}
