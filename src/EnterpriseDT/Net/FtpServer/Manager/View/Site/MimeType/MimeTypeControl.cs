/*
 * Lets the user edit one site's file-extension to MIME-type mappings in a DevExpress grid. The
 * grid is bound through a BindingSource to the configuration data set fetched from the server.
 * Load replaces the designer's empty ConfigDataSet with the server's data set and filters it to
 * the current SiteID. Add and Remove links call the grid view's row operations. InitNewRow fills
 * in defaults for a new row. ValidateRow runs the per-row checks, and ValidateAll repeats them
 * over every row in the filtered list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.MimeType
{
	/// <summary>
	/// Control for editing the custom MIME-type mappings of a site.
	/// </summary>
	public class MimeTypeControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Read by Load and InitNewRow, so changing it after Load leaves the filter on the old site
		/// while new rows take the new ID.
		/// </summary>
		private System.Guid siteID;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.LinkLabel viewInBuiltTypes;
		private System.Windows.Forms.LinkLabel remove;
		private System.Windows.Forms.LinkLabel add;
		private DevExpress.XtraGrid.GridControl mimeTypeGrid;
		/// <summary>
		/// Its MimeType DataMember is set in InitializeComponent; Load only replaces DataSource.
		/// </summary>
		private BindingSource dsFTPbindingSource;
		private GridView mimeTypeGridView;
		private GridColumn colSiteID;
		private GridColumn colExtension;
		private GridColumn colMimeType;

		/// <summary>
		/// Constructor for MimeTypeControl.
		/// </summary>
		public MimeTypeControl()
		{
			InitializeComponent();
		}

		private void MimeTypeControl_Load(object sender, System.EventArgs e)
		{
			// Skips the server call at design time; the binding source keeps the ConfigDataSet
			// schema assigned in InitializeComponent.
			if (DesignMode) return;

			this.dsFTPbindingSource.DataSource = SessionState.AppState.ServerLink.GetConfig();
			// SiteID is read only here, so it must be set before Load. The filter also limits
			// Count, which makes the duplicate check per site.
			this.dsFTPbindingSource.Filter = "SiteID='" + this.siteID + "'";
		}

		/// <summary>
		/// Gets or sets the ID of the FTP site for which to edit MIME-type associations.
		/// </summary>
		public System.Guid SiteID
		{
			get { return this.siteID; }
			set { this.siteID = value; }
		}

		#region Events

		private void MimeTypeGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			// Remove starts disabled and follows the selection from then on.
			this.remove.Enabled = (this.mimeTypeGridView.SelectedRowsCount > 0);
		}

		private void add_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// AddNewRow raises InitNewRow, which fills the row before the user edits it.
			this.mimeTypeGridView.AddNewRow();
		}

		private void remove_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// With MultiSelect enabled, every selected row is removed in one call, with no
			// confirmation.
			this.mimeTypeGridView.DeleteSelectedRows();
		}

		private void viewInBuiltTypes_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			InbuiltMimeTypeForm form = new InbuiltMimeTypeForm();
			// Modal, with this control as owner; no result from the form is read back.
			form.ShowDialog(this);
		}

		private void mimeTypeGridView_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			// Typed-row getters throw on DBNull, so blank strings keep ValidateRow's Trim and
			// comparisons working. SiteID puts the new row inside this site's filter.
			ConfigDataSet.MimeTypeRow row = (ConfigDataSet.MimeTypeRow)this.mimeTypeGridView.GetDataRow(e.RowHandle);
			row.Extension = row.MimeType = "";
			row.SiteID = this.siteID;
		}

		private void mimeTypeGridView_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
		{
			try
			{
				// With a DataTable bound through a BindingSource, each grid row is a DataRowView
				// wrapping the typed row.
				ConfigDataSet.MimeTypeRow row = 
					(ConfigDataSet.MimeTypeRow)((DataRowView)e.Row).Row;
				ValidateRow(row);
			}
			catch (Exception x)
			{
				// Any exception, including a failed cast, marks the row invalid and shows its
				// message instead of propagating.
				e.Valid = false;
				e.ErrorText = x.Message;
			}
		}

		private void ValidateRow(ConfigDataSet.MimeTypeRow row)
		{
			if (row.Extension.Trim() == "")
			{
				throw new System.ApplicationException("Each extension may only have one mapping.");
			}

			for (int i = 0; i < this.dsFTPbindingSource.Count; i++)
			{
				ConfigDataSet.MimeTypeRow testRow = 
					ViewGroups.CompositeView.GetRow<ConfigDataSet.MimeTypeRow>(dsFTPbindingSource, i);
				
				// Reference inequality skips the row itself. The match is exact and
				// case-sensitive, so "txt" and "TXT" both pass.
				if ((testRow != row) && (testRow.Extension == row.Extension))
				{
					throw new System.ApplicationException("Another mapping already exists for this extension.");
				}
			}
		}
		#endregion

		/// <summary>
		/// Validates all mapping records to ensure that there are no invalid entries, such as a
		/// mapping with no extension.
		/// </summary>
		public void ValidateAll()
		{
			// Stops at the first invalid row because ValidateRow's exception propagates. Each row
			// rescans the list, so 40 rows cost 1,600 comparisons.
			for (int i = 0; i < this.dsFTPbindingSource.Count; i++)
			{
				ConfigDataSet.MimeTypeRow testRow = 
					ViewGroups.CompositeView.GetRow<ConfigDataSet.MimeTypeRow>(dsFTPbindingSource, i);

				// For rows "gif", "png", "gif", the first "gif" row throws on reaching the third.
				// The error text does not say which row failed.
				ValidateRow(testRow);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are freed only on an explicit Dispose, not when disposing is false.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Wires the Load, link and grid-view handlers. The grid sorts by Extension ascending, and
		/// colSiteID is never made visible, so users cannot edit a row's site.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.viewInBuiltTypes = new System.Windows.Forms.LinkLabel();
			this.remove = new System.Windows.Forms.LinkLabel();
			this.add = new System.Windows.Forms.LinkLabel();
			this.mimeTypeGrid = new DevExpress.XtraGrid.GridControl();
			this.dsFTPbindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.mimeTypeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colSiteID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colExtension = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMimeType = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mimeTypeGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsFTPbindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mimeTypeGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.viewInBuiltTypes);
			this.panelControl1.Controls.Add(this.remove);
			this.panelControl1.Controls.Add(this.add);
			this.panelControl1.Controls.Add(this.mimeTypeGrid);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(417, 361);
			this.panelControl1.TabIndex = 0;
			// 
			// viewInBuiltTypes
			// 
			this.viewInBuiltTypes.LinkArea = new System.Windows.Forms.LinkArea(160, 4);
			this.viewInBuiltTypes.Location = new System.Drawing.Point(5, 2);
			this.viewInBuiltTypes.Name = "viewInBuiltTypes";
			this.viewInBuiltTypes.Size = new System.Drawing.Size(407, 40);
			this.viewInBuiltTypes.TabIndex = 4;
			this.viewInBuiltTypes.TabStop = true;
			this.viewInBuiltTypes.Text = "CompleteFTP has the most common MIME types built in.  Use this form to add custom" +
				" MIME types that don't already exist or to override the built-in types.  Click h" +
				"ere to view the built-in MIME types.";
			this.viewInBuiltTypes.UseCompatibleTextRendering = true;
			this.viewInBuiltTypes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.viewInBuiltTypes_LinkClicked);
			// 
			// remove
			// 
			this.remove.AutoSize = true;
			this.remove.Enabled = false;
			this.remove.Location = new System.Drawing.Point(125, 49);
			this.remove.Name = "remove";
			this.remove.Size = new System.Drawing.Size(124, 13);
			this.remove.TabIndex = 3;
			this.remove.TabStop = true;
			this.remove.Text = "Remove selected type(s)";
			this.remove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.remove_LinkClicked);
			// 
			// add
			// 
			this.add.AutoSize = true;
			this.add.Location = new System.Drawing.Point(2, 49);
			this.add.Name = "add";
			this.add.Size = new System.Drawing.Size(117, 13);
			this.add.TabIndex = 2;
			this.add.TabStop = true;
			this.add.Text = "Add custom MIME type";
			this.add.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.add_LinkClicked);
			// 
			// mimeTypeGrid
			// 
			this.mimeTypeGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.mimeTypeGrid.DataSource = this.dsFTPbindingSource;
			this.mimeTypeGrid.Location = new System.Drawing.Point(5, 65);
			this.mimeTypeGrid.MainView = this.mimeTypeGridView;
			this.mimeTypeGrid.Name = "mimeTypeGrid";
			this.mimeTypeGrid.Size = new System.Drawing.Size(407, 291);
			this.mimeTypeGrid.TabIndex = 0;
			this.mimeTypeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mimeTypeGridView});
			// 
			// dsFTPbindingSource
			// 
			this.dsFTPbindingSource.DataMember = "MimeType";
			this.dsFTPbindingSource.DataSource = new EnterpriseDT.Net.FtpServer.Config.ConfigDataSet();
			// 
			// mimeTypeGridView
			// 
			this.mimeTypeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSiteID,
            this.colExtension,
            this.colMimeType});
			this.mimeTypeGridView.GridControl = this.mimeTypeGrid;
			this.mimeTypeGridView.Name = "mimeTypeGridView";
			this.mimeTypeGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.mimeTypeGridView.OptionsSelection.MultiSelect = true;
			this.mimeTypeGridView.OptionsView.ShowGroupPanel = false;
			this.mimeTypeGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colExtension, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.mimeTypeGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.MimeTypeGridView_SelectionChanged);
			this.mimeTypeGridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.mimeTypeGridView_InitNewRow);
			this.mimeTypeGridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.mimeTypeGridView_ValidateRow);
			// 
			// colSiteID
			// 
			this.colSiteID.FieldName = "SiteID";
			this.colSiteID.Name = "colSiteID";
			// 
			// colExtension
			// 
			this.colExtension.FieldName = "Extension";
			this.colExtension.Name = "colExtension";
			this.colExtension.Visible = true;
			this.colExtension.VisibleIndex = 0;
			// 
			// colMimeType
			// 
			this.colMimeType.Caption = "MIME Type";
			this.colMimeType.FieldName = "MimeType";
			this.colMimeType.Name = "colMimeType";
			this.colMimeType.Visible = true;
			this.colMimeType.VisibleIndex = 1;
			this.colMimeType.Width = 307;
			// 
			// MimeTypeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl1);
			this.Name = "MimeTypeControl";
			this.Size = new System.Drawing.Size(417, 361);
			this.Load += new System.EventHandler(this.MimeTypeControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mimeTypeGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsFTPbindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mimeTypeGridView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
