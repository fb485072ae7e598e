/*
 * Builds and reads SFTP SSH_FXP_OPEN requests, each holding a path, a bit set of open flags and
 * optional attribute data. The first constructor stores values for sending. The reader constructor
 * decodes the fields in wire order. SerializePayload writes them back out, with the path encoded
 * in the given character set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

using EnterpriseDT.Net.Ssh.Tallelio.SSHC;

///
/// SSH_FXP_OPEN (File Open Request) message (data)
/// byte        type;
/// int         request id;
/// string      path (file path)
/// int         flags;
/// (SftpAttributeData)    attributes;
/// 
internal class SftpOpenMessage : EnterpriseDT.Net.Ftp.Ssh.SFTPMessage
{
    private const byte SSH_FXP_OPEN = 3;

    internal override String Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return "SSH_FXP_OPEN"; }
    }
    /// <summary>
    /// File name 
    /// </summary>
    private String absolutePath;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal String GetAbsolutePath()
    {
        return absolutePath;
    }

    /// <summary>
    /// File open flags
    /// </summary>
    internal const int ReadFlag = 0x00000001;
    /// <summary>
    /// Each flag is a distinct bit, so flags combine with OR; for example, WriteFlag | CreateFlag |
    /// TruncateFlag gives 0x1A.
    /// </summary>
    internal const int WriteFlag = 0x00000002;
    internal const int AppendFlag = 0x00000004;
    internal const int CreateFlag = 0x00000008;
    internal const int TruncateFlag = 0x00000010;
    internal const int ExclusiveFlag = 0x00000020;

    /// <summary>
    /// File open flags
    /// </summary>
    private int flags;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal int GetFlags()
    {
        return flags;
    }

    /// <summary>
    /// File attributes
    /// </summary>
    private SftpAttributeData attributes;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal SftpAttributeData GetAttributes()
    {
        return attributes;
    }

    private System.Text.Encoding encoding;
    /// <summary>
    /// This constructor creates a file open request message
    /// </summary>
    /// <param name="requestID"></param>
    /// <param name="path"></param>
    /// <param name="flags"></param>
    /// <param name="attributes"></param>
    /// <param name="encoding"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SftpOpenMessage(int requestID, String path, int flags,
     SftpAttributeData attributes, System.Text.Encoding encoding)
        : base(SSH_FXP_OPEN)
    {
        SetRequestId(requestID);
        absolutePath = path;
        this.flags = flags;
        this.attributes = attributes;
        this.encoding = encoding;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SftpOpenMessage(SSHDataReader buffer, int length, System.Text.Encoding encoding)
        : base(SSH_FXP_OPEN, length)
    {
        SetRequestId(buffer.ReadInt32());
        // The encoding has to be stored before the path is decoded, because the decode on the next
        // line reads this field.
        this.encoding = encoding;
        absolutePath = this.encoding.GetString(buffer.ReadString());
        flags = buffer.ReadInt32();
        attributes = new SftpAttributeData(buffer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override byte[] SerializePayload()
    {
        SftpPacketWriter w = new SftpPacketWriter();

        byte[] sbPath = this.encoding.GetBytes(absolutePath);

        byte[] attrData = new byte[0];
        // Null attributes are written as zero bytes rather than as an attribute block.
        if (attributes != null)
        {
            attrData = attributes.ToByteArray();
        }

        // The 9 counts the type byte, the four-byte request id and the path's four-byte length
        // prefix, and the 4 counts the flags; for example, a 5-byte path with no attributes gives
        // 18.
        w.WriteInt32(9 + sbPath.Length + 4 + attrData.Length);
        w.WriteByte(GetMessageType());
        w.WriteInt32(GetRequestId());
        w.WriteString(sbPath);
        w.WriteInt32(flags);
        w.Write(attrData);
        return w.ToByteArray();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override String ToString()
    {
        StringBuilder buffer = new StringBuilder(base.ToString());
        buffer.Append(Environment.NewLine).Append("absolutePath=").Append(absolutePath);
        buffer.Append(Environment.NewLine).Append("flags=").Append(flags);
        // A null attributes value appends nothing after the "attributes=" label.
        buffer.Append(Environment.NewLine).Append("attributes=").Append(attributes);
        return buffer.ToString();
    }
}
