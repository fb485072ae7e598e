using System;

namespace EnterpriseDT.Util.Json
{
	/// <summary>
	/// An error that the remote side of a JSON-RPC call reported.
	/// </summary>
	public class JsonRpcRemoteException : Exception
	{
		public JsonRpcRemoteException(string message)
			: base(message)
		{
		}
	}
}
