using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using EnterpriseDT.Util;
using System.Runtime.CompilerServices;
namespace EnterpriseDT.Net.FtpServer.Manager.View.User
{
	/// <summary>
	/// Manages the display of the Group Management form.
	/// </summary>
	public class GroupManForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The view class.
		/// </summary>
		private EnterpriseDT.Net.FtpServer.Manager.View.User.GroupManView groupManView1;
		/// <summary>
		/// The sample datasource used at design time.
		/// </summary>
		private MultiUserDataSet multiUserDataSet;

		/// <summary>
		/// Default constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GroupManForm()
		{
			this.InitializeComponent();
		}

        /// <summary>
        /// Constructor used when showing the form
        /// </summary>
        /// <param name="parent">The parent view</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GroupManForm(ViewBase parent)
        {
            this.InitializeComponent();

            this.groupManView1.OpenView();
            // Edition and help callback come from the application's main form, so that form must
            // exist before this constructor runs.
            this.groupManView1.SetEdition(SessionState.AppState.MainForm.GetEdition(), SessionState.AppState.MainForm.ShowHelpBrowser);
            // The help topic is the view's runtime type name, so renaming GroupManView changes
            // which topic is looked up.
            this.groupManView1.HelpBrowser.Topic = this.groupManView1.GetType().Name;
        }

		/// <summary>
		/// Called when the form is closing. Prevent the form from closing if the view is not valid.
		/// </summary>
		/// <param name="sender">not used.</param>
		/// <param name="e">the cancel event that allows the form to be prevented from closing.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GroupManForm_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Every close path raises FormClosing, so groups are validated however the dialog is
			// dismissed.
			try
			{				
				// Validate the view and causes messages to be displayed.
				groupManView1.ValidateGroups();
			}
			catch (Exception ex)
			{
				// Any exception from validation counts as invalid groups; the close is cancelled
				// and its message shown.
				e.Cancel = true;  // Prevent the form from closing.		
				MsgBox.Show(this, ex.Message, "Validation Error", MessageBoxIcon.Stop);
			}		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose( bool disposing )
		{
			// components stays null unless the designer created container-owned components.
			if( disposing && components != null ) 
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
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.groupManView1 = new EnterpriseDT.Net.FtpServer.Manager.View.User.GroupManView();
			this.multiUserDataSet = new MultiUserDataSet();
			((System.ComponentModel.ISupportInitialize)(this.multiUserDataSet)).BeginInit();
			this.SuspendLayout();
			// 
			// groupManView1
			// 
			this.groupManView1.AlwaysShowAvailable = true;
			this.groupManView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupManView1.IsSubView = false;
			this.groupManView1.Location = new System.Drawing.Point(10, 10);
			this.groupManView1.Name = "groupManView1";
			this.groupManView1.Size = new System.Drawing.Size(636, 391);
			this.groupManView1.TabIndex = 0;
			// 
			// multiUserDataSet
			// 
			this.multiUserDataSet.DataSetName = "MultiUserDataSet";
			this.multiUserDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// GroupManForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(656, 411);
			this.Controls.Add(this.groupManView1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(670, 450);
			this.Name = "GroupManForm";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Manage Groups";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GroupManForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.multiUserDataSet)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
