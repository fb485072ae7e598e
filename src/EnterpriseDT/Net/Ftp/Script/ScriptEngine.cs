using System;
using System.Threading;
using System.Collections;
using System.IO;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Util.Debug;
using App.Scripting;
using FtpScriptCommands;

namespace EnterpriseDT.Net.Ftp.Script
{
	
	/// <summary>
	/// Provides the main logic for a text driven FTP session.
	/// This class can be used directly by any application that
	/// needs to provide a telnet like interface for ftp.<P>
	///
	/// There are currently over 50 standard commands available.
	/// To use the available commands create a new ScriptEngine, then set
	/// the login information: user, password, and host.<P>
	///
	/// To create your own command, simply subclass the ScriptCommand
	/// class and add it to the ScriptEngine's CommandMap.
	/// </summary>
	public class ScriptEngine
	{
		/// <summary>
		/// Prefix that marks a variable in a command
		/// </summary>
		internal const char VariablePrefix = '$';

		/// <summary>
		/// A mapping of commands to command implementations
		/// </summary>
		public Hashtable CommandMap
		{
			get{ return commandMap; }
		}
				
		/// <summary>
		/// Variables map
		/// </summary>
		public Hashtable VariablesMap
		{
			get{ return variablesMap; }
		}
		
		/// <summary>
		/// A mapping of command names to their implementing classes
		/// </summary>
		private Hashtable commandMap = null;	
		
		/// <summary>
		/// A mapping of variable names to their variable objects
		/// </summary>
		private Hashtable variablesMap = new Hashtable();
		
		/// <summary>
		/// The FTP Connection used by all commands (can be null)
		/// </summary>
		private ExFTPConnection ftp = null;
		
		/// <summary>
		/// User name for FTP login
		/// </summary>
		private string user = null;
		
		/// <summary>
		/// Password for FTP login
		/// </summary>
		private string password = null;
		
		/// <summary>
		/// If true, echo commands to the console
		/// </summary>
		private bool echoCommand	= true;
		
		/// <summary>
		/// Path to known_hosts file (can be null)
		/// </summary>
		private string knownHosts = null;

		/// <summary>
		/// Public key of server (can be null)
		/// </summary>
		private string serverPublicKey = null;
		
		/// <summary>
		/// Path to client private key (can be null)
		/// </summary>
		private string clientPrivateKey = null;
		
		/// <summary>
		/// The passphrase of the client private key (can be null)
		/// </summary>
		private string clientPrivateKeyPass = "";
		
		/// <summary>
		/// The control and data port to use
		/// </summary>
		private int port;
		
		/// <summary>
		/// Low port in active port range
		/// </summary>
		private int activeLowPort;
		
		/// <summary>
		/// High port in active port range
		/// </summary>
		private int activeHighPort;
		
		/// <summary>
		/// The timeout for the session
		/// </summary>
		private int timeout = 60;
		
		/// <summary>
		/// The name of the log file
		/// </summary>
		private string logFile	= null;
		
		/// <summary>
		/// The log level
		/// </summary>
		private EnterpriseDT.Util.Debug.Level logLevel = EnterpriseDT.Util.Debug.Level.ALL;
		
		/// <summary>
		/// If true display progress messages for all commands
		/// </summary>
		private bool debug = true;

		/// <summary>
		/// Default logger instance
		/// </summary>
		private static Logger log = Logger.GetLogger("ScriptEngine");

		/// <summary>
		/// The date format to use to record time stamps
		/// </summary>
		static readonly string RECORD_TIMESTAMP_FORMAT = "d MMM yyyy HH:mm:ss";

		/// <summary>
		/// The FTP file transfer mode. FTP is default.
		/// </summary>
		private FileTransferProtocol protocol = FileTransferProtocol.FTP;
		
		/// <summary>
		/// The FTP passive connect mode ie. PASV or PORT connect mode.
		/// </summary>
		private FTPConnectMode connectMode = FTPConnectMode.PASV;

		/// <summary>
		/// Field remoteHost
		/// </summary>
		private string remoteHost	= null;
		
		/// <summary>
		/// Custom variable of the 'set' command
		/// </summary>
		private SetCommand setCommand = null;
		
		/// <summary>
		/// Field recordFile
		/// </summary>
		private string recordFile = null;
		
