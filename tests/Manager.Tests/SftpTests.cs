/*
 * Runs SecureFTPConnection over SFTP against an OpenSSH sshd that each test instance starts
 * itself. Each sshd listens on a free loopback port and keeps its config, host key and authorized
 * key in a private temp folder. The constructor creates the system user with a known password,
 * makes the host key with ssh-keygen and a client RSA pair in code, and writes the public half to
 * authorized_keys. The private half is written, passphrase protected, with KeyPairWriter.
 * NewConnection gives each test an SFTP connection with host validation off; tests choose password
 * or key login, or turn validation back on. Dispose kills sshd and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Ssh;
using EnterpriseDT.Net.Ssh;
using EnterpriseDT.Net.Ssh.Tallelio.PKI;
using KeyFormats;
using Xunit;

namespace Manager.Tests
{
	/// <summary>
	/// SFTP through SecureFTPConnection against an OpenSSH server started on 127.0.0.1, with a
	/// throw-away host key, a test user and a key written by KeyPairWriter.
	/// </summary>
	public class SftpTests : IDisposable
	{
		private const string User = "sftptest";
		private const string UserPassword = "Sftp-test-1";
		/// <summary>
		/// A new Guid per instance, so concurrent test instances never share key or config files.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "sshd-" + Guid.NewGuid().ToString("N"));
		private readonly Process sshd;
		private readonly int port;
		private readonly string privateKeyFile;

		public SftpTests()
		{
			Directory.CreateDirectory(folder);
			// useradd runs only when id finds no such user, while chpasswd resets the password
			// every time. Both need root.
			Run("/bin/sh", "-c \"id " + User + " >/dev/null 2>&1 || useradd -m " + User + "; echo '" + User + ":" + UserPassword + "' | chpasswd\"");
			// An empty passphrase, so sshd can read the host key without a prompt.
			Run("ssh-keygen", "-q -t rsa -b 2048 -N \"\" -f " + Path.Combine(folder, "host_key"));
			KeyPair userKey = RSAKeyPair.GenerateRSAKeyPair(2048, null);
			// The public key is written in OpenSSH form with the comment test, one line for
			// AuthorizedKeysFile.
			File.WriteAllBytes(Path.Combine(folder, "authorized_keys"), userKey.PublicKey.ToByteArrayOpenSSH("test"));
			privateKeyFile = Path.Combine(folder, "user_key");
			using (FileStream stream = File.Create(privateKeyFile))
				new KeyPairWriter(userKey).WritePrivateKey(stream, "", "key-pass");
			// Binding port 0 lets the system pick a free port, which is read and released for sshd
			// to take.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// Loopback only, with PAM and keyboard-interactive off so plain password login is
			// used. StrictModes no skips the ownership checks on the temp folder, and
			// internal-sftp serves SFTP inside sshd.
			File.WriteAllText(Path.Combine(folder, "sshd_config"),
				"Port " + port + "\nListenAddress 127.0.0.1\nHostKey " + Path.Combine(folder, "host_key") +
				"\nPidFile " + Path.Combine(folder, "sshd.pid") + "\nAuthorizedKeysFile " + Path.Combine(folder, "authorized_keys") +
				"\nPasswordAuthentication yes\nKbdInteractiveAuthentication no\nUsePAM no\nStrictModes no\nSubsystem sftp internal-sftp\n");
			// sshd refuses to start without its privilege separation directory /run/sshd.
			Directory.CreateDirectory("/run/sshd");
			// -D keeps sshd in the foreground so this Process is the server itself. -e sends its
			// log to the redirected stderr.
			sshd = Process.Start(new ProcessStartInfo("/usr/sbin/sshd", "-D -e -f " + Path.Combine(folder, "sshd_config")) { UseShellExecute = false, RedirectStandardError = true });
			// stderr is read and dropped, so a full pipe never blocks sshd.
			sshd.ErrorDataReceived += delegate { };
			sshd.BeginErrorReadLine();
			// Tries up to 100 connects 50 ms apart, about five seconds. If the port never opens,
			// the constructor still returns and the tests fail at Connect.
			for (int i = 0; i < 100; i++)
			{
				try
				{
					using (new TcpClient("127.0.0.1", port))
						break;
				}
				catch (SocketException)
				{
					Thread.Sleep(50);
				}
			}
		}

		public void Dispose()
		{
			if (!sshd.HasExited)
				sshd.Kill();
			// Waiting for exit before deleting means sshd no longer holds files in the folder.
			sshd.WaitForExit();
			Directory.Delete(folder, true);
		}

		private static void Run(string program, string arguments)
		{
			using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false }))
				process.WaitForExit();
		}

		private SecureFTPConnection NewConnection()
		{
			SecureFTPConnection connection = new SecureFTPConnection();
			connection.Protocol = FileTransferProtocol.SFTP;
			connection.ServerAddress = "127.0.0.1";
			connection.ServerPort = port;
			connection.UserName = User;
			// None accepts the throw-away host key without a known-hosts entry.
			connection.ServerValidation = SecureFTPServerValidationType.None;
			return connection;
		}

		[Fact]
		public void PasswordLoginListsUploadsAndDownloads()
		{
			using (SecureFTPConnection connection = NewConnection())
			{
				connection.AuthenticationMethod = AuthenticationType.Password;
				connection.Password = UserPassword;
				connection.Connect();
				// Each byte is i*7 cut to 8 bits, so i = 37 gives 259, stored as 3. The 50000
				// bytes are not one repeated value, and a shifted or truncated transfer fails the
				// compare.
				byte[] bytes = Enumerable.Range(0, 50000).Select(i => (byte)(i * 7)).ToArray();
				connection.UploadByteArray(bytes, "sftp-test.bin");
				Assert.Contains(connection.GetFileInfos(), f => f.Name == "sftp-test.bin" && f.Size == 50000);
				Assert.Equal(bytes, connection.DownloadByteArray("sftp-test.bin"));
				connection.DeleteFile("sftp-test.bin");
			}
		}

		[Fact]
		public void KeyWrittenByKeyPairWriterLogsIn()
		{
			using (SecureFTPConnection connection = NewConnection())
			{
				connection.AuthenticationMethod = AuthenticationType.PublicKey;
				connection.ClientPrivateKeyFile = privateKeyFile;
				connection.ClientPrivateKeyPassphrase = "key-pass";
				connection.Connect();
				Assert.True(connection.IsConnected);
			}
		}

		[Fact]
		public void RefusedLoginRaisesSftpAuthenticationException()
		{
			using (SecureFTPConnection connection = NewConnection())
			{
				connection.AuthenticationMethod = AuthenticationType.Password;
				connection.Password = "wrong";
				// A wrong password must surface as SFTPAuthenticationException in particular, not
				// just any exception.
				Assert.Throws<SFTPAuthenticationException>(() => connection.Connect());
			}
		}

		[Fact]
		public void UnknownHostKeyIsRefusedUntilAdded()
		{
			PublicKey hostKey = null;
			using (SecureFTPConnection connection = NewConnection())
			{
				connection.AuthenticationMethod = AuthenticationType.Password;
				connection.Password = UserPassword;
				// Automatic validation with no known hosts refuses the server.
				connection.ServerValidation = SecureFTPServerValidationType.Automatic;
				connection.ValidatingServer += delegate(object sender, ServerValidationEventArgs e) { hostKey = e.SSHPublicKey; };
				Assert.ThrowsAny<Exception>(() => connection.Connect());
			}
			using (SecureFTPConnection connection = NewConnection())
			{
				connection.AuthenticationMethod = AuthenticationType.Password;
				connection.Password = UserPassword;
				// The callback only records the key, so Connect still fails, but the key is now
				// captured.
				connection.ServerValidation = SecureFTPServerValidationType.Callback;
				connection.ValidatingServer += delegate(object sender, ServerValidationEventArgs e) { hostKey = e.SSHPublicKey; };
				Assert.ThrowsAny<Exception>(() => connection.Connect());
				Assert.NotNull(hostKey);
				connection.KnownHosts.AddKnownHost("[127.0.0.1]:" + port, hostKey);
				connection.ServerValidation = SecureFTPServerValidationType.Automatic;
				connection.Connect();
				Assert.True(connection.IsConnected);
			}
		}
	}
}
