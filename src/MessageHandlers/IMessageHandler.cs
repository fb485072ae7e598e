/*
 * Base handler that also receives channel messages one at a time.
 */
using jwm1qGinWuIbVE5dNpH;
using VMdib2pLO74NwJXaKg;
namespace MessageHandlers;

internal interface IMessageHandler : IBaseHandler
{
	void HandleMessage(ChannelMessage message);
}
