/*
 * Streams the server's log by polling. Adding a message or change handler starts a one-second
 * timer, and each tick calls fetch with the tick of the newest message seen, hands any new batch
 * to the message handlers and signals the change handlers. Status goes from Stopped to Starting
 * when the timer is created, then to Running once a fetch returns. Handler lists are changed under
 * channelLock and invoked outside it.
 */
using System;
using System.Threading;
using EnterpriseDT.Util.Debug;

namespace EnterpriseDT.Net.FtpServer.Admin
{
	/// <summary>
	/// The server's log as it is written: while anyone listens, new messages are fetched each
	/// second and handed to the message handlers.
	/// </summary>
	public class LogChannel
	{
		private static Logger log = Logger.GetLogger("LogChannel");

		private readonly Func<long, LogMessage[]> fetch;
		private readonly object channelLock = new object();
		private LogMessageEventHandler messageHandlers;
		private EventHandler statusHandlers;
		private EventHandler changeHandlers;
		private Timer timer;
		private long lastTicks;
		private bool empty = true;
		private LogChannelStatus status = LogChannelStatus.Stopped;

		/// <param name="fetch">Gets the messages logged after the given time (in ticks).</param>
		public LogChannel(Func<long, LogMessage[]> fetch)
		{
			this.fetch = fetch;
		}

		public LogChannelStatus Status
		{
			get { return status; }
		}

		public bool IsLoggingOn()
		{
			return status == LogChannelStatus.Running;
		}

		/// <summary>
		/// True until a message has arrived.
		/// </summary>
		public bool IsEmpty()
		{
			return empty;
		}

		public void AddStatusHandler(EventHandler handler)
		{
			lock (channelLock)
				statusHandlers += handler;
		}

		public void RemoveStatusHandler(EventHandler handler)
		{
			lock (channelLock)
				statusHandlers -= handler;
		}

		public void AddMessageHandler(LogMessageEventHandler handler)
		{
			lock (channelLock)
				messageHandlers += handler;
			Start();
		}

		public void RemoveMessageHandler(LogMessageEventHandler handler)
		{
			lock (channelLock)
			{
				messageHandlers -= handler;
				if (messageHandlers != null || changeHandlers != null || timer == null)
					return;
				timer.Dispose();
				timer = null;
			}
			SetStatus(LogChannelStatus.Stopped);
		}

		/// <summary>
		/// Starts fetching, and calls the handler whenever messages arrive.
		/// </summary>
		public void StartSendingEvents(EventHandler changed)
		{
			lock (channelLock)
				changeHandlers += changed;
			Start();
		}

		private void Start()
		{
			lock (channelLock)
			{
				if (timer != null)
					return;
				timer = new Timer(Poll, null, 0, 1000);
			}
			SetStatus(LogChannelStatus.Starting);
		}

		private void SetStatus(LogChannelStatus newStatus)
		{
			EventHandler handlers;
			lock (channelLock)
			{
				if (status == newStatus)
					return;
				status = newStatus;
				handlers = statusHandlers;
			}
			// Handlers run from the snapshot taken under the lock, after it is released, so a
			// status handler may call back into the channel.
			if (handlers != null)
				handlers(this, EventArgs.Empty);
		}

		private void Poll(object state)
		{
			// The fetch delegate doubles as the poll lock: while the previous tick is still
			// fetching, this tick is skipped rather than asking for the same range twice.
			if (!Monitor.TryEnter(fetch))
				return;
			try
			{
				LogMessage[] messages = fetch(lastTicks);
				SetStatus(LogChannelStatus.Running);
				if (messages.Length == 0)
					return;
				// The last message's timestamp becomes the next lower bound: a batch ending at
				// tick 5000 makes the next poll ask for messages after 5000. It is set before any
				// handler runs, so a handler that throws does not bring the batch back.
				lastTicks = messages[messages.Length - 1].Timestamp.Ticks;
				empty = false;
				LogMessageEventHandler handlers;
				EventHandler changed;
				lock (channelLock)
				{
					handlers = messageHandlers;
					changed = changeHandlers;
				}
				if (handlers != null)
					handlers(this, new LogMessageEventArgs(messages));
				if (changed != null)
					changed(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				log.Warn("Fetching the server's log", ex);
			}
			finally
			{
				Monitor.Exit(fetch);
			}
		}
	}
}
