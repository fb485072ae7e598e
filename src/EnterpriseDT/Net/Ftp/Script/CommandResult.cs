using System.IO;
using System;
using System.Runtime.CompilerServices;



namespace EnterpriseDT.Net.Ftp.Script
{	
	/// <summary> Contains the FTP reply messages sent by the FTP server while
	/// performing the previous command.
	/// 
	/// </summary>
	public class CommandResult
	{
		
		/// <summary> The command debugging information written to the debugging stream.
		/// This debugging stream is only written to if the debug property in the
		/// <link Ftp.Script.ScriptEngine.debug>ScriptEngine</link> class is set.
		/// </summary>
		/// <returns> Debugging result of the last command.
		/// </returns>
		/// <seealso cref="Ftp.Script.ScriptEngine.debug">
		/// </seealso>
		public string Debug 
		{ 
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return debug; } 
		}
        /// <summary>
        /// Set only by the two-argument constructors; stays null for a result made with the default
        /// constructor.
        /// </summary>
        private string debug;
		
		/// <summary> The terminal output that could be returned from the last command shell execution.
		/// </summary>
		/// <returns> Terminal output of last shell execution.
		/// </returns>
		public string ShellOutput 
		{ 
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return lastShellOutput; } 
		}
        /// <summary>
        /// Null unless shell output was passed to a constructor; there is no setter.
        /// </summary>
        private string lastShellOutput;
		
		/// <summary> Controls whether the currently running shell should be exited.</summary>
        private bool forceShellExit = false;
		/// <summary>
		/// Unlike ForceScriptExit, this flag can be changed after construction.
		/// </summary>
		public bool ForceShellExit 
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get {
                return forceShellExit;
            }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set {
                forceShellExit = value;
            }
		}

		/// <summary> The text returned by the server for the last command
		/// as an array of strings
		/// 
		/// </summary>
		/// <returns> Response from the server as a list of strings.
		/// </returns>
		public string[] ServerMessageLogs 
		{ 
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return serverMessageLog; } 
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { serverMessageLog = value; }
		}
        /// <summary>
        /// Starts as an empty array, so ServerMessageLog gives an empty string before any reply is
        /// stored.
        /// </summary>
        private string[] serverMessageLog = new string[0];
		
		/// <summary> The text returned by the server for the last command
		/// as a string, rather than an array of strings. 
		/// </summary>
		/// <returns> Response from the server as a string.
		/// </returns>
		public string ServerMessageLog 
		{ 
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get 
			{
				StringWriter writer = new StringWriter();

				try 
				{
					// just concatenate server messages
					for (int i = 0; i < serverMessageLog.Length; i++)
					{
						writer.Write(serverMessageLog[i]);
						// The line break goes only between entries, never after the last: {"220
						// a", "230 b"} becomes "220 a", a newline, then "230 b".
						if( i +1 < serverMessageLog.Length)
						{
							writer.WriteLine();
						}
					}
					return writer.ToString();					
				} 
				catch ( IOException )
				{
				}
				// Reached only when an IOException was caught; callers then get null rather than
				// partial text.
				return null;
			}
		}
		
		/// <summary> The last reply from the server, unprocessed.
		/// </summary>
		/// <returns> Last reply from the server.
		/// </returns>
		public FTPReply LastFTPReply 
		{ 
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return lastFTPReply; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { lastFTPReply = value; }
		}
        private FTPReply lastFTPReply = null;
		
		/// <summary> The exception handled by the last command.
		/// </summary>
		/// <returns> Exception of the last command.
		/// </returns>
		public System.Exception LastException 
		{ 
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return lastException; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { lastException = value; }
		}
        private System.Exception lastException = null;
		
		/// <summary> Default constructor for creating an empty result.
		/// </summary>
		public CommandResult()
		{
		}
		
		/// <summary> Constructor
		/// 
		/// </summary>
		/// <param name="debug">the contents of the debugging stream.
		/// </param>
		/// <param name="shellOutput">the output from a shell.
		/// </param>
		public CommandResult(string debug, string shellOutput)
		{
			this.debug = debug;
			this.lastShellOutput = shellOutput;
		}
		
		/// <summary> Constructor
		/// 
		/// </summary>
		/// <param name="forceScriptExit">whether the currently running script should exit
		/// </param>
		/// <param name="debug">the contents of the debugging stream.
		/// </param>
		/// <param name="shellOutput">the output from a shell.
		/// </param>
		public CommandResult(bool forceScriptExit, string debug, string shellOutput) : this(debug, shellOutput)
		{
			// Runs after the chained constructor has stored debug and shell output. Only this
			// constructor sets the flag and there is no setter, so it is fixed for the object's
			// lifetime.
			this.forceScriptExit = forceScriptExit;
		}
		
		/// <summary>  Whether the script engine should exit. </summary>
		/// <returns> True if the script engine should exit; otherwise false </returns>
		public bool ForceScriptExit 
		{ 
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return forceScriptExit; }
		}

        private bool forceScriptExit = false;
	}
}
