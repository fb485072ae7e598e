using System.Collections;

namespace EnterpriseDT.Net.Ftp.Script
{
	/// <summary>
	/// Collects the server's replies while a command runs: the engine starts a log before
	/// each command and takes its lines afterwards; the open command hands the connection's
	/// ReplyReceived event to OnReplyReceived.
	/// </summary>
	internal class ReplyLogger
	{
		private ArrayList messages = null;

		internal void StartMessagesLog()
		{
			lock (this)
				messages = new ArrayList();
		}

		/// <summary>
		/// Ends the log and returns the replies received since it was started.
		/// </summary>
		internal string[] EndMessagesLog()
		{
			lock (this)
			{
				string[] result = messages == null ? new string[0] : (string[])messages.ToArray(typeof(string));
				messages = null;
				return result;
			}
		}

		internal void OnReplyReceived(object sender, FTPMessageEventArgs e)
		{
			lock (this)
			{
				if (messages != null)
					messages.Add(e.Message);
			}
		}
	}
}
