using System;
using System.IO;
using System.Threading;
using EnterpriseDT.Util.Debug;

namespace FileTransfer
{
	/// <summary>
	/// This class manages the buffer between the file and
	/// the interface to our ftp server.   Its implemented stream for
	/// read or write or both.    
	/// 
	/// </summary>
	internal class TransferBuffer
	{
		private Logger logger = Logger.GetLogger( "FileTransferBuffer" );

		#region Public Fields

        /// <summary>
        /// The different access types for the buffer
        /// </summary>
        public enum Direction 
		{
            /// <summary>
            /// Read access
            /// </summary>
			Read = 0,
            /// <summary>
            /// Write access
            /// </summary>
			Write = 1
		}
		#endregion

		#region Private Fields

		/// <summary>
		/// Default buffer poolsize.   Specifies the initial capacity of the buffers in bytes.
		/// </summary>
		private const int DEFAULT_BUFFER_POOLSIZE = 65586;        // default buffer poolsize

		/// <summary>
		/// Size of the write buffer above which writers wait for data to be read out
		/// </summary>
		private const int INTERNAL_BUFFER_OVERFLOW_SIZE = 1048576;

		/// <summary>
		/// Direction of the buffer
		/// </summary>
		private Direction mDataDirection;

		/// <summary>
		/// Memory stream holding the data written and not yet read
		/// </summary>
		private MemoryStream mWriteBuffer;

		/// <summary>
		/// Spare memory stream that takes the unread data and is swapped with the write buffer
		/// </summary>
		private MemoryStream mReadBuffer;

		/// <summary>
		/// Swap buffer
		/// </summary>
		private MemoryStream mSwapBuffer;

		/// <summary>
		/// Signalled when data is available to be read
		/// </summary>
		private ManualResetEvent mDataIsAvailable;

		/// <summary>
		/// Waits for the write buffer to be available
		/// </summary>
		private ManualResetEvent mWriteBufferAvailable;

		/// <summary>
		/// Waits until everything has been read out of read buffer
		/// </summary>
		private ManualResetEvent mReadBufferEmpty;

		/// <summary>
		/// Indicates the streaming is still is ready
		/// </summary>
		private bool mStreamStillReady = true;

		/// <summary>
		/// Any exceptions encountered
		/// </summary>
		private Exception mException = null;

		/// <summary>
		/// Buffer time out
		/// </summary>
		private int mTimeout;

		/// <summary>
		/// Preset length of data
		/// </summary>
		private long mPresetLength = 0;

		/// <summary>
		/// Total bytes written
		/// </summary>
		private long mTotalBytes = 0;

		/// <summary>
		/// Open counter, when it reaches 0 close
		/// </summary>
		private int mOpenCount = 0;

		#endregion 
		#region Constructors

        /// <summary>
        /// Create a new transfer buffer
        /// </summary>
        /// <param name="presetLength">
        /// When an input stream is known completely in advance, specifying
        /// its length using this argument, rather than leaving as zero, can
        /// make transfers more efficient.  Once the specified number of bytes
        /// has been written, reads no longer wait for more data.  When the value
        /// is zero, the buffer must be explicitly closed.
        /// </param>
        /// <param name="direction"></param>
        /// <param name="timeout"></param>
        public TransferBuffer( long presetLength, Direction direction, 
			int timeout )
		{
			InitializeBuffers();
			mPresetLength = presetLength;
			mDataDirection = direction;
			mTimeout = timeout;
		}

        /// <summary>
        /// Create a new transfer buffer without a preset length
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="timeout"></param>
        public TransferBuffer( Direction direction, int timeout ): this( 0, direction, timeout )
		{
		}

		/// <summary>
		/// Initialize buffers to default values
		/// </summary>
		private void InitializeBuffers()
		{
			mWriteBuffer = new MemoryStream( DEFAULT_BUFFER_POOLSIZE );
			mReadBuffer = new MemoryStream( DEFAULT_BUFFER_POOLSIZE );
			mSwapBuffer = null;
			mDataIsAvailable = new ManualResetEvent( false );
			mWriteBufferAvailable = new ManualResetEvent( false );
			mReadBufferEmpty = new ManualResetEvent( false );
			mStreamStillReady = true;
			mException = null;
			mTotalBytes = 0;
		}

