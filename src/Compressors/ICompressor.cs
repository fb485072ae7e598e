/*
 * Sets a compression type and level, then compresses or decompresses whole byte arrays.
 */
using EnterpriseDT.Net.Ftp.Ssh;
namespace Compressors;

internal interface ICompressor
{
	void SetLevel(CompressionType type, int level);

	byte[] Compress(byte[] data);

	byte[] Decompress(byte[] data);
}
