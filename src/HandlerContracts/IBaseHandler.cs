namespace HandlerContracts;

/// <summary>
/// Common base of the handlers (byte sinks, transfer handlers).
/// </summary>
internal interface IBaseHandler
{
}
