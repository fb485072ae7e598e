using System;

namespace EnterpriseDT.Net.Ftp {
	/// <summary>
	/// A class that holds two linked files, one local and one remote, for the
	/// purposes of synchronization. Each instance has a name, which is a relative
	/// path from the parent directory, and stores a local file and/or a remote
	/// file. The object might be held within a hashtable and this class provides
	/// the necessary methods to ensure that it is stored and retrieved correctly
	/// from there.
	/// </summary>
	public class FTPFileSyncPair : IComparable
	{
		/// <summary>
		/// Creates a new FTPFileSyncPair with the specified relative path, local
		/// file and remote file. Either or both of the local and remote files
		/// may be null.
		/// </summary>
		/// <param name="relativePath"></param>
		/// <param name="localFile"></param>
		/// <param name="remoteFile"></param>
		public FTPFileSyncPair( string relativePath, FTPFile localFile, FTPFile remoteFile)
		{
			this.relativePath = relativePath;
			this.localFile = localFile;
			this.remoteFile = remoteFile;
		}

		/// <summary>
		/// Sets/gets the local file. May be null.
		/// </summary>
		public FTPFile LocalFile
		{
			get { return localFile; }
			set { this.localFile = value; }
		}

		/// <summary>
		/// Sets/gets the remote file. May be null.
		/// </summary>
		public FTPFile RemoteFile
		{
			get { return remoteFile; }
			set { this.remoteFile = value; }
		}
		
		/// <summary>
		/// Returns the name of the stored file(s) i.e. it is not the full 
		/// relative path. It returns the local file name if that is not 
		/// null else it returns the remote file name.
		/// </summary>
		public string Name 
		{
			// At least one of the two files must be non-null. With both null, reading
			// remoteFile.Name throws.
			get { return localFile == null ? remoteFile.Name : localFile.Name; }
		}

		/// <summary>
		/// The relative path of the stored file(s)
		/// </summary>
		public string RelativePath
		{
			get { return relativePath; }
		}
		
		/// <summary>
		/// Gets the hashcode of the relative path
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hash and equality depend only on relativePath, which never changes after
			// construction. So a pair keeps its hashtable slot when its files are set or replaced.
			return relativePath.GetHashCode();
		}

		/// <summary>
		/// See if we are equal
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Comparison is ordinal and case-sensitive. A null argument or a non-FTPFileSyncPair
			// argument throws instead of returning false.
			return relativePath == ((FTPFileSyncPair)obj).relativePath;
		}

		/// <summary>
		/// Compares this file with another according to the <code>RelativePath</code> 
		/// property.
		/// </summary>
		/// <param name="obj">The object to compare</param>
		/// <returns> zero if they are the same, -1 if we are less than the specified
		/// file or 1 if we are greater. Shallower paths are sorted first.
		/// </returns>
		public int CompareTo(object obj)
		{
			FTPFileSyncPair that = (FTPFileSyncPair)obj;
			// Pairs are ordered by depth first and by path only within a depth. For example, "z"
			// (level 0) sorts before "a/b" (level 1).
			int level1 = this.Level;
			int level2 = that.Level;
			return ( level1 - level2 < 0 ) ? -1 : (level1 - level2 == 0)
				? String.Compare( RelativePath, that.RelativePath ) : 1;
		}

		/// <summary>
		/// Counts the number of '/' characters to obtain a measure of how deep the
		/// path is in the parent directory hierarchy. 
		/// </summary>
		private int Level 
		{
			get
			{
				int level = 0;
				foreach ( char c in RelativePath  )
				{
					// Only '/' counts toward depth, so "a\b" is at level 0.
					level += c == '/' ? 1 : 0;
				}
				return level;
			}
		}
		
		/// <summary>
		/// Returns a string representation for debugging
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return RelativePath;
		}

		private string relativePath;
		private FTPFile localFile;
		private FTPFile remoteFile;
	}
}
