/*
 * A dialog for editing one site's filename filter, meaning a list of filter strings plus whether
 * matching files are blocked or are the only ones allowed. Assigning Site loads the site row's
 * stored filter into a one-column DataTable, binds that table to the grid and sets the two radio
 * buttons. Reading FilenameFilterData afterwards builds a new FileFilterData from the table rows
 * and the radio state. The form does not write back to the site row, so the caller must read
 * FilenameFilterData once the dialog closes.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.FilenameFilter {
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using EnterpriseDT.Net.FtpServer.Config;
    using EnterpriseDT.Net.FtpServer;
    using FileFiltering;

    public class FilenameFilterForm : System.Windows.Forms.Form {
        
        private ConfigDataSet.SiteRow siteRow;
        private System.Data.DataTable filterTable;

        #region Windows Form Designer generated code

            /// <summary>
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.Container components = null;
            private DevExpress.XtraGrid.GridControl gridControl1;
            private DevExpress.XtraGrid.Views.Grid.GridView filenameFilterView;
            private System.Windows.Forms.BindingSource filenameFilterBindingSource;
            private System.Windows.Forms.RadioButton allowOnlyListed;
            private System.Windows.Forms.RadioButton allowAllExceptListed;
            private DevExpress.XtraEditors.SimpleButton okButton;
            private DevExpress.XtraEditors.SimpleButton cancelButton;
            private System.Windows.Forms.LinkLabel delete;
            private DevExpress.XtraEditors.PanelControl panelControl1;
            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent() {
                this.components = new System.ComponentModel.Container();
                DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
                this.gridControl1 = new DevExpress.XtraGrid.GridControl();
                this.filenameFilterView = new DevExpress.XtraGrid.Views.Grid.GridView();
                this.filenameFilterBindingSource = new System.Windows.Forms.BindingSource(this.components);
                this.allowOnlyListed = new System.Windows.Forms.RadioButton();
                this.allowAllExceptListed = new System.Windows.Forms.RadioButton();
                this.okButton = new DevExpress.XtraEditors.SimpleButton();
                this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
                this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
                this.delete = new System.Windows.Forms.LinkLabel();
                ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.filenameFilterView)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.filenameFilterBindingSource)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
                this.panelControl1.SuspendLayout();
                this.SuspendLayout();
                // 
                // gridControl1
                // 
                gridLevelNode1.RelationName = "Level1";
                this.gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
                this.gridControl1.Location = new System.Drawing.Point(13, 70);
                this.gridControl1.MainView = this.filenameFilterView;
                this.gridControl1.Name = "gridControl1";
                this.gridControl1.Size = new System.Drawing.Size(273, 155);
                this.gridControl1.TabIndex = 0;
                this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.filenameFilterView});
                // 
                // filenameFilterView
                // 
                this.filenameFilterView.GridControl = this.gridControl1;
                this.filenameFilterView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
                this.filenameFilterView.Name = "filenameFilterView";
                this.filenameFilterView.NewItemRowText = "Click here to add a new filter";
                this.filenameFilterView.OptionsSelection.MultiSelect = true;
                this.filenameFilterView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
                this.filenameFilterView.OptionsView.ShowGroupPanel = false;
                this.filenameFilterView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
                this.filenameFilterView.ViewCaption = "Filename Filters";
                // 
                // allowOnlyListed
                // 
                this.allowOnlyListed.AutoSize = true;
                this.allowOnlyListed.Location = new System.Drawing.Point(13, 38);
                this.allowOnlyListed.Name = "allowOnlyListed";
                this.allowOnlyListed.Size = new System.Drawing.Size(226, 17);
                this.allowOnlyListed.TabIndex = 1;
                this.allowOnlyListed.Text = "Only allow filenames with extensions below";
                this.allowOnlyListed.UseVisualStyleBackColor = true;
                // 
                // allowAllExceptListed
                // 
                this.allowAllExceptListed.AutoSize = true;
                this.allowAllExceptListed.Checked = true;
                this.allowAllExceptListed.Location = new System.Drawing.Point(13, 12);
                this.allowAllExceptListed.Name = "allowAllExceptListed";
                this.allowAllExceptListed.Size = new System.Drawing.Size(280, 17);
                this.allowAllExceptListed.TabIndex = 2;
                this.allowAllExceptListed.TabStop = true;
                this.allowAllExceptListed.Text = "Allow all filenames except those with extensions below";
                this.allowAllExceptListed.UseVisualStyleBackColor = true;
                // 
                // okButton
                // 
                this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.okButton.Location = new System.Drawing.Point(56, 265);
                this.okButton.Name = "okButton";
                this.okButton.Size = new System.Drawing.Size(75, 23);
                this.okButton.TabIndex = 3;
                this.okButton.Text = "OK";
                // 
                // cancelButton
                // 
                this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.cancelButton.Location = new System.Drawing.Point(168, 265);
                this.cancelButton.Name = "cancelButton";
                this.cancelButton.Size = new System.Drawing.Size(75, 23);
                this.cancelButton.TabIndex = 4;
                this.cancelButton.Text = "Cancel";
                // 
                // panelControl1
                // 
                this.panelControl1.Controls.Add(this.cancelButton);
                this.panelControl1.Controls.Add(this.delete);
                this.panelControl1.Controls.Add(this.okButton);
                this.panelControl1.Controls.Add(this.allowAllExceptListed);
                this.panelControl1.Controls.Add(this.allowOnlyListed);
                this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.panelControl1.Location = new System.Drawing.Point(0, 0);
                this.panelControl1.Name = "panelControl1";
                this.panelControl1.Size = new System.Drawing.Size(298, 300);
                this.panelControl1.TabIndex = 5;
                // 
                // delete
                // 
                this.delete.AutoSize = true;
                this.delete.Location = new System.Drawing.Point(13, 232);
                this.delete.Name = "delete";
                this.delete.Size = new System.Drawing.Size(38, 13);
                this.delete.TabIndex = 3;
                this.delete.TabStop = true;
                this.delete.Text = "Delete";
                this.delete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnDeleteLinkClicked);
                // 
                // FilenameFilterForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(298, 300);
                this.Controls.Add(this.gridControl1);
                this.Controls.Add(this.panelControl1);
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "FilenameFilterForm";
                this.ShowIcon = false;
                this.ShowInTaskbar = false;
                this.Text = "Manage filename filters";
                ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.filenameFilterView)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.filenameFilterBindingSource)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
                this.panelControl1.ResumeLayout(false);
                this.panelControl1.PerformLayout();
                this.ResumeLayout(false);

            }

        #endregion

        public FilenameFilterForm() {

            InitializeComponent();

            filterTable = new System.Data.DataTable();
            

            // A single column is used, and FilenameFilterData reads it back by index 0.
            filterTable.Columns.Add("Filename Filters");

            
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal ConfigDataSet.SiteRow Site {
            set {

                siteRow = value;

                FileFilterData filter = new FileFilterData();

                // When the stored filter is null, the default FileFilterData is kept, so the grid
                // starts empty and the mode comes from that object's default.
                if(!siteRow.IsFilenameFilterNull()) {
                    filter.Load(siteRow.FilenameFilter);
                }

                // Rows are added to the existing table without clearing it first.
                foreach(string netFilter in filter.Filters) {
                    filterTable.Rows.Add(new object[] {netFilter});
                }

                // Both radio buttons are set explicitly so that exactly one reflects the loaded
                // mode.
                this.allowAllExceptListed.Checked = filter.MatchingFilesBlocked;
                this.allowOnlyListed.Checked = !filter.MatchingFilesBlocked;

                gridControl1.DataSource = filterTable;
            }
        }

        internal FileFilterData FilenameFilterData {
            get {
                FileFilterData filter = new FileFilterData();

                // Checked means the listed filters block matching files, and unchecked means only
                // matching files are allowed.
                filter.MatchingFilesBlocked = allowAllExceptListed.Checked;

                foreach(DataRow row in filterTable.Rows) {
                    filter.Filters.Add((string)row[0]);
                }

                return filter;
            }
        }

        private void OnDeleteLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            this.filenameFilterView.DeleteSelectedRows();
        }

        private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            // Keeps the Delete link usable only while at least one grid row is selected.
            delete.Enabled = this.filenameFilterView.SelectedRowsCount > 0;
        }

    }
}
