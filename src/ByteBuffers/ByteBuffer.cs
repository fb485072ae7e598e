using System;
namespace ByteBuffers
{
	/// <summary>
	/// Fixed-capacity buffer whose capacity never grows. Valid data occupies buffer[start] up to
	/// buffer[start + length - 1].
	/// </summary>
	class ByteBuffer
	{
		byte[] buffer;
		int start;
		int length;

        /// <summary>
        /// Constructor.
        /// Sets up a ByteBuffer object with a supplied buffer size.
        /// </summary>
        /// <param name="bufferSize">Size of the internal buffer.</param>
		internal ByteBuffer(int bufferSize)
		{
            buffer = new byte[bufferSize];
			Reset();
		}

        /// <summary>
        /// Clears the buffer,
        /// </summary>
        internal void Reset()
        {
            start = 0;
            length = 0;
        }
        /// <summary>
        /// Copies a whole buffer into this ByteBuffer's
        /// internal buffer - ready to be read out again.
        /// </summary>
        /// <param name="src">Source buffer.</param>
        /// <param name="offset">Offset into the source buffer.</param>
        /// <param name="srcLen">Number of bytes to copy from the source buffer.</param>
        internal void Copy(byte[] src, int offset, int srcLen)
        {
            // Copy appends after the existing data. With capacity 100, offset 10 and length 80,
            // ten bytes remain, so copying 11 bytes throws.
            if (srcLen > this.GetRemaining())
            {
                throw new ApplicationException("Copy buffer overwrite");
            }
            System.Buffer.BlockCopy(src, offset, this.buffer, this.start + this.length, srcLen);
            length += srcLen;
         }

        /// <summary>
        /// This returns the internal array itself, so writes through it change this buffer's
        /// contents.
        /// </summary>
        internal byte[] GetBuffer()
		{
			return buffer;
        }
        internal int Length
        {
            get
            {
                return length;
            }
            // The Length and offset setters are unchecked. Callers must keep start + length within
            // the capacity, or GetRemaining goes negative.
            set
            {
                length = value;
            }
        }
        internal int GetOffset()
        {
            return start;
        }
        internal void SetOffset(int offset)
        {
            start = offset;
        }

        /// <summary>
        /// Shows how many bytes are left in the buffer.
        /// That is, how many more bytes can be added before
        /// the buffer is full.
        /// </summary>
        internal int GetRemaining()
        {
            return buffer.Length - start - length;
        }
	}
}