		/// <summary>
		/// Field recordBufferWriter
		/// </summary>
		private StreamWriter recordBufferWriter = null;

		/// <summary>
		/// Field clientCertificate
		/// </summary>
		private string clientCertificate;
	
		/// <summary>
		/// Field clientPassphrase
		/// </summary>
		private string clientPassphrase;
	
		/// <summary>
		/// Field serverValidation
		/// </summary>
		private bool serverValidation = false;
	
		/// <summary>
		/// Field commonName
		/// </summary>
		private string commonName;
	
		/// <summary>
		/// Field ignoreCommonName
		/// </summary>
		private bool ignoreCommonName = false;


		/// <summary>
		/// Logger of the server replies
		/// </summary>
		private ReplyLogger serverMessageLogger = null;

		/// <summary>
		/// Field localDir
		/// </summary>
		private string localDir = null;

		/// <summary>
		/// Initialize all variables
		/// </summary>
		private void Init()
		{
			// Both maps are rebuilt here, so calling Init again drops all registered custom
			// commands and all script variables.
			commandMap = new Hashtable();
			variablesMap = new Hashtable();
			
			serverMessageLogger = new ReplyLogger();
			
			// license
			commandMap["license"]	= new LicenseCommand();
			commandMap["licence"]	= new LicenseCommand();
			commandMap["lic"]		= new LicenseCommand();
			
			// Session control
			commandMap["record"]	= new RecordCommand();
			commandMap["stop"]		= new RecordCommand();
			commandMap["comment"]	= new CommentCommand();
			
			// Print help text
			commandMap["help"]		= new HelpCommand();
			
			// Echo a message
			commandMap["echo"]		= new EchoCommand();
			commandMap["print"]		= new EchoCommand();
			commandMap["debug"]		= new DebugCommand();
			
			// Commands supported by all FTP clients
			commandMap["cd"]		= new ChangeDirectoryCommand();
			commandMap["cdup"]		= new ChangeDirectoryUpCommand();
			commandMap["pwd"]		= new PrintWorkingDirectoryCommand();
			commandMap["dir"]		= new ListDirectoryCommand();
			commandMap["ls"]		= new ListDirectoryCommand();
			
			// The set command is kept in a field as well as in the map because RunCommand sends
			// bare "name=value" lines to it directly, even if "set" is later removed from the map.
			setCommand = new SetCommand();
	
			commandMap["set"]		= setCommand;
			
			commandMap["open"]		= new OpenConnectionCommand();
			commandMap["connect"]	= new OpenConnectionCommand();
			commandMap["binary"]	= new BinaryModeCommand();
			commandMap["bin"]		= new BinaryModeCommand();
			commandMap["ascii"]		= new AsciiModeCommand();
			commandMap["asc"]		= new AsciiModeCommand();
			commandMap["get"]		= new GetFileCommand();
			commandMap["put"]		= new PutFileCommand();
			commandMap["append"]	= new PutFileCommand();
			commandMap["mget"]		= new MultiGetFileCommand();
			commandMap["mput"]		= new MultiPutFileCommand();
			commandMap["delete"]	= new DeleteFileCommand();
			commandMap["del"]		= new DeleteFileCommand();
			commandMap["ldelete"]	= new LocalDeleteFileCommand();
			commandMap["ldel"]		= new LocalDeleteFileCommand();
			commandMap["mdel"]		= new MultiDeleteFileCommand();
			commandMap["mdelete"]	= new MultiDeleteFileCommand();
			commandMap["rename"]	= new RenameFileCommand();
			commandMap["ren"]		= new RenameFileCommand();
			commandMap["lrename"]	= new LocalRenameFileCommand();
			commandMap["lren"]		= new LocalRenameFileCommand();
			commandMap["quit"]		= new QuitCommand();
			commandMap["bye"]		= new QuitCommand();
			commandMap["close"]		= new QuitCommand();
			commandMap["exit"]		= new QuitCommand();	
			commandMap["disconnect"]= new QuitCommand();	
			commandMap["mkdir"]		= new MakeDirectoryCommand();	
			commandMap["rmdir"]		= new RemoveDirectoryCommand();	
			commandMap["auth"]		= new AuthCommand();	
			commandMap["prot"]		= new ProtectionLevelCommand();	
			commandMap["protect"]	= new ProtectionLevelCommand();	
			commandMap["clear"]		= new ProtectionLevelCommand();	
			commandMap["private"]	= new ProtectionLevelCommand();	
			commandMap["ccc"]		= new ClearCommandChannelCommand();	
			commandMap["version"]	= new VersionCommand();	
			commandMap["ver"]		= new VersionCommand();
			commandMap["quote"]		= new QuoteCommand();
			commandMap["site"]		= new SiteCommand();
						
			// The logger level is global, so constructing an engine resets the level for every
			// logger in the process to this engine's level.
			Logger.CurrentLevel = this.logLevel;
		}
		
