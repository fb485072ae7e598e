/*
 * Turns raw bytes into an SFTPMessage, and separately processes a parsed message.
 */
using EnterpriseDT.Net.Ftp.Ssh;
namespace SftpMessageProcessors;

internal interface ISftpMessageProcessor
{
	SFTPMessage ParseMessage(byte[] data);

	void ProcessMessage(SFTPMessage message);
}
