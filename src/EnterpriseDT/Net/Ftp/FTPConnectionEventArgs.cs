/*
 * Carries the details of a connection event: the internal constructor stores the server address,
 * port, connected flag and exception, and read-only properties return them unchanged.
 */
using System;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// Holds the data of FTPConnection connection events.
	/// </summary>
	public class FTPConnectionEventArgs : FTPEventArgs
	{
		/// <summary>
		/// Values are stored exactly as passed, with no checks, so a null address or exception
		/// stays null.
		/// </summary>
		internal FTPConnectionEventArgs(string serverAddress, int serverPort, 
			bool connected, Exception exception) 
		{
			_serverAddress	= serverAddress	;
			_serverPort		= serverPort	;
			_connected		= connected		;
			_exception		= exception		;
		}

		public string 	ServerAddress	{ get { return _serverAddress	;}}
		public int    	ServerPort		{ get { return _serverPort		;}}
		public bool	  	IsConnected		{ get { return _connected		;}}
		public Exception Exception		{ get { return _exception		;}}

		private string					_serverAddress;
		private int						_serverPort;
		private bool					_connected;
		private Exception				_exception;		
	}
}