		/// <summary>
		/// Increment the count
		/// </summary>
		public void AddReference()
		{
			lock( this )
			{
				mOpenCount ++;
			}
		}

		/// <summary>
		/// Reset the buffers and set the preset length
		/// </summary>
		/// <param name="presetLength"></param>
		public void Reinitialize( long presetLength )
		{
			// The direction, timeout and open count are kept as they are; only the buffers and the
			// preset length are reset.
			InitializeBuffers();
			mPresetLength = presetLength;
		}

		#endregion // Constructors

		#region Methods

		/// <summary>
		/// Write to the buffer
		/// </summary>
		/// <param name="buffer"></param>
		public void WriteAll(byte[] buffer)
		{
			Write2( buffer, 0, buffer.Length );
		}

		/// <summary>
		/// Read from the buffer
		/// </summary>
		/// <param name="buffer"></param>
		/// <returns></returns>
		public int ReadAll(byte[] buffer)
		{
			return Read( buffer, 0, buffer.Length );
		}

		/// <summary>
		/// Write to the buffer
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="offset"></param>
		/// <param name="count"></param>
		public void Write2(byte[] buffer, int offset, int count)
		{
			// Zero-length writes return early so they neither wake the reader nor count toward the
			// preset length.
			if( count <= 0 )
				return;

			int size;
			lock( this )
			{
				size = (int) mWriteBuffer.Length;
			}
			// check we haven't got too much in the buffer
			while( size > INTERNAL_BUFFER_OVERFLOW_SIZE )
			{
				lock( this )
				{	
					if( ! mStreamStillReady )
					{
						string exceptionString = "Writing data to closed buffer";			
						logger.Error( exceptionString );
						throw new IOException( exceptionString );
					}
				}
				// Wait until enough data has been read out.
				if( mTimeout > 0 ) 
				{
					if( ! mWriteBufferAvailable.WaitOne( mTimeout, false ) ) 
					{
						string exceptionString = "TransferBuffer write timeout (" + mTimeout + " ms)!";
						logger.Error( exceptionString );
						// Once the buffer is closed, a writer waiting here throws instead of
						// blocking for ever.
						throw new IOException( "Timed out while writing data" );	// required to send correct FTP response
					}
				}
				else
				{
					mWriteBufferAvailable.WaitOne();
				}
				lock( this )
				{
					size = (int) mWriteBuffer.Length;
				}
			}

			lock( this )
			{
				// For a Write-direction buffer, an exception set by the consumer is passed back to
				// the writer so that it stops producing data.
				if( mDataDirection == Direction.Write && mException != null )
				{
					// If the other end of the buffer has thrown an
					// exception, just rethrow it to the client stream writer.
					throw mException;
				}

				mWriteBuffer.Write( buffer, offset, count );

				mTotalBytes += count;

				mDataIsAvailable.Set();
			}
		}

		/// <summary>
		/// Read from the buffer
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="offset"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		public int Read(byte[] buffer, int offset, int count)
		{
			// If there is not enough data in the write buffer, but the stream is still
			// ready to transfer data, then wait until there is

			int bufferLen;
			lock( this )
			{
				bufferLen = (int) mWriteBuffer.Length;
			}

			// Wait for the requested count, limited to what remains of the preset
			// length, or for at least one byte when no length was preset

			int readBufferLength = (int) Math.Min( count, mPresetLength > 0 ? mPresetLength - mTotalBytes : 1 );

			while( bufferLen < readBufferLength )
			{
				lock( this )
				{
					// Once the buffer is closed, a reader returns 0 even if the buffer is empty,
					// which is how end of data is signalled.
					if( ! mStreamStillReady )
						// Important - once the source of data is closed, if the 
						// buffer has been emptied but mDataIsAvailable stays Set,
						// this while loop gets stuck at 100% CPU.  So close() must
						// Set() and this be rechecked here.
						return 0;
				}
				if( mTimeout > 0 ) 
				{
					if( ! mDataIsAvailable.WaitOne( mTimeout, false ) ) 
					{
						string exceptionString = "TransferBuffer read timeout (" + mTimeout + " ms)!";
						logger.Error( exceptionString );
						throw new IOException( "Timed out while reading data" );	// required to send correct FTP response
					}
				}
				else
				{
					mDataIsAvailable.WaitOne();
				}
				lock( this )
				{
					bufferLen = (int) mWriteBuffer.Length;
				}
			}

			lock( this )
			{
				// GetBuffer exposes the whole internal array, which can be longer than Length;
				// only the first bufferLen bytes are valid.
				byte[] rbuf = mWriteBuffer.GetBuffer();
				bufferLen = (int) mWriteBuffer.Length;

				count = Math.Min( count, bufferLen );

				// copy count bytes from the write buffer to the output buffer
				System.Buffer.BlockCopy( rbuf, 0, buffer, offset, count );
			
				// reuse the spare buffer instead of having to use GC
				mReadBuffer.SetLength( 0 );

				// copy unread portion of write buffer to the spare buffer
				if(  bufferLen - count > 0 )
					mReadBuffer.Write( rbuf, count, bufferLen - count );

				// now the roles are reversed
				mSwapBuffer = mWriteBuffer;
				mWriteBuffer = mReadBuffer;
				mReadBuffer = mSwapBuffer;

				// everything has been read out
				if( mWriteBuffer.Length == 0 )
					mDataIsAvailable.Reset();

				// Once bytes have been read out, any writer blocked by the 1 MB limit is woken so
				// it can check the size again.
				mWriteBufferAvailable.Set();
				
				return count;
			}
		}

