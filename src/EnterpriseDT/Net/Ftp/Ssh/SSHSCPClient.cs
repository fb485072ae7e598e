using System;
using System.IO;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace EnterpriseDT.Net.Ftp.Ssh
{
	/// <summary>
	/// The SCP client, on SSH.NET's ScpClient: file uploads and downloads; SCP has no listing,
	/// deleting, renaming or folders, and those throw.
	/// </summary>
	public class SSHSCPClient : SSHClientBase
	{
		private ScpClient scp;

		public override bool IsConnected
		{
			get { return scp != null && scp.IsConnected; }
		}

		public override void Connect()
		{
			if (IsConnected)
				throw new SFTPException("Already connected");
			ScpClient client = new ScpClient(CreateConnectionInfo());
			Connect(client);
			scp = client;
		}

		private ScpClient Client
		{
			get
			{
				if (!IsConnected)
					throw new SFTPException("Not connected");
				return scp;
			}
		}

		public override void Quit()
		{
			if (scp != null)
			{
				scp.Disconnect();
				scp.Dispose();
			}
			scp = null;
		}

		public override void QuitImmediately()
		{
			Quit();
		}

		public override void Get(Stream destination, string remoteFile)
		{
			OnCommandSent("scp get " + remoteFile);
			MemoryStream buffer = new MemoryStream();
			try
			{
				Client.Download(remoteFile, buffer);
			}
			catch (SshException ex)
			{
				throw new SFTPException(ex.Message, ex);
			}
			buffer.Position = 0;
			Copy(buffer, destination, remoteFile);
		}

		public override void Put(Stream source, string remoteFile, bool append)
		{
			if (append)
				throw NotSupported();
			OnCommandSent("scp put " + remoteFile);
			try
			{
				Client.Upload(source, remoteFile);
			}
			catch (SshException ex)
			{
				throw new SFTPException(ex.Message, ex);
			}
			OnBytesTransferred(remoteFile, source.CanSeek ? source.Length : 0);
		}

		protected override Exception NotSupported()
		{
			return new SFTPException("Operation not supported by SCP");
		}

		public override string Pwd()
		{
			throw NotSupported();
		}

		public override void ChDir(string dir)
		{
			throw NotSupported();
		}







		public override long Size(string remoteFile)
		{
			throw NotSupported();
		}

		public override DateTime ModTime(string remoteFile)
		{
			throw NotSupported();
		}
	}
}
