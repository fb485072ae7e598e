// Stand-in for the FastColoredTextBox code editor, which can't be had here: a RichTextBox with
// line-wise indenting, auto-indenting and commenting, navigation through the lines visited,
// find/replace, printing and key macros; no colouring and no folding.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
	public enum Language
	{
		Custom,
		CSharp,
		VB,
		HTML,
		SQL,
		PHP,
		JS
	}

	public enum BracketsHighlightStrategy
	{
		Strategy1,
		Strategy2
	}

	/// <summary>
	/// The library's ServiceColors carries the colours of its service marks, such as folding
	/// markers; this stub's has no members.
	/// </summary>
	[Serializable]
	public class ServiceColors
	{
	}

	public class PrintDialogSettings
	{
		public bool ShowPrintPreviewDialog { get; set; }
	}

	public class TextChangedEventArgs : EventArgs
	{
	}

	public struct Place
	{
		public int iChar;
		public int iLine;

		public Place(int iChar, int iLine)
		{
			this.iChar = iChar;
			this.iLine = iLine;
		}
	}

	public class Range
	{
		public Place Start { get; set; }
		public Place End { get; set; }
	}

	/// <summary>
	/// Records the characters typed while recording is on and types them again on request.
	/// </summary>
	public class MacrosManager
	{
		private readonly FastColoredTextBox owner;
		private readonly List<char> keys = new List<char>();
		private bool recording;

		internal MacrosManager(FastColoredTextBox owner)
		{
			this.owner = owner;
		}

		public bool IsRecording
		{
			get { return recording; }
			set
			{
				if (value && !recording)
					keys.Clear();
				recording = value;
			}
		}

		internal void Record(char key)
		{
			if (recording)
				keys.Add(key);
		}

		public void ExecuteMacros()
		{
			IsRecording = false;
			owner.InsertText(new string(keys.ToArray()).Replace("\r", Environment.NewLine));
		}
	}

	/// <summary>
	/// Only the text, read-only flag, word wrap, font and colours reach the inner RichTextBox.
	/// Language, Zoom, the bracket, auto-indent-char and selection-colour properties are only
	/// stored here, while the library uses them to colour syntax, highlight brackets, align text
	/// and scale the font.
	/// </summary>
	public class FastColoredTextBox : UserControl, ISupportInitialize
	{
		private readonly RichTextBox box = new RichTextBox();
		private Language language;
		private readonly List<int> visited = new List<int>();
		private int visit = -1;
		private bool navigating;

		public new event EventHandler<TextChangedEventArgs> TextChanged;

		public FastColoredTextBox()
		{
			MacrosManager = new MacrosManager(this);
			box.Dock = DockStyle.Fill;
			box.AcceptsTab = true;
			box.DetectUrls = false;
			box.BorderStyle = BorderStyle.None;
			box.TextChanged += delegate
			{
				if (TextChanged != null)
					TextChanged(this, new TextChangedEventArgs());
			};
			box.KeyPress += delegate(object sender, KeyPressEventArgs e) { MacrosManager.Record(e.KeyChar); };
			box.KeyUp += delegate(object sender, KeyEventArgs e) { OnKeyUp(e); };
			box.KeyDown += OnBoxKeyDown;
			box.SelectionChanged += delegate { Visit(); };
			Controls.Add(box);
		}

		[Browsable(true)]
		public override string Text
		{
			get { return box.Text.Replace("\n", Environment.NewLine); }
			set { box.Text = value; }
		}

		public override Font Font
		{
			get { return base.Font; }
			set
			{
				base.Font = value;
				box.Font = value;
			}
		}

		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				base.BackColor = value;
				box.BackColor = value;
			}
		}

		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				base.ForeColor = value;
				box.ForeColor = value;
			}
		}

		public MacrosManager MacrosManager { get; private set; }
		public string CommentPrefix { get; set; } = "//";
		public int TabLength { get; set; } = 4;
		public char[] AutoCompleteBracketsList { get; set; }
		public bool AutoIndentChars { get; set; }
		public string AutoIndentCharsPatterns { get; set; }
		public Brush BackBrush { get; set; }
		public BracketsHighlightStrategy BracketsHighlightStrategy { get; set; }
		public int CharHeight { get; set; }
		public int CharWidth { get; set; }
		public Color DisabledColor { get; set; }
		public bool IsReplaceMode { get; set; }
		public char LeftBracket { get; set; }
		public char LeftBracket2 { get; set; }
		public char RightBracket { get; set; }
		public char RightBracket2 { get; set; }
		public Padding Paddings { get; set; }
		public Color SelectionColor { get; set; }
		public ServiceColors ServiceColors { get; set; }
		public int Zoom { get; set; } = 100;

		/// <summary>
		/// The language; its comment prefix is used by InsertLinePrefix and RemoveLinePrefix.
		/// </summary>
		public Language Language
		{
			get { return language; }
			set
			{
				language = value;
				if (value == Language.SQL)
					CommentPrefix = "--";
				else if (value == Language.VB)
					CommentPrefix = "'";
				else if (value != Language.Custom)
					CommentPrefix = "//";
			}
		}

		public bool ReadOnly
		{
			get { return box.ReadOnly; }
			set { box.ReadOnly = value; }
		}

		public bool WordWrap
		{
			get { return box.WordWrap; }
			set { box.WordWrap = value; }
		}

		/// <summary>
		/// The lines the selection starts and ends on.
		/// </summary>
		public Range Selection
		{
			get
			{
				Range range = new Range();
				range.Start = new Place(box.SelectionStart - box.GetFirstCharIndexFromLine(box.GetLineFromCharIndex(box.SelectionStart)), box.GetLineFromCharIndex(box.SelectionStart));
				int end = box.SelectionStart + box.SelectionLength;
				range.End = new Place(end - box.GetFirstCharIndexFromLine(box.GetLineFromCharIndex(end)), box.GetLineFromCharIndex(end));
				return range;
			}
			set
			{
				int start = box.GetFirstCharIndexFromLine(value.Start.iLine) + value.Start.iChar;
				box.Select(start, box.GetFirstCharIndexFromLine(value.End.iLine) + value.End.iChar - start);
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void ClearUndo()
		{
			box.ClearUndo();
		}

		public void InsertText(string text)
		{
			box.SelectedText = text;
		}

		/// <summary>
		/// Does nothing in this stub, unlike the library, which folds the given lines into a
		/// collapsed block.
		/// </summary>
		public void CollapseBlock(int fromLine, int toLine)
		{
		}

		/// <summary>
		/// Indents the selected lines by the depth of the blocks ({ and }) they are in.
		/// </summary>
		public void DoAutoIndent()
		{
			string[] lines = box.Lines;
			int[] depths = new int[lines.Length];
			for (int i = 0, depth = 0; i < lines.Length; i++)
			{
				string trimmed = lines[i].Trim();
				depths[i] = Math.Max(0, trimmed.StartsWith("}") ? depth - 1 : depth);
				depth += trimmed.Split('{').Length - trimmed.Split('}').Length;
			}
			int line = Selection.Start.iLine;
			ChangeSelectedLines(delegate(string text)
			{
				string trimmed = text.Trim();
				return trimmed.Length == 0 ? "" : new string(' ', TabLength * depths[line++]) + trimmed;
			});
		}

		/// <summary>
		/// The caret goes back to the start of the line visited before; false when there is none.
		/// </summary>
		public bool NavigateBackward()
		{
			return Navigate(visit - 1);
		}

		/// <summary>
		/// The caret goes forward again to the line left by going back; false when there is none.
		/// </summary>
		public bool NavigateForward()
		{
			return Navigate(visit + 1);
		}

		private bool Navigate(int index)
		{
			if (index < 0 || index >= visited.Count)
				return false;
			visit = index;
			navigating = true;
			try
			{
				box.Select(Math.Max(0, box.GetFirstCharIndexFromLine(Math.Min(visited[index], box.Lines.Length - 1))), 0);
			}
			finally
			{
				navigating = false;
			}
			return true;
		}

		/// <summary>
		/// Notes the line the caret comes to; going somewhere new after going back forgets the
		/// lines ahead.
		/// </summary>
		private void Visit()
		{
			int line = box.GetLineFromCharIndex(box.SelectionStart);
			if (navigating || (visit >= 0 && visited[visit] == line))
				return;
			visited.RemoveRange(visit + 1, visited.Count - visit - 1);
			visited.Add(line);
			visit = visited.Count - 1;
		}

		/// <summary>
		/// The editor's own keys: Ctrl+F find, Ctrl+H replace, Ctrl+M record, Ctrl+E play the
		/// macro, Ctrl+- back and Ctrl+Shift+- forward.
		/// </summary>
		private void OnBoxKeyDown(object sender, KeyEventArgs e)
		{
			Keys key = e.KeyData;
			if (key == (Keys.Control | Keys.F))
				ShowFindDialog();
			else if (key == (Keys.Control | Keys.H))
				ShowReplaceDialog();
			else if (key == (Keys.Control | Keys.M))
				MacrosManager.IsRecording = !MacrosManager.IsRecording;
			else if (key == (Keys.Control | Keys.E))
				MacrosManager.ExecuteMacros();
			else if (key == (Keys.Control | Keys.OemMinus))
				NavigateBackward();
			else if (key == (Keys.Control | Keys.Shift | Keys.OemMinus))
				NavigateForward();
			else
				return;
			e.Handled = e.SuppressKeyPress = true;
		}

		public void IncreaseIndent()
		{
			ChangeSelectedLines(line => new string(' ', TabLength) + line);
		}

		public void DecreaseIndent()
		{
			ChangeSelectedLines(delegate(string line)
			{
				int spaces = 0;
				while (spaces < TabLength && spaces < line.Length && line[spaces] == ' ')
					spaces++;
				if (spaces == 0 && line.StartsWith("\t"))
					spaces = 1;
				return line.Substring(spaces);
			});
		}

		public void InsertLinePrefix(string prefix)
		{
			ChangeSelectedLines(line => prefix + line);
		}

		public void RemoveLinePrefix(string prefix)
		{
			ChangeSelectedLines(delegate(string line)
			{
				string trimmed = line.TrimStart();
				return trimmed.StartsWith(prefix) ? line.Substring(0, line.Length - trimmed.Length) + trimmed.Substring(prefix.Length) : line;
			});
		}

		/// <summary>
		/// Rewrites each line the selection touches, then selects them.
		/// </summary>
		private void ChangeSelectedLines(Func<string, string> change)
		{
			if (box.ReadOnly)
				return;
			Range selection = Selection;
			string[] lines = box.Lines;
			if (lines.Length == 0)
				return;
			for (int i = selection.Start.iLine; i <= selection.End.iLine && i < lines.Length; i++)
				lines[i] = change(lines[i]);
			int first = selection.Start.iLine;
			int last = Math.Min(selection.End.iLine, lines.Length - 1);
			box.Lines = lines;
			int start = box.GetFirstCharIndexFromLine(first);
			box.Select(start, box.GetFirstCharIndexFromLine(last) + lines[last].Length - start);
		}

		public void ShowFindDialog()
		{
			ShowSearch(false);
		}

		public void ShowReplaceDialog()
		{
			ShowSearch(true);
		}

		/// <summary>
		/// A small form to find the next match, and with replace, to replace it or all.
		/// </summary>
		private void ShowSearch(bool replace)
		{
			Form form = new Form();
			form.Text = replace ? "Replace" : "Find";
			form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			form.ClientSize = new Size(320, replace ? 90 : 60);
			form.StartPosition = FormStartPosition.CenterParent;
			TextBox find = new TextBox { Location = new Point(8, 8), Width = 200 };
			TextBox with = new TextBox { Location = new Point(8, 36), Width = 200, Visible = replace };
			Button next = new Button { Text = "Find next", Location = new Point(216, 6), Width = 96 };
			Button one = new Button { Text = "Replace", Location = new Point(216, 34), Width = 96, Visible = replace };
			Button all = new Button { Text = "Replace all", Location = new Point(216, 62), Width = 96, Visible = replace };
			next.Click += delegate { FindNext(find.Text); };
			one.Click += delegate
			{
				if (box.SelectedText == find.Text && find.Text.Length > 0)
					box.SelectedText = with.Text;
				FindNext(find.Text);
			};
			all.Click += delegate
			{
				if (find.Text.Length > 0)
					box.Text = box.Text.Replace(find.Text, with.Text);
			};
			form.Controls.AddRange(new Control[] { find, with, next, one, all });
			form.AcceptButton = next;
			form.Show(FindForm());
		}

		private void FindNext(string text)
		{
			if (text.Length == 0)
				return;
			int index = box.Find(text, box.SelectionStart + box.SelectionLength, RichTextBoxFinds.None);
			if (index < 0)
				index = box.Find(text, 0, RichTextBoxFinds.None);
			if (index >= 0)
				box.Focus();
		}

		/// <summary>
		/// Prints the text, through a preview when the settings ask for one.
		/// </summary>
		public void Print(PrintDialogSettings settings)
		{
			string[] lines = Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			int next = 0;
			using (PrintDocument document = new PrintDocument())
			{
				document.BeginPrint += delegate { next = 0; };
				document.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					float y = e.MarginBounds.Top;
					float height = Font.GetHeight(e.Graphics);
					while (next < lines.Length && y + height <= e.MarginBounds.Bottom)
					{
						e.Graphics.DrawString(lines[next++], Font, Brushes.Black, e.MarginBounds.Left, y);
						y += height;
					}
					e.HasMorePages = next < lines.Length;
				};
				if (settings != null && settings.ShowPrintPreviewDialog)
					using (PrintPreviewDialog preview = new PrintPreviewDialog())
					{
						preview.Document = document;
						preview.ShowDialog(FindForm());
					}
				else
					document.Print();
			}
		}
	}
}
