namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension.Gateway
{
	partial class GatewayNodeEditor
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.useGateway = new System.Windows.Forms.RadioButton();
			this.useSpecified = new System.Windows.Forms.RadioButton();
			this.specDir = new System.Windows.Forms.TextBox();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.name = new System.Windows.Forms.TextBox();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			this.ok = new DevExpress.XtraEditors.SimpleButton();
			this.cancel = new DevExpress.XtraEditors.SimpleButton();
			this.useGatewayPanel = new System.Windows.Forms.GroupBox();
			this.mapSpecDir = new System.Windows.Forms.RadioButton();
			this.mapGatewayWorkDir = new System.Windows.Forms.RadioButton();
			this.useSpecifiedPanel = new System.Windows.Forms.GroupBox();
			this.connectionPopupContainer = new DevExpress.XtraEditors.PopupContainerControl();
			this.connectionEditor = new EnterpriseDT.Net.FtpServer.Manager.View.Extension.Gateway.ConnectionEditor();
			this.connectionPopup = new DevExpress.XtraEditors.PopupContainerEdit();
			this.secureFTPConnection1 = new EnterpriseDT.Net.Ftp.SecureFTPConnection( this.components );
			( (System.ComponentModel.ISupportInitialize)( this.panelControl1 ) ).BeginInit();
			this.panelControl1.SuspendLayout();
			this.useGatewayPanel.SuspendLayout();
			this.useSpecifiedPanel.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.connectionPopupContainer ) ).BeginInit();
			this.connectionPopupContainer.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.connectionPopup.Properties ) ).BeginInit();
			this.SuspendLayout();
			// 
			// useGateway
			// 
			this.useGateway.AutoSize = true;
			this.useGateway.Checked = true;
			this.useGateway.Location = new System.Drawing.Point( 8, 56 );
			this.useGateway.Name = "useGateway";
			this.useGateway.Size = new System.Drawing.Size( 143, 17 );
			this.useGateway.TabIndex = 2;
			this.useGateway.TabStop = true;
			this.useGateway.Text = "Use gateway connection";
			this.useGateway.UseVisualStyleBackColor = true;
			this.useGateway.CheckedChanged += new System.EventHandler( this.useGateway_CheckedChanged );
			// 
			// useSpecified
			// 
			this.useSpecified.AutoSize = true;
			this.useSpecified.Location = new System.Drawing.Point( 8, 140 );
			this.useSpecified.Name = "useSpecified";
			this.useSpecified.Size = new System.Drawing.Size( 145, 17 );
			this.useSpecified.TabIndex = 3;
			this.useSpecified.Text = "Use specified connection";
			this.useSpecified.UseVisualStyleBackColor = true;
			this.useSpecified.CheckedChanged += new System.EventHandler( this.useGateway_CheckedChanged );
			// 
			// specDir
			// 
			this.specDir.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.specDir.Location = new System.Drawing.Point( 160, 42 );
			this.specDir.Margin = new System.Windows.Forms.Padding( 45, 0, 0, 0 );
			this.specDir.Name = "specDir";
			this.specDir.Size = new System.Drawing.Size( 169, 20 );
			this.specDir.TabIndex = 4;
			// 
			// panelControl1
			// 
			this.panelControl1.AutoSize = true;
			this.panelControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelControl1.Controls.Add( this.name );
			this.panelControl1.Controls.Add( label1 );
			this.panelControl1.Controls.Add( this.ok );
			this.panelControl1.Controls.Add( this.cancel );
			this.panelControl1.Controls.Add( this.useGateway );
			this.panelControl1.Controls.Add( this.useGatewayPanel );
			this.panelControl1.Controls.Add( this.useSpecified );
			this.panelControl1.Controls.Add( this.useSpecifiedPanel );
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point( 0, 0 );
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Padding = new System.Windows.Forms.Padding( 3 );
			this.panelControl1.Size = new System.Drawing.Size( 356, 238 );
			this.panelControl1.TabIndex = 5;
			// 
			// name
			// 
			this.name.Location = new System.Drawing.Point( 11, 26 );
			this.name.Name = "name";
			this.name.Size = new System.Drawing.Size( 161, 20 );
			this.name.TabIndex = 1;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point( 8, 9 );
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size( 35, 13 );
			label1.TabIndex = 10;
			label1.Text = "Name";
			// 
			// ok
			// 
			this.ok.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point( 188, 203 );
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size( 75, 23 );
			this.ok.TabIndex = 4;
			this.ok.Text = "OK";
			// 
			// cancel
			// 
			this.cancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point( 269, 203 );
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size( 75, 23 );
			this.cancel.TabIndex = 5;
			this.cancel.Text = "Cancel";
			// 
			// useGatewayPanel
			// 
			this.useGatewayPanel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.useGatewayPanel.Controls.Add( this.specDir );
			this.useGatewayPanel.Controls.Add( this.mapSpecDir );
			this.useGatewayPanel.Controls.Add( this.mapGatewayWorkDir );
			this.useGatewayPanel.Location = new System.Drawing.Point( 13, 58 );
			this.useGatewayPanel.Name = "useGatewayPanel";
			this.useGatewayPanel.Size = new System.Drawing.Size( 336, 69 );
			this.useGatewayPanel.TabIndex = 6;
			this.useGatewayPanel.TabStop = false;
			// 
			// mapSpecDir
			// 
			this.mapSpecDir.AutoSize = true;
			this.mapSpecDir.Location = new System.Drawing.Point( 16, 43 );
			this.mapSpecDir.Name = "mapSpecDir";
			this.mapSpecDir.Size = new System.Drawing.Size( 143, 17 );
			this.mapSpecDir.TabIndex = 6;
			this.mapSpecDir.Text = "Map to specific directory:";
			this.mapSpecDir.UseVisualStyleBackColor = true;
			this.mapSpecDir.CheckedChanged += new System.EventHandler( this.useGateway_CheckedChanged );
			// 
			// mapGatewayWorkDir
			// 
			this.mapGatewayWorkDir.AutoSize = true;
			this.mapGatewayWorkDir.Checked = true;
			this.mapGatewayWorkDir.Location = new System.Drawing.Point( 16, 20 );
			this.mapGatewayWorkDir.Name = "mapGatewayWorkDir";
			this.mapGatewayWorkDir.Size = new System.Drawing.Size( 204, 17 );
			this.mapGatewayWorkDir.TabIndex = 5;
			this.mapGatewayWorkDir.TabStop = true;
			this.mapGatewayWorkDir.Text = "Map to connection\'s working directory";
			this.mapGatewayWorkDir.UseVisualStyleBackColor = true;
			this.mapGatewayWorkDir.CheckedChanged += new System.EventHandler( this.useGateway_CheckedChanged );
			// 
			// useSpecifiedPanel
			// 
			this.useSpecifiedPanel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.useSpecifiedPanel.Controls.Add( this.connectionPopupContainer );
			this.useSpecifiedPanel.Controls.Add( this.connectionPopup );
			this.useSpecifiedPanel.Location = new System.Drawing.Point( 14, 142 );
			this.useSpecifiedPanel.Name = "useSpecifiedPanel";
			this.useSpecifiedPanel.Size = new System.Drawing.Size( 335, 49 );
			this.useSpecifiedPanel.TabIndex = 7;
			this.useSpecifiedPanel.TabStop = false;
			// 
			// connectionPopupContainer
			// 
			this.connectionPopupContainer.Controls.Add( this.connectionEditor );
			this.connectionPopupContainer.Location = new System.Drawing.Point( 15, 32 );
			this.connectionPopupContainer.Name = "connectionPopupContainer";
			this.connectionPopupContainer.Size = new System.Drawing.Size( 313, 278 );
			this.connectionPopupContainer.TabIndex = 8;
			// 
			// connectionEditor
			// 
			this.connectionEditor.CredentialsVisible = true;
			this.connectionEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.connectionEditor.HeaderVisible = false;
			this.connectionEditor.IsSubView = false;
			this.connectionEditor.Location = new System.Drawing.Point( 0, 0 );
			this.connectionEditor.Margin = new System.Windows.Forms.Padding( 20, 3, 3, 3 );
			this.connectionEditor.Name = "connectionEditor";
			this.connectionEditor.NameVisible = false;
			this.connectionEditor.Size = new System.Drawing.Size( 313, 308 );
			this.connectionEditor.TabIndex = 0;
			// 
			// connectionPopup
			// 
			this.connectionPopup.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.connectionPopup.Enabled = false;
			this.connectionPopup.Location = new System.Drawing.Point( 15, 20 );
			this.connectionPopup.Name = "connectionPopup";
			this.connectionPopup.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( DevExpress.XtraEditors.Controls.ButtonPredefines.Combo )} );
			this.connectionPopup.Properties.PopupControl = this.connectionPopupContainer;
			this.connectionPopup.Size = new System.Drawing.Size( 313, 20 );
			this.connectionPopup.TabIndex = 0;
			this.connectionPopup.QueryDisplayText += new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler( this.connectionPopup_QueryDisplayText );
			this.connectionPopup.QueryPopUp += new System.ComponentModel.CancelEventHandler( this.connectionPopup_QueryPopUp );
			// 
			// secureFTPConnection1
			// 
			this.secureFTPConnection1.ClientPrivateKeyBytes = null;
			this.secureFTPConnection1.ParentControl = this;
			this.secureFTPConnection1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler( this.connection_PropertyChanged );
			// 
			// GatewayNodeEditor
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size( 356, 238 );
			this.Controls.Add( this.panelControl1 );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GatewayNodeEditor";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure Gateway Folder";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.GatewayNodeEditor_FormClosing );
			( (System.ComponentModel.ISupportInitialize)( this.panelControl1 ) ).EndInit();
			this.panelControl1.ResumeLayout( false );
			this.panelControl1.PerformLayout();
			this.useGatewayPanel.ResumeLayout( false );
			this.useGatewayPanel.PerformLayout();
			this.useSpecifiedPanel.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.connectionPopupContainer ) ).EndInit();
			this.connectionPopupContainer.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.connectionPopup.Properties ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private EnterpriseDT.Net.FtpServer.Manager.View.Extension.Gateway.ConnectionEditor connectionEditor;
		private System.Windows.Forms.RadioButton useGateway;
		private System.Windows.Forms.RadioButton useSpecified;
		private System.Windows.Forms.TextBox specDir;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.GroupBox useGatewayPanel;
		private System.Windows.Forms.RadioButton mapSpecDir;
		private System.Windows.Forms.RadioButton mapGatewayWorkDir;
		private System.Windows.Forms.GroupBox useSpecifiedPanel;
		private DevExpress.XtraEditors.PopupContainerControl connectionPopupContainer;
		private DevExpress.XtraEditors.PopupContainerEdit connectionPopup;
		private EnterpriseDT.Net.Ftp.SecureFTPConnection secureFTPConnection1;
		private DevExpress.XtraEditors.SimpleButton ok;
		private DevExpress.XtraEditors.SimpleButton cancel;
		private System.Windows.Forms.TextBox name;
	}
}
