using System.ComponentModel;

namespace EnterpriseDT.Net.Ftp.Forms
{
	/// <summary>
	/// Shows the commands a connection sends and the replies it receives.
	/// </summary>
	public class FTPCommandView : FTPMessageView
	{
		private int maxLineLength = -1;

		/// <summary>
		/// Longest line shown; longer ones are cut. -1 for no limit.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(-1)]
		public int MaxLineLength
		{
			get { return maxLineLength; }
			set { maxLineLength = value; }
		}

		public override ExFTPConnection Connection
		{
			get { return base.Connection; }
			set
			{
				if (Connection == value)
					return;
				if (!DesignMode)
				{
					if (Connection != null)
					{
						Connection.CommandSent -= OnMessage;
						Connection.ReplyReceived -= OnMessage;
					}
					if (value != null)
					{
						value.CommandSent += OnMessage;
						value.ReplyReceived += OnMessage;
					}
				}
				base.Connection = value;
			}
		}

		private void OnMessage(object sender, FTPMessageEventArgs e)
		{
			string message = e.Message;
			if (maxLineLength > 0 && message.Length > maxLineLength)
				message = message.Substring(0, maxLineLength);
			PrintMessage(message);
		}
	}
}
