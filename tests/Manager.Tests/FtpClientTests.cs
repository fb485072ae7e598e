/*
 * These tests exercise the FTP client against an in-process FtpServer. Each test gets a fresh
 * temporary root and a server started on port 0 with the admin account and a test certificate;
 * Dispose stops the server and deletes the folder. NewConnection points every connection at the
 * loopback address, the server's port and the /Admin folder, using the password it is given. The
 * tests cover plain and explicit-TLS transfers, refused logins, the Begin/End asynchronous calls,
 * settings saved as XML and in binary form, cancelling an upload, the remote file list control and
 * the listing parser.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using AdminServer;
using EnterpriseDT.Net.Ftp.Forms;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Ssh;
using Xunit;

namespace Manager.Tests
{
	public class FtpClientTests : IDisposable
	{
		/// <summary>
		/// xUnit builds one instance per test, so each test gets its own folder under the temp
		/// path.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), "adminserver-" + Guid.NewGuid().ToString("N"));
		private readonly FtpServer server;

		public FtpClientTests()
		{
			server = new FtpServer(root, "admin", "secret");
			server.Certificate = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server.pfx"), "test");
			// Port 0 lets the system choose a free port, which is read back through server.Port.
			server.Start(0);
		}

		public void Dispose()
		{
			server.Stop();
			Directory.Delete(root, true);
		}

		private SecureFTPConnection NewConnection(string password)
		{
			SecureFTPConnection connection = new SecureFTPConnection();
			connection.Protocol = FileTransferProtocol.FTP;
			connection.ServerAddress = "127.0.0.1";
			connection.ServerPort = server.Port;
			connection.UserName = "admin";
			connection.Password = password;
			connection.ServerDirectory = "/Admin";
			return connection;
		}

		[Fact]
		public void ConnectsToTheAdminAreaListsAndTransfersFiles()
		{
			using (SecureFTPConnection connection = NewConnection("secret"))
			{
				connection.Connect();
				Assert.True(connection.IsConnected);
				Assert.Equal("/Admin", connection.ServerDirectory);

				// Casting i to byte wraps, so the data repeats 0 to 255. The round trip must give
				// back the same bytes, and the listing must report size 70000 and a plain file.
				byte[] bytes = Enumerable.Range(0, 70000).Select(i => (byte)i).ToArray();
				connection.UploadByteArray(bytes, "data.bin");
				FTPFile entry = Assert.Single(connection.GetFileInfos(), f => f.Name == "data.bin");
				Assert.Equal(70000, entry.Size);
				Assert.False(entry.Dir);
				Assert.Equal(bytes, connection.DownloadByteArray("data.bin"));

				string local = Path.Combine(root, "local.txt");
				File.WriteAllText(local, "hello file");
				connection.UploadFile(local, "copy.txt");
				connection.DownloadFile(local + ".back", "copy.txt");
				Assert.Equal("hello file", File.ReadAllText(local + ".back"));

				// The admin VERSION command must answer with the server assembly's version, and an
				// unknown verb must raise FTPException.
				Assert.Equal(typeof(FtpServer).Assembly.GetName().Version.ToString(), connection.InvokeAdminCommand("VERSION"));
				Assert.Throws<FTPException>(() => connection.InvokeAdminCommand("NOSUCHVERB"));
				connection.Close();
				Assert.False(connection.IsConnected);
			}
		}

		[Fact]
		public void AWrongPasswordIsRefusedWithReplyCode530()
		{
			using (SecureFTPConnection connection = NewConnection("wrong"))
			{
				// 530 is the FTP reply for a login that was not accepted, and the connection must
				// stay closed.
				FTPException error = Assert.Throws<FTPException>(() => connection.Connect());
				Assert.Equal(530, error.ReplyCode);
				Assert.False(connection.IsConnected);
			}
		}

		[Fact]
		public void BeginConnectCompletesThroughTheCallbackAndEndConnectPassesOnErrors()
		{
			using (SecureFTPConnection connection = NewConnection("secret"))
			{
				var done = new ManualResetEvent(false);
				// The callback sets the event, and the state passed to BeginConnect comes back as
				// AsyncState. EndConnect then finishes the call before the connection is checked.
				IAsyncResult result = connection.BeginConnect(r => done.Set(), "state");
				Assert.True(done.WaitOne(10000));
				Assert.Equal("state", result.AsyncState);
				connection.EndConnect(result);
				Assert.True(connection.IsConnected);
				connection.Close();
			}
			using (SecureFTPConnection connection = NewConnection("wrong"))
			{
				// With no callback, the login failure surfaces from EndConnect as an FTPException
				// carrying 530.
				IAsyncResult result = connection.BeginConnect(null, null);
				Assert.Equal(530, Assert.Throws<FTPException>(() => connection.EndConnect(result)).ReplyCode);
			}
			using (SecureFTPConnection connection = NewConnection("secret"))
			{
				// The SFTP operations get their arguments; unconnected, each refuses in the client.
				connection.Protocol = FileTransferProtocol.SFTP;
				Assert.Equal("Not connected", Assert.Throws<SFTPException>(() => connection.EndChangeMode(connection.BeginChangeMode("644", "a.txt", null, null))).Message);
				Assert.Equal("Not connected", Assert.Throws<SFTPException>(() => connection.EndChangeOwner(connection.BeginChangeOwner(1000, "a.txt", null, null))).Message);
				Assert.Equal("Not connected", Assert.Throws<SFTPException>(() => connection.EndChangeGroup(connection.BeginChangeGroup(1000, "a.txt", null, null))).Message);
				Assert.Equal("Not connected", Assert.Throws<SFTPException>(() => connection.EndCreateSymbolicLink(connection.BeginCreateSymbolicLink("b.txt", "a.txt", null, null))).Message);
			}
		}

		[Fact]
		public void ConnectionSettingsSurviveTheirXml()
		{
			// The password holds XML special characters, so the XML round trip must escape and
			// restore them exactly.
			using (SecureFTPConnection connection = NewConnection("p<&>ss"))
			using (SecureFTPConnection copy = new SecureFTPConnection())
			{
				connection.Protocol = FileTransferProtocol.FTPSExplicit;
				connection.ServerPort = 2121;
				connection.Timeout = 5000;
				connection.ProxySettings.ProxyType = EnterpriseDT.Net.Proxy.ProxyType.Socks5;
				connection.ProxySettings.ProxyAddress = "proxy.local";
				// GetXml's output, read into a second connection, must carry the protocol, port,
				// password, folder, timeout and proxy address.
				copy.ReadXml(connection.GetXml());
				Assert.Equal(FileTransferProtocol.FTPSExplicit, copy.Protocol);
				Assert.Equal(2121, copy.ServerPort);
				Assert.Equal("p<&>ss", copy.Password);
				Assert.Equal("/Admin", copy.ServerDirectory);
				Assert.Equal(5000, copy.Timeout);
				Assert.Equal("proxy.local", copy.ProxySettings.ProxyAddress);

				// The formatter carries the same settings through the deserialization constructor.
				using (MemoryStream stream = new MemoryStream())
				{
					new BinaryFormatter().Serialize(stream, connection);
					stream.Position = 0;
					using (SecureFTPConnection restored = (SecureFTPConnection)new BinaryFormatter().Deserialize(stream))
					{
						Assert.Equal(FileTransferProtocol.FTPSExplicit, restored.Protocol);
						Assert.Equal(2121, restored.ServerPort);
						Assert.Equal("p<&>ss", restored.Password);
					}
				}

				// ClearProperties resets the copy, leaving no server address and the FTP protocol.
				copy.ClearProperties();
				Assert.Null(copy.ServerAddress);
				Assert.Equal(FileTransferProtocol.FTP, copy.Protocol);
			}
		}

		[Fact]
		public void ExplicitFtpsProtectsTheDataAndValidatesTheServerCertificate()
		{
			// The file is written into the server's Admin folder directly, then fetched over the
			// explicit TLS connection.
			File.WriteAllText(Path.Combine(root, "Admin", "secure.txt"), "over TLS");
			using (SecureFTPConnection connection = NewConnection("secret"))
			{
				connection.Protocol = FileTransferProtocol.FTPSExplicit;
				connection.ServerPort = server.Port;
				connection.Connect();
				Assert.True(connection.IsConnected);
				Assert.Equal("over TLS", System.Text.Encoding.ASCII.GetString(connection.DownloadByteArray("secure.txt")));
				connection.Close();
			}

			using (SecureFTPConnection connection = NewConnection("secret"))
			{
				connection.Protocol = FileTransferProtocol.FTPSExplicit;
				connection.ServerPort = server.Port;
				// Automatic validation must make Connect fail against this server's certificate.
				// With Callback, the handler records the certificate's subject and accepts it, so
				// the connect succeeds.
				connection.ServerValidation = SecureFTPServerValidationType.Automatic;
				Assert.ThrowsAny<Exception>(() => connection.Connect());
				Assert.False(connection.IsConnected);

				string subject = null;
				connection.ServerValidation = SecureFTPServerValidationType.Callback;
				connection.ValidatingServer += (sender, e) =>
				{
					subject = e.SSLServerCertificate.ToString();
					e.IsValid = true;
				};
				connection.Connect();
				Assert.Equal("CN=localhost", subject);
				connection.Close();
			}
		}

		[Fact]
		public void RemoteFileListShowsTheFolderItChangesTo()
		{
			Directory.CreateDirectory(Path.Combine(root, "Admin", "log"));
			File.WriteAllText(Path.Combine(root, "Admin", "log", "a.log"), "a");
			File.WriteAllText(Path.Combine(root, "Admin", "log", "b.log"), "bb");
			using (SecureFTPConnection connection = NewConnection("secret"))
			using (Form form = new Form())
			{
				FTPRemoteFileList list = new FTPRemoteFileList();
				form.Controls.Add(list);
				form.Show();
				// The list and the connection are linked both ways before connecting.
				list.Connection = connection;
				connection.ParentControl = list;
				connection.Connect();
				list.ChangeDirectory("/Admin/log");
				// The loop pumps messages every 10 ms for up to 10 seconds until three entries
				// appear: the parent entry and both log files.
				DateTime until = DateTime.Now.AddSeconds(10);
				while (list.FileItems.Length < 3 && DateTime.Now < until)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
				Assert.Equal(new[] { "..", "a.log", "b.log" }, list.FileItems.Select(i => i.FileName).OrderBy(n => n).ToArray());
				Assert.Equal("/Admin/log", list.CurrentDirectory);
				connection.Close();
			}
		}

		/// <summary>
		/// Stop (CancelTransfer) halts a throttled upload; the connection reads the server's answer
		/// to the closed transfer, so the next commands get their own replies.
		/// </summary>
		[Fact]
		public void AfterStopDuringAnUploadTheConnectionGoesOnWorking()
		{
			string local = Path.Combine(root, "big.bin");
			// The rate limit keeps the 1000000-byte upload running, so the cancel arrives after
			// the first BytesTransferred event while the transfer is still going.
			File.WriteAllBytes(local, new byte[1000000]);
			using (SecureFTPConnection connection = NewConnection("secret"))
			{
				connection.MaxTransferRate = 100000;
				connection.Connect();
				ManualResetEvent started = new ManualResetEvent(false);
				connection.BytesTransferred += delegate { started.Set(); };
				IAsyncResult upload = connection.BeginUploadFile(local, "big.bin", null, null);
				Assert.True(started.WaitOne(10000));
				connection.CancelTransfer();
				// The cancel surfaces from EndUploadFile as FTPTransferCancelledException. A small
				// upload and a listing afterwards must still work, with the new file showing size
				// 3.
				Assert.Throws<FTPTransferCancelledException>(() => connection.EndUploadFile(upload));

				connection.UploadByteArray(new byte[] { 1, 2, 3 }, "small.bin");
				Assert.Contains(connection.GetFileInfos(), f => f.Name == "small.bin" && f.Size == 3);
				connection.Close();
			}
		}

		[Fact]
		public void ListingParserReadsUnixAndWindowsLines()
		{
			// The total line yields no entry, so four lines give three files. A name with a space
			// is kept whole, and a symbolic link is named by the part before the arrow.
			FTPFile[] unix = new FTPFileParser().Parse(new[]
			{
				"total 3",
				"drwxr-xr-x 2 user group 4096 Jan 01 2020 logs",
				"-rw-r--r-- 1 user group 1234 Mar 5 2019 my file.txt",
				"lrwxrwxrwx 1 user group 7 Mar 5 2019 link -> target",
			});
			Assert.Equal(3, unix.Length);
			Assert.True(unix[0].Dir);
			Assert.Equal("my file.txt", unix[1].Name);
			Assert.Equal(1234, unix[1].Size);
			Assert.Equal(new DateTime(2019, 3, 5), unix[1].LastModified);
			Assert.True(unix[2].Link);
			Assert.Equal("link", unix[2].Name);

			// Windows lines use month-day-year with a two-digit year and 12-hour time, so 01-15-20
			// 09:05AM becomes 15 January 2020 at 09:05.
			FTPFile[] windows = new FTPFileParser().Parse(new[]
			{
				"01-15-20  02:30PM       <DIR>          folder",
				"01-15-20  09:05AM                12345 file.bin",
			});
			Assert.True(windows[0].Dir);
			Assert.Equal(12345, windows[1].Size);
			Assert.Equal(new DateTime(2020, 1, 15, 9, 5, 0), windows[1].LastModified);

			// A line that matches neither format makes Parse throw FTPException.
			Assert.Throws<FTPException>(() => new FTPFileParser().Parse(new[] { "not a listing line" }));
		}
	}
}
