using System.Collections.Generic;

namespace EnterpriseDT.Util.Json
{
	/// <summary>
	/// A JSON object: its members by name.
	/// </summary>
	public class JsonObject : Dictionary<string, object>
	{
	}
}
