using System;
using System.Collections;
using Logger = EnterpriseDT.Util.Debug.Logger;
using Level = EnterpriseDT.Util.Debug.Level;

namespace EnterpriseDT.Net.Ftp.Script
{
	/// <summary>
	///  A structure encapsulation of the result of a script execution (this is
	/// updated during processing)
	/// </summary>
	public class ScriptResult
	{
		//
		// Private
		//
		private FTPReply		lastFTPReply;
		/// <summary>
		/// Server replies, kept in the order AddServerMessage received them.
		/// </summary>
		private ArrayList		serverMessageLog;
		private Exception		lastException;
		private bool			forceScriptExit;

		/// <summary>
		/// Default constructor
		/// </summary>
		public ScriptResult()
		{
			NewServerMessageLog();
		}

		private void NewServerMessageLog()
		{
			// 50 is only the starting capacity. The list grows as more replies are added.
			serverMessageLog = new ArrayList (50);
		}

		/// <summary>
		/// After completion, provides the last reply received from the server
		/// </summary>
		public FTPReply LastFTPReply 
		{
			get	{ return lastFTPReply; }
			set { lastFTPReply = value; }
		}

		/// <summary>
		/// After completion, provides all of the replies received from the
		/// server as a string array
		/// </summary>
		public string[] ServerMessageLog 
		{
			get 
			{
				// Builds a new array on each call, so changes to the returned array do not reach
				// the log.
				return (string []) serverMessageLog.ToArray(typeof(string));
			}
		}

		/// <summary>
		/// Any exception thrown during execution
		/// </summary>
		public Exception LastException
		{
			get { return lastException; }
			set	{ lastException = value; }
		}

		/// <summary>
		/// Whether to terminate execution of the script early
		/// </summary>
		public bool ForceScriptExit
		{
			get	{ return forceScriptExit; }
			set	{ forceScriptExit = value; }
		}

		internal void AddServerMessage(string msg)
		{
			serverMessageLog.Add(msg);
		}
	}
}