		/// <summary>
		/// Returns whether the engine is supported
		/// </summary>
		internal bool IsSupported()
		{
			return true;
		}
		
		/// <summary>
		/// Get the echo commands mode
		/// </summary>
		/// <returns>Returns if command is echoed or not</returns>
		public bool EchoCommand
		{
			get{ return echoCommand; }
			set{ echoCommand = value; }
		}
		
		/// <summary>
		/// Get the path to the known hosts file (can be null)
		/// </summary>
		/// <returns>Returns the path to the known_hosts file</returns>
		public string KnownHosts
		{
			get{ return knownHosts; }
			set{ knownHosts = value; }
		}
		
		/// <summary>
		/// Get the server's public key (can be null)
		/// </summary>
		/// <returns>Returns the server's public key</returns>
		public string ServerPublicKey
		{
			get{ return serverPublicKey; }
			set{ serverPublicKey = value; }
		}
		
		/// <summary>
		/// Get the client's private key file (can be null)
		/// </summary>
		/// <returns>Returns the path to the client private key</returns>
		public string ClientPrivateKey
		{
			get{ return clientPrivateKey; }
			set{ clientPrivateKey = value; }
		}
		
		/// <summary>
		/// Get the client private key passphrase (can be null)
		/// </summary>
		/// <returns>Returns the client private key password</returns>
		public string ClientPrivateKeyPass
		{
			get{ return clientPrivateKeyPass; }
			set{ clientPrivateKeyPass = value; }
		}
		
		/// <summary>
		/// Returns if a file is being recorded
		/// </summary>
		/// <returns>Returns true if a recording file is open</returns>
		public bool Recording
		{
			get{ return recordBufferWriter != null; }
		}
		
		/// <summary>
		/// Gets the file to record to/playback from.
		/// </summary>
		/// <returns>Returns the file to record to/playback from.</returns>
		public string RecordFile
		{
			get{ return recordFile; }
			set{ recordFile = value; }
		}
		
		/// <summary>
		/// Exposes the passive connectmode setting.
		/// Defaults to FTPConnectMode.PASV
		/// </summary>
		public FTPConnectMode ConnectMode
		{
			get
			{ 
				return connectMode; 
			}
			
			set
			{ 
				log.Debug("Setting connectmode=" + value );
				this.connectMode = value; 
			}
		}
		
		/// <summary>
		/// Exposes the localdir setting.
		/// </summary>
		public string LocalDir
		{
			get
			{ 
				return localDir; 
			}
			
			set
			{ 
				this.localDir = value; 
			}
		}
		
		
		/// <summary>
		/// Return the logger of the server replies
		/// </summary>
		internal ReplyLogger GetReplyLogger()
		{
			return this.serverMessageLogger;
		}
		
		/// <summary>
		/// Flag to turn on/off debug progress messages
		/// </summary>
		public bool Debug
		{
			get
			{
				return debug;
			}
			
			set
			{
				debug = value;
			}
		}
		
		/// <summary>
		/// Get/Set the internal FTP connection object used to communicate with the
		/// FTP server. Property is not intended to be modified by user code, it is exposed
		/// to support the script commands
		/// </summary>
		public virtual ExFTPConnection Ftp
		{
			get
			{
				return ftp;
			}
			
			set
			{
				this.ftp = value;
			}
		}
		
		
		/// <summary>
		/// Set the log file to use
		/// </summary>
		/// <param name="logFile">The logfile to log to</param>
		public virtual string LogFile
		{
			get { return logFile; }
			set 
			{ 
				this.logFile = value;
				// Setting a log file removes every other appender, so output goes only to the new
				// file from then on.
				Logger.ClearAppenders();
				Logger.AddAppender( new FileAppender(value));
			}
		}
		