		/// <summary>
		/// Signals to the receiver the end of the buffer has been reached
		/// </summary>
		/// <param name="ar"></param>
		public void OnAsyncComplete(IAsyncResult ar)
		{
			logger.Debug( "NotifyComplete" );
			// Release for WaitForRead; it has to be called when the reader finishes, or
			// WaitForRead times out.
			mReadBufferEmpty.Set();
		}

		/// <summary>
		/// Wait for all remaining data to be read out of the buffer
		/// </summary>
		public void WaitForRead()
		{
			Close2();

			// Wait until reader thread has finished reading the buffer,
			// if the buffer was previously written, otherwise we will not
			// get notified.
			if( ! mReadBufferEmpty.WaitOne( mTimeout > 0 ? mTimeout : System.Threading.Timeout.Infinite, false ) ) 
			{
				string exceptionString = "TransferBuffer read timeout (" + mTimeout + " ms)!";
				logger.Error( exceptionString );
				throw new IOException( "Timed out while waiting for buffer to be read" );	// required to send correct FTP response
			}
		}

		/// <summary>
		/// Tidy up the buffer
		/// </summary>
		public void Close2()
		{	
			lock( this )
			{
				// Every Close2 lowers the count, but the streams are closed only once it is
				// exactly zero. A buffer that never had AddReference called goes to -1 and its
				// streams are never closed.
				mOpenCount --;

				if( mStreamStillReady )
				{
					logger.Debug( "Close() called when open" );
					// A stored exception is thrown before the buffer is marked closed, so the
					// readers are not released and the open count has already gone down.
					if( mException != null )
						throw mException;

					mStreamStillReady = false;

					// Once close is called, only one thread is waiting
					// for reading.  If the buffer is empty at this 
					// instant, the reader thread gets stuck. The caller	
					// must call WaitForRead if
					// its counting to ensure all data got read.

					mDataIsAvailable.Set();
				}

				if( mOpenCount == 0 )
				{
					mWriteBuffer.Close();
					mReadBuffer.Close();
				}
			}
		}

		#endregion // Methods
		#region Properties

        /// <summary>
        /// Any exception encountered in the buffer
        /// </summary>
        public Exception Exception
		{
			get
			{
				Exception e;
				lock( this )
				{
					e = mException;
				}
				return e;
			}
			set
			{
				lock( this )
				{
					mException = value;
				}
			}
		}

        /// <summary>
        /// Get the length of the data in the buffer
        /// </summary>
        public long Length
		{
			get
			{
				long length;
				lock( this )
				{
					length = mWriteBuffer.Length;
				}
				return length;
			}
		}

        /// <summary>
        /// Get or set the timeout for the buffer in ms.  This represents the
		/// amount of time to wait after the last network read or write 
		/// after which to give up.
        /// </summary>
        public int Timeout
		{
			get
			{
				return mTimeout;
			}
			set
			{
				// Changing this affects only waits that start afterwards.
				mTimeout = value;
				logger.Log( Level.ALL, "TransferBuffer timeout={0}", value );
			}
		}

		#endregion // Properties
	}
}
