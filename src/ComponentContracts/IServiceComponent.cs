namespace ComponentContracts
{
	/// <summary>
	/// Common base of the service components (buffer sinks, message handlers).
	/// </summary>
	internal interface IServiceComponent
	{
	}
}