		/// <summary>
		/// Set the log level
		/// </summary>
		/// <param name="level">The log with level</param>
		public virtual EnterpriseDT.Util.Debug.Level LogLevel
		{
			get { return logLevel; }
			set
			{
				logLevel = value;
				// The level is applied to the global logger state, not just to this engine.
				Logger.CurrentLevel = value;
			}
		}
		
		/// <summary>
		/// Set the password to use when connecting
		/// </summary>
		/// <param name="password">The FTP password to use</param>
		public virtual string Password
		{
			get { return password; }
			set { password = value; }
		}

		/// <summary>
		/// Field ClientCertificate
		/// </summary>
		public virtual string ClientCertificate
		{
			get { return clientCertificate; }
			set { clientCertificate = value;  }
		}
		
		/// <summary>
		/// Field ClientPassphrase
		/// </summary>
		public virtual string ClientPassphrase
		{
			get { return clientPassphrase; }
			set { clientPassphrase = value;  }
		}
		
		/// <summary>
		/// Field ServerValidation
		/// </summary>
		public bool ServerValidation
		{
			get { return serverValidation; }
			set { serverValidation = value;  }
		}
		
		/// <summary>
		/// Field CommonName
		/// </summary>
		public string CommonName
		{
			get { return commonName; }
			set { commonName = value;  }
		}

		/// <summary>
		/// Field IgnoreCommonName
		/// </summary>
		public virtual bool IgnoreCommonName 
		{
			get { return ignoreCommonName; }
			set { ignoreCommonName = value; }
		}
	
		
		/// <summary>
		/// Sets the port to use for both the control and data ports
		/// </summary>
		/// <param name="port">Port to use</param>
		public virtual int Port
		{
			get {return port;}
			
			set
			{
				this.port = value;
				log.Debug("Setting port = " + value);
			}
		}
		
		/// <summary>
		/// Gets the low port value of the local TCP port range
		/// </summary>
		/// <returns>The low TCP port value</returns>
		public virtual int ActiveLowPort
		{
			get {return this.activeLowPort; }
		}
		
		/// <summary>
		/// Gets the high port value of the local TCP port range
		/// </summary>
		/// <returns>The high TCP port value</returns>
		public virtual int ActiveHighPort
		{
			get{ return this.activeHighPort; }
		}
		
		/// <summary>
		/// Sets the file transfer protocol.
		/// </summary>
		/// <returns>The file transfer protocol</returns>
		public FileTransferProtocol Protocol
		{
			get { return protocol; }
			set { protocol = value; }
		}
		
		/// <summary>
		/// Set the FTP host to connect the host
		/// </summary>
		/// <param name="host"></param>
		public string RemoteHost
		{
			get { return remoteHost; }
			set { this.remoteHost = value; }
		}

		/// <summary>
		/// Get/Set the default timeout
		/// </summary>
		public int Timeout
		{
			get { return timeout; }
			set { this.timeout = value; }
		}
		
		/// <summary>
		/// Sets the user to connect with
		/// </summary>
		public string User
		{
			get { return user; }
			set	{ this.user = value; }
		}
		

		/// <summary>
		/// Default constructor
		/// </summary>
		public ScriptEngine()
		{
			// These repeat the field initializers so both constructors leave the same defaults
			// before Init runs.
			timeout = 60;
			ignoreCommonName = false;
			clientPrivateKeyPass = "";
				
			Init();
			
			/* Initially set local dir to the current directory */
			localDir = new FileInfo(".").FullName;
		}
		
		/// <summary>
		/// Connect with login
		/// </summary>
		public ScriptEngine(string user, string password)
		{
			timeout = 60;
			ignoreCommonName = false;
			clientPrivateKeyPass = "";
					
			Init();
			
					/* Initially set local dir to the current directory */
			localDir = new FileInfo(".").FullName;

			this.user = user;
			this.password = password;			
		}
		
