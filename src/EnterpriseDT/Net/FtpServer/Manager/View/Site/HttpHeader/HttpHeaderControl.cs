/*
 * Shows and edits the HTTP header fields set up for one site, as a two-column grid of name and
 * value bound through a BindingSource to the HttpHeader table. SiteID must be set before the Load
 * event, which replaces the designer's empty data set with the server's config and filters it to
 * that site. The add link starts a new grid row, which OnInitNewRow fills with a fresh ID and the
 * site's ID, and the remove link deletes the selected rows. Each row the grid validates goes
 * through VerifyRow, and ValidateAll runs the same check over every visible row.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.HttpHeader {

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using EnterpriseDT.Net.FtpServer.Config;
    using SessionState;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Edits the HttpHeader rows of the server's config data set, showing only the rows whose
    /// SiteID matches this control's site.
    /// </summary>
    public class HttpHeaderControl : System.Windows.Forms.UserControl {

        /// <summary>
        /// Read when the control loads and when a row is added; changing it after load does not
        /// refilter the grid, because only OnLoad sets the filter.
        /// </summary>
        private Guid siteID;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Windows Form Designer generated code

        public HttpHeaderControl() {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        private DevExpress.XtraGrid.GridControl httpHeaderGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView httpHeaderGridView;
        private System.Windows.Forms.BindingSource httpHeaderBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colFieldName;
        private DevExpress.XtraGrid.Columns.GridColumn colFieldValue;
        private System.Windows.Forms.LinkLabel remove;
        private System.Windows.Forms.LinkLabel add;
        private DevExpress.XtraEditors.PanelControl panelControl1;
              
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.httpHeaderGrid = new DevExpress.XtraGrid.GridControl();
            this.httpHeaderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.httpHeaderGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFieldName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFieldValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.remove = new System.Windows.Forms.LinkLabel();
            this.add = new System.Windows.Forms.LinkLabel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.httpHeaderGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.httpHeaderBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.httpHeaderGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(3, 7);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(409, 30);
            label1.TabIndex = 6;
            label1.Text = "HTTP fields entered here are included with every HTTP/HTTPS response sent by this" +
                " site.";
            // 
            // httpHeaderGrid
            // 
            this.httpHeaderGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.httpHeaderGrid.DataSource = this.httpHeaderBindingSource;
            this.httpHeaderGrid.Location = new System.Drawing.Point(5, 53);
            this.httpHeaderGrid.MainView = this.httpHeaderGridView;
            this.httpHeaderGrid.Name = "httpHeaderGrid";
            this.httpHeaderGrid.Size = new System.Drawing.Size(407, 303);
            this.httpHeaderGrid.TabIndex = 0;
            this.httpHeaderGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.httpHeaderGridView});
            // 
            // httpHeaderBindingSource
            // 
            this.httpHeaderBindingSource.DataMember = "HttpHeader";
            this.httpHeaderBindingSource.DataSource = new global::EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
            // 
            // httpHeaderGridView
            // 
            this.httpHeaderGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFieldName,
            this.colFieldValue});
            this.httpHeaderGridView.GridControl = this.httpHeaderGrid;
            this.httpHeaderGridView.Name = "httpHeaderGridView";
            this.httpHeaderGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.httpHeaderGridView.OptionsSelection.MultiSelect = true;
            this.httpHeaderGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.httpHeaderGridView.OptionsView.ShowGroupPanel = false;
            this.httpHeaderGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
            this.httpHeaderGridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.OnInitNewRow);
            this.httpHeaderGridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnValidateRow);
            // 
            // colFieldName
            // 
            this.colFieldName.FieldName = "FieldName";
            this.colFieldName.Name = "colFieldName";
            this.colFieldName.Visible = true;
            this.colFieldName.VisibleIndex = 0;
            // 
            // colFieldValue
            // 
            this.colFieldValue.FieldName = "FieldValue";
            this.colFieldValue.Name = "colFieldValue";
            this.colFieldValue.Visible = true;
            this.colFieldValue.VisibleIndex = 1;
            // 
            // remove
            // 
            this.remove.AutoSize = true;
            this.remove.Enabled = false;
            this.remove.Location = new System.Drawing.Point(126, 37);
            this.remove.Name = "remove";
            this.remove.Size = new System.Drawing.Size(123, 13);
            this.remove.TabIndex = 5;
            this.remove.TabStop = true;
            this.remove.Text = "Remove selected field(s)";
            this.remove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnRemoveLinkClicked);
            // 
            // add
            // 
            this.add.AutoSize = true;
            this.add.Location = new System.Drawing.Point(3, 37);
            this.add.Name = "add";
            this.add.Size = new System.Drawing.Size(116, 13);
            this.add.TabIndex = 4;
            this.add.TabStop = true;
            this.add.Text = "Add HTTP header field";
            this.add.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnAddLinkClicked);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(label1);
            this.panelControl1.Controls.Add(this.remove);
            this.panelControl1.Controls.Add(this.add);
            this.panelControl1.Controls.Add(this.httpHeaderGrid);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(417, 361);
            this.panelControl1.TabIndex = 1;
            // 
            // HttpHeaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "HttpHeaderControl";
            this.Size = new System.Drawing.Size(417, 361);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.httpHeaderGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.httpHeaderBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.httpHeaderGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The container owns the binding source, which was constructed with it, so disposing it
        /// here releases the binding along with the base control's children.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Set this before the control loads. OnLoad's filter and OnInitNewRow both use it.
        /// </summary>
        public Guid SiteID {
            get { return siteID; }
            set { siteID = value; }
        }

        private void OnLoad(object sender, EventArgs e) {

            // The designer has no server link to read from.
            if(this.DesignMode) {
                return;
            }

            // Edits in the grid now go to the data set returned by GetConfig instead of the one
            // built in InitializeComponent.
            httpHeaderBindingSource.DataSource = AppState.ServerLink.GetConfig();

            // A Guid formats with hyphens, giving for example
            // SiteID='3f2504e0-4f89-11d3-9a0c-0305e82c3301'.
            httpHeaderBindingSource.Filter = "SiteID='" + siteID + "'";
        }

        private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            // Enabled whenever the view holds any data rows, whatever the selection.
            remove.Enabled = (httpHeaderGridView.DataRowCount > 0);
        }

        private void OnAddLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            // This raises InitNewRow, which fills in the IDs and blank strings before the user
            // types, and the row is checked by OnValidateRow when the user leaves it.
            httpHeaderGridView.AddNewRow();
        }

        private void OnRemoveLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            httpHeaderGridView.DeleteSelectedRows();
        }

        private void OnInitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e) {

            // The cast holds because the binding source's DataMember is the HttpHeader table, so
            // each grid row wraps a typed HttpHeaderRow.
            ConfigDataSet.HttpHeaderRow newRow = (ConfigDataSet.HttpHeaderRow)httpHeaderGridView.GetDataRow(e.RowHandle);
            // The new row gets this site's ID so that the binding filter keeps it visible.
            newRow.HttpHeaderID = Guid.NewGuid();
            newRow.SiteID = siteID;
            // Empty strings rather than DBNull, because the typed FieldName property throws on
            // DBNull before VerifyRow can trim it.
            httpHeaderGridView.SetRowCellValue(e.RowHandle, "FieldName", "");
            httpHeaderGridView.SetRowCellValue(e.RowHandle, "FieldValue", "");
        }

        private void OnValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e) {

            try {
                // Any exception keeps the row in edit and shows its message on the row.
                ConfigDataSet.HttpHeaderRow row = (ConfigDataSet.HttpHeaderRow)((DataRowView)e.Row).Row;
                VerifyRow(row);
            }
            catch(Exception exception) {
                e.Valid   = false;
                e.ErrorText = exception.Message;
            }

        }

        private void VerifyRow(ConfigDataSet.HttpHeaderRow row) {

            // A name of only whitespace counts as empty.
            if(row.FieldName.Trim()=="") {
                throw new ApplicationException("Every field must have a unique name.");
            }

            // Only rows that pass the site filter are scanned, so the same name may appear under
            // two different sites, for example an "X-Frame-Options" row in each of two sites,
            // without error.
            for (int i=0; i<httpHeaderBindingSource.Count; i++) {
                ConfigDataSet.HttpHeaderRow allRow = (ConfigDataSet.HttpHeaderRow)((DataRowView)httpHeaderBindingSource[i]).Row;
                // This is an exact, case-sensitive match on the untrimmed name, so "Host" and
                // "host" are both accepted. The reference check skips the row being validated.
                if(allRow != row && allRow.FieldName == row.FieldName) {
                    throw new ApplicationException("Another field with this name already exists.");
                }
            }
        }

        /// <summary>
        /// Throws on the first invalid row, so callers must catch it to report the error.
        /// </summary>
        public void ValidateAll() {

            // Each visible row is compared against every visible row, so three rows mean nine
            // comparisons; with two rows both named "Server", the first pass already throws and
            // the second row is never reached.
            for(int i=0; i<httpHeaderBindingSource.Count; i++) {

                ConfigDataSet.HttpHeaderRow row = (ConfigDataSet.HttpHeaderRow)((DataRowView)httpHeaderBindingSource[i]).Row;
                VerifyRow(row);

            }

            
        }
    }
}
