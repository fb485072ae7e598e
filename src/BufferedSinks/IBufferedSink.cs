/*
 * Named sink that accepts raw bytes, typed blocks and frames, with flush, reset, close and error
 * logging.
 */
using System;
namespace BufferedSinks;

internal interface IBufferedSink
{
	string GetName();

	void WriteBytes(byte[] buffer, int offset, int count);

	void WriteBlock(int type, byte[] data);

	void Flush();

	void Reset();

	void LogError(Exception exception, string message);

	void Close();

	void WriteFrame(byte type, byte[] buffer, int offset, int count);
}