		/// <summary>
		/// Run a single command
		/// </summary>
		/// <param name="command">The command to run</param>
		/// <returns>Returns the result of the command run</returns>
		public CommandResult RunCommand(string command)
		{
			// Trim full command
			command = command.Trim();
			if(command.Length == 0){
				return null;
			}
			
			// Find command and arguments
			int i = command.IndexOf(' ');
			// Arguments default to empty, not null, so commands always receive a string; a line
			// such as "pwd" with no space keeps the whole line as the name.
			string commandArgs = "";
			string commandName = command;
			// The test is greater than zero, not zero or more, but after the Trim above a space
			// can never be at index 0, so both behave the same here.
			if (i > 0)
			{
				commandName = commandName.Substring(0,i);
				commandArgs = command.Substring(i+1).Trim();
			}
			
			// Strip off whitespace and find command
			commandName	= commandName.ToLower().Trim();
			// Lookup is case-insensitive only because the name was lower-cased above, so every key
			// in commandMap must be registered in lower case or it can never be matched.
			ScriptCommand sCmd = (ScriptCommand) commandMap[commandName];
			if(null == sCmd){
				// A line with no known command word but an '=' after its first character is
				// treated as an assignment and handed to the set command with the whole untrimmed
				// line as its arguments, e.g. "host=example" runs set with "host=example".
				if(command.IndexOf('=')>0){
					sCmd = setCommand;
					commandName = "set";
					commandArgs = command;	
				} else {
					// can't interpret command
					string msg = "Cannot interpret command '" +  command + "'";
					log.Error(msg);
					return new CommandResult(true, msg, msg);
				}
			}
									
			// Log command to file if file is open
			if(null != recordBufferWriter && sCmd.Recordable) {
				try{
					recordBufferWriter.Write(command);
					recordBufferWriter.WriteLine();
				}catch(IOException ioe) {
					log.Error("Failed to write command to record file", ioe);
				}
			}
			
			// If the connection does not exist
			// and the command needs it then return an error			
			if( (null==ftp || !ftp.IsConnected) && sCmd.MustBeConnected){
				string msg = "Cannot execute command - not connected";
				return new CommandResult(true, msg, msg);
			}
			
			// run the command
			CommandResult result = null;		
			try{
				// Server replies are collected between StartMessagesLog and EndMessagesLog; every
				// exit path below must call EndMessagesLog so the reply logger is not left
				// collecting into the next command.
				this.GetReplyLogger().StartMessagesLog();
				result = sCmd.Execute(this, ftp, commandName, commandArgs);
				result.ServerMessageLogs = this.GetReplyLogger().EndMessagesLog();
				
            // catch any exceptions that get thrown
			}catch(IOException ioe){
				log.Error("Command failed:" + command, ioe);
				string msg = "Command '" + command + "' failed - disconnected";
				if(null != ftp && ftp.IsConnected){
					try{
						ftp.Close(true);
					}catch(Exception e){
						log.Error("Close(true) failed", e);
					}
				}
				result = new CommandResult(true, msg, msg);
				result.LastException = ioe;
				result.ServerMessageLogs = this.GetReplyLogger().EndMessagesLog();
			}catch(Exception e){
				log.Error("Command failed:" + command, e );
				string msg = "Command failed: " + command + " : " + e.Message;
				result = new CommandResult(true, msg, msg);
				result.LastException = e;
				result.ServerMessageLogs = this.GetReplyLogger().EndMessagesLog();
			}finally {
				if(null != ftp){
					if(ftp.Protocol == FileTransferProtocol.FTP || ftp.Protocol == FileTransferProtocol.FTPSExplicit || ftp.Protocol == FileTransferProtocol.FTPSImplicit){
						if(null != result)
							result.LastFTPReply = ftp.LastValidReply;
					}
				}
			}
			return result;
		}
			
		/// <summary>
		/// Quit the connection to the FTP server (if it still exists)
		/// </summary>
		public void Quit()
		{
			if(null != ftp && ftp.IsConnected){
				try{
					ftp.Close();
				}catch(Exception ex){
					log.Error("Failed to quit", ex);
				}
				if(debug){
					Console.WriteLine("Connection closed");
				}
			}
		}
		
