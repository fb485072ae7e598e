using System.Collections.Generic;

namespace EnterpriseDT.Util.Json
{
	/// <summary>
	/// A JSON array.
	/// </summary>
	public class JsonArray : List<object>
	{
	}
}
