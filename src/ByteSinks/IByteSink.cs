/*
 * Base handler that also receives byte ranges given as buffer, offset and count.
 */
using HandlerContracts;
namespace ByteSinks;

internal interface IByteSink : IBaseHandler
{
	void WriteBytes(byte[] buffer, int offset, int count);
}
