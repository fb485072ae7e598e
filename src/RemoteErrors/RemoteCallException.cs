/*
 * Carries an error reported by the server, keeping its raw code apart from the readable message
 * given to the base exception.
 */
using System;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Util;

namespace RemoteErrors {
	/// <summary>
	/// Exception reported to user from server
	/// </summary>
	internal class RemoteCallException : ServerException {

		private string code;

		/// <summary>
		/// The message is the code's mapped text, or the code itself when no mapping was loaded.
		/// </summary>
		public RemoteCallException(string code, string message) : base(message) {
			this.code = code;
		}
		
		public string Code {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return code; }
		}		
	}
}
