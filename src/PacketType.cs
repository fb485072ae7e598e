/// <summary>
/// The type of message within an SftpRawPacket, as the byte that leads the packet.
/// </summary>
internal enum PacketType : byte
{
}
