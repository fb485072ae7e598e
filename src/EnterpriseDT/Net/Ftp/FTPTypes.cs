using System;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// The protocols a connection can use.
	/// </summary>
	public enum FileTransferProtocol
	{
		FTP,
		FTPSExplicit,
		FTPSImplicit,
		SFTP,
		SCP,
		HTTP
	}

	/// <summary>
	/// FTP transfer types: ASCII translates line ends, BINARY transfers bytes as they are.
	/// </summary>
	public enum FTPTransferType
	{
		ASCII,
		BINARY
	}

	/// <summary>
	/// How FTP data connections are made: PASV (the client connects) or ACTIVE (the server
	/// connects back).
	/// </summary>
	public enum FTPConnectMode
	{
		ACTIVE,
		PASV
	}

	/// <summary>
	/// Line terminator of the server's text.
	/// </summary>
	public enum LineTerminatorType
	{
		Automatic,
		Unix,
		Windows
	}

	/// <summary>
	/// Security compatibility features for servers that deviate from the standards.
	/// </summary>
	[Flags]
	public enum SecureFTPCompatibilityFlags
	{
		Standard = 0,
		DisableSSLClosure = 1,
		DisableControlSSLClosure = 2,
		DisableDataSSLClosure = 4
	}

	/// <summary>
	/// How the server's certificate (FTPS) or host key (SFTP/SCP) is validated.
	/// </summary>
	public enum SecureFTPServerValidationType
	{
		None,
		Automatic,
		AutomaticNoNameCheck,
		Callback
	}

	/// <summary>
	/// The operations that can run as asynchronous tasks.
	/// </summary>
	public enum MethodIdentifier
	{
		Connect,
		Close,
		ChangeWorkingDirectory,
		GetFileInfos,
		GetFiles,
		DownloadFile,
		DownloadStream,
		DownloadByteArray,
		DownloadMultiple,
		UploadFile,
		UploadStream,
		UploadByteArray,
		UploadMultiple,
		DeleteFile,
		RenameFile,
		CreateDirectory,
		DeleteDirectory,
		GetSize,
		GetLastWriteTime,
		InvokeFTPCommand,
		InvokeCommandSSH,
		InvokeAdminCommand,
		ChangeMode,
		ChangeOwner,
		ChangeGroup,
		CreateSymbolicLink
	}

	/// <summary>
	/// Marks the synchronous method that runs an asynchronous task of the given identifier.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class MethodIdentifierAttribute : Attribute
	{
		private readonly MethodIdentifier identifier;
		private readonly Type[] argumentTypes;

		public MethodIdentifierAttribute(MethodIdentifier identifier, params Type[] argumentTypes)
		{
			this.identifier = identifier;
			this.argumentTypes = argumentTypes;
		}

		public MethodIdentifier Identifier
		{
			get { return identifier; }
		}

		public Type[] ArgumentTypes
		{
			get { return argumentTypes; }
		}
	}

	/// <summary>
	/// The place of a property in the property grid.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyOrderAttribute : Attribute
	{
		private readonly int order;

		public PropertyOrderAttribute(int order)
		{
			this.order = order;
		}

		public int Order
		{
			get { return order; }
		}
	}

	/// <summary>
	/// Decides whether a file is shown or processed.
	/// </summary>
	public delegate bool FileFilter(FTPFile file);
}
