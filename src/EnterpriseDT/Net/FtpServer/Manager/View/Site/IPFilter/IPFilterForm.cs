namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.IPFilter
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using EnterpriseDT.Net.FtpServer.Config;
    using EnterpriseDT.Net.FtpServer.Utility;

    using EnterpriseDT.Net.FtpServer.Core;

    /// <summary>
    /// Displays a dialog with the <see cref="IPFilterControl"/> embedded in it.
    /// </summary>
    public class IPFilterForm : Form
    {
        private int namePanelWidth;

        private System.ComponentModel.IContainer components = null;
        private IPFilterControl ipFilterControl1;

        /// <summary>
        /// Constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IPFilterForm()
        {
            InitializeComponent();
            // Read once, before any switch, so the same amount is removed and later added back.
            namePanelWidth = ipFilterControl1.NamePanelWidth;
        }

        /// <summary>
        /// Set the configuration database to use
        /// </summary>
        public ConfigDataSet ConfigDataSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ipFilterControl1.ConfigDataSet = value; }
        }

        /// <summary>
        /// ShowSingleFilter property on the <see cref="IPFilterControl"/>
        /// </summary>
        public bool ShowSingleFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ipFilterControl1.ShowSingleFilter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Width changes only on a real switch, so setting the current value again leaves
                // it alone. The control starts in full view: for example, a 531-pixel form with a
                // 150-pixel name panel becomes 381 in single view and 531 again in full view.
                if (ipFilterControl1.ShowSingleFilter && !value)
                    Width += namePanelWidth;
                else if (!ipFilterControl1.ShowSingleFilter)
                {
                    if (value)
                        Width -= namePanelWidth;
                }
                // Updated last because the checks above read the control's previous state.
                ipFilterControl1.ShowSingleFilter = value;
            }
        }

        /// <summary>
        /// ShowHelpBrowser property on the <see cref="IPFilterControl"/>
        /// </summary>
        public bool ShowHelpBrowser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ipFilterControl1.ShowHelpBrowser; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ipFilterControl1.ShowHelpBrowser = value; }
        }

        /// <summary>
        /// Select the given Site
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectSiteRow(ConfigDataSet.SiteRow siteRow)
        {
            ipFilterControl1.SelectSiteRow(siteRow);
        }

        /// <summary>
        /// Closes the filter control when the form closes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
            // Runs however the form was closed, so the control is always closed with it.
            ipFilterControl1.Close();
        }

        /// <summary>
        /// Test steps that delete all the rules of the filter.
        /// </summary>
        internal IEnumerable<RunInfo> DeleteAllRules()
        {
            return ipFilterControl1.DeleteAllRules();
        }

        /// <summary>
        /// Test step that adds a rule with the given action and address.
        /// </summary>
        internal RunInfo AddRuleFromTest(IPFilterAction action, string address)
        {
            return ipFilterControl1.AddRuleFromTest(action, address);
        }

        /// <summary>
        /// Test step that sets allow-over-deny.
        /// </summary>
        internal RunInfo SetAllowOverDenyAndUpdate()
        {
            return ipFilterControl1.SetAllowOverDenyAndUpdate();
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Base disposal also disposes child controls, including ipFilterControl1; components
            // holds only designer-added components.
            if (disposing && components != null)
                components.Dispose();
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.ipFilterControl1 = new IPFilterControl();
            this.SuspendLayout();
            // 
            // ipFilterControl1
            // 
            this.ipFilterControl1.Dock = DockStyle.Fill;
            this.ipFilterControl1.Location = new System.Drawing.Point(0, 0);
            this.ipFilterControl1.Name = "ipFilterControl1";
            this.ipFilterControl1.ShowHelpBrowser = true;
            this.ipFilterControl1.ShowSingleFilter = false;
            this.ipFilterControl1.Size = new System.Drawing.Size(531, 399);
            this.ipFilterControl1.TabIndex = 0;
            // 
            // IPFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 399);
            this.Controls.Add(this.ipFilterControl1);
            this.MinimizeBox = false;
            this.Name = "IPFilterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IP Filtering";
            this.FormClosed += new FormClosedEventHandler(this.Form_Closed);
            this.ResumeLayout(false);
        }
    }
}
