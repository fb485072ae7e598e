namespace EnterpriseDT.Util.Debug
{
	/// <summary>
	/// Logging levels by name, from the quietest to the most verbose. The names are the ones
	/// shown to the user and stored in the configuration.
	/// </summary>
	public enum LogLevel
	{
		Off,
		Fatal,
		Error,
		Warning,
		Information,
		Debug,
		All
	}
}
