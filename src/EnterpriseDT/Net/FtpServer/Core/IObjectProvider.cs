using System;

namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// Creates objects by name so plug-ins do not need direct references to the types they use.
	/// </summary>
	public interface IObjectProvider
	{
		/// <summary>
		/// Creates an object with the supplied name and returns the resulting object.
		/// </summary>
		/// 
		/// <param name="name">Name of the object to be created.</param>
		/// <returns>Returns an object with the name.</returns>
		/// <exception cref="System.ArgumentException">If the named type does not exist then an ArgumentException will be thrown.</exception>
		object GetObject(string name);
	}
}
