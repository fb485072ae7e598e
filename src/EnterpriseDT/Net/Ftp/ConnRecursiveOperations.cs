/*
 * Adapts the abstract recursive-operation steps to an ExFTPConnection by forwarding each call to
 * the connection given to the constructor. Code written against AbstractRecursiveOperations can
 * then list, navigate, create, delete and transfer over that one session. Most calls log their
 * name and arguments at debug level before delegating. Directory changes alter the connection's
 * own state, so the order of ChangeWorkingDirectory and ChangeWorkingDirectoryUp calls decides
 * where later relative names resolve.
 */
using EnterpriseDT.Net.Ftp;
using System.Runtime.CompilerServices;

namespace EnterpriseDT.Net.Ftp
{
	/// 
	/// Implementation of <code>AbstractRecursiveOperations</code> that uses
	/// an <code>FTPConnection</code> directly.
	/// 
	public class ConnRecursiveOperations : AbstractRecursiveOperations
	{
		///
		/// Creates an instance of <code>ConnRecursiveOperations</code>.
		/// @param conn the connection to perform operations on
		/// 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConnRecursiveOperations(ExFTPConnection conn)
		{
			// No null check here, so a null connection fails only when a member is first used.
			this.conn = conn;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override string GetServerDirectory()
		{
			// Reflects any earlier directory change made through this object or the connection
			// itself.
			return conn.ServerDirectory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override FTPFile[] ListDirectoryDetails(string directory)
		{
			logger.Debug("ClientDirDetails(" + directory + ")");
			// Gives a detailed listing as FTPFile objects, where ListFiles gives names only.
			return conn.GetFileInfos(directory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override string[] ListFiles()
		{
			logger.Debug("ClientDir()");
			// Takes no directory, so it lists the connection's current working directory.
			return conn.GetFiles();
		}

		internal override FTPTransferType TransferType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return conn.TransferType; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { conn.TransferType = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ChangeWorkingDirectoryUp()
		{
			logger.Debug("ChangeWorkingDirectoryUp()");
			conn.ChangeWorkingDirectoryUp();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ChangeWorkingDirectory(string directory)
		{
			logger.Debug("ChangeWorkingDirectory(" + directory + ")");
			conn.ChangeWorkingDirectory(directory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void DeleteFile(string filename)
		{
			logger.Debug("DeleteFile(" + filename + ")");
			conn.DeleteFile(filename);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void DeleteDirectory(string directory)
		{
			logger.Debug("DeleteDirectory(" + directory + ")");
			conn.DeleteDirectory(directory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void CreateDirectory(string directory)
		{
			logger.Debug("CreateDirectory(" + directory + ")");
			conn.CreateDirectory(directory);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void DownloadFile(string path, string remotefile)
		{
			logger.Debug("DownloadFile(" + path + "," + remotefile + ")");
			// The local path comes first, then the remote file name; UploadFile uses the same
			// order.
			conn.DownloadFile(path, remotefile);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void UploadFile(string path, string remotefile)
		{
			logger.Debug("UploadFile(" + path + "," + remotefile + ")");
			conn.UploadFile(path, remotefile);
		}

		/// The connection.
		private ExFTPConnection conn;

		/// Logging.
		private static EnterpriseDT.Util.Debug.Logger logger = 
			EnterpriseDT.Util.Debug.Logger.GetLogger("ConnRecursiveOperations");
	}
}
