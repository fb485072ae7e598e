namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// How many connections concurrent transfers may open to the server, and how they behave;
	/// ConcurrentTransferSettings reads and writes these.
	/// </summary>
	public class ConnectionPoolSettings
	{
		private bool enabled;
		private PoolMode poolMode = PoolMode.Automatic;
		private int maxConnections = 3;
		private bool autoRequeue = true;
		private bool fallBackToMainConnection = true;

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public PoolMode PoolMode
		{
			get { return poolMode; }
			set { poolMode = value; }
		}

		public int MaxConnections
		{
			get { return maxConnections; }
			set { maxConnections = value; }
		}

		public bool AutoRequeue
		{
			get { return autoRequeue; }
			set { autoRequeue = value; }
		}

		public bool FallBackToMainConnection
		{
			get { return fallBackToMainConnection; }
			set { fallBackToMainConnection = value; }
		}
	}
}
