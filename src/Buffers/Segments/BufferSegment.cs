/*
 * Describes a slice of a byte array by offset and length, with a read position that starts at
 * zero. Each of the two constructors sets either a tag object or a cipher state, and leaves the
 * other null.
 */
using System.Runtime.CompilerServices;

namespace Buffers.Segments
{
	internal class BufferSegment
	{
		public byte[] Data;
		public int Offset;
		public int Length;
		public int Position;
		/// <summary>
		/// Set equal to Length at construction, so it keeps the starting size even if Length is
		/// changed later.
		/// </summary>
		public int TotalLength;
		public Streams.ChunkReader Source;
		public object Tag;
		public Crypto.CipherState Context;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BufferSegment(byte[] data, int offset, int length, Streams.ChunkReader source, object tag)
		{
			Data = data;
			Offset = offset;
			Length = length;
			Position = 0;
			Source = source;
			TotalLength = length;
			Tag = tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BufferSegment(byte[] data, int offset, int length, Streams.ChunkReader source, Crypto.CipherState context)
		{
			Data = data;
			Offset = offset;
			Length = length;
			Position = 0;
			Source = source;
			TotalLength = length;
			Context = context;
		}
	}
}
