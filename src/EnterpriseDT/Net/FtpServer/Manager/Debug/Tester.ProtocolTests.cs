/*
 * Five Tester protocol tests, each written as an enumerator of RunInfo steps that a caller pulls
 * one at a time with MoveNext. Each class keeps an integer state that selects the next step. A
 * step runs one call on the owning Tester or on a view it selects, stores the RunInfo.Run result
 * as Current, and moves the state on. Later steps rely on earlier ones: a site or user must be
 * selected before its properties are set, and a limit is applied before connections are counted.
 * Views fetched in one step are kept in fields so that later steps can reuse them.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using EnterpriseDT.Net.FtpServer.Manager;
using EnterpriseDT.Net.FtpServer.Utility;
using EnterpriseDT.Net.FtpServer.Manager.View.User;
using EnterpriseDT.Net.FtpServer.Manager.View.Site;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.Manager.Debug;
using SiteConfigPanels;

#endregion

namespace EnterpriseDT.Net.FtpServer.Manager.Debug
{
	internal partial class Tester
	{
		#region Nested type: FullProtocolTest

		/// <summary>
		/// Runs the full protocol sequence. It selects the test site and turns off anonymous HTTP,
		/// then selects the test user and enables FTP, FTPS, SFTP and HTTP for it. Finally it runs
		/// the HTTP protocol check on the site config view twice, once with false and once with
		/// true.
		/// </summary>
		private sealed class FullProtocolTest : 
			IEnumerable<RunInfo>, 
			IEnumerable, 
			IEnumerator<RunInfo>, 
			IDisposable, 
			IEnumerator
		{
			/// <summary>
			/// Holds the RunInfo from the last step; both Current getters return it.
			/// </summary>
			private RunInfo currentResult;
			/// <summary>
			/// Selects the next step: 0 to 8 are pending steps, 9 is the final step, -1 means a
			/// step is running or the sequence has ended, and -2 is the value GetEnumerator takes
			/// over.
			/// </summary>
			private int state;
			public Tester owner;
			/// <summary>
			/// Stored in step 3 so that steps 4 to 6 set further flags on the same user view
			/// without selecting it again.
			/// </summary>
			public UserPropView userPropView;
			/// <summary>
			/// Stored in step 7 so that step 8 reuses the same site config view for the second HTTP
			/// check.
			/// </summary>
			public SiteConfigControl serverPropView;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			IEnumerator<RunInfo> IEnumerable<RunInfo>.GetEnumerator()
			{
				Tester.FullProtocolTest enumerator;
				// Atomically switches -2 to 0, so only the first caller to find the object in
				// state -2 gets this instance back as its enumerator.
				if (Interlocked.CompareExchange(ref this.state, 0, -2) == -2)
				{
					enumerator = this;
				}
				else
				{
					// Any later or concurrent call gets a fresh enumerator starting at step 0.
					// Only owner is copied, because the view fields are filled in during the run.
					enumerator = new Tester.FullProtocolTest(0);
					enumerator.owner = this.owner;
				}
				return enumerator;
			}

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<RunInfo>)this).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			bool IEnumerator.MoveNext()
			{
				// Each case marks the state -1 before its call and sets the next state only after
				// the call returns. If a step throws, the state stays -1, no case matches, and
				// every later MoveNext returns false.
				switch (this.state)
				{
				case 0:
					this.state = -1;
					// The site must be selected first so that the site config view edited in the
					// next step belongs to the test site.
					this.currentResult = RunInfo.Run(this.owner.SelectView<SiteListView>().TestSelectSite(this.owner.testSite));
					this.state = 1;
					return true;
				case 1:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.owner.SelectView<SiteConfigControl>().TestSetProperty("AnonymousHTTPEnabled", false));
					this.state = 2;
					return true;
				case 2:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.owner.SelectView<UserListView>().TestSelectUser(this.owner.testUserName));
					this.state = 3;
					return true;
				case 3:
					this.state = -1;
					// The user property view is looked up only after the test user has been
					// selected in step 2, so that it shows that user.
					this.userPropView = this.owner.SelectView<UserPropView>();
					this.currentResult = RunInfo.Run(this.userPropView.TestSetProperty("FTPEnabled", true));
					this.state = 4;
					return true;
				case 4:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.userPropView.TestSetProperty("FTPSEnabled", true));
					this.state = 5;
					return true;
				case 5:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.userPropView.TestSetProperty("SFTPEnabled", true));
					this.state = 6;
					return true;
				case 6:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.userPropView.TestSetProperty("HTTPEnabled", true));
					this.state = 7;
					return true;
				case 7:
					this.state = -1;
					this.serverPropView = this.owner.SelectView<SiteConfigControl>();
					this.currentResult = RunInfo.Run(this.owner.TestHTTPProtocols(this.serverPropView, this.owner.testSite, false));
					this.state = 8;
					return true;
				case 8:
					this.state = -1;
					// This repeats step 7 with the flag set to true, reusing the view stored in
					// serverPropView.
					this.currentResult = RunInfo.Run(this.owner.TestHTTPProtocols(this.serverPropView, this.owner.testSite, true));
					this.state = 9;
					return true;
				case 9:
					this.state = -1;
					// The final step returns false without setting a result, so Current keeps the
					// RunInfo from step 8.
					break;
				}
				return false;
			}

			RunInfo IEnumerator<RunInfo>.Current
			{
				[DebuggerHidden]
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.currentResult;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				// Reset always throws NotSupportedException; callers that want to run the test
				// again must call GetEnumerator.
				throw new NotSupportedException();
			}

			/// <summary>
			/// Dispose does nothing, because no step holds a resource between calls.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			void IDisposable.Dispose()
			{
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.currentResult;
				}
			}

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public FullProtocolTest(int initialState)
			{
				// The starting state is chosen by the caller. GetEnumerator passes 0 for a ready
				// enumerator, and an instance created with -2 is claimed by its first
				// GetEnumerator call.
				this.state = initialState;
			}
		}

		#endregion

		#region Nested type: AnonymousFtpTest

		/// <summary>
		/// Tests anonymous FTP access on the test site. After the site is selected,
		/// EnableFieldsTest runs twice with the same FTP settings, first with false and then with
		/// true as its last argument.
		/// </summary>
		private sealed class AnonymousFtpTest : 
			IEnumerable<RunInfo>, 
			IEnumerable, 
			IEnumerator<RunInfo>, 
			IDisposable, 
			IEnumerator
		{
			private RunInfo currentResult;
			private int state;
			public Tester owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			IEnumerator<RunInfo> IEnumerable<RunInfo>.GetEnumerator()
			{
				Tester.AnonymousFtpTest enumerator;
				if (Interlocked.CompareExchange(ref this.state, 0, -2) == -2)
				{
					enumerator = this;
				}
				else
				{
					enumerator = new Tester.AnonymousFtpTest(0);
					enumerator.owner = this.owner;
				}
				return enumerator;
			}

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<RunInfo>)this).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			bool IEnumerator.MoveNext()
			{
				switch (this.state)
				{
				case 0:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.owner.SelectView<SiteListView>().TestSelectSite(this.owner.testSite));
					this.state = 1;
					return true;
				case 1:
					this.state = -1;
					// The "anonymous" and "test" arguments, the port field name and the null path
					// are passed exactly as given. Only the last argument differs from step 2.
					this.currentResult = RunInfo.Run(this.owner.EnableFieldsTest(this.owner.testSite, FileTransferProtocol.FTP, "AnonymousEnabled", "PortFTP", "anonymous", "test", null, false));
					this.state = 2;
					return true;
				case 2:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.owner.EnableFieldsTest(this.owner.testSite, FileTransferProtocol.FTP, "AnonymousEnabled", "PortFTP", "anonymous", "test", null, true));
					this.state = 3;
					return true;
				case 3:
					this.state = -1;
					break;
				}
				return false;
			}

			RunInfo IEnumerator<RunInfo>.Current
			{
				[DebuggerHidden]
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.currentResult;
				}
			}

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			void IDisposable.Dispose()
			{
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.currentResult;
				}
			}

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public AnonymousFtpTest(int initialState)
			{
				this.state = initialState;
			}
		}

		#endregion

		#region Nested type: AnonymousHttpTest

		/// <summary>
		/// Tests anonymous HTTP access on the test site. It has the same three steps as
		/// AnonymousFtpTest but uses HTTP, the anonymous HTTP flag and the HTTP port field.
		/// </summary>
		private sealed class AnonymousHttpTest : 
			IEnumerable<RunInfo>, 
			IEnumerable, 
			IEnumerator<RunInfo>, 
			IDisposable, 
			IEnumerator
		{
			private RunInfo currentResult;
			private int state;
			public Tester owner;

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			IEnumerator<RunInfo> IEnumerable<RunInfo>.GetEnumerator()
			{
				Tester.AnonymousHttpTest enumerator;
				if (Interlocked.CompareExchange(ref this.state, 0, -2) == -2)
				{
					enumerator = this;
				}
				else
				{
					enumerator = new Tester.AnonymousHttpTest(0);
					enumerator.owner = this.owner;
				}
				return enumerator;
			}

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<RunInfo>)this).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			bool IEnumerator.MoveNext()
			{
				switch (this.state)
				{
				case 0:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.owner.SelectView<SiteListView>().TestSelectSite(this.owner.testSite));
					this.state = 1;
					return true;
				case 1:
					this.state = -1;
					// Unlike the FTP test, the two string arguments are null here and the path
					// argument is "/".
					this.currentResult = RunInfo.Run(this.owner.EnableFieldsTest(this.owner.testSite, FileTransferProtocol.HTTP, "AnonymousHTTPEnabled", "PortHTTP", null, null, "/", false));
					this.state = 2;
					return true;
				case 2:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.owner.EnableFieldsTest(this.owner.testSite, FileTransferProtocol.HTTP, "AnonymousHTTPEnabled", "PortHTTP", null, null, "/", true));
					this.state = 3;
					return true;
				case 3:
					this.state = -1;
					break;
				}
				return false;
			}

			RunInfo IEnumerator<RunInfo>.Current
			{
				[DebuggerHidden]
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.currentResult;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			void IDisposable.Dispose()
			{
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.currentResult;
				}
			}

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public AnonymousHttpTest(int initialState)
			{
				this.state = initialState;
			}
		}

		#endregion

		#region Nested type: MaxConnectionsTest

		/// <summary>
		/// Checks that the site-wide connection limit is enforced. The test sets the limit to 3,
		/// applies it and counts concurrent FTP connections, then raises the limit to 10, applies
		/// it and counts again.
		/// </summary>
		private sealed class MaxConnectionsTest : 
			IEnumerable<RunInfo>, 
			IEnumerable, 
			IEnumerator<RunInfo>, 
			IDisposable, 
			IEnumerator
		{
			private RunInfo currentResult;
			private int state;
			public Tester owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			IEnumerator<RunInfo> IEnumerable<RunInfo>.GetEnumerator()
			{
				Tester.MaxConnectionsTest enumerator;
				if (Interlocked.CompareExchange(ref this.state, 0, -2) == -2)
				{
					enumerator = this;
				}
				else
				{
					enumerator = new Tester.MaxConnectionsTest(0);
					enumerator.owner = this.owner;
				}
				return enumerator;
			}

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<RunInfo>)this).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			bool IEnumerator.MoveNext()
			{
				switch (this.state)
				{
				case 0:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.owner.SelectView<SiteListView>().TestSelectSite(this.owner.testSite));
					this.state = 1;
					return true;
				case 1:
					this.state = -1;
					// Setting the property changes only the view. ApplyChanges in the next step
					// must run before the connection test, or the old limit would still be in
					// force.
					this.currentResult = RunInfo.Run(this.owner.SelectView<SiteConfigControl>().TestSetProperty("MaxConnections", 3));
					this.state = 2;
					return true;
				case 2:
					this.state = -1;
					this.currentResult = RunInfo.Run(Tester.ApplyChanges("Set MaxConnections"));
					this.state = 3;
					return true;
				case 3:
					this.state = -1;
					// Four connections are attempted for the single test user and 3 are expected
					// to work, which matches the limit of 3 set in step 1.
					this.currentResult = RunInfo.Run(this.owner.TestConcurrentConnections(FileTransferProtocol.FTP, this.owner.ServerAddress, this.owner.testSite, "PortFTP", new string[] { this.owner.testUserName }, this.owner.testPassword, 4, 3));
					this.state = 4;
					return true;
				case 4:
					this.state = -1;
					// Raises the limit to 10 so that it no longer restricts the four attempts.
					this.currentResult = RunInfo.Run(this.owner.SelectView<SiteConfigControl>().TestSetProperty("MaxConnections", 10));
					this.state = 5;
					return true;
				case 5:
					this.state = -1;
					this.currentResult = RunInfo.Run(Tester.ApplyChanges("Set MaxConnections"));
					this.state = 6;
					return true;
				case 6:
					this.state = -1;
					// With the limit at 10, all 4 of the 4 attempted connections are expected to
					// work.
					this.currentResult = RunInfo.Run(this.owner.TestConcurrentConnections(FileTransferProtocol.FTP, this.owner.ServerAddress, this.owner.testSite, "PortFTP", new string[] { this.owner.testUserName }, this.owner.testPassword, 4, 4));
					this.state = 7;
					return true;
				case 7:
					this.state = -1;
					break;
				}
				return false;
			}

			RunInfo IEnumerator<RunInfo>.Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				[DebuggerHidden]
				get
				{
					return this.currentResult;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			void IDisposable.Dispose()
			{
			}

			object IEnumerator.Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				[DebuggerHidden]
				get
				{
					return this.currentResult;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			public MaxConnectionsTest(int initialState)
			{
				this.state = initialState;
			}
		}

		#endregion

		#region Nested type: MaxConnectionsPerUserTest

		/// <summary>
		/// Checks the per-user connection limit. The test creates a second user, sets the per-user
		/// limit to 3 and applies it, then tests one user and two users. It then raises the limit
		/// to 10 and checks that all four connections work for one user.
		/// </summary>
		private sealed class MaxConnectionsPerUserTest : 
			IEnumerable<RunInfo>, 
			IEnumerable, 
			IEnumerator<RunInfo>, 
			IDisposable, 
			IEnumerator
		{
			private RunInfo currentResult;
			private int state;
			public Tester owner;
			/// <summary>
			/// Set in step 0 and used again in step 7 for the two-user connection test.
			/// </summary>
			public string secondUserName;

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			IEnumerator<RunInfo> IEnumerable<RunInfo>.GetEnumerator()
			{
				Tester.MaxConnectionsPerUserTest enumerator;
				if (Interlocked.CompareExchange(ref this.state, 0, -2) == -2)
				{
					enumerator = this;
				}
				else
				{
					enumerator = new Tester.MaxConnectionsPerUserTest(0);
					enumerator.owner = this.owner;
				}
				return enumerator;
			}

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<RunInfo>)this).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			bool IEnumerator.MoveNext()
			{
				switch (this.state)
				{
				case 0:
					this.state = -1;
					// The second user's name is the test user name followed by "2". For example,
					// "tester" becomes "tester2", and the second user shares the test password.
					this.secondUserName = this.owner.testUserName + "2";
					// The second user is prepared before the site is selected, so that it exists
					// when the two-user connection test runs.
					this.currentResult = RunInfo.Run(this.owner.PrepareTestUser(this.secondUserName, this.owner.testPassword));
					this.state = 1;
					return true;
				case 1:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.owner.SelectView<SiteListView>().TestSelectSite(this.owner.testSite));
					this.state = 2;
					return true;
				case 2:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.owner.SelectView<SiteConfigControl>().TestSetProperty("MaxConnectionsPerUser", 3));
					this.state = 3;
					return true;
				case 3:
					this.state = -1;
					this.currentResult = RunInfo.Run(Tester.ApplyChanges("Set MaxConnectionsPerUser=3"));
					this.state = 4;
					return true;
				case 4:
					this.state = -1;
					// The Trace steps yield a RunInfo message only; they change no settings.
					this.currentResult = RunInfo.Trace("Attempting 4 connections with 1 users - expecting 3 to work", new object[0]);
					this.state = 5;
					return true;
				case 5:
					this.state = -1;
					this.currentResult = RunInfo.Run(this.owner.TestConcurrentConnections(FileTransferProtocol.FTP, this.owner.ServerAddress, this.owner.testSite, "PortFTP", new string[]
					{
						this.owner.testUserName
					}, this.owner.testPassword, 4, 3));
					this.state = 6;
					return true;
				case 6:
					this.state = -1;
					this.currentResult = RunInfo.Trace("Attempting 8 connections with 2 users - expecting 6 to work", new object[0]);
					this.state = 7;
					return true;
				case 7:
					this.state = -1;
					// Four attempts are made per user for each of the two users, so 8 in total.
					// With a per-user limit of 3, 3 + 3 = 6 are expected to work, as the trace in
					// step 6 states.
					this.currentResult = RunInfo.Run(this.owner.TestConcurrentConnections(FileTransferProtocol.FTP, this.owner.ServerAddress, this.owner.testSite, "PortFTP", new string[]
					{
						this.owner.testUserName,
						this.secondUserName
					}, this.owner.testPassword, 4, 6));
					this.state = 8;
					return true;
				case 8:
					this.state = -1;
					// Raises the per-user limit to 10, which takes effect only after ApplyChanges
					// in the next step.
					this.currentResult = RunInfo.Run(this.owner.SelectView<SiteConfigControl>().TestSetProperty("MaxConnectionsPerUser", 10));
					this.state = 9;
					return true;
				case 9:
					this.state = -1;
					this.currentResult = RunInfo.Run(Tester.ApplyChanges("Set MaxConnectionsPerUser"));
					this.state = 10;
					return true;
				case 10:
					this.state = -1;
					// With the per-user limit at 10, all 4 attempts by the single test user are
					// expected to work.
					this.currentResult = RunInfo.Run(this.owner.TestConcurrentConnections(FileTransferProtocol.FTP, this.owner.ServerAddress, this.owner.testSite, "PortFTP", new string[] { this.owner.testUserName }, this.owner.testPassword, 4, 4));
					this.state = 11;
					return true;
				case 11:
					this.state = -1;
					break;
				}
				return false;
			}

			RunInfo IEnumerator<RunInfo>.Current
			{
				[DebuggerHidden]
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.currentResult;
				}
			}

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			void IDisposable.Dispose()
			{
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.currentResult;
				}
			}

			[DebuggerHidden]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public MaxConnectionsPerUserTest(int initialState)
			{
				this.state = initialState;
			}
		}

		#endregion

	}
}
