using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using IpFilters;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site.IPFilter
{
	/// <summary>
	/// Tests an address (and optionally a user) against the site's IP filter as it is being
	/// edited, and shows the action and the rule that decided it.
	/// </summary>
	internal class IPFilterTestForm : Form
	{
		private TextBox addressText;
		private ComboBox userCombo;
		private Button testButton;
		private Label resultLabel;

		public IPFilterTestForm()
		{
			Text = "Test IP Filter";
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(260, 200);
			TableLayoutPanel panel = new TableLayoutPanel();
			panel.Dock = DockStyle.Fill;
			panel.ColumnCount = 1;
			panel.Padding = new Padding(6);
			panel.Controls.Add(new Label { Text = "IP address or host name:", AutoSize = true });
			addressText = new TextBox { Name = "address", Width = 230 };
			panel.Controls.Add(addressText);
			panel.Controls.Add(new Label { Text = "User:", AutoSize = true });
			userCombo = new ComboBox { Name = "user", Width = 230, DropDownStyle = ComboBoxStyle.DropDownList };
			panel.Controls.Add(userCombo);
			testButton = new Button { Name = "test", Text = "Test" };
			testButton.Click += new EventHandler(testButton_Click);
			panel.Controls.Add(testButton);
			resultLabel = new Label { Name = "result", AutoSize = true, MaximumSize = new Size(240, 0) };
			panel.Controls.Add(resultLabel);
			Controls.Add(panel);
			AcceptButton = testButton;
		}

		/// <summary>
		/// The site whose filter is tested.
		/// </summary>
		public ConfigDataSet.SiteRow SiteRow { get; set; }

		/// <summary>
		/// Kept for the IP filter form, which shows help beside its dialogs when set.
		/// </summary>
		public bool ShowHelpBrowser { get; set; }

		/// <summary>
		/// Closes the form when the filter control goes away.
		/// </summary>
		public void CleanUp()
		{
			Close();
			Dispose();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			userCombo.Items.Clear();
			userCombo.Items.Add("(any user)");
			foreach (ConfigDataSet.SiteUserRow siteUser in SiteRow.GetSiteUserRows())
				userCombo.Items.Add(siteUser.UserRow.UserName);
			userCombo.SelectedIndex = 0;
		}

		/// <summary>
		/// Tests the address entered; the user chosen applies the user's own rules too.
		/// </summary>
		private void Test(string address, string userName)
		{
			ConfigDataSet config = (ConfigDataSet)SiteRow.Table.DataSet;
			Guid? userID = null;
			foreach (ConfigDataSet.UserRow user in config.User)
				if (user.RowState != System.Data.DataRowState.Deleted && user.UserName == userName)
					userID = user.UserID;
			IpFilterEvaluator evaluator = new IpFilterEvaluator(config,
				SiteRow.IsIPFilterIDNull() ? null : SiteRow.IPFilterRow, new HostNameRuleResolver(config));
			try
			{
				bool allowed = evaluator.IsAllowed(address.Trim(), userID);
				resultLabel.Text = (allowed ? "Allowed" : "Denied") + " by: " + evaluator.GetLastMessage();
			}
			catch (Exception ex)
			{
				resultLabel.Text = "Could not test " + address + ": " + ex.Message;
			}
		}

		private void testButton_Click(object sender, EventArgs e)
		{
			Test(addressText.Text, userCombo.SelectedIndex > 0 ? (string)userCombo.SelectedItem : null);
		}
	}
}
