/*
 * Builds and reads SFTP SSH_FXP_NAME messages, which carry a list of name entries, each made of a
 * short name, a long listing line and an attribute block. Outgoing messages come either from an
 * entry array or from a single listing line. SerializePayload lays them out through
 * SerializeEntries, using the stored encoding for the names. Incoming messages are decoded by the
 * reader constructor, which checks the entry count against the bytes left before allocating the
 * array. A separate file-attributes value can be attached with SetAttributes and read back with
 * GetAttributes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

using EnterpriseDT.Net.Ssh.Tallelio.SSHC;

namespace Sftp.Responses
{
    /// <summary>
    /// SSH_FXP_NAME message.
    /// </summary>
    internal class SftpNameMessage : EnterpriseDT.Net.Ftp.Ssh.SFTPMessage
    {
        private const byte SSH_FXP_NAME = 104;

        internal override String Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "SSH_FXP_NAME"; }
        }

        /// <summary>
        /// Handed to every entry built by the reader constructor, and changed only through
        /// SetAttributes.
        /// </summary>
        private SftpFileAttributes fileAttributes;

        private SftpNameEntry[] files;

        /// <returns>
        /// The file list parsed from this message.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SftpNameEntry[] GetEntries()
        {
            // Returns the stored array itself, so a caller that changes its elements changes this
            // message's entries.
            return files;
        }

        private System.Text.Encoding encoding;
        /// <summary> Construct a NAME message. </summary>
        /// <param name="requestID">id of the message.</param>
        /// <param name="files">files included in this message .</param>
        /// <param name="encoding">character set used on the server side</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SftpNameMessage(int requestID,
           SftpNameEntry[] files,
           System.Text.Encoding encoding)
           : base(SSH_FXP_NAME)
        {
            SetRequestId(requestID);
            this.files = files;
            this.encoding = encoding;
        }

        /// <summary> Constructs a message. </summary>
        /// <param name="requestID">id of the message.</param>
        /// <param name="longname">output of list command:-rwxrwxrwx  1 root root 415692 Jan 29 16:41 foo.exe</param>
        /// <param name="encoding">character set used on the server side</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SftpNameMessage(int requestID, String longname, System.Text.Encoding encoding)
           : base(SSH_FXP_NAME)
        {
            SetRequestId(requestID);
            // Wraps the listing line in one entry with empty attribute data and no file
            // attributes, so serialization writes an entry count of 1.
            files = new SftpNameEntry[] {
															    new SftpNameEntry(longname,
            new SftpAttributeData (),
            (SftpFileAttributes) null)
		     };
            this.encoding = encoding;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override byte[] SerializePayload()
        {
            // The entries are serialized first because the leading length field has to include
            // their size.
            byte[] tmp_data = SerializeEntries();
            SftpPacketWriter w = new SftpPacketWriter();
            // The 5 covers the type byte and the four-byte request id; for example, 40 bytes of
            // entry data give a length field of 45.
            w.WriteInt32(5 + tmp_data.Length);
            w.WriteByte(SSH_FXP_NAME);
            w.WriteInt32(GetRequestId());
            w.Write(tmp_data);
            return w.ToByteArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] SerializeEntries()
        {
            SftpPacketWriter w = new SftpPacketWriter();
            w.WriteInt32(files.Length);
            foreach(SftpNameEntry file in files)
		    {
                // Each entry is written as its short name and its long name through WriteString,
                // then its raw attribute bytes, with both names encoded in the server's character
                // set; the encoding and every entry must be non-null.
                byte[] file_data = encoding.GetBytes(file.GetFileName());
                w.WriteString(file_data);
                file_data = encoding.GetBytes(file.GetLongName());
                w.WriteString(file_data);
                w.Write(file.GetAttributeData().ToByteArray());
            }
            return w.ToByteArray();
        }

        /// <summary> Constructs a message. </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SftpNameMessage(EnterpriseDT.Net.Ssh.Tallelio.SSHC.SSHDataReader buffer,
         int length, System.Text.Encoding encoding)
            : base(SSH_FXP_NAME, length)
        {
            this.encoding = encoding;
            SetRequestId(buffer.ReadInt32());

            int cnt = buffer.ReadInt32();
            // each entry holds at least two string lengths and the attribute flags
            if (cnt < 0 || cnt > buffer.Available / 12)
            {
                // Rejects a negative count, or one larger than the bytes left could hold at 12
                // bytes per entry; for example, with 60 bytes available at most 5 entries are
                // accepted, and a count of 6 throws.
                throw new FormatException("Invalid file count in SSH_FXP_NAME: " + cnt);
            }
            files = new SftpNameEntry[cnt];
            log.Debug("SSH_FXP_NAME: requestID={0}, {1} files", GetRequestId(), cnt);
            // Stops early once the buffer is exhausted, leaving any remaining array slots null.
            for (int i = 0; i < cnt && buffer.Available > 0; i++)
            {
                string shortName = this.encoding.GetString(buffer.ReadString());
                log.Log(EnterpriseDT.Util.Debug.Level.ALL, "count={0},short={1}", i, shortName);
                string longName = this.encoding.GetString(buffer.ReadString());
                log.Log(EnterpriseDT.Util.Debug.Level.ALL, "count={0},long={1}", i, longName);
                // Each entry receives the fileAttributes field as it stands now, which is still
                // its default, because SetAttributes can only be called once construction has
                // finished.
                files[i] = new SftpNameEntry(shortName, longName, new SftpAttributeData(buffer), fileAttributes);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SftpFileAttributes GetAttributes()
        {
           return fileAttributes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetAttributes(SftpFileAttributes a)
        {
           fileAttributes = a;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            StringBuilder buffer = new StringBuilder(base.ToString());
            // Appends one line per entry after the base description, so the entry array must be
            // non-null.
            for (int i = 0; i < files.Length; i++)
            {
                buffer.Append(Environment.NewLine).Append(files[i].ToString());
            }
            return buffer.ToString();
        }
    }
}
