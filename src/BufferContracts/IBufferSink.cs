/*
 * Declares a service component that accepts a count of bytes from a buffer, starting at an offset.
 */
using ComponentContracts;

namespace BufferContracts
{
	internal interface IBufferSink : IServiceComponent
	{
		void WriteBytes(byte[] buffer, int offset, int count);
	}
}
