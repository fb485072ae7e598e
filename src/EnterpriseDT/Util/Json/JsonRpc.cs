namespace EnterpriseDT.Util.Json
{
	/// <summary>
	/// Reads a JSON-RPC response.
	/// </summary>
	public static class JsonRpc
	{
		/// <summary>
		/// The result of the response; a response that carries an error throws
		/// JsonRpcRemoteException with the error's message.
		/// </summary>
		public static object Unmarshall(string response)
		{
			JsonObject obj = (JsonObject)JsonSerializer.DeserializeObject(response);
			object error;
			if (obj.TryGetValue("error", out error) && error != null)
			{
				JsonObject errorObject = error as JsonObject;
				object message = null;
				if (errorObject != null)
					errorObject.TryGetValue("message", out message);
				throw new JsonRpcRemoteException((message ?? error).ToString());
			}
			object result;
			obj.TryGetValue("result", out result);
			return result;
		}
	}
}
