/*
 * Lets the user edit a connection's settings in a property grid bound to a private working
 * connection, so nothing reaches the caller's connection until it asks for it. LoadFrom copies
 * settings in, OK may test them by connecting a throwaway connection, and SaveTo copies them back
 * out. Callers call LoadFrom before showing the dialog and SaveTo only after it returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Util;

namespace ConnectionSettings
{
	/// <summary>
	/// Edits every setting of an admin connection (protocol, security, proxy, timeouts and the
	/// rest) on a copy, which OK writes back.
	/// </summary>
	public class ConnectionSettingsDialog : Form
	{
		/// <summary>
		/// Edited by the grid in place of the caller's connection; disposed with the dialog.
		/// </summary>
		private readonly SecureFTPConnection working = new SecureFTPConnection();
		private readonly PropertyGrid grid = new PropertyGrid();

		public ConnectionSettingsDialog()
		{
			Text = "Connection Settings";
			ClientSize = new Size(460, 520);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			Button ok = new Button { Text = "OK", Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(292, 488), Size = new Size(75, 23) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(373, 488), Size = new Size(75, 23) };
			grid.Location = new Point(12, 12);
			grid.Size = new Size(436, 466);
			grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grid.SelectedObject = working;
			ok.Click += OkClick;
			Controls.AddRange(new Control[] { grid, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// When false, OK first connects with the settings and keeps the dialog open if that
		/// fails.
		/// </summary>
		public bool DisableAutoTestConnection { get; set; } = true;

		public void LoadFrom(SecureFTPConnection connection)
		{
			working.CopyProperties(connection);
			// The grid does not notice changes made behind its back, so it is redrawn after the
			// copy.
			grid.Refresh();
		}

		public void SaveTo(SecureFTPConnection connection)
		{
			connection.CopyProperties(working);
		}

		private void OkClick(object sender, EventArgs e)
		{
			if (!DisableAutoTestConnection)
			{
				try
				{
					// A separate connection is used so the test never opens or changes the working
					// copy; using disposes it even when Connect throws.
					using (SecureFTPConnection test = new SecureFTPConnection())
					{
						test.CopyProperties(working);
						test.Connect();
						test.Close();
					}
				}
				catch (Exception ex)
				{
					MsgBox.Show(this, "Could not connect with these settings: " + ex.Message, "Connection Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			// Set only here, so a failed test returns early and the dialog stays open.
			DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				working.Dispose();
			base.Dispose(disposing);
		}
	}
}
