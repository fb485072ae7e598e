using System;
using System.Windows.Forms;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// A ListViewItem representation of an FTPFile object.
	/// </summary>
	public class FTPFileListItem : ListViewItem
	{
		/// <summary>
		/// Creates a new FTPFileListItem for the specifed file and columns with a default image.
		/// </summary>
		/// <param name="file">The file information</param>
		/// <param name="columns">The columns to display</param>
		protected internal FTPFileListItem( FTPFile file,
											ListView.ColumnHeaderCollection columns
											) :
											this( file, columns, -1 )
		{
		}
		
		/// <summary>
		/// Creates a new FTPFileListItem for the specifed file and columns.
		/// </summary>
		/// <param name="file">The file information</param>
		/// <param name="columns">The columns to display</param>
		/// <param name="imageIndex">The image index to use or -1 for default images</param>
		protected internal FTPFileListItem( FTPFile file, 
											ListView.ColumnHeaderCollection columns,
											int imageIndex
											)
		{
			this.file = file;
			this.columns = columns;
			
			// Make sure time is local
			if ( file.LastModified.Kind == DateTimeKind.Utc ) 
			{
				// The conversion is written back into the shared FTPFile, so the caller's object
				// also holds local time afterwards, and later ModifiedTime reads return local
				// time.
				file.LastModified = file.LastModified.ToLocalTime();
			}				

			// Add all fields for which columns exist
			foreach ( FTPColumnHeader header in columns ) 
			{
				// One value is added per header in collection order, so subitem positions match
				// column positions. GetColumnPosition relies on this match.
				switch( header.Type )
				{
					case FTPColumnHeader.ColumnType.Name: 
					{
						AddSubItem( file.Name );
						break;
					}
					case FTPColumnHeader.ColumnType.Date:
					{
						// DateTime.MinValue marks an unknown date, which is shown as "-" instead
						// of a formatted year-one date.
						if ( file.LastModified != DateTime.MinValue ) 
						{
							AddSubItem( file.LastModified.ToString( ((FTPDateColumnHeader) header).Format ) );
						}
						else
						{
							AddSubItem( "-" );
						}

						break;
					}
					case FTPColumnHeader.ColumnType.Size: 
					{
						// Directories and links show a blank size, whatever their Size value.
						AddSubItem( ( file.Dir || file.Link ) ? "" : ByteSizeFormatter.Format( file.Size ) );
						break;
					}
				}
			}
			
			// Set image
			if ( imageIndex >= 0 ) 
			{
				this.ImageIndex = imageIndex;
			} 
			else if ( file.Dir ) 
			{
				// Default images by index: 0 is a directory, 1 a plain file, 2 a link. Dir is
				// tested first, so an entry flagged as both Dir and Link gets image 0.
				this.ImageIndex = 0;
			} 
			else if ( file.Link ) 
			{
				this.ImageIndex = 2;
			} 
			else 
			{
				this.ImageIndex = 1;
			}
		}
		
		/// <summary>
		/// Adds a new subitem, or sets the item's text if it is still empty
		/// </summary>
		/// <param name="item"></param>
		private void AddSubItem( string item ) 
		{
			// Text is subitem 0, so the first value fills it and later values follow as subitems
			// 1, 2 and so on.
			if ( this.Text == null || this.Text.Length == 0 ) 
			{
				this.Text = item;
			}
			else
			{
				this.SubItems.Add( item );
			}
		}

		/// <summary>
		/// Returns the file information
		/// </summary>
		public FTPFile FileInfo
		{
			get { return file; }
		}
		
		/// <summary>
		/// Gets/sets the filename
		/// </summary>
		public string FileName
		{
			get { return file.Name; }
			set 
			{ 
				file.Name = value; 
				// The Name column must be in the column collection. A hidden column gives position
				// -1, and the SubItems indexer throws for it.
				SubItems[GetColumnPosition( FTPColumnHeader.ColumnType.Name )].Text = value;
			}
		}

		/// <summary>
		/// Gets/sets the file size
		/// </summary>
		public long Size
		{
			get { return file.Size; }
			set 
			{ 
				file.Size = value;
				SubItems[GetColumnPosition( FTPColumnHeader.ColumnType.Size )].Text = ( file.Dir || file.Link ) ? "" : ByteSizeFormatter.Format( file.Size );
			}
		}

		/// <summary>
		/// Gets/sets the file modification time in local time
		/// </summary>
		public DateTime ModifiedTime
		{
			get { return file.LastModified; }
			set 
			{ 
				file.LastModified = value; 
				int pos = GetColumnPosition( FTPColumnHeader.ColumnType.Date );
				// The Date column must be shown and must be an FTPDateColumnHeader, or this cast
				// fails.
				FTPDateColumnHeader header = (FTPDateColumnHeader) columns[ pos ];
				SubItems[pos].Text = file.LastModified.ToString( header.Format );
			}
		}
		
		/// <summary>
		/// Calculates the position of the header column within the list of displayable columns 
		/// or -1 if column is hidden.
		/// </summary>
		/// <param name="type">The type of the column to get</param>
		/// <returns>The column position or -1 if type hidden</returns>
		private int GetColumnPosition( FTPColumnHeader.ColumnType type ) 
		{
			// Counts only the headers in the collection given at construction, in collection order
			// rather than DisplayIndex order.
			int index = 0;
			foreach ( FTPColumnHeader header in columns ) 
			{
				if ( header.Type == type ) 
				{
					return index;
				}
				index++;
			}
			return -1; 
		}
		
		private FTPFile file;                           // The underlying FTPFile
		
		private ListView.ColumnHeaderCollection columns;// The columns to display 
	}
}
