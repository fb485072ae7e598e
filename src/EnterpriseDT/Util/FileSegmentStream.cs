using System;
using System.IO;

namespace EnterpriseDT.Util 
{
	/// <summary>
	/// Provides a segment of a file as a stream.
	/// </summary>
	public class FileSegmentStream : FileStream
	{
		private long segmentOffset;
		private long segmentLength;
		/// <summary>
		/// Bytes read so far within the segment, counted from segmentOffset. It starts at zero and
		/// only Read advances it.
		/// </summary>
		private long currentPos;

        /// <summary>
        /// Create a new FileSegmentStream
        /// </summary>
        /// <param name="path">Path of file</param>
        /// <param name="segmentOffset">Offset of the segment with respect to start of file</param>
        /// <param name="segmentLength">Length of the segment</param>
        /// <param name="mode"></param>
        public FileSegmentStream(
			string path,
			long segmentOffset,
			long segmentLength,
			FileMode mode)
			: base(path, mode)
		{
			Initialize(segmentOffset, segmentLength);
		}

        /// <summary>
        /// Create a new FileSegmentStream
        /// </summary>
        /// <param name="path">Path of file</param>
        /// <param name="segmentOffset">Offset of the segment with respect to start of file</param>
        /// <param name="segmentLength">Length of the segment</param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        public FileSegmentStream(
			string path, 
			long segmentOffset,
			long segmentLength,
			FileMode mode, 
			FileAccess access) 
			: base (path, mode, access) 
		{
			Initialize(segmentOffset, segmentLength);
		}

        /// <summary>
        /// Create a new FileSegmentStream
        /// </summary>
        /// <param name="path">Path of file</param>
        /// <param name="segmentOffset">Offset of the segment with respect to start of file</param>
        /// <param name="segmentLength">Length of the segment</param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <param name="share"></param>
        public FileSegmentStream(
			string path, 
			long segmentOffset,
			long segmentLength,
			FileMode mode, 
			FileAccess access, 
			FileShare share)
			: base(path, mode, access, share) 
		{
			Initialize(segmentOffset, segmentLength);
		}

        /// <summary>
        /// Create a new FileSegmentStream
        /// </summary>
        /// <param name="path">Path of file</param>
        /// <param name="segmentOffset">Offset of the segment with respect to start of file</param>
        /// <param name="segmentLength">Length of the segment</param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <param name="share"></param>
        /// <param name="bufferSize">Size of the i/o buffer</param>
        public FileSegmentStream(
			string path, 
			long segmentOffset,
			long segmentLength,
			FileMode mode, 
			FileAccess access, 
			FileShare share, 
			int bufferSize) 
			: base(path, mode, access, share, bufferSize) 
		{
			Initialize(segmentOffset, segmentLength);
		}

		private void Initialize(long offset, long length)
		{
			// Position the file at the segment start before any read, so the first Read returns
			// the byte at that offset.
			Seek(offset, SeekOrigin.Begin);
			this.segmentOffset = offset;
			this.segmentLength = length;
		}

		/// <summary>
		/// Sets and gets the segment-offset
		/// </summary>
		public long SegmentOffset 
		{
			get	{	return segmentOffset; }
			set 
			{
				// Only positive offsets pass here, and only while nothing has been read, because
				// currentPos counts from the old offset.
				if (value <= 0)
					throw new ArgumentException("Invalid segment-offset");
				lock (this) 
				{
					if (currentPos > 0)
						throw new IOException(
							"Cannot set segment-offset at this time.");
					Seek(value, SeekOrigin.Begin);
					segmentOffset = value;
				}
			}
		}

		/// <summary>
		/// Sets and gets the segment-length
		/// </summary>
		public long SegmentLength 
		{
			get { return segmentLength; }
			set 
			{
				if (value <= 0)
					throw new ArgumentException("Invalid segment-size");
				lock (this) 
				{
					// The length may shrink, but never below the bytes already read, which keeps
					// currentPos inside the segment.
					if (value < currentPos)
						throw new IOException("Cannot set segment-size at this time.");
					segmentLength = value;
				}
			}
		}

        /// <summary>
        /// Read into a buffer from the file stream
        /// </summary>
        /// <param name="array"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public override int Read(byte [] array, int offset, int count) 
		{
			lock (this) 
			{
				// Clamp the request to what is left of the segment. With segmentLength 100,
				// currentPos 90 and count 50 this gives min(100, 140) - 90 = 10. The result is
				// never more than the original count, so the cast to int cannot overflow, and at
				// the segment end it is zero.
				count = (int) (Math.Min(segmentLength, currentPos + count) - currentPos);
				if (count > 0) 
				{
					count = base.Read(array, offset, count);
					// Advance by the bytes actually read, which may be fewer than were asked for.
					currentPos += count;
					return count;
				}
				// Zero tells the caller the end of the segment has been reached.
				return 0;
			}
		}
	}
}
