/*
 * Declares a service component that receives each message as one string.
 */
using ComponentContracts;

namespace MessagingContracts
{
	internal interface IMessageHandler : IServiceComponent
	{
		void HandleMessage(string message);
	}
}
