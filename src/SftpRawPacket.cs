using System;
using System.Runtime.CompilerServices;

/// <summary> Represents an SFTP Packet.
/// <p>
/// All SFTP messages begin with a packet which is represented in this class.  The 
/// packet represents the length of the packet, its type, and any data it holds.
/// </p>
/// </summary>
internal class SftpRawPacket {
    /// <summary> The type of the packet. </summary>
    public PacketVersion version;

    /// <summary> The type of message within the packet. </summary>
    public PacketType type;

    /// <summary> The version of the message. </summary>
    public PacketLengthField length;

    /// <summary> The length of the payload. </summary>
    public ushort payloadLength;

    /// <summary> The content of the packet. </summary>
    public byte[] payload;

    /// <summary> Construct an empty packet. </summary>
    /// <param name="payloadType">type of the packet</param>
    /// <param name="messageType">type of the message
    /// conveyed by this packet.</param>
    /// <param name="v">version of the message
    /// conveyed by this packet.</param>
    /// <param name="msgBytes">the data accompanied to this message.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SftpRawPacket(PacketVersion payloadType,
       PacketType messageType,
       PacketLengthField v, byte[] msgBytes) {
        this.version = payloadType;
        this.type = messageType;
        this.length = v;
        if (msgBytes != null) {
            this.payload = msgBytes;
        } else {
            // A null payload becomes empty, so ToByteArray then yields just the 5-byte header.
            this.payload = new byte[0];
        }
        // The cast keeps only the low 16 bits, so the length is exact for payloads up to 65535
        // bytes.
        this.payloadLength = (ushort)this.payload.Length;
    }

    /// <summary> Construct a packet from an array. </summary>
    /// <param name="rps">an array of data received from the server.</param>
    /// <param name="sb">an integer that serves as a pointer to streamBuffer.</param>
    /// <exception cref="ArgumentNullException">when the parameter rps is null.</exception>
    /// <exception cref="ArgumentException">when the parameter rps is not properly set.</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SftpRawPacket(byte[] rps, int sb) {
        if (rps == null) {
            throw new ArgumentNullException();
        }
        // Checks only that sb indexes into rps; the header reads below use indices sb through sb +
        // 4.
        if (sb < 0 || sb >= rps.Length) {
            throw new ArgumentException();
        }
        // The version is not part of the bytes read, so a parsed packet is always a Message.
        this.version = PacketVersion.Message;
        this.type = (PacketType)rps[sb];
        this.length = new PacketLengthField(rps[sb + 1], rps[sb + 2]);
        // Big-endian 16-bit value: bytes 0x01 and 0x2C give 300.
        this.payloadLength = (System.UInt16)(rps[sb + 3] * 256 + rps[sb + 4]);
        this.payload = new byte[this.payloadLength];
        Buffer.BlockCopy(rps, sb + 5, this.payload, 0, this.payloadLength);
    }

    /// <summary> Turns this object into an array of bytes. </summary>
    /// <returns> an array of bytes. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] ToByteArray() {
        // Five header bytes: type, two length-field bytes, then the payload length high and low.
        // This is the layout the byte-array constructor reads.
        byte[] result = new byte[this.payload.Length + 5];
        result[0] = (byte)this.type;
        result[1] = this.length.HighByte;
        result[2] = this.length.LowByte;
        // Inverse of the parse: 300 splits into 1 and 44.
        result[3] = (byte)(this.payloadLength / 256);
        result[4] = (byte)(this.payloadLength % 256);
        Buffer.BlockCopy(this.payload, 0, result, 5, this.payload.Length);
        return result;
    }
}
