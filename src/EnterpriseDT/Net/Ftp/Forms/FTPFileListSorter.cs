using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// An IComparer implementation that is used by the FTPListView to sort its displayed rows.
	/// </summary>
	public class FTPFileListSorter : IComparer
	{
		/// <summary>
		/// Creates a new FTPFileListSorter for the specified column
		/// </summary>
		/// <param name="column">The column on which to sort</param>
		internal FTPFileListSorter( FTPColumnHeader column )
		{
			this.column = column;
		}
		
		/// <summary>
		/// Gets/sets the column for sorting
		/// </summary>
		public FTPColumnHeader SortColumn
		{
			get { return column; }
			set { column = value; }
		}
		
		/// <summary>
		/// Determines whether to sort ascending or descending
		/// </summary>
		[DefaultValue( true )]
		public bool Ascending 
		{
			get { return ascending; }
			set { ascending = value; }
		}

		/// <summary>
		/// Determines whether to sort all directories before files
		/// </summary>
		[DefaultValue( true )]
		public bool DirsPrecedeFiles 
		{
			get { return dirsPrecedeFiles; }
			set { dirsPrecedeFiles = value; }
		}

		/// <summary>
		/// Compares two objects
		/// </summary>
		/// <param name="obj1">Object 1</param>
		/// <param name="obj2">Object 2</param>
		/// <returns>Whether object 1 should appear first (-1) or object 2 first (1)</returns>
		public int Compare( object obj1, object obj2 ) 
		{
			// Every row must be an FTPFileListItem, or the cast throws. SortColumn must be
			// non-null. Changed settings take effect only on the next sort.
			return column.CompareFileItems( (FTPFileListItem) obj1, (FTPFileListItem) obj2, ascending, dirsPrecedeFiles );
		}
		
		private FTPColumnHeader column;						// The column on which we sort
		
		/// <summary>
		/// The field defaults match the DefaultValue attributes on Ascending and DirsPrecedeFiles.
		/// </summary>
		private bool ascending = true;						// Ascending or descending
		
		private bool dirsPrecedeFiles = true;				// Whether to show dirs before files
	}
}
