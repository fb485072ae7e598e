using System;
using System.Runtime.CompilerServices;
using System.Text;

using EnterpriseDT.Net.Ssh.Tallelio.SSHC;
using Sftp.Util;

/// <summary>
/// This class represents a file setstat request message of SFTP protocol.
/// </summary>
///
/// This class corresponds to SSH_FXP_FSETSTAT message.
///
/// The message format for SSH_FXP_FSETSTAT is as follows:
/// 
/// SSH_FXP_FSETSTAT
/// uint32 id
/// string handle
/// ATTRS attrs
/// 
/// @see SftpAttributeData
///


internal class SftpFSetStatMessage : EnterpriseDT.Net.Ftp.Ssh.SFTPMessage
{
    private const byte SSH_FXP_FSETSTAT = 10;

    internal override String Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return "SSH_FXP_FSETSTAT"; }
    }
    /// <summary>
    /// Handle of the file
    /// </summary>
    private byte[] handle;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal byte[] GetHandle()
    {
        return handle;
    }

    /// <summary>
    /// Attribute list
    /// </summary>
    private SftpAttributeData attributes;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal SftpAttributeData GetAttributes()
    {
        return attributes;
    }	

    /// <summary>
    /// @param	requestID	ID to put on this message.
    /// @param	handle	Handle of the file.
    /// @param	attributes	Attributes to the relevant file.
    ///
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SftpFSetStatMessage(int requestID, byte[] handle, SftpAttributeData attributes)
        : base(SSH_FXP_FSETSTAT)
    {
        SetRequestId(requestID);
        this.handle = handle;
        this.attributes = attributes;
    }		


    /// <summary>
    ///
    /// @param	buffer	Data read from the server.
    /// @param	length	Length of the packet.
    ///
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal SftpFSetStatMessage(SSHDataReader buffer, int length)
        : base(SSH_FXP_FSETSTAT, length)
    {
        // Reads id, handle and attributes in the same order SerializePayload writes them.
        SetRequestId(buffer.ReadInt32());
        handle = buffer.ReadString();
        attributes = new SftpAttributeData(buffer);
    }

    /// <summary>
    /// Returns this object as you can send it on the network.
    ///
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override byte[] SerializePayload()
    {
        SftpPacketWriter w = new SftpPacketWriter();
        byte[] attr_data = attributes.ToByteArray();
        // 4 + 1 + 4 counts the type byte, the request id and the handle's 4-byte length prefix. An
        // 8-byte handle with 20 attribute bytes gives 37.
        w.WriteInt32(4 + 1 + 4 + handle.Length + attr_data.Length);
        w.WriteByte(GetMessageType());
        w.WriteInt32(GetRequestId());
        w.WriteString(handle);
        w.Write(attr_data);
        return w.ToByteArray();
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override String ToString()
    {
        StringBuilder buffer = new StringBuilder(base.ToString());
        // The handle is opaque bytes, so it is shown as hex rather than decoded as text.
        buffer.Append(Environment.NewLine).Append("handle=").Append(SftpHelper.ToHexString(handle));
        buffer.Append(Environment.NewLine).Append("attributes=").Append(attributes.ToString());
        return buffer.ToString();
    }
}
