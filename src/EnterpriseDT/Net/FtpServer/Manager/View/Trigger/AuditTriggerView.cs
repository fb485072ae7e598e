using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Trigger;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using EnterpriseDT.Net.FtpServer.Manager.View.Help;
using EnterpriseDT.Net.FtpServer.Manager.View;
using EnterpriseDT.Net.FtpServer.Utility;
using SessionState;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger
{
    /// <summary>
    /// Displays the audit trigger configuration.
    /// </summary>
    public partial class AuditTriggerView : ViewBase
    {
        /// <summary>
        /// The audit configuration being edited.
        /// </summary>
        private TriggerDataSet m_NewAuditInfo;

        /// <summary>
        /// The audit plug-in's row in the server configuration.
        /// </summary>
        private ConfigDataSet.PlugInRow m_AuditTriggerPlugin;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AuditTriggerView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called before the view is opened.
        /// </summary>
        void AuditTriggerView_ViewOpening(object sender, CancelEventArgs args)
        {
            try
            {
                // Any failure here becomes the same ApplicationException, including when no
                // plug-in row matches and the empty result is indexed.
                m_AuditTriggerPlugin = (ConfigDataSet.PlugInRow) 
                    AppState.ServerLink.GetConfig().PlugIn.Select("PlugInID='" + SystemGuids.AuditPlugIn + "'")[ 0 ];
            }
            catch
            {
                throw new ApplicationException("Could not load audit configuration.");
            }

            m_NewAuditInfo = new TriggerDataSet();

            // if no configuration then create 
            if (! m_AuditTriggerPlugin.IsConfigurationNull())
            {
                m_NewAuditInfo.ReadXml( new StringReader( m_AuditTriggerPlugin.Configuration ) );
            }
            else
            {
                // With no stored configuration a single default row is added, so the binding
                // source always has a current row for AuditConfig to read.
                m_NewAuditInfo.AuditConfig.AddAuditConfigRow(0, false, 
                    365, true);
            }

            m_AuditInfoBindingSource.DataSource = m_NewAuditInfo;
            // The designer's member again: Mono drops it when the designer sets a type as source.
            m_AuditInfoBindingSource.DataMember = "AuditConfig";
            // AuditConfig reads the current row, so only the first AuditConfig row is shown and
            // edited.
            m_AuditInfoBindingSource.Position = 0;

            // Checking a radio button raises the CheckedChanged handlers, which read AuditConfig,
            // so these lines must follow the binding above. The values equal the row's own, so the
            // handlers' guards skip any write.
            this.on.Checked = AuditConfig.Enabled;
            this.off.Checked = !AuditConfig.Enabled;
            this.keepForever.Checked = !AuditConfig.UseRollingFiles;
            this.keepSomeDays.Checked = AuditConfig.UseRollingFiles;
            // The value must stay within 0 to 100000, or NumericUpDown throws
            // ArgumentOutOfRangeException.
            this.daysToKeep.Value = AuditConfig.MaxRollingFiles;
            
            // This is subscribed only after the controls are filled, so loading the view never
            // writes the configuration back.
            m_NewAuditInfo.AuditConfig.RowChanged += new DataRowChangeEventHandler(
                AuditInfo_RowChanged);
        }

        /// <summary>
        /// Show help.
        /// </summary>
        void AuditTriggerView_InterfaceSwitched(object sender, InterfaceSwitchedEventArgs args)
        {
            m_HelpBrowser.Visible = args.ShowHelpBrowser;
        }

        /// <summary>
        /// Audit trigger info.
        /// </summary>
        void AuditInfo_RowChanged(object sender, DataRowChangeEventArgs args)
        {
            if (m_AuditTriggerPlugin != null)
            {
                if (m_NewAuditInfo.HasChanges())
                {
                    string newConfig = m_NewAuditInfo.GetXml();
                    // The plug-in row is only assigned when the XML differs, so unchanged settings
                    // leave it untouched.
                    if (m_AuditTriggerPlugin.IsConfigurationNull()
                        || newConfig != m_AuditTriggerPlugin.Configuration)
                    {
                        m_AuditTriggerPlugin.Configuration = newConfig;
                    }
                }
            }
        }

        /// <summary>
        /// Convience method for getting the audit config row.
        /// </summary>
        private TriggerDataSet.AuditConfigRow AuditConfig
        {
            get
            {
                return (TriggerDataSet.AuditConfigRow) 
                    ((DataRowView) m_AuditInfoBindingSource.Current).Row;
            }
        }

        /// <summary>
        /// Called when keep for days radio button is changed.
        /// </summary>
        private void keepForever_CheckedChanged(object sender, EventArgs e)
        {
            // The day count is only editable while "Keep for" is selected.
            daysToKeep.Enabled = keepSomeDays.Checked;

            // The check stops redundant writes when the control is set from the stored
            // configuration.
            if (AuditConfig.UseRollingFiles != keepSomeDays.Checked)
            {
                AuditConfig.UseRollingFiles = keepSomeDays.Checked;
                m_AuditInfoBindingSource.EndEdit();
            }
        }

        /// <summary>
        /// Called when on/off radio button is changed.
        /// </summary>
        private void off_CheckedChanged(object sender, EventArgs e)
        {
            // Retention settings are disabled while auditing is off.
            keep.Enabled = on.Checked;

            if (AuditConfig.Enabled != on.Checked)
            {
                AuditConfig.Enabled = on.Checked;
                m_AuditInfoBindingSource.EndEdit();
            }
        }

        /// <summary>
        /// Called when days to keep data is changed.
        /// </summary>
        private void daysToKeep_ValueChanged(object sender, EventArgs e)
        {
            if (AuditConfig.MaxRollingFiles != daysToKeep.Value)
            {
		        // The cast is exact because the control shows no decimal places and its maximum of
		        // 100000 fits in an int.
		        AuditConfig.MaxRollingFiles = (int) daysToKeep.Value;
                m_AuditInfoBindingSource.EndEdit();
            }
        }

        /// <summary>
        /// Called when the mouse hovers over a control.
        /// </summary>
        private void controlMouseHover(object sender, EventArgs args)
        {
            SetHelpTopic(sender);
        }

        /// <summary>
        /// Switches auditing on or off and applies the change.
        /// </summary>
        internal System.Collections.Generic.IEnumerable<RunInfo> RunAuditChanges(bool enabled)
        {
            yield return RunInfo.OnGui();

            // Changes are applied only if the button is not already in the requested state.
            if (enabled && ! on.Checked)
            {
                on.Checked = true;
                yield return RunInfo.Run(Tester.ApplyChanges("Enabling auditing"));
                yield break;
            }
            
            if (! enabled && ! off.Checked)
            {
                off.Checked = true;
                yield return RunInfo.Run(Tester.ApplyChanges("Disabling auditing"));
            }
        }
    }
}
