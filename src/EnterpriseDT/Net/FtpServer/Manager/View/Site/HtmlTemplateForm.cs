using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.FileSystem;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Site
{
	/// <summary>
	/// Editor of a site's HTML template (folder listing or error page): the template text, the
	/// macros it may use (double-click inserts one), a reset to the default and a preview that
	/// fills the macros with the macro set's sample values and the sample entries.
	/// </summary>
	public class HtmlTemplateForm : Form
	{
		private static Regex fileMacro = new Regex("%(File\\w+)(,-?\\d+)?(:[^%]*)?%");

		private TextBox templateText;
		private ListBox macroList;
		private TextBox previewText;
		private TabControl tabs;
		private MacroSet macroSet;
		private VirtualFileInfo[] sampleData = new VirtualFileInfo[0];
		private Dictionary<string, string> macroDescriptions = new Dictionary<string, string>();

		public HtmlTemplateForm()
		{
			ClientSize = new Size(640, 460);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			tabs = new TabControl { Dock = DockStyle.Fill };
			templateText = new TextBox { Name = "template", Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9F), AcceptsReturn = true, AcceptsTab = true };
			macroList = new ListBox { Name = "macros", Dock = DockStyle.Right, Width = 160 };
			macroList.DoubleClick += new EventHandler(macroList_DoubleClick);
			ToolTip tip = new ToolTip();
			macroList.MouseMove += delegate(object s, MouseEventArgs e)
			{
				int i = macroList.IndexFromPoint(e.Location);
				string text = i >= 0 ? macroDescriptions[(string)macroList.Items[i]] : null;
				if (tip.GetToolTip(macroList) != text)
					tip.SetToolTip(macroList, text);
			};
			TabPage editPage = new TabPage("Template");
			editPage.Controls.Add(templateText);
			editPage.Controls.Add(macroList);
			previewText = new TextBox { Name = "preview", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = templateText.Font };
			TabPage previewPage = new TabPage("Preview");
			previewPage.Controls.Add(previewText);
			tabs.TabPages.Add(editPage);
			tabs.TabPages.Add(previewPage);
			tabs.SelectedIndexChanged += delegate { if (tabs.SelectedIndex == 1) previewText.Text = Preview(templateText.Text); };

			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			Button cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
			Button ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK };
			Button reset = new Button { Name = "reset", Text = "Default", AutoSize = true };
			reset.Click += delegate { templateText.Text = DefaultTemplate; };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			buttons.Controls.Add(reset);
			Controls.Add(tabs);
			Controls.Add(buttons);
			AcceptButton = null;
			CancelButton = cancel;
		}

		/// <summary>
		/// The template edited.
		/// </summary>
		public string Template
		{
			get { return templateText.Text; }
			set { templateText.Text = value; }
		}

		/// <summary>
		/// The template "Default" restores.
		/// </summary>
		public string DefaultTemplate { get; set; }

		/// <summary>
		/// The macro set whose sample values the preview shows.
		/// </summary>
		public void SetMode(MacroSet macroSet)
		{
			this.macroSet = macroSet;
		}

		/// <summary>
		/// The folder entries the preview lists.
		/// </summary>
		public void SetSampleData(VirtualFileInfo[] sampleData)
		{
			this.sampleData = sampleData;
		}

		/// <summary>
		/// Offers a macro for insertion, with its description as a tip.
		/// </summary>
		public void SetMacro(string name, string description)
		{
			macroDescriptions[name] = description;
			macroList.Items.Add(name);
		}

		private void macroList_DoubleClick(object sender, EventArgs e)
		{
			if (macroList.SelectedItem != null)
				templateText.SelectedText = (string)macroList.SelectedItem;
		}

		/// <summary>
		/// The template with the entry block repeated for each sample entry and the macros filled.
		/// </summary>
		private string Preview(string template)
		{
			int begin = template.IndexOf("%EntryBegin%");
			int end = template.IndexOf("%EntryEnd%");
			if (begin >= 0 && end > begin)
			{
				string block = template.Substring(begin + "%EntryBegin%".Length, end - begin - "%EntryBegin%".Length);
				StringBuilder entries = new StringBuilder();
				foreach (VirtualFileInfo file in sampleData)
					entries.Append(fileMacro.Replace(block, m => FormatFileMacro(m, file)));
				template = template.Substring(0, begin) + entries + template.Substring(end + "%EntryEnd%".Length);
			}
			return macroSet != null ? macroSet.Expand(template) : template;
		}

		private static string FormatFileMacro(Match m, VirtualFileInfo file)
		{
			object value;
			switch (m.Groups[1].Value)
			{
				case "FileName": value = file.Name; break;
				case "FileLength": value = file.Length; break;
				case "FileModified": value = file.Modified; break;
				case "FileCreated": value = file.Created; break;
				case "FileType": value = file.IsDirectory ? "folder" : "file"; break;
				case "FileOwner": value = file.Owner; break;
				default: return m.Value;
			}
			return String.Format("{0" + m.Groups[2].Value + m.Groups[3].Value + "}", value);
		}
	}
}
