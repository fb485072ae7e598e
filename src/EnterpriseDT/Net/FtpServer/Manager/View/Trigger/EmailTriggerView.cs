/*
 * Edits email notification triggers: the SMTP settings held in the first EmailConfig row, and for
 * each notification its sender, recipient, subject and message. The constructor binds the SMTP
 * fields to configBindingSource and the message fields to triggerBindingSource, then moves the
 * designer's layout items into the base view's layout group. OnViewOpening must run before
 * notifications appear, because only there is triggerBindingSource chained to the config row and
 * the password decrypted into its unbound box. SMTP edits are committed with EndEdit when a field
 * is left or changed, and the password is encrypted by hand. The macro buttons open one shared
 * menu of placeholders, and t_Click inserts the chosen placeholder into the matching editor.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	using DevExpress.XtraEditors;
	using EnterpriseDT.Net.FtpServer.Trigger;
    using EnterpriseDT.Util.Debug;
    using EnterpriseDT.Net.FtpServer.Manager.Utility;
    using Controls2;
    using EventLogPlaceholders;

	/// <summary>
	/// View for configuring email notification triggers.
	/// </summary>
	public class EmailTriggerView : EnterpriseDT.Net.FtpServer.Manager.View.Trigger.TriggerViewBase
	{
        /// <summary>
        /// Used only to record a failure to decrypt the stored SMTP password in OnViewOpening; the
        /// view then carries on showing the stored value.
        /// </summary>
        Logger logger = Logger.GetLogger("EmailTriggerView");

        /// <summary>
        /// Placeholders available to each text box.
        /// </summary>
        private Dictionary<TextEdit, Placeholder[]> macros;

		#region Designer Declarations

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label serverAddressLabel;
		private DevExpress.XtraEditors.TextEdit smtpServer;
		private System.Windows.Forms.NumericUpDown smtpPort;
		private System.Windows.Forms.Label portLabel;
		private DevExpress.XtraEditors.TextEdit toAddress;
		private DevExpress.XtraEditors.MemoEdit message;
		private DevExpress.XtraEditors.TextEdit subject;
		private DevExpress.XtraEditors.TextEdit fromAddress;
		private DevExpress.XtraEditors.TextEdit smtpUserName;
		private System.Windows.Forms.Label userNameLabel;
		/// <summary>
		/// Not data-bound, unlike the other SMTP fields, because the row stores the password
		/// encrypted; OnViewOpening and password_Validating convert between the two forms.
		/// </summary>
		private EnterpriseDT.Net.FtpServer.Manager.Utility.PasswordTextEdit smtpPassword;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.Button fromMacro;
		private System.Windows.Forms.Button subjectMacro;
		private System.Windows.Forms.Button toMacro;
		private System.Windows.Forms.Button messageMacro;
		/// <summary>
		/// One menu serves all four macro buttons; its Tag holds the editor that the last opened
		/// list belongs to.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip macroMenu;
		private DevExpress.XtraEditors.CheckEdit showPasswordChars;
		private DevExpress.XtraEditors.CheckEdit smtpEnableSSL;
		/// <summary>
		/// Only a design-time host: the constructor moves its layout items into triggerLayoutGroup
		/// and then removes it from the view.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControl emailItemContainer;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel messagePanel;
		private System.Windows.Forms.Panel subjectPanel;
		private System.Windows.Forms.Panel toPanel;
		private System.Windows.Forms.Panel fromPanel;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem fromItem;
		private DevExpress.XtraLayout.LayoutControlItem subjectItem;
		private DevExpress.XtraLayout.LayoutControlItem messageItem;
		private DevExpress.XtraLayout.LayoutControlItem toItem;
		private DevExpress.XtraLayout.LayoutControlItem smtpItem;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.GroupBox smtpPanel;
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose gets here with disposing true; components owns macroMenu,
			// which was created with it as container.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailTriggerView));
            this.serverAddressLabel = new System.Windows.Forms.Label();
            this.smtpServer = new DevExpress.XtraEditors.TextEdit();
            this.smtpPort = new System.Windows.Forms.NumericUpDown();
            this.portLabel = new System.Windows.Forms.Label();
            this.messageMacro = new System.Windows.Forms.Button();
            this.subjectMacro = new System.Windows.Forms.Button();
            this.toMacro = new System.Windows.Forms.Button();
            this.fromMacro = new System.Windows.Forms.Button();
            this.fromAddress = new DevExpress.XtraEditors.TextEdit();
            this.toAddress = new DevExpress.XtraEditors.TextEdit();
            this.message = new DevExpress.XtraEditors.MemoEdit();
            this.subject = new DevExpress.XtraEditors.TextEdit();
            this.smtpEnableSSL = new DevExpress.XtraEditors.CheckEdit();
            this.showPasswordChars = new DevExpress.XtraEditors.CheckEdit();
            this.smtpPassword = new EnterpriseDT.Net.FtpServer.Manager.Utility.PasswordTextEdit();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.smtpUserName = new DevExpress.XtraEditors.TextEdit();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.macroMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.emailItemContainer = new DevExpress.XtraLayout.LayoutControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.smtpPanel = new System.Windows.Forms.GroupBox();
            this.messagePanel = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.subjectPanel = new System.Windows.Forms.Panel();
            this.toPanel = new System.Windows.Forms.Panel();
            this.fromPanel = new System.Windows.Forms.Panel();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.fromItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.subjectItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.messageItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.toItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.smtpItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.configBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerPanel)).BeginInit();
            this.listSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.triggerLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.message.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpEnableSSL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPasswordChars.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailItemContainer)).BeginInit();
            this.emailItemContainer.SuspendLayout();
            this.panel5.SuspendLayout();
            this.smtpPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.panel6.SuspendLayout();
            this.subjectPanel.SuspendLayout();
            this.toPanel.SuspendLayout();
            this.fromPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpItem)).BeginInit();
            this.SuspendLayout();
            // 
            // spacerItem
            // 
            this.spacerItem.Location = new System.Drawing.Point(0, 261);
            this.spacerItem.Size = new System.Drawing.Size(552, 270);
            // 
            // triggerPanel
            // 
            this.triggerPanel.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1055, 199, 250, 642);
            this.triggerLayoutGroup.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.triggerLayoutGroup.AppearanceItemCaption.Options.UseFont = true;
            this.triggerLayoutGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.triggerLayoutGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.triggerLayoutGroup.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            // 
            // serverAddressLabel
            // 
            this.serverAddressLabel.AutoSize = true;
            this.serverAddressLabel.Location = new System.Drawing.Point(5, 18);
            this.serverAddressLabel.Name = "serverAddressLabel";
            this.serverAddressLabel.Size = new System.Drawing.Size(119, 13);
            this.serverAddressLabel.TabIndex = 1;
            this.serverAddressLabel.Text = "Host-name / IP address";
            // 
            // smtpServer
            // 
            this.smtpServer.Location = new System.Drawing.Point(8, 32);
            this.smtpServer.Name = "smtpServer";
            this.smtpServer.Size = new System.Drawing.Size(133, 20);
            this.smtpServer.TabIndex = 1;
            this.smtpServer.Enter += new System.EventHandler(this.anyControl_MouseOver);
            this.smtpServer.Leave += new System.EventHandler(this.smtpServer_Validating);
            this.smtpServer.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // smtpPort
            // 
            this.smtpPort.Location = new System.Drawing.Point(147, 32);
            this.smtpPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.smtpPort.Name = "smtpPort";
            this.smtpPort.Size = new System.Drawing.Size(58, 20);
            this.smtpPort.TabIndex = 2;
            this.smtpPort.ValueChanged += new System.EventHandler(this.port_ValueChanged);
            this.smtpPort.Enter += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(143, 18);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(26, 13);
            this.portLabel.TabIndex = 3;
            this.portLabel.Text = "Port";
            // 
            // messageMacro
            // 
            this.messageMacro.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.messageMacro.Image = ((System.Drawing.Image)(resources.GetObject("messageMacro.Image")));
            this.messageMacro.Location = new System.Drawing.Point(4, 2);
            this.messageMacro.Name = "messageMacro";
            this.messageMacro.Size = new System.Drawing.Size(20, 20);
            this.messageMacro.TabIndex = 30;
            this.messageMacro.UseVisualStyleBackColor = true;
            this.messageMacro.Click += new System.EventHandler(this.messageMacro_Click);
            this.messageMacro.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // subjectMacro
            // 
            this.subjectMacro.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.subjectMacro.Image = ((System.Drawing.Image)(resources.GetObject("subjectMacro.Image")));
            this.subjectMacro.Location = new System.Drawing.Point(409, 0);
            this.subjectMacro.Name = "subjectMacro";
            this.subjectMacro.Size = new System.Drawing.Size(20, 20);
            this.subjectMacro.TabIndex = 26;
            this.subjectMacro.UseVisualStyleBackColor = true;
            this.subjectMacro.Click += new System.EventHandler(this.subjectMacro_Click);
            this.subjectMacro.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // toMacro
            // 
            this.toMacro.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.toMacro.Image = ((System.Drawing.Image)(resources.GetObject("toMacro.Image")));
            this.toMacro.Location = new System.Drawing.Point(167, 0);
            this.toMacro.Name = "toMacro";
            this.toMacro.Size = new System.Drawing.Size(20, 20);
            this.toMacro.TabIndex = 23;
            this.toMacro.UseVisualStyleBackColor = true;
            this.toMacro.Click += new System.EventHandler(this.toMacro_Click);
            this.toMacro.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // fromMacro
            // 
            this.fromMacro.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.fromMacro.Image = ((System.Drawing.Image)(resources.GetObject("fromMacro.Image")));
            this.fromMacro.Location = new System.Drawing.Point(167, 0);
            this.fromMacro.Name = "fromMacro";
            this.fromMacro.Size = new System.Drawing.Size(20, 20);
            this.fromMacro.TabIndex = 21;
            this.fromMacro.UseVisualStyleBackColor = true;
            this.fromMacro.Click += new System.EventHandler(this.fromMacro_Click);
            this.fromMacro.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // fromAddress
            // 
            this.fromAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.fromAddress.Location = new System.Drawing.Point(0, 0);
            this.fromAddress.Name = "fromAddress";
            this.fromAddress.Size = new System.Drawing.Size(164, 20);
            this.fromAddress.TabIndex = 20;
            this.fromAddress.Enter += new System.EventHandler(this.anyControl_MouseOver);
            this.fromAddress.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // toAddress
            // 
            this.toAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.toAddress.Location = new System.Drawing.Point(0, 0);
            this.toAddress.Name = "toAddress";
            this.toAddress.Size = new System.Drawing.Size(164, 20);
            this.toAddress.TabIndex = 22;
            this.toAddress.Enter += new System.EventHandler(this.anyControl_MouseOver);
            this.toAddress.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // message
            // 
            this.message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.message.Location = new System.Drawing.Point(0, 0);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(405, 199);
            this.message.TabIndex = 29;
            this.message.Enter += new System.EventHandler(this.anyControl_MouseOver);
            this.message.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // subject
            // 
            this.subject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.subject.Location = new System.Drawing.Point(0, 0);
            this.subject.Name = "subject";
            this.subject.Size = new System.Drawing.Size(406, 20);
            this.subject.TabIndex = 25;
            this.subject.Enter += new System.EventHandler(this.anyControl_MouseOver);
            this.subject.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // smtpEnableSSL
            // 
            this.smtpEnableSSL.Location = new System.Drawing.Point(211, 33);
            this.smtpEnableSSL.Name = "smtpEnableSSL";
            this.smtpEnableSSL.Properties.Caption = "SSL/TLS";
            this.smtpEnableSSL.Size = new System.Drawing.Size(64, 19);
            this.smtpEnableSSL.TabIndex = 3;
            this.smtpEnableSSL.CheckedChanged += new System.EventHandler(this.smtpEnableSSL_CheckedChanged);
            this.smtpEnableSSL.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // showPasswordChars
            // 
            this.showPasswordChars.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::EnterpriseDT.Net.FtpServer.Properties.Settings.Default, "ShowPasswordCharacters", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.showPasswordChars.Location = new System.Drawing.Point(286, 71);
            this.showPasswordChars.Name = "showPasswordChars";
            this.showPasswordChars.Properties.Caption = "Show password characters";
            this.showPasswordChars.Size = new System.Drawing.Size(154, 19);
            this.showPasswordChars.TabIndex = 6;
            this.showPasswordChars.CheckedChanged += new System.EventHandler(this.showPasswordChars_CheckedChanged);
            this.showPasswordChars.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // smtpPassword
            // 
            this.smtpPassword.Location = new System.Drawing.Point(147, 71);
            this.smtpPassword.Name = "smtpPassword";
            this.smtpPassword.Properties.PasswordChar = '*';
            this.smtpPassword.Size = new System.Drawing.Size(133, 20);
            this.smtpPassword.TabIndex = 5;
            this.smtpPassword.Enter += new System.EventHandler(this.anyControl_MouseOver);
            this.smtpPassword.Leave += new System.EventHandler(this.password_Validating);
            this.smtpPassword.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(143, 57);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(53, 13);
            this.passwordLabel.TabIndex = 8;
            this.passwordLabel.Text = "Password";
            // 
            // smtpUserName
            // 
            this.smtpUserName.Location = new System.Drawing.Point(8, 71);
            this.smtpUserName.Name = "smtpUserName";
            this.smtpUserName.Size = new System.Drawing.Size(133, 20);
            this.smtpUserName.TabIndex = 4;
            this.smtpUserName.Enter += new System.EventHandler(this.anyControl_MouseOver);
            this.smtpUserName.Leave += new System.EventHandler(this.userName_Validating);
            this.smtpUserName.MouseHover += new System.EventHandler(this.anyControl_MouseOver);
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Location = new System.Drawing.Point(5, 57);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(55, 13);
            this.userNameLabel.TabIndex = 6;
            this.userNameLabel.Text = "Username";
            // 
            // macroMenu
            // 
            this.macroMenu.Name = "macroMenu";
            this.macroMenu.ShowImageMargin = false;
            this.macroMenu.Size = new System.Drawing.Size(36, 4);
            // 
            // emailItemContainer
            // 
            this.emailItemContainer.Controls.Add(this.panel5);
            this.emailItemContainer.Controls.Add(this.messagePanel);
            this.emailItemContainer.Controls.Add(this.subjectPanel);
            this.emailItemContainer.Controls.Add(this.toPanel);
            this.emailItemContainer.Controls.Add(this.fromPanel);
            this.emailItemContainer.Location = new System.Drawing.Point(752, 30);
            this.emailItemContainer.Name = "emailItemContainer";
            this.emailItemContainer.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1127, 475, 250, 350);
            this.emailItemContainer.Root = this.layoutControlGroup1;
            this.emailItemContainer.Size = new System.Drawing.Size(504, 396);
            this.emailItemContainer.TabIndex = 40;
            this.emailItemContainer.Text = "layoutControl1";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.smtpPanel);
            this.panel5.Location = new System.Drawing.Point(12, 12);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(480, 119);
            this.panel5.TabIndex = 8;
            // 
            // smtpPanel
            // 
            this.smtpPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.smtpPanel.Controls.Add(this.serverAddressLabel);
            this.smtpPanel.Controls.Add(this.smtpServer);
            this.smtpPanel.Controls.Add(this.smtpEnableSSL);
            this.smtpPanel.Controls.Add(this.smtpUserName);
            this.smtpPanel.Controls.Add(this.smtpPassword);
            this.smtpPanel.Controls.Add(this.portLabel);
            this.smtpPanel.Controls.Add(this.showPasswordChars);
            this.smtpPanel.Controls.Add(this.passwordLabel);
            this.smtpPanel.Controls.Add(this.smtpPort);
            this.smtpPanel.Controls.Add(this.userNameLabel);
            this.smtpPanel.Location = new System.Drawing.Point(3, 3);
            this.smtpPanel.Name = "smtpPanel";
            this.smtpPanel.Size = new System.Drawing.Size(474, 102);
            this.smtpPanel.TabIndex = 12;
            this.smtpPanel.TabStop = false;
            this.smtpPanel.Text = "SMTP Server";
            // 
            // messagePanel
            // 
            this.messagePanel.Controls.Add(this.message);
            this.messagePanel.Controls.Add(this.panel6);
            this.messagePanel.Location = new System.Drawing.Point(61, 185);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Size = new System.Drawing.Size(431, 199);
            this.messagePanel.TabIndex = 7;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.messageMacro);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(405, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(26, 199);
            this.panel6.TabIndex = 31;
            // 
            // subjectPanel
            // 
            this.subjectPanel.Controls.Add(this.subject);
            this.subjectPanel.Controls.Add(this.subjectMacro);
            this.subjectPanel.Location = new System.Drawing.Point(61, 160);
            this.subjectPanel.Name = "subjectPanel";
            this.subjectPanel.Size = new System.Drawing.Size(431, 21);
            this.subjectPanel.TabIndex = 6;
            // 
            // toPanel
            // 
            this.toPanel.Controls.Add(this.toAddress);
            this.toPanel.Controls.Add(this.toMacro);
            this.toPanel.Location = new System.Drawing.Point(303, 135);
            this.toPanel.Name = "toPanel";
            this.toPanel.Size = new System.Drawing.Size(189, 21);
            this.toPanel.TabIndex = 5;
            // 
            // fromPanel
            // 
            this.fromPanel.Controls.Add(this.fromAddress);
            this.fromPanel.Controls.Add(this.fromMacro);
            this.fromPanel.Location = new System.Drawing.Point(61, 135);
            this.fromPanel.Name = "fromPanel";
            this.fromPanel.Size = new System.Drawing.Size(189, 21);
            this.fromPanel.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlGroup1.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.fromItem,
            this.subjectItem,
            this.messageItem,
            this.toItem,
            this.smtpItem});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(504, 396);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // fromItem
            // 
            this.fromItem.Control = this.fromPanel;
            this.fromItem.CustomizationFormText = "From:";
            this.fromItem.Location = new System.Drawing.Point(0, 123);
            this.fromItem.MaxSize = new System.Drawing.Size(0, 25);
            this.fromItem.MinSize = new System.Drawing.Size(154, 25);
            this.fromItem.Name = "fromItem";
            this.fromItem.Size = new System.Drawing.Size(242, 25);
            this.fromItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.fromItem.Text = "From:";
            this.fromItem.TextSize = new System.Drawing.Size(46, 13);
            this.fromItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // subjectItem
            // 
            this.subjectItem.Control = this.subjectPanel;
            this.subjectItem.CustomizationFormText = "Subject:";
            this.subjectItem.Location = new System.Drawing.Point(0, 148);
            this.subjectItem.MaxSize = new System.Drawing.Size(0, 25);
            this.subjectItem.MinSize = new System.Drawing.Size(154, 25);
            this.subjectItem.Name = "subjectItem";
            this.subjectItem.Size = new System.Drawing.Size(484, 25);
            this.subjectItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.subjectItem.Text = "Subject:";
            this.subjectItem.TextSize = new System.Drawing.Size(46, 13);
            this.subjectItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // messageItem
            // 
            this.messageItem.Control = this.messagePanel;
            this.messageItem.CustomizationFormText = "Message:";
            this.messageItem.Location = new System.Drawing.Point(0, 173);
            this.messageItem.MinSize = new System.Drawing.Size(154, 24);
            this.messageItem.Name = "messageItem";
            this.messageItem.Size = new System.Drawing.Size(484, 203);
            this.messageItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.messageItem.Text = "Message:";
            this.messageItem.TextSize = new System.Drawing.Size(46, 13);
            this.messageItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // toItem
            // 
            this.toItem.Control = this.toPanel;
            this.toItem.CustomizationFormText = "To:";
            this.toItem.Location = new System.Drawing.Point(242, 123);
            this.toItem.MaxSize = new System.Drawing.Size(0, 25);
            this.toItem.MinSize = new System.Drawing.Size(153, 25);
            this.toItem.Name = "toItem";
            this.toItem.Size = new System.Drawing.Size(242, 25);
            this.toItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.toItem.Text = "To:";
            this.toItem.TextSize = new System.Drawing.Size(46, 13);
            this.toItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // smtpItem
            // 
            this.smtpItem.Control = this.panel5;
            this.smtpItem.CustomizationFormText = "SMTP:";
            this.smtpItem.Location = new System.Drawing.Point(0, 0);
            this.smtpItem.MaxSize = new System.Drawing.Size(0, 123);
            this.smtpItem.MinSize = new System.Drawing.Size(104, 123);
            this.smtpItem.Name = "smtpItem";
            this.smtpItem.Size = new System.Drawing.Size(484, 123);
            this.smtpItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.smtpItem.Text = " ";
            this.smtpItem.TextSize = new System.Drawing.Size(0, 0);
            this.smtpItem.TextToControlDistance = 0;
            this.smtpItem.TextVisible = false;
            // 
            // EmailTriggerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.emailItemContainer);
            this.Name = "EmailTriggerView";
            this.Size = new System.Drawing.Size(1262, 578);
            this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.OnViewOpening);
            this.Controls.SetChildIndex(this.listSplit, 0);
            this.Controls.SetChildIndex(this.emailItemContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.configBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siteBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.triggerPanel)).EndInit();
            this.listSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.triggerLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.message.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpEnableSSL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPasswordChars.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailItemContainer)).EndInit();
            this.emailItemContainer.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.smtpPanel.ResumeLayout(false);
            this.smtpPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.subjectPanel.ResumeLayout(false);
            this.toPanel.ResumeLayout(false);
            this.fromPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smtpItem)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// The basis for the logic of the email triggers dialog.
        /// </summary>
        public EmailTriggerView()
        {
            // Must come first, since every control and binding source used below is created here.
            this.InitializeComponent();
            // Email triggers take no timer event; IsEventEnabled likewise never treats the timer
            // check box as an enabled event.
            eventPanel.Controls.Remove(timerPanel);
            // Keyed by editor instances, so it can only run after InitializeComponent has created
            // them.
            SetupMacroTextBox();

            // EmailConfig is set before the trigger source is chained to it. The notification list
            // then follows the current config row through the EmailConfig_EmailNotification
            // relation.
            // The designer's type is dropped as data source first: Mono clears a data member it
            // cannot find on a type. The configuration is bound when the view opens.
            configBindingSource.DataSource = null;
            // The binding path is set here without a source; the configuration is attached when
            // the view opens, and these bindings resolve then.
            configBindingSource.DataMember = "EmailConfig";
            smtpServer.DataBindings.Add(new Binding("Text", configBindingSource, "SmtpAddress", true));
            smtpPort.DataBindings.Add(new Binding("Value", configBindingSource, "SmtpPort", true));
            smtpEnableSSL.DataBindings.Add(new Binding("Checked", configBindingSource, "SmtpEnableSSL", true));
            // The password has no binding here; see OnViewOpening and password_Validating.
            smtpUserName.DataBindings.Add(new Binding("Text", configBindingSource, "SmtpUserName", true));

            // The notification list is chained to the config row in OnViewOpening, once that row
            // exists (Mono resolves the relation only then).
            triggerBindingSource.DataSource = null;
            // These bindings stay unresolved until OnViewOpening gives triggerBindingSource its
            // data source.
            fromAddress.DataBindings.Add(new Binding("Text", triggerBindingSource, "From", true));
            toAddress.DataBindings.Add(new Binding("Text", triggerBindingSource, "To", true));
            message.DataBindings.Add(new Binding("Text", triggerBindingSource, "Message", true));
            subject.DataBindings.Add(new Binding("Text", triggerBindingSource, "Subject", true));

            // Delete all items from the layout control

            int count = layoutControlGroup1.Items.Count;
            // The count is read once before the loop, because each RemoveAt(0) shrinks the
            // collection. For example, with 5 items, index 0 is removed five times and the group
            // ends empty.
            for (int i = 0; i < count; i++)
            {
                // Need to delete first item each time as no Clear() method

                layoutControlGroup1.Items.RemoveAt(0);
            }

            // The spacer from the base layout is hidden so the email items below can take its
            // space.
            this.SetVisibility(false, new DevExpress.XtraLayout.LayoutControlItem[] { spacerItem });
            // Places the SMTP block directly under the name item. The four message items are then
            // appended in order, and stay hidden until EnableSpecificControls shows them.
            this.triggerLayoutGroup.AddItem(smtpItem, nameItem, DevExpress.XtraLayout.Utils.InsertType.Bottom);
            this.triggerLayoutGroup.AddItem(fromItem);
            this.triggerLayoutGroup.AddItem(toItem);
            this.triggerLayoutGroup.AddItem(subjectItem);
            this.triggerLayoutGroup.AddItem(messageItem);

            // The container is empty once its items have moved, so it is dropped and listSplit is
            // docked to fill the view.
            this.Controls.Remove(emailItemContainer);
            listSplit.Dock = System.Windows.Forms.DockStyle.Fill;
		}

        /// <summary>
        /// Sets up the map of macros onto text boxes.
        /// </summary>
        private void SetupMacroTextBox()
        {
            // Each placeholder array is shared by two editors. ShowMacroMenu indexes this map by
            // editor, so an editor without an entry makes the lookup throw.
            macros = new Dictionary<TextEdit, Placeholder[]>();
            // Address fields offer only the two email placeholders.
            macros[toAddress] = macros[fromAddress] = new Placeholder[]
            {
                PlaceholderTokens.OwnerEmail, PlaceholderTokens.LoginEmail
            };
            // Subject and message share one longer list covering paths, site, transfer, dates,
            // client, login user and owner.
            macros[subject] = macros[message] = new Placeholder[]
            {
                PlaceholderTokens.FileName, PlaceholderTokens.WindowsFolder, PlaceholderTokens.WindowsPath,
                PlaceholderTokens.VirtualFolder, PlaceholderTokens.VirtualPath, PlaceholderTokens.PathFilter,
                PlaceholderTokens.SiteName, PlaceholderTokens.TransferStatus,
                PlaceholderTokens.Date, PlaceholderTokens.DateAndTime, PlaceholderTokens.Time, PlaceholderTokens.Timestamp,
                PlaceholderTokens.EventType, PlaceholderTokens.ClientIP,
                PlaceholderTokens.LoginEmail, PlaceholderTokens.LoginFullName, PlaceholderTokens.LoginUserName,
                PlaceholderTokens.OwnerEmail, PlaceholderTokens.OwnerFullName, PlaceholderTokens.OwnerUserName,
                PlaceholderTokens.Notification
            };
        }

        /// <summary>
        /// Invoked when they user clicks the "subject" macro button.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void subjectMacro_Click(object sender, EventArgs e)
        {
            // Each macro handler passes its own button, which positions the menu, and the editor
            // that gets the inserted placeholder.
            ShowMacroMenu(subjectMacro, subject);
        }

        /// <summary>
        /// Invoked when they user clicks the "to" macro button.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void toMacro_Click(object sender, EventArgs e)
        {
            ShowMacroMenu(toMacro, toAddress);
        }

        /// <summary>
        /// Invoked when they user clicks the "from" macro button.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void fromMacro_Click(object sender, EventArgs e)
        {
            ShowMacroMenu(fromMacro, fromAddress);
        }

        /// <summary>
        /// Invoked when they user clicks the "message" macro button.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void messageMacro_Click(object sender, EventArgs e)
        {
            ShowMacroMenu(messageMacro, message);
        }

        /// <summary>
        /// Invoked when the dialog has pulled the latest configuration from the server.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data</param>
		private void OnViewOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // The relation name is set before the data source, so that when configBindingSource is
            // attached the list is resolved as the notifications belonging to the current config
            // row.
            triggerBindingSource.DataMember = "EmailConfig_EmailNotification";
            triggerBindingSource.DataSource = configBindingSource;
            // RowOrder is the column that EnsureRowOrders and GetMaxRowOrder maintain, so the list
            // shows triggers in that order.
            triggerBindingSource.Sort = "RowOrder";

            // Wires table events to the base handlers OnConfigChanged and OnRowAdded; this happens
            // here because triggerData is only in place once the view is opening.
            triggerData.EmailConfig.RowChanged += new DataRowChangeEventHandler(OnConfigChanged);
            triggerData.EmailNotification.TableNewRow += new DataTableNewRowEventHandler(OnRowAdded);
            triggerData.EmailNotification.RowChanged += new DataRowChangeEventHandler(OnConfigChanged);
            triggerData.EmailNotification.RowDeleted += new DataRowChangeEventHandler(OnConfigChanged);
            triggerData.EmailEvent.TableNewRow += new DataTableNewRowEventHandler(OnRowAdded);
            triggerData.EmailEvent.RowDeleted += new DataRowChangeEventHandler(OnConfigChanged);

            // A '\0' password character shows the text plainly; the same expression runs when the
            // check box changes.
            smtpPassword.Properties.PasswordChar = showPasswordChars.Checked ? '\0' : '*';
            // Reads EmailConfig[0] directly, so a config row must already exist; CreateConfigRow
            // supplies one.
            if (!triggerData.EmailConfig[0].IsSmtpPasswordNull())
            {
                try
                {
                    // Shows the decrypted password in the box; password_Validating later compares
                    // against this same decrypted form.
                    smtpPassword.Text = global::PasswordCipher.PasswordCipher.Decrypt(triggerData.EmailConfig[0].SmtpPassword);
                }
                catch (Exception err)
                {
                    logger.Error(err);
                    // If decryption fails, the stored text is shown as it is, which is the same
                    // fallback password_Validating uses for its comparison.
                    smtpPassword.Text = triggerData.EmailConfig[0].SmtpPassword;
                }
            }
            else
            {
                // A null column shows as an empty box, and password_Validating also treats null as
                // "".
                smtpPassword.Text = "";
            }
		}

        /// <summary>
        /// Creates a new email configuration row for the current site.
        /// </summary>
		protected override void CreateConfigRow()
		{
            // Creates the row that every EmailConfig[0] access in this view reads. Besides the
            // numeric and boolean literals given here, its other columns start null.
            triggerData.EmailConfig.AddEmailConfigRow(0, null, 25, null, null, false);
		}

        /// <summary>
        /// Invoked when it is time to enable the controls that are not shared between
        /// triggers. The implementing class can override this method and enable or
        /// disable controls that are specific.
        /// </summary>
        /// <param name="isEnt">True if running enterprise edition.</param>
        /// <param name="isTriggerSelected">True if there is a current selection.</param>
        /// <param name="hasEvent">True if there is a selected event for the current
        /// trigger.</param>
        /// <param name="ruleCount">Rule count for the current trigger.</param>
        protected override void EnableSpecificControls(bool isEnt, bool isTriggerSelected, bool hasEvent, int ruleCount)
        {
            // The four message items are shown only when a trigger is selected and it has an
            // event; otherwise all four are hidden together.
            SetVisibility(isTriggerSelected && hasEvent, new DevExpress.XtraLayout.LayoutControlItem[]
            {
                fromItem, toItem, subjectItem, messageItem
            });
        }

        /// <summary>
        /// Sets up the macro menu for a control.
        /// </summary>
        /// <param name="button">Control sending the event.</param>
        /// <param name="edit">Text box the macros are for.</param>
        private void ShowMacroMenu(Button button, TextEdit edit)
        {
            // Clearing drops the items built for the previous editor, including their Click
            // handlers, so the menu never mixes two placeholder lists.
            macroMenu.Items.Clear();
            foreach (Placeholder m in macros[edit])
            {
                ToolStripMenuItem t = new ToolStripMenuItem(m.GetName() + " - " + m.Description);
                // The item's Tag carries the placeholder itself, so t_Click needs no lookup by
                // text.
                t.Tag = m;
                t.Click += new EventHandler(t_Click);
                macroMenu.Items.Add(t);
            }
            // Records the target editor for t_Click, because the menu items are shared by all four
            // editors.
            macroMenu.Tag = edit;
            // Left and Top are relative to the button's parent, so the centre is converted through
            // Parent.PointToScreen. For example, toMacro at (167,0) with size 20x20 gives (177,10)
            // inside toPanel.
            Point at = new Point(button.Left + button.Width / 2, button.Top + button.Height / 2);
            macroMenu.Show(button.Parent.PointToScreen(at));
        }

        /// <summary>
        /// Invoked when the user selects a macro from the menu.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data</param>
        private void t_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem t = (ToolStripMenuItem)sender;
            TextEdit edit = (TextEdit)macroMenu.Tag;
            Placeholder m = (Placeholder)t.Tag;

            // The caret position is captured before the text changes, so the caret can be placed
            // after the inserted name.
            int saved = edit.SelectionStart;
            // Wildcard placeholders are always prefixed to the whole text, whatever the caret
            // position.
            if (m.IsWildcard())
            {
                edit.Text = m.GetName() + edit.Text;
            }
            else
            {
                // Other placeholders go in through the clipboard, so Paste puts them at the caret
                // and replaces any selection. Whatever was on the clipboard is overwritten.
                Clipboard.SetText(m.GetName());
                edit.Paste();
            }
            edit.Focus();
            // Works for both branches, because a prefix also shifts the old caret position by the
            // name's length. For example, with the caret at 5 and a 10-character name, the caret
            // ends at 15.
            edit.SelectionStart = saved + m.GetName().Length;
            // A zero length leaves a bare caret rather than selecting the inserted text.
            edit.SelectionLength = 0;
        }

        /// <summary>
        /// Invoked when the user hovers over a control.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data</param>
        private void anyControl_MouseOver(object sender, System.EventArgs e)
        {
            // Both Enter and MouseHover of the editors route here, so keyboard focus and hovering
            // pick the same help topic.
            this.SetHelpTopic(sender);
        }

        /// <summary>
        /// Wired to Leave, not Validating. EndEdit commits the bound text to the config row as soon
        /// as the field is left.
        /// </summary>
        private void smtpServer_Validating(object sender, System.EventArgs e)
        {
            configBindingSource.EndEdit();
        }

        /// <summary>
        /// The port commits on every value change, not just on leaving the control.
        /// </summary>
        private void port_ValueChanged(object sender, System.EventArgs e)
        {
            configBindingSource.EndEdit();
        }

        private void password_Validating(object sender, System.EventArgs e)
        {
            string old;
            // Builds the previously stored password in the same plain form that OnViewOpening put
            // into the box.
            if (triggerData.EmailConfig[0].IsSmtpPasswordNull())
            {
                old = "";
            }
            else
            {
                try
                {
                    old = global::PasswordCipher.PasswordCipher.Decrypt(triggerData.EmailConfig[0].SmtpPassword);
                }
                catch
                {
                    // If decryption fails, the raw stored value is used, matching what
                    // OnViewOpening displayed, so an untouched box compares equal.
                    old = triggerData.EmailConfig[0].SmtpPassword;
                }
            }
            string cur = smtpPassword.Text;
            // The row is written only when the text differs, so leaving the box without editing it
            // changes nothing.
            if (old != cur)
            {
                // An emptied box is stored as the encryption of "", not as null.
                triggerData.EmailConfig[0].SmtpPassword = global::PasswordCipher.PasswordCipher.Encrypt(cur);
            }
            configBindingSource.EndEdit();
        }

        /// <summary>
        /// Like the server field, the user name is committed to the config row when the field is
        /// left.
        /// </summary>
        private void userName_Validating(object sender, System.EventArgs e)
        {
            configBindingSource.EndEdit();
        }

        private void smtpEnableSSL_CheckedChanged(object sender, System.EventArgs e)
        {
            bool newVal = smtpEnableSSL.Checked;
            // When the row is loaded, the binding sets Checked to the stored value; the comparison
            // then finds no difference, so loading alone neither writes nor commits.
            if (triggerData.EmailConfig[0].SmtpEnableSSL != newVal)
            {
                triggerData.EmailConfig[0].SmtpEnableSSL = newVal;
                configBindingSource.EndEdit();
            }
        }

        private void showPasswordChars_CheckedChanged(object sender, System.EventArgs e)
        {
            // The check box's Checked value is bound to an application setting, so the choice to
            // show or hide characters persists across sessions.
            smtpPassword.Properties.PasswordChar = showPasswordChars.Checked ? '\0' : '*';
        }

        /// <summary>
        /// Returns the ID of the email plug-in.
        /// </summary>
        protected override Guid PlugInID
        {
            get
            {
                // Tells the base view which plug-in these triggers belong to.
                return EnterpriseDT.Net.FtpServer.Core.SystemGuids.EmailPlugIn;
            }
        }

        /// <summary>
        /// Returns the currently selected trigger data.
        /// </summary>
        protected override TriggerRow SelectedTriggerRow
        {
            get
            {
                // Returns a fresh wrapper on each read, or null when there is no current
                // notification.
                return SelectedNotificationRow;
            }
        }

        /// <summary>
        /// Returns the currently selected notification data row.
        /// </summary>
        protected EmailTriggerRow SelectedNotificationRow
        {
            get
            {
                // Null when the binding source has no current row, for example when the list is
                // empty.
                TriggerDataSet.EmailNotificationRow row = GetCurrentRow<TriggerDataSet.EmailNotificationRow>(triggerBindingSource);

                return row == null ? null : new EmailTriggerRow(row);
            }
        }

        /// <summary>
        /// returns the trigger associated with a row.
        /// </summary>
        /// <param name="i">Row index.</param>
        /// <returns>The trigger.</returns>
        protected override TriggerRow GetTriggerRow(int i)
        {
            // The cast assumes that row i comes from the EmailNotification table.
            return new EmailTriggerRow((TriggerDataSet.EmailNotificationRow)GetDataRow(i));
        }

        /// <summary>
        /// Returns whether the trigger is enabled or disabled.
        /// </summary>
        /// <param name="c">Check box.</param>
        /// <returns>True if it is processing the event initiated by a user.</returns>
        protected override bool IsEventEnabled(DevExpress.XtraEditors.CheckEdit c)
        {
            // The timer check box never counts as an enabled event for this trigger type, matching
            // the removal of the timer panel.
            return base.IsEventEnabled(c) && (c != timer);
        }

        /// <summary>
        /// Invoked when it is time to copy a trigger.
        /// </summary>
        /// <param name="triggerRow">Trigger row currently selected.</param>
        /// <returns>The new trigger.</returns>
        protected override TriggerRow AddTriggerRow(TriggerRow triggerRow)
        {
            EmailTriggerRow t = (EmailTriggerRow)triggerRow;
            // Tries suffixes 1, 2, 3 and so on until one gives a copy name that no notification
            // has. If suffixes 1 and 2 are taken, the copy uses 3.
            int suffix = 1;
            while (true)
            {
                // Single quotes are doubled because the name sits inside a quoted DataTable.Select
                // filter expression.
                if (triggerData.EmailNotification.Select("Name='"
                    + GetCopiedTriggerName(t.Name, suffix).Replace("'", "''") + "'").Length == 0)
                {
                    break;
                }
                suffix++;
            }
            // Nullable filter columns that are null are copied as null, and their inverse flags as
            // false; the copy gets the next free ID and row order.
            return AddEmailNotification(GetCopiedTriggerName(t.Name, suffix), t.Enabled, t.Subject,
                t.Message, t.From, t.To, 
                t.IsPathFilterNull() ? null : t.PathFilter,
                t.IsPathFilterInverseNull()? false : t.PathFilterInverse,
                t.IsUserFilterNull() ? null : t.UserFilter, 
                t.IsUserFilterInverseNull()? false : t.UserFilterInverse,
                t.IsSiteFilterNull() ? null : t.SiteFilter,
                t.IsSiteFilterInverseNull()? false : t.SiteFilterInverse, 
                t.OnError, t.OnSuccess);
        }

        /// <summary>
        /// Invoked when it is time to add a new trigger.
        /// </summary>
        /// <param name="name">The name of the trigger.</param>
        protected override void AddTrigger(string name)
        {
            // A new trigger starts enabled with empty addresses and text, a "*" path filter, no
            // user or site filter, and fires on success but not on error.
            this.AddEmailNotification(name, true, "", "", "", "", "*", false, null, false, null, false, false, true);
        }

        /// <summary>
        /// Adds a trigger to the database.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="enabled">Enabled.</param>
        /// <param name="emailSubject">Email subject.</param>
        /// <param name="emailMessage">Email message.</param>
        /// <param name="emailFrom">From address.</param>
        /// <param name="emailTo">To address.</param>
        /// <param name="pathFilter">Path filter.</param>
        /// <param name="pathFilterInverse">Path inverse filter.</param>
        /// <param name="userFilter">User filter.</param>
        /// <param name="userFilterInverse">User inverse filter.</param>
        /// <param name="siteFilter">Site filter.</param>
        /// <param name="siteFilterInverse">Site inverse filter.</param>
        /// <param name="onError">On error.</param>
        /// <param name="onSuccess">On success.</param>
        /// <returns>The email notification row for the new trigger.</returns>
        private EmailTriggerRow AddEmailNotification(string name, bool enabled, string emailSubject, string emailMessage, string emailFrom, string emailTo, 
            string pathFilter, bool pathFilterInverse, string userFilter, bool userFilterInverse, string siteFilter, bool siteFilterInverse, bool onError, bool onSuccess)
        {
            // Calculate the next unique ID
            int maxId = 0;
            // The new ID is one more than the largest existing ID, so gaps are not reused. IDs 1,
            // 4 and 2 give 5, and an empty table gives 1.
            foreach (TriggerDataSet.EmailNotificationRow r in triggerData.EmailNotification)
            {
                if (r.EmailNotificationID > maxId)
                {
                    maxId = r.EmailNotificationID;
                }
            }
            // Row orders are normalised first, so GetMaxRowOrder() + 1 puts the new row last in
            // the RowOrder sort.
            this.EnsureRowOrders();

            // The row is parented to EmailConfig[0], which puts it in the list that
            // triggerBindingSource shows through the relation.
            TriggerDataSet.EmailNotificationRow row = triggerData.EmailNotification
                .AddEmailNotificationRow(maxId + 1, triggerData.EmailConfig[0], GetMaxRowOrder() + 1,
                    name, enabled, onError, onSuccess, null, pathFilter, pathFilterInverse, userFilter, userFilterInverse,
                    siteFilter, siteFilterInverse, emailSubject, emailMessage, emailFrom, emailTo);

            // Remove all of the default event rows

            foreach (TriggerDataSet.EmailEventRow r in row.GetEmailEventRows())
            {
                // Removes any event rows already attached to the new row, so it starts with no
                // events. The typed accessor returns an array, so removing rows inside the loop
                // does not disturb the enumeration.
                triggerData.EmailEvent.RemoveEmailEventRow(r);
            }

            // Select the new row

            triggerBindingSource.Position = triggerBindingSource.Find("EmailNotificationID", row.EmailNotificationID);
            // The binding source has just been moved to the new row by finding its ID, so the row
            // returned here is also the selected one.
            return new EmailTriggerRow(row);
        }

        /// <summary>
        /// Returns a name for the notification.
        /// </summary>
        /// <returns>Name of the notification.</returns>
        protected override string GetTriggerName()
        {
            // The generic term the base view uses when it refers to these triggers.
            return "email notification";
        }

        /// <summary>
        /// Returns an appropriate default new trigger name for the trigger. This method looks
        /// at the existing triggers and works out the next logical name. If you override this
        /// function, you need to modify the logic to check names for the type of trigger you
        /// need to create.
        /// </summary>
        /// <returns>A name for the trigger.</returns>
        protected override string GetNewTriggerName()
        {
            // Uses the same search as AddTriggerRow, but over the base's default names: the first
            // suffix whose name is unused wins, with quotes escaped for Select.
            int suffix = 1;
            while (true)
            {
                if (triggerData.EmailNotification.Select("Name='" + GetNewTriggerName(suffix).Replace("'", "''") + "'").Length == 0)
                {
                    break;
                }
                suffix++;
            }
            return GetNewTriggerName(suffix);
        }
    }
}
