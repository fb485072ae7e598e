using System;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// An entry of a directory listing.
	/// </summary>
	public class FTPFile
	{
		private readonly string raw;
		private string name;
		private string path;
		private long size;
		private bool dir;
		private bool link;
		private DateTime lastModified;

		public FTPFile(string raw, string name, long size, bool dir, DateTime lastModified)
		{
			this.raw = raw;
			this.name = name;
			this.size = size;
			this.dir = dir;
			this.lastModified = lastModified;
		}

		public FTPFile(string name, long size, bool dir, DateTime lastModified)
			: this(null, name, size, dir, lastModified)
		{
		}

		public string Raw
		{
			get { return raw; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The full path on the server, when known.
		/// </summary>
		public string Path
		{
			get { return path; }
			set { path = value; }
		}

		public long Size
		{
			get { return size; }
			set { size = value; }
		}

		public bool Dir
		{
			get { return dir; }
			set { dir = value; }
		}

		public bool Link
		{
			get { return link; }
			set { link = value; }
		}

		public DateTime LastModified
		{
			get { return lastModified; }
			set { lastModified = value; }
		}

		/// <summary>
		/// Sets the time from one of the server's clock, moved back by how far that clock is
		/// ahead of this machine's.
		/// </summary>
		public void AdjustDateTime(DateTime serverTime, TimeSpan timeDifference)
		{
			lastModified = serverTime - timeDifference;
		}

		public override string ToString()
		{
			return raw ?? name;
		}
	}
}
