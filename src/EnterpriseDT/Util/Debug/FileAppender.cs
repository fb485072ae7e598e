/*
 * Writes log lines, and exceptions with their chains of inner exceptions, to one file opened for
 * appending, with each line flushed as it is written. After Close, further lines are dropped.
 */
using System;
using System.IO;

namespace EnterpriseDT.Util.Debug
{
	/// <summary>
	/// Appends log lines to a file, creating its folder when needed.
	/// </summary>
	public class FileAppender : Appender
	{
		private readonly string fileName;
		private StreamWriter writer;

		public FileAppender(string fileName)
		{
			this.fileName = Path.GetFullPath(fileName);
			string folder = Path.GetDirectoryName(this.fileName);
			if (!Directory.Exists(folder))
				Directory.CreateDirectory(folder);
			// FileShare.ReadWrite lets other processes open the file while it is held here.
			writer = new StreamWriter(new FileStream(this.fileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
			writer.AutoFlush = true;
		}

		public string FileName
		{
			get { return fileName; }
		}

		public void Log(string msg)
		{
			lock (this)
			{
				if (writer != null)
					writer.WriteLine(msg);
			}
		}

		public void Log(Exception t)
		{
			// Walks the chain of inner exceptions and puts a "CAUSED BY:" line before each cause
			// after the first.
			for (Exception ex = t; ex != null; ex = ex.InnerException)
			{
				if (ex != t)
					Log("CAUSED BY:");
				Log(ex.GetType().FullName + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
			}
		}

		public void Close()
		{
			lock (this)
			{
				if (writer != null)
					writer.Close();
				writer = null;
			}
		}
	}
}
