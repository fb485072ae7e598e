namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// The operations on a server that recursive transfers and deletes are built from;
	/// ConnRecursiveOperations runs them on a connection.
	/// </summary>
	public abstract class AbstractRecursiveOperations
	{
		internal abstract string GetServerDirectory();

		internal abstract FTPFile[] ListDirectoryDetails(string directory);

		internal abstract string[] ListFiles();

		internal abstract FTPTransferType TransferType { get; set; }

		internal abstract void ChangeWorkingDirectoryUp();

		internal abstract void ChangeWorkingDirectory(string directory);

		internal abstract void DeleteFile(string filename);

		internal abstract void DeleteDirectory(string directory);

		internal abstract void CreateDirectory(string directory);

		internal abstract void DownloadFile(string path, string remotefile);

		internal abstract void UploadFile(string path, string remotefile);
	}
}
