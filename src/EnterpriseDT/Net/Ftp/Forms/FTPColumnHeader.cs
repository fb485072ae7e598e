using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// An extended ColumnHeader that stores well-known FTPFile column types.
	/// </summary>
	public class FTPColumnHeader : ColumnHeader
	{
		/// <summary>
		/// Known column types
		/// </summary>
		public enum ColumnType
		{
			// Protocol based types
			Name,           // File name populated from FTPFile.Name
			Size,           // File size populated from FTPFile.Size
			Date            // File date populated from FTPFile.LastModified
		}
		
		/// <summary>
		/// Creates a new FTPColumnHeader
		/// </summary>
		/// <param name="view">The parent ListView</param>
		/// <param name="type">The type of column</param>
		internal FTPColumnHeader( ListView view, ColumnType type )
		{
			this.view = view;
			this.type = type;
		}

		/// <summary>
		/// Returns/Sets visibility
		/// </summary>
		[DefaultValue( true )]
		public bool Visible 
		{
			// A column is visible exactly when it belongs to the parent view's column collection.
			get { return view.Columns.Contains( this ); }
			set 
			{
				// Without this check the header could be added twice or removed when it is absent.
				if ( value != Visible ) 
				{
					if ( Visible ) 
					{
						view.Columns.Remove( this );
					} 
					else 
					{
						// A re-shown column is appended, so it becomes the last entry in the
						// collection.
						view.Columns.Add( this );
					}
				}
			}
		}

		/// <summary>
		/// Returns the type ot column
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ColumnType Type 
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// Gets/sets the location of the column in the display
		/// </summary>
		public new int DisplayIndex 
		{
			get { return base.DisplayIndex; }
			set 
			{
				if ( Visible ) 
				{
					// The base setter rejects indexes past the end, so the value is clamped. For
					// example, with 3 shown columns, 5 becomes 2. Negative values are passed
					// through, and the call is ignored while the column is hidden.
					base.DisplayIndex = Math.Min( value, view.Columns.Count - 1 );
				}
			}
		}

		/// <summary>
		/// Compares two FTPFileListItem instances according to the column type, the sort order and the dirs
		/// precede files state.
		/// </summary>
		/// <param name="file1">The first file to compare</param>
		/// <param name="file2">The second file to compare</param>
		/// <param name="ascending">Whether to sort ascending or descending</param>
		/// <param name="dirsPrecedeFiles">Whether to sort directories before files</param>
		/// <returns>-1 if column 1 needs to be sorted before column 2, 1 if column 2 should be sorted before column 1</returns>
		public int CompareFileItems( FTPFileListItem file1, FTPFileListItem file2, bool ascending, bool dirsPrecedeFiles )
		{
			// Work out sort type
			switch( type ) 
			{
				case ColumnType.Name: 
				{
					// First check whether dirs should precede files and whether they are different
					if ( file1.FileInfo.Dir != file2.FileInfo.Dir ) 
					{
						if ( dirsPrecedeFiles ) 
						{
							if ( file1.FileInfo.Dir && !file2.FileInfo.Dir ) 
							{
								return ascending ? -1 : 1;
							} 
							else 
							{
								return ascending ? 1 : -1;
							}
						} 
						else 
						{
							if ( !file1.FileInfo.Dir && file2.FileInfo.Dir ) 
							{
								return ascending ? -1 : 1;
							} 
							else 
							{
								return ascending ? 1 : -1;
							} 
						}
					} 
					else 
					{
						// Sort alphabetically
						return ascending ? String.Compare( file1.FileInfo.Name, file2.FileInfo.Name ) : -1 * String.Compare( file1.FileInfo.Name, file2.FileInfo.Name );
					}
				}
				// Date and Size sorts ignore dirsPrecedeFiles, so directories and files are
				// interleaved.
				case ColumnType.Date: 
				{
					// Sort by date
					return ascending ? file1.FileInfo.LastModified.CompareTo( file2.FileInfo.LastModified ) : file2.FileInfo.LastModified.CompareTo( file1.FileInfo.LastModified );
				}
				case ColumnType.Size: 
				{
					// Sort by size
					long s1 = file1.FileInfo.Size;
					long s2 = file2.FileInfo.Size;
					// Explicit comparisons are used instead of returning s1 - s2, which could
					// overflow when the long difference is narrowed to int.
					return ascending ? ( s1 < s2 ? -1 : s1 == s2 ? 0 : 1 ) : ( s1 < s2 ? 1 : s1 == s2 ? 0 : -1 );
				}
			}
			// An unrecognised column type treats all items as equal.
			return 0;
		}
		
		/// <summary>
		/// Returns this column's text
		/// </summary>
		/// <returns>The text</returns>
		public override string ToString()
		{
			return Text;
		}

		private ListView view; 								// The parent view
		private ColumnType type;							// The type of column
	}

	/// <summary>
	/// A column header for displaying a FTPFile date column
	/// </summary>
	public class FTPDateColumnHeader : FTPColumnHeader
	{
		/// <summary>
		/// Creates a new FTPDateColumnHeader
		/// </summary>
		/// <param name="view">The parent View</param>
		/// <param name="type">The column type</param>
		internal FTPDateColumnHeader( ListView view, ColumnType type ) : base( view, type ) 
		{
			// "g" is the standard general date and short time pattern of the current culture.
			this.format = "g";
		}
		
		/// <summary>
		/// Specifies the date format (see http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfsystemglobalizationdatetimeformatinfoclasstopic.asp )
		/// </summary>
		[DefaultValue( "g" )]
		public string Format 
		{
			get { return format; }
			set { format = value; }
		}
		
		private string format;								// The format string
	}
}
