/*
 * Converts JSON text to .NET values and back with JavaScriptSerializer, then rewrites the tree it
 * reads, recursively turning each string-keyed dictionary into a JsonObject and each list into a
 * JsonArray, so callers such as JsonRpc can cast the result directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace EnterpriseDT.Util.Json
{
	/// <summary>
	/// Reads and writes JSON text (with the framework's JavaScriptSerializer); objects are read as
	/// JsonObject and arrays as JsonArray.
	/// </summary>
	public static class JsonSerializer
	{
		public static string SerializeObject(object value)
		{
			return new JavaScriptSerializer().Serialize(value);
		}

		public static object DeserializeObject(string json)
		{
			return Convert(new JavaScriptSerializer().DeserializeObject(json));
		}

		private static object Convert(object value)
		{
			IDictionary<string, object> map = value as IDictionary<string, object>;
			if (map != null)
			{
				JsonObject obj = new JsonObject();
				foreach (KeyValuePair<string, object> member in map)
					obj[member.Key] = Convert(member.Value);
				return obj;
			}
			// Lists are rebuilt item by item in their order, so objects nested inside arrays
			// become JsonObject too.
			if (value is IList && !(value is string))
			{
				JsonArray array = new JsonArray();
				foreach (object item in (IList)value)
					array.Add(Convert(item));
				return array;
			}
			// Numbers, strings, booleans and null pass through unchanged.
			return value;
		}
	}
}
