using VMdib2pLO74NwJXaKg;
namespace TransferHandlers;

/// <summary>
/// Handler that also receives file system paths.
/// </summary>
internal interface ITransferHandler : IBaseHandler
{
	void HandlePath(string path);
}
