/*
 * States of a debug test: Ready, Pending, Running, then Pass, Fail or Interrupted.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{

	public enum TestStatus
	{
		Ready,
		Pending,
		Running,
		Pass,
		Fail,
		Interrupted
	}
}
