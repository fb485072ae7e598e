using System;
using System.Threading;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// An operation run asynchronously by a connection (the IAsyncResult of its Begin methods):
	/// it runs on the connection's task thread, one task after the other.
	/// </summary>
	public class FTPTask : IAsyncResult
	{
		private static int lastTaskID;

		private readonly int taskID = Interlocked.Increment(ref lastTaskID);
		private readonly MethodIdentifier methodIdentifier;
		private readonly ExFTPConnection connection;
		private readonly AsyncCallback callback;
		private readonly object state;
		private readonly object[] arguments;
		private readonly ManualResetEvent waitHandle = new ManualResetEvent(false);
		private object returnValue;
		private Exception exception;
		private volatile bool completed;
		private volatile bool cancelled;

		internal FTPTask(ExFTPConnection connection, MethodIdentifier methodIdentifier, AsyncCallback callback,
			object state, object[] arguments)
		{
			this.connection = connection;
			this.methodIdentifier = methodIdentifier;
			this.callback = callback;
			this.state = state;
			this.arguments = arguments;
		}

		public int TaskID
		{
			get { return taskID; }
		}

		public MethodIdentifier MethodIdentifier
		{
			get { return methodIdentifier; }
		}

		internal ExFTPConnection Connection
		{
			get { return connection; }
		}

		internal object[] Arguments
		{
			get { return arguments; }
		}

		public object ReturnValue
		{
			get { return returnValue; }
		}

		/// <summary>
		/// The exception the operation threw; null when it succeeded.
		/// </summary>
		public Exception Exception
		{
			get { return exception; }
		}

		public bool IsCancelled
		{
			get { return cancelled; }
		}

		public WaitHandle AsynchronousWaitHandle
		{
			get { return waitHandle; }
		}

		public object AsyncState
		{
			get { return state; }
		}

		public WaitHandle AsyncWaitHandle
		{
			get { return waitHandle; }
		}

		public bool CompletedSynchronously
		{
			get { return false; }
		}

		public bool IsCompleted
		{
			get { return completed; }
		}

		internal void Cancel()
		{
			cancelled = true;
		}

		internal void Complete(object returnValue, Exception exception)
		{
			this.returnValue = returnValue;
			this.exception = exception;
			completed = true;
			waitHandle.Set();
			if (callback != null)
				callback(this);
		}
	}

	/// <summary>
	/// Relays the events of one connection to another.
	/// </summary>
	internal interface IEventAggregator
	{
		void Attach(ExFTPConnection source);

		void Detach(ExFTPConnection source);
	}
}
