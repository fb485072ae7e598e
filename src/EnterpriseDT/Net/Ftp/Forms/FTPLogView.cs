namespace EnterpriseDT.Net.Ftp.Forms 
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	
	using EnterpriseDT.Net.Ftp;
	using EnterpriseDT.Util.Debug;
	using System.Collections;
	using System.Text;

	/// <summary>
    /// GUI component for display of log messages arising from FTP operations.
    /// 
	/// This class is an FTPMessageListener that can be registered with
    /// an FTPControl, to receive notification of events. This class does
    /// not create a connection to an FTP server.
	/// </summary>
    /// <remarks>OBSOLETE</remarks>
    [System.Obsolete("This component is no longer supported.")]
	[DefaultProperty("Connection")]
	public class FTPLogView : FTPMessageView
	{
		/// <summary>
		/// required by Forms designer
		/// </summary>
        private System.ComponentModel.Container components = null;

        private QueuedLogAppender logAppender;
        private int maxLineLength = -1;

        /// <summary>
        /// View for log messages
        /// </summary>
        public FTPLogView() : base()
        {
            // initialise maximum length of a line
            maxLineLength = -1;

            // The appender is created only after the designer setup has run, so the view exists
            // before log output can reach it.
            InitializeComponent();

            // create a new logging appender
            logAppender = new QueuedLogAppender(this);

            // add logging appender to the logger
            Logger.AddAppender(logAppender);
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            try {
                // stop logger appending to this window
                logAppender.Close();
                Logger.RemoveAppender(logAppender);
                
                base.Dispose( disposing );
            }
            catch (Exception) {}
		}


		/// <summary>
		/// sets up the GUI using the forms designer
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FTPLogView
			// 
			this.Name = "FTPLogView";
			this.ResumeLayout(false);
		}


        #region Properties
      

        /// <summary>
        /// Logging level for this log view - all messages at or below
        /// this level will be displayed.
        /// </summary>
        [
        DefaultValue(EnterpriseDT.Util.Debug.LogLevel.Debug),
        Category("Behavior"),
        Description("Logging level - all messages at or below this level will be displayed.")
        ]
		public EnterpriseDT.Util.Debug.LogLevel LogLevel 
		{
			// The level lives in the appender, so it cannot be read or set before the constructor
			// has created it.
			get {
                return logAppender.CurrentLevel.GetLevel();
            }
			set {
                logAppender.CurrentLevel = Level.GetLevel(value);
            }
		}
        
        /// <summary>
        /// Maximum length of lines written to this log view. If the
        /// length of a line is greater than this value, the line will
        /// be truncated. Defaulted to -1, which means no limit, (and hence no 
        /// truncation).
        /// </summary>
        [
        DefaultValue(-1),
        Category("Behavior"),
        Description("Maximum length of lines (-1 means no maximum).")
        ]
		public int MaxLineLength 
		{
            get { return maxLineLength; }
			set { maxLineLength = value; }
        }
		#endregion


        /// <summary>
        /// Appender class for log messages
        /// </summary>
        class QueuedLogAppender : CustomLogLevelAppender, Appender
        {
            FTPLogView logView;
            Timer timer;
            Queue logQueue;
            Level level;

            public QueuedLogAppender(FTPLogView logView)
            {
                // initialise timer each 100ms (10 times a second)
                timer = new Timer();
                timer.Interval = 100;
                timer.Tick += new EventHandler(OnTimer);
                timer.Start();

                // initialise message queue
                logQueue = new Queue();

                // The starting level is DEBUG until the LogLevel property is set.
                level = Level.DEBUG;
                this.logView = logView;
            }

            public void Close()
            {
                timer.Stop();
                timer.Dispose();
            }

            #region Method for append messages
            public void Log(String message)
            {
                // enqueue where we will come back and write them in on our next
                // iteration
                lock(logQueue) {
                    // Truncation happens when a message is queued, so changing MaxLineLength later
                    // does not affect messages already waiting.
                    logQueue.Enqueue(LimitLineLength(message));
                }
            }
            /// <summary>
            /// Returns the message limited to the maximum length of a log line.
            /// If the message contains newlines, make sure that the length
            /// is chopped by newline.
            /// </summary>
            /// <param name="message"></param>
            /// <returns></returns>
            private String LimitLineLength(String message)
            {
                // do nothing if unlimited
                if (logView.MaxLineLength <= 0) 
                {
                    // Zero or any negative value means no limit, not only -1.
                    return message;
                }

                int curr = 0;
                StringBuilder sb = new StringBuilder();
                foreach (char c in message) 
                {
                    // Newlines are always kept and reset the count, so each line is cut
                    // separately; with MaxLineLength 3, "abcde\nxy" becomes "abc\nxy".
                    if (curr < logView.MaxLineLength || c == '\n') 
                    {
                        sb.Append(c);
                        curr ++;
                    }
                    if (c == '\n') 
                    {
                        curr = 0;
                    }
                }
                return sb.ToString();
            }

            void Appender.Log(Exception ex)
            {
                // Writes the exception and then each inner exception, with a "CAUSED BY:" line
                // between them; each entry is truncated on its own.
                while (ex != null)
                {
                    Log(ex.GetType().FullName + ": " + ex.Message
                        + "\n" + ex.StackTrace);
                    ex = ex.InnerException;
                    if (ex != null)
                    {
                        Log("CAUSED BY:");
                    }
                }
            }

            /// <summary>
            /// Handler for timer ticks - checks for pending 
            /// log messages
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void OnTimer(object sender, EventArgs e) 
            {
                // see if there are any pending logs to write
                lock(logQueue) 
                { 
                if (logQueue.Count > 0) 
                {
                    StringBuilder sb = new StringBuilder();
                    // The whole backlog goes into one PrintMessage call, with a newline after each
                    // message.
                    while (logQueue.Count > 0) 
                    {
                        // write all out together
                        sb.Append(logQueue.Dequeue().ToString() + "\n");
                    }

                    logView.PrintMessage(sb.ToString());
                }
                }
            }
            #endregion

  
            public Level CurrentLevel
            {
                get { return this.level; }
                set { this.level = value; }
            }
        }
	}
}
