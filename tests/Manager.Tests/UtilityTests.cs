/*
 * Unit tests pin down the behaviour of small helper types: a stream limited to one byte range of a
 * file, a case-insensitive list of server reply fragments with change notification, a bounded byte
 * buffer, content-keyed byte sequences, authorization type lookup, password-based key derivation
 * and permission flag composites. Each test builds its own objects and shares no state with the
 * others, and only the first touches disk, through a temporary file removed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AuthorizationTypes;
using ByteBuffers;
using ByteSignature;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Net.FtpServer.FileSystem;
using EnterpriseDT.Util;
using KeyDerivation;
using Xunit;

namespace Manager.Tests
{
	public class UtilityTests
	{
		[Fact]
		public void FileSegmentStreamReadsOnlyItsSegment()
		{
			string path = Path.GetTempFileName();
			try
			{
				// Each byte holds its own index, so a byte read back shows which file position it
				// came from.
				byte[] data = new byte[100];
				for (int i = 0; i < data.Length; i++)
					data[i] = (byte)i;
				File.WriteAllBytes(path, data);

				using (var stream = new FileSegmentStream(path, 10, 20, FileMode.Open, FileAccess.Read))
				{
					byte[] buffer = new byte[50];
					// Offset 10 and length 20 cover file bytes 10 through 29, so a 50-byte request
					// yields only 20 bytes.
					Assert.Equal(20, stream.Read(buffer, 0, 50));
					Assert.Equal(10, buffer[0]);
					Assert.Equal(29, buffer[19]);
					// A second read at the segment's end returns 0 rather than continuing into the
					// rest of the file.
					Assert.Equal(0, stream.Read(buffer, 0, 50));
					Assert.Throws<IOException>(() => stream.SegmentOffset = 5);
					Assert.Throws<IOException>(() => stream.SegmentLength = 10);
				}
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void ServerStringsMatchCaseInsensitiveSubstringsAndNotifyChanges()
		{
			var strings = new ServerStrings();
			int changes = 0;
			strings.SetListChangedHandler((s, e) => changes++);
			strings.AddRange(new[] { "file exists", "already" });
			strings[0] = "file exists";
			// After the range add and one index assignment, the handler has run exactly once.
			Assert.Equal(1, changes);

			Assert.True(strings.Matches("550 File EXISTS here"));
			Assert.False(strings.Matches("550 Permission denied"));
		}

		[Fact]
		public void ByteBufferRefusesToCopyPastItsCapacity()
		{
			var buffer = new ByteBuffer(100);
			buffer.SetOffset(10);
			buffer.Copy(new byte[80], 0, 80);
			// Capacity 100 minus offset 10 minus 80 copied bytes leaves 10.
			Assert.Equal(10, buffer.GetRemaining());
			// Eleven bytes exceed the 10 remaining by one.
			Assert.Throws<ApplicationException>(() => buffer.Copy(new byte[11], 0, 11));
		}

		[Fact]
		public void ByteSequenceKeysCompareByContentNotBySum()
		{
			var set = new HashSet<ByteSequenceKey> { new ByteSequenceKey(new byte[] { 1, 2 }) };
			Assert.Contains(new ByteSequenceKey(new byte[] { 1, 2 }), set);
			// Both arrays sum to 3, so equal sums must not make the keys equal.
			Assert.DoesNotContain(new ByteSequenceKey(new byte[] { 2, 1 }), set);
		}

		[Fact]
		public void AuthorizationTypeIdsMatchExactly()
		{
			Assert.Same(AuthorizationType.WINDOWS, AuthorizationType.FromId("WINDOWS"));
			Assert.Same(AuthorizationType.SERVER, AuthorizationType.GetDefault());
			// Lookup is case-sensitive, and a known id returns the same shared instance.
			Assert.Throws<ArgumentException>(() => AuthorizationType.FromId("windows"));
		}

		[Fact]
		public void DerivedKeyDependsOnPasswordAndSaltAndNeedsALongSalt()
		{
			string key = PasswordKeyDerivation.DeriveKey("secret", "saltsalt");
			Assert.Equal(key, PasswordKeyDerivation.DeriveKey("secret", "saltsalt"));
			Assert.NotEqual(key, PasswordKeyDerivation.DeriveKey("secret", "saltsal2"));
			Assert.NotEqual(key, PasswordKeyDerivation.DeriveKey("secre7", "saltsalt"));
			// An eight-character salt is accepted while this five-character one is rejected.
			Assert.Throws<ArgumentException>(() => PasswordKeyDerivation.DeriveKey("secret", "short"));
		}

		[Fact]
		public void PermissionCompositesCoverTheirParts()
		{
			// All is the low twelve bits.
			Assert.Equal(0x0FFF, (int)PermissionBits.All);
			Assert.Equal(PermissionBits.FileRead | PermissionBits.DirList | PermissionBits.DirChange, PermissionBits.ReadOnly);
			Assert.True((PermissionBits.AllWrite & PermissionBits.IgnoreFilters) != 0);
			Assert.True((PermissionBits.AllWrite & PermissionBits.FileRead) == 0);
		}
	}
}
