namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger
{
    partial class AuditTriggerView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
            this.m_AuditInfoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.m_HelpBrowser = new EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser();
            this.keep = new System.Windows.Forms.GroupBox();
            this.daysToKeep = new System.Windows.Forms.NumericUpDown();
            this.keepSomeDays = new System.Windows.Forms.RadioButton();
            this.keepForever = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.on = new System.Windows.Forms.RadioButton();
            this.off = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_AuditInfoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.keep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daysToKeep)).BeginInit();
            this.SuspendLayout();
            // 
            // m_AuditInfoBindingSource
            // 
            this.m_AuditInfoBindingSource.DataMember = "AuditConfig";
            this.m_AuditInfoBindingSource.DataSource = typeof(EnterpriseDT.Net.FtpServer.Trigger.TriggerDataSet);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.m_HelpBrowser);
            this.panelControl1.Controls.Add(this.keep);
            this.panelControl1.Controls.Add(this.on);
            this.panelControl1.Controls.Add(this.off);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(375, 336);
            this.panelControl1.TabIndex = 0;
            // 
            // m_HelpBrowser
            // 
            this.m_HelpBrowser.CloseVisible = true;
            this.m_HelpBrowser.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_HelpBrowser.Location = new System.Drawing.Point(0, 190);
            this.m_HelpBrowser.Name = "helpBrowser1";
            this.m_HelpBrowser.Size = new System.Drawing.Size(375, 146);
            this.m_HelpBrowser.TabIndex = 4;
            this.m_HelpBrowser.Topic = null;
            // 
            // keep
            // 
            this.keep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.keep.Controls.Add(this.daysToKeep);
            this.keep.Controls.Add(this.keepSomeDays);
            this.keep.Controls.Add(this.keepForever);
            this.keep.Controls.Add(this.label1);
            this.keep.Location = new System.Drawing.Point(108, 65);
            this.keep.Name = "keep";
            this.keep.Size = new System.Drawing.Size(163, 76);
            this.keep.TabIndex = 3;
            this.keep.TabStop = false;
            this.keep.Text = "Days to keep audit data";
            // 
            // daysToKeep
            // 
            this.daysToKeep.Location = new System.Drawing.Point(77, 44);
            this.daysToKeep.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.daysToKeep.Name = "daysToKeep";
            this.daysToKeep.Size = new System.Drawing.Size(44, 20);
            this.daysToKeep.TabIndex = 5;
            this.daysToKeep.ValueChanged += new System.EventHandler(this.daysToKeep_ValueChanged);
            // 
            // keepSomeDays
            // 
            this.keepSomeDays.AutoSize = true;
            this.keepSomeDays.Location = new System.Drawing.Point(12, 44);
            this.keepSomeDays.Name = "keepSomeDays";
            this.keepSomeDays.Size = new System.Drawing.Size(65, 17);
            this.keepSomeDays.TabIndex = 1;
            this.keepSomeDays.TabStop = true;
            this.keepSomeDays.Text = "Keep for";
            this.keepSomeDays.UseVisualStyleBackColor = true;
            this.keepSomeDays.MouseHover += new System.EventHandler(this.controlMouseHover);
            // 
            // keepForever
            // 
            this.keepForever.AutoSize = true;
            this.keepForever.Location = new System.Drawing.Point(12, 21);
            this.keepForever.Name = "keepForever";
            this.keepForever.Size = new System.Drawing.Size(86, 17);
            this.keepForever.TabIndex = 0;
            this.keepForever.TabStop = true;
            this.keepForever.Text = "Keep forever";
            this.keepForever.UseVisualStyleBackColor = true;
            this.keepForever.CheckedChanged += new System.EventHandler(this.keepForever_CheckedChanged);
            this.keepForever.MouseHover += new System.EventHandler(this.controlMouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(122, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "days";
            // 
            // on
            // 
            this.on.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.on.AutoSize = true;
            this.on.Location = new System.Drawing.Point(90, 43);
            this.on.Name = "on";
            this.on.Size = new System.Drawing.Size(80, 17);
            this.on.TabIndex = 2;
            this.on.TabStop = true;
            this.on.Text = "Auditing On";
            this.on.UseVisualStyleBackColor = true;
            this.on.MouseHover += new System.EventHandler(this.controlMouseHover);
            // 
            // off
            // 
            this.off.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.off.AutoSize = true;
            this.off.Location = new System.Drawing.Point(90, 20);
            this.off.Name = "off";
            this.off.Size = new System.Drawing.Size(80, 17);
            this.off.TabIndex = 1;
            this.off.TabStop = true;
            this.off.Text = "Auditing Off";
            this.off.UseVisualStyleBackColor = true;
            this.off.CheckedChanged += new System.EventHandler(this.off_CheckedChanged);
            this.off.MouseHover += new System.EventHandler(this.controlMouseHover);
            // 
            // AuditTriggerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.HelpBrowser = this.m_HelpBrowser;
            this.Name = "AuditTriggerView";
            this.Size = new System.Drawing.Size(375, 336);
            this.ViewOpening += new System.ComponentModel.CancelEventHandler(this.AuditTriggerView_ViewOpening);
            this.InterfaceSwitched += new EnterpriseDT.Net.FtpServer.Manager.View.InterfaceSwitchedEventHandler(this.AuditTriggerView_InterfaceSwitched);
            ((System.ComponentModel.ISupportInitialize)(this.m_AuditInfoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.keep.ResumeLayout(false);
            this.keep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daysToKeep)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The trigger's audit info.
        /// </summary>
        System.Windows.Forms.BindingSource m_AuditInfoBindingSource;
        /// <summary>
        /// Control.
        /// </summary>
        DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Control.
        /// </summary>
        System.Windows.Forms.RadioButton on;
        /// <summary>
        /// Control.
        /// </summary>
        System.Windows.Forms.RadioButton off;
        /// <summary>
        /// Control.
        /// </summary>
        System.Windows.Forms.GroupBox keep;
        /// <summary>
        /// Control
        /// </summary>
        System.Windows.Forms.RadioButton keepSomeDays;
        /// <summary>
        /// Control
        /// </summary>
        System.Windows.Forms.RadioButton keepForever;
        /// <summary>
        /// Control
        /// </summary>
        System.Windows.Forms.Label label1;
        /// <summary>
        /// The help browser.
        /// </summary>
        EnterpriseDT.Net.FtpServer.Manager.View.Help.HelpBrowser m_HelpBrowser;
        /// <summary>
        /// Control
        /// </summary>
        System.Windows.Forms.NumericUpDown daysToKeep;
        #endregion

    }
}
