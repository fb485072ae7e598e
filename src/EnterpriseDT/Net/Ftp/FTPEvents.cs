using System;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// Base of the connection's event arguments: the asynchronous task that raised the event
	/// (0 for a synchronous call) and whether the handler runs on the GUI thread.
	/// </summary>
	public class FTPEventArgs : EventArgs
	{
		private int taskID;
		private bool isGuiThread;

		public int TaskID
		{
			get { return taskID; }
			internal set { taskID = value; }
		}

		public bool IsGuiThread
		{
			get { return isGuiThread; }
			internal set { isGuiThread = value; }
		}
	}

	/// <summary>
	/// Arguments of an event that the handler may cancel.
	/// </summary>
	public class FTPCancelableEventArgs : FTPEventArgs
	{
		private bool cancel;
		private readonly bool canBeCancelled;
		private readonly Exception exception;

		public FTPCancelableEventArgs(bool canBeCancelled, bool cancel, Exception exception)
		{
			this.canBeCancelled = canBeCancelled;
			this.cancel = cancel;
			this.exception = exception;
		}

		public bool Cancel
		{
			get { return cancel; }
			set { if (canBeCancelled) cancel = value; }
		}

		public Exception Exception
		{
			get { return exception; }
		}
	}

	/// <summary>
	/// An upload, download or delete of a file.
	/// </summary>
	public class FTPFileTransferEventArgs : FTPCancelableEventArgs
	{
		private readonly string localFile;
		private readonly string remoteFile;
		private readonly string remoteDirectory;
		private readonly long fileSize;

		internal FTPFileTransferEventArgs(bool canBeCancelled, string localFile, string remoteFile,
			string remoteDirectory, long fileSize, Exception exception)
			: base(canBeCancelled, false, exception)
		{
			this.localFile = localFile;
			this.remoteFile = remoteFile;
			this.remoteDirectory = remoteDirectory;
			this.fileSize = fileSize;
		}

		/// <summary>
		/// The local file's name, or null for a stream or byte-array transfer.
		/// </summary>
		public string LocalFile
		{
			get { return localFile == null ? null : System.IO.Path.GetFileName(localFile); }
		}

		/// <summary>
		/// The local file's path, or null for a stream or byte-array transfer.
		/// </summary>
		public string LocalPath
		{
			get { return localFile; }
		}

		public string RemoteFile
		{
			get { return remoteFile; }
		}

		public string RemoteDirectory
		{
			get { return remoteDirectory; }
		}

		public string RemotePath
		{
			get { return remoteFile != null && remoteFile.StartsWith("/") ? remoteFile : EnterpriseDT.Util.PathUtil.Combine(remoteDirectory, remoteFile); }
		}

		public long LocalFileSize
		{
			get { return fileSize; }
		}

		public long RemoteFileSize
		{
			get { return fileSize; }
		}
	}

	/// <summary>
	/// A change of the working directory.
	/// </summary>
	public class FTPDirectoryEventArgs : FTPCancelableEventArgs
	{
		private readonly string oldDirectory;
		private readonly string newDirectory;

		internal FTPDirectoryEventArgs(bool canBeCancelled, string oldDirectory, string newDirectory, Exception exception)
			: base(canBeCancelled, false, exception)
		{
			this.oldDirectory = oldDirectory;
			this.newDirectory = newDirectory;
		}

		public string OldDirectory
		{
			get { return oldDirectory; }
		}

		public string NewDirectory
		{
			get { return newDirectory; }
		}

		public string NewDirectoryPath
		{
			get { return newDirectory; }
		}
	}

	/// <summary>
	/// A directory listing, before (FileInfos null) and after it is made.
	/// </summary>
	public class FTPDirectoryListEventArgs : FTPCancelableEventArgs
	{
		private readonly string directoryPath;
		private readonly FTPFile[] fileInfos;

		internal FTPDirectoryListEventArgs(bool canBeCancelled, string directoryPath, FTPFile[] fileInfos, Exception exception)
			: base(canBeCancelled, false, exception)
		{
			this.directoryPath = directoryPath;
			this.fileInfos = fileInfos;
		}

		public string DirectoryPath
		{
			get { return directoryPath; }
		}

		public FTPFile[] FileInfos
		{
			get { return fileInfos; }
		}
	}

	/// <summary>
	/// Progress of a transfer: the bytes transferred so far.
	/// </summary>
	public class BytesTransferredEventArgs : FTPEventArgs
	{
		private readonly string remoteFile;
		private readonly long byteCount;
		private readonly long resumeOffset;

		public BytesTransferredEventArgs(string remoteFile, long byteCount, long resumeOffset)
		{
			this.remoteFile = remoteFile;
			this.byteCount = byteCount;
			this.resumeOffset = resumeOffset;
		}

		public string RemoteFile
		{
			get { return remoteFile; }
		}

		public long ByteCount
		{
			get { return byteCount; }
		}

		public long ResumeOffset
		{
			get { return resumeOffset; }
		}
	}

	/// <summary>
	/// An asynchronous task that failed.
	/// </summary>
	public class FTPErrorEventArgs : FTPEventArgs
	{
		private readonly Exception exception;

		internal FTPErrorEventArgs(Exception exception)
		{
			this.exception = exception;
		}

		public Exception Exception
		{
			get { return exception; }
		}
	}

	/// <summary>
	/// A command sent to the server or a reply received from it.
	/// </summary>
	public class FTPMessageEventArgs : FTPEventArgs
	{
		private readonly string message;

		public FTPMessageEventArgs(string message)
		{
			this.message = message;
		}

		public string Message
		{
			get { return message; }
		}
	}

	/// <summary>
	/// A rename of a file on the server.
	/// </summary>
	public class FTPFileRenameEventArgs : FTPCancelableEventArgs
	{
		private readonly string oldFileName;
		private readonly string newFileName;

		internal FTPFileRenameEventArgs(bool canBeCancelled, string oldFileName, string newFileName, Exception exception)
			: base(canBeCancelled, false, exception)
		{
			this.oldFileName = oldFileName;
			this.newFileName = newFileName;
		}

		public string OldFileName
		{
			get { return oldFileName; }
		}

		public string NewFileName
		{
			get { return newFileName; }
		}
	}

	/// <summary>
	/// The connection's settings were loaded from or saved to a file or stream.
	/// </summary>
	public class FTPLoadSaveEventArgs : FTPEventArgs
	{
	}

	public delegate void FTPConnectionEventHandler(object sender, FTPConnectionEventArgs e);

	public delegate void FTPFileTransferEventHandler(object sender, FTPFileTransferEventArgs e);

	public delegate void FTPDirectoryEventHandler(object sender, FTPDirectoryEventArgs e);

	public delegate void FTPDirectoryListEventHandler(object sender, FTPDirectoryListEventArgs e);

	public delegate void FTPErrorEventHandler(object sender, FTPErrorEventArgs e);

	public delegate void BytesTransferredHandler(object sender, BytesTransferredEventArgs e);

	public delegate void FTPFileRenameEventHandler(object sender, FTPFileRenameEventArgs e);

	public delegate void FTPLoadSaveEventHandler(object sender, FTPLoadSaveEventArgs e);

	public delegate void FTPMessageHandler(object sender, FTPMessageEventArgs e);

	public delegate void ServerValidationHandler(object sender, ServerValidationEventArgs e);
}