		/// <summary>
		/// Execute the script. At the end of the script the connection will be severed
		/// unless the script file contained instructions to the contrary.
		/// </summary>
		/// <param name="scriptPath">The path to the script</param>
		/// <returns>Returns the result of the script execution process</returns>
		public virtual ScriptResult ExecuteScript(string scriptPath)
		{
			return ExecuteScript(scriptPath, true);
		}
		
		/// <summary>
		/// Execute the script.
		/// </summary>
		/// <param name="scriptPath">The path to the script</param>
		/// <param name="exitAtEnd">Flag that if true the connection is severed
		/// at the end of this method</param>
		/// <returns>Returns the result of the script execution process</returns>
		public virtual ScriptResult ExecuteScript(string scriptPath, bool exitAtEnd)
		{
			log.Info("ExecuteScript(" + scriptPath + "," + exitAtEnd + ")");
			StreamReader scriptReader = null;
			try{
				// The script is read in full and the reader closed before any command runs, so the
				// file can be changed by the script without affecting this run.
				scriptReader = new StreamReader(scriptPath);
				return ExecuteScript(scriptReader, exitAtEnd);
			}catch(IOException ioe){
				log.Error(ioe.Message, ioe);
				Console.WriteLine("Failed to read script file " + scriptPath + " (" + ioe.Message + ")");
				// A read failure returns null rather than a ScriptResult, so callers must check
				// for null here, unlike the StreamReader overload.
				return null;
			}finally{
				try{
					if(null != scriptReader)
						scriptReader.Close();
				}catch(IOException ioe){
					log.Error(ioe.Message, ioe);
				}
			}
		}

		/// <summary>
		/// Execute the script. At the end of the script the connection will be severed
		/// unless the script file contained instructions to the contrary.
		/// </summary>
		/// <param name="scriptStream">A reader on the script stream</param>
		/// <returns>Returns the result of the script execution process</returns>
		public virtual ScriptResult ExecuteScript(StreamReader scriptStream)
		{
			return ExecuteScript(scriptStream, true);
		}
		
		/// <summary>
		/// Execute the script. 
		/// </summary>
		/// <param name="scriptStream">A reader on the script stream</param>
		/// <param name="exitAtEnd">Flag that if true the connection is severed
		/// at the end of this method</param>
		/// <returns>Returns the result of the script execution process</returns>
		public virtual ScriptResult ExecuteScript(StreamReader scriptStream, bool exitAtEnd)
		{
			ScriptResult scriptResult = new ScriptResult();
					
			string[] commands = null;
			string message;
			try{ 
				// An unreadable script returns a result with ForceScriptExit set and runs no
				// commands, and Quit is not called in this case even when exitAtEnd is true.
				commands = ReadCommandsInScript(scriptStream); 
			}catch(IOException ioe){
				message = "Failed to read commands: " + ioe.Message;
				Console.WriteLine( message );
				scriptResult.LastException = ioe;
				scriptResult.ForceScriptExit = true;
				return scriptResult;
			}
			
			try{
				// loop through the commands, run each one
				int i = 0;
				for(i=0; i<commands.Length; i++){
					log.Debug("Running command: '" + commands[i] + "'");
					CommandResult result = RunCommand(commands[i]);					
					// Blank lines give a null result and are skipped; a line that cannot be
					// interpreted or needs a connection still gives an error result and the script
					// carries on to the next line.
					if(null != result ){
						
						string messages = result.ServerMessageLog;
						scriptResult.AddServerMessage( messages );
						
						// Only a non-null exception overwrites LastException, so the script keeps
						// the most recent failure even if later commands succeed.
						if(null != result.LastException){
							scriptResult.LastException = result.LastException;
						}
						
						scriptResult.LastFTPReply = result.LastFTPReply;
						// ForceScriptExit reflects only the last command run, because it is
						// overwritten for every result.
						scriptResult.ForceScriptExit = result.ForceScriptExit;
						if(debug){
							if(echoCommand){
								Console.WriteLine(commands[i]);	
							}
							// Output is printed only while debug is on; echoCommand alone does not
							// print anything.
							if(null != messages){
								foreach(string msg in result.ServerMessageLogs)
									Console.WriteLine(msg);
							}
							if(null != result.Debug){
								Console.WriteLine(result.Debug);
							}
						}
						// A command can end the script early by setting ForceScriptExit (a failure) or
						// ForceShellExit (quit); the connection is still closed in the finally block
						// when exitAtEnd is true.
						if(result.ForceScriptExit || result.ForceShellExit){
						  	break;
						}
					}
				}
			}finally{
				// Closing in finally means the connection is released even if a command throws out
				// of this loop.
				if(exitAtEnd){
					Quit();
				}
			}
			
			return scriptResult;
		}

