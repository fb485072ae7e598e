/// <summary>
/// The two-byte field that follows the type byte of an SftpRawPacket, high byte first.
/// </summary>
internal struct PacketLengthField
{
    public byte HighByte;
    public byte LowByte;

    public PacketLengthField(byte highByte, byte lowByte)
    {
        HighByte = highByte;
        LowByte = lowByte;
    }
}
