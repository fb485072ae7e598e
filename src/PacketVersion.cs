/// <summary>
/// What an SftpRawPacket carries; a packet read from the server is a message.
/// </summary>
internal enum PacketVersion
{
    Message
}
