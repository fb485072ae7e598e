/*
 * Tests the FTP library's WinForms controls against an FtpServer running in this process, rooted
 * in a fresh temporary folder. The constructor creates the local and server folders, starts the
 * server on a free port, and points one shared SecureFTPConnection at it with the admin login and
 * the /Admin directory. Each test binds one control to that connection, connects, and drives the
 * control through its own methods; no window is shown. Wait pumps this thread's messages so the
 * controls' events can run while a test waits. Dispose closes the connection, stops the server and
 * then deletes the whole temporary tree.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using AdminServer;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.Ftp.Forms;
using EnterpriseDT.Util.Debug;
using Xunit;

namespace Manager.Tests
{
	/// <summary>
	/// The library's controls, each bound to a connection to the stand-in on a port of
	/// 2200-2299; no window is shown, so the connection raises their events directly.
	/// </summary>
	public class FtpControlsTests : IDisposable
	{
		/// <summary>
		/// A GUID in "N" format (32 hex digits, no dashes) makes the folder unique to each test
		/// instance, so runs never share files; Dispose deletes it recursively.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), "ftpcontrols-" + Guid.NewGuid().ToString("N"));
		private readonly string local;
		private readonly FtpServer server;
		private readonly SecureFTPConnection connection = new SecureFTPConnection();

		public FtpControlsTests()
		{
			local = Directory.CreateDirectory(Path.Combine(root, "local")).FullName;
			server = new FtpServer(Path.Combine(root, "server"), "admin", "secret");
			// The search starts at a random port from 2200 to 2299 and wraps from 2299 back to
			// 2200. A busy port throws SocketException and moves on to the next, so a start at
			// 2298 tries 2298, 2299, 2200 and so on until Start succeeds.
			for (int port = 2200 + new Random().Next(100); ; port = port == 2299 ? 2200 : port + 1)
			{
				try
				{
					server.Start(port);
					break;
				}
				catch (SocketException)
				{
				}
			}
			connection.ServerAddress = "127.0.0.1";
			// The loop variable is out of scope here, so the bound port is read back from
			// server.Port.
			connection.ServerPort = server.Port;
			connection.UserName = "admin";
			connection.Password = "secret";
			// /Admin on the server is the folder Remote resolves on disk, so files the tests write
			// there are the ones the connection lists.
			connection.ServerDirectory = "/Admin";
		}

		public void Dispose()
		{
			// The connection is closed before the server stops, and the folder tree is deleted
			// only after both.
			connection.Dispose();
			server.Stop();
			Directory.Delete(root, true);
		}

		private string Remote(string name)
		{
			// Gives the on-disk path of a file in the connection's server directory, so tests can
			// set up and check remote files without going through FTP.
			return Path.Combine(root, "server", "Admin", name);
		}

		/// <summary>
		/// Waits for the event, running the messages of this thread's controls meanwhile.
		/// </summary>
		private static void Wait(ManualResetEvent done)
		{
			// This is a 10-second deadline. WaitOne(20) polls every 20 ms, DoEvents runs queued
			// messages in between, and the assertion fails the test once the deadline has passed.
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!done.WaitOne(20))
			{
				Application.DoEvents();
				Assert.True(DateTime.Now < end, "timed out");
			}
		}

		/// <summary>
		/// A synchronize view on the connected connection, filled by a listing; the event is set
		/// when it has synchronised.
		/// </summary>
		private FTPSynchronizeView ConnectedView(ManualResetEvent synchronized)
		{
			FTPSynchronizeView view = new FTPSynchronizeView();
			// Subscribes before the connection is bound, so no Synchronized event can be missed.
			view.Synchronized += delegate { synchronized.Set(); };
			view.Connection = connection;
			connection.LocalDirectory = local;
			// The listing after Connect fills the view's items, so the view comes back ready to
			// inspect.
			connection.Connect();
			connection.GetFileInfos();
			return view;
		}

		[Fact]
		public void SynchronizeViewComparesTheFoldersAndSynchronisesEachWay()
		{
			File.WriteAllText(Path.Combine(local, "up.txt"), "local only");
			File.WriteAllText(Remote("down.txt"), "remote only");
			ManualResetEvent synchronized = new ManualResetEvent(false);
			using (FTPSynchronizeView view = ConnectedView(synchronized))
			{
				// Items are sorted by name so the assertions don't depend on the order the view
				// lists them in.
				FTPSynchronizeViewItem[] items = view.Items.Cast<FTPSynchronizeViewItem>().OrderBy(i => i.SyncPair.Name).ToArray();
				Assert.Equal(new[] { "down.txt", "up.txt" }, items.Select(i => i.SyncPair.Name).ToArray());
				// In the default direction, the local-only file is set to Upload and the
				// remote-only file gets no action.
				Assert.Equal(new[] { FTPSyncAction.None, FTPSyncAction.Upload }, items.Select(i => i.Action).ToArray());
				// An item with no action is left unchecked.
				Assert.False(items[0].Checked);

				view.Synchronize();
				Wait(synchronized);
				Assert.Equal("local only", File.ReadAllText(Remote("up.txt")));
				// The remote-only file isn't fetched while the direction is upload.
				Assert.False(File.Exists(Path.Combine(local, "down.txt")));

				synchronized.Reset();
				view.Direction = TransferDirection.DOWNLOAD;
				File.WriteAllText(Remote("gone.txt"), "removed before the run");
				// A fresh listing makes the view rebuild its items for the new direction and picks
				// up gone.txt.
				connection.GetFileInfos();
				Assert.Equal(FTPSyncAction.Download, view.Items.Cast<FTPSynchronizeViewItem>().Single(i => i.SyncPair.Name == "down.txt").Action);
				// The server refuses the download of a file removed after the listing; the run
				// goes on and the refusal is logged.
				File.Delete(Remote("gone.txt"));
				// Captures logged exceptions so the refused download can be checked after the run.
				InfrastructureTests.ListAppender appender = new InfrastructureTests.ListAppender();
				Logger.AddAppender(appender);
				try
				{
					view.Synchronize();
					Wait(synchronized);
				}
				finally
				{
					// Removal sits in finally because the logger's appenders are shared; a
					// timed-out Wait would otherwise leave this appender attached for later tests.
					Logger.RemoveAppender(appender);
				}
				Assert.Equal("remote only", File.ReadAllText(Path.Combine(local, "down.txt")));
				// 550 is the FTP reply for a file that isn't available, here gone.txt.
				Assert.Contains(appender.Errors, e => e is FTPException && ((FTPException)e).ReplyCode == 550);

				// Excluded, a file that matches either pattern is left out of the list.
				view.FileNameFilter = "*.log;*.txt";
				view.ExcludeFilesInFilter = true;
				// Both up.txt and down.txt match *.txt, so excluding the filter's matches leaves
				// no items.
				Assert.Empty(view.Items);
			}
		}

		[Fact]
		public void SynchronizeViewDeletesTheTargetWhoseSourceIsAbsentOnlyWhenAsked()
		{
			// The only file is on the server, so in the default upload direction it is a target
			// without a source.
			File.WriteAllText(Remote("old.txt"), "gone locally");
			ManualResetEvent synchronized = new ManualResetEvent(false);
			using (FTPSynchronizeView view = ConnectedView(synchronized))
			{
				Assert.Equal(FTPSyncAction.None, view.Items.Cast<FTPSynchronizeViewItem>().Single().Action);
				// With nothing to do, the run ends at once.
				view.Synchronize();
				Wait(synchronized);
				synchronized.Reset();
				// Turning this on changes that item's action from None to Delete.
				view.DeleteIfSourceAbsent = true;
				Assert.Equal(FTPSyncAction.Delete, view.Items.Cast<FTPSynchronizeViewItem>().Single().Action);
				view.Synchronize();
				Wait(synchronized);
				Assert.False(File.Exists(Remote("old.txt")));
			}
		}

		[Fact]
		public void LocalFileListUploadsTheSelectedFile()
		{
			File.WriteAllText(Path.Combine(local, "a.txt"), "from the list");
			using (FTPLocalFileList list = new FTPLocalFileList())
			{
				ManualResetEvent uploaded = new ManualResetEvent(false);
				// Waits on the connection's Uploaded event rather than on the list, since the
				// transfer runs through the connection.
				connection.Uploaded += delegate { uploaded.Set(); };
				list.Connection = connection;
				connection.LocalDirectory = local;
				connection.Connect();
				// The list fills its items from the local directory once connected.
				FTPFileListItem item = list.FileItems.Single(i => i.FileInfo.Name == "a.txt");
				// Mono's list view keeps a selection only once it has its window.
				Assert.NotEqual(IntPtr.Zero, list.fileListView.Handle);
				item.Selected = true;
				// Transfers the selected item; for the local list that is an upload into the
				// server directory.
				list.TransferSelectedItems();
				Wait(uploaded);
				Assert.Equal("from the list", File.ReadAllText(Remote("a.txt")));
			}
		}

		/// <summary>
		/// A right-click on the remote file list opens its menu (no Upload there); its New Folder
		/// makes the folder on the server.
		/// </summary>
		[Fact]
		public void RemoteFileListMenuOpensOnRightClickAndMakesAFolder()
		{
			using (FTPRemoteFileList list = new FTPRemoteFileList())
			{
				list.Connection = connection;
				connection.Connect();
				string[] shown = null;
				// Shown, the menu runs its own message loop until it is dismissed: the handler
				// leaves it at once.
				list.Menu.Popup += delegate
				{
					shown = list.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
					throw new OperationCanceledException();
				};
				// OnMouseUp is protected, so it is called by reflection. The Popup handler's
				// exception comes back wrapped in TargetInvocationException, which shows the
				// right-click did open the menu.
				Assert.Throws<System.Reflection.TargetInvocationException>(() => typeof(Control)
					.GetMethod("OnMouseUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(list.fileListView, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) }));
				// The menu offers Download, Rename, Delete and New Folder; Upload isn't among
				// them.
				Assert.Equal(new[] { "Download", "Rename", "Delete", "New Folder" }, shown);

				list.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "New Folder").PerformClick();
				// The folder exists straight after the click, with no Wait, so the command
				// completes before PerformClick returns.
				Assert.True(Directory.Exists(Remote("New Folder")));
			}
		}

		[Fact]
		public void ConnectionEditorShowsWhatWasSavedWhenItIsLoadedBack()
		{
			string file = Path.Combine(root, "connection.ftp");
			using (FTPConnectionEditor editor = new FTPConnectionEditor())
			using (SecureFTPConnection loaded = new SecureFTPConnection())
			{
				editor.Connection = connection;
				// Setting the value through the editor's property descriptor writes it to the
				// bound connection, as the next assertion checks.
				PropertyDescriptor port = editor.Properties.GetPropertyDescriptors()["ServerPort"];
				port.SetValue(connection, 2299);
				Assert.Equal(2299, connection.ServerPort);
				connection.Save(file);

				// Rebinding the editor to a new connection shows that connection's values,
				// starting with the default port 21.
				editor.Connection = loaded;
				port = editor.Properties.GetPropertyDescriptors()["ServerPort"];
				Assert.Equal(21, port.GetValue(loaded));
				// After Load, the same property reads back the saved 2299 and the saved address.
				// The descriptors are fetched again from the editor after each change.
				loaded.Load(file);
				port = editor.Properties.GetPropertyDescriptors()["ServerPort"];
				Assert.Equal(2299, port.GetValue(loaded));
				Assert.Equal("127.0.0.1", editor.Properties.GetPropertyDescriptors()["ServerAddress"].GetValue(loaded));
			}
		}

		[Fact]
		public void ConnectionEditorShowsOnlyThePropertiesItsSettingsName()
		{
			using (FTPConnectionEditor editor = new FTPConnectionEditor())
			{
				editor.Connection = connection;
				FTPConnectionProperties properties = new FTPConnectionProperties(false);
				properties.AddCategory("Connection", "Server", true);
				properties.AddProperty("Connection", "ServerAddress", "Host", "Address of the server", true, 1);
				// Assigning a properties object that has one category and one property narrows the
				// editor to exactly that property, under its display name and category.
				editor.Properties = properties;
				PropertyDescriptor host = Assert.Single(properties.GetPropertyDescriptors().Cast<PropertyDescriptor>());
				Assert.Equal("Host", host.DisplayName);
				Assert.Equal("Server", host.Category);
				// The renamed descriptor still reads the connection's real ServerAddress.
				Assert.Equal("127.0.0.1", host.GetValue(connection));
			}
		}

		[Fact]
		public void ControllerConnectsAndClosesFromItsMenuItems()
		{
			using (FTPController controller = new FTPController())
			{
				MenuItem connect = new MenuItem("Connect"), close = new MenuItem("Close");
				ManualResetEvent connected = new ManualResetEvent(false), closed = new ManualResetEvent(false);
				controller.Connection = connection;
				connection.Connected += delegate { connected.Set(); };
				connection.Closed += delegate { closed.Set(); };
				// Assigning the menu items as event sources makes their clicks connect and close.
				controller.ConnectEventSource = connect;
				controller.CloseEventSource = close;

				connect.PerformClick();
				Wait(connected);
				Assert.True(connection.IsConnected);
				// While connected, Close is enabled and Connect is disabled; after closing,
				// Connect is enabled again.
				Assert.True(close.Enabled);
				Assert.False(connect.Enabled);

				close.PerformClick();
				Wait(closed);
				Assert.False(connection.IsConnected);
				Assert.True(connect.Enabled);
			}
		}
	}
}
