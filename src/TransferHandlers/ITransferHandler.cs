/*
 * Base handler that also receives a path string to handle.
 */
using HandlerContracts;
namespace TransferHandlers;

internal interface ITransferHandler : IBaseHandler
{
	void HandlePath(string path);
}
