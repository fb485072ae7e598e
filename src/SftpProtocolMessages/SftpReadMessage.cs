using System;
using EnterpriseDT.Net.Ftp.Ssh;
using System.Text;
using EnterpriseDT.Util;
using EnterpriseDT.Util.Debug;
using SftpEncoding;

namespace SftpProtocolMessages
{	
	/// <summary>
	/// Reads data from a file on the server.
	/// </summary>
	
	class SftpReadMessage : SFTPMessage
	{
		private byte [] handle;

		private long offset;

		private int length;
	
		/// <summary>Get the number of bytes requested by this read</summary>
		
		override internal int Length
		{
			get 
			{ 
				return length;
			}
		}

		/// <summary>A human readable name for this message type</summary>
		
		override internal string Name
		{
			get { return "SSH_FXP_READ"; }
		}

		/// <summary>
        /// Get the identifier opaque handle value
        /// </summary>
        
        internal byte [] FileHandle
        {
            get { return handle; }
        }
	
		/// <summary>
		/// Get the byte offset within the file to read data from
		/// </summary>		
		
		internal long Offset
		{
			get { return offset; }
		}


		/// <summary>
        /// Create an instance of this SFTP message
        /// </summary>        
		
		public SftpReadMessage(int id, byte [] handle, long offset, int len) : base(SFTPMessage.SSH_FXP_READ)	
		{			
			this.ID(id);
			this.handle = handle;
			this.offset = offset;
			this.length = len;
		}
		

		/// <summary>
        /// Construct the message from a network reader
        /// </summary>
        
		internal SftpReadMessage (EnterpriseDT.Net.Ssh.Tallelio.SSHC.SSHDataReader reader, int length) : base(SSH_FXP_READ, length)
		{
			// Get message ID
			this.ID(reader.ReadInt32());

			// Get handle value
			handle = reader.ReadString();

			// Get offset
			offset = reader.ReadInt64();

			// Get length
			this.length = reader.ReadInt32(); 
		}
		

		/// <summary>Convert to network byte array</summary>
		
		internal override byte [] Serialize()
		{
			using (SftpPacketWriter writer = new SftpPacketWriter())
			{	
				// The length counts type(1) + id(4) + handle length(4) + handle + offset(8) +
				// length(4), but not the prefix itself. A 4-byte handle gives 9 + 4 + 8 + 4 = 25.
				// The fields are written in the same order the reader constructor reads them.
				writer.WriteInt32(9 + handle.Length + 8 + 4);

				writer.WriteByte(MessageType());

				writer.WriteInt32(ID());
			
				writer.WriteString(handle);

				writer.WriteInt64(offset);

				writer.WriteInt32(length);
				
				return writer.ToArray();
			}		
        }
		
		public override string ToString()
		{		
			StringBuilder sb = new StringBuilder(base.ToString());		

			// The opaque handle bytes are rendered as text only for logging.
			sb.Append(Environment.NewLine).Append("handle=").Append(ByteConverter.ToText(handle));			
			sb.Append(",offset=").Append(offset).Append(",len=").Append(length);
			
			return sb.ToString();
		}
	}
}
