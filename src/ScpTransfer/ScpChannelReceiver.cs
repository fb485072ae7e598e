using System;
using EnterpriseDT.Net.Ftp.Ssh;
using EnterpriseDT.Util.Debug;
using BufferedSinks;

namespace ScpTransfer {
	/// <summary>
	/// A channel receiver for SCP that processes incoming data
	/// </summary>
	
	class ScpChannelReceiver : IBufferedSink
	{

		private static Logger log = Logger.GetLogger ("SCPChannelReceiver");

		SFTPMessageProcessor processor;

		/// <summary>
		/// eof is written by SetEof and read by EofReceived under the same lock.
		/// </summary>
		bool eof;

		SSHConnection conn;


		/// <summary>
		/// Create a new instance of this receiver
		/// </summary>
		/// <param name="conn">The connection to the SSH server</param>

		public ScpChannelReceiver (SSHConnection conn) : base ()
		{
			this.conn = conn;
		}

		/// <summary>The processor that is fed with the channel data</summary>

		internal SFTPMessageProcessor Channel
		{
			get { return processor; }
			set { processor = value; }
		}

		/// <summary>Return the channel type</summary>

		public string GetName
		{
			get { return "SCP"; }
		}

		/// <summary>Process data</summary>

		public void WriteBytes(byte[] buffer, int offset, int len)
		{
			log.Debug("OnData(len=" + len + ")");

			// Data that arrives before Channel is set, or after Flush, is dropped with a warning.
			if (processor != null)
				processor.EnqueueData (buffer, offset, len);
			else
				log.Warn("Null buffer!");
		}

		/// <summary>
		/// Has the server sent EOF?
		/// </summary>
		
		internal bool EofReceived
		{
			get
			{
				lock (this) {
					// A closed connection throws even when EOF has already been recorded.
					if (conn.ConnectionClosed)
						throw new SFTPException ("Connection closed unexpectedly");
					else
						return eof;
				}
			}
		}

		/// <summary>
		/// The channel has been closed by the server (used internally)
		/// </summary>
		
		public void Flush()
		{
			log.Debug ("Channel closed");
			if (processor != null) {
				processor.Close ();
				// The processor is cleared after Close, so it is closed only once and later data
				// is dropped.
				processor = null;
			}
		}

		/// <summary>
		/// The server has EOF'ed the channel (used internally)
		/// </summary>
		
		public void Reset()
		{
			log.Debug ("Channel EOF");
		}

		/// <summary>
		/// We have received extended data (used internally)
		/// </summary>
		
		public void WriteBlock(int type, byte[] data)
		{
			log.Debug ("Extended data received");
		}


		/// <summary>
		/// Sets the flag reported by EofReceived
		/// </summary>
		
		public void SetEof()
		{
			lock (this) {
				eof = true;
			}
		}

		/// <summary>
		/// Callback if a channel error occurs
		/// </summary>
		public void LogError(System.Exception ex, string msg)
		{
			log.Error ("Received channel error: " +  msg);
			// The error is passed to the processor, or only logged if there is none.
			if (processor != null)
				processor.Exception = ex;
		}

		/// <summary>
		/// Not used by SCP
		/// </summary>
		public void WriteFrame (byte packetType, byte[] data, int off, int len)
		{
			// Not used
		}		
	}
}