		/// <summary>
		/// Get a variable by name
		/// </summary>
		/// <param name="name">the variable's name</param>
		/// <returns>Returns the script variable's object</returns>
		public ScriptVariable GetVariable(string name)
		{
			return (ScriptVariable)variablesMap[name];
		}
	
		/// <summary>
		/// Set a variable by name
		/// </summary>
		/// <param name="name">the variable's name</param>
		/// <param name="value">the value to set</param>
		public void SetVariable(string name, string value)
		{
			variablesMap[name] = new ScriptVariable(name, value);
		}
		
		/// <summary>
		/// Start recording commands to the specified file
		/// </summary>
		/// <param name="file">File to record commands to</param>
		public void StartRecording(string file )
		{
			if(null != file){
				recordFile = file;
			}
			// Opens in append mode, so recording to an existing file adds to it. If file is null
			// the last recordFile is reused, and if that is also null the StreamWriter constructor
			// throws. A writer that is already open is replaced without being closed.
			recordBufferWriter = new StreamWriter(recordFile, true);
			recordBufferWriter.Write("# start recording " + DateTime.Now.ToString(RECORD_TIMESTAMP_FORMAT));
			recordBufferWriter.WriteLine();
		}
		
		/// <summary>
		/// Stop recording all command and save the file
		/// </summary>
		public void StopRecording()
		{
			// The writer is cleared in finally, so Recording turns false even if the closing
			// marker cannot be written; calling this while not recording throws because the writer
			// is null.
			try{
				recordBufferWriter.Write("# stop recording: " + DateTime.Now.ToString(RECORD_TIMESTAMP_FORMAT));
				recordBufferWriter.WriteLine();
				recordBufferWriter.Close();
			}finally{
				recordBufferWriter = null;
			}
		}
		
		/// <summary>
		/// Write to the file that commands are being recorded.
		/// </summary>
		/// <param name="msg">Message to write</param>
		public void WriteToRecordFile(string msg)
		{
			if( Recording ) {
				recordBufferWriter.Write(msg);
				recordBufferWriter.WriteLine();
			}
		}
		
		/// <summary>
		/// Sets the range of local port numbers to bind to. 
		/// Setting the range will affect active data connections only.
		/// </summary>
		/// <param name="low">Low TCP value</param>
		/// <param name="high">High TCP value</param>
		public virtual void SetActivePortRange(int low, int high)
		{
			this.activeLowPort = low;
			this.activeHighPort = high;
			log.Debug("Setting active port range " + low + "-" + high);
		}
		
		/// <summary>
		/// Check that we have enough information to log in
		/// </summary>
		/// <returns>Returns true if the server details are there</returns>
		public virtual bool CanConnect()
		{
			// Port, protocol and keys are not checked; only host, user and password must be
			// non-null, and empty strings pass.
			return (null != remoteHost && null != user && null != password );
		}
		
		/// <summary>
		/// Reads all command lines from the reader
		/// and returns them in an array
		/// </summary>
		/// <param name="scriptStream">A reader on the script file</param>
		/// <returns>Returns an array of the commands to run</returns>
		private string[] ReadCommandsInScript(StreamReader scriptStream)
		{
			ArrayList commands = new ArrayList();
			try{
				string line = null;
				while( (line=scriptStream.ReadLine())!=null ){
					line = line.Trim();
					// Lines are trimmed first, so indented comments starting with "#" or "//" are
					// skipped too, but comments after a command on the same line are kept as part
					// of the command.
					if(line.Length>0 && !line.StartsWith("#") && !line.StartsWith("//")){
						commands.Add(line);
					}
				}
			}finally{
				// The reader is always closed here, so a stream passed to ExecuteScript cannot be
				// reused by the caller afterwards.
				scriptStream.Close();
			}
			return (string[])commands.ToArray(typeof(string));
		}
	}
	
}
