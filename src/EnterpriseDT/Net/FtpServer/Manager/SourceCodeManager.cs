using System;
using System.Collections.Generic;
using EnterpriseDT.Net.FtpServer.Config;

namespace EnterpriseDT.Net.FtpServer.Manager
{
	/// <summary>
	/// The open source files of script extensions: their text as edited in the Manager, read
	/// from and written to the server's machine through the link.
	/// </summary>
	internal class SourceCodeManager
	{
		private readonly Func<string, string> readFile;
		private readonly Action<string, string> writeFile;
		private readonly List<ItemWithPath> items = new List<ItemWithPath>();

		public SourceCodeManager(Func<string, string> readFile, Action<string, string> writeFile)
		{
			this.readFile = readFile;
			this.writeFile = writeFile;
		}

		/// <summary>
		/// Opens the extension's file; FileNotFoundException if the server has none.
		/// </summary>
		public ItemWithPath Open(ConfigDataSet.PlugInRow plugIn, int tabLength, EventHandler onChange)
		{
			ItemWithPath item = new ItemWithPath(plugIn.ConfigurationPath, readFile(plugIn.ConfigurationPath).Replace("\t", new string(' ', tabLength)), writeFile);
			item.Changed += onChange;
			lock (items)
				items.Add(item);
			return item;
		}

		/// <summary>
		/// A new, empty file for the extension, written on its first save.
		/// </summary>
		public ItemWithPath Create(ConfigDataSet.PlugInRow plugIn, int tabLength, EventHandler onChange)
		{
			ItemWithPath item = new ItemWithPath(plugIn.ConfigurationPath, "", writeFile);
			item.Changed += onChange;
			lock (items)
				items.Add(item);
			return item;
		}

		public void Close(ItemWithPath item, EventHandler onChange)
		{
			item.Changed -= onChange;
			lock (items)
				items.Remove(item);
		}

		public bool HasChanges()
		{
			return GetChangedFiles().Length > 0;
		}

		public ItemWithPath[] GetChangedFiles()
		{
			lock (items)
				return items.FindAll(item => item.SourceCodeChanged).ToArray();
		}

		public void SaveAll()
		{
			foreach (ItemWithPath item in GetChangedFiles())
				item.Save();
		}

		/// <summary>
		/// Drops every unsaved edit; the editors are told to show the saved text again.
		/// </summary>
		public void DiscardChanges()
		{
			foreach (ItemWithPath item in GetChangedFiles())
				item.Revert();
		}
	}

	/// <summary>
	/// A source file on the server's machine, with its text as edited.
	/// </summary>
	internal class ItemWithPath
	{
		private readonly Action<string, string> writeFile;
		private string savedCode;
		private string sourceCode;

		internal ItemWithPath(string path, string sourceCode, Action<string, string> writeFile)
		{
			Path = path;
			this.writeFile = writeFile;
			savedCode = this.sourceCode = sourceCode;
		}

		/// <summary>
		/// Raised when the text was replaced from outside the editor.
		/// </summary>
		internal event EventHandler Changed;

		public string Path { get; private set; }

		public string SourceCode
		{
			get { return sourceCode; }
			set { sourceCode = value; }
		}

		public bool SourceCodeChanged
		{
			get { return sourceCode != savedCode; }
		}

		public void Save()
		{
			writeFile(Path, sourceCode);
			savedCode = sourceCode;
		}

		internal void Revert()
		{
			sourceCode = savedCode;
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
