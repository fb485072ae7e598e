using System;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Core;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension
{
	/// <summary>
	/// Shows the editor of an authentication extension for a site; OK takes the editor's
	/// configuration once the editor has validated it.
	/// </summary>
	public class ExtensionConfigForm : Form
	{
		private IAuthenticatorPlugInEdit editor;

		public ExtensionConfigForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The site whose authentication is configured.
		/// </summary>
		public Guid SiteID { get; set; }

		/// <summary>
		/// The extension's editor; its control fills the form.
		/// </summary>
		public IAuthenticatorPlugInEdit Editor
		{
			get { return editor; }
			set
			{
				editor = value;
				Control control = editor.Control;
				// Under Mono an editor laid out by the form before it has its windows loses the
				// boxes anchored in its split panels (the database editor's connection string).
				control.CreateControl();
				ClientSize = new System.Drawing.Size(Math.Max(control.Width, 300), control.Height + buttonPanel.Height);
				control.Dock = DockStyle.Fill;
				Controls.Add(control);
				control.BringToFront();
			}
		}

		public bool HasChanged
		{
			get { return editor.HasChanged; }
		}

		public string Configuration
		{
			get { return editor.Configuration; }
		}

		private void ExtensionConfigForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The editor shows its own message when the configuration is not valid.
			if (DialogResult == DialogResult.OK && !editor.ValidateConfiguration())
			{
				e.Cancel = true;
			}
		}

		#region Windows Form Designer generated code
		private Panel buttonPanel;
		private Button ok;
		private Button cancel;

		private void InitializeComponent()
		{
			this.buttonPanel = new Panel();
			this.ok = new Button();
			this.cancel = new Button();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.ok);
			this.buttonPanel.Controls.Add(this.cancel);
			this.buttonPanel.Dock = DockStyle.Bottom;
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(400, 36);
			// 
			// ok
			// 
			this.ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.ok.DialogResult = DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(239, 7);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 0;
			this.ok.Text = "OK";
			// 
			// cancel
			// 
			this.cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cancel.DialogResult = DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(320, 7);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 1;
			this.cancel.Text = "Cancel";
			// 
			// ExtensionConfigForm
			// 
			this.AcceptButton = this.ok;
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(400, 300);
			this.Controls.Add(this.buttonPanel);
			this.MinimizeBox = false;
			this.Name = "ExtensionConfigForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new FormClosingEventHandler(this.ExtensionConfigForm_FormClosing);
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
