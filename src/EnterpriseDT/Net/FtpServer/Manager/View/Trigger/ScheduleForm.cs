/*
 * Edits a schedule string in a modal dialog through an embedded schedule control, and also defines
 * a small holder for a user-chosen timestamp. The Schedule property reads and writes the control
 * directly. Closing the dialog with any result other than Cancel first checks the control: an
 * invalid pattern stops the close, and a pattern with no future events asks the user to confirm.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger {
	/// <summary>
	/// Represents a user-specified timestamp.
	/// </summary>
	public class SpecificEventTime {
		DateTime time;

		public SpecificEventTime(DateTime time) {
			this.time = time;
		}

		/// <summary>
		/// Gets the time for this entry.
		/// </summary>
		public DateTime Time {
			get { return time; }
			set { time = value; }
		}
	}

	public class ScheduleForm : Form {
		private System.ComponentModel.IContainer components;

		public ScheduleForm() {
			InitializeComponent();
		}

		/// <summary>
		/// Gets or sets the schedule
		/// </summary>
		public string Schedule {
			get { return scheduleControl.Schedule; }
			set { scheduleControl.Schedule = value; }
		}

		/// <summary>
		/// This handler runs on every attempt to close the form. Setting e.Cancel keeps the dialog
		/// open, so pressing OK with an invalid pattern, or declining the confirmation, leaves the
		/// user in the editor.
		/// </summary>
		private void ScheduleForm_FormClosing(object sender, FormClosingEventArgs e) {
			if (DialogResult != DialogResult.Cancel) {
				if (!scheduleControl.IsValid) {
					MsgBox.Show(this,
						"Invalid timer pattern.  Please fix it.", "Timer Pattern", 
                        MessageBoxIcon.Hand);
					e.Cancel = true;
				} else if (!scheduleControl.HasFutureEvents) {
					e.Cancel = !MsgBox.Ask (this,
						"There are no future events.  Is this correct?", "No Future Events");
				}
			}
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private ScheduleControl scheduleControl;
		private DevExpress.XtraEditors.SimpleButton ok;
		private DevExpress.XtraEditors.SimpleButton cancel;
		
		private void InitializeComponent() {
			this.ok = new DevExpress.XtraEditors.SimpleButton();
			this.cancel = new DevExpress.XtraEditors.SimpleButton();
			this.scheduleControl = new EnterpriseDT.Net.FtpServer.Manager.View.Trigger.ScheduleControl();
			System.Windows.Forms.Panel buttonPanel;
			DevExpress.XtraEditors.PanelControl formPanel;

			buttonPanel = new System.Windows.Forms.Panel();
			formPanel = new DevExpress.XtraEditors.PanelControl();
			buttonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(formPanel)).BeginInit();
			formPanel.SuspendLayout();
			SuspendLayout();

			// 
			// buttonPanel
			// 
			buttonPanel.Controls.Add(this.ok);
			buttonPanel.Controls.Add(this.cancel);
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.Location = new System.Drawing.Point(2, 329);
			buttonPanel.Name = "buttonPanel";
			buttonPanel.Size = new System.Drawing.Size(711, 36);
			buttonPanel.TabIndex = 1;
			// 
			// ok
			// 
			this.ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.ok.DialogResult = DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(550, 7);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 0;
			this.ok.Text = "OK";
			// 
			// cancel
			// 
			this.cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cancel.DialogResult = DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(631, 7);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 1;
			this.cancel.Text = "Cancel";
			// 
			// formPanel
			// 
			formPanel.AutoSize = true;
			formPanel.Controls.Add(this.scheduleControl);
			formPanel.Controls.Add(buttonPanel);
			formPanel.Dock = DockStyle.Fill;
			formPanel.Location = new System.Drawing.Point(0, 0);
			formPanel.Name = "formPanel";
			formPanel.Size = new System.Drawing.Size(715, 367);
			formPanel.TabIndex = 2;
			// 
			// crontabControl
			// 
			this.scheduleControl.AutoSize = true;
			this.scheduleControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scheduleControl.Location = new System.Drawing.Point(2, 2);
			this.scheduleControl.MinimumSize = new System.Drawing.Size(708, 330);
			this.scheduleControl.Name = "crontabControl";
			this.scheduleControl.Schedule = "timestamps: ";
			this.scheduleControl.Size = new System.Drawing.Size(711, 330);
			this.scheduleControl.TabIndex = 0;
			// 
			// ScheduleForm
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(715, 367);
			this.Controls.Add(formPanel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScheduleForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Set Schedule";
			this.FormClosing += new FormClosingEventHandler(this.ScheduleForm_FormClosing);
			buttonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(formPanel)).EndInit();
			formPanel.ResumeLayout(false);
			formPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
