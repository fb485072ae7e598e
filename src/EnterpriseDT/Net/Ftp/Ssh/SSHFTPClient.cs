using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using EnterpriseDT.Net.Ftp;
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Sftp;

namespace EnterpriseDT.Net.Ftp.Ssh
{
	/// <summary>
	/// The SFTP client, on SSH.NET's SftpClient.
	/// </summary>
	public class SSHFTPClient : SSHClientBase
	{
		private SftpClient sftp;
		private Encoding filenameEncoding;
		private string umask = "0022";
		private LineTerminatorType serverLineTerminator = LineTerminatorType.Automatic;
		private bool parallelTransferMode;

		public Encoding FilenameEncoding
		{
			get { return filenameEncoding; }
			set { filenameEncoding = value; }
		}

		/// <summary>
		/// Octal mask taken from DefaultPermissions for new files and folders.
		/// </summary>
		public string UMask
		{
			get { return umask; }
			set
			{
				Convert.ToInt32(value, 8);
				umask = value;
			}
		}

		public string DefaultPermissions
		{
			get { return "0777"; }
		}

		/// <summary>
		/// Kept for the settings; SSH.NET handles line ends of text itself.
		/// </summary>
		public LineTerminatorType ServerLineTerminator
		{
			get { return serverLineTerminator; }
			set { serverLineTerminator = value; }
		}

		/// <summary>
		/// Kept for the settings; SSH.NET pipelines its requests itself.
		/// </summary>
		public bool ParallelTransferMode
		{
			get { return parallelTransferMode; }
			set { parallelTransferMode = value; }
		}

		public override bool IsConnected
		{
			get { return sftp != null && sftp.IsConnected; }
		}

		public override void Connect()
		{
			if (IsConnected)
				throw new SFTPException("Already connected");
			ConnectionInfo info = CreateConnectionInfo();
			if (filenameEncoding != null)
				info.Encoding = filenameEncoding;
			SftpClient client = new SftpClient(info);
			Connect(client);
			sftp = client;
		}

		private SftpClient Client
		{
			get
			{
				if (!IsConnected)
					throw new SFTPException("Not connected");
				return sftp;
			}
		}

		private T Run<T>(string command, Func<T> operation)
		{
			OnCommandSent(command);
			try
			{
				T result = operation();
				OnReplyReceived("OK");
				return result;
			}
			catch (SshException ex)
			{
				OnReplyReceived(ex.Message);
				throw new SFTPException(ex.Message, ex);
			}
		}

		private void Run(string command, Action operation)
		{
			Run<bool>(command, delegate { operation(); return true; });
		}

		public override void Quit()
		{
			if (sftp != null)
			{
				sftp.Disconnect();
				sftp.Dispose();
			}
			sftp = null;
		}

		public override void QuitImmediately()
		{
			Quit();
		}

		public override string Pwd()
		{
			return Client.WorkingDirectory;
		}

		public override void ChDir(string dir)
		{
			Run("cd " + dir, delegate { Client.ChangeDirectory(dir); });
		}

		public override FTPFile[] DirDetails(string dir)
		{
			string path = string.IsNullOrEmpty(dir) ? "." : dir;
			return Run("ls " + path, delegate
			{
				List<FTPFile> files = new List<FTPFile>();
				foreach (ISftpFile entry in Client.ListDirectory(path))
				{
					if (entry.Name == "." || entry.Name == "..")
						continue;
					FTPFile file = new FTPFile(entry.ToString(), entry.Name, entry.Length, entry.IsDirectory, entry.LastWriteTime);
					file.Link = entry.IsSymbolicLink;
					file.Path = entry.FullName;
					files.Add(file);
				}
				return files.ToArray();
			});
		}

		public override string[] Dir(string dir)
		{
			List<string> names = new List<string>();
			foreach (FTPFile file in DirDetails(dir))
				names.Add(file.Name);
			return names.ToArray();
		}

		public override void Get(Stream destination, string remoteFile)
		{
			Run("get " + remoteFile, delegate
			{
				using (Stream source = Client.OpenRead(remoteFile))
					Copy(source, destination, remoteFile);
			});
		}

		public override void Put(Stream source, string remoteFile, bool append)
		{
			Run((append ? "append " : "put ") + remoteFile, delegate
			{
				using (Stream target = append ? Client.Open(remoteFile, FileMode.Append, FileAccess.Write) : Client.Create(remoteFile))
					Copy(source, target, remoteFile);
				if (!append)
					Client.ChangePermissions(remoteFile, (short)(0666 & ~Convert.ToInt32(umask, 8)));
			});
		}

		public override void Delete(string remoteFile)
		{
			Run("rm " + remoteFile, delegate { Client.DeleteFile(remoteFile); });
		}

		public override void Rename(string from, string to)
		{
			Run("rename " + from + " " + to, delegate { Client.RenameFile(from, to); });
		}

		public override void MkDir(string dir)
		{
			Run("mkdir " + dir, delegate
			{
				Client.CreateDirectory(dir);
				Client.ChangePermissions(dir, (short)(Convert.ToInt32(DefaultPermissions, 8) & ~Convert.ToInt32(umask, 8)));
			});
		}

		public override void RmDir(string dir)
		{
			Run("rmdir " + dir, delegate { Client.DeleteDirectory(dir); });
		}

		public override long Size(string remoteFile)
		{
			return Run("size " + remoteFile, delegate { return Client.GetAttributes(remoteFile).Size; });
		}

		public override DateTime ModTime(string remoteFile)
		{
			return Run("mtime " + remoteFile, delegate { return Client.GetAttributes(remoteFile).LastWriteTime; });
		}

		public void ChMod(int mode, string path)
		{
			Run("chmod " + Convert.ToString(mode, 8) + " " + path, delegate { Client.ChangePermissions(path, (short)mode); });
		}

		public void ChangeOwner(int ownerID, string path)
		{
			Run("chown " + ownerID + " " + path, delegate
			{
				SftpFileAttributes attributes = Client.GetAttributes(path);
				attributes.UserId = ownerID;
				Client.SetAttributes(path, attributes);
			});
		}

		public void ChangeGroup(int groupID, string path)
		{
			Run("chgrp " + groupID + " " + path, delegate
			{
				SftpFileAttributes attributes = Client.GetAttributes(path);
				attributes.GroupId = groupID;
				Client.SetAttributes(path, attributes);
			});
		}

		public void CreateSymbolicLink(string linkPath, string targetPath)
		{
			Run("ln -s " + targetPath + " " + linkPath, delegate { Client.SymbolicLink(targetPath, linkPath); });
		}

		/// <summary>
		/// Sends an admin command to the server in an SSH exec channel; returns its output.
		/// </summary>
		public string InvokeAdminCommand(string command)
		{
			return ExecuteCommand(command);
		}
	}
}
