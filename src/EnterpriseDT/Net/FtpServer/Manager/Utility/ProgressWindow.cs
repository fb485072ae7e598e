using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Utility;

namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
	/// <summary>
	/// A modal window showing the progress of a task: the task's steps start when the window
	/// is shown, and the window closes when they end (or when the task closes it). With a
	/// CancelDelegate it offers a Cancel button that calls it.
	/// </summary>
	public class ProgressWindow : Form
	{
		private readonly Label descriptionLabel = new Label();
		private readonly ProgressBar progressBar = new ProgressBar();
		private readonly Button cancelButton = new Button();

		public ProgressWindow()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 96);
			descriptionLabel.SetBounds(12, 10, 336, 30);
			progressBar.SetBounds(12, 42, 336, 18);
			cancelButton.Text = "Cancel";
			cancelButton.SetBounds(273, 66, 75, 23);
			cancelButton.Visible = false;
			cancelButton.Click += delegate
			{
				cancelButton.Enabled = false;
				CancelDelegate();
			};
			Controls.AddRange(new Control[] { descriptionLabel, progressBar, cancelButton });
		}

		/// <summary>
		/// The steps run while the window is shown.
		/// </summary>
		public IEnumerable<RunInfo> Task { get; set; }

		/// <summary>
		/// Called when the user presses Cancel; without it there is no Cancel button.
		/// </summary>
		public MethodInvoker CancelDelegate { get; set; }

		public string Description
		{
			get { return descriptionLabel.Text; }
			set { descriptionLabel.Text = value; }
		}

		public int ProgressMaximum
		{
			get { return progressBar.Maximum; }
			set { progressBar.Maximum = value; }
		}

		public int ProgressValue
		{
			get { return progressBar.Value; }
			set { progressBar.Value = value; }
		}

		public ProgressBarStyle Style
		{
			get { return progressBar.Style; }
			set { progressBar.Style = value; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			cancelButton.Visible = CancelDelegate != null;
			if (Task == null)
			{
				Close();
				return;
			}
			Sequence sequence = new Sequence();
			sequence.Add(Task);
			sequence.Finished += delegate
			{
				AsyncRunner.RunGUI(delegate
				{
					if (Visible)
						Close();
				});
			};
			sequence.Execute();
		}
	}
}
