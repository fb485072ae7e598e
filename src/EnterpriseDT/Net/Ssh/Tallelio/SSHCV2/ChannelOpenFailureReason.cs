/*
 * Reason codes for a failed channel open, with explicit values 1 through 4.
 */
namespace EnterpriseDT.Net.Ssh.Tallelio.SSHCV2
{

internal enum ChannelOpenFailureReason
{
	SSH_OPEN_ADMINISTRATIVELY_PROHIBITED	=1,
	SSH_OPEN_CONNECT_FAILED		=2,
	SSH_OPEN_UNKNOWN_CHANNEL_TYPE	=3,
	SSH_OPEN_RESOURCE_SHORTAGE		=4
}
}
